/*
 * Builds a file manager for a named job from the configured job path and temporary bitmap folder,
 * loading partial data, and keeps the latest one in a shared static field.
 */
using DorraLor.Core.FPPro;
using FppFileManager;

namespace JaldaZa.BO
{
    public static class FppFileManagerObj
    {
        private static FppFileManager.FppFileManagerClass _fppFileManagerData;

        public static FppFileManager.FppFileManagerClass GetFFM(string NomeCommessa)
        {
            var dbConnected = false;
            _fppFileManagerData = new FppFileManagerClass(FPProIni.System.JobPath, NomeCommessa, FPProIni.System.TmpPath + "bmp", out dbConnected, FppFileManagerClass.FFMLoadMode.SomeData, "");
            return _fppFileManagerData;
        }
    }
}
