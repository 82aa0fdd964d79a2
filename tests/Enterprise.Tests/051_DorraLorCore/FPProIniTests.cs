/*
 * Checks that FPProIni's System, General and MySql sections read the test's FP_PRO.INI, with their
 * defaults and fallbacks, and that setting a property writes the value back into the file text.
 */
using DorraLor.Core.FPPro;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class FPProIniTests
    {
        [Fact]
        public void ReadsItsSectionsAndWritesASettingBack()
        {
            // Lines are CRLF separated, and {DIR} becomes the fresh folder, so JobPath must come
            // back as that folder plus "/jobs".
            using (var ini = new FpProIniFile(
                "[SYSTEM]\r\nJOB_PATH={DIR}/jobs\r\nCONN_STR_FP_PRO=1\r\nDB_USER=sysuser\r\n" +
                "[GENERAL]\r\nTT_NUMCIFRE=x\r\nJOB_SHOW_ITEMS_LIST=YES\r\nIGNORE_ITEM=yes\r\n" +
                "[MYSQL]\r\nDB_NAME=fp_pro\r\nDB_SERVER_NAME=127.0.0.1\r\n"))
            {
                Assert.Equal(ini.Dir + "/jobs", FPProIni.System.JobPath);
                // CONN_STR_FP_PRO=1 is the key behind DbType.
                Assert.Equal(1, FPProIni.System.DbType);
                Assert.Equal(2, FPProIni.General.TTNumCifre);          // unparsable: its default
                Assert.True(FPProIni.General.ShowLstItems);
                Assert.False(FPProIni.General.IgnoreItemFromPrinting); // only "YES" is true
                Assert.Equal("fp_pro", FPProIni.MySql.Db_Name);        // key asked as "DB_NAME "
                Assert.Equal("127.0.0.1", FPProIni.MySql.Db_Server_Name);
                Assert.Equal("sysuser", FPProIni.MySql.Db_User);       // falls back to SYSTEM

                // After each setter, both the getter and the file on disk must show the new value.
                FPProIni.General.TTNumCifre = 3;
                FPProIni.MySql.Db_Port = "3306";
                Assert.Equal(3, FPProIni.General.TTNumCifre);
                Assert.Equal("3306", FPProIni.MySql.Db_Port);
                Assert.Contains("TT_NUMCIFRE=3", ini.Text);
                Assert.Contains("DB_PORT=3306", ini.Text);
            }
        }
    }
}
