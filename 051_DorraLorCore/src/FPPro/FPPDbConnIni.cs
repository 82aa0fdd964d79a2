/*
 * Gives the Access and MySQL connection strings of FP PRO through one lazily created instance seen
 * as two section interfaces. Both strings use the same CONN_STRING key and differ only by section.
 * The interface members are explicit, so callers go through the static FPPro and FPProMySql
 * properties.
 */
using DorraLor.Core.IO;
using System.IO;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Stringhe di connessione al database di FP PRO, lette da FppDbConn.Ini nella cartella START_PATH
    /// di FP_PRO.INI: sezione FP_PRO per Access, FP_PROMYSQL per MySQL, chiave CONN_STRING.
    /// </summary>
    public class FPPDbConnIni : Ini, IFPPDbConnIniFPProSection, IFPPDbConnIniFPProMySqlSection
    {
        public const string FileName = "FppDbConn.Ini";

        private const string KEY = "CONN_STRING";

        private static FPPDbConnIni _instance;
        public static FPPDbConnIni Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The path is fixed on first access from StartPath; a null StartPath gives the
                    // bare file name.
                    _instance = new FPPDbConnIni(Path.Combine(FPProIni.System.StartPath ?? string.Empty, FileName));
                }
                return _instance;
            }
        }

        public static IFPPDbConnIniFPProSection FPPro
        {
            get { return Instance; }
        }

        public static IFPPDbConnIniFPProMySqlSection FPProMySql
        {
            get { return Instance; }
        }

        private FPPDbConnIni(string SourceFileName) : base(SourceFileName)
        { }

        string IFPPDbConnIniFPProSection.ConnectionString
        {
            get { return GetString("FP_PRO", KEY); }
            set { SetString("FP_PRO", KEY, value); }
        }

        /// <summary>
        /// Writing this property changes only the MySQL section; the Access string stored under the
        /// same key is left as it is.
        /// </summary>
        string IFPPDbConnIniFPProMySqlSection.ConnectionString
        {
            get { return GetString("FP_PROMYSQL", KEY); }
            set { SetString("FP_PROMYSQL", KEY, value); }
        }
    }
}
