using System.Collections.Generic;
using System.IO;
using DorraLor.Core.FPPro;
using DorraLor.FpReport;
using DorraLor.FpReport.DataSources.Cache;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// The profile densities behind every weight of the requirement reports: read from the DENS
    /// line of the profile's DXF (DxfPath), found through the job's LST, LSA or OPT lists.
    /// </summary>
    public class ProfileCacheTests
    {
        [Fact]
        public void GetDensity_ReadsTheDxfOfTheFirstListThatHasTheCode()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nDXF_PATH={DIR}\r\n"))
            {
                var oldLst = CurrentJob.LSTItems;
                var oldLsa = CurrentJob.LSAItems;
                var oldOpt = CurrentJob.OPTItems;
                try
                {
                    Directory.CreateDirectory(Path.Combine(ini.Dir, "S70"));
                    File.WriteAllText(Path.Combine(ini.Dir, "S70", "PC1.DXF"), "0\nSECTION\nDENS:1.5\n0\nEOF\n");
                    File.WriteAllText(Path.Combine(ini.Dir, "S70", "PC2.DXF"), "0\nSECTION\nDENS:0.8125\n");
                    File.WriteAllText(Path.Combine(ini.Dir, "S70", "PC3.DXF"), "0\nSECTION\n0\nEOF\n");

                    CurrentJob.LSTItems = new List<FPProItemData> { new FPProItemData { code = "PC1", dxfFile = @"S70\PC1.DXF" } };
                    CurrentJob.LSAItems = new List<FPProItemData>();
                    CurrentJob.OPTItems = new List<FPProItemData>
                    {
                        new FPProItemData { code = "PC2", dxfFile = @"S70\PC2.DXF" },
                        new FPProItemData { code = "PC3", dxfFile = @"S70\PC3.DXF" }
                    };

                    Assert.Equal(1.5, ProfileCache.GetDensity("PC1"));
                    Assert.Equal(0.812, ProfileCache.GetDensity("PC2"));   // three decimals
                    Assert.Equal(0, ProfileCache.GetDensity("PC3"));       // no DENS line
                    Assert.Equal(0, ProfileCache.GetDensity("NONE"));      // not in the job

                    // Cached: a later change of the file is not read again.
                    File.WriteAllText(Path.Combine(ini.Dir, "S70", "PC1.DXF"), "DENS:9\n");
                    Assert.Equal(1.5, ProfileCache.GetDensity("PC1"));
                }
                finally
                {
                    CurrentJob.LSTItems = oldLst;
                    CurrentJob.LSAItems = oldLsa;
                    CurrentJob.OPTItems = oldOpt;
                    ProfileCache.DicDensProf.Clear();
                }
            }
        }
    }
}
