using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using DorraLor.FpReport.Config;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// fpreport.cfg: where it is looked up, its installation and the first-run merge of the
    /// shipped file into the user's one, and the sections the renderers read from it. The readers
    /// and writers of single values show their errors in a WPF message box, which does not load
    /// here, so they are not called.
    /// </summary>
    public class ConfigReadTests
    {
        /// <summary>
        /// The user's folder (%APPDATA%\DorraLor\FP_PRO; under Mono $XDG_CONFIG_HOME/DorraLor/FP_PRO)
        /// in a fresh folder for one test.
        /// </summary>
        private sealed class UserFolder : IDisposable
        {
            private readonly TempDir _dir = new TempDir();
            private readonly string _old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            public readonly string FpPro;

            public UserFolder()
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir.Path);
                FpPro = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DorraLor", "FP_PRO");
            }

            public void Dispose()
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _old);
                _dir.Dispose();
            }
        }

        [Fact]
        public void CfgPath_PrefersTheUserFolder_ThenTheBareName()
        {
            using (var user = new UserFolder())
            {
                Assert.Equal("fpreport.cfg", ConfigRead.CfgPath);

                string userCfg = Path.Combine(user.FpPro, "fpreport.cfg");
                Directory.CreateDirectory(user.FpPro);
                File.WriteAllText(userCfg, "<CONFIG/>");
                Assert.Equal(userCfg, ConfigRead.CfgPath);
                Assert.Equal("fpreport._cfg", ConfigRead.CfgPathBackup);
            }
        }

        [Fact]
        public void CheckConfigFileCompatibility_InstallsTheShippedFile_ThenMergesItIntoTheUsers()
        {
            // START_PATH holds the shipped fpreport folder (054 Data/fpreport, copied to the output).
            using (new FpProIniFile("[SYSTEM]\r\nSTART_PATH=" + AppDomain.CurrentDomain.BaseDirectory + "\r\n"))
            using (var user = new UserFolder())
            {
                Directory.CreateDirectory(user.FpPro);
                File.WriteAllText(Path.Combine(user.FpPro, "FP_PRO.INI"), "");
                string cfg = Path.Combine(user.FpPro, "fpreport.cfg"), marker = Path.Combine(user.FpPro, "ver13");
                ConfigRead.CheckConfigFileCompatibility();
                Assert.Equal(cfg, ConfigRead.CfgPath);
                Assert.True(File.Exists(marker));

                // Before the next version's first run: what the user's file lacks comes back from
                // the shipped one, and the user's own values stay.
                File.Delete(marker);
                XDocument doc = XDocument.Load(cfg);
                doc.Descendants("PAGE").Single(p => (string)p.Attribute("Name") == "RENDEROPTRESULTS")
                   .Elements("SECTION").Single(s => (string)s.Attribute("Name") == "RENDERPROFILE").Remove();
                doc.Root.Element("GENERAL").Elements("PROPERTY").Single(p => (string)p.Attribute("Name") == "LogLevel").SetAttributeValue("Value", "9");
                doc.Save(cfg);
                ConfigRead.CheckConfigFileCompatibility();
                XElement merged = XElement.Load(cfg);
                Assert.NotNull(merged.XPathSelectElement("PAGE[@Name='RENDEROPTRESULTS']/SECTION[@Name='RENDERPROFILE']/CELL_DRAW"));
                Assert.Equal("9", (string)merged.XPathSelectElement("GENERAL/PROPERTY[@Name='LogLevel']").Attribute("Value"));
            }
        }

        [Fact]
        public void ShippedFile_HasEverySectionTheRenderersRead()
        {
            XElement cfg = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fpreport", "fpreport.cfg"));

            // The pages whose renderers draw a profile header (RenderProfile: the drawing cell of
            // CELL_DRAW anchored up to three rows above the last of TABLE's RowCount, then the
            // COLUMNs), with the page options they read.
            foreach (string page in new[] { "RENDERUNOPTCUTTINGLIST", "RENDEROPTCUTTINGLIST", "RENDERUNOPTARCCUTTINGLIST",
                "RENDEROPTRESULTS", "RENDEROPTCOMPOSTI", "RENDERMACHININGLIST", "RENDERGLASSLIST", "RENDERPANNLIST", "RENDERREPORTDOGHE" })
            {
                XElement profile = cfg.XPathSelectElement("PAGE[@Name='" + page + "']/SECTION[@Name='RENDERPROFILE']");
                Assert.True(profile != null, page);
                Assert.True((int)profile.XPathSelectElement("TABLE/PROPERTY[@Name='RowCount']").Attribute("Value") >= 3, page);
                Assert.NotNull(profile.XPathSelectElement("CELL_DRAW/PROPERTY[@Name='dxfWidth']"));
                Assert.NotNull(profile.XPathSelectElement("COLUMN/PROPERTY[@Name='AlignHorz']"));
                Assert.NotNull(cfg.XPathSelectElement("PAGE[@Name='" + page + "']/SECTION[@Name='PAGEOPTIONS']/TABLE/PROPERTY[@Name='PageFontSize']"));
            }
            // The slat list (RenderGlassPanList over RenderGPBase) reads the tables of the glass list.
            foreach (string section in new[] { "SQUARETABLE", "OFFSQUARETABLE" })
                Assert.NotNull(cfg.XPathSelectElement("PAGE[@Name='RENDERREPORTDOGHE']/SECTION[@Name='" + section + "']/COLUMN/PROPERTY[@Name='IsBold']"));
        }

        [Fact]
        public void CheckSingleTag_AddsOnlyWhatTheUserFileLacks()
        {
            XDocument user = XDocument.Parse(
                "<CONFIG><PAGE Name='RENDEROPTRESULTS'><SECTION Name='PAGEOPTIONS'>" +
                "<PROPERTY Name='FontSize' Value='9'/></SECTION></PAGE></CONFIG>");
            XDocument shipped = XDocument.Parse(
                "<CONFIG><PAGE Name='RENDEROPTRESULTS'><SECTION Name='PAGEOPTIONS'>" +
                "<PROPERTY Name='FontSize' Value='7'/><PROPERTY Name='LineWidth' Value='1'/></SECTION>" +
                "<SECTION Name='OPTBARIMAGE'/></PAGE></CONFIG>");

            ConfigRead.CheckSingleTag(user, shipped, "SECTION");
            ConfigRead.CheckSingleTag(user, shipped, "PROPERTY");

            var props = user.Descendants("SECTION").First(s => (string)s.Attribute("Name") == "PAGEOPTIONS").Elements("PROPERTY").ToList();
            Assert.Equal(2, props.Count);
            Assert.Equal("9", (string)props[0].Attribute("Value"));     // the user's value stays
            Assert.Equal("LineWidth", (string)props[1].Attribute("Name"));
            Assert.Equal(2, user.Descendants("SECTION").Count());
        }
    }
}
