using System;
using DorraLor.FpReport;
using Xunit;

namespace Enterprise.Tests.DorraLorFpReport
{
    /// <summary>
    /// CurrentJob.Details builds a JobInfo: the user through QueryHandler (MySql.Data), customer,
    /// delivery date and firm through FPProDBReader (ODBC), both from the one FP_PROMYSQL string of
    /// FppDbConn.Ini.
    /// </summary>
    public class JobInfoTests
    {
        [Fact]
        public void Details_ReadUserCustomerDeliveryDateAndFirmOfTheJob()
        {
            using (var db = new FpProJobDb("fp_test_fprep_details",
                "INSERT INTO StatoCommesse (pkId, NomeCommessa, NomeCommOrdine, Ordine, Utente, IDCliente, IDCantiere) VALUES (1, 'J1', 'J1', 1, 'anna', 3, 4);" +
                "INSERT INTO CommesseInOrdine (IDStatoCommesse, DataConsegna) VALUES (1, '2026-07-08');"))
            {
                Assert.Equal("J1;anna;Rossi/Cantiere Nord;Serramenti Srl|Via Roma 1 Milano MI 02 123;2026-07-08",
                             db.Run(ReadDetails, "details")[0]);
            }
        }

        private static void ReadDetails()
        {
            CurrentJob.JobName = "J1";
            var info = CurrentJob.Details;
            AppDomain.CurrentDomain.SetData("details", string.Join(";", info.Name, info.User, info.Customer, info.Firm,
                                                                   info.DeliveryDate.ToString("yyyy-MM-dd")));
        }
    }
}
