/*
 * Exercises the JaldaZa business objects for CE declarations against a seeded test database: the
 * certificate check of each item, the test values declared for a structure, serial numbers and the
 * people linked to a job. Each test builds its own JaldaZaTestDb and uses QueryHandler for setup
 * and read-back. Expected messages are built from FppTranslatorMsg keys rather than literal text,
 * so they follow whatever message files are loaded.
 */
using System.Linq;
using DorraLor.FpPro.Dal_m;
using FppTranslator;
using JaldaZa.BO;
using Xunit;

namespace Enterprise.Tests.JaldaZa
{
    public class JaldaZaBoTests
    {
        [Fact]
        public void MsgErrLabel_ChecksTheCertificateOfEachItem_AndReadsTheDeliveryDate()
        {
            using (var t = new JaldaZaTestDb())
            {
                // Constructing SelListaVoci for J1 loads its items, A then B.
                var sel = new SelListaVoci("J1");
                Assert.Equal(new[] { "A", "B" }, sel._fppFileManagerData.JobItemsList.Select(x => x.label));

                // Item A has complete certificate data: no error, and the delivery date and CE
                // flag are set.
                var items = QueryHandler.GetJobCeInfo("J1", "");
                Assert.Equal("", sel.MsgErrLabel(items[0], "J1"));
                Assert.Equal("2026-05-20", sel.DataConsOK);
                Assert.True(sel.CeEnabled);

                // A laboratory made only of commas and an empty certificate number are missing.
                Assert.Equal(FppTranslatorMsg.GetValue("ID_LABORATORIO") + "," + FppTranslatorMsg.GetValue("ID_NUMCERT"),
                             sel.MsgErrLabel(items[1], "J1"));
                // Checking item B turns CeEnabled off again.
                Assert.False(sel.CeEnabled);
            }
        }

        [Fact]
        public void ListaProveDichiaraCe_WritesTheDeclaredTestValues_AndCollectsTheMissingData()
        {
            using (var t = new JaldaZaTestDb())
            {
                // APE, WT, TT and RWL are window tests and H is a door test; as the assertions
                // expect, NPD 2 gives the passed text, 0 the NPD text and 1 a stored value.
                t.Db.Insert("INSERT INTO prova_itt (IdDescr, Codice, DichiaraCe, NPD, Finestra, Porta, Obbligatorio) VALUES " +
                            "('ID_PERM_ARIA', 'APE', 1, '2', 1, 0, 0), ('ID_TENUTA_ACQUA', 'WT', 1, '0', 1, 0, 1), " +
                            "('ID_TRASM_TERMICA', 'TT', 1, '1', 1, 0, 0), ('ID_RESIST', 'RWL', 1, '1', 1, 0, 0), ('ID_H1', 'H', 1, '2', 0, 1, 0)");
                // Structure 10 already holds TT = 1.3; it is kept and flagged VieneDaCe 1.
                t.Db.Insert("INSERT INTO tab_val_ce (stato_commesse_strutture_id, Codice, Valore) VALUES (10, 'TT', '1.3')");
                // RWL already stored without a value: kept, and reported as missing data.
                QueryHandler.InsertIttValueJobCe("10", "RWL", "", "0");

                var bo = new ListaProveBo();
                Assert.Equal("", bo.ListaProveEscluse("10"));
                string err = "";
                // Structure 10, item A, job J1, type FW01, certificate C-77; err is passed by ref
                // and collects the notices.
                bo.ListaProveDichiaraCe("", "10", "A", "J1", "FW01", ref err, "C-77");

                var values = QueryHandler.GetStructTests("10").ToDictionary(v => v.IdProvaItt, v => v.Valore);
                Assert.Equal(FppTranslatorMsg.GetValue("id_superato", ""), values["APE"]);
                Assert.Equal(FppTranslatorMsg.GetValue("id_npd", ""), values["WT"]);
                Assert.Equal("1.3", values["TT"]);
                Assert.Equal("", values["RWL"]);
                // H is a door test: not declared for a window.
                Assert.False(values.ContainsKey("H"));
                Assert.Equal("1", QueryHandler.GetValCeByJob("10", "TT").VieneDaCe);
                // Two notices, each prefixed by a space, arrive in this order.
                Assert.Equal(" " + FppTranslatorMsg.GetValue("ID_manca_certificato_per_voce", "") + " " + FppTranslatorMsg.GetValue("ID_dati_prova", ""), err);
            }
        }

        [Fact]
        public void ListaProveDichiaraCe_ForABalconyDoor_DeclaresTheDoorTestsOnly()
        {
            using (var t = new JaldaZaTestDb())
            {
                // Only the type code differs from FW01 above, and it decides between window and
                // door tests.
                t.Db.Insert("INSERT INTO prova_itt (IdDescr, Codice, DichiaraCe, NPD, Finestra, Porta, Obbligatorio) VALUES " +
                            "('ID_PERM_ARIA', 'APE', 1, '2', 1, 0, 0), ('ID_H1', 'H', 1, '2', 0, 1, 0)");

                string err = "";
                new ListaProveBo().ListaProveDichiaraCe("", "10", "A", "J1", "BW01", ref err, "C-77");

                // APE is a window test: not declared for a type starting with B.
                Assert.Equal(new[] { "H" }, QueryHandler.GetStructTests("10").Select(v => v.IdProvaItt));
            }
        }

