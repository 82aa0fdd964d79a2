/*
 * Each test builds its own JaldaZaTestDb, some with an ANFIT_URL line in FppDb.Ini, and drives
 * BoCommand and QueryHandler on job J1. The tests cover serial numbers per unit, resetting one
 * structure's test values, the Anfit request with and without a listening service, and labels
 * joined by a vertical tab that pick several items. Where an Anfit answer is needed, AnfitServer
 * listens on the same address the ini names.
 */
using System.Linq;
using AnfitService;
using DorraLor.FpPro.Dal_m;
using JaldaZa.BO;
using JaldaZa.Com;
using Xunit;

namespace Enterprise.Tests.JaldaZa
{
    /// <summary>
    /// The commands of the CE documents window that run without WPF, as LoadVoci calls them.
    /// </summary>
    public class BoCommandTests
    {
        /// <summary>
        /// Written into FppDb.Ini's GENERAL section, and also the address AnfitServer listens on.
        /// </summary>
        private const string AnfitUrl = "http://127.0.0.1:8731/anfit/";

        [Fact]
        public void CustomMatr_CreatesOneSerialNumberPerUnitOfTheItem()
        {
            using (var t = new JaldaZaTestDb())
            {
                var cmd = new BoCommand("J1");
                // As CustomMatrCommandExecute does for item A (quantity 3 in the job file).
                var sel = new SelListaVoci("J1");
                int quantity = sel._fppFileManagerData.JobItemsList.First(x => x.label == "A").quantity;
                // Structure A is row 10 of the fixture; each serial is the job, the label and the
                // index in three digits, as in J1 + A + 001.
                string id = cmd.GetIdStruct("J1", "A");
                for (int i = 1; i <= quantity; i++)
                    cmd.InsertMatricola(id, cmd.CreateMatricola("J1", "A", i));

                Assert.Equal(new[] { "J1A001", "J1A002", "J1A003" }, SelListaMatricole.ListaMatricole("J1", "A").Select(m => m.Valore));
                // Dashes and underscores are left out, as OkMatr stores serial numbers.
                Assert.Equal("J1X1010", cmd.CreateMatricola("J-1", "X_1", 10));
            }
        }

        [Fact]
        public void ResetProveCE_RemovesTheTestValuesOfTheItemOnly()
        {
            using (var t = new JaldaZaTestDb())
            {
                // Two values for structure 10 and one for 11, so the test can show that the reset
                // touches only the structure it is given.
                QueryHandler.InsertIttValueJobCe("10", "APE", "4", "1");
                QueryHandler.InsertIttValueJobCe("10", "TT", "1.3", "1");
                QueryHandler.InsertIttValueJobCe("11", "APE", "2", "0");

                new BoCommand("J1").ResetProveCE("10");

                Assert.Empty(QueryHandler.GetStructTests("10"));
                Assert.Single(QueryHandler.GetStructTests("11"));
            }
        }

        [Fact]
        public void WsAnfit_SendsTheItemSizes_AndStoresTheLabelTheServiceGives()
        {
            using (var t = new JaldaZaTestDb("ANFIT_URL=" + AnfitUrl + "\r\n"))
            using (new AnfitServer(AnfitUrl))
            {
                // As WsAnfitCommandExecute does: sizes from the job file first, then the request.
                var sel = new SelListaVoci("J1");
                // Stores each item's number, quantity and sizes against its structure; the request
                // is built from these.
                foreach (var item in sel._fppFileManagerData.JobItemsList)
                    sel.UpdateJobInfo(item.item.ToString(), item.quantity.ToString(), item.length.ToString(), item.height.ToString(),
                                      QueryHandler.GetIdStruct("J1", item.label));

                // An empty label asks for every item of the job, and the answer is also stored as
                // the job's Anfit label.
                string label = new BoCommand("J1").SendRequestToAnfit("J1", "");

                // 3 x 1.2 x 1.4 + 1 x 1.2 x 1.4 square metres.
                Assert.Equal("ANFIT-J1-2-6.72", label);
                Assert.Equal(label, sel.GetEtichettaAnfit("J1"));
                // With label B only the second item is sent: 1 x 1.2 x 1.4 = 1.68 square metres.
                Assert.Equal("ANFIT-J1-1-1.68", new BoCommand("J1").SendRequestToAnfit("J1", "B"));
            }
        }

        [Fact]
        public void TwoLabelsJoinedWithAVerticalTab_SelectTheirItems_InTheCeQueriesAndTheAnfitRequest()
        {
            using (var t = new JaldaZaTestDb("ANFIT_URL=" + AnfitUrl + "\r\n"))
            using (new AnfitServer(AnfitUrl))
            {
                // Structure C is added with its sizes already stored, while A and B have none in
                // this test.
                t.Db.Insert("INSERT INTO stato_commesse_strutture (pkId, stato_commesse_id, label, Voce, Quantita, Larghezza, Altezza) VALUES (12, 1, 'C', '3', '2', '1000', '1500')");
                var cmd = new BoCommand("J1");
                cmd.InsertMatricola("10", "M1");
                cmd.InsertMatricola("11", "M2");
                cmd.InsertMatricola("12", "M3");
                // Items A and C, as the host gives a selection to the window.
                const string labels = "A\vC";

                Assert.Equal(new[] { "A", "C" }, QueryHandler.GetJobCeInfo("J1", labels).Select(x => x.Label));
                // The serial-number lookup is keyed by serial, and only M1 and M3 belong to A and
                // C.
                Assert.Equal(new[] { "M1", "M3" }, QueryHandler.GetIdMatMobCe("J1", labels).Keys.OrderBy(k => k));
                // A without a stored size, C 2 x 1 x 1.5 square metres.
                Assert.Equal("ANFIT-J1-2-3.00", cmd.SendRequestToAnfit("J1", labels));
            }
        }

        [Fact]
        public void SendRequestToAnfit_WithoutAnAddressOrAService_AnswersEmpty()
        {
            using (var t = new JaldaZaTestDb())
            {
                // Without ANFIT_URL nothing is sent; in the second block the address is set but
                // nothing listens, and no label is stored.
                Assert.Equal("", new BoCommand("J1").SendRequestToAnfit("J1", ""));
            }
            using (var t = new JaldaZaTestDb("ANFIT_URL=" + AnfitUrl + "\r\n"))
            {
                Assert.Equal("", new BoCommand("J1").SendRequestToAnfit("J1", ""));
                Assert.Equal("", QueryHandler.GetEtichettaAnfit("J1"));
            }
        }
    }
}
