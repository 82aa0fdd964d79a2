/*
 * Reads a CRLF FP_PRO.INI through Ini, writes back an existing key and a key in a new section,
 * then rereads the file with a second Ini.
 */
using DorraLor.Core.IO;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class IniTests
    {
        [Fact]
        public void ReadsSectionsAndWritesKeyBack()
        {
            using (var dir = new TempDir())
            {
                string file = dir.File("FP_PRO.INI", "[SYSTEM]\r\nJOB_PATH=/jobs\r\nCONN_STR_FP_PRO=1\r\n[GENERAL]\r\nLANGUAGE=ENGLISH\r\n");
                var ini = new Ini(file);
                Assert.Equal("/jobs", ini.GetString("SYSTEM", "JOB_PATH"));
                Assert.Equal(1, ini.GetInt("SYSTEM", "CONN_STR_FP_PRO"));
                // Section and key match whatever their case.
                Assert.Equal("ENGLISH", ini.GetString("general", "language"));
                Assert.Equal("none", ini.GetString("GENERAL", "MISSING", "none"));

                Assert.True(ini.SetString("SYSTEM", "JOB_PATH", "/other"));
                // PRINT is not in the file, so this call also adds the section.
                Assert.True(ini.SetInt("PRINT", "COPIES", 3));
                // A new instance shows the values reached the disk, and the untouched GENERAL
                // section must survive the rewrite.
                var again = new Ini(file);
                Assert.Equal("/other", again.GetString("SYSTEM", "JOB_PATH"));
                Assert.Equal(3, again.GetInt("PRINT", "COPIES"));
                Assert.Equal("ENGLISH", again.GetString("GENERAL", "LANGUAGE"));
            }
        }
    }
}