        [Fact]
        public void ListaProve_WithoutAValueFromTheJob_TakesTheThermalValueOfTheCertificate()
        {
            using (var t = new JaldaZaTestDb())
            {
                t.Db.Insert("INSERT INTO prova_itt (IdDescr, Codice, DichiaraCe, NPD, Finestra) VALUES ('ID_TRASM_TERMICA', 'TT', 1, '1', 1)");
                t.Db.Insert("INSERT INTO certificati_ce (pkId, NumCertificato) VALUES (5, 'C-77'), (6, 'C-78')");
                // C-78's row is inserted first, so the result shows that the order of the
                // certificate list decides, not the row order.
                t.Db.Insert("INSERT INTO certificati_ce_prestazioni (CertificatiCeId, Descrizione, Valore) VALUES (6, 'ID_TRASM_TERMICA', '1.6'), (5, 'ID_TRASM_TERMICA', '1.4')");

                string err = "";
                new ListaProveBo().ListaProveDichiaraCe("", "10", "A", "J1", "FW01", ref err, "C-77,C-78");
                // The first certificate in the list wins.
                Assert.Equal("1.4", QueryHandler.GetValCeByJob("10", "TT").Valore);
                // A value taken from a certificate is flagged 0, while the job value above was
                // flagged 1.
                Assert.Equal("0", QueryHandler.GetValCeByJob("10", "TT").VieneDaCe);
                Assert.Equal("", err);

                err = "";
                // With no certificate, TT for structure 11 stays empty and only the test-data
                // notice is reported.
                new ListaProveBo().ListaProveDichiaraCe("", "11", "B", "J1", "FW02", ref err, "");
                Assert.Equal("", QueryHandler.GetValCeByJob("11", "TT").Valore);
                Assert.Equal(" " + FppTranslatorMsg.GetValue("ID_dati_prova", ""), err);
            }
        }

        [Fact]
        public void SelListaProve_InsertsUpdatesAndDeletesTheTestsOfAnItem()
        {
            using (var t = new JaldaZaTestDb())
            {
                SelListaVoci.SelListaProve.InsertProva("10", "APE", "4", "0");
                SelListaVoci.SelListaProve.InsertProva("10", "WT", "E750", "0");
                var ape = QueryHandler.GetValCeByJob("10", "APE");
                // UpdateProva addresses a row by its PkId, while DeleteProva uses the structure
                // and the code.
                SelListaVoci.SelListaProve.UpdateProva("3", ape.PkId);
                SelListaVoci.SelListaProve.DeleteProva("10", "WT");

                var tests = QueryHandler.GetStructTests("10");
                Assert.Equal("APE", Assert.Single(tests).IdProvaItt);
                Assert.Equal("3", tests[0].Valore);
            }
        }

        [Fact]
        public void SerialNumbers_AreListedByItem_AndChangedThroughTheirId()
        {
            using (var t = new JaldaZaTestDb())
            {
                // Structures 10 and 11 are items A and B of J1, as GetIdStruct confirms below.
                SelListaMatricole.InsertMatricola("10", "M1");
                SelListaMatricole.InsertMatricola("10", "M2");
                SelListaMatricole.InsertMatricola("11", "M3");

                var list = SelListaMatricole.ListaMatricole("J1", "A");
                Assert.Equal(new[] { "M1", "M2" }, list.Select(m => m.Valore));
                SelListaMatricole.UpdateMatricola("M9", list[0].Id);
                SelListaMatricole.DeleteMatricola(list[1].Id);

                Assert.Equal(new[] { "M9" }, SelListaMatricole.ListaMatricole("J1", "A").Select(m => m.Valore));
                // An empty item lists the serial numbers of every item of the job.
                Assert.Equal(new[] { "M9", "M3" }, SelListaMatricole.ListaMatricole("J1", "").Select(m => m.Valore));
                Assert.Equal("11", SelListaMatricole.GetIdStruct("J1", "B"));
            }
        }

        [Fact]
        public void WorkingPeople_ListAndSelection_FollowTheJobUpdates()
        {
            using (var t = new JaldaZaTestDb())
            {
                var people = new SelWorkingPeople();
                // Both lists come back ordered by name; with no collaborator set,
                // SelezionaCollaboratore gives an empty RagSoc, not null.
                Assert.Equal(new[] { "Bianchi", "Rossi" }, people.ListaClientiCommessa("J1").Select(p => p.RagSoc));
                Assert.Equal(new[] { "Neri", "Verdi" }, people.ListaCollaboratoriCommessa("J1").Select(p => p.RagSoc));
                Assert.Equal("Rossi", people.SelezionaCliente("J1").RagSoc);
                Assert.Equal("", people.SelezionaCollaboratore("J1").RagSoc);

                var sel = new SelListaVoci("J1");
                // Ids are passed as strings; afterwards the selection queries return the new
                // people.
                sel.UpdateJobCliente("8", "J1");
                sel.UpdateJobCollaboratore("3", "J1");
                sel.UpdateJobPosatore("4", "J1");
                Assert.Equal("Bianchi", people.SelezionaCliente("J1").RagSoc);
                Assert.Equal("3", people.SelezionaCollaboratore("J1").IdPers);
                Assert.Equal("Neri", people.SelezionaPosatore("J1").RagSoc);

                // A job with a unique id is ordered; the identification default is read from FP_PRO.INI.
                sel.InitializeComponentCE("J1");
                Assert.True(sel.JobOrdered);
                Assert.False(sel.ValIdent);
            }
        }
    }
}
