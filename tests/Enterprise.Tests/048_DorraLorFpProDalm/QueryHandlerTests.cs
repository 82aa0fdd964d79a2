/*
 * Runs QueryHandler against a real MySQL database on the local server. DalDatabase drops and
 * recreates that database, loads the schema script, and points QueryHandler's static setup at it
 * before each test body runs; it drops the database again on Dispose. Each test seeds rows by raw
 * SQL or through QueryHandler's own insert calls, then checks what the read calls return. Because
 * the setup is static, each test re-initialises it through DalDatabase, and the last test leaves
 * it pointing at an unreachable port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DorraLor.FpPro.Dal_m;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests.DorraLorFpProDalm
{
    /// <summary>
    /// Each test gets its own copy of the FP PRO database (fp_test_dal), made from the schema
    /// shipped in 048's sql folder, and QueryHandler reads the query files from that folder.
    /// </summary>
    public sealed class DalDatabase : IDisposable
    {
        /// <summary>
        /// The name is fixed, and the constructor drops any database left under it, so rows from a
        /// failed earlier run do not reach the next test.
        /// </summary>
        public const string Name = "fp_test_dal";
        /// <summary>
        /// This connection string names a server but no database, so it can drop and create the
        /// test database; the other connection strings append Database= to it.
        /// </summary>
        private const string Server = "Server=127.0.0.1;Port=3306;User=fpuser;Password=fpuser;SslMode=None;";
        /// <summary>
        /// Both the schema script and the query files that QueryHandler is given are read from the
        /// sql folder beside the test binaries.
        /// </summary>
        public static readonly string SqlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql");

        /// <summary>
        /// Order matters: the database must exist before the schema runs on a connection to it, and
        /// QueryHandler is initialised last, so its connection names a database that already has
        /// its tables.
        /// </summary>
        public DalDatabase()
        {
            // Both statements go in one command text; IF EXISTS keeps the first run, when there is
            // no database yet, from failing.
            Execute(Server, "DROP DATABASE IF EXISTS " + Name + "; CREATE DATABASE " + Name + ";");
            // MySqlScript runs the multi-statement schema file as a script rather than as one
            // command.
            new MySqlScript(new MySqlConnection(Server + "Database=" + Name + ";"),
                            File.ReadAllText(Path.Combine(SqlPath, "FPPRO_MYSQL.sql"))).Execute();
            QueryHandler.InitQueryHandler(Server + "Database=" + Name + ";", "", 1, SqlPath);
        }

        /// <summary>
        /// Seeds rows in the test database; several INSERTs can be sent in one call, separated by
        /// semicolons.
        /// </summary>
        public void Exec(string sql)
        {
            Execute(Server + "Database=" + Name + ";", sql);
        }

        /// <summary>
        /// Opens a fresh connection for each call and disposes it, so no connection stays open
        /// between seeding and the QueryHandler calls.
        /// </summary>
        private static void Execute(string conn, string sql)
        {
            using (var cnn = new MySqlConnection(conn))
            {
                cnn.Open();
                using (var cmd = new MySqlCommand(sql, cnn))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each test wraps its body in using, so the database is dropped even when an assert fails.
        /// </summary>
        public void Dispose()
        {
            Execute(Server, "DROP DATABASE IF EXISTS " + Name + ";");
        }
    }

    public class QueryHandlerTests
    {
        [Fact]
        public void JobStructuresAndCeCertificates_ReadAndStoreTheTestValues()
        {
            using (var db = new DalDatabase())
            {
                // Seeds one job with state 2 and two structures labelled A and B. Only A carries
                // certificate number C-77, which matches certificate 5 with one performance value.
                // It also adds three test types, of which two are declared in CE.
                db.Exec("INSERT INTO StatoCommesse (pkId, NomeCommessa, Utente, Stato) VALUES (1, 'J1', 'anna', 2);" +
                        "INSERT INTO stato_commesse_strutture (pkId, stato_commesse_id, label, NumCertificato, Laboratorio, TipoApertura, Voce, DataCreazione) VALUES " +
                        "(10, 1, 'A', 'C-77', 'LAB', 'FW01', '1', '2026-03-04'), (11, 1, 'B', '', '', 'FW02', '2', NULL);" +
                        "INSERT INTO certificati_ce (pkId, NumCertificato, Marca, Serie, DirettivaRiferimento, AoC1) VALUES (5, 'C-77', 'M', 'S70', 'EN 14351-1', '3');" +
                        "INSERT INTO certificati_ce_prestazioni (CertificatiCeId, Descrizione, Valore) VALUES (5, 'ID_TRASM_TERMICA', '1.3');" +
                        "INSERT INTO prova_itt (IdDescr, Codice, DichiaraCe, Finestra) VALUES ('ID_PERM_ARIA', 'APE', 1, 1), ('ID_TENUTA_ACQUA', 'WT', 1, 1), ('ID_X', 'X', 0, 1);");

                Assert.Equal(2, QueryHandler.GetJobState("J1"));
                // The structure id is looked up by job name and label and comes back as a string:
                // label A maps to pkId 10.
                string idStruct = QueryHandler.GetIdStruct("J1", "A");
                Assert.Equal("10", idStruct);

                // Label B picks out its single structure, pkId 11; with an empty label, the first
                // row returned carries structure A's creation date as text.
                List<GetJobCeInfoObj> info = QueryHandler.GetJobCeInfo("J1", "B");
                Assert.Single(info);
                Assert.Equal("11", info[0].StatoCommStrId);
                Assert.Equal("2026-03-04", QueryHandler.GetJobCeInfo("J1", "")[0].DataCreazione);

                // Chains the lookups: structure 10 gives certificate number C-77, which gives
                // certificate 5 with series S70, and that id finds its one stored performance
                // value.
                CertificatiCeObj cert = QueryHandler.GetCertifValueCe(QueryHandler.GetJobCe(idStruct).NumCertificato);
                Assert.Equal("S70", cert.Serie);
                Assert.Equal("1.3", QueryHandler.GetCertifIttValueCe(cert.PkId)[0].Valore);
                Assert.Equal("EN 14351-1", QueryHandler.GetCertifInfo(idStruct).DirettivaRiferimento);

                // Only the tests declared in CE, and the excluded ones are left out.
                Assert.Equal(2, QueryHandler.GetIttCeByDichiaraCe("1").Count);
                // The first argument is a quoted SQL list of ids; with ID_PERM_ARIA excluded and
                // ID_X not declared in CE, only WT is left.
                List<ProvaIttObj> included = QueryHandler.GetIttIncludeCe("'ID_PERM_ARIA'", "1");
                Assert.Equal("WT", Assert.Single(included).Codice);

                // Before anything is stored for APE, the lookup returns an object with an empty
                // PkId rather than null.
                Assert.Equal("", QueryHandler.GetValCeByJob(idStruct, "APE").PkId);
                // After value 4 is stored for code APE, the test info reports ID_PERM_ARIA, the id
                // whose code is APE, with VieneDaCe set to 1.
                QueryHandler.InsertIttValueJobCe(idStruct, "APE", "4", "1");
                Assert.Equal("4", QueryHandler.GetValCeByJob(idStruct, "APE").Valore);
                TestsInfoObj test = Assert.Single(QueryHandler.GetTestsInfo(idStruct));
                Assert.Equal("ID_PERM_ARIA", test.IdDescr);
                Assert.Equal(1, test.VieneDaCe);
                Assert.Equal("ID_PERM_ARIA", Assert.Single(QueryHandler.GetIttCertJobCe(idStruct)).IdDescr);

                // Deleting by structure and code removes the only stored test, so the structure's
                // test list is empty again.
                QueryHandler.DelIttValueJobCe(idStruct, "APE");
                Assert.Empty(QueryHandler.GetStructTests(idStruct));
            }
        }

        [Fact]
        public void LoadSaveNamesAndFlows_FollowRenameAndCopy()
        {
            using (var db = new DalDatabase())
            {
                db.Exec("INSERT INTO flussi_produttivi (Codice, Descrizione) VALUES ('F1', 'Uno'), ('F2', 'Due');");

                // Stores the unique name, description and flow code under the file path, used as
                // the key; here the call returns 1.
                Assert.Equal(1, QueryHandler.dalInsStrNames("A\\x.str", "X1", "Finestra", "F2"));
                string unique = "", descr = "", flow = "";
                Assert.True(QueryHandler.dalGetStrName("A\\x.str", ref unique, ref descr));
                Assert.True(QueryHandler.dalGetStrFlussoProduttivo("A\\x.str", ref flow));
                Assert.Equal(new[] { "X1", "Finestra", "F2" }, new[] { unique, descr, flow });

                // Renaming moves the names to the new path: afterwards the old key is not found
                // and the new one is.
                QueryHandler.dalUpdStrNames("A\\x.str", "B\\y.str", unique, descr, flow);
                Assert.False(QueryHandler.dalGetStrName("A\\x.str", ref unique, ref descr));
                Assert.True(QueryHandler.dalGetStrName("B\\y.str", ref unique, ref descr));

                // The starting values of -1 and empty show that the read overwrites every ref
                // argument.
                string group = "", meta = ""; long liv1 = -1, liv3 = -1; int liv2 = -1, type = -1;
                // 5000000000 is beyond int range, so reading it back checks that the first level
                // is stored and returned without truncation.
                QueryHandler.dalInsBlkNames("\\b.blk", "G", 5000000000L, 2, 7, 3, "<m/>");
                Assert.True(QueryHandler.dalGetBlkName("\\b.blk", ref group, ref liv1, ref liv2, ref liv3, ref type, ref meta));
                Assert.Equal(5000000000L, liv1);
                Assert.Equal("<m/>", meta);
                QueryHandler.dalDelBlkNames("\\b.blk");
                Assert.False(QueryHandler.dalGetBlkName("\\b.blk", ref group, ref liv1, ref liv2, ref liv3, ref type, ref meta));

                // An empty code and description filter nothing and return both seeded flows; code
                // F2 alone narrows the result to one flow, whose Item2 is its description.
                List<Tuple<string, string>> flows = QueryHandler.dalGetFlussoProduttivo("", "");
                Assert.Equal(2, flows.Count);
                Assert.Equal("Due", Assert.Single(QueryHandler.dalGetFlussoProduttivo("F2", "")).Item2);
            }
        }

        [Fact]
        public void FavouritesAndUseCounts_AreKeptPerFile()
        {
            using (var db = new DalDatabase())
            using (var dir = new TempDir())
            {
                // Only x.str is created on disk under dir.Path: gone.str stays missing to test the
                // existence check, and deep.str sits one folder lower to test the folder filter.
                Directory.CreateDirectory(Path.Combine(dir.Path, "A"));
                File.WriteAllText(Path.Combine(dir.Path, "A", "x.str"), "");
                QueryHandler.dalInsStrNames("A\\x.str", "", "", "");
                QueryHandler.dalInsStrNames("A\\gone.str", "", "", "");
                QueryHandler.dalInsStrNames("A\\B\\deep.str", "", "", "");

                // An unknown path reads -1, while a stored path with no uses reads 0.
                Assert.Equal(-1, QueryHandler.dalGetStrBlkUsesNumber("none.str", false));
                Assert.Equal(0, QueryHandler.dalGetStrBlkUsesNumber("A\\x.str", false));
                QueryHandler.dalUpdStrBlkUsesNumber("A\\x.str", false, 3);
                QueryHandler.dalUpdStrBlkUsesNumber("A\\gone.str", false, 9);
                // Without the existence check, both paths with counts are listed: gone.str with 9
                // uses comes before x.str with 3.
                Assert.Equal(new[] { "A\\gone.str", "A\\x.str" }, QueryHandler.dalGetStrBlkMostCommon(false, 10, dir.Path, false));
                // Files no longer on disk are dropped when existence is checked.
                Assert.Equal(new[] { "A\\x.str" }, QueryHandler.dalGetStrBlkMostCommon(false, 10, dir.Path, true));

                // A stored file that is not a favourite reads 0; once set it reads 1, and with the
                // existence check on, a missing file reads -1.
                Assert.Equal(0, QueryHandler.dalGetStrBlkFavoriteFromFilename("A\\x.str", dir.Path, false, false));
                Assert.True(QueryHandler.dalUpdFavoriteStrBlk("A\\x.str", false, 1));
                Assert.True(QueryHandler.dalUpdFavoriteStrBlk("A\\B\\deep.str", false, 1));
                Assert.Equal(1, QueryHandler.dalGetStrBlkFavoriteFromFilename("A\\x.str", dir.Path, false, true));
                Assert.Equal(-1, QueryHandler.dalGetStrBlkFavoriteFromFilename("A\\gone.str", dir.Path, false, true));
                // Only the favourites directly in the folder asked for.
                Assert.Equal(new[] { "A\\x.str" }, QueryHandler.dalGetStrBlkFavoriteList("A\\", false, dir.Path, false));
                // Without a folder, both favourites, x.str and deep.str, are counted; with the
                // first argument true, the list is empty.
                Assert.Equal(2, QueryHandler.dalGetStrBlkFavoriteList(false, false, dir.Path).Count);
                Assert.Empty(QueryHandler.dalGetStrBlkFavoriteList(true, false, dir.Path));
            }
        }

        [Fact]
        public void Contacts_ReplaceTheSetOfAType()
        {
            using (var db = new DalDatabase())
            {
                // Contacts of type 1 and type 2 are stored first, so the delete by type can be
                // seen to leave type 2 alone.
                QueryHandler.InsContactGP(new QueryHandler.ContattiGP { Dx = 1.5, Dy = -2, SerieProf = "S70", TipoContatto = 1 });
                QueryHandler.InsContactGP(new QueryHandler.ContattiGP { Dx = 9, Dy = 9, SerieProf = "S70", TipoContatto = 2 });

                QueryHandler.DelContactGPForType(1);
                // After the type 1 set is cleared, a new type 1 contact is stored; this call
                // returns 1.
                Assert.Equal(1, QueryHandler.InsContactGP(new QueryHandler.ContattiGP { Dx = 3.25, Dy = 4, SerieProf = "S80", TipoContatto = 1 }));

                QueryHandler.ContattiGP contact = Assert.Single(QueryHandler.GetContactGPAll(1));
                Assert.Equal("S80", contact.SerieProf);
                // Lookup is by series and type: S70 of type 1 was deleted and reads null, while
                // S70 of type 2 keeps Dy 9.
                Assert.Equal(3.25, QueryHandler.GetContactGP("S80", 1).Dx);
                Assert.Null(QueryHandler.GetContactGP("S70", 1));
                Assert.Equal(9, QueryHandler.GetContactGP("S70", 2).Dy);
            }
        }

        [Fact]
        public void QualityPhasesAndChecks_AreReadForTheJob()
        {
            using (var db = new DalDatabase())
            {
                // The J2 row and the structure rows inserted out of label order let the reads show
                // that they filter by job and come back ordered.
                db.Exec("INSERT INTO fasi_controlli_commessa (IdCommessa, Fase, Controllo) VALUES ('J1', 'TAGLIO', 'Misure'), ('J2', 'TAGLIO', 'Misure');" +
                        "INSERT INTO fasi_controlli_struttura (IdCommessa, Struttura, Etichetta, Fase, Controllo) VALUES " +
                        "('J1', 'J0000102', 'B', 'ASSEMBLAGGIO', 'Squadra'), ('J1', 'J0000101', 'A', 'TAGLIO', 'Misure');");

                Assert.Single(QueryHandler.GetFasiControlliCommessa("J1"));
                Assert.Empty(QueryHandler.GetFasiControlliCommessa("J3"));
                List<FasiControlliStruttura> checks = QueryHandler.GetFasiControlliStruttura("J1");
                Assert.Equal(2, checks.Count);
                // The row for label A was inserted second but comes back first.
                Assert.Equal("A", checks[0].Etichetta);
                // Characters 6 and 7 of J0000101 are 01.
                Assert.Equal("01", checks[0].Struttura.Substring(6, 2));
            }
        }

        [Fact]
        public void UnreachableDatabase_ThrowsWithTheMethodName()
        {
            // Port 1 with a two-second connection timeout makes the connection fail quickly; no
            // DalDatabase is created, so this test needs no database.
            QueryHandler.InitQueryHandler("Server=127.0.0.1;Port=1;Database=fp_test_dal;User=fpuser;Password=fpuser;SslMode=None;Connection Timeout=2;",
                                          "", 1, DalDatabase.SqlPath);
            // Assert.Throws requires the exact type Exception, so the database error is raised as
            // a plain Exception whose message starts with the method name and a dash.
            Exception ex = Assert.Throws<Exception>(() => QueryHandler.GetJobUser("J1"));
            Assert.StartsWith("GetJobUser - ", ex.Message);
        }
    }
}
