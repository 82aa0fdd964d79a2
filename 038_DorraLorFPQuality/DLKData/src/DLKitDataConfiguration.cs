using System;

namespace DorraLor.DLKData
{
    /// <summary>
    /// Where a data source stores: a section of DLKIT.INI with CONN_STRING (MySQL) and QUALITY_ROOT
    /// (the folder of the quality documents).
    /// </summary>
    public class DLKitDataConfiguration
    {
        private readonly string _connectionString;
        private readonly string _qualityRoot;

        private DLKitDataConfiguration(string connectionString, string qualityRoot)
        {
            _connectionString = connectionString;
            _qualityRoot = qualityRoot;
        }

        public string ConnectionString
        {
            get { return _connectionString; }
        }

        public string QualityRoot
        {
            get { return _qualityRoot; }
        }

        /// <summary>The quality database, from the section named by DRIVER/DATA (default DATA).</summary>
        public static DLKitDataConfiguration ReadIniConfiguration()
        {
            return ReadIniConfiguration(DLKitIni.Instance.DataSection);
        }

        public static DLKitDataConfiguration ReadIniConfiguration(string section)
        {
            string connectionString = DLKitIni.Instance.GetString(section, "CONN_STRING");
            if (string.IsNullOrEmpty(connectionString))
                throw new InvalidOperationException(string.Format("{0}: no CONN_STRING in section [{1}]", DLKitIni.FileName, section));
            return new DLKitDataConfiguration(connectionString, DLKitIni.Instance.GetString(section, "QUALITY_ROOT"));
        }
    }
}
