/*
 * Runs read-only lookups against a job database through one shared static connection. The
 * connection is a MySQL database over ODBC or, for any other configured type, a database reached
 * over OLE DB. The static constructor fixes the connection string, and OpenConnection opens the
 * connection and probes the back-end version. Each Select method then builds a parameterized
 * command with CreateCommand, picking table and column spellings from that version. OpenConnection
 * has to run before any Select method, and CloseConnection releases the connection and resets the
 * version. Every method rethrows failures as a plain Exception whose message starts with the
 * method name; the original exception is not attached as the inner exception.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// All state is static, so every caller in the process shares one connection and one detected
    /// version, and no lock coordinates calls from different threads.
    /// </summary>
    public static class FPProDBReader
    {
        /// <summary>
        /// Runs once, before the class is first used, so the connection string is fixed for the
        /// life of the process. A DbType of 1 takes the MySQL connection string as it is. Any other
        /// value takes the other connection string with its "[MDB_PATH]" token replaced by the
        /// configured path.
        /// </summary>
        static FPProDBReader()
        {
            string startPath = FPProIni.System.StartPath;
            _connectionType = FPProIni.System.DbType;

            switch (_connectionType)
            {
                case 1:
                    _connectionString = FPPDbConnIni.FPProMySql.ConnectionString;
                    break;

                default:
                    _connectionString = FPPDbConnIni.FPPro.ConnectionString.Replace("[MDB_PATH]", FPProIni.System.MdbPath);
                    break;
            }
        }

        #region Private Implementations

        private static DbCommand CreateCommand(string query, params object[] parameters)
        {
            try
            {
                DbCommand cmd = _connection.CreateCommand();
                cmd.CommandText = query;

                for (int i = 0; i < parameters.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = parameters[i];
                    cmd.Parameters.Add(p);
                }

                return cmd;
            }
            catch (Exception ex)
            {
                throw new Exception("CreateCommand - " + ex.Message);
            }
        }

        /// <summary>
        /// Parses the version text with the invariant culture, so "7.5" gives 7.5 whatever the
        /// machine locale. A null or empty value gives 0 and unparseable text gives -1; both stay
        /// below the 7.0 threshold used by OpenConnection.
        /// </summary>
        private static double SelectDBVersion()
        {
            try
            {
                // The cast expects the first row's value to be text, or null when the table has no
                // row.
                string val = (string)CreateCommand("SELECT Versione FROM VersioneBackEnd").ExecuteScalar();

                if (String.IsNullOrEmpty(val))
                    return .0;

                double ret;

                try
                { ret = double.Parse(val, NumberFormatInfo.InvariantInfo); }
                catch { ret = -1.0; }

                return ret;
            }
            catch (Exception ex)
            {
                throw new Exception("SelectDBVersion - " + ex.Message);
            }
        }

        #endregion

        #region Public Implementations

        /// <summary>
        /// Opens a connection of the configured kind and then sets _sqlVersion from the back-end
        /// version: 7.0 or above selects 1, and anything else leaves 0. On any failure
        /// CloseConnection runs before the wrapped exception is thrown, so no half-opened
        /// connection stays in _connection.
        /// </summary>
        public static void OpenConnection()
        {
            try
            {
                // Reset first so that a failed open never leaves the version of an earlier
                // connection in place.
                _sqlVersion = 0;

                if (_connectionType == 1)
                    _connection = new OdbcConnection(_connectionString);
                else
                    _connection = new OleDbConnection(_connectionString);

                _connection.Open();

                // The version query must come after Open because CreateCommand uses _connection.
                if (SelectDBVersion() >= 7.0)
                    _sqlVersion = 1;
            }
            catch (Exception ex)
            {
                CloseConnection();
                throw new Exception("OpenConnection - " + ex.Message);
            }
        }

        /// <summary>
        /// Does nothing when no connection exists, so repeated calls are harmless. _connection is
        /// set to null in the finally block even when Close or Dispose throws.
        /// </summary>
        public static void CloseConnection()
        {
            if (_connection != null)
            {
                _sqlVersion = 0;

                try
                {
                    // State is a set of flags, and masking it with Open is nonzero only when the
                    // Open bit is set. A connection that is already closed is therefore only
                    // disposed.
                    if (Convert.ToBoolean(_connection.State & ConnectionState.Open)) _connection.Close();
                    _connection.Dispose();
                }
                catch (Exception ex)
                {
                    throw new Exception("CloseConnection - " + ex.Message);
                }
                finally
                {
                    _connection = null;
                }
            }
        }

        /// <summary>
        /// Finds a profile by series name and code, joining the series table to Profili through
        /// pkId and SerieId. Version 1 spells the series table with an underscore, and version 0
        /// uses a bracketed name with a space; the rest of the query is the same. Returns the first
        /// matching Descr, or an empty string when no row matches.
        /// </summary>
        public static string SelectJobProfileDescription(string series, string code)
        {
            try
            {
                DbCommand cmd = null;

                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT P.Descr FROM Serie_Profili AS SP, Profili AS P " +
                                              "WHERE SP.pkId = P.SerieId AND SP.Serie = ? AND P.Codice = ?",
                                              series, code);
                        break;

                    default:
                        cmd = CreateCommand("SELECT P.Descr FROM [Serie Profili] AS SP, Profili AS P " +
                                              "WHERE SP.pkId = P.SerieId AND SP.Serie = ? AND P.Codice = ?",
                                              series, code);
                        break;
                }

                using (cmd)
                {
                    string ret = (string)cmd.ExecuteScalar();
                    return (ret == null ? String.Empty : ret);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobProfileDescription - " + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same join as SelectJobProfileDescription but reads Separa. When no row matches,
        /// ExecuteScalar returns null and Convert.ToBoolean turns it into false; a numeric value
        /// counts as true when it is nonzero.
        /// </summary>
        public static bool SelectIsJobProfileSplitted(string series, string code)
        {
            try
            {
                DbCommand cmd = null;

                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT P.Separa FROM Serie_Profili AS SP, Profili AS P " +
                                              "WHERE SP.pkId = P.SerieId AND SP.Serie = ? AND P.Codice = ?",
                                              series, code);
                        break;
                    default:
                        cmd = CreateCommand("SELECT P.Separa FROM [Serie Profili] AS SP, Profili AS P " +
                                              "WHERE SP.pkId = P.SerieId AND SP.Serie = ? AND P.Codice = ?",
                                              series, code);
                        break;
                }

                using (cmd)
                {
                    return Convert.ToBoolean(cmd.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectIsJobProfileSplitted - " + ex.Message);
            }
        }

        /// <summary>
        /// Runs the same series-and-code lookup as SelectJobProfileDescription against Serie_Vetri
        /// and Vetri. Returns Descr, or an empty string when nothing matches.
        /// </summary>
        public static string SelectJobItemGlassDescription(string series, string code)
        {
            try
            {
                DbCommand cmd = null;

                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT V.Descr FROM Serie_Vetri AS SV, Vetri AS V " +
                                              "WHERE SV.pkId = V.SerieId AND SV.Serie = ? AND V.Codice = ?",
                                              series, code);
                        break;

                    default:
                        cmd = CreateCommand("SELECT V.Descr FROM [Serie Vetri] AS SV, Vetri AS V " +
                                              "WHERE SV.pkId = V.SerieId AND SV.Serie = ? AND V.Codice = ?",
                                              series, code);
                        break;
                }

                using (cmd)
                {
                    string ret = (string)cmd.ExecuteScalar();
                    return (ret == null ? String.Empty : ret);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobItemGlassDescription - " + ex.Message);
            }
        }

        /// <summary>
        /// Runs the same series-and-code lookup against Serie_Pannelli and Pannelli, with an empty
        /// string for no match.
        /// </summary>
        public static string SelectJobItemPanelDescription(string series, string code)
        {
            try
            {
                DbCommand cmd = null;

                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT P.Descr FROM Serie_Pannelli AS SP, Pannelli AS P " +
                                              "WHERE SP.pkId = P.SerieId AND SP.Serie = ? AND P.Codice = ?",
                                              series, code);
                        break;
                    default:
                        cmd = CreateCommand("SELECT P.Descr FROM [Serie Pannelli] AS SP, Pannelli AS P " +
                                              "WHERE SP.pkId = P.SerieId AND SP.Serie = ? AND P.Codice = ?",
                                              series, code);
                        break;
                }

                using (cmd)
                {
                    string ret = (string)cmd.ExecuteScalar();
                    return (ret == null ? String.Empty : ret);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobItemPanelDescription - " + ex.Message);
            }
        }

        /// <summary>
        /// Matches on three levels: the brand in Marca_Accessori, the series under that brand in
        /// Serie_Accessori, then the code in Accessori. The same code under another brand or series
        /// is not found. Returns the first Descr, or an empty string.
        /// </summary>
        public static string SelectJobFittingDescription(string brand, string series, string code)
        {
            try
            {
                DbCommand cmd = null;

                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT A.Descr FROM Marca_Accessori AS MA, Serie_Accessori AS SA, Accessori AS A "
                                            + "WHERE MA.Marca = ? AND MA.pkId = SA.MarcaID AND SA.Serie = ? AND SA.pkId = A.SerieID AND A.Codice = ?",
                                              brand, series, code);
                        break;

                    default:
                        cmd = CreateCommand("SELECT A.Descr FROM [Marca Accessori] AS MA, [Serie Accessori] AS SA, Accessori AS A "
                                            + "WHERE MA.Marca = ? AND MA.pkId = SA.MarcaID AND SA.Serie = ? AND SA.pkId = A.SerieID AND A.Codice = ?",
                                              brand, series, code);
                        break;
                }

                using (cmd)
                {
                    string ret = (string)cmd.ExecuteScalar();
                    return (ret == null ? String.Empty : ret);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobFittingDescription - " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the Un mis value for one category description; the column names also differ by
        /// version, with underscores on version 1 and bracketed names with spaces on version 0.
        /// When no row matches, the null result becomes 0 through Convert.ToInt32.
        /// </summary>
        public static int SelectJobFittingCategoryType(string category)
        {
            try
            {
                DbCommand cmd = null;

                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT Un_mis FROM CATEGORIE WHERE Descr_cat = ?", category);
                        break;

                    default:
                        cmd = CreateCommand("SELECT [Un mis] FROM CATEGORIE WHERE [Descr cat] = ?", category);
                        break;
                }

                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobFittingCategoryType - " + ex.Message);
            }
        }

        /// <summary>
        /// Maps every category description to its Un mis value. Both spellings are aliased to
        /// Description and Type, so the same reader code serves either version.
        /// </summary>
        public static Dictionary<string, int> SelectJobFittingCategory()
        {
            try
            {
                DbCommand cmd = null;

                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT Descr_cat AS Description, Un_mis AS Type FROM CATEGORIE");
                        break;

                    default:
                        cmd = CreateCommand("SELECT [Descr cat] AS Description, [Un mis] AS Type FROM CATEGORIE");
                        break;
                }

                using (cmd)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>();

                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        try
                        {
                            while (reader.Read())
                            {
                                string description = (string)reader["Description"];
                                // The value is unboxed as a short and then widened to int, so the
                                // column must arrive as a 16-bit integer; any other type fails the
                                // cast.
                                int type = (short)reader["Type"];

                                // Empty descriptions are skipped, and for a repeated description
                                // the first row read wins. For example, rows ("A", 1) and ("A", 2)
                                // give A → 1.
                                if (String.IsNullOrEmpty(description) == false && dictionary.ContainsKey(description) == false)
                                    dictionary.Add(description, type);
                            }
                        }
                        finally
                        {
                            reader.Close();
                        }
                    }

                    return dictionary;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobFittingCategory - " + ex.Message);
            }
        }

        /// <summary>
        /// Locates the accessory by brand, series and code as SelectJobFittingDescription does. It
        /// then follows fp_altreclassi from that accessory to a GruppiStampa row and returns its
        /// Nome. Returns an empty string when any link in the chain is missing.
        /// </summary>
        public static string SelectJobFittingLine(string brand, string series, string code)
        {
            try
            {
                DbCommand cmd = null;
                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT GS.Nome FROM GruppiStampa AS GS, fp_altreclassi AS AC, Accessori AS A, Serie_Accessori AS SA, Marca_Accessori AS MA "
                                        + "WHERE GS.pkId = AC.ClasseID AND AC.ElementoID = A.pkId AND SA.pkId = A.SerieID "
                                        + "AND MA.pkId = SA.MarcaID AND MA.Marca = ? AND SA.Serie = ? AND A.Codice = ?",
                                          brand, series, code);
                        break;
                    default:
                        cmd = CreateCommand("SELECT GS.Nome FROM GruppiStampa AS GS, fp_altreclassi AS AC, Accessori AS A, [Serie Accessori] AS SA, [Marca Accessori] AS MA "
                                        + "WHERE GS.pkId = AC.ClasseID AND AC.ElementoID = A.pkId AND SA.pkId = A.SerieID "
                                        + "AND MA.pkId = SA.MarcaID AND MA.Marca = ? AND SA.Serie = ? AND A.Codice = ?",
                                          brand, series, code);
                        break;
                }

                using (cmd)
                {
                    string ret = (string)cmd.ExecuteScalar();
                    return (ret == null ? String.Empty : ret);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobFittingLine - " + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same query on both versions. Each row read overwrites ret, so the result comes
        /// from the last row, and a table with no rows gives an empty string.
        /// </summary>
        public static string SelectFirmInfo()
        {
            try
            {
                DbCommand cmd = null;

                cmd = CreateCommand("SELECT RagSoc,Indirizzo,CAP,Citta,Prov,Tel FROM FirmInfo");
                string ret = "";
                using (cmd)
                {
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        try
                        {
                            while (reader.Read())
                            {
                                string RagSoc = reader["RagSoc"].ToString();
                                string Indirizzo = reader["Indirizzo"].ToString();
                                string Citta = reader["Citta"].ToString();
                                string Prov = reader["Prov"].ToString();
                                string Tel = reader["Tel"].ToString();
                                // For example, RagSoc "R", Indirizzo "I", Citta "C", Prov "P" and
                                // Tel "T" give "R|I C P T".
                                ret = RagSoc + "|" + Indirizzo + " " + Citta + " " + Prov + " " + Tel;
                            }
                        }
                        finally
                        {
                            reader.Close();
                        }

                    }
                    return ret;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectFirmInfo - " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the customer and site names for a job joined as "customer/site". The queries do
        /// not depend on _sqlVersion; instead the job's Ordine value decides which name column the
        /// later queries match on.
        /// </summary>
        public static string SelectJobCustomer(string jobName)
        {
            try
            {
                DbCommand cmd = null;
                short Ordine = 0;
                cmd = CreateCommand("SELECT SC.Ordine FROM StatoCommesse AS SC WHERE SC.NomeCommessa = ?;", jobName);
                // When no job matches, the scalar is null and Ordine stays 0.
                using (cmd) { Ordine = cmd.ExecuteScalar() == null ? (short)0 : (short)cmd.ExecuteScalar(); }

                DbCommand customerCmd = null, siteCmd = null;

                // With Ordine equal to 1, jobName is matched against NomeCommOrdine. Any other
                // value, including the 0 from a missing row, matches it against NomeCommessa.
                if (Ordine == 1)
                {
                    customerCmd = CreateCommand("SELECT C.RagSoc FROM StatoCommesse AS SC " +
                                         "INNER JOIN Clienti AS C ON SC.IDCliente = C.pkId WHERE SC.NomeCommOrdine = ?;", jobName);

                    siteCmd = CreateCommand("SELECT C.RagSoc FROM StatoCommesse AS SC " +
                                         "INNER JOIN Fp_codtabindirizzi AS C ON SC.IDCantiere = C.pkId WHERE SC.NomeCommOrdine = ?;", jobName);
                }
                else
                {
                    customerCmd = CreateCommand("SELECT C.RagSoc FROM StatoCommesse AS SC " +
                                         "INNER JOIN Clienti AS C ON SC.IDCliente = C.pkId WHERE SC.NomeCommessa = ?;", jobName);

                    siteCmd = CreateCommand("SELECT C.RagSoc FROM StatoCommesse AS SC " +
                                         "INNER JOIN Fp_codtabindirizzi AS C ON SC.IDCantiere = C.pkId WHERE SC.NomeCommessa = ?;", jobName);

                }
                // Only customerCmd is disposed here; siteCmd executes but is never disposed.
                using (customerCmd)
                {
                    string customer = (string)customerCmd.ExecuteScalar();
                    string site = (string)siteCmd.ExecuteScalar();
                    if (site == null) site = string.Empty;
                    // A missing customer gives an empty string even when a site exists. A missing
                    // site still gives the customer followed by "/", for example "X/".
                    return customer == null ? String.Empty : customer + "/" + site;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobCustomer - " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the site name for a job matched on NomeCommOrdine, or an empty string when no
        /// row matches. Version 1 joins StatoCommesse straight to Fp_codtabindirizzi through its
        /// IDCantiere. Version 0 goes through CommesseInOrdine and takes IDCantiere from there.
        /// </summary>
        public static string SelectJobSite(string jobName)
        {
            try
            {
                DbCommand cmd = null;
                switch (_sqlVersion)
                {
                    case 1:
                        cmd = CreateCommand("SELECT C.RagSoc FROM StatoCommesse AS SC " +
                                            "INNER JOIN Fp_codtabindirizzi AS C ON SC.IDCantiere = C.pkId WHERE SC.NomeCommOrdine = ?;", jobName);
                        break;
                    default:
                        cmd = CreateCommand("SELECT C.RagSoc FROM (StatoCommesse AS SC " +
                                            "INNER JOIN CommesseInOrdine AS CIO ON SC.PkId = CIO.IDStatoCommesse) " +
                                            "INNER JOIN Fp_codtabindirizzi AS C ON CIO.IDCantiere = C.pkId WHERE SC.NomeCommOrdine = ?;", jobName);
                        break;
                }
                using (cmd)
                {
                    string ans = (string)cmd.ExecuteScalar();
                    return ans == null ? String.Empty : ans;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobSite - " + ex.Message);
            }
        }

        /// <summary>
        /// Reads DataOrdine through CommesseInOrdine, with the same query on both versions. date is
        /// always assigned, holding MinValue unless a value is found. True comes back only when the
        /// value is a DateTime, so no row or a null column (DBNull) gives false.
        /// </summary>
        public static bool SelectJobOrderDate(string jobName, out DateTime date)
        {
            try
            {
                date = DateTime.MinValue;

                using (DbCommand cmd = CreateCommand("SELECT CIO.DataOrdine FROM StatoCommesse AS SC INNER JOIN CommesseInOrdine AS CIO ON SC.PkId = CIO.IDStatoCommesse WHERE SC.NomeCommOrdine = ?", jobName))
                {
                    object value = cmd.ExecuteScalar();

                    if (value != null && value.GetType() == typeof(DateTime))
                    {
                        date = (DateTime)value;
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobOrderDate - " + ex.Message);
            }
        }

        /// <summary>
        /// date is passed by ref but is overwritten with MinValue straight away, so the caller's
        /// value never survives. The order delivery date is tried first, and a DateTime whose year
        /// is 1899 counts as no date. The method then falls back to CommesseInPreventivo matched on
        /// nomecommessa and accepts any DateTime found there without the 1899 check. It returns
        /// false only when neither query yields a DateTime.
        /// </summary>
        public static bool SelectJobDeliveryDate(string jobName, ref DateTime date)
        {
            try
            {
                date = DateTime.MinValue;

                using (DbCommand cmd = CreateCommand("SELECT CIO.DataConsegna FROM StatoCommesse AS SC INNER JOIN CommesseInOrdine AS CIO ON SC.PkId = CIO.IDStatoCommesse WHERE SC.NomeCommOrdine = ?", jobName))
                {
                    object value = cmd.ExecuteScalar();

                    if (value != null && value.GetType() == typeof(DateTime))
                    {
                        DateTime checkTime = (DateTime)value;
                        if (checkTime.Year != 1899)
                        {
                            date = (DateTime)value;
                            return true;
                        }
                    }
                    using (DbCommand quoteCmd = CreateCommand("SELECT CIO.DataConsegna FROM StatoCommesse AS SC INNER JOIN CommesseInPreventivo AS CIO ON SC.pkid = CIO.IDStatoCommesse WHERE SC.nomecommessa = ?", jobName))
                    {
                        object quoteValue = quoteCmd.ExecuteScalar();

                        if (quoteValue != null && quoteValue.GetType() == typeof(DateTime))
                        {
                            date = (DateTime)quoteValue;
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobDeliveryDate - " + ex.Message);
            }
        }

        public static int SelectJobItemType(string jobName, string itemLabel)
        {
            // Queries only when _sqlVersion is 1; on version 0 it returns 0 without touching the
            // database, outside the try block. A missing item also gives 0, because
            // Convert.ToInt32 turns null into 0.
            if (_sqlVersion == 1)
            {
                try
                {
                    using (DbCommand cmd = CreateCommand("SELECT TipoStruttura FROM StatoCommesse AS SC INNER JOIN stato_commesse_strutture AS SCS ON SC.PkId = SCS.stato_commesse_id WHERE SC.NomeCommOrdine = ? AND SCS.label = ?", jobName, itemLabel))
                    {
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("SelectJobItemType - " + ex.Message);
                }
            }

            return 0;
        }

        /// <summary>
        /// Lists the NomeCommOrdine of every job whose Ordine is nonzero, in the order the reader
        /// returns them, dropping nulls, empty names and repeats. For example, rows "J1", "J2",
        /// "J1" and null give ["J1", "J2"].
        /// </summary>
        public static string[] SelectJobInOrder()
        {
            try
            {
                using (DbCommand cmd = CreateCommand("SELECT NomeCommOrdine FROM StatoCommesse WHERE Ordine <> 0;"))
                {
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        try
                        {
                            List<string> jobList = new List<string>();

                            while (reader.Read())
                            {
                                // The as-cast turns DBNull or a non-text value into null, which
                                // the check below then drops.
                                string jobName = (reader["NomeCommOrdine"] as string);

                                if (String.IsNullOrEmpty(jobName) == false && jobList.Contains(jobName) == false)
                                    jobList.Add(jobName);
                            }

                            return jobList.ToArray();
                        }
                        finally
                        {
                            reader.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("SelectJobInOrder - " + ex.Message);
            }
        }
        /// <summary>
        /// Runs a separate query for each series name against the profile series table, named
        /// according to the version, and maps the name to IDMATERIALE. Only the first row for each
        /// name is read. Names with no row are left out of the result. A name repeated in the input
        /// makes Add throw, which comes back as the wrapped exception.
        /// </summary>
        public static Dictionary<string, int> SelectSerieMaterialType(ICollection<string> lstSeriesNames)
        {
            try
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>();
                foreach (string serie in lstSeriesNames)
                {
                    using (DbCommand cmd = CreateCommand("SELECT SERIE,IDMATERIALE FROM  " + (_sqlVersion == 1 ? "SERIE_PROFILI" : "[Serie Profili]") + " WHERE SERIE= ?", serie))
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            reader.Read();
                            int matType = 0;
                            // reader[1] is IDMATERIALE, the second selected column. It is parsed
                            // from its text, so a null or non-numeric value leaves matType at 0.
                            int.TryParse(reader[1].ToString(), out matType);
                            dictionary.Add(serie, matType);
                        }
                    }
                }

                return dictionary;
            }
            catch (Exception ex)
            {
                throw new Exception("SelectSerieMaterialType - " + ex.Message);
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// Set once by the static constructor.
        /// </summary>
        private static string _connectionString;
        /// <summary>
        /// The single connection shared by all methods; it is null before OpenConnection and after
        /// CloseConnection.
        /// </summary>
        private static DbConnection _connection;
        /// <summary>
        /// A value of 1 selects ODBC with the MySQL connection string; any other value selects OLE
        /// DB.
        /// </summary>
        private static int _connectionType;
        /// <summary>
        /// 1 when the back-end version is at least 7.0, which selects underscore table and column
        /// names; 0 selects bracketed names with spaces.
        /// </summary>
        private static uint _sqlVersion;

        #endregion
    }
}
