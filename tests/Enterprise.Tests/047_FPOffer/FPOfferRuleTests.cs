/*
 * Checks single rules of FPOffer one at a time: the net-price flag and page numbering taken from
 * the offer, number parsing, INI writing, the VAT subreport and running database creation again.
 * ReadOffer rewrites the caller and gross-price tags of the sample offer and has XML_TO_DATASET
 * parse it from its own fixed path. The results stay in static fields of XML_TO_DATASET, so a test
 * that sets one resets it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using FPOffer;
using FPOffer.CREATEDB_MY_SQL;
using FPOffer.DATA_EXCHANGE;
using Xunit;

namespace Enterprise.Tests.FPOffer047
{
    /// <summary>Rules of the offer reading and the page numbering.</summary>
    public class FPOfferRuleTests
    {
        public FPOfferRuleTests()
        {
            Assert.True(FPOfferEnv.EnsureDatabase());
        }

        private static void ReadOffer(string swCaller, string prezzoLordo)
        {
            // The tags are replaced as exact text, so the sample must hold them literally as
            // written here.
            string xml = File.ReadAllText(Path.Combine(FPOfferEnv.Samples, "offer.xml"))
                .Replace("<SwCaller>FPPRO</SwCaller>", "<SwCaller>" + swCaller + "</SwCaller>")
                .Replace("<PrezzoLordo>0</PrezzoLordo>", "<PrezzoLordo>" + prezzoLordo + "</PrezzoLordo>");
            // Slashes are turned forward, a form Windows paths accept.
            File.WriteAllText(XML_TO_DATASET._fNameDoc_XML.Replace('\\', '/'), xml);
            XML_TO_DATASET.readXmlAndFillDataSet();
        }

        [Fact]
        public void GrossPriceFlagGivesNetPricesOnlyForCallersOtherThanFpPro()
        {
            ReadOffer("MIVEMEX", "0");
            // MIVEMEX with gross flag 0 gives net prices ("1"), and flag 1 gives "0". FPPRO gives
            // "0" even with flag 0.
            Assert.Equal("1", XML_TO_DATASET._prezziNetti);
            ReadOffer("MIVEMEX", "1");
            Assert.Equal("0", XML_TO_DATASET._prezziNetti);
            ReadOffer("FPPRO", "0");
            Assert.Equal("0", XML_TO_DATASET._prezziNetti);
        }

        [Fact]
        public void PageNumbersLeaveOutTheCoversUnlessTheCallerSaysOtherwise()
        {
            try
            {
                // With 5 pages and page 1, an empty flag gives 1 / 3, "01" gives 2 / 4 and "00"
                // gives 2 / 5.
                XML_TO_DATASET._showCover = "";
                Assert.Equal("1 / 3", global::FPOffer.Utility.Utility.getPageNumber(1, 5));
                XML_TO_DATASET._showCover = "01";
                Assert.Equal("2 / 4", global::FPOffer.Utility.Utility.getPageNumber(1, 5));
                XML_TO_DATASET._showCover = "00";
                Assert.Equal("2 / 5", global::FPOffer.Utility.Utility.getPageNumber(1, 5));
            }
            finally
            {
                // The flag is static, so it goes back to empty for the other tests.
                XML_TO_DATASET._showCover = "";
            }
        }

        [Fact]
        public void AnAmountWithGroupingAndDecimalMarksReadsAsItsValue()
        {
            // it-IT uses the dot to group digits and the comma for decimals, so 1.234,50 reads as
            // 1234.5.
            Assert.Equal(1234.5, global::FPOffer.Utility.Utility.getDoubleFromString("1.234,50", new System.Globalization.CultureInfo("it-IT")));
        }

        [Fact]
        public void AKeyAddedToTheFirstSectionOfAnIniIsSavedUnderIt()
        {
            string path = Path.Combine(FPOfferEnv.Run, "sections.ini");
            // With two sections, Port has to be written inside DB and not at the end under PATH. A
            // fresh instance reads it back from the file.
            File.WriteAllText(path, "[DB]\r\nServer=host\r\n[PATH]\r\nRoot=FP\r\n");
            new global::FPOffer.INIUtility.INIFileUtility(path).AddValue("DB", "Port", "3306", true, true);
            Assert.Equal("3306", new global::FPOffer.INIUtility.INIFileUtility(path).ReadValue("DB", "Port"));
        }

        [Fact]
        public void AVatRowWithoutDescriptionDoesNotRepeatTheRowBefore()
        {
            DataSet_Report ds = new DataSet_Report();
            // The second row has a rate but no Descrizione.
            ds.VociIVA.Rows.Add(ds.VociIVA.NewRow().ItemArray);
            ds.VociIVA.Rows[0]["Descrizione"] = "IVA ordinaria";
            ds.VociIVA.Rows[0]["AliquotaIVA"] = "22";
            ds.VociIVA.Rows.Add(ds.VociIVA.NewRow().ItemArray);
            ds.VociIVA.Rows[1]["AliquotaIVA"] = "10";
            using (global::FPOffer.Stampa.SR_IVA_Mivemex report = new global::FPOffer.Stampa.SR_IVA_Mivemex(null))
            {
                report.DataSource = ds;
                report.CreateDocument();
                // The description appears in one printed item only.
                Assert.Single(report.Pages.SelectMany(p => p.Items).Where(i => i.Text == "IVA ordinaria"));
            }
        }

        [Fact]
        public void CreateDbLeavesAnInstalledDatabaseAsItIs()
        {
            // Running CreateDB on the installed database must succeed and keep the default report
            // type row.
            Assert.True(ClassInitDB_MySQL.CreateDB());
            Assert.Equal(1, FPOfferEnv.Query("SELECT * FROM reporttype WHERE IdReportType = 1").Rows.Count);
        }
    }
}
