using System;
using System.IO;
using DorraLor.Core.FPPro;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests.Core
{
    /// <summary>
    /// FPProDBReader reads the FP PRO database over ODBC when DbType is 1 (unixODBC with the
    /// MariaDB Connector/ODBC under Mono). Its static constructor takes DbType and the connection
    /// string once, so the reads run in an AppDomain of their own, whatever other tests set before.
    /// unixODBC connects only when the string names its driver (or a DSN), hence the DRIVER key
    /// in front of the server settings.
    /// </summary>
    public class FPProDBReaderTests
    {
        private const string Db = "fp_test_odbc";
        private const string Server = "Server=127.0.0.1;Port=3306;User=fpuser;Password=fpuser;SslMode=None;";

        [Fact]
        public void JobDetails_ReadCustomerSiteDeliveryDateAndFirm()
        {
            Exec(Server, "DROP DATABASE IF EXISTS " + Db + "; CREATE DATABASE " + Db + ";");
            try
            {
                using (var cnn = new MySqlConnection(Server + "Database=" + Db + ";"))
                    new MySqlScript(cnn, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql", "FPPRO_MYSQL.sql"))).Execute();
                // Ordine 1: customer and site are found by the order name. The order's delivery
                // date has year 1899 (empty), so the quote's date is taken.
                Exec(Server + "Database=" + Db + ";",
                     "INSERT INTO StatoCommesse (pkId, NomeCommessa, NomeCommOrdine, Ordine, IDCliente, IDCantiere) VALUES (1, 'J1', 'J1', 1, 3, 4);" +
                     "INSERT INTO Clienti (pkId, RagSoc) VALUES (3, 'Rossi');" +
                     "INSERT INTO Fp_codtabindirizzi (pkId, RagSoc) VALUES (4, 'Cantiere Nord');" +
                     "INSERT INTO CommesseInOrdine (IDStatoCommesse, DataConsegna) VALUES (1, '1899-12-30');" +
                     "INSERT INTO CommesseInPreventivo (IDStatoCommesse, DataConsegna) VALUES (1, '2026-05-06');" +
                     "INSERT INTO FirmInfo (RagSoc, Indirizzo, CAP, Citta, Prov, Tel) VALUES ('Serramenti Srl', 'Via Roma 1', '20100', 'Milano', 'MI', '02 123');");

                using (var ini = new FpProIniFile("[SYSTEM]\r\nCONN_STR_FP_PRO=1\r\nSTART_PATH={DIR}\r\n"))
                {
                    File.WriteAllText(Path.Combine(ini.Dir, FPPDbConnIni.FileName),
                                      "[FP_PROMYSQL]\r\nCONN_STRING=Driver={MariaDB Unicode};" + Server + "Database=" + Db + ";\r\n");
                    AppDomain domain = AppDomain.CreateDomain("FPProDBReader", null, AppDomain.CurrentDomain.SetupInformation);
                    try
                    {
                        domain.DoCallBack(ReadJobDetails);
                        Assert.Equal("Rossi/Cantiere Nord", domain.GetData("customer"));
                        Assert.True((bool)domain.GetData("delivery"));
                        Assert.Equal(new DateTime(2026, 5, 6), domain.GetData("date"));
                        Assert.Equal("Serramenti Srl|Via Roma 1 Milano MI 02 123", domain.GetData("firm"));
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

        private static void ReadJobDetails()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            FPProDBReader.OpenConnection();
            try
            {
                domain.SetData("customer", FPProDBReader.SelectJobCustomer("J1"));
                DateTime date = DateTime.MinValue;
                domain.SetData("delivery", FPProDBReader.SelectJobDeliveryDate("J1", ref date));
                domain.SetData("date", date);
                domain.SetData("firm", FPProDBReader.SelectFirmInfo());
            }
            finally
            {
                FPProDBReader.CloseConnection();
            }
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
