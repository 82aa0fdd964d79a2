using System;
using System.IO;

namespace Enterprise.Tests.BrareRelTests
{
    /// <summary>
    /// FP_PRO.INI for the BrareRel tests: the start folder holds the message files that the
    /// translator reads on first use, GENERAL gets the lines given.
    /// </summary>
    internal sealed class BrareRelIni : IDisposable
    {
        private readonly FpProIniFile _ini;

        public BrareRelIni(string generalLines = "")
        {
            _ini = new FpProIniFile("[SYSTEM]\r\nSTART_PATH={DIR}\r\nLOG_PATH={DIR}/log\r\n[GENERAL]\r\nFP_PRO_LANG=msg\r\n" + generalLines);
            foreach (string name in new[] { "fp_pro.msg", "fp_gui.msg" })
                File.WriteAllText(Path.Combine(_ini.Dir, name), "SEZIONE Section\r\nNODO Node\r\nIDL_M m\r\nIDL_FT ft\r\nIDL_KG kg\r\nIDL_LB lb\r\nIDL_MQ m2\r\nSQFT sq ft\r\n");
        }

        public void Dispose()
        {
            _ini.Dispose();
        }
    }
}
