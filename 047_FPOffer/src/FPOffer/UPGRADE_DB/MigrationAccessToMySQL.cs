/*
 * Copies report-layout data from the local Access database into MySQL, one table at a time.
 * importDatiFromDBAccessToDBMySql first calls getFPPRO_DB_SETTINGS, which finds the program's ini
 * file, reads the Access folder from it and stores the database path on ConnectDB_ACCESS. Only
 * then does it open the Access connection and read documentitestirtf, serie, serie_ct and
 * reportmodel, in that order. Each row is converted to typed values and handed to a matching
 * import_* method, which writes it through the shared MySQL connection from ConnectionRepository
 * and reports success as a bool. Failures are logged and summarised in the returned string rather
 * than thrown to the caller.
 */
using System;

using System.Data;
using System.Windows.Forms;
using FPOffer.INIUtility;
using FPOffer.Utility;
using FPOffer.Connection_ACCESS;
using FPOffer.ConnectionUtility;

using MySql.Data;
using MySql.Data.MySqlClient;


namespace FPOffer.UPGRADE_DB
{
    /// <summary>
    /// Motodo per la migrazione dei dati da MMDB su MySQL
    /// </summary>
    public class MigrationAccessToMySQL
    {

        /// <summary>
        /// Runs the whole migration and returns an error text or an empty string. The empty string
        /// comes back both when every row was written and when nothing ran, because the settings
        /// lookup or the Access connection failed, so the return value alone cannot tell those
        /// cases apart. When several rows fail, the text holds only the last failure's message,
        /// since each error assigns result instead of appending to it.
        /// </summary>
        public static String importDatiFromDBAccessToDBMySql()
        {
            // Stays empty unless some row fails; each failure overwrites it with a message that
            // begins with a line break and names the import_* step.
            string result = "";

            // Catches anything the per-row handlers do not, such as a failing read of a whole
            // table; it is logged and the remaining work stops, so tables after the failing one
            // are not migrated.
            try
            {
                // Must come first, because it sets the Access database path that the connection
                // opened on the next line relies on. When it returns false the method does nothing
                // more and returns the empty result.
                if (MigrationAccessToMySQL.getFPPRO_DB_SETTINGS())
                {
                    bool Is_OleDbConnection_ACCESS_OK = ConnectDB_ACCESS.Open_OleDbConnection_ACCESS();
                    // When the Access connection cannot be opened, no table is read and the
                    // returned text stays empty.
                    if (Is_OleDbConnection_ACCESS_OK)
                    {
                        #region documentitestirtf
                        DataTable tableDocumentiTestiRTF = new DataTable();
                        // The whole table is read into memory; the same third argument, true, is
                        // passed to RiempiTabella_ACCESS for every table here.
                        string SQLSELECT = "SELECT * FROM documentitestirtf";
                        tableDocumentiTestiRTF = ConnectDB_ACCESS.RiempiTabella_ACCESS(tableDocumentiTestiRTF, SQLSELECT, true);
                        // A null table or one with no rows is skipped silently, and the method
                        // moves on to serie.
                        if (tableDocumentiTestiRTF != null && tableDocumentiTestiRTF.Rows.Count > 0)
                        {
                            foreach (DataRow dr in tableDocumentiTestiRTF.Rows)
                            {
                                // Each row has its own try, so an exception on one row is logged
                                // and recorded in result while the remaining rows are still
                                // imported.
                                try
                                {

                                    // Columns are passed as text, and a DBNull column becomes an
                                    // empty string through ToString. import_documentitestirtf
                                    // returns false when the insert affected no rows or threw,
                                    // which marks the row as failed.
                                    if (!import_documentitestirtf(
                                        dr["IdPrev"].ToString(),
                                        dr["IdLanguageModel"].ToString(),
                                        dr["TestoInRtf"].ToString(),
                                        dr["TestoFiRtf"].ToString()
                                        ))
                                    {
                                        result = "\r\nERROR: restore import_documentitestirtf";
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Only exceptions from reading the row's columns land here,
                                    // for example an ArgumentException for a column name the table
                                    // lacks, because import_documentitestirtf catches its own
                                    // exceptions and reports them only as false.
                                    result = "\r\nERROR: restore import_documentitestirtf";
                                    // Only the exception text and stack trace are logged, not the
                                    // row's key values.
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                }
                            }
                        
                        }
                        #endregion documentitestirtf

                        #region serie
                        DataTable tableSerie = new DataTable();
                        SQLSELECT = "SELECT * FROM serie";
                        tableSerie = ConnectDB_ACCESS.RiempiTabella_ACCESS(tableSerie, SQLSELECT, true);
                        if (tableSerie != null && tableSerie.Rows.Count > 0)
                        {
                            foreach (DataRow dr in tableSerie.Rows)
                            {
                                try
                                {
                                    // serie rows mix three conversions: ids and texts stay
                                    // strings, the Stampa flags become bools, and the image and
                                    // height columns are cast to their .NET types.
                                    string CodSerie = dr["CodSerie"].ToString();
                                    string fKIdReportType = dr["fKIdReportType"].ToString();
                                    string fKIdReportStyle = dr["fKIdReportStyle"].ToString();
                                    string idLanguageModel = dr["idLanguageModel"].ToString();
                                    // The flag is true only when the column's text is exactly "1";
                                    // any other text, including the empty string from DBNull,
                                    // gives false. A stored 1 therefore gives true, and a stored 0
                                    // gives false.
                                    bool StampaRC = dr["StampaRC"].ToString().Equals("1") ? true : false;
                                    // The column is cast to byte[] only when ConnectDB.NZ returns
                                    // non-null for it; otherwise null is passed on. A non-null
                                    // value that is not a byte array throws InvalidCastException,
                                    // which the row's catch turns into an import_serie error.
                                    byte[] ImmagineSupRC = ConnectDB.NZ(dr["ImmagineSupRC"]) != null ? (byte[])dr["ImmagineSupRC"] : null;
                                    byte[] ImmagineInfRC = ConnectDB.NZ(dr["ImmagineInfRC"]) != null ? (byte[])dr["ImmagineInfRC"] : null;
                                    bool StampaST = dr["StampaST"].ToString().Equals("1") ? true : false;
                                    string TestRtfST = dr["TestRtfST"].ToString();
                                    byte[] ImmagineST = ConnectDB.NZ(dr["ImmagineST"]) != null ? (byte[])dr["ImmagineST"] : null;
                                    bool StampaCT = dr["StampaCT"].ToString().Equals("1") ? true : false;
                                    string STLayoutPage = dr["STLayoutPage"].ToString();
                                    byte[] ImmagineAP1 = ConnectDB.NZ(dr["ImmagineAP1"]) != null ? (byte[])dr["ImmagineAP1"] : null;
                                    bool StampaAP1 = dr["StampaAP1"].ToString().Equals("1") ? true : false;
                                    byte[] ImmagineAP2 = ConnectDB.NZ(dr["ImmagineAP2"]) != null ? (byte[])dr["ImmagineAP2"] : null;
                                    bool StampaAP2 = dr["StampaAP2"].ToString().Equals("1") ? true : false;
                                    byte[] ImmagineAP3 = ConnectDB.NZ(dr["ImmagineAP3"]) != null ? (byte[])dr["ImmagineAP3"] : null;
                                    bool StampaAP3 = dr["StampaAP3"].ToString().Equals("1") ? true : false;
                                    // The same pattern is used for a number: the boxed value is
                                    // unboxed as decimal, with 0 as the fallback. Unboxing needs
                                    // the stored type to be exactly decimal, so a double or int
                                    // column would throw and fail the row.
                                    decimal HeightImgST = ConnectDB.NZ(dr["HeightImgST"]) != null ? (decimal)dr["HeightImgST"] : 0;

                                    // import_serie writes with REPLACE, so on a repeated run a row
                                    // that clashes on a primary or unique key is overwritten
                                    // instead of added again.
                                    if (!import_serie(
                                        CodSerie,
                                        fKIdReportType,
                                        fKIdReportStyle,
                                        idLanguageModel,
                                        StampaRC,
                                        ImmagineSupRC,
                                        ImmagineInfRC,
                                        StampaST,
                                        TestRtfST,
                                        ImmagineST,
                                        StampaCT,
                                        STLayoutPage,
                                        ImmagineAP1,
                                        StampaAP1,
                                        ImmagineAP2,
                                        StampaAP2,
                                        ImmagineAP3,
                                        StampaAP3,
                                        HeightImgST
                                        ))
                                    {
                                        result = "\r\nERROR: restore import_serie";
                                    }
;

                                }
                                catch (Exception ex)
                                {
                                    // Exceptions here come from reading or casting the row above,
                                    // because import_serie catches its own exceptions and reports
                                    // them only as false.
                                    result = "\r\nERROR: restore import_serie";
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                }
                            }

                        }
                        #endregion serie

                        #region serie_CT
                        DataTable tableSerieCT = new DataTable();
                        SQLSELECT = "SELECT * FROM serie_ct";
                        tableDocumentiTestiRTF = ConnectDB_ACCESS.RiempiTabella_ACCESS(tableSerieCT, SQLSELECT, true);
                        if (tableSerieCT != null && tableSerieCT.Rows.Count > 0)
                        {
                            foreach (DataRow dr in tableSerieCT.Rows)
                            {
                                try
                                {
                                    // All five serie_ct values are read as text; DBNull becomes an
                                    // empty string.
                                    string CodSerie = dr["CodSerie"].ToString();
                                    string Codice_CT = dr["Codice_CT"].ToString();
                                    string fKIdReportType = dr["FKIdReportType"].ToString();
                                    string idLanguageModel = dr["idLanguageModel"].ToString();
                                    string descrizione = dr["Descrizione"].ToString();

                                    // import_serie_ct uses a plain INSERT with no delete
                                    // beforehand, unlike the other tables, so what a repeated run
                                    // does depends on the keys of the MySQL table.
                                    if (!import_serie_ct(
                                        CodSerie,
                                        Codice_CT,
                                        fKIdReportType,
                                        idLanguageModel,
                                        descrizione
                                        ))
                                    {
                                        result = "\r\nERROR: restore import_serie_ct";
                                    }

                                }
                                catch (Exception ex)
                                {
                                    result = "\r\nERROR: restore import_serie_ct";
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                }
                            }

                        }
                        #endregion serie_CT

                        #region reportmodel
                        DataTable tableReportmodel = new DataTable();
                        SQLSELECT = "SELECT * FROM reportmodel";
                        tableReportmodel = ConnectDB_ACCESS.RiempiTabella_ACCESS(tableReportmodel, SQLSELECT, true);
                        if (tableReportmodel != null && tableReportmodel.Rows.Count > 0)
                        {
                            foreach (DataRow dr in tableReportmodel.Rows)
                            {
                                try
                                {
                                    // reportmodel uses typed values throughout. Ints, doubles,
                                    // decimals and byte arrays are unboxed from the row, with zero
                                    // or null as the fallback when ConnectDB.NZ returns null. Each
                                    // unbox needs the column's stored type to match exactly;
                                    // otherwise the row throws and is reported.
                                    int IdReportModel = ConnectDB.NZ(dr["IdReportModel"]) != null ? (int)dr["IdReportModel"] : 0;
                                    int FKIdReportTypeModel = ConnectDB.NZ(dr["FKIdReportTypeModel"]) != null ? (int)dr["FKIdReportTypeModel"] : 0; ;
                                    int FKIdReportStyleModel = ConnectDB.NZ(dr["FKIdReportStyleModel"]) != null ? (int)dr["FKIdReportStyleModel"] : 0;
                                    int FKIdStyleCoverFront = ConnectDB.NZ(dr["FKIdStyleCoverFront"]) != null ? (int)dr["FKIdStyleCoverFront"] : 0;
                                    int FKIdStyleCoverBack = ConnectDB.NZ(dr["FKIdStyleCoverBack"]) != null ? (int)dr["FKIdStyleCoverBack"] : 0;
                                    int FKIdStylePage = ConnectDB.NZ(dr["FKIdStylePage"]) != null ? (int)dr["FKIdStylePage"] : 0;
                                    int IdLanguageModel = ConnectDB.NZ(dr["IdLanguageModel"]) != null ? (int)dr["IdLanguageModel"] : 0;
                                    byte[] LogoSCF = ConnectDB.NZ(dr["LogoSCF"]) != null ? (byte[])dr["LogoSCF"] : null;
                                    // Logo sizes and positions are unboxed as double, so a stored
                                    // 12.5 passes through unchanged and an empty column becomes 0.
                                    double LogoWidthSCF = ConnectDB.NZ(dr["LogoWidthSCF"]) != null ? (double)dr["LogoWidthSCF"] : 0;
                                    double LogoHeightSCF = ConnectDB.NZ(dr["LogoHeightSCF"]) != null ? (double)dr["LogoHeightSCF"] : 0;
                                    double LogoLocationXSCF = ConnectDB.NZ(dr["LogoLocationXSCF"]) != null ? (double)dr["LogoLocationXSCF"] : 0;
                                    double LogoLocationYSCF = ConnectDB.NZ(dr["LogoLocationYSCF"]) != null ? (double)dr["LogoLocationYSCF"] : 0;
                                    byte[] LogoSCB = ConnectDB.NZ(dr["LogoSCB"]) != null ? (byte[])dr["LogoSCB"] : null;
                                    double LogoWidthSCB = ConnectDB.NZ(dr["LogoWidthSCB"]) != null ? (double)dr["LogoWidthSCB"] : 0;
                                    double LogoHeightSCB = ConnectDB.NZ(dr["LogoHeightSCB"]) != null ? (double)dr["LogoHeightSCB"] : 0;
                                    double LogoLocationXSCB = ConnectDB.NZ(dr["LogoLocationXSCB"]) != null ? (double)dr["LogoLocationXSCB"] : 0;
                                    double LogoLocationYSCB = ConnectDB.NZ(dr["LogoLocationYSCB"]) != null ? (double)dr["LogoLocationYSCB"] : 0;
                                    byte[] LogoSP = ConnectDB.NZ(dr["LogoSP"]) != null ? (byte[])dr["LogoSP"] : null;
                                    double LogoWidthSP = ConnectDB.NZ(dr["LogoWidthSP"]) != null ? (double)dr["LogoWidthSP"] : 0;
                                    double LogoHeightSP = ConnectDB.NZ(dr["LogoHeightSP"]) != null ? (double)dr["LogoHeightSP"] : 0;
                                    double LogoLocationXSP = ConnectDB.NZ(dr["LogoLocationXSP"]) != null ? (double)dr["LogoLocationXSP"] : 0;
                                    double LogoLocationYSP = ConnectDB.NZ(dr["LogoLocationYSP"]) != null ? (double)dr["LogoLocationYSP"] : 0;
                                    // Title and RTF columns go through ToString, so DBNull reaches
                                    // MySQL as an empty string rather than as NULL.
                                    string TitleSCF = dr["TitleSCF"].ToString();
                                    string TitleSCB = dr["TitleSCB"].ToString();
                                    byte[] CompanyImage = ConnectDB.NZ(dr["CompanyImage"]) != null ? (byte[])dr["CompanyImage"] : null;
                                    string CompanyRTF = dr["CompanyRTF"].ToString();
                                    string DatiDittaRTF = dr["DatiDittaRTF"].ToString();
                                    string TestoInRTF = dr["TestoInRTF"].ToString();
                                    string TestoFiRTF = dr["TestoFiRTF"].ToString();
                                    string CondzioniGeneraliDiVenditaRTF = dr["CondzioniGeneraliDiVenditaRTF"].ToString();
                                    // As in serie, each flag is true only for the exact text "1".
                                    bool StampaTestoIn = dr["StampaTestoIn"].ToString().Equals("1") ? true : false;
                                    bool StampaTestoFi = dr["StampaTestoFi"].ToString().Equals("1") ? true : false;
                                    bool StampaCompany = dr["StampaCompany"].ToString().Equals("1") ? true : false;
                                    bool StampaCondizioniGeneraliDiVendita = dr["StampaCondizioniGeneraliDiVendita"].ToString().Equals("1") ? true : false;
                                    string FontModel = dr["FontModel"].ToString();
                                    string CompanyLayoutPage = dr["CompanyLayoutPage"].ToString();
                                    bool Fascicola = dr["Fascicola"].ToString().Equals("1") ? true : false;
                                    bool ShowLogoSCF = dr["ShowLogoSCF"].ToString().Equals("1") ? true : false;
                                    bool ShowLogoSCB = dr["ShowLogoSCB"].ToString().Equals("1") ? true : false;
                                    bool ShowLogoSP = dr["ShowLogoSP"].ToString().Equals("1") ? true : false;
                                    // Title sizes are read as decimal here but written as Int32
                                    // parameters by import_reportmodel.
                                    decimal TitleSizeSCF = ConnectDB.NZ(dr["TitleSizeSCF"]) != null ?(decimal)dr["TitleSizeSCF"] : 0;
                                    decimal TitleSizeSCB = ConnectDB.NZ(dr["TitleSizeSCB"]) != null ? (decimal)dr["TitleSizeSCB"] : 0;
                                    string TitleColorSCF = dr["TitleColorSCF"].ToString();
                                    string TitleColorSCB = dr["TitleColorSCB"].ToString();

                                    // import_reportmodel returns false when the write reported no
                                    // affected rows or threw; either case marks this row as
                                    // failed.
                                    if (!import_reportmodel(
                                        IdReportModel,
                                        FKIdReportTypeModel,
                                        FKIdReportStyleModel,
                                        FKIdStyleCoverFront,
                                        FKIdStyleCoverBack,
                                        FKIdStylePage,
                                        IdLanguageModel,
                                        LogoSCF,
                                        LogoWidthSCF,
                                        LogoHeightSCF,
                                        LogoLocationXSCF,
                                        LogoLocationYSCF,
                                        LogoSCB,
                                        LogoWidthSCB,
                                        LogoHeightSCB,
                                        LogoLocationXSCB,
                                        LogoLocationYSCB,
                                        LogoSP,
                                        LogoWidthSP,
                                        LogoHeightSP,
                                        LogoLocationXSP,
                                        LogoLocationYSP,
                                        TitleSCF,
                                        TitleSCB,
                                        CompanyImage,
                                        CompanyRTF,
                                        DatiDittaRTF,
                                        TestoInRTF,
                                        TestoFiRTF,
                                        CondzioniGeneraliDiVenditaRTF,
                                        StampaTestoIn,
                                        StampaTestoFi,
                                        StampaCompany,
                                        StampaCondizioniGeneraliDiVendita,
                                        FontModel,
                                        CompanyLayoutPage,
                                        Fascicola,
                                        ShowLogoSCF,
                                        ShowLogoSCB,
                                        ShowLogoSP,
                                        TitleSizeSCF,
                                        TitleSizeSCB,
                                        TitleColorSCF,
                                        TitleColorSCB
                                        ))
                                    {
                                        result = "\r\nERROR: restore import_reportmodel";
                                    }

                                }
                                catch (Exception ex)
                                {
                                    result = "\r\nERROR: restore import_reportmodel";
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                }
                            }

                        }
                        #endregion reportmodel


                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Logs any failure not caught per row and falls through to return whatever result
                // held at that point.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return result;
        }
        /// <summary>
        /// Locates the program's ini file and reads the Access folder from it. When the expected
        /// database file exists there, it stores the file's full path in
        /// ConnectDB_ACCESS._PATH_DB_ACCESS and returns true. It returns false, with nothing
        /// stored, when no ini file is found (after showing a message), when the folder or file is
        /// missing, or when anything throws.
        /// </summary>
        private static bool getFPPRO_DB_SETTINGS()
        {
            bool result = false;

            try
            {
                // Shown in a message box only when neither ini location exists.
                string errMsg = "Errore file FP_PRO.ini not found!!!";
                string iniPath = "";
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The per-user application-data folder is checked first. The Windows directory
                // from the windir variable is tried only when that file is absent, so the per-user
                // file wins when both exist.
                if (System.IO.File.Exists(appDataPath + @"\Dorralor\FP_PRO\FP_PRO.ini"))
                {
                    iniPath = appDataPath + @"\Dorralor\FP_PRO\FP_PRO.ini";
                }
                else
                {
                    string windir = Environment.GetEnvironmentVariable("windir");
                    if (System.IO.File.Exists(windir + @"\FP_PRO.ini"))
                    {
                        iniPath = windir + @"\FP_PRO.ini";
                    }
                }
                // The utility is built before the empty-path check, so it may receive an empty
                // path; in that case no value is read from it, because the method returns first.
                INIFileUtility iniFile = new INIFileUtility(iniPath);
                if (iniFile != null)
                {
                    if (iniPath.Equals(""))
                    {
                        Utility.Utility.msg(errMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return result;
                    }
                    // The MDB_PATH value from the SYSTEM section is trimmed and then joined to the
                    // subfolder by plain string concatenation, so it must end with a path
                    // separator. A value of C:\Data\ yields C:\Data\FP_OFFER\FpOfferDb.accdb,
                    // while C:\Data would yield C:\DataFP_OFFER. An empty or missing value makes
                    // both checks relative to the current directory.
                    string PATH_DB_ACCESS = iniFile.ReadValue("SYSTEM", "MDB_PATH", "").Trim();
                    if(System.IO.Directory.Exists(PATH_DB_ACCESS + @"FP_OFFER"))
                    {
                        if (System.IO.File.Exists(PATH_DB_ACCESS + @"FP_OFFER\FpOfferDb.accdb"))
                        {

                            // This static field is the method's only output besides the return
                            // value, and it is set only when both the folder and the file exist.
                            ConnectDB_ACCESS._PATH_DB_ACCESS = PATH_DB_ACCESS + @"FP_OFFER\FpOfferDb.accdb";
                            result = true;
                        }
                    }
                    
                }
                
            }

            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }
        #region import_*

        /// <summary>
        /// Copies one text row. It deletes any MySQL row with the same IdLanguageModel and IdPrev
        /// and then inserts the new one, so a repeated run leaves one row per pair. Returns true
        /// only when the insert reports at least one affected row; any exception is logged and
        /// gives false.
        /// </summary>
        private static bool import_documentitestirtf(string IdPrev, string IdLanguageModel, string TestoInRtf, string TestoFiRtf)
        {
            bool result = false;
            try
            {

                // The connection is shared by all import_* methods. It is opened here only if it
                // is closed and is not closed afterwards, so the next row reuses it. A connection
                // in any other state is used as it is.
                MySqlConnection ConnSQL = ConnectionRepository.mySqlConnection;
                if (ConnSQL != null && ConnSQL.State == System.Data.ConnectionState.Closed)
                {
                    ConnSQL.Open();
                }

                // The delete is built as text, with both values escaped by
                // MySqlHelper.EscapeString and wrapped in single quotes, and runs through
                // ConnectDB.runSQLCommand. It must run before the insert so the pair does not end
                // up with a second row.
                ConnectDB.runSQLCommand("Delete From documentitestirtf where IdLanguageModel = '" + MySqlHelper.EscapeString(IdLanguageModel) + "' And IdPrev = '" + MySqlHelper.EscapeString(IdPrev) + "'");

                MySqlCommand myCommand = new MySqlCommand();
                {
                    myCommand.Connection = ConnSQL;
                    myCommand.CommandType = CommandType.Text;
                    // The timeout is in seconds and set far above the default, so long writes are
                    // not cut off by a timeout.
                    myCommand.CommandTimeout = 2147483;
                    // The ?-prefixed names are the MySQL connector's parameter markers; each value
                    // below is bound by name, not by position.
                    myCommand.CommandText = "Insert Into documentitestirtf (IdPrev, IdLanguageModel, TestoInRtf, TestoFiRtf) VALUES (?IdPrev,?IdLanguageModel,?TestoInRTF,?TestoFiRTF);";
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add("?IdPrev", MySqlDbType.String).Value = IdPrev;
                    // IdLanguageModel arrives as text and is bound to an Int32 parameter, leaving
                    // the conversion to the connector.
                    myCommand.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = IdLanguageModel;
                    myCommand.Parameters.Add("?TestoInRTF", MySqlDbType.LongText).Value = TestoInRtf;
                    myCommand.Parameters.Add("?TestoFiRTF", MySqlDbType.LongText).Value = TestoFiRtf;

                    // ExecuteNonQuery returns the affected row count; a successful single-row
                    // insert reports 1, so any positive count means success.
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }
        /// <summary>
        /// Writes one serie row with REPLACE INTO. MySQL deletes any existing row that clashes on a
        /// primary or unique key and then inserts the new one, so the affected count is 1 for a new
        /// row and 2 for a replaced one; both count as success. Returns false on a zero count or on
        /// any exception, which is logged.
        /// </summary>
        private static bool import_serie(
            string CodSerie,
            string fKIdReportType,
            string fKIdReportStyle,
            string idLanguageModel,
            bool StampaRC,
            byte[] ImmagineSupRC,
            byte[] ImmagineInfRC,
            bool StampaST,
            string TestRtfST,
            byte[] ImmagineST,
            bool StampaCT,
            string STLayoutPage,
            byte[] ImmagineAP1,
            bool StampaAP1,
            byte[] ImmagineAP2,
            bool StampaAP2,
            byte[] ImmagineAP3,
            bool StampaAP3,
            decimal HeightImgST)
        {
            bool result = false;
            try
            {

                MySqlConnection ConnSQL = ConnectionRepository.mySqlConnection;
                if (ConnSQL != null && ConnSQL.State == System.Data.ConnectionState.Closed)
                {
                    ConnSQL.Open();
                }

                MySqlCommand myCommand = new MySqlCommand();
                {
                    myCommand.Connection = ConnSQL;
                    myCommand.CommandType = CommandType.Text;
                    myCommand.CommandTimeout = 2147483;
                    // The column list and the VALUES list must stay in the same order and count.
                    // The parameters below are matched by name, so the order of the Add calls does
                    // not matter.
                    myCommand.CommandText = "REPLACE INTO `Serie` (`CodSerie`, `FKIdReportType`, `FKIdReportStyle`, `IdLanguageModel`, `StampaRC`, `ImmagineSupRC`, `ImmagineInfRC`, `StampaST`, `TestRtfST`, `ImmagineST`, `StampaCT`, `STLayoutPage`, `ImmagineAP1`, `StampaAP1`, `ImmagineAP2`, `StampaAP2`, `ImmagineAP3`, `StampaAP3`, `HeightImgST`) " +
                        "VALUES (?CodSerie,?FKIdReportType,?FKIdReportStyle,?IdLanguageModel,?StampaRC,?ImmagineSupRC,?ImmagineInfRC,?StampaST,?TestRtfST,?ImmagineST,?StampaCT,?STLayoutPage,?ImmagineAP1,?StampaAP1,?ImmagineAP2,?StampaAP2,?ImmagineAP3,?StampaAP3,?HeightImgST);";
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add("?CodSerie", MySqlDbType.VarChar).Value = CodSerie;
                    myCommand.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = fKIdReportType;
                    myCommand.Parameters.Add("?FKIdReportStyle", MySqlDbType.Int32).Value = fKIdReportStyle;
                    myCommand.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = idLanguageModel;
                    // Bools are written as 1 or 0 through Int32 parameters, the reverse of the "1"
                    // test used when reading from Access.
                    myCommand.Parameters.Add("?StampaRC", MySqlDbType.Int32).Value = StampaRC ? 1 : 0;
                    // The image arrays may be null when the Access column was empty or
                    // ConnectDB.NZ returned null for it.
                    myCommand.Parameters.Add("?ImmagineSupRC", MySqlDbType.LongBlob).Value = ImmagineSupRC;
                    myCommand.Parameters.Add("?ImmagineInfRC", MySqlDbType.LongBlob).Value = ImmagineInfRC;
                    myCommand.Parameters.Add("?StampaST", MySqlDbType.Int32).Value = StampaST ? 1 : 0;
                    myCommand.Parameters.Add("?TestRtfST", MySqlDbType.LongText).Value = TestRtfST;
                    myCommand.Parameters.Add("?ImmagineST", MySqlDbType.LongBlob).Value = ImmagineST;
                    myCommand.Parameters.Add("?StampaCT", MySqlDbType.Int32).Value = StampaCT ? 1 : 0;
                    myCommand.Parameters.Add("?STLayoutPage", MySqlDbType.Text).Value = STLayoutPage;
                    myCommand.Parameters.Add("?ImmagineAP1", MySqlDbType.LongBlob).Value = ImmagineAP1;
                    myCommand.Parameters.Add("?StampaAP1", MySqlDbType.Int32).Value = StampaAP1 ? 1 : 0;
                    myCommand.Parameters.Add("?ImmagineAP2", MySqlDbType.LongBlob).Value = ImmagineAP2;
                    myCommand.Parameters.Add("?StampaAP2", MySqlDbType.Int32).Value = StampaAP2 ? 1 : 0;
                    myCommand.Parameters.Add("?ImmagineAP3", MySqlDbType.LongBlob).Value = ImmagineAP3;
                    myCommand.Parameters.Add("?StampaAP3", MySqlDbType.Int32).Value = StampaAP3 ? 1 : 0;
                    // The decimal height goes to a Double parameter; for example, 12.5m is sent as
                    // 12.5.
                    myCommand.Parameters.Add("?HeightImgST", MySqlDbType.Double).Value = HeightImgST;

                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }

        /// <summary>
        /// Inserts one serie_ct row with a plain INSERT, so unlike serie and reportmodel nothing
        /// existing is replaced or deleted first. Returns true only when the insert affected a row;
        /// exceptions are logged and give false.
        /// </summary>
        private static bool import_serie_ct(
            string CodSerie,
            string Codice_CT,
            string fKIdReportType,
            string idLanguageModel,
            string descrizione)
        {
            bool result = false;
            try
            {

                MySqlConnection ConnSQL = ConnectionRepository.mySqlConnection;
                if (ConnSQL != null && ConnSQL.State == System.Data.ConnectionState.Closed)
                {
                    ConnSQL.Open();
                }

                MySqlCommand myCommand = new MySqlCommand();
                {
                    myCommand.Connection = ConnSQL;
                    myCommand.CommandType = CommandType.Text;
                    myCommand.CommandTimeout = 2147483;
                    myCommand.CommandText = "INSERT INTO `serie_ct` (`CodSerie`, `Codice_CT`, `IdLanguageModel`, `Descrizione`, `FKIdReportType`)" +
                        " VALUES (?CodSerie,?Codice_CT,?IdLanguageModel,?Descrizione,?FKIdReportType);";

                    // All five values arrive as text; the two ids are bound to Int32 parameters
                    // and converted by the connector.
                    myCommand.Parameters.Add("?CodSerie", MySqlDbType.VarChar).Value = CodSerie;
                    myCommand.Parameters.Add("?Codice_CT", MySqlDbType.VarChar).Value = Codice_CT;
                    myCommand.Parameters.Add("?FKIdReportType", MySqlDbType.Int32).Value = fKIdReportType;
                    myCommand.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = idLanguageModel;
                    myCommand.Parameters.Add("?Descrizione", MySqlDbType.VarChar).Value = descrizione;

                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }
        /// <summary>
        /// Writes one reportmodel row with REPLACE INTO, like import_serie, so a row that clashes
        /// on a primary or unique key is replaced. Returns false when the write reports no affected
        /// rows or throws; the exception is logged.
        /// </summary>
        private static bool import_reportmodel(
            int IdReportModel,
            int FKIdReportTypeModel,
            int FKIdReportStyleModel,
            int FKIdStyleCoverFront,
            int FKIdStyleCoverBack,
            int FKIdStylePage,
            int IdLanguageModel,
            byte[] LogoSCF,
            double LogoWidthSCF,
            double LogoHeightSCF,
            double LogoLocationXSCF,
            double LogoLocationYSCF,
            byte[] LogoSCB,
            double LogoWidthSCB,
            double LogoHeightSCB,
            double LogoLocationXSCB,
            double LogoLocationYSCB,
            byte[] LogoSP,
            double LogoWidthSP,
            double LogoHeightSP,
            double LogoLocationXSP,
            double LogoLocationYSP,
            string TitleSCF,
            string TitleSCB,
            byte[] CompanyImage,
            string CompanyRTF,
            string DatiDittaRTF,
            string TestoInRTF,
            string TestoFiRTF,
            string CondzioniGeneraliDiVenditaRTF,
            bool StampaTestoIn,
            bool StampaTestoFi,
            bool StampaCompany,
            bool StampaCondizioniGeneraliDiVendita,
            string FontModel,
            string CompanyLayoutPage,
            bool Fascicola,
            bool ShowLogoSCF,
            bool ShowLogoSCB,
            bool ShowLogoSP,
            decimal TitleSizeSCF,
            decimal TitleSizeSCB,
            string TitleColorSCF,
            string TitleColorSCB
            )
        {
            bool result = false;
            try
            {

                MySqlConnection ConnSQL = ConnectionRepository.mySqlConnection;
                if (ConnSQL != null && ConnSQL.State == System.Data.ConnectionState.Closed)
                {
                    ConnSQL.Open();
                }

                MySqlCommand myCommand = new MySqlCommand();
                {
                    myCommand.Connection = ConnSQL;
                    myCommand.CommandType = CommandType.Text;
                    myCommand.CommandTimeout = 2147483;

                    // The 44 columns and 44 placeholders must stay in step. Adding a field means
                    // changing the column list, the VALUES list, the parameter list below, this
                    // method's signature, and the reading and call in
                    // importDatiFromDBAccessToDBMySql.
                    myCommand.CommandText = "REPLACE INTO `reportmodel` (`IdReportModel`, `FKIdReportTypeModel`, `FKIdReportStyleModel`, `FKIdStyleCoverFront`, `FKIdStyleCoverBack`, `FKIdStylePage`, `IdLanguageModel`, `LogoSCF`, `LogoWidthSCF`, `LogoHeightSCF`, `LogoLocationXSCF`, `LogoLocationYSCF`, `LogoSCB`, `LogoWidthSCB`, `LogoHeightSCB`, `LogoLocationXSCB`, `LogoLocationYSCB`, `LogoSP`, `LogoWidthSP`, `LogoHeightSP`, `LogoLocationXSP`, `LogoLocationYSP`, `TitleSCF`, `TitleSCB`, `CompanyImage`, `CompanyRTF`, `DatiDittaRTF`, `TestoInRTF`, `TestoFiRTF`, `CondzioniGeneraliDiVenditaRTF`, `StampaTestoIn`, `StampaTestoFi`, `StampaCompany`, `StampaCondizioniGeneraliDiVendita`, FontModel, CompanyLayoutPage, Fascicola,`ShowLogoSCF`, `ShowLogoSCB`, `ShowLogoSP`, `TitleSizeSCF`, `TitleSizeSCB`, `TitleColorSCF`, `TitleColorSCB`) " +
                        "VALUES (?IdReportModel,?FKIdReportTypeModel,?FKIdReportStyleModel,?FKIdStyleCoverFront,?FKIdStyleCoverBack,?FKIdStylePage,?IdLanguageModel,?LogoSCF,?LogoWidthSCF,?LogoHeightSCF,?LogoLocationXSCF,?LogoLocationYSCF,?LogoSCB,?LogoWidthSCB,?LogoHeightSCB,?LogoLocationXSCB,?LogoLocationYSCB,?LogoSP,?LogoWidthSP,?LogoHeightSP,?LogoLocationXSP,?LogoLocationYSP,?TitleSCF,?TitleSCB,?CompanyImage,?CompanyRTF,?DatiDittaRTF,?TestoInRTF,?TestoFiRTF,?CondzioniGeneraliDiVenditaRTF,?StampaTestoIn,?StampaTestoFi,?StampaCompany,?StampaCondizioniGeneraliDiVendita,?FontModel,?CompanyLayoutPage,?Fascicola,?ShowLogoSCF,?ShowLogoSCB,?ShowLogoSP,?TitleSizeSCF,?TitleSizeSCB,?TitleColorSCF,?TitleColorSCB);";

                    myCommand.Parameters.Clear();
                    // The integer ids were already unboxed as int by the caller, with 0 used when
                    // the Access column was empty, so an absent foreign key reaches MySQL as 0
                    // rather than NULL.
                    myCommand.Parameters.Add("?IdReportModel", MySqlDbType.Int32).Value = IdReportModel;
                    myCommand.Parameters.Add("?FKIdReportTypeModel", MySqlDbType.Int32).Value = FKIdReportTypeModel;
                    myCommand.Parameters.Add("?FKIdReportStyleModel", MySqlDbType.Int32).Value = FKIdReportStyleModel;
                    myCommand.Parameters.Add("?FKIdStyleCoverFront", MySqlDbType.Int32).Value = FKIdStyleCoverFront;
                    myCommand.Parameters.Add("?FKIdStyleCoverBack", MySqlDbType.Int32).Value = FKIdStyleCoverBack;
                    myCommand.Parameters.Add("?FKIdStylePage", MySqlDbType.Int32).Value = FKIdStylePage;
                    myCommand.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = IdLanguageModel;
                    myCommand.Parameters.Add("?LogoSCF", MySqlDbType.LongBlob).Value = LogoSCF;
                    myCommand.Parameters.Add("?LogoWidthSCF", MySqlDbType.Double).Value = LogoWidthSCF;
                    myCommand.Parameters.Add("?LogoHeightSCF", MySqlDbType.Double).Value = LogoHeightSCF;
                    myCommand.Parameters.Add("?LogoLocationXSCF", MySqlDbType.Double).Value = LogoLocationXSCF;
                    myCommand.Parameters.Add("?LogoLocationYSCF", MySqlDbType.Double).Value = LogoLocationYSCF;
                    myCommand.Parameters.Add("?LogoSCB", MySqlDbType.LongBlob).Value = LogoSCB;
                    myCommand.Parameters.Add("?LogoWidthSCB", MySqlDbType.Double).Value = LogoWidthSCB;
                    myCommand.Parameters.Add("?LogoHeightSCB", MySqlDbType.Double).Value = LogoHeightSCB;
                    myCommand.Parameters.Add("?LogoLocationXSCB", MySqlDbType.Double).Value = LogoLocationXSCB;
                    myCommand.Parameters.Add("?LogoLocationYSCB", MySqlDbType.Double).Value = LogoLocationYSCB;
                    myCommand.Parameters.Add("?LogoSP", MySqlDbType.LongBlob).Value = LogoSP;
                    myCommand.Parameters.Add("?LogoWidthSP", MySqlDbType.Double).Value = LogoWidthSP;
                    myCommand.Parameters.Add("?LogoHeightSP", MySqlDbType.Double).Value = LogoHeightSP;
                    myCommand.Parameters.Add("?LogoLocationXSP", MySqlDbType.Double).Value = LogoLocationXSP;
                    myCommand.Parameters.Add("?LogoLocationYSP", MySqlDbType.Double).Value = LogoLocationYSP;
                    myCommand.Parameters.Add("?TitleSCF", MySqlDbType.VarChar).Value = TitleSCF;
                    myCommand.Parameters.Add("?TitleSCB", MySqlDbType.VarChar).Value = TitleSCB;
                    myCommand.Parameters.Add("?CompanyImage", MySqlDbType.LongBlob).Value = CompanyImage;
                    myCommand.Parameters.Add("?CompanyRTF", MySqlDbType.LongText).Value = CompanyRTF;
                    myCommand.Parameters.Add("?DatiDittaRTF", MySqlDbType.LongText).Value = DatiDittaRTF;
                    myCommand.Parameters.Add("?TestoInRTF", MySqlDbType.LongText).Value = TestoInRTF;
                    myCommand.Parameters.Add("?TestoFiRTF", MySqlDbType.LongText).Value = TestoFiRTF;
                    myCommand.Parameters.Add("?CondzioniGeneraliDiVenditaRTF", MySqlDbType.LongText).Value = CondzioniGeneraliDiVenditaRTF;
                    myCommand.Parameters.Add("?StampaTestoIn", MySqlDbType.Int32).Value = StampaTestoIn ? 1 : 0;
                    myCommand.Parameters.Add("?StampaTestoFi", MySqlDbType.Int32).Value = StampaTestoFi ? 1 : 0;
                    myCommand.Parameters.Add("?StampaCompany", MySqlDbType.Int32).Value = StampaCompany ? 1 : 0;
                    myCommand.Parameters.Add("?StampaCondizioniGeneraliDiVendita", MySqlDbType.Int32).Value = StampaCondizioniGeneraliDiVendita ? 1 : 0;
                    myCommand.Parameters.Add("?FontModel", MySqlDbType.Text).Value = FontModel;
                    myCommand.Parameters.Add("?CompanyLayoutPage", MySqlDbType.Text).Value = CompanyLayoutPage;
                    myCommand.Parameters.Add("?Fascicola", MySqlDbType.Int32).Value = Fascicola ? 1 : 0;
                    myCommand.Parameters.Add("?ShowLogoSCF", MySqlDbType.Int32).Value = ShowLogoSCF ? 1 : 0;
                    myCommand.Parameters.Add("?ShowLogoSCB", MySqlDbType.Int32).Value = ShowLogoSCB ? 1 : 0;
                    myCommand.Parameters.Add("?ShowLogoSP", MySqlDbType.Int32).Value = ShowLogoSP ? 1 : 0;
                    // The title sizes are decimal in C# but bound to Int32 parameters, so the
                    // conversion to an integer is left to the connector.
                    myCommand.Parameters.Add("?TitleSizeSCF", MySqlDbType.Int32).Value = TitleSizeSCF;
                    myCommand.Parameters.Add("?TitleSizeSCB", MySqlDbType.Int32).Value = TitleSizeSCB;
                    myCommand.Parameters.Add("?TitleColorSCF", MySqlDbType.Text).Value = TitleColorSCF;
                    myCommand.Parameters.Add("?TitleColorSCB", MySqlDbType.Text).Value = TitleColorSCB;


                    myCommand.ExecuteNonQuery();
                    if (myCommand.ExecuteNonQuery() > 0)
                    {
                        result = true;
                    }
                }

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }
        #endregion

    }
}
