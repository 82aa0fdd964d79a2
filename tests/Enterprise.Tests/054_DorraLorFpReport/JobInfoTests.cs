using System;
using System.IO;
using DorraLor.Core.FPPro;
using DorraLor.FpReport;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// CurrentJob.Details builds a JobInfo: the user through QueryHandler (MySql.Data), customer,
    /// delivery date and firm through FPProDBReader (ODBC), both from the one FP_PROMYSQL string of
    /// FppDbConn.Ini. FPProDBReader takes its settings once per process, so the read runs in an
    /// AppDomain of its own.
    /// </summary>
    public class JobInfoTests
    {
        private const string Db = "fp_test_fprep_details";
        private const string Server = "Server=127.0.0.1;Port=3306;User=fpuser;Password=fpuser;SslMode=None;";

        [Fact]
        public void Details_ReadUserCustomerDeliveryDateAndFirmOfTheJob()
        {
            Exec(Server, "DROP DATABASE IF EXISTS " + Db + "; CREATE DATABASE " + Db + ";");
            try
            {
                string sqlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql");
                using (var cnn = new MySqlConnection(Server + "Database=" + Db + ";"))
                    new MySqlScript(cnn, File.ReadAllText(Path.Combine(sqlPath, "FPPRO_MYSQL.sql"))).Execute();
                Exec(Server + "Database=" + Db + ";",
                     "INSERT INTO StatoCommesse (pkId, NomeCommessa, NomeCommOrdine, Ordine, Utente, IDCliente, IDCantiere) VALUES (1, 'J1', 'J1', 1, 'anna', 3, 4);" +
                     "INSERT INTO Clienti (pkId, RagSoc) VALUES (3, 'Rossi');" +
                     "INSERT INTO Fp_codtabindirizzi (pkId, RagSoc) VALUES (4, 'Cantiere Nord');" +
                     "INSERT INTO CommesseInOrdine (IDStatoCommesse, DataConsegna) VALUES (1, '2026-07-08');" +
                     "INSERT INTO FirmInfo (RagSoc, Indirizzo, CAP, Citta, Prov, Tel) VALUES ('Serramenti Srl', 'Via Roma 1', '20100', 'Milano', 'MI', '02 123');");

                using (var ini = new FpProIniFile("[SYSTEM]\r\nCONN_STR_FP_PRO=1\r\nSTART_PATH={DIR}\r\nSQL_PATH=" + sqlPath + "\r\n"))
                {
                    File.WriteAllText(Path.Combine(ini.Dir, FPPDbConnIni.FileName),
                                      "[FP_PROMYSQL]\r\nCONN_STRING=Driver={MariaDB Unicode};" + Server + "Database=" + Db + ";\r\n");
                    AppDomain domain = AppDomain.CreateDomain("JobInfo", null, AppDomain.CurrentDomain.SetupInformation);
                    try
                    {
                        domain.DoCallBack(ReadDetails);
                        Assert.Equal("J1;anna;Rossi/Cantiere Nord;Serramenti Srl|Via Roma 1 Milano MI 02 123;2026-07-08",
                                     domain.GetData("details"));
                    }
                    finally
                    {
                        AppDomain.Unload(domain);
                    }
                }
            }
            finally
            {
                Exec(Server, "DROP DATABASE IF EXISTS " + Db + ";");
            }
        }

        private static void ReadDetails()
        {
            CurrentJob.JobName = "J1";
            var info = CurrentJob.Details;
            AppDomain.CurrentDomain.SetData("details", string.Join(";", info.Name, info.User, info.Customer, info.Firm,
                                                                   info.DeliveryDate.ToString("yyyy-MM-dd")));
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
