/*
 * Tests the facade XML parse, the mullion fixing comparison and the placing of a fixing on a
 * member's drawing in FacXmlToDxfViewModel. Each test writes its own facade or DXF files into a
 * temporary folder, so no state passes between tests. Model builds the view model over that
 * folder, and Mullion, Dxf and Component build the other inputs. Results are read from the view
 * model's progress and close flags, from HasSameFixing, and from the entity list that
 * AddDxfCompFitt fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorreRex.ViewModel.FacXmlToDxf;
using Xunit;

namespace Enterprise.Tests.NorreRexViewModel
{
    /// <summary>
    /// The facade XML parse of FacXmlToDxfViewModel. The drawing and CSV output that follows it
    /// (WriteMntTrvDXF) asks about locked files through the WPF MessageBox, so it cannot be
    /// compiled under Mono and is not run here.
    /// </summary>
    public class FacXmlToDxfTests
    {
        /// <summary>
        /// One member whose four path vertices trace a 50 x 3000 rectangle, matching its xmin..ymax
        /// bounds. It is joined twice into the F1 facade and once into F2.
        /// </summary>
        private const string Member =
            "<MntTrv Type=\"8060\" Serie=\"S70\" Code=\"M100\" DXFFile=\"M100.dxf\" ComputedLength=\"3000\" Thickness=\"50\" Direction=\"0\" xmin=\"0\" xmax=\"50\" ymin=\"0\" ymax=\"3000\" Compressed_ID=\"A1\">" +
            "<Fp_path_vertex x=\"0\" y=\"0\" /><Fp_path_vertex x=\"0\" y=\"3000\" /><Fp_path_vertex x=\"50\" y=\"3000\" /><Fp_path_vertex x=\"50\" y=\"0\" /></MntTrv>";

        /// <summary>
        /// Builds the view model over dir with the given facade names as its file list. The tests
        /// write the matching facade files as facinfo_&lt;name&gt;.xml in dir.
        /// </summary>
        private static FacXmlToDxfViewModel Model(string dir, params string[] files)
        {
            // Only the folder and the file list vary, and every other argument is the same for all
            // tests. The folder also goes in joined with FAC and twice with a trailing backslash.
            return new FacXmlToDxfViewModel(dir, files, new List<int> { 1, 2 }, 0, Path.Combine(dir, "FAC"),
                dir + "\\", dir + "\\", 1, 1, 1, "1", 15, "", "3|3", "20", "", 1, 1, 1, 1, 1, 1, 50, 10, 1, 1, false, false, 0, false);
        }

        [Fact]
        public void PharseFile_ReadsEveryMemberOfTheFacadeFile_AndFailsOnAMissingSightView()
        {
            using (var dir = new TempDir())
            {
                // F1 has a Mnts_trvs carrying a SightView attribute and two members, so the parse
                // gets through both.
                dir.File("facinfo_F1.xml", "<Fac_info><Job_Info JobName=\"J1\" Date=\"2026-01-01\" User=\"anna\" />" +
                                           "<Mnts_trvs SightView=\"EXT\">" + Member + Member + "</Mnts_trvs></Fac_info>");
                // F2 has one member and no SightView, which the last assertion of the test relies
                // on.
                dir.File("facinfo_F2.xml", "<Fac_info><Job_Info JobName=\"J1\" /><Mnts_trvs>" + Member + "</Mnts_trvs></Fac_info>");

                var vm = Model(dir.Path, "F1");
                vm.PharseFile();
                // The parse fills the first half of the progress bar, member by member.
                Assert.Equal(50, vm.PercentageComplete);
                // A parse that reads every member leaves CloseSignal false.
                Assert.False(vm.CloseSignal);

                // ThrowsAny accepts a NullReferenceException or any exception derived from it,
                // raised when the SightView attribute is absent.
                Assert.ThrowsAny<NullReferenceException>(() => Model(dir.Path, "F2").PharseFile());
            }
        }

        /// <summary>
        /// The mullion's own FixingFits stays empty, so its only fixing sits on its one top piece.
        /// The transom contact name is the only value that differs between two calls.
        /// </summary>
        private static MntTrvDrawData Mullion(string transomContact)
        {
            var piece = new PieceOnMntTrvDrawData { position = TornevioFacXMLInfoConst.MNT_POSITION_TOP };
            piece.FixingFits.Add(new Fixing_Fitting("B", "S70", "F1", "Fixing", "", "", 0, 1, new List<string> { transomContact }));
            var mullion = new MntTrvDrawData { m_serie = "S70", m_code = "M100" };
            mullion.PieceOnMntTrvDD.Add(piece);
            return mullion;
        }

        [Fact]
        public void HasSameFixing_ComparesTheTransomFixings_OfMullionsWithoutFixingsOfTheirOwn()
        {
            // Equal contact names give true, and G1 against G2 gives false with everything else
            // alike.
            Assert.True(Mullion("G1").HasSameFixing(Mullion("G1")));
            Assert.False(Mullion("G1").HasSameFixing(Mullion("G2")));
        }

        /// <summary>
        /// Joins the group-code and value lines with CRLF inside a lone ENTITIES section, then
        /// closes it with ENDSEC and EOF. The files made here have no HEADER section.
        /// </summary>
        private static string Dxf(params string[] entities)
        {
            return "0\r\nSECTION\r\n2\r\nENTITIES\r\n" + string.Join("\r\n", entities) + "\r\n0\r\nENDSEC\r\n0\r\nEOF\r\n";
        }

        /// <summary>
        /// Series S70 plus the given code, DXF file, type and contacts; the numeric sizes and empty
        /// strings are the same for every component.
        /// </summary>
        private static MntTrvComponent Component(string code, string dxf, TornevioFacXMLInfoConst.SNC_Type type, List<string> contacts)
        {
            return new MntTrvComponent("S70", code, dxf, (int)type, 0, 3000, 20, 10, 5, 5, 0, 0, false, false, 0,
                "", "", "", "", "", "", "", "", "", contacts, "", "", "", "", 0, 0);
        }

        [Fact]
        public void AddDxfCompFitt_DrawsAndLabelsAFixingWhoseContactLiesOnTheCollar()
        {
            using (var dir = new TempDir())
            {
                // The collar outline is one line from (0,0) to (20,10), plus a layer-0 text whose
                // value begins with the contact name G1.
                dir.File("COLLAR.dxf", Dxf("0", "LINE", "8", "0", "10", "0.0", "20", "0.0", "11", "20.0", "21", "10.0",
                                           "0", "TEXT", "8", "0", "10", "5.0", "20", "5.0", "40", "1.0", "1", "G1|5,5,0,0|0,0|4"));
                // The pipe's diagonal line from (0,0) to (50,20) is also the member's own DXF file
                // below.
                dir.File("PIPE.dxf", Dxf("0", "LINE", "8", "0", "10", "0.0", "20", "0.0", "11", "50.0", "21", "20.0"));
                // The folders B and S70 and the file name F1.DXF match the first three values of
                // the Fixing_Fitting built below.
                Directory.CreateDirectory(Path.Combine(dir.Path, "B", "S70"));
                File.WriteAllText(Path.Combine(dir.Path, "B", "S70", "F1.DXF"), Dxf("0", "LINE", "8", "0", "10", "0.0", "20", "0.0", "11", "3.0", "21", "3.0"));

                // A member 3000 long along x, with raw and computed paths both running from (0,0)
                // to (3000,0).
                var member = new MntTrv("F1", 0, 8060, "S70", "M100", "PIPE.dxf", 3000, 50, 0, 0, 50, 0, 3000, "", "", "A1");
                member.addPathVertex(0, 0);
                member.addPathVertex(3000, 0);
                member.addPathVertexComputed(0, 0);
                member.addPathVertexComputed(3000, 0);
                // Only the collar component carries contact G1; the pipe has no contacts.
                member.addComponent(Component("C1", "COLLAR.dxf", TornevioFacXMLInfoConst.SNC_Type.TURUNCIO, new List<string> { "G1" }));
                member.addComponent(Component("P1", "PIPE.dxf", TornevioFacXMLInfoConst.SNC_Type.TUBAZZIONE, new List<string>()));
                // The draw data layer is MAINVIEW followed by _L1, matching the layer name L1
                // given to AddDxfCompFitt.
                var drawData = new MntTrvDrawData { Layer = TornevioFacXMLInfoConst.MAINVIEW + "_L1" };
                drawData.FixingFits.Add(new Fixing_Fitting("B", "S70", "F1", "Fixing", "", "", 0, 1, new List<string> { "G1" }));
                var list = new MntTrvDrawDataList { drawData };

                // The list is passed by ref, and the assertion reads whatever list the variable
                // holds after the call.
                var tent = new BrareRel.TentitiesList();
                Model(dir.Path, "F1").AddDxfCompFitt(ref tent, member, list, "L1", dir.Path, dir.Path);

                // The fixing's contact G1 is on the collar outline, so its label is written.
                Assert.Contains(tent, e => e.ID == BrareRel.TEntityTypeEnum.TEXT_ID && e.Text == "F1");
            }
        }
    }
}
