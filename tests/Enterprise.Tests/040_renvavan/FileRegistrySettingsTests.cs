using System.IO;
using renvavan.teltador.@global.settings;
using Xunit;

namespace Enterprise.Tests.Renvavan
{
    public class FileRegistrySettingsTests
    {
        /// <summary>
        /// A settings file that another program holds open when it is first read: the values set
        /// afterwards do not replace the file and the stored settings it holds.
        /// </summary>
        [Fact]
        public void ASettingsFileLockedAtTheFirstReadKeepsItsSettings()
        {
            using (var dir = new TempDir())
            {
                string file = Path.Combine(dir.Path, "appsettings.xml");
                FileRegistrySettingsCollection.FileRegistrySettings.Deserialize(file).SetRegistryValue("GENERALE", "LINGUA", "it-IT");
                Assert.Contains("it-IT", File.ReadAllText(file));

                FileRegistrySettingsCollection.FileRegistrySettings settings;
                using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    settings = FileRegistrySettingsCollection.FileRegistrySettings.Deserialize(file);
                }
                settings.SetRegistryValue("GENERALE", "ZOOM", "100");

                Assert.Equal("it-IT", FileRegistrySettingsCollection.FileRegistrySettings.Deserialize(file).GetRegistryValue("GENERALE", "LINGUA", "", false));
            }
        }
    }
}
