using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DorraLor.FpReport.Config;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// fpreport.cfg: where it is looked up, and the first-run merge of the shipped file into the
    /// user's one. The readers and writers of single values show their errors in a WPF message
    /// box, which does not load here.
    /// </summary>
    public class ConfigReadTests
    {
        [Fact]
        public void CfgPath_PrefersTheUserFolder_ThenTheBareName()
        {
            using (var dir = new TempDir())
            {
                string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir.Path);
                try
                {
                    string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    Assert.Equal("fpreport.cfg", ConfigRead.CfgPath);

                    string userCfg = Path.Combine(appData, "DorraLor", "FP_PRO", "fpreport.cfg");
                    Directory.CreateDirectory(Path.GetDirectoryName(userCfg));
                    File.WriteAllText(userCfg, "<CONFIG/>");
                    Assert.Equal(userCfg, ConfigRead.CfgPath);
                    Assert.Equal("fpreport._cfg", ConfigRead.CfgPathBackup);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                }
            }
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
