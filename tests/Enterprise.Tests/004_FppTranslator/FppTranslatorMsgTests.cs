/*
 * Checks that the translator loads the fp_pro and fp_gui message files from the start folder named
 * in a temporary FP_PRO ini. It also checks how lookups trim and ignore case, strip the ampersand,
 * turn %W% and %H% into format slots and mark missing keys.
 */
using System.IO;
using FppTranslator;
using Xunit;

namespace Enterprise.Tests.Translator
{
    public class FppTranslatorMsgTests
    {
        [Fact]
        public void LoadsTheMessageFilesOfTheStartFolder()
        {
            using (var ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\nLOG_PATH={DIR}/log\r\n[GENERAL]\r\nFP_PRO_LANG=msg\r\n"))
            {
                foreach (string ext in new[] { "msg", "eng" })
                {
                    // Both extensions get the same text, so either language gives the same
                    // answers; a key is separated from its value by a tab or by spaces.
                    File.WriteAllText(Path.Combine(ini.Dir, "fp_pro." + ext), "telaio\tFrame\r\nSIZE  Size %W% x %H%\r\nSAVE &Save\r\n");
                    File.WriteAllText(Path.Combine(ini.Dir, "fp_gui." + ext), "TELAIO Other\r\nCLOSE Close\r\n");
                }
                // Reloads both files whatever loaded first (the files are read once per process).
                FppTranslatorMsg.changeDictionaryLang("eng");

                Assert.Equal("Frame", FppTranslatorMsg.GetValue(" Telaio "));   // fp_pro wins over fp_gui
                Assert.Equal("Close", FppTranslatorMsg.GetValue("CLOSE"));
                Assert.Equal("Save", FppTranslatorMsg.GetValue("SAVE", true));
                Assert.Equal("Size {0} x {1}", FppTranslatorMsg.GetValue("SIZE", true, true));
                Assert.Equal("MISSING:", FppTranslatorMsg.GetValue("MISSING", ":"));
                Assert.Equal("Frame", FppTranslatorMsg.ProfileUseLabels("8050"));
            }
        }
    }
}
