#region "USING"

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

using MySql.Data;
using MySql.Data.MySqlClient;

using BRISATO;
using static FPOffer.Connection;
using FPOffer.Connection_ACCESS;
using FPOffer.Utility;
using FPOffer.ConnectionUtility;

#endregion

namespace FPOffer.Servizi
{
    /// <summary>
    /// Static-only class: its static fields carry the settings folder and the last known service
    /// state across calls, so every caller in the process sees the same values.
    /// </summary>
    public class ServiziWeb
    {
        #region

        /// <summary>
        /// Folder for the settings file, built by appending \ConfigWEB to BRISATO.Utility.RootPath.
        /// Both serialize and deserialize combine it with _fileNameSettingsWEB, so changing either
        /// field moves where settings are read and written.
        /// </summary>
        private static string _pathFileConfigWEB = BRISATO.Utility.RootPath + @"\ConfigWEB";       //WEB
        private static string _fileNameSettingsWEB = "SettingsWeb.xml";

        /// <summary>
        /// Public and writable from anywhere. The service calls in this class take their address
        /// from SettingsWeb.AddressHttpWCF, not from this field.
        /// </summary>
        public static string _addressHttpWCF = "";                                                                  //WEB
        /// <summary>
        /// Result of the most recent test or upgrade check. callService_WCF_Test_Active and
        /// callService_CheckUpgradeSerie each overwrite it with a pessimistic value before
        /// contacting the service. After any call, therefore, it no longer holds Inderteminate,
        /// even when that call failed.
        /// </summary>
        public static StatoServizioWeb _statoServizio = StatoServizioWeb.Inderteminate;

        #endregion

        #region "GESTIONE SERVIZI"

        /// <summary>
        /// States stored in _statoServizio, with explicit numbers. In this class the test call sets
        /// only WCF_NotContactable or WCF_Active, and the upgrade check sets only UpdatesAvailable
        /// or UpdatesNotAvailable. Inderteminate appears only as the starting value.
        /// </summary>
        public enum StatoServizioWeb
        {
            Inderteminate = 0,
            WCF_Active = 1,
            WCF_NotContactable = 2,
            UpdatesAvailable = 3,
            UpdatesNotAvailable = 4
        }

        #endregion

        #region "SERIALIZZAZIONE e DESERIALIZZAZIONE SettingsWeb"

