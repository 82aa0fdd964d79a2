/*
 * Exports a two-item job through FppJifManagerObj into the EXPORT_PATH folder of a test FP_PRO ini
 * and reads the .JIF back with the INI reader, checking the header keys and one numbered section
 * per item.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using DorraLor.Core.IO;
using FppJifManager;
using Xunit;

namespace Enterprise.Tests.Jif
{
    public class FppJifManagerTests
    {
        [Fact]
        public void ExportsAJifThatReadsBackAsIni()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nEXPORT_PATH={DIR}\r\n"))
            {
                var job = new JifJobObject { Name = "J01", Description = "Villa", IfcAbsolutePath = "/ifc/j01.ifc" };
                job.ItemsList.Add(new JifItemObject { Name = "W1", Serie = "S70", Width = 1200, Height = 1400, Label = "1", IfcID = "abc" });
                job.ItemsList.Add(new JifItemObject { Name = "D1", Quantity = 2 });

                // The file is named after the job, J01.JIF, in the export folder.
                string path = FppJifManagerObj.ExportJif(job);
                Assert.Equal(Path.Combine(ini.Dir, "J01.JIF"), path);

                var jif = new Ini(path);
                Assert.Equal("J01", jif.GetString("JIF_HEADER", "JOB_NAME"));
                Assert.Equal("Villa", jif.GetString("JIF_HEADER", "JOB_DESCRIPTION"));
                Assert.Equal("S70", jif.GetString("ITEM_1", "STYLE_SERIE"));
                Assert.Equal(1200, jif.GetInt("ITEM_1", "STYLE_WIDTH"));
                // The first item sets no Quantity and is written with ITEM_MULTIPLY 1.
                Assert.Equal(1, jif.GetInt("ITEM_1", "ITEM_MULTIPLY"));
                Assert.Equal("abc", jif.GetString("ITEM_1", "IFC_ID"));
                Assert.Equal("D1", jif.GetString("ITEM_2", "STYLE_NAME"));
                Assert.Equal(2, jif.GetInt("ITEM_2", "ITEM_MULTIPLY"));
                // There is no third section, and the missing key reads as an empty string.
                Assert.Equal("", jif.GetString("ITEM_3", "STYLE_NAME"));
            }
        }
    }
}
