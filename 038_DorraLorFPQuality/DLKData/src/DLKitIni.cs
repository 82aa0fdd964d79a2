using DorraLor.Core.IO;
using System;
using System.IO;

namespace DorraLor.DLKData
{
    /// <summary>
    /// The driver settings, DLKIT.INI. Like FP_PRO.INI it is read from %APPDATA%\DorraLor\DLKit when
    /// it exists there, else by its bare name (the Windows folder, then the current folder).
    /// </summary>
    public class DLKitIni : Ini, IDLKitIniDriverSection
    {
        public const string FileName = "DLKIT.INI";

        private const string DRIVER_SECT = "DRIVER";
        private const string YES = "YES";

        private static DLKitIni _instance;
        public static DLKitIni Instance
        {
            get
            {
                if (_instance == null)
                {
                    string iniPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format(@"DorraLor{0}DLKit{0}" + FileName, Path.DirectorySeparatorChar));
                    _instance = File.Exists(iniPath) ? new DLKitIni(iniPath) : new DLKitIni(FileName);
                }
                return _instance;
            }
        }

        public static IDLKitIniDriverSection Driver
        {
            get { return Instance; }
        }

        private DLKitIni(string sourceFileName) : base(sourceFileName)
        { }

        bool IDLKitIniDriverSection.QualityEnabled
        {
            get { return string.Equals(GetString(DRIVER_SECT, "QUALITY_ENABLED"), YES, StringComparison.OrdinalIgnoreCase); }
        }

        JobImportType IDLKitIniDriverSection.ImportLevel
        {
            get
            {
                JobImportType level;
                return Enum.TryParse(GetString(DRIVER_SECT, "IMPORT_LEVEL"), true, out level) ? level : JobImportType.None;
            }
        }

        string IDLKitIniDriverSection.DataManager
        {
            get { return GetString(DRIVER_SECT, "DATA_MANAGER"); }
        }

        string IDLKitIniDriverSection.StartPath
        {
            get { return GetString(DRIVER_SECT, "START_PATH"); }
        }

        /// <summary>The section that holds the quality database settings.</summary>
        internal string DataSection
        {
            get { return GetString(DRIVER_SECT, "DATA", "DATA"); }
        }
    }

    public interface IDLKitIniDriverSection
    {
        bool QualityEnabled { get; }
        JobImportType ImportLevel { get; }
        /// <summary>The section of DLKIT.INI that holds the source database of the jobs to import.</summary>
        string DataManager { get; }
        /// <summary>The folder of the driver, DLKDRV.exe.</summary>
        string StartPath { get; }
    }
}
