/*
 * Builds JobItemInfo objects from hand-made list rows and checks the text the reports take from
 * them. These are the series, treatments and bar code of the profiles, the encoded image, and the
 * variables filtered against the job's variable list. CurrentJob.VARItems is static, so it is
 * restored in finally.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using DorraLor.Core.FPPro;
using DorraLor.FpReport;
using DorraLor.FpReport.DataSources;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// The per-item summaries the reports print: series, treatments and variables collected from
    /// the job lists.
    /// </summary>
    public class JobItemInfoTests
    {
        /// <summary>
        /// Fills only the fields the summaries read; the treatment names go on the nested
        /// externalTreatment and internalTreatment objects.
        /// </summary>
        private static FPProItemData Profile(string id, string barCode, string series, string ext, string intr)
        {
            var it = new FPProItemData { id = id, barCode = barCode, series = series };
            it.externalTreatment.name = ext;
            it.internalTreatment.name = intr;
            return it;
        }

        [Fact]
        public void AddLst_CollectsSeriesTreatmentsAndTheBarCode()
        {
            var info = new JobItemInfo(new JobItemData { item = 1, label = "A" });
            var noBarCode = Profile("1234567890", "", "S70", "RAL9010 ", "RAL9010");
            info.AddLst(noBarCode);
            // This profile's own bar code does not replace the one already taken from the first
            // profile.
            info.AddLst(Profile("x", "99999999AAAA", "S70", "", "OAK"));
            info.AddOpt(Profile("y", "", "S90", "RAL9010", ""));

            Assert.Equal("1234567890", noBarCode.barCode);          // takes its id
            Assert.Equal("123456780000", info.BarCode);             // first bar code only
            // S70 comes from two profiles but is listed once; profiles added with AddOpt count
            // too, and the default separator is " / ".
            Assert.Equal("S70 / S90", info.GetFilteredProfileSeries());
            // The external RAL9010 with a trailing space, the internal RAL9010 and the optimized
            // one give a single entry, and empty names are left out.
            Assert.Equal("RAL9010 / OAK", info.GetFilteredProfileTreatements());
            Assert.Equal("S70 ; S90", info.GetFilteredProfileSeries(';'));
        }

        [Fact]
        public void GetImageStream_ReturnsOnlyTheEncodedImage()
        {
            // Even with no item data, an image is encoded in the requested format.
            byte[] png = new JobItemInfo().GetImageStream(ImageFormat.Png);
            // A PNG ends with the CRC of its IEND chunk.
            Assert.Equal(new byte[] { 0xAE, 0x42, 0x60, 0x82 }, png.Skip(png.Length - 4).ToArray());
        }

        [Fact]
        public void GetFilteredVar_LeavesOutTheExternalMarker()
        {
            List<VarItemData> oldVars = CurrentJob.VARItems;
            try
            {
                var info = new JobItemInfo(new JobItemData { item = 1 });
                var vars = new List<VarItemData>
                {
                    new VarItemData { item = 1, varName = "H@2", varValue = 1200, varDescription = "Height" },
                    new VarItemData { item = 1, varName = "L", varValue = 800 },
                    new VarItemData { item = 1, varName = "$$EXT$$", varValue = 1 }
                };
                foreach (var v in vars)
                    info.AddLstVar(v);

                // With no variables in the job, the item's own variables produce an empty text,
                // and IsExternalView stays false.
                CurrentJob.VARItems = new List<VarItemData>();
                Assert.Equal("", info.GetFilteredVars());              // job without variables
                Assert.False(info.IsExternalView);

                CurrentJob.VARItems = vars;
                // H@2 is printed as H after its description, L has no description, and $$EXT$$ is
                // not printed but makes IsExternalView true.
                Assert.Equal("Height: H=1200 , L=800", info.GetFilteredVar(','));
                Assert.True(info.IsExternalView);
            }
            finally
            {
                CurrentJob.VARItems = oldVars;
            }
        }
    }
}
