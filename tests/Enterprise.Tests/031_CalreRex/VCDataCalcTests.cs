using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BrareRel;
using CalreRex;
using CalreRex.Util;
using DorraLor.Core.FPPro;
using DorraLor.FpReport;
using Enterprise.Tests.BrareRelTests;
using Xunit;

namespace Enterprise.Tests.CalreRexParts
{
    /// <summary>
    /// The rules the job lists window computes its pieces with. (VCDataManager, PieceData and the
    /// readers of VCConfigUtils hold or call WPF types, which Mono does not have.)
    /// </summary>
    public class VCDataCalcTests
    {
        private static FPProItemData Item(string code, string dxf)
        {
            return new FPProItemData { code = code, dxfFile = dxf };
        }

        [Fact]
        public void GetDensity_ReadsTheDrawingOfTheFirstListHoldingTheCode_AndKeepsIt()
        {
            var lst = CurrentJob.LSTItems; var lsa = CurrentJob.LSAItems; var opt = CurrentJob.OPTItems;
            using (var ini = new FpProIniFile("[SYSTEM]\r\nDXF_PATH={DIR}\r\nLOG_PATH={DIR}/logs\r\n"))
            {
                try
                {
                    File.WriteAllText(Path.Combine(ini.Dir, "P100.dxf"), "0\r\nSECTION\r\nDENS:2.7126\r\n");
                    File.WriteAllText(Path.Combine(ini.Dir, "P100B.dxf"), "DENS:9.9\r\n");
                    File.WriteAllText(Path.Combine(ini.Dir, "P200.dxf"), "0\r\nEOF\r\n");
                    CurrentJob.LSTItems = new List<FPProItemData> { Item("P100", "P100.dxf") };
                    CurrentJob.LSAItems = new List<FPProItemData> { Item("P100", "P100B.dxf"), Item("P200", "P200.dxf") };
                    CurrentJob.OPTItems = new List<FPProItemData>();
                    FppLogManager.LogManager.InitLog("VisualizeControl");
                    VCDataCalc.DicDensProf = new Dictionary<string, double>();

                    // LST wins over LSA; rounded to 3 decimals.
                    Assert.Equal(2.713, VCDataCalc.GetDensity("P100"));
                    // A drawing without its DENS line gives 0.
                    Assert.Equal(0, VCDataCalc.GetDensity("P200"));
                    // A code in no list is 0, and every value is kept for the next call.
                    Assert.Equal(0, VCDataCalc.GetDensity("P999"));
                    File.WriteAllText(Path.Combine(ini.Dir, "P100.dxf"), "DENS:5\r\n");
                    Assert.Equal(2.713, VCDataCalc.GetDensity("P100"));
                    Assert.Equal(3, VCDataCalc.DicDensProf.Count);
                }
                finally
                {
                    CurrentJob.LSTItems = lst; CurrentJob.LSAItems = lsa; CurrentJob.OPTItems = opt;
                }
            }
        }

        [Fact]
        public void GetDensity_WrittenWithACommaGivesZero()
        {
            var lst = CurrentJob.LSTItems; var lsa = CurrentJob.LSAItems; var opt = CurrentJob.OPTItems;
            using (var ini = new FpProIniFile("[SYSTEM]\r\nDXF_PATH={DIR}\r\nLOG_PATH={DIR}/logs\r\n"))
            {
                try
                {
                    File.WriteAllText(Path.Combine(ini.Dir, "P300.dxf"), "DENS:7,85\r\n");
                    CurrentJob.LSTItems = new List<FPProItemData> { Item("P300", "P300.dxf") };
                    CurrentJob.LSAItems = new List<FPProItemData>();
                    CurrentJob.OPTItems = new List<FPProItemData>();
                    FppLogManager.LogManager.InitLog("VisualizeControl");
                    VCDataCalc.DicDensProf = new Dictionary<string, double>();

                    // The comma is no decimal mark here, so the value is rejected, not read as 785.
                    Assert.Equal(0, VCDataCalc.GetDensity("P300"));
                }
                finally
                {
                    CurrentJob.LSTItems = lst; CurrentJob.LSAItems = lsa; CurrentJob.OPTItems = opt;
                }
            }
        }

        [Fact]
        public void LengthIndexAndMachiningQuote_FollowTheCutModeAndMeasureReference()
        {
            Assert.Equal(6, VCDataCalc.GetValuesIdx_Lunghezza(ValuesIdxType.CuttingList, EnumCutMode.MACCHINARE, EnumMeasureRef.LATO_SINISTRO));
            Assert.Equal(2, VCDataCalc.GetValuesIdx_Lunghezza(ValuesIdxType.CuttingList, EnumCutMode.ANGOLATURA, EnumMeasureRef.LUNGHEZZA_MASSIMA));
            // The modes of the cut list combo keep the nominal length.
            Assert.Equal(12, VCDataCalc.GetValuesIdx_Lunghezza(ValuesIdxType.CuttingList, EnumCutMode.PUNTA_ALTA, EnumMeasureRef.CAMERA_ESTERNA));

            var mac = new App_Mac_Record { Quote1 = 10, Quote2 = 20 };
            Assert.Equal(10, VCDataCalc.GetMacQuota(mac, 0, EnumCutMode.PROFILO_ORIENTATO));
            Assert.Equal(20, VCDataCalc.GetMacQuota(mac, 1, EnumCutMode.PROFILO_ORIENTATO));
            Assert.Equal(20, VCDataCalc.GetMacQuota(mac, 0, EnumCutMode.MACCHINARE));
            Assert.Equal(0, VCDataCalc.GetMacQuota(mac, 0, EnumCutMode.FRESATURA));
        }

        /// <summary>
        /// The width x height of the glass and panel pages, written in inches as VCDataManager does,
        /// and shown by the page's InchFraction converter, which every page now gets when the
        /// setting is on. (The page and the setting's reader hold WPF types.)
        /// </summary>
        [Fact]
        public void WidthByHeight_ShowsInInchFractions()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                using (new BrareRelIni("MEASUREMENT_UNIT=INCH\r\n"))
                    typeof(MeasurementUnits).TypeInitializer.Invoke(null, null);
                string lxh = MeasurementUnits.FormatDistance(1000, true, false, -1, -1, false, false) + " x " + MeasurementUnits.FormatDistance(500, true, false, -1, -1, false, false);
                Assert.Equal("39.37 x 19.685", lxh);
                Assert.Equal("39 3/8 x 19 11/16", StringsUtil.parseInchToInchFraction(lxh).Trim());
            }
            finally
            {
                using (new BrareRelIni("MEASUREMENT_UNIT=MM\r\n"))
                    typeof(MeasurementUnits).TypeInitializer.Invoke(null, null);
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
