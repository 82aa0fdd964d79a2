/*
 * Writes a NOD file of three nodes, one of them without a second section, beside a decoy
 * "other.nod". It then checks the business object's listing, reading and export, and the
 * view-model's filtering, backup-keeping export, CSV export and recovery. Every check reads the
 * file back with the same FppFileManagerNodClass that wrote it, so each one is a round trip
 * through the file format. In the second test the steps must stay in order: the export makes
 * N1.BAK and cuts N1.NOD to one node, the CSV then shows that one node, and recovery brings back
 * the original.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FppFileManagerNod;
using NorreRex.BO.FppNodViewer;
using NorreRex.ViewModel.TornevioNodViewer;
using Xunit;

namespace Enterprise.Tests.NorreRexViewModel
{
    /// <summary>
    /// The NOD viewer's file work: the NOD reader and writer of 052, 037's BONodFiles and the
    /// view-model's load, filter, export (keeping a .BAK), recover and CSV export.
    /// </summary>
    public class NodViewerTests
    {
        /// <summary>
        /// Builds one record in which only the three section names, the first element type and the
        /// gap vary; the rest is fixed, so the read-back checks can expect DH 12.5, STYP_LEFT and
        /// views 1 and 2.
        /// </summary>
        private static NODES_index_record Node(string s1, string s2, string s3, short type1, double gap)
        {
            return new NODES_index_record
            {
                Section1FileName = s1, Section2FileName = s2, Section3FileName = s3,
                ElementType1 = type1, ElementType2 = 8070, Angle = 90, Gap = gap, NumBinary = 1,
                S1_Side = Side_type_tag.STYP_LEFT, Section1View = 1, Section2View = 2,
                Section2RotoTras = new NODES_rototras_record { DH = 12.5, Rot90 = 1 }
            };
        }

        private static string WriteNod(string dir)
        {
            string file = Path.Combine(dir, "N1.NOD");
            new FppFileManagerNodClass().SaveFile(new List<NODES_index_record>
            {
                Node("S70\\P100.dxf", "S70\\P200.dxf", "", 8060, 3),
                Node("S70\\P100.dxf", "", "", 8060, 0),
                Node("S70\\P300.dxf", "S70\\P200.dxf", "S70\\P9.dxf", 8050, 4.5),
            }, file);
            // An empty file with a lower-case extension, which LoadNodFiles has to leave out of
            // its list.
            File.WriteAllText(Path.Combine(dir, "other.nod"), "");
            return file;
        }

        [Fact]
        public void NodReader_SkipsNodesWithoutBothSections_AndBONodFilesListsAndExports()
        {
            using (var dir = new TempDir())
            {
                WriteNod(dir.Path);
                var bo = new BONodFiles();
                // The extension test is case-sensitive.
                Assert.Equal(new[] { "N1.NOD" }, bo.LoadNodFiles(dir.Path).ToArray());

                int skipped;
                List<string> dxfFiles;
                // The second node (only P100) is the one skipped, leaving the P100/P200 node and
                // the three-section node; the drawing list holds each name once and is compared
                // after sorting.
                var nodes = bo.LoadNodData(dir.Path + "/", "N1.NOD", out skipped, out dxfFiles);
                Assert.Equal(1, skipped);
                Assert.Equal(2, nodes.Count);
                Assert.Equal(new[] { "S70\\P100.dxf", "S70\\P200.dxf", "S70\\P300.dxf", "S70\\P9.dxf" }, dxfFiles.OrderBy(f => f).ToArray());
                Assert.Equal(12.5, nodes[0].m_NODES_index_record.Section2RotoTras.DH);
                Assert.Equal(Side_type_tag.STYP_LEFT, nodes[0].m_NODES_index_record.S1_Side);
                Assert.Equal(3, nodes[1].m_dxfList.Count);

                // Marking the first node drops it from the export, so OUT.NOD holds only the P300
                // node.
                nodes[0].m_toRemove = true;
                string exported = Path.Combine(dir.Path, "OUT.NOD");
                bo.ExportNODFile(nodes, exported);
                var reread = new FppFileManagerNodClass();
                Assert.Equal(0, reread.LoadFile(exported));
                Assert.Equal("S70\\P300.dxf", Assert.Single(reread.NODDataList).Section1FileName);
            }
        }

        [Fact]
        public void ViewModel_FiltersExportsKeepsABackupRecoversAndWritesTheCsv()
        {
            using (var dir = new TempDir())
            {
                string nodDir = dir.Path + "/";
                WriteNod(dir.Path);
                var vm = new MainNodViewerViewModel();
                vm.LoadNodFileData(nodDir, "N1.NOD");
                Assert.Equal(2, vm.NodDataList.Count);
                Assert.Equal(1, vm.SkippedElements);

                // Every non-empty filter has to match a different drawing of the node.
                Assert.Single(vm.ApplyFitlerToNodList(vm.NodDataList, "P300", "P200", ""));
                // P200 alone matches both nodes through their second section; P200 given twice
                // needs two different drawings named P200, so it matches neither node.
                Assert.Equal(2, vm.ApplyFitlerToNodList(vm.NodDataList, "P200", "", "").Count);
                Assert.Empty(vm.ApplyFitlerToNodList(vm.NodDataList, "P200", "P200", ""));

                // The .BAK is written beside the file under the same base name, and the saved
                // N1.NOD keeps only the P300 node.
                vm.NodDataList[0].m_toRemove = true;
                vm.ExportNodDataFile(nodDir, "N1.NOD");
                Assert.True(File.Exists(Path.Combine(dir.Path, "N1.BAK")));
                var saved = new FppFileManagerNodClass();
                saved.LoadFile(Path.Combine(dir.Path, "N1.NOD"));
                Assert.Single(saved.NODDataList);

                vm.ExportNodDataList(nodDir, "N1.NOD");
                string[] csv = File.ReadAllLines(Path.Combine(dir.Path, "N1.CSV"));
                Assert.Equal(2, csv.Length);
                Assert.Equal("Section1FileName", csv[0].Split(';')[0]);
                // The data row is the surviving P300 node: section 1 with its type 8050 and view
                // 1, then section 2 with the fixed type 8070 and view 2, then section 3.
                Assert.Equal(new[] { "S70\\P300.dxf", "8050", "1", "S70\\P200.dxf", "8070", "2", "S70\\P9.dxf", "0" }, csv[1].Split(';').Take(8).ToArray());

                // After recovery the loader reports 1 skipped node and 2 kept, the same counts as
                // the three-node original in the first test, so N1.BAK held the file as it was
                // before the export.
                vm.RecoverBakNodDataFile(nodDir, "N1.NOD");
                var recovered = new FppFileManagerNodClass();
                Assert.Equal(1, recovered.LoadFile(Path.Combine(dir.Path, "N1.NOD")));
                Assert.Equal(2, recovered.NODDataList.Count);
            }
        }
    }
}
