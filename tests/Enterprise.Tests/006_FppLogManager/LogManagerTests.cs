/*
 * Checks that a marker file in the log folder sets the logging level, and that at WARNING level
 * exceptions and warnings reach the log named after InitLog's argument while info does not.
 */
using System.IO;
using FppLogManager;
using Xunit;

namespace Enterprise.Tests.Log
{
    public class LogManagerTests
    {
        [Fact]
        public void WritesTheRowsItsLevelMarkerAllows()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nLOG_PATH={DIR}/log\r\n"))
            {
                string logDir = Path.Combine(ini.Dir, "log");
                Directory.CreateDirectory(logDir);
                // This empty file, named with the warning title, is what selects the WARNING
                // level.
                File.WriteAllText(Path.Combine(logDir, LogLevel.WARNING_TITLE), "");

                LogManager.InitLog("Test");
                Assert.Equal(LogLevel.WARNING, LogManager.LoggingLevel);
                LogManager.WriteLogException("first");
                LogManager.WriteLogWarning("second");
                LogManager.WriteLogInfo("third");

                string[] rows = File.ReadAllLines(Path.Combine(logDir, "Test.log"));
                Assert.Equal(2, rows.Length);
                Assert.EndsWith(" - EXCEPTION : first", rows[0]);
                Assert.EndsWith(" - WARNING : second", rows[1]);
            }
        }
    }
}