        //SERIALIZZAZIONE
        //************************************************************************************************************
        public static void serializeSettingsWEB(bool clearAllSettingsWEB, SettingsWeb sw)
        {
            try
            {
                // The folder is created before the writer opens a file in it, otherwise the
                // StreamWriter would throw for a missing directory. CreateDirectory also builds
                // any missing parent folders.
                if (!Directory.Exists(_pathFileConfigWEB)) { Directory.CreateDirectory(_pathFileConfigWEB); }

                // When clearAllSettingsWEB is true and sw is null, the call only deletes the file,
                // and deserializeSettingsWEB then returns null. When sw is not null the writer
                // below overwrites the file anyway.
                if (clearAllSettingsWEB)
                {
                    //Cancella Config WEB
                    if (File.Exists(System.IO.Path.Combine(_pathFileConfigWEB, _fileNameSettingsWEB)))
                    {
                        File.Delete(System.IO.Path.Combine(_pathFileConfigWEB, _fileNameSettingsWEB));
                    }
                }

                // A null sw writes nothing. Without the clear flag, a null sw leaves any existing
                // file as it was.
                if (sw != null)
                {
                    // Passing false for append truncates an existing file, so the file always
                    // holds a single SettingsWeb document, written as UTF-8.
                    StreamWriter writer = new StreamWriter(System.IO.Path.Combine(_pathFileConfigWEB, _fileNameSettingsWEB), false, System.Text.Encoding.UTF8);
                    XmlSerializer x = new XmlSerializer(typeof(SettingsWeb));
                    x.Serialize(writer, sw);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures such as a denied write or a serialization error are only logged. The
                // caller gets no signal that the file was not written.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        //DESERIALIZZAZIONE
        //************************************************************************************************************
        public static SettingsWeb deserializeSettingsWEB()
        {
            // Stays null when the file is missing or cannot be read, so callers must check for
            // null. callService_WCF_Test_Active treats a null argument as not contactable.
            SettingsWeb sw = null;
            try
            {
                XmlSerializer x = new XmlSerializer(typeof(SettingsWeb));

                // A missing file is a normal case, not an error: nothing is logged and null is
                // returned.
                if (File.Exists(System.IO.Path.Combine(_pathFileConfigWEB, _fileNameSettingsWEB)))
                {
                    // StreamReader detects the encoding from a byte-order mark, so it reads back
                    // the UTF-8 file that serializeSettingsWEB writes.
                    StreamReader reader = new StreamReader(System.IO.Path.Combine(_pathFileConfigWEB, _fileNameSettingsWEB));
                    sw = (SettingsWeb)x.Deserialize(reader);
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // A malformed or incompatible XML file makes Deserialize throw. The error is
                // logged and null is returned, the same result as a missing file.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return sw;
        }

        //************************************************************************************************************
        //************************************************************************************************************
        //************************************************************************************************************
        #endregion

        #region "GESTIONE SERVIZIO WEB"

        public static bool callService_WCF_Test_Active(SettingsWeb sw)
        {
            // Trace call that passes this method's signature to Utility.Utility.msg on entry; its
            // result is not used.
            Utility.Utility.msg("public static bool callService_WCF_Test_Active(SettingsWeb sw)", "public class ServiziWeb", MessageBoxButtons.OK, MessageBoxIcon.Information);

            bool ret = false;

            // Set before the try, so every path that does not get a true reply leaves the state at
            // WCF_NotContactable. That covers null settings, a bad URI, a connection failure and a
            // false reply.
            _statoServizio = StatoServizioWeb.WCF_NotContactable;
            try
            {
                // With null settings nothing is contacted and false is returned.
                if (sw != null)
                {
                    // The client is built from its configured endpoint. The next line swaps in the
                    // address from the settings while keeping that endpoint's identity and
                    // headers, so only the URL comes from SettingsWeb.
                    Service_GestioneSerie.GestioneSerieClient svc = new Service_GestioneSerie.GestioneSerieClient();
                    // new Uri throws UriFormatException for an empty or malformed AddressHttpWCF.
                    // The catch turns that into a false result.
                    svc.Endpoint.Address = new System.ServiceModel.EndpointAddress(new Uri(sw.AddressHttpWCF), svc.Endpoint.Address.Identity, svc.Endpoint.Address.Headers);

                    svc.Open();
                    // The service's reply alone decides the result. A reachable service that
                    // answers false is still recorded as WCF_NotContactable, because the state is
                    // only raised on true.
                    ret = svc.WCF_Test_Active();

                    if (ret)
                    {
                        _statoServizio = StatoServizioWeb.WCF_Active;
                        Utility.Utility.msg("public static bool callService_WCF_Test_Active(SettingsWeb sw)" + "\r\n" + _statoServizio.ToString(), "public class ServiziWeb", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Utility.Utility.msg("public static bool callService_WCF_Test_Active(SettingsWeb sw)" + "\r\n" + _statoServizio.ToString(), "public class ServiziWeb", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the message and source go to Utility.Utility.msg before being
                // written to the error log.
                Utility.Utility.msg("public static bool callService_WCF_Test_Active(SettingsWeb sw)" + "\r\n" + ex.Message + "\r\n" + ex.Source, "public class ServiziWeb", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return ret;
        }

        /// <summary>
        /// Asks the service whether updates exist for the local series. Unlike the test call it
        /// does not check sw for null: a null sw throws inside the try, the exception is logged,
        /// and the method returns false.
        /// </summary>
        public static bool callService_CheckUpgradeSerie(SettingsWeb sw)
        {
            bool ret = false;
            // Set before contacting the service, so any failure reads as UpdatesNotAvailable
            // rather than as a separate error state. Only a true reply turns it into
            // UpdatesAvailable.
            _statoServizio = StatoServizioWeb.UpdatesNotAvailable;
            try
            {
                Service_GestioneSerie.GestioneSerieClient svc = new Service_GestioneSerie.GestioneSerieClient();
                svc.Endpoint.Address = new System.ServiceModel.EndpointAddress(new Uri(sw.AddressHttpWCF), svc.Endpoint.Address.Identity, svc.Endpoint.Address.Headers);

                svc.Open();
                // getSerieToCheck queries the local database at this point. Its dictionary is sent
                // as it is, together with the leading 0 argument, and may be null when the query
                // finds no rows or fails.
                ret = svc.CheckUpgradeSerie(0, getSerieToCheck());
                if (ret) { _statoServizio = StatoServizioWeb.UpdatesAvailable; }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }

        /// <summary>
        /// Returns the service's series DataSet for the code/date pairs in serieCurrent. It returns
        /// null when serieCurrent is null or when any step throws, including a null sw or a
        /// malformed address.
        /// </summary>
        public static DataSet callService_GetListaSerie(SettingsWeb sw, Dictionary<string, DateTime> serieCurrent)
        {
            DataSet ret = null;
            try
            {
                Service_GestioneSerie.GestioneSerieClient svc = new Service_GestioneSerie.GestioneSerieClient();
                svc.Endpoint.Address = new System.ServiceModel.EndpointAddress(new Uri(sw.AddressHttpWCF), svc.Endpoint.Address.Identity, svc.Endpoint.Address.Headers);

                svc.Open();
                // The client is still opened when serieCurrent is null; only the request itself is
                // skipped.
                if (serieCurrent != null)
                {
                    ret = svc.GetListaSerie(0, serieCurrent);
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }

        /// <summary>
        /// Same steps and the same null and error handling as callService_GetListaSerie, but calls
        /// GetListaSerieToDownload on the service.
        /// </summary>
        public static DataSet callService_GetListaSerieToDownload(SettingsWeb sw, Dictionary<string, DateTime> serieCurrent)
        {
            DataSet ret = null;
            try
            {
                Service_GestioneSerie.GestioneSerieClient svc = new Service_GestioneSerie.GestioneSerieClient();
                svc.Endpoint.Address = new System.ServiceModel.EndpointAddress(new Uri(sw.AddressHttpWCF), svc.Endpoint.Address.Identity, svc.Endpoint.Address.Headers);

                svc.Open();
                if (serieCurrent != null)
                {
                    ret = svc.GetListaSerieToDownload(0, serieCurrent);
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }

        //SERIE
        //************************************************************************************************************
        public static Dictionary<string, DateTime> getSerieToCheck()
        {
            // Trace call on entry; a second one before the return reports how many codes were
            // found.
            Utility.Utility.msg("public static System.Collections.Generic.Dictionary<string, System.DateTime> getSerieToCheck()", "public class ServiziWeb", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Stays null when the query returns no rows, when the active database type matches
            // neither case, or when the query throws before any row is read.
            Dictionary<string, DateTime> SerieToDownload = null;
            try
            {
                DataTable mytab = new DataTable();
                string strSql = "";
                // A DBType other than Access or MySQL matches no case, so mytab stays an empty
                // table and the method returns null.
                switch (ConnectDB.DBAttivo)
                {
                    case DBType.Access:
                        {
                            // Groups by series code and takes MIN(DataUltImp) over the joined
                            // serie rows, so a code with several serie rows gets its oldest import
                            // date. Because of the LEFT JOIN, a code with no serie row still
                            // appears, with a NULL date.
                            strSql = "SELECT ans.CodTip AS CodSerie, MIN(s.DataUltImp) AS DataUltImp FROM anagraficaserie AS ans LEFT JOIN serie AS s ON ans.CodTip = s.CodSerie GROUP BY ans.CodTip";
                            mytab = ConnectDB_ACCESS.RiempiTabella_ACCESS(mytab, strSql, true);
                        }
                        break;
                    case DBType.MySQL:
                        {
                            // Also groups by CodTip, but unlike the Access text it selects
                            // DataUltImp without MIN. Both branches give one row per code.
                            strSql = "SELECT ans.CodTip AS CodSerie, DataUltImp FROM anagraficaserie AS ans LEFT JOIN serie AS s ON ans.CodTip = s.CodSerie GROUP BY ans.CodTip";
                            mytab = ConnectDB.RiempiTabella_MSQL(mytab, strSql, true);
                        }
                        break;
                }

                if (mytab != null && mytab.Rows.Count > 0)
                {
                    // Created only when there is at least one row, so an empty result gives null
                    // rather than an empty dictionary. If a later row throws, the partly filled
                    // dictionary is returned.
                    SerieToDownload = new Dictionary<string, DateTime>();
                    int r = 0;
                    foreach (DataRow dr in mytab.Rows)
                    {
                        // GROUP BY keeps the codes unique, so Add meets no duplicate key. NZ is
                        // given DateTime.MinValue as the fallback for a missing date. The value is
                        // then turned into text and parsed back with DateTime.Parse, both under
                        // the current culture.
                        SerieToDownload.Add(dr["CodSerie"].ToString(), DateTime.Parse(ConnectDB.NZ(dr["DataUltImp"], DateTime.MinValue).ToString()));
                        r++;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Utility.msg("public static System.Collections.Generic.Dictionary<string, System.DateTime> getSerieToCheck()" + "\r\n" + ex.Message + "\r\n" + ex.Source, "public class ServiziWeb", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            // Reports the count, using 0 when the result is null.
            Utility.Utility.msg("public static System.Collections.Generic.Dictionary<string, System.DateTime> getSerieToCheck() = [" + (SerieToDownload != null ? SerieToDownload.Count : 0).ToString() + "]", "public class ServiziWeb", MessageBoxButtons.OK, MessageBoxIcon.Information);
            
            return SerieToDownload;
        }

        /// <summary>
        /// Lists every series code known to anagraficaserie, each paired with DateTime.MinValue.
        /// The DataUltImp column is read by the query but its value is not used.
        /// </summary>
        public static Dictionary<string, DateTime> getAllSerieToCheck()
        {
            Dictionary<string, DateTime> SerieToDownload = null;
            try
            {
                DataTable mytab = new DataTable();
                string strSql = "";
                switch (ConnectDB.DBAttivo)
                {
                    case DBType.Access:
                        {
                            // There is no GROUP BY here, so a code with several serie rows appears
                            // in several result rows.
                            strSql = "SELECT ans.CodTip AS CodSerie, DataUltImp FROM anagraficaserie AS ans LEFT JOIN serie AS s ON ans.CodTip = s.CodSerie";
                            mytab = ConnectDB_ACCESS.RiempiTabella_ACCESS(mytab, strSql, true);
                        }
                        break;
                    case DBType.MySQL:
                        {
                            strSql = "SELECT ans.CodTip AS CodSerie, DataUltImp FROM anagraficaserie AS ans LEFT JOIN serie AS s ON ans.CodTip = s.CodSerie";
                            mytab = ConnectDB.RiempiTabella_MSQL(mytab, strSql, true);
                        }
                        break;
                }

                if (mytab != null && mytab.Rows.Count > 0)
                {
                    SerieToDownload = new Dictionary<string, DateTime>();
                    int r = 0;
                    foreach (DataRow dr in mytab.Rows)
                    {
                        // Uses the indexer rather than Add, so repeated codes overwrite the same
                        // entry with DateTime.MinValue instead of throwing, and each code ends up
                        // in the dictionary once.
                        SerieToDownload[dr["CodSerie"].ToString()] = DateTime.MinValue;
                        r++;
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return SerieToDownload;
        }

        /// <summary>
        /// Builds code/date pairs from a table supplied by the caller, which must have CodSerie and
        /// DataUltImp columns. A missing column throws ArgumentException inside the try; it is
        /// logged and whatever was built so far is returned.
        /// </summary>
        public static Dictionary<string, DateTime> getSerieToDownload(DataTable tab)
        {
            Dictionary<string, DateTime> SerieToDownload = null;
            try
            {
                // A null or empty table gives null, not an empty dictionary.
                if (tab != null && tab.Rows.Count > 0)
                {
                    SerieToDownload = new Dictionary<string, DateTime>();
                    int r = 0;
                    foreach (DataRow dr in tab.Rows)
                    {
                        // Add throws on a repeated CodSerie. The exception is caught, and the
                        // dictionary built up to that row is returned. Dates use the same NZ
                        // fallback and text round trip as getSerieToCheck.
                        SerieToDownload.Add(dr["CodSerie"].ToString(), DateTime.Parse(ConnectDB.NZ(dr["DataUltImp"], DateTime.MinValue).ToString()));
                        r++;
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return SerieToDownload;
        }

        /// <summary>
        /// Like getSerieToDownload, but ignores dates and gives every code DateTime.MinValue. Only
        /// a CodSerie column is needed.
        /// </summary>
        public static Dictionary<string, DateTime> getAllSerieToDownload(DataTable tab)
        {
            Dictionary<string, DateTime> SerieToDownload = null;
            try
            {
                if (tab != null && tab.Rows.Count > 0)
                {
                    SerieToDownload = new Dictionary<string, DateTime>();
                    int r = 0;
                    foreach (DataRow dr in tab.Rows)
                    {
                        // Unlike getAllSerieToCheck this uses Add, so a repeated code throws and
                        // the partial dictionary is returned.
                        SerieToDownload.Add(dr["CodSerie"].ToString(), DateTime.MinValue);
                        r++;
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return SerieToDownload;
        }

        /// <summary>
        /// Returns the DataUltImp of the serie rows for one code. It returns DateTime.MinValue when
        /// there is no row, when the value does not parse, or when the query fails.
        /// </summary>
        public static DateTime getDataUltImpSerie(string CodSerie)
        {
            DateTime dt = DateTime.MinValue;
            try
            {
                DataTable mytab = new DataTable();
                string strSql = "";
                switch (ConnectDB.DBAttivo)
                {
                    case DBType.Access:
                        {
                            // CodSerie is joined into the SQL text between two ConnectDB.DAP()
                            // values instead of being bound as a parameter, unlike the commands in
                            // aggiornaDB.
                            strSql = "SELECT CodSerie, DataUltImp FROM serie WHERE CodSerie = " + ConnectDB.DAP() + CodSerie + ConnectDB.DAP();
                            mytab = ConnectDB_ACCESS.RiempiTabella_ACCESS(mytab, strSql, true);
                        }
                        break;
                    case DBType.MySQL:
                        {
                            strSql = "SELECT CodSerie, DataUltImp FROM serie WHERE CodSerie = " + ConnectDB.DAP() + CodSerie + ConnectDB.DAP();
                            mytab = ConnectDB.RiempiTabella_MSQL(mytab, strSql, true);
                        }
                        break;
                }

                if (mytab != null && mytab.Rows.Count > 0)
                {
                    // Every matching row is parsed in turn and the last one wins. TryParse writes
                    // DateTime.MinValue into dt when the text does not parse. A DBNull turns into
                    // empty text, so a NULL date on the last row returns MinValue even if an
                    // earlier row had a valid date.
                    foreach (DataRow dr in mytab.Rows)
                    {
                        DateTime.TryParse(dr["DataUltImp"].ToString(), out dt);
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return dt;
        }

        /// <summary>
        /// Same lookup as getDataUltImpSerie but for the DataUltMod column, with the same last-row
        /// and MinValue rules.
        /// </summary>
        public static DateTime getDataUltModSerie(string CodSerie)
        {
            DateTime dt = DateTime.MinValue;
            try
            {
                DataTable mytab = new DataTable();
                string strSql = "";
                switch (ConnectDB.DBAttivo)
                {
                    case DBType.Access:
                        {
                            strSql = "SELECT CodSerie, DataUltMod FROM serie WHERE CodSerie = " + ConnectDB.DAP() + CodSerie + ConnectDB.DAP();
                            mytab = ConnectDB_ACCESS.RiempiTabella_ACCESS(mytab, strSql, true);
                        }
                        break;
                    case DBType.MySQL:
                        {
                            strSql = "SELECT CodSerie, DataUltMod FROM serie WHERE CodSerie = " + ConnectDB.DAP() + CodSerie + ConnectDB.DAP();
                            mytab = ConnectDB.RiempiTabella_MSQL(mytab, strSql, true);
                        }
                        break;
                }

                if (mytab != null && mytab.Rows.Count > 0)
                {
                    foreach (DataRow dr in mytab.Rows)
                    {
                        // As in getDataUltImpSerie, a row whose DataUltMod does not parse resets
                        // dt to DateTime.MinValue.
                        DateTime.TryParse(dr["DataUltMod"].ToString(), out dt);
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return dt;
        }

        /// <summary>
        /// Writes a service DataSet into the local database. Each Table1 row becomes an inserted or
        /// updated Serie row plus a refreshed AnagraficaSerie description, and serie_ct is then
        /// rebuilt from Table2. It returns true only when everything ran without an exception. No
        /// transaction is used, so an exception partway leaves the earlier rows already written.
        /// </summary>
        public static bool aggiornaDB(DataSet ds)
        {
            bool ret = false;
            try
            {
                // This null check covers only the Table1 block. The Table2 check below reads
                // ds.Tables without it, so a null ds throws there, the exception is logged, and
                // the method returns false.
                if (ds != null)
                {
                    //SERIE
                    if (ds.Tables.Contains("Table1"))
                    {
                        // Tables are found by name, so a DataSet without Table1 skips the series
                        // step without error and goes on to Table2.
                        foreach (DataRow dr in ds.Tables["Table1"].Rows)
                        {
                            string strSQL;

                            // In this loop a DBAttivo of DBType.MSSQL matches no case, so Table1
                            // rows are not written. The Table2 loops below send MSSQL to the MySQL
                            // branch instead.
                            switch (ConnectDB.DBAttivo)
                            {
                                case DBType.Access:
                                    {
                                        // A new command per row on the shared Access connection
                                        // from ConnectDB_ACCESS. This branch does not open that
                                        // connection, so it must already be open or ExecuteScalar
                                        // throws and the whole import ends with false.
                                        OleDbCommand myCommand = new OleDbCommand();
                                        myCommand.Connection = ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                        myCommand.CommandType = CommandType.Text;
                                        myCommand.CommandTimeout = 2147483;

                                        // OleDb binds ? placeholders by position, so each group of
                                        // Parameters.Add calls must stay in the order of the ?
                                        // marks; the names are only labels. The series key is
                                        // CodSerie plus FKIdReportType plus IdLanguageModel, with
                                        // 1 and 0 given to NZ as fallbacks for the last two.
                                        myCommand.CommandText = "SELECT `CodSerie` FROM `Serie` WHERE `CodSerie` = ? AND `FKIdReportType` = ? AND `IdLanguageModel` = ?";
                                        myCommand.Parameters.Clear();
                                        myCommand.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                        myCommand.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                        myCommand.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                        // ExecuteScalar returns null when no row matches and
                                        // DBNull when the matched CodSerie is NULL. Both lead to
                                        // an INSERT; any other value leads to an UPDATE.
                                        object serieEsistente = myCommand.ExecuteScalar();

                                        // The conditional yields only INSERT_INTO or UPDATE, so
                                        // the ERROR case is never reached from here.
                                        switch ((serieEsistente == null || serieEsistente == System.DBNull.Value) ? Utility.Utility.SAVE_TYPE_MODEL.INSERT_INTO : Utility.Utility.SAVE_TYPE_MODEL.UPDATE)
                                        {
                                            case Utility.Utility.SAVE_TYPE_MODEL.ERROR:
                                                break;
                                            case Utility.Utility.SAVE_TYPE_MODEL.INSERT_INTO:
                                                // Twenty columns and twenty ? marks. The parameter
                                                // named ?DataUltImp is thirteenth, so by position it
                                                // fills DataUltMod with the current time. DataUltImp
                                                // itself is set by the separate UPDATE after this
                                                // switch.
                                                myCommand.CommandText = "INSERT INTO `Serie` (`CodSerie`, `FKIdReportType`, `FKIdReportStyle`, `IdLanguageModel`, `StampaRC`, `ImmagineSupRC`, `ImmagineInfRC`, `StampaST`, `TestRtfST`, `ImmagineST`, `StampaCT`, `STLayoutPage`, `DataUltMod`, `StampaAP1`, `ImmagineAP1`, `StampaAP2`, `ImmagineAP2`, `StampaAP3`, `ImmagineAP3`, `HeightImgST`) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?);";
                                                myCommand.Parameters.Clear();
                                                myCommand.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                                myCommand.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                                // The report style is always written as 0, and
                                                // STLayoutPage below always as IMG_RTF, whatever the
                                                // incoming row holds.
                                                myCommand.Parameters.Add("?FKIdReportStyle", OleDbType.BigInt).Value = 0;
                                                myCommand.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                                // A flag becomes 1 only when the row's text is
                                                // exactly "1". A "0", an empty value, or a boolean
                                                // column whose text is "True" all give 0.
                                                myCommand.Parameters.Add("?StampaRC", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaRC"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                // Image columns are passed as objects rather than
                                                // text, with DBNull given to NZ as the fallback, so
                                                // binary content goes to the LongVarBinary parameter
                                                // without a string conversion.
                                                myCommand.Parameters.Add("?ImmagineSupRC", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineSupRC"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?ImmagineInfRC", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineInfRC"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?StampaST", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaST"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?TestRtfST", OleDbType.LongVarChar).Value = ConnectDB.NZ(dr["TestRtfST"].ToString(), "").ToString();
                                                myCommand.Parameters.Add("?ImmagineST", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineST"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?StampaCT", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaCT"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?STLayoutPage", OleDbType.VarChar).Value = "IMG_RTF";
                                                myCommand.Parameters.Add("?DataUltImp", OleDbType.DBDate).Value = DateTime.Now;
                                                myCommand.Parameters.Add("?StampaAP1", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaAP1"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?ImmagineAP1", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineAP1"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?StampaAP2", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaAP2"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?ImmagineAP2", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineAP2"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?StampaAP3", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaAP3"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?ImmagineAP3", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineAP3"], System.DBNull.Value);
                                                // HeightImgST falls back to 75 through NZ and is
                                                // passed as text to a Double-typed parameter.
                                                myCommand.Parameters.Add("?HeightImgST", OleDbType.Double).Value = ConnectDB.NZ(dr["HeightImgST"].ToString(), (Int32)75).ToString();
                                                myCommand.ExecuteNonQuery();
                                                break;
                                            case Utility.Utility.SAVE_TYPE_MODEL.UPDATE:
                                                // Seventeen SET values come first and the three key
                                                // values for the WHERE clause come last, and the
                                                // Parameters.Add calls below follow that order. Here
                                                // too the ?DataUltImp parameter, tenth by position,
                                                // lands in DataUltMod. The key columns themselves
                                                // are never changed.
                                                myCommand.CommandText = "UPDATE `Serie` SET `FKIdReportStyle` = ?, `StampaRC` = ?, `ImmagineSupRC` = ?, `ImmagineInfRC` = ?, `StampaST` = ?, `TestRtfST` = ?, `ImmagineST` = ?, `StampaCT` = ?, `STLayoutPage` = ?, `DataUltMod` = ?, `StampaAP1` = ?, `ImmagineAP1` = ?, `StampaAP2` = ?, `ImmagineAP2` = ?, `StampaAP3` = ?, `ImmagineAP3` = ?, `HeightImgST` = ? WHERE `CodSerie` = ? AND `FKIdReportType` = ? AND `IdLanguageModel` = ?";
                                                myCommand.Parameters.Clear();
                                                myCommand.Parameters.Add("?FKIdReportStyle", OleDbType.BigInt).Value = 0;
                                                myCommand.Parameters.Add("?StampaRC", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaRC"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?ImmagineSupRC", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineSupRC"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?ImmagineInfRC", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineInfRC"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?StampaST", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaST"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?TestRtfST", OleDbType.LongVarChar).Value = ConnectDB.NZ(dr["TestRtfST"].ToString(), "").ToString();
                                                myCommand.Parameters.Add("?ImmagineST", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineST"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?StampaCT", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaCT"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?STLayoutPage", OleDbType.VarChar).Value = "IMG_RTF";
                                                myCommand.Parameters.Add("?DataUltImp", OleDbType.DBDate).Value = DateTime.Now;
                                                myCommand.Parameters.Add("?StampaAP1", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaAP1"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?ImmagineAP1", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineAP1"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?StampaAP2", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaAP2"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?ImmagineAP2", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineAP2"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?StampaAP3", OleDbType.BigInt).Value = ConnectDB.NZ(dr["StampaAP3"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                                myCommand.Parameters.Add("?ImmagineAP3", OleDbType.LongVarBinary).Value = ConnectDB.NZ(dr["ImmagineAP3"], System.DBNull.Value);
                                                myCommand.Parameters.Add("?HeightImgST", OleDbType.Double).Value = ConnectDB.NZ(dr["HeightImgST"].ToString(), (Int32)75).ToString();
                                                // The key parameters are added last because the
                                                // WHERE clause's ? marks come after all the SET
                                                // marks.
                                                myCommand.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                                myCommand.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                                myCommand.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                                myCommand.ExecuteNonQuery();
                                                break;
                                        }

                                        // Runs after both an insert and an update and stamps
                                        // DataUltImp with the local clock. This is the date that
                                        // getSerieToCheck and getDataUltImpSerie later read back
                                        // for the series.
                                        myCommand.CommandText = "UPDATE Serie SET DataUltImp = ? WHERE CODSERIE = ? AND FKIdReportType = ? AND IdLanguageModel = ?";
                                        myCommand.Parameters.Clear();
                                        myCommand.Parameters.Add("?DataUltImp", OleDbType.Date).Value = DateTime.Now;
                                        myCommand.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                        myCommand.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                        myCommand.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                        myCommand.ExecuteNonQuery();


                                        // Changes the description of every AnagraficaSerie row
                                        // with this code. If there is no such row, nothing is
                                        // affected and no row is created.
                                        myCommand.CommandText = "UPDATE AnagraficaSerie SET DescrizTip = ? WHERE CodTip = ?";
                                        myCommand.Parameters.Clear();
                                        myCommand.Parameters.Add("?DescrizTip", OleDbType.VarChar).Value = ConnectDB.NZ(dr["DescrizTip"].ToString(), "").ToString();
                                        myCommand.Parameters.Add("?CodTip", OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                        myCommand.ExecuteNonQuery();
                                    }
                                    break;
                                case DBType.MySQL:
                                    {
                                        // Uses the shared connection from ConnectionRepository and
                                        // reopens it only when its state is Closed. A null
                                        // connection is not opened; ExecuteNonQuery then throws,
                                        // which ends the import with false.
                                        MySqlConnection mySqlConnection = ConnectionRepository.mySqlConnection;
                                        if (mySqlConnection != null && mySqlConnection.State == ConnectionState.Closed) { mySqlConnection.Open(); }
                                        MySqlCommand myCommand = new MySqlCommand();
                                        myCommand.Connection = mySqlConnection;
                                        myCommand.CommandType = CommandType.Text;
                                        myCommand.CommandTimeout = 2147483;

                                        // REPLACE INTO deletes any existing row that clashes on a
                                        // primary or unique key and then inserts this one, so one
                                        // statement covers both the insert and update paths of the
                                        // Access branch; the key columns are set by the table
                                        // definition. Columns not listed, such as DataUltMod, take
                                        // their defaults on the new row. ?name placeholders are
                                        // bound by name, so the Add order need not match.
                                        myCommand.CommandText = "REPLACE INTO `Serie` (`CodSerie`, `FKIdReportType`, `FKIdReportStyle`, `IdLanguageModel`, `StampaRC`, `ImmagineSupRC`, `ImmagineInfRC`, `StampaST`, `TestRtfST`, `ImmagineST`, `StampaCT`, `STLayoutPage`, `DataUltImp`, `ImmagineAP1`, `StampaAP1`, `ImmagineAP2`, `StampaAP2`, `ImmagineAP3`, `StampaAP3`, `HeightImgST`) VALUES (?CodSerie,?FKIdReportType,?FKIdReportStyle,?IdLanguageModel,?StampaRC,?ImmagineSupRC,?ImmagineInfRC,?StampaST,?TestRtfST,?ImmagineST,?StampaCT,?STLayoutPage,?DataUltImp,?ImmagineAP1,?StampaAP1,?ImmagineAP2,?StampaAP2,?ImmagineAP3,?StampaAP3,?HeightImgST);";
                                        myCommand.Parameters.Clear();
                                        myCommand.Parameters.Add("?CodSerie", MySqlDbType.VarString).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                        myCommand.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                        myCommand.Parameters.Add("?FKIdReportStyle", MySqlDbType.Int32).Value = 0;
                                        myCommand.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                        myCommand.Parameters.Add("?StampaRC", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["StampaRC"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                        myCommand.Parameters.Add("?ImmagineSupRC", MySqlDbType.LongBlob).Value = ConnectDB.NZ(dr["ImmagineSupRC"], System.DBNull.Value);
                                        myCommand.Parameters.Add("?ImmagineInfRC", MySqlDbType.LongBlob).Value = ConnectDB.NZ(dr["ImmagineInfRC"], System.DBNull.Value);
                                        myCommand.Parameters.Add("?StampaST", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["StampaST"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                        myCommand.Parameters.Add("?TestRtfST", MySqlDbType.LongText).Value = ConnectDB.NZ(dr["TestRtfST"].ToString(), "").ToString();
                                        myCommand.Parameters.Add("?ImmagineST", MySqlDbType.LongBlob).Value = ConnectDB.NZ(dr["ImmagineST"], System.DBNull.Value);
                                        myCommand.Parameters.Add("?StampaCT", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["StampaCT"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                        myCommand.Parameters.Add("?STLayoutPage", MySqlDbType.Text).Value = "IMG_RTF";
                                        // In this branch the current time goes into DataUltImp
                                        // directly, so no follow-up UPDATE of the import date is
                                        // needed.
                                        myCommand.Parameters.Add("?DataUltImp", MySqlDbType.Datetime).Value = DateTime.Now;
                                        myCommand.Parameters.Add("?StampaAP1", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["StampaAP1"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                        myCommand.Parameters.Add("?ImmagineAP1", MySqlDbType.LongBlob).Value = ConnectDB.NZ(dr["ImmagineAP1"], System.DBNull.Value);
                                        myCommand.Parameters.Add("?StampaAP2", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["StampaAP2"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                        myCommand.Parameters.Add("?ImmagineAP2", MySqlDbType.LongBlob).Value = ConnectDB.NZ(dr["ImmagineAP2"], System.DBNull.Value);
                                        myCommand.Parameters.Add("?StampaAP3", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["StampaAP3"].ToString(), (Int32)0).ToString().Equals("1") == true ? 1 : 0;
                                        myCommand.Parameters.Add("?ImmagineAP3", MySqlDbType.LongBlob).Value = ConnectDB.NZ(dr["ImmagineAP3"], System.DBNull.Value);
                                        myCommand.Parameters.Add("?HeightImgST", MySqlDbType.Double).Value = ConnectDB.NZ(dr["HeightImgST"].ToString(), (Int32)75).ToString();
                                        myCommand.ExecuteNonQuery();

                                        // Same description refresh as in the Access branch, with
                                        // named instead of positional parameters.
                                        myCommand.CommandText = "UPDATE AnagraficaSerie SET DescrizTip = ?DescrizTip WHERE CodTip = ?CodTip";
                                        myCommand.Parameters.Clear();
                                        myCommand.Parameters.Add("?DescrizTip", MySqlDbType.VarString).Value = ConnectDB.NZ(dr["DescrizTip"].ToString(), "").ToString();
                                        myCommand.Parameters.Add("?CodTip", MySqlDbType.VarString).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                        myCommand.ExecuteNonQuery();
                                    }
                                    break;
                            }   //END SWITCH ConnectDB.DBAttivo
                        }   //END FOREACH ROW
                    }   //END TABLE1
                }   //END !NULL






                //SERIE_CT
                if (ds.Tables.Contains("Table2"))
                {
                    // Table2 is processed in two passes. The first deletes every serie_ct row for
                    // each (CodSerie, IdLanguageModel, FKIdReportType) key present; the second
                    // inserts all rows. If the delete ran inside the insert loop, a second row
                    // with the same key would remove the first row's insert.
                    foreach (DataRow dr in ds.Tables["Table2"].Rows)
                    {
                        switch (ConnectDB.DBAttivo)
                        {
                            case DBType.Access:
                                {
                                    OleDbCommand myCommand = new OleDbCommand();
                                    myCommand.Connection = ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                    myCommand.CommandType = CommandType.Text;
                                    myCommand.CommandTimeout = 2147483;
                                    // Deletes by the same three-part key that the insert pass
                                    // writes, with the same NZ fallbacks, so the rows removed here
                                    // are those the second pass recreates.
                                    myCommand.CommandText = "DELETE FROM `serie_ct` WHERE `CodSerie` = ? AND `IdLanguageModel` = ? AND `FKIdReportType` = ?";
                                    myCommand.Parameters.Clear();
                                    myCommand.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                    myCommand.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                    myCommand.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                    myCommand.ExecuteNonQuery();
                                }
                                break;
                            case DBType.MySQL:
                            // DBType.MSSQL shares the MySQL code path here, including the MySQL
                            // connection from ConnectionRepository.
                            case DBType.MSSQL:
                                {
                                    MySqlConnection mySqlConnection = ConnectionRepository.mySqlConnection;
                                    if (mySqlConnection != null && mySqlConnection.State == ConnectionState.Closed) { mySqlConnection.Open(); }
                                    MySqlCommand myCommand = new MySqlCommand();
                                    myCommand.Connection = mySqlConnection;
                                    myCommand.CommandType = CommandType.Text;
                                    myCommand.CommandTimeout = 2147483;
                                    // No Parameters.Clear is needed because a fresh command is
                                    // created for each row, so its parameter collection starts
                                    // empty.
                                    myCommand.CommandText = "DELETE FROM `serie_ct`  WHERE `CodSerie` = ?CodSerie AND `IdLanguageModel` = ?IdLanguageModel AND `FKIdReportType` = ?FKIdReportType";
                                    myCommand.Parameters.Add("?CodSerie", MySqlDbType.VarString).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                    myCommand.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                    myCommand.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                    myCommand.ExecuteNonQuery();
                                    myCommand.ExecuteNonQuery();
                                }
                                break;
                        }   //END SWITCH ConnectDB.DBAttivo
                    }   //END FOREACH ROW




                    // Second pass. Once the first pass has finished without an exception, no key
                    // present in Table2 has any serie_ct row left, so every row is inserted rather
                    // than merged.
                    foreach (DataRow dr in ds.Tables["Table2"].Rows)
                    {
                        switch (ConnectDB.DBAttivo)
                        {
                            case DBType.Access:
                                {
                                    OleDbCommand myCommand = new OleDbCommand();
                                    myCommand.Connection = ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                    myCommand.CommandType = CommandType.Text;
                                    myCommand.CommandTimeout = 2147483;
                                    // Five positional ? marks, filled by the Add calls below in
                                    // the same order.
                                    myCommand.CommandText = "INSERT INTO `serie_ct` (`CodSerie`, `Codice_CT`, `IdLanguageModel`, `Descrizione`, `FKIdReportType`) VALUES (?,?,?,?,?);";
                                    myCommand.Parameters.Clear();
                                    myCommand.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                    myCommand.Parameters.Add("?Codice_CT", OleDbType.VarChar).Value = ConnectDB.NZ(dr["Codice_CT"].ToString(), "").ToString();
                                    myCommand.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                    myCommand.Parameters.Add("?Descrizione", OleDbType.VarChar).Value = ConnectDB.NZ(dr["Descrizione"].ToString(), "").ToString();
                                    myCommand.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                    myCommand.ExecuteNonQuery();
                                }
                                break;
                            case DBType.MySQL:
                            case DBType.MSSQL:
                                {
                                    MySqlConnection mySqlConnection = ConnectionRepository.mySqlConnection;
                                    if (mySqlConnection != null && mySqlConnection.State == ConnectionState.Closed) { mySqlConnection.Open(); }
                                    MySqlCommand myCommand = new MySqlCommand();
                                    myCommand.Connection = mySqlConnection;
                                    myCommand.CommandType = CommandType.Text;
                                    myCommand.CommandTimeout = 2147483;
                                    // The Add calls below follow a different order from the column
                                    // list. This works because the MySQL parameters are matched by
                                    // their ?name.
                                    myCommand.CommandText = "INSERT INTO `serie_ct` (`CodSerie`, `Codice_CT`, `IdLanguageModel`, `Descrizione`, `FKIdReportType`) VALUES (?CodSerie,?Codice_CT,?IdLanguageModel,?Descrizione,?FKIdReportType);";
                                    myCommand.Parameters.Add("?CodSerie", MySqlDbType.VarString).Value = ConnectDB.NZ(dr["CodSerie"].ToString(), "").ToString();
                                    myCommand.Parameters.Add("?Codice_CT", MySqlDbType.VarString).Value = ConnectDB.NZ(dr["Codice_CT"].ToString(), "").ToString();
                                    myCommand.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["FKIdReportType"].ToString(), (Int32)1).ToString();
                                    myCommand.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = ConnectDB.NZ(dr["IdLanguageModel"].ToString(), (Int32)0).ToString();
                                    myCommand.Parameters.Add("?Descrizione", MySqlDbType.VarString).Value = ConnectDB.NZ(dr["Descrizione"].ToString(), "").ToString();
                                    myCommand.ExecuteNonQuery();
                                }
                                break;
                        }   //END SWITCH ConnectDB.DBAttivo
                    }   //END FOREACH ROW
                }   //END TABLE2

                // Reached only when both tables, where present, were processed without an
                // exception. A non-null DataSet with neither table also returns true.
                ret = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and leaves ret false. Rows written before the failure stay
                // in the database.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }

        //************************************************************************************************************
        #endregion
    }
}
