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
        /// One member whose outline is a 50 by 3000 rectangle, matching its xmin/xmax/ymin/ymax.
        /// </summary>
        private const string Member =
            "<MntTrv Type=\"8060\" Serie=\"S70\" Code=\"M100\" DXFFile=\"M100.dxf\" ComputedLength=\"3000\" Thickness=\"50\" Direction=\"0\" xmin=\"0\" xmax=\"50\" ymin=\"0\" ymax=\"3000\" Compressed_ID=\"A1\">" +
            "<Fp_path_vertex x=\"0\" y=\"0\" /><Fp_path_vertex x=\"0\" y=\"3000\" /><Fp_path_vertex x=\"50\" y=\"3000\" /><Fp_path_vertex x=\"50\" y=\"0\" /></MntTrv>";

        private static FacXmlToDxfViewModel Model(string dir, params string[] files)
        {
            // Only the folder and the facade names change between tests. The other settings stay
            // fixed.
            return new FacXmlToDxfViewModel(dir, files, new List<int> { 1, 2 }, 0, Path.Combine(dir, "FAC"),
                dir + "\\", dir + "\\", 1, 1, 1, "1", 15, "", "3|3", "20", "", 1, 1, 1, 1, 1, 1, 50, 10, 1, 1, false, false, 0, false);
        }

        [Fact]
        public void PharseFile_ReadsEveryMemberOfTheFacadeFile_AndFailsOnAMissingSightView()
        {
            using (var dir = new TempDir())
            {
                // F1 holds two members under a SightView. F2 has one member and no SightView.
                dir.File("facinfo_F1.xml", "<Fac_info><Job_Info JobName=\"J1\" Date=\"2026-01-01\" User=\"anna\" />" +
                                           "<Mnts_trvs SightView=\"EXT\">" + Member + Member + "</Mnts_trvs></Fac_info>");
                dir.File("facinfo_F2.xml", "<Fac_info><Job_Info JobName=\"J1\" /><Mnts_trvs>" + Member + "</Mnts_trvs></Fac_info>");

                var vm = Model(dir.Path, "F1");
                vm.PharseFile();
                // The parse fills the first half of the progress bar, member by member.
                Assert.Equal(50, vm.PercentageComplete);
                Assert.False(vm.CloseSignal);

                // A missing SightView surfaces as a NullReferenceException. ThrowsAny also accepts
                // derived types.
                Assert.ThrowsAny<NullReferenceException>(() => Model(dir.Path, "F2").PharseFile());
            }
        }

        private static MntTrvDrawData Mullion(string transomContact)
        {
            var piece = new PieceOnMntTrvDrawData { position = TornevioFacXMLInfoConst.MNT_POSITION_TOP };
            // The transom contact is the last argument, the list that HasSameFixing ends up
            // comparing.
            piece.FixingFits.Add(new Fixing_Fitting("B", "S70", "F1", "Fixing", "", "", 0, 1, new List<string> { transomContact }));
            var mullion = new MntTrvDrawData { m_serie = "S70", m_code = "M100" };
            mullion.PieceOnMntTrvDD.Add(piece);
            return mullion;
        }

        [Fact]
        public void HasSameFixing_ComparesTheTransomFixings_OfMullionsWithoutFixingsOfTheirOwn()
        {
            // Neither mullion has fixings of its own, so the result depends only on the transom
            // contact.
            Assert.True(Mullion("G1").HasSameFixing(Mullion("G1")));
            Assert.False(Mullion("G1").HasSameFixing(Mullion("G2")));
        }
    }
}
