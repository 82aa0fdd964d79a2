/*
 * Writes a message file holding a comment, a duplicate key and an empty value, and loads it under
 * a name. It then checks lookup, placeholder filling with a format, fallback when a prefixed key
 * is not found, an unknown file name, and unloading.
 */
using DorraLor.Core.Globalization;
using Xunit;

namespace Enterprise.Tests.Core
{
    public class FENLERENTranslatorTests
    {
        [Fact]
        public void LoadsAMsgFileAndFillsItsPlaceholders()
        {
            using (var dir = new TempDir())
            {
                // SAVED appears twice, and the assert below shows that the first value wins; the
                // spaces around = are trimmed from both key and value.
                string file = dir.File("test.msg",
                    "; comment\r\nSAVED = Job {%JOB%} saved %N% times\r\nEMPTY=\r\nSAVED=second\r\nLBL_OK=Ok\r\n");
                FENLERENTranslator.Load("test", new FENLERENTranslator(file));

                // Each Argument replaces its %NAME% token: format D3 turns 7 into 007, and the
                // braces stay as plain text.
                Assert.Equal("Job {J01} saved 007 times", FENLERENTranslator.Translate("test", "SAVED",
                    new FENLERENTranslator.Argument("JOB", "J01"),
                    new FENLERENTranslator.Argument("N", 7, null, "D3")));
                Assert.Equal("Ok", FENLERENTranslator.Translate("test", "LBL_", "LBL_OK"));
                Assert.Equal("OTHER", FENLERENTranslator.Translate("test", "LBL_", "OTHER"));
                Assert.Equal("", FENLERENTranslator.Translate("test", "EMPTY"));
                Assert.Equal("", FENLERENTranslator.Translate("missing", "SAVED"));
                Assert.Equal("EMPTY", new FENLERENTranslator(file, true)["EMPTY"]);
                FENLERENTranslator.Unload("test");
            }
        }
    }
}
