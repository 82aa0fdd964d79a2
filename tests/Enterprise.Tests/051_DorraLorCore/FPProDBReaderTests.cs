using System;
using DorraLor.Core.FPPro;
using Xunit;

namespace Enterprise.Tests.Core
{
    /// <summary>
    /// FPProDBReader reads the FP PRO database over ODBC when DbType is 1 (unixODBC with the
    /// MariaDB Connector/ODBC under Mono).
    /// </summary>
    public class FPProDBReaderTests
    {
        [Fact]
        public void JobDetails_ReadCustomerSiteDeliveryDateAndFirm()
        {
            // Ordine 1: customer and site are found by the order name. The order's delivery
            // date has year 1899 (empty), so the quote's date is taken.
            using (var db = new FpProJobDb("fp_test_odbc",
                "INSERT INTO StatoCommesse (pkId, NomeCommessa, NomeCommOrdine, Ordine, IDCliente, IDCantiere) VALUES (1, 'J1', 'J1', 1, 3, 4);" +
                "INSERT INTO CommesseInOrdine (IDStatoCommesse, DataConsegna) VALUES (1, '1899-12-30');" +
                "INSERT INTO CommesseInPreventivo (IDStatoCommesse, DataConsegna) VALUES (1, '2026-05-06');"))
            {
                object[] read = db.Run(ReadJobDetails, "customer", "delivery", "date", "firm");
                Assert.Equal("Rossi/Cantiere Nord", read[0]);
                Assert.True((bool)read[1]);
                Assert.Equal(new DateTime(2026, 5, 6), read[2]);
                Assert.Equal("Serramenti Srl|Via Roma 1 Milano MI 02 123", read[3]);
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
    }
}
