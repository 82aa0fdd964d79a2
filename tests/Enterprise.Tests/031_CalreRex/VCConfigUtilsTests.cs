using System;
using System.IO;
using CalreRex.Util;
using Xunit;

namespace Enterprise.Tests.CalreRexParts
{
    /// <summary>
    /// Where the window's settings file is looked up. (Its readers show WPF message boxes, which
    /// Mono does not have, so only the lookup runs here.)
    /// </summary>
    public class VCConfigUtilsTests
    {
        [Fact]
        public void CfgPath_IsTheUserCopyWhenThereIsOne_ElseTheBareName()
        {
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            using (var dir = new TempDir())
            {
                try
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir.Path);
                    string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    Assert.StartsWith(dir.Path, appData);
                    Assert.Equal(VCConfigUtils.CONFIG_FILE, VCConfigUtils.CfgPath);

                    string user = Path.Combine(appData, "DorraLor", "FP_PRO", VCConfigUtils.CONFIG_FILE);
                    Directory.CreateDirectory(Path.GetDirectoryName(user));
                    File.WriteAllText(user, "<CONFIG />");
                    Assert.Equal(user, VCConfigUtils.CfgPath);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                }
            }
        }
    }
}
