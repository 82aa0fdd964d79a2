/*
 * Loads and saves the per-series report template: flags that switch report sections on or off,
 * section images, rich-text content, a layout mode, an image height, and a dictionary of
 * technical-characteristic texts. Each operation branches on ConnectDB.DBAttivo. Access goes
 * through OleDb, and the MySQL and MSSQL cases share the MySql client. loadSerie reads the serie
 * row keyed by series code, report type and language model, then calls loadSerie_CT to fill
 * CaratteristicheTecniche from serie_ct. saveSerie writes the serie row and then calls
 * saveSerie_CT, which deletes and re-inserts the serie_ct rows from that dictionary. The public
 * fields are the shared state between a load and a save, and errors are caught and logged rather
 * than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using static FPOffer.Connection;
using FPOffer.ConnectionUtility;

using FPOffer.Utility;
using static FPOffer.Log;
using FPOffer.DATA_EXCHANGE;
using FPOffer;

namespace FPOffer
{
    /// <summary>
    /// The report type and language model are not stored on the instance; they are passed to each
    /// load and save call, so the same values must be passed to both to address the same rows.
    /// </summary>
    public class TemplateReportSerie
    {
        #region "Variabili Riferimento Report"
        public enum CARATTERISTICHE_COMUNI
        {
            APERTURA ,
            COLORE_ALLUMINIO,
            VETRO,
            DIMENSIONI_ANTA,
            ISOLAMENTO,
            RIBALTA,
            TELAIO,
            FERRAMENTA
        }

        /// <summary>
        /// Member names equal the Codice_CT values that loadSerie_CT filters on, one filter per
        /// member, so a member added here is not loaded until a matching filter is added there.
        /// </summary>
        public enum CARATTERISTICHE_TECNICHE
        {
            MATERIALI,
            ESTETICA,
            NORMATIVE,
            ISOLAMENTO_TERMICO,
            ISOLAMENTO_ACUSTICO,
            PERMEABILITA_ARIA,
            RESISTENZA_VENTO,
            TENUTA_ACQUA,
            SICUREZZA

        }

        public enum COLORE_CT {
            ARANCIO,
            AZZURRO,
            GRIGIO_NERO,
            VERDE,
            VIOLA,
            PERSONAL
        }

        /// <summary>
        /// Set from the descrizTip argument of loadSerie rather than from a column; saveSerie does
        /// not write it.
        /// </summary>
        public string DescrizTip;
        /// <summary>
        /// Series code; saveSerie and saveSerie_CT bind this field, not their codSerie argument, as
        /// the key value in their parameterised statements.
        /// </summary>
        public string CodSerie;
        /// <summary>
        /// Section print flags, stored as integers 1 or 0; loadSerie maps a stored "0" to false and
        /// any other non-null value to true, and keeps these defaults when the column is null.
        /// </summary>
        public bool StampaRC = true;
        public bool StampaST = true;
        public bool StampaCT = true;
        public bool StampaAP1 = false;
        public bool StampaAP2 = false;
        public bool StampaAP3 = false;
        /// <summary>
        /// Image blobs for the sections; null means no image, which the Access save passes through
        /// ConnectDB.NZ with DBNull.Value as fallback.
        /// </summary>
        public byte[] ImmagineSupRC;
        public byte[] ImmagineInfRC;
        public byte[] ImmagineST;
        public byte[] ImmagineAP1;
        public byte[] ImmagineAP2;
        public byte[] ImmagineAP3;
        /// <summary>
        /// Rich-text body of the ST section, read with ToString and saved as long text.
        /// </summary>
        public string TestRtfST;
        /// <summary>
        /// Technical characteristics keyed by Codice_CT code, with their Descrizione text as value;
        /// loadSerie_CT adds to it without clearing it, and saveSerie_CT replaces the stored rows
        /// with exactly its entries.
        /// </summary>
        public Dictionary<string,string> CaratteristicheTecniche = new Dictionary<string,string>();
        /// <summary>
        /// Layout mode of the ST section; defaults to "RTF_IMG" and, in the web application, can be
        /// replaced during loadSerie by the XML_TO_DATASET._stHtmlLong setting.
        /// </summary>
        public string STLayoutPage = "RTF_IMG";
        /// <summary>
        /// Height for the ST image; 0 until loaded, and set to 75 by loadSerie when no serie row
        /// exists.
        /// </summary>
        public double HeightImgST;

        #endregion        
        /// <summary>
        /// All fields keep their declared defaults until loadSerie or a caller sets them.
        /// </summary>
        public TemplateReportSerie()
        {
        }

        /// <summary>
        /// Prepares a value for use inside a quoted SQL literal: single quotes are doubled, and
        /// under MySQL backslashes are doubled as well, because MySQL treats backslash as an escape
        /// character in string literals. Example: A'B\C becomes A''B\\C under MySQL and A''B\C
        /// under Access or MSSQL. A null value is returned unchanged.
        /// </summary>
        private static string escapeSql(string value)
        {
            if (value == null)
            {
                return value;
            }
            string escaped = value.Replace("'", "''");
            if (ConnectDB.DBAttivo == DBType.MySQL)
            {
                escaped = escaped.Replace("\\", "\\\\");
            }
            return escaped;
        }

        /// <summary>
        /// Reads the serie row matching codSerie, idReportType and idLanguageModel into the fields.
        /// When no row matches, the fields get fixed defaults instead. Any exception is logged and
        /// swallowed, so the object can be left partly filled.
        /// </summary>
        public void loadSerie(string codSerie, string descrizTip, int idReportType, int idReportStyle, int idLanguageModel)
        {
            try
            {
                //procedura che mi carica dati della serie
                DataTable datiSelSerie = new DataTable();
                string sqlSerie = "";
                // Access and the other two engines build the same query text but run it through
                // different helpers: RiempiTabella_ACCESS over OleDb, and RiempiTabella_MSQL
                // otherwise.
                switch (ConnectDB.DBAttivo)
                {
                    case DBType.Access:
                        // The code is escaped and wrapped in the delimiter returned by
                        // ConnectDB.DAP(); the two ids are integers and are appended as plain
                        // digits.
                        sqlSerie = "SELECT s.* FROM serie s WHERE CodSerie = " +
                                 ConnectDB.DAP() + escapeSql(codSerie) + ConnectDB.DAP() +
                                 " AND FKIdReportType = " + idReportType +
                                 " AND IdLanguageModel = " + idLanguageModel;

                        datiSelSerie = Connection_ACCESS.ConnectDB_ACCESS.RiempiTabella_ACCESS(datiSelSerie, sqlSerie, true);
                        break;

                    case DBType.MySQL:
                    case DBType.MSSQL:
                        sqlSerie = "SELECT s.* FROM serie s WHERE CodSerie = " +
                                 ConnectDB.DAP() + escapeSql(codSerie) + ConnectDB.DAP() +
                                 " AND FKIdReportType = " + idReportType +
                                 " AND IdLanguageModel = " + idLanguageModel;

                        datiSelSerie = ConnectDB.RiempiTabella_MSQL(datiSelSerie, sqlSerie, true);

                        break;
                }
                // A null table leaves every field untouched; an empty table takes the default
                // branch further down.
                if (datiSelSerie != null)
                {
                    if (datiSelSerie.Rows.Count > 0)
                    {
                        // Every returned row is applied in turn, so with several rows the last
                        // row's value wins for each non-null column, and loadSerie_CT runs once
                        // per row.
                        foreach (DataRow item in datiSelSerie.Rows)
                        {
                            this.CodSerie = item["CodSerie"].ToString();
                            this.DescrizTip = descrizTip;

                            // Each column is checked for DBNull and null before use, so a null
                            // column keeps the field's current value. For flags, "0" gives false
                            // and anything else, such as "1", "-1" or "True", gives true.
                            if (!item["StampaRC"].Equals(DBNull.Value) && item["StampaRC"] != null)
                            {
                                this.StampaRC = (item["StampaRC"].ToString().Equals("0")) ? false : true;
                            }

                            if (!item["StampaST"].Equals(DBNull.Value) && item["StampaST"] != null)
                            {
                                this.StampaST = (item["StampaST"].ToString().Equals("0")) ? false : true;
                            }

                            if (!item["StampaCT"].Equals(DBNull.Value) && item["StampaCT"] != null)
                            {
                                this.StampaCT = (item["StampaCT"].ToString().Equals("0")) ? false : true;
                            }

                            if (!item["StampaAP1"].Equals(DBNull.Value) && item["StampaAP1"] != null)
                            {
                                this.StampaAP1 = (item["StampaAP1"].ToString().Equals("0")) ? false : true;
                            }

                            if (!item["StampaAP2"].Equals(DBNull.Value) && item["StampaAP2"] != null)
                            {
                                this.StampaAP2 = (item["StampaAP2"].ToString().Equals("0")) ? false : true;
                            }

                            if (!item["StampaAP3"].Equals(DBNull.Value) && item["StampaAP3"] != null)
                            {
                                this.StampaAP3 = (item["StampaAP3"].ToString().Equals("0")) ? false : true;
                            }

                            // Blob columns are cast straight to byte[], which requires the
                            // provider to return binary data as a byte array.
                            if (!item["ImmagineSupRC"].Equals(DBNull.Value) && item["ImmagineSupRC"] != null)
                            {
                                this.ImmagineSupRC = (byte[])item["ImmagineSupRC"];
                            }

                            if (!item["ImmagineInfRC"].Equals(DBNull.Value) && item["ImmagineInfRC"] != null)
                            {
                                this.ImmagineInfRC = (byte[])item["ImmagineInfRC"];
                            }

                            if (!item["ImmagineST"].Equals(DBNull.Value) && item["ImmagineST"] != null)
                            {
                                this.ImmagineST = (byte[])item["ImmagineST"];
                            }

                            if (!item["ImmagineAP1"].Equals(DBNull.Value) && item["ImmagineAP1"] != null)
                            {
                                this.ImmagineAP1 = (byte[])item["ImmagineAP1"];
                            }

                            if (!item["ImmagineAP2"].Equals(DBNull.Value) && item["ImmagineAP2"] != null)
                            {
                                this.ImmagineAP2 = (byte[])item["ImmagineAP2"];
                            }

                            if (!item["ImmagineAP3"].Equals(DBNull.Value) && item["ImmagineAP3"] != null)
                            {
                                this.ImmagineAP3 = (byte[])item["ImmagineAP3"];
                            }

                            if (!item["TestRtfST"].Equals(DBNull.Value) && item["TestRtfST"] != null)
                            {
                                this.TestRtfST = item["TestRtfST"].ToString();
                            }

                            // The stored layout is applied first; the web override below can
                            // replace it only when this column is non-null.
                            if (!item["STLayoutPage"].Equals(DBNull.Value) && item["STLayoutPage"] != null)
                            {
                                this.STLayoutPage = item["STLayoutPage"].ToString();
                                // In the web application, a _stHtmlLong value of RTF_LONG,
                                // HTML_LONG or IMG_HTML, compared in upper case, replaces the
                                // stored layout. For example, "html_long" sets STLayoutPage to
                                // "HTML_LONG", while any other value keeps the stored one.
                                if (Program._IS_WEB_APPLICATION)
                                {
                                    if (XML_TO_DATASET._stHtmlLong.ToUpper().Equals("RTF_LONG") ||
                                      XML_TO_DATASET._stHtmlLong.ToUpper().Equals("HTML_LONG") ||
                                      XML_TO_DATASET._stHtmlLong.ToUpper().Equals("IMG_HTML"))
                                    {
                                        this.STLayoutPage = XML_TO_DATASET._stHtmlLong.ToUpper();
                                    }
                                }
                            }

                            if (!item["HeightImgST"].Equals(DBNull.Value) && item["HeightImgST"] != null)
                            {
                                // The Access branch parses the column's text as a decimal and
                                // converts it, so text that does not parse gives 0. The other
                                // branch unboxes with (double), which needs the provider to return
                                // the column as a boxed double.
                                switch (ConnectDB.DBAttivo)
                                {
                                    case DBType.Access:
                                        decimal temp;
                                        temp = 0;
                                        decimal.TryParse(item["HeightImgST"].ToString(), out temp);
                                        this.HeightImgST = Convert.ToDouble(temp);
                                        break;

                                    case DBType.MySQL:
                                    case DBType.MSSQL:
                                        // HeightImgST is read back here in the same double form in
                                        // which saveSerie writes it for MySQL and MSSQL.
                                        this.HeightImgST = (double)item["HeightImgST"];
                                        break;
                                }                           
                            }

                            // Fills CaratteristicheTecniche for the same series, report type and
                            // language; the argument order here is code, language, report type.
                            loadSerie_CT(codSerie, idLanguageModel, idReportType);                           
                        }
                       

                    }
                    else
                    {
                        // With no serie row, the code and description come from the arguments.
                        // Every section is switched off except ST, which stays on unless the code
                        // is "TIPOLOGIA LIBERA" in any letter case. Images, RTF text and
                        // CaratteristicheTecniche are not touched and loadSerie_CT is not called,
                        // so values from an earlier load on the same instance remain.
                        this.CodSerie = codSerie;
                        this.DescrizTip = descrizTip;

                        this.StampaRC = false;
                        if (CodSerie.ToUpper().Equals("TIPOLOGIA LIBERA"))
                        {
                            this.StampaST = false;
                        }
                        else {
                            this.StampaST = true;
                        }
                        this.StampaCT = false;
                        this.StampaAP1 = false;
                        this.StampaAP2 = false;
                        this.StampaAP3 = false;
                        // 75 is the image height given to a series that has no stored row.
                        this.HeightImgST = 75;
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes the fields as the serie row for codSerie, fKIdReportType and idLanguageModel,
        /// then saves the technical characteristics. Access uses an existence lookup to choose
        /// between INSERT and UPDATE; MySQL and MSSQL use a single REPLACE. If the row save throws,
        /// saveSerie_CT does not run, because it is called inside the same try.
        /// </summary>
        public void saveSerie(string codSerie, int fKIdReportType, int fKIdReportStyle, int idLanguageModel)
        {
            try
            {
                //procedura che mi salva dati della serie
                switch (ConnectDB.DBAttivo)
                {
                    case DBType.Access:
                        // The command runs on the shared OleDb connection held by
                        // ConnectDB_ACCESS; this method does not open it.
                        OleDbCommand SaveCmd_ACCESS = new OleDbCommand();
                        SaveCmd_ACCESS.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                        SaveCmd_ACCESS.CommandType = CommandType.Text;
                        SaveCmd_ACCESS.CommandTimeout = 2147483;

                        // DlookUp fetches CodSerie for the key, and its result goes through
                        // ConnectDB.NZ with "-1" as fallback. "-1" yields 1 and anything else
                        // yields 2, and that number is cast to SAVE_TYPE_MODEL to choose the case.
                        // Example: a new series with no row gives "-1" and so 1, while an existing
                        // series returns its own code and so 2. The lookup uses the CodSerie
                        // field, so it must hold the series being saved.
                        switch ((Utility.Utility.SAVE_TYPE_MODEL)((ConnectDB.NZ(ConnectDB.DlookUp("CodSerie", "Serie", "CodSerie = '" + escapeSql(CodSerie) + "' AND `FKIdReportType` = " + fKIdReportType + " AND `IdLanguageModel` = " + idLanguageModel), "-1")).ToString().Equals("-1") ? 1 : 2))
                        {
                            case Utility.Utility.SAVE_TYPE_MODEL.ERROR:
                                break;

                            case Utility.Utility.SAVE_TYPE_MODEL.INSERT_INTO:
                                // OleDb binds ? placeholders by position, so the Add calls that
                                // follow must follow the column list exactly: twenty columns,
                                // twenty parameters, with DataUltMod in thirteenth place.
                                SaveCmd_ACCESS.CommandText = "INSERT INTO `Serie` (`CodSerie`, `FKIdReportType`, `FKIdReportStyle`, `IdLanguageModel`," +
                                                " `StampaRC`, `ImmagineSupRC`, `ImmagineInfRC`, `StampaST`, `TestRtfST`, `ImmagineST`," +
                                                " `StampaCT`, `STLayoutPage`, `DataUltMod`, `StampaAP1`, `ImmagineAP1`, `StampaAP2`, `ImmagineAP2`," +
                                                " `StampaAP3`, `ImmagineAP3`, `HeightImgST`)" +
                                                " VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?);";
                                SaveCmd_ACCESS.Parameters.Clear();
                                SaveCmd_ACCESS.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = CodSerie;
                                SaveCmd_ACCESS.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = fKIdReportType;
                                SaveCmd_ACCESS.Parameters.Add("?FKIdReportStyle", OleDbType.BigInt).Value = fKIdReportStyle;
                                SaveCmd_ACCESS.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = idLanguageModel;
                                // Booleans are stored as 1 or 0, which loadSerie reads back
                                // through the "0" test.
                                SaveCmd_ACCESS.Parameters.Add("?StampaRC", OleDbType.BigInt).Value = (StampaRC ? 1 : 0);
                                // A null image goes through ConnectDB.NZ with DBNull.Value as
                                // fallback, since ADO.NET writes a database null from
                                // DBNull.Value.
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineSupRC", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineSupRC, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineInfRC", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineInfRC, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?StampaST", OleDbType.BigInt).Value = (StampaST ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?TestRtfST", OleDbType.LongVarChar).Value = TestRtfST;
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineST", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineST, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?StampaCT", OleDbType.BigInt).Value = (StampaCT ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?STLayoutPage", OleDbType.VarChar).Value = STLayoutPage;
                                // Fills the DataUltMod column with the current local time.
                                SaveCmd_ACCESS.Parameters.Add("?DataUltImp", OleDbType.DBDate).Value = DateTime.Now;
                                SaveCmd_ACCESS.Parameters.Add("?StampaAP1", OleDbType.BigInt).Value = (StampaAP1 ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineAP2", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineAP1, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?StampaAP2", OleDbType.BigInt).Value = (StampaAP2 ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineAP2", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineAP2, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?StampaAP3", OleDbType.BigInt).Value = (StampaAP3 ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineAP3", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineAP3, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?HeightImgST", OleDbType.Double).Value = HeightImgST;

                                SaveCmd_ACCESS.ExecuteNonQuery();
                                break;

                            // Only non-key columns are set; the series code, report type and
                            // language of an existing row stay as they are.
                            case Utility.Utility.SAVE_TYPE_MODEL.UPDATE:
                                SaveCmd_ACCESS.CommandText = "UPDATE `Serie` SET `FKIdReportStyle` = ?, `StampaRC` = ?, " +
                                        "`ImmagineSupRC` = ?, `ImmagineInfRC` = ?, `StampaST` = ?, `TestRtfST` = ?, `ImmagineST` = ?, `StampaCT` = ?, " +
                                        "`STLayoutPage` = ?, `DataUltMod` = ?, `StampaAP1` = ?, `ImmagineAP1` = ?, `StampaAP2` = ?, `ImmagineAP2` = ?, " +
                                        "`StampaAP3` = ?, `ImmagineAP3` = ?, `HeightImgST` = ? " +
                                        "WHERE `CodSerie` = ? AND `FKIdReportType` = ? AND `IdLanguageModel` = ?";
                                SaveCmd_ACCESS.Parameters.Clear();
                                SaveCmd_ACCESS.Parameters.Add("?FKIdReportStyle", OleDbType.BigInt).Value = fKIdReportStyle;
                                SaveCmd_ACCESS.Parameters.Add("?StampaRC", OleDbType.BigInt).Value = (StampaRC ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineSupRC", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineSupRC, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineInfRC", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineInfRC, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?StampaST", OleDbType.BigInt).Value = (StampaST ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?TestRtfST", OleDbType.LongVarChar).Value = TestRtfST;
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineST", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineST, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?StampaCT", OleDbType.BigInt).Value = (StampaCT ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?STLayoutPage", OleDbType.VarChar).Value = STLayoutPage;
                                SaveCmd_ACCESS.Parameters.Add("?DataUltImp", OleDbType.DBDate).Value = DateTime.Now;
                                SaveCmd_ACCESS.Parameters.Add("?StampaAP1", OleDbType.BigInt).Value = (StampaAP1 ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineAP2", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineAP1, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?StampaAP2", OleDbType.BigInt).Value = (StampaAP2 ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineAP2", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineAP2, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?StampaAP3", OleDbType.BigInt).Value = (StampaAP3 ? 1 : 0);
                                SaveCmd_ACCESS.Parameters.Add("?ImmagineAP3", OleDbType.LongVarBinary).Value = ConnectDB.NZ(ImmagineAP3, DBNull.Value);
                                SaveCmd_ACCESS.Parameters.Add("?HeightImgST", OleDbType.Double).Value = HeightImgST;
                                // The three key values come after the seventeen SET values,
                                // because OleDb matches ? by position and the WHERE clause comes
                                // last: CodSerie, FKIdReportType, IdLanguageModel.
                                SaveCmd_ACCESS.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = CodSerie;
                                SaveCmd_ACCESS.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = fKIdReportType;
                                SaveCmd_ACCESS.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = idLanguageModel;
                                SaveCmd_ACCESS.ExecuteNonQuery();
                                break;
                        }
                        // Runs after whichever case was taken and sets DataUltMod again through a
                        // literal SQL update. That update is built from ConnectDB.getData and the
                        // escaped codSerie argument, so it hits the row just written only when the
                        // argument equals the CodSerie field.
                        string sqlUpdSerie = "UPDATE Serie SET DataUltMod = " + ConnectDB.getData(DateTime.Now, true) +
                                        " WHERE CODSERIE = " + ConnectDB.DAP() + escapeSql(codSerie) + ConnectDB.DAP() +
                                        " AND FKIdReportType = " + fKIdReportType +
                                        " AND IdLanguageModel = " + idLanguageModel;

                        // Runs as a separate statement on ConnectDB_ACCESS, after the
                        // parameterised write.
                        Connection_ACCESS.ConnectDB_ACCESS.RunSQLCommand_ACCESS(sqlUpdSerie);
                        break;

                    case DBType.MySQL:
                    case DBType.MSSQL:
                        // The MySQL and MSSQL cases share one MySqlConnection from
                        // ConnectionRepository, which is opened here if it is closed and stays
                        // open afterwards.
                        MySqlConnection connection = ConnectionRepository.mySqlConnection;
                        if (connection != null)
                        {
                            if (connection.State == ConnectionState.Closed)
                            { connection.Open(); }
                        }
                        MySqlCommand SaveCmd_MySQL = new MySqlCommand();
                        SaveCmd_MySQL.Connection = connection;
                        SaveCmd_MySQL.CommandType = CommandType.Text;
                        SaveCmd_MySQL.CommandTimeout = 2147483;

                        // REPLACE INTO is MySQL syntax that deletes any row colliding on a primary
                        // or unique key and then inserts this one, so one statement covers both
                        // new and existing series. Named ?parameters are matched by name, so their
                        // order need not follow the column list.
                        SaveCmd_MySQL.CommandText = "REPLACE INTO `Serie` (`CodSerie`, `FKIdReportType`, `FKIdReportStyle`, `IdLanguageModel`," +
                                                " `StampaRC`, `ImmagineSupRC`, `ImmagineInfRC`, `StampaST`, `TestRtfST`, `ImmagineST`," +
                                                " `StampaCT`, `STLayoutPage`, `ImmagineAP1`, `StampaAP1`, `ImmagineAP2`, `StampaAP2`, `ImmagineAP3`, `StampaAP3`, `HeightImgST`)" +
                                                " VALUES (?CodSerie,?FKIdReportType,?FKIdReportStyle,?IdLanguageModel,?StampaRC,?ImmagineSupRC,?ImmagineInfRC,?StampaST,?TestRtfST,?ImmagineST,?StampaCT,?STLayoutPage,?ImmagineAP1,?StampaAP1,?ImmagineAP2,?StampaAP2,?ImmagineAP3,?StampaAP3,?HeightImgST);";
                        SaveCmd_MySQL.Parameters.Clear();
                        // CodSerie comes from the field while the three ids come from the
                        // arguments; together they form the key of the row written.
                        SaveCmd_MySQL.Parameters.Add("?CodSerie", MySqlDbType.VarChar).Value = CodSerie;
                        SaveCmd_MySQL.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = fKIdReportType;
                        SaveCmd_MySQL.Parameters.Add("?FKIdReportStyle", MySqlDbType.Int32).Value = fKIdReportStyle;
                        SaveCmd_MySQL.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = idLanguageModel;
                        SaveCmd_MySQL.Parameters.Add("?StampaRC", MySqlDbType.Int32).Value = (StampaRC ? 1 : 0);
                        SaveCmd_MySQL.Parameters.Add("?ImmagineSupRC", MySqlDbType.LongBlob).Value = ImmagineSupRC;
                        SaveCmd_MySQL.Parameters.Add("?ImmagineInfRC", MySqlDbType.LongBlob).Value = ImmagineInfRC;
                        SaveCmd_MySQL.Parameters.Add("?StampaST", MySqlDbType.Int32).Value = (StampaST ? 1 : 0);
                        SaveCmd_MySQL.Parameters.Add("?TestRtfST", MySqlDbType.LongText).Value = TestRtfST;
                        SaveCmd_MySQL.Parameters.Add("?ImmagineST", MySqlDbType.LongBlob).Value = ImmagineST;
                        SaveCmd_MySQL.Parameters.Add("?StampaCT", MySqlDbType.Int32).Value = (StampaCT ? 1 : 0);
                        SaveCmd_MySQL.Parameters.Add("?STLayoutPage", MySqlDbType.Text).Value = STLayoutPage;
                        SaveCmd_MySQL.Parameters.Add("?ImmagineAP1", MySqlDbType.LongBlob).Value = ImmagineAP1;
                        SaveCmd_MySQL.Parameters.Add("?StampaAP1", MySqlDbType.Int32).Value = (StampaAP1 ? 1 : 0);
                        SaveCmd_MySQL.Parameters.Add("?ImmagineAP2", MySqlDbType.LongBlob).Value = ImmagineAP2;
                        SaveCmd_MySQL.Parameters.Add("?StampaAP2", MySqlDbType.Int32).Value = (StampaAP2 ? 1 : 0);
                        SaveCmd_MySQL.Parameters.Add("?ImmagineAP3", MySqlDbType.LongBlob).Value = ImmagineAP3;
                        SaveCmd_MySQL.Parameters.Add("?StampaAP3", MySqlDbType.Int32).Value = (StampaAP3 ? 1 : 0);
                        SaveCmd_MySQL.Parameters.Add("?HeightImgST", MySqlDbType.Double).Value = HeightImgST;

                        SaveCmd_MySQL.ExecuteNonQuery();
                        break;
                }

                // Runs for every engine once the row save returns, with the same report type and
                // language, so the serie_ct rows follow the serie row.
                saveSerie_CT(codSerie, fKIdReportType, idLanguageModel);
            }
            catch (Exception ex)
            {
                // The user sees the method signature and the exception text, then a second
                // message, and the error is also written to the log.
                MessageBox.Show(" public void saveSerie(string codSerie, int fKIdReportType, int fKIdReportStyle, int idLanguageModel)\r\n" + ex.Message,
                                    Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Utility.Utility.msg("END_load()", Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Adds to CaratteristicheTecniche the Descrizione of each known Codice_CT found in
        /// serie_ct for the key. The query mirrors the one in loadSerie, and failures are logged
        /// and swallowed.
        /// </summary>
        private void loadSerie_CT(string codSerie, int idLanguageModel, int fKIdReportType)
        {
            // carico le CT della serie
            try
            {
                DataTable datiSelSerie_CT = new DataTable();
                string sqlSerie_CT = "";
                switch (ConnectDB.DBAttivo)
                {
                    case DBType.Access:
                        sqlSerie_CT = "SELECT s.* FROM serie_ct s WHERE CodSerie = " +
                                 ConnectDB.DAP() + escapeSql(codSerie) + ConnectDB.DAP() +
                                 " AND FKIdReportType = " + fKIdReportType +
                                 " AND IdLanguageModel = " + idLanguageModel;

                        datiSelSerie_CT = Connection_ACCESS.ConnectDB_ACCESS.RiempiTabella_ACCESS(datiSelSerie_CT, sqlSerie_CT, true);
                        break;

                    case DBType.MySQL:
                    case DBType.MSSQL:
                        sqlSerie_CT = "SELECT s.* FROM serie_ct s WHERE CodSerie = " +
                                 ConnectDB.DAP() + escapeSql(codSerie) + ConnectDB.DAP() +
                                 " AND FKIdReportType = " + fKIdReportType +
                                 " AND IdLanguageModel = " + idLanguageModel;

                        datiSelSerie_CT = ConnectDB.RiempiTabella_MSQL(datiSelSerie_CT, sqlSerie_CT, true);
                        break;
                }
                // Nothing is added when the query returns null or no rows, and the dictionary
                // keeps whatever it already held.
                if (datiSelSerie_CT != null)
                {
                    if (datiSelSerie_CT.Rows.Count > 0)
                    {
                        // One DataView is reused and only its RowFilter changes, so each block
                        // re-filters the whole table for one code. Codes outside the nine that are
                        // filtered are ignored.
                        DataView dvSerie_CT = new DataView(datiSelSerie_CT);
                        dvSerie_CT.RowFilter = "Codice_CT = 'MATERIALI'";
                        if (dvSerie_CT != null)
                        {
                            // A code is taken only when exactly one row matches; zero rows, or
                            // duplicate rows for the same code, leave it out.
                            if (dvSerie_CT.Count == 1)
                            {
                                // An existing key is never overwritten, so loading twice into the
                                // same instance keeps the first description. For example, if
                                // MATERIALI is already present from an earlier load, a different
                                // value from the database is ignored.
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    // A null Descrizione passes through ConnectDB.NZ with an
                                    // empty-string fallback before ToString.
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }


                        // The same filter, count and add pattern repeats for each remaining code;
                        // each literal must match the Codice_CT values that saveSerie_CT writes
                        // from the dictionary keys.
                        dvSerie_CT.RowFilter = "Codice_CT = 'ESTETICA'";
                        if (dvSerie_CT != null)
                        {
                            if (dvSerie_CT.Count == 1)
                            {
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }


                        dvSerie_CT.RowFilter = "Codice_CT = 'NORMATIVE'";
                        if (dvSerie_CT != null)
                        {
                            if (dvSerie_CT.Count == 1)
                            {
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }


                        dvSerie_CT.RowFilter = "Codice_CT = 'ISOLAMENTO_TERMICO'";
                        if (dvSerie_CT != null)
                        {
                            if (dvSerie_CT.Count == 1)
                            {
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }

                        dvSerie_CT.RowFilter = "Codice_CT = 'ISOLAMENTO_ACUSTICO'";
                        if (dvSerie_CT != null)
                        {
                            if (dvSerie_CT.Count == 1)
                            {
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }


                        dvSerie_CT.RowFilter = "Codice_CT = 'PERMEABILITA_ARIA'";
                        if (dvSerie_CT != null)
                        {
                            if (dvSerie_CT.Count == 1)
                            {
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }


                        dvSerie_CT.RowFilter = "Codice_CT = 'RESISTENZA_VENTO'";
                        if (dvSerie_CT != null)
                        {
                            if (dvSerie_CT.Count == 1)
                            {
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }


                        dvSerie_CT.RowFilter = "Codice_CT = 'TENUTA_ACQUA'";
                        if (dvSerie_CT != null)
                        {
                            if (dvSerie_CT.Count == 1)
                            {
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }


                        // SICUREZZA is the last of the nine codes, and these literals match the
                        // CARATTERISTICHE_TECNICHE member names one for one.
                        dvSerie_CT.RowFilter = "Codice_CT = 'SICUREZZA'";
                        if (dvSerie_CT != null)
                        {
                            if (dvSerie_CT.Count == 1)
                            {
                                if (!this.CaratteristicheTecniche.ContainsKey(dvSerie_CT[0]["Codice_CT"].ToString()))
                                {
                                    this.CaratteristicheTecniche.Add(dvSerie_CT[0]["Codice_CT"].ToString(), ConnectDB.NZ(dvSerie_CT[0]["Descrizione"], "").ToString());
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Replaces the stored characteristics for the series, report type and language with the
        /// dictionary contents: one delete first, then one insert per entry. Both statements take
        /// the series code from the CodSerie field, so that field must hold the intended code
        /// before the call.
        /// </summary>
        public void saveSerie_CT(string codSerie, int fKIdReportType, int idLanguageModel)
        {
            try
            {
                //procedura che mi salva dati della serie CT

                if (this.CaratteristicheTecniche != null)
                {
                    // The delete runs even when the dictionary is empty, so saving an empty
                    // dictionary removes all stored rows for the key.
                    switch (ConnectDB.DBAttivo)
                    {
                        case DBType.Access:
                            OleDbCommand SaveCmd_ACCESS = new OleDbCommand();
                            SaveCmd_ACCESS.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                            SaveCmd_ACCESS.CommandType = CommandType.Text;
                            SaveCmd_ACCESS.CommandTimeout = 2147483;

                            // Three positional parameters, added in WHERE order: code, language,
                            // report type.
                            SaveCmd_ACCESS.CommandText = "DELETE FROM `serie_ct` WHERE `CodSerie` = ? AND `IdLanguageModel` = ? AND `FKIdReportType` = ?";
                            SaveCmd_ACCESS.Parameters.Clear();
                            SaveCmd_ACCESS.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = CodSerie;
                            SaveCmd_ACCESS.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = idLanguageModel;
                            SaveCmd_ACCESS.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = fKIdReportType;
                            SaveCmd_ACCESS.ExecuteNonQuery();
                            break;

                        case DBType.MySQL:
                        case DBType.MSSQL:
                            // Connection handling is the same as in saveSerie: the shared
                            // connection is opened only when it is closed.
                            MySqlConnection connection = ConnectionRepository.mySqlConnection;
                            if (connection != null)
                            {
                                if (connection.State == ConnectionState.Closed) { connection.Open(); }
                            }
                            MySqlCommand SaveCmd_MySQL = new MySqlCommand();
                            SaveCmd_MySQL.Connection = connection;
                            SaveCmd_MySQL.CommandType = CommandType.Text;
                            SaveCmd_MySQL.CommandTimeout = 2147483;
                            // The same delete as the Access branch, with named parameters instead
                            // of positional ones.
                            SaveCmd_MySQL.CommandText = "DELETE FROM `serie_ct`  WHERE `CodSerie` = ?CodSerie AND `IdLanguageModel` = ?IdLanguageModel AND `FKIdReportType` = ?FKIdReportType";
                            SaveCmd_MySQL.Parameters.Add("?CodSerie", MySqlDbType.VarChar).Value = CodSerie;   
                            SaveCmd_MySQL.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = idLanguageModel;
                            SaveCmd_MySQL.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = fKIdReportType;
                            SaveCmd_MySQL.ExecuteNonQuery();
                            break;

                    }
                    
                    // Each entry is inserted separately inside its own try, so a failing insert is
                    // logged and the loop moves on to the next key. Rows already inserted stay in
                    // the table.
                    foreach (string myKey in this.CaratteristicheTecniche.Keys)
                    {

                        try
                        {
                            switch (ConnectDB.DBAttivo)
                            {
                                case DBType.Access:
                                    OleDbCommand SaveCmd3_ACCESS = new OleDbCommand();
                                    SaveCmd3_ACCESS.Connection = Connection_ACCESS.ConnectDB_ACCESS._OleDbConnection_ACCESS;
                                    SaveCmd3_ACCESS.CommandType = CommandType.Text;
                                    SaveCmd3_ACCESS.CommandTimeout = 2147483;

                                    SaveCmd3_ACCESS.CommandText = "INSERT INTO `serie_ct` (`CodSerie`, `Codice_CT`, `IdLanguageModel`, `Descrizione`, `FKIdReportType`) VALUES (?,?,?,?,?);";
                                    SaveCmd3_ACCESS.Parameters.Clear();
                                    SaveCmd3_ACCESS.Parameters.Add("?CodSerie", OleDbType.VarChar).Value = CodSerie;
                                    SaveCmd3_ACCESS.Parameters.Add("?Codice_CT", OleDbType.VarChar).Value = myKey;
                                    SaveCmd3_ACCESS.Parameters.Add("?IdLanguageModel", OleDbType.BigInt).Value = idLanguageModel;
                                    // Descrizione goes through ConnectDB.NZ with an empty-string
                                    // fallback, then ToString.
                                    SaveCmd3_ACCESS.Parameters.Add("?Descrizione", OleDbType.VarChar).Value = ConnectDB.NZ(this.CaratteristicheTecniche[myKey], "").ToString();
                                    SaveCmd3_ACCESS.Parameters.Add("?FKIdReportType", OleDbType.BigInt).Value = fKIdReportType;
                                    SaveCmd3_ACCESS.ExecuteNonQuery();
                                    break;

                                case DBType.MySQL:
                                case DBType.MSSQL:
                                    MySqlConnection connection = ConnectionRepository.mySqlConnection;
                                    if (connection != null)
                                    {
                                        if (connection.State == ConnectionState.Closed) { connection.Open(); }
                                    }
                                    MySqlCommand SaveCmd3_MySQL = new MySqlCommand();
                                    SaveCmd3_MySQL.Connection = connection;
                                    SaveCmd3_MySQL.CommandType = CommandType.Text;
                                    SaveCmd3_MySQL.CommandTimeout = 2147483;

                                    // Named MySQL parameters are matched by name, so adding
                                    // FKIdReportType before IdLanguageModel does not change which
                                    // value each placeholder gets.
                                    SaveCmd3_MySQL.CommandText = "INSERT INTO `serie_ct` (`CodSerie`, `Codice_CT`, `IdLanguageModel`, `Descrizione`, `FKIdReportType`) VALUES (?CodSerie,?Codice_CT,?IdLanguageModel,?Descrizione,?FKIdReportType);";
                                    SaveCmd3_MySQL.Parameters.Add("?CodSerie", MySqlDbType.VarChar).Value = CodSerie;
                                    SaveCmd3_MySQL.Parameters.Add("?Codice_CT", MySqlDbType.VarChar).Value = myKey;
                                    SaveCmd3_MySQL.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = fKIdReportType;
                                    SaveCmd3_MySQL.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = idLanguageModel;
                                    SaveCmd3_MySQL.Parameters.Add("?Descrizione", MySqlDbType.VarChar).Value = ConnectDB.NZ(this.CaratteristicheTecniche[myKey], "").ToString();
                                    SaveCmd3_MySQL.ExecuteNonQuery();
                                    break;

                            }                                
                        }
                        catch (Exception ex)
                        {
                            // Only this entry is skipped; a failure in the delete step is caught
                            // by the outer handler, which stops every insert.
                            FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
                        }

                    }

                }


            }
            catch (Exception ex)
            {
                // Logs failures of the delete or connection step without rethrowing, so the caller
                // gets no error.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }
    }
}
