using System;
using System.IO;
using DorraLor.Core.FPPro;
using MySql.Data.MySqlClient;

namespace Enterprise.Tests
{
    /// <summary>
    /// An FP PRO database of the test's own, made from the shipped schema, with the customer
    /// 'Rossi' (3), the site 'Cantiere Nord' (4), the firm and the job rows the test gives; FP_PRO.INI
    /// (DbType 1, query files) and FppDbConn.Ini point at it with the one FP_PROMYSQL string that
    /// QueryHandler and FPProDBReader share. unixODBC connects only when that string names its
    /// driver. FPProDBReader takes its settings once per process, so Run reads in an AppDomain of
    /// its own, whatever other tests set before.
    /// </summary>
    public sealed class FpProJobDb : IDisposable
    {
        private const string Server = "Server=127.0.0.1;Port=3306;User=fpuser;Password=fpuser;SslMode=None;";
        private readonly string _db;
        private readonly FpProIniFile _ini;

        public FpProJobDb(string db, string jobRows)
        {
            _db = db;
            Exec(Server, "DROP DATABASE IF EXISTS " + db + "; CREATE DATABASE " + db + ";");
            string sqlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql");
            using (var cnn = new MySqlConnection(Server + "Database=" + db + ";"))
                new MySqlScript(cnn, File.ReadAllText(Path.Combine(sqlPath, "FPPRO_MYSQL.sql"))).Execute();
            Exec(Server + "Database=" + db + ";",
                 "INSERT INTO Clienti (pkId, RagSoc) VALUES (3, 'Rossi');" +
                 "INSERT INTO Fp_codtabindirizzi (pkId, RagSoc) VALUES (4, 'Cantiere Nord');" +
                 "INSERT INTO FirmInfo (RagSoc, Indirizzo, CAP, Citta, Prov, Tel) VALUES ('Serramenti Srl', 'Via Roma 1', '20100', 'Milano', 'MI', '02 123');" +
                 jobRows);
            _ini = new FpProIniFile("[SYSTEM]\r\nCONN_STR_FP_PRO=1\r\nSTART_PATH={DIR}\r\nSQL_PATH=" + sqlPath + "\r\n");
            File.WriteAllText(Path.Combine(_ini.Dir, FPPDbConnIni.FileName),
                              "[FP_PROMYSQL]\r\nCONN_STRING=Driver={MariaDB Unicode};" + Server + "Database=" + db + ";\r\n");
        }

        /// <summary>
        /// Runs read in a fresh AppDomain and hands back the data it set there under the keys.
        /// </summary>
        public object[] Run(CrossAppDomainDelegate read, params string[] keys)
        {
            AppDomain domain = AppDomain.CreateDomain("FpProJobDb", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(read);
                return Array.ConvertAll(keys, domain.GetData);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public void Dispose()
        {
            try { _ini.Dispose(); }
            finally { Exec(Server, "DROP DATABASE IF EXISTS " + _db + ";"); }
        }

        private static void Exec(string conn, string sql)
        {
            using (var cnn = new MySqlConnection(conn))
            {
                cnn.Open();
                using (var cmd = new MySqlCommand(sql, cnn))
                    cmd.ExecuteNonQuery();
            }
        }
    }
}
