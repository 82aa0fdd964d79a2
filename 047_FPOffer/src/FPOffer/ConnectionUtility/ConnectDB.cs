/*
 * Runs SQL against whichever database DBAttivo selects: Access through OleDb, MySQL, or SQL
 * Server. Callers pass SQL text that runSQLCommand executes, that RiempiTabella_MSQL loads into a
 * DataTable, or that the DCount, DSum, DlookUp, DMax and DMin helpers build on top of
 * RiempiTabella_MSQL. Before running, the MySQL path rewrites bracketed names, IIF, NZ, True/False
 * and * wildcards with substring replacements. The SQL Server path instead sends the text through
 * the format* chain, which rewrites IF, IFNULL, CONCAT, CAST AS DATETIME, backticks and GROUP BY.
 * Statement execution reuses one static command and one transaction field per provider, and
 * runSQLCommand, RiempiTabella_MSQL and RiempiTabellaReport serialize on lockObj. A per-user copy
 * of a report Access file backs the report helpers, and BeginTransaction must come before commands
 * that should join a transaction.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FPOffer;
using FPOffer.Connection_ACCESS;
using FPOffer.Translator;
using FPOffer.Utility;
using BRISATO;
using MySql.Data.MySqlClient;
using System.IO;
using DevExpress.XtraEditors;

namespace FPOffer.ConnectionUtility
{
    /// <summary>
    /// All members are static, so the connections, shared command objects and transaction fields
    /// form one set for the whole process; the methods that use a shared command set its
    /// connection, text and transaction again each time before executing it.
    /// </summary>
    public class ConnectDB
    {
        /// <summary>
        /// Holds the message of the most recent exception caught by RiempiTabella_MSQL; it is
        /// overwritten on each failure and not cleared on success, so it only describes the last
        /// call that returned null.
        /// </summary>
        public static string MsgErrUpg = "";

        /// <summary>
        /// Monitor taken by the full runSQLCommand overload, RiempiTabellaReport and
        /// RiempiTabella_MSQL so that only one of them at a time reconfigures the shared commands
        /// and transaction fields; ExecuteSQLCommand and RunSQLCommandReportSupport do not take it.
        /// </summary>
        public static object lockObj = new Object();

        // serve per verificare prima di ogni save su db se la versione del db è quella accettata dal software.
        // se non è quella aggiorna prima il db-------------
        //--------------------------------------------------------------------------------
        public static string VersDBNecessario = "1.0.0.5/2";

        /// <summary>
        /// Creates an OleDb object for the Access path; null under Mono, which has no OleDb (its
        /// OleDb objects throw when created and again when finalized), so that the MySQL path
        /// still runs there.
        /// </summary>
        internal static T NewOleDb<T>(Func<T> create) where T : class
        {
            return Type.GetType("Mono.Runtime") != null ? null : create();
        }

        public static OleDbConnection FpPro_AccessConnection = NewOleDb(() => new OleDbConnection());
        public static MySqlConnection FpPro_MySqlConnection = new MySqlConnection();
        //------------------------------------------------------------------------------

        public static MySqlConnection mySqlConnection = new MySqlConnection();
        /// <summary>
        /// Access connection used by ExecuteSQLCommand, BeginTransaction and ACCESScloseconnection,
        /// whereas runSQLCommand opens ConnectionRepository.accessConnection; under Mono NewOleDb
        /// leaves it null, so those Access calls would throw NullReferenceException there.
        /// </summary>
        public static OleDbConnection accessConnection = NewOleDb(() => new OleDbConnection());

        /// <summary>
        /// Connection to the per-user copy of the report database built by GetPathDbAppoggio; its
        /// connection string stays empty until ReportAccessConnection_Open runs, and the report
        /// helpers test for that empty string to decide whether to call it.
        /// </summary>
        public static OleDbConnection ReportAccessConnection = NewOleDb(() => new OleDbConnection());

        // access commands--------------------------------------------------------
        private static OleDbCommand _oleDbCommand = NewOleDb(() => new OleDbCommand());
        /// <summary>
        /// One OleDb transaction reference shared by the main Access path and the report path:
        /// BeginTransaction and BeginTransactionReportSupport both overwrite it, and every OleDb
        /// command in this class attaches whatever it holds, so only one Access transaction can be
        /// tracked at a time.
        /// </summary>
        private static OleDbTransaction _oleDbTransaction;

        //MySql commands
        private static MySqlCommand _mySqlCommand = new MySqlCommand();

        /// <summary>
        /// Attached to the MySQL command in ExecuteSQLCommand and runSQLCommand and to the MySQL
        /// adapter; BeginTransaction does not set it and starts a MySQL transaction with a plain
        /// START TRANSACTION statement on the connection instead.
        /// </summary>
        private static MySqlTransaction _mySqlTransaction;

        /// <summary>
        /// Shared SQL Server command reused by the MSSQL branch of runSQLCommand.
        /// </summary>
        private static SqlCommand _sqlCommand = new SqlCommand();

        /// <summary>
        /// SQL Server transaction attached to that command and to the MSSQL adapter in
        /// RiempiTabella_MSQL; BeginTransaction has no MSSQL branch that would set it.
        /// </summary>
        private static SqlTransaction _sqlTransaction;

        /// <summary>
        /// Proprietà DBAttivo
        /// </summary>
        public static Connection.DBType DBAttivo
        {
            // Every provider branch in this class reads this value, so changing LastTypeDBActive
            // switches all later calls; a value other than Access, MySQL or MSSQL makes the
            // methods fall through to their defaults, such as "" from getData, false from
            // runSQLCommand and an unfilled table from RiempiTabella_MSQL.
            get { return ConnectionRepository._connectionList.LastTypeDBActive; }
            set { ConnectionRepository._connectionList.LastTypeDBActive = value; }
        }

        public delegate void myScriviLog(string aString, int anInteger);

        public enum WaitProgressBar
        {
            Attiva,
            Non_Attiva
        }

        /// <summary>
        /// When false, runSQLCommand and RiempiTabella_MSQL show no message boxes; in
        /// RiempiTabella_MSQL it also skips the wait-form, adapter and connection cleanup in the
        /// catch blocks, while logging and MsgErrUpg still happen.
        /// </summary>
        private static bool _showErrorMessage = true;

        public static bool ShowErrorMessage
        {
            get { return _showErrorMessage; }
            set { _showErrorMessage = value; }
        }

        /// <summary>
        /// remplaces all instances of specified String
        /// wich are not contained inside an string value (#"..."#)
        /// </summary>
        /// <param name="original"></param>
        /// <param name="pattern"></param>
        /// <param name="replacement"></param>
        /// <param name="comparisonType"></param>
        public static string Replace(string original, string pattern, string replacement, StringComparison comparisonType)
        {
            // Scans for each occurrence of pattern with the given comparison and copies the text
            // between matches followed by the replacement, so every occurrence in the string is
            // replaced, including text inside quoted literals and parts of longer words. Example:
            // Replace("a[b]", "[", "`", ...) gives "a`b]". A null original returns null and an
            // empty pattern returns the input unchanged.
            if (original == null)
            {
                return null;
            }

            if (String.IsNullOrEmpty(pattern))
            {
                return original;
            }

            int lenPattern = pattern.Length;
            int idxPattern = -1;
            int idxLast = 0;

            StringBuilder result = new StringBuilder();

            while (true)
            {
                // The next search starts one character after the previous match position, while
                // idxLast marks where the next not-yet-copied segment begins.
                idxPattern = original.IndexOf(pattern, idxPattern + 1, comparisonType);
                if (idxPattern < 0)
                {
                    // No more matches: copy the tail from idxLast to the end and stop.
                    result.Append(original, idxLast, original.Length - idxLast);
                    break;
                }

                // Search current String before next pattern

                result.Append(original, idxLast, idxPattern - idxLast);
                result.Append(replacement);
                // Skip past the matched text so that it is not copied into the result.
                idxLast = idxPattern + lenPattern;
            }

            return result.ToString();
        }

        public static string DAP()
        {
            // Returns a one-character string holding the double-quote character, code 34, for
            // building quoted literals.
            return Convert.ToChar(34).ToString();
        }

        public static string chr(int asciCode)
        {
            // Converts a UTF-16 code to a one-character string; codes outside 0..65535 make
            // Convert.ToChar throw OverflowException. chr(92) is the backslash used by NO_Slash.
            return Convert.ToChar(asciCode).ToString();
        }

        public static String numForSQL(Object value)
        {
            // Delegates through ToString to the string overload, so a null value throws
            // NullReferenceException here.
            return numForSQL(value.ToString());
        }

        public static String numForSQL(String value)
        {
            // Turns a displayed amount into a SQL numeric literal: the euro sign is dropped and
            // the text trimmed, and if a comma is present it is taken as the decimal separator, so
            // dots are removed and the comma becomes a dot. Example: "€ 1.234,50" becomes
            // "1234.50", "1234.50" stays as it is, and an empty or blank value becomes "0".
            if (!(value.IndexOf("€") == -1))
            {
                value = value.Replace("€", "");
            }
            value = value.Trim();
            if (!(value.Equals("")))
            {
                if (!(value.IndexOf(",") == -1))
                {
                    value = value.Replace(".", "");
                    value = value.Replace(",", ".");
                }
                return value;
            }
            else
            {
                return "0";
            }
        }

        public static String normalizzaNumero(int num)
        {
            // Left-pads with one zero when the decimal text is a single character, for month and
            // day parts: 7 gives "07" and 12 gives "12"; -5 already has two characters and comes
            // back as "-5".
            if ((num.ToString().Length) == 1)
            {
                return "0" + num.ToString();
            }
            else
            {
                return num.ToString();
            }
        }

        public static String formattaLongText(string s)
        {
            string enc = "";
            try
            {
                // Round-trips the text through ASCII, where every non-ASCII character becomes '?',
                // the replacement character of Encoding.ASCII.
                Encoding ascii = Encoding.ASCII;
                Encoding utf8 = Encoding.UTF8;
                byte[] bytes = utf8.GetBytes(s);
                byte[] asciiBytes = Encoding.Convert(utf8, ascii, bytes);
                enc = utf8.GetString(asciiBytes);
            }
            catch (Exception ex)
            {
            }

            // The ASCII version is returned unless it contains three '?' in a row, in which case
            // the original is kept, so "città" comes back as "citt?"; if the conversion threw, for
            // example on null input, enc is still empty and the empty string is returned.
            if (enc.IndexOf("???") > -1)
            {
                return s;
            }
            else
            {
                return enc;
            }
        }

        /// <summary>
        /// Date-only form of the DateTime overload.
        /// </summary>
        public static String getData(DateTime data)
        {
            return getData(data, false);
        }

        public static String getData(DateTime data, Boolean WithHour)
        {
            try
            {
                // DateTime.MinValue marks a missing date and yields the unquoted keyword NULL for
                // direct insertion into SQL text.
                if (data == DateTime.MinValue)
                    return "NULL";
                // MySQL form: a quoted year-month-day literal with month and day zero-padded; with
                // WithHour the time is appended as hour:minute:second without padding, so 9:05:03
                // is written 9:5:3.
                if (DBAttivo == Connection.DBType.MySQL)
                {
                    if (WithHour)
                    {
                        return "'" + data.Year + "-" + normalizzaNumero(data.Month) + "-" + normalizzaNumero(data.Day) + " " + (data.Hour) + ":" + (data.Minute) + ":" + (data.Second) + "'";
                    }
                    else
                    {
                        return "'" + data.Year + "-" + normalizzaNumero(data.Month) + "-" + normalizzaNumero(data.Day) + "'";
                    }
                }
                else if (DBAttivo == Connection.DBType.Access)
                {
                    // Access form: a #month/day/year# literal; with WithHour, two spaces and an
                    // unpadded hour.minute.second time separated by dots are placed before the
                    // closing #.
                    if (WithHour)
                    {
                        return "#" + normalizzaNumero(data.Month) + "/" + normalizzaNumero(data.Day) + "/" + (data.Year) + "  " + data.Hour + "." + (data.Minute) + "." + data.Second + "#";
                    }
                    else
                    {
                        return "#" + normalizzaNumero(data.Month) + "/" + normalizzaNumero(data.Day) + "/" + (data.Year) + "#";
                    }
                }
            }
            catch (Exception ex)
            {
                // data null oppure convertitore data non riconosciuto es: Mysql Outlook...
                Console.WriteLine(ex.Message);
                // Any exception while formatting produces the text Null.
                return "Null";
            }
            // Reached when DBAttivo is neither MySQL nor Access, for example MSSQL: no literal is
            // produced and the caller gets an empty string.
            return "";
        }

        public static String getData(String data)
        {
            return getData(data, false);
        }

        public static String getData(String data, Boolean WithHour)
        {
            try
            {
                // Unlike the DateTime overload there is no MinValue check; the text is parsed with
                // DateTime.Parse under the current culture, and unparsable or null input is caught
                // below and gives "Null". The output formats match the DateTime overload.
                DateTime date = DateTime.Parse(data);
                if (DBAttivo == Connection.DBType.MySQL)
                {
                    if (WithHour)
                    {
                        return "'" + date.Year + "-" + normalizzaNumero(date.Month) + "-" + normalizzaNumero(date.Day) + " " + (date.Hour) + ":" + (date.Minute) + ":" + (date.Second) + "'";
                    }
                    else
                    {
                        return "'" + date.Year + "-" + normalizzaNumero(date.Month) + "-" + normalizzaNumero(date.Day) + "'";
                    }
                }
                else if (DBAttivo == Connection.DBType.Access)
                {
                    if (WithHour)
                    {
                        return "#" + normalizzaNumero(date.Month) + "/" + normalizzaNumero(date.Day) + "/" + (date.Year) + "  " + date.Hour + "." + (date.Minute) + "." + date.Second + "#";
                    }
                    else
                    {
                        return "#" + normalizzaNumero(date.Month) + "/" + normalizzaNumero(date.Day) + "/" + (date.Year) + "#";
                    }
                }
            }
            catch (Exception ex)
            {
                // data null oppure convertitore data non riconosciuto es: Mysql Outlook...
                Console.WriteLine(ex.Message);
                return "Null";
            }
            return "";
        }

        public static String SaveBlobField(byte[] CampoFigura)
        {
            // Builds a hexadecimal literal: "0x" followed by two lowercase hex digits per byte, so
            // { 0x0A, 0xFF } gives "0x0aff" and an empty array gives "0x"; a null array throws on
            // the Length access.
            StringBuilder hex = new StringBuilder(CampoFigura.Length + 2);
            hex.Append("0x");
            foreach (byte b in CampoFigura)
                hex.Append(string.Format("{0:x2}", b));
            string result = hex.ToString();
            return result;
        }

        /// <summary>
        /// Resituisce l'ultimo id inserito nel database
        /// </summary>
        /// <param name="TableName">Nome della tabella dove effettuare l'insert</param>
        /// <param name="ColumnName">Nome della colone da prendere il max</param>
        /// <returns>Restituisce un Long con l'id </returns>
        public static long GetLastId_Insert(String TableName, String ColumnName)
        {
            // Reads MAX of the column through RiempiTabella_MSQL, which converts the bracket
            // quoting for the active server; with Access active that method runs no query and
            // returns an empty table, so the result is 0.
            Int64 MaxID = 0;
            System.Data.DataTable tabTemp = new System.Data.DataTable();
            tabTemp = RiempiTabella_MSQL(tabTemp, "select max([" + ColumnName + "]) as lastID from [" + TableName + "]", true);

            // A failed query makes RiempiTabella_MSQL return null, which is reported as 0 just
            // like an empty result.
            if (tabTemp != null)
            {
                if (tabTemp.Rows.Count > 0)
                {
                    // On a source with no rows MAX still returns one row holding DBNull, whose
                    // ToString is empty, so Int64.Parse throws FormatException, which is not
                    // caught here.
                    MaxID = Int64.Parse(tabTemp.Rows[0]["lastID"].ToString());
                }
                else
                {
                    MaxID = 0;
                }
            }
            else
            {
                MaxID = 0;
            }

            return MaxID;
        }

        /// <summary>
        /// Esegue un comando SQl non effettua alcun controllo di errore utilizzare runSQLCommand
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns></returns>
        public static long ExecuteSQLCommand(String sqlCommand)
        {
            // Returns the scalar result, or 0 when DBAttivo is neither Access nor MySQL or when a
            // provider error was shown. It uses this class's accessConnection and mySqlConnection
            // fields, not the ConnectionRepository connections used by runSQLCommand, and takes no
            // lock.
            long id = 0;
            if (DBAttivo == Connection.DBType.Access)
            {
                // si connette al database access
                try
                {
                    if (accessConnection.State == System.Data.ConnectionState.Closed)
                    {
                        // se la connessione è chiusa la apre
                        accessConnection.Open();
                    }

                    //the command type is text
                    _oleDbCommand.CommandType = System.Data.CommandType.Text;
                    //the connection used is the accessconnection

                    _oleDbCommand.Connection = accessConnection;

                    //the command text to execute

                    _oleDbCommand.CommandText = sqlCommand;
                    _oleDbCommand.Transaction = _oleDbTransaction;

                    // The unboxing cast needs the first column of the first row to be a boxed
                    // Int64; a null result or any other type throws NullReferenceException or
                    // InvalidCastException, which the OleDbException handler does not catch.
                    id = (Int64)_oleDbCommand.ExecuteScalar();
                }
                catch (OleDbException ex)
                {
                    // ci sono stati errori della sintassi del database sql
                    Utility.Utility.msg("run ACCESS command - " + sqlCommand + " - Error description: " + ex.Message, Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                }
            }
            else if (DBAttivo == Connection.DBType.MySQL)
            {
                try
                {
                    // An empty connection string triggers MYSQLopenconnection, whose false result
                    // on failure is not checked here; the command then runs on the connection as
                    // it stands.
                    if (mySqlConnection.ConnectionString == "")
                        MYSQLopenconnection();
                    // These are ordinal, case-sensitive String.Replace calls, unlike the
                    // case-insensitive Replace used by runSQLCommand: only upper-case IIF and NZ(
                    // and lower-case nz( are rewritten, to IF and IFNULL(.
                    sqlCommand = sqlCommand.Replace("IIF".ToUpper(), "IF".ToUpper());
                    sqlCommand = sqlCommand.Replace("Nz(".ToUpper(), "Ifnull(".ToUpper());
                    sqlCommand = sqlCommand.Replace("nz(", "Ifnull(".ToUpper());
                    // Bracketed identifiers become backtick identifiers, and a comparison with -1,
                    // the Access value of True, becomes a comparison with 1.
                    sqlCommand = sqlCommand.Replace("[", "`");
                    sqlCommand = sqlCommand.Replace("]", "`");
                    sqlCommand = sqlCommand.Replace("=-1", "=1");
                    sqlCommand = sqlCommand.Replace("= -1", "=1");

                    _mySqlCommand.CommandType = System.Data.CommandType.Text;

                    _mySqlCommand.Connection = mySqlConnection;
                    _mySqlCommand.CommandText = sqlCommand;
                    _mySqlCommand.Transaction = _mySqlTransaction;

                    id = (Int64)_mySqlCommand.ExecuteScalar();
                }
                catch (MySqlException ex)
                {
                    Utility.Utility.msg("run MYSQL command - " + sqlCommand + " - Error description: " + ex.Message, Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                }
            } // END Mysql
            // Stays 0 when a provider error was shown.
            return id;
        }

        public static int asc(string caracter)
        {
            // Char.Parse needs exactly one character; an empty, longer or null string throws. "A"
            // gives 65.
            char c = Char.Parse(caracter);
            return (int)c;
        }

        /// <summary>
        /// Convverte un valore booleano in un valore long
        /// </summary>
        /// <param name="boolValue"></param>
        /// <returns></returns>
        public static Int32 convertBoolToTinyInt(bool boolValue)
        {
            if (boolValue == false)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Apre la connessione mysql se è chiusa
        /// </summary>
        /// <returns></returns>
        public static Boolean MYSQLopenconnection()
        {
            // Opens mySqlConnection only from the Closed state and returns true for any other
            // state without opening; every exception from Open, such as one caused by an empty or
            // wrong connection string, is swallowed and reported as false.
            try
            {
                // se la connessione è chiusa la apre
                if (mySqlConnection.State == System.Data.ConnectionState.Closed)
                {
                    mySqlConnection.Open();
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Esegue il comando passato, non effettua nessun ritorno di dati come i cammpi update, cancelete, ecc..
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <returns></returns>
        public static Boolean runSQLCommand(String sqlCommand)
        {
            // Non-throwing form: errors are shown when ShowErrorMessage is on, logged, and
            // returned as false.
            return runSQLCommand(sqlCommand, false);
        }

        /// <summary>
        /// Esegue un comando SQL senza restituzioni
        /// </summary>
        /// <param name="sqlCommand"></param>
        /// <param name="ThrowExceptionOnError"></param>
        /// <returns></returns>
        public static Boolean runSQLCommand(String sqlCommand, Boolean ThrowExceptionOnError)
        {
            // Passes an empty caller name, so the log detail starts directly with the SQL text.
            return runSQLCommand(sqlCommand, ThrowExceptionOnError, "");
        }

        /// <summary>
        /// Esegue il comanod sql passato
        /// </summary>
        /// <param name="sqlCommand">Comando Sql da eseguire</param>
        /// <param name="ThrowExceptionOnError">Se avvengono errori durante la query, si vuole gestire un eccezione?</param>
        /// <param name="MetodoChiamante">Deve essere passato il nome del metodo chiamante per la stampa dell'identificativo del log</param>
        /// <returns>Restituisce true se la query è andata a buon fine altrimenti false</returns>
        public static Boolean runSQLCommand(String sqlCommand, Boolean ThrowExceptionOnError, String MetodoChiamante)
        {
            long LastID_Inserted;
            // The inserted id is discarded; callers that need it after an INSERT on MySQL use the
            // out overload.
            return runSQLCommand(sqlCommand, ThrowExceptionOnError, MetodoChiamante, out LastID_Inserted);
        }

        /// <summary>
        /// Esegue il comanod sql passato
        /// </summary>
        /// <param name="sqlCommand">Comando Sql da eseguire</param>
        /// <param name="ThrowExceptionOnError">Se avvengono errori durante la query, si vuole gestire un eccezione?</param>
        /// <param name="MetodoChiamante">Deve essere passato il nome del metodo chiamante per la stampa dell'identificativo del log</param>
        /// <returns>Restituisce true se la query è andata a buon fine altrimenti false</returns>
        public static Boolean runSQLCommand(String sqlCommand, Boolean ThrowExceptionOnError, String MetodoChiamante, out long LastID_Inserted)
        {
            // Held for the whole call so that RiempiTabella_MSQL or RiempiTabellaReport on another
            // thread cannot reconfigure the shared command, transaction and connection objects in
            // the middle of a statement.
            lock (lockObj)
            {
                // err keeps the message that is rethrown as a plain Exception when
                // ThrowExceptionOnError is set; LastID_Inserted stays -1 unless a MySQL command
                // succeeds.
                String err = "";
                Boolean retTmp = false;
                String identificativoErrore = "";
                //inizializzo l'id
                LastID_Inserted = -1;
                //Attribuisco il nome del metodo chiamante all'identificativo del log
                if (!MetodoChiamante.Equals(""))
                {
                    // A non-empty caller name becomes the first line of the log detail, followed
                    // by the SQL text.
                    identificativoErrore = identificativoErrore + MetodoChiamante + "\r\n";
                }
                // Access branch: runs on ConnectionRepository.accessConnection with the shared
                // _oleDbCommand, after the text has gone through
                // ConnectDB_ACCESS.ReplaceTrueKeywords.
                if (DBAttivo == Connection.DBType.Access)
                {
                    // si connette al database access
                    try
                    {
                        if (ConnectionRepository.accessConnection.State == System.Data.ConnectionState.Closed)
                        {
                            // se la connessione è chiusa la apre
                            ConnectionRepository.accessConnection.Open();
                        }
                        sqlCommand = Connection_ACCESS.ConnectDB_ACCESS.ReplaceTrueKeywords(sqlCommand);
                        //pulisco la collection dei parametri del comando
                        _oleDbCommand.Parameters.Clear();
                        //the command type is text
                        _oleDbCommand.CommandType = System.Data.CommandType.Text;
                        //the connection used is the accessconnection
                        //connection used by the command : access
                        _oleDbCommand.Connection = ConnectionRepository.accessConnection;
                        //the command text to execute

                        _oleDbCommand.CommandText = sqlCommand;
                        // If BeginTransaction stored a transaction, the command must carry it,
                        // because OleDb refuses to execute a command on a connection with a
                        // pending local transaction unless the command is enlisted in it.
                        _oleDbCommand.Transaction = _oleDbTransaction;
                        //the command has being exectuted without select
                        _oleDbCommand.ExecuteNonQuery();
                        // Successful Access statements are logged at INFO level with the full SQL
                        // text; the MySQL and MSSQL branches log only failures.
                        FPDLogError.writeLogMessage("Query eseguita correttamente", identificativoErrore + "Comando sql eseguito : " + sqlCommand, Log.LogMsgType.INFO);

                        //the command has being exectued
                        retTmp = true;
                    }
                    catch (OleDbException ex)
                    {
                        // Only OleDbException is caught, so any other exception reaches the caller
                        // whatever ThrowExceptionOnError says; the message box appears only when
                        // no exception was requested and ShowErrorMessage is true.
                        if (!ThrowExceptionOnError)
                        {
                            // ci sono stati errori della sintassi del database sql
                            if (_showErrorMessage)
                            {
                                Utility.Utility.msg("run MYSQL command - " + sqlCommand + " - Error description: " + ex.Message, Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                            }
                        }
                        err = ex.Message;
                        FPDLogError.writeLogMessage("Errore di tipo : " + ex.Message, identificativoErrore + "Comando sql eseguito : " + sqlCommand, Log.LogMsgType.ERROR);
                    }
                    //------------------------------------------------------
                    //------------------------------------------------------
                    if (retTmp == false)
                    {
                        // The error is rethrown as a new Exception carrying only the message text,
                        // so callers cannot catch the provider's exception type.
                        if (ThrowExceptionOnError)
                        {
                            throw new Exception(err);
                        }
                        else
                        {
                            return retTmp;
                        }
                    }
                    else
                    {
                        return retTmp;
                    }
                }
                else if (DBAttivo == Connection.DBType.MySQL)
                {
                    // MySQL branch: the SQL is rewritten with the case-insensitive Replace, run on
                    // ConnectionRepository.mySqlConnection, and success returns true straight from
                    // the try block together with the inserted id.
                    try
                    {
                        if (ConnectionRepository.mySqlConnection.State == System.Data.ConnectionState.Closed)
                        {
                            // se la connessione è chiusa la apre
                            ConnectionRepository.mySqlConnection.Open();
                        }
                        // formatto il comando per mysql
                        Boolean replaceNumeric = true;
                        if (sqlCommand.IndexOf("Create Table", StringComparison.InvariantCultureIgnoreCase) > -1)
                        {
                            replaceNumeric = false;
                        }
                        else if (sqlCommand.IndexOf("Alter Table", StringComparison.InvariantCultureIgnoreCase) > -1)
                        {
                            replaceNumeric = false;
                        }
                        // Bracket-quoted names become backtick-quoted, and equality with -1
                        // followed by a space or a comma becomes equality with 1.
                        sqlCommand = Replace(sqlCommand, "[", "`", StringComparison.CurrentCultureIgnoreCase);
                        sqlCommand = Replace(sqlCommand, "]", "`", StringComparison.CurrentCultureIgnoreCase);
                        sqlCommand = Replace(sqlCommand, "=-1 ", "=1", StringComparison.CurrentCultureIgnoreCase);
                        sqlCommand = Replace(sqlCommand, "= -1 ", "=1", StringComparison.CurrentCultureIgnoreCase);
                        sqlCommand = Replace(sqlCommand, "=-1,", "=1,", StringComparison.CurrentCultureIgnoreCase);
                        sqlCommand = Replace(sqlCommand, "= -1,", "=1,", StringComparison.CurrentCultureIgnoreCase);
                        // True and False in any letter case are replaced by 1 and 0 wherever they
                        // appear, literals and longer identifiers included, because Replace
                        // matches plain substrings.
                        sqlCommand = Replace(sqlCommand, "False", "0", StringComparison.CurrentCultureIgnoreCase);
                        sqlCommand = Replace(sqlCommand, "True", "1", StringComparison.CurrentCultureIgnoreCase);
                        // Access-style DELETE * FROM becomes DELETE FROM, the form MySQL accepts.
                        sqlCommand = Replace(sqlCommand, "Delete *", "Delete ", StringComparison.CurrentCultureIgnoreCase);

                        _mySqlCommand.CommandType = System.Data.CommandType.Text;
                        //connection used by the command : mysql
                        _mySqlCommand.Connection = ConnectionRepository.mySqlConnection;

                        //the command text to execute
                        _mySqlCommand.CommandText = sqlCommand;
                        _mySqlCommand.Transaction = _mySqlTransaction;
                        // CommandTimeout is in seconds, so 60000 lets a statement run for about
                        // 16.7 hours before the client times out.
                        _mySqlCommand.CommandTimeout = 60000;
                        //the command has being exectuted without select
                        _mySqlCommand.ExecuteNonQuery();
                        // LastInsertedId is the auto-increment id produced by this statement and
                        // is what the out parameter returns.
                        LastID_Inserted = _mySqlCommand.LastInsertedId;
                        return true;
                    }
                    catch (MySqlException ex)
                    {
                        if (!ThrowExceptionOnError)
                        {
                            // ci sono stati errori della sintassi del database sql
                            if (_showErrorMessage)
                            {
                                Utility.Utility.msg("run MYSQL command - " + sqlCommand + " - Error description: " + ex.Message, Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                            }
                        }
                        // The server error number is appended after the §ErrNum: marker so that a
                        // caller catching the rethrown Exception can recover it from the message
                        // text.
                        err = ex.Message + "§ErrNum:" + ex.Number;
                        FPDLogError.writeLogMessage(ex.Message, "run MYSQL command - " + sqlCommand, Log.LogMsgType.ERROR);
                    }
                    //------------------------------------------------------
                    //------------------------------------------------------
                    if (retTmp == false)
                    {
                        if (ThrowExceptionOnError)
                        {
                            throw new Exception(err);
                        }
                        else
                        {
                            return retTmp;
                        }
                    }
                    else
                    {
                        return retTmp;
                    }
                } // END Mysql
                else if (DBAttivo == Connection.DBType.MSSQL)
                {
                    // SQL Server branch: the text goes through formatQueryForMsAccess and runs on
                    // ConnectionRepository.sqlServerConection with the same 60000-second timeout
                    // and error handling as MySQL; no inserted id is reported.
                    try
                    {
                        if (ConnectionRepository.sqlServerConection.State == System.Data.ConnectionState.Closed)
                        {
                            // se la connessione è chiusa la apre
                            ConnectionRepository.sqlServerConection.Open();
                        }
                        Boolean replaceNumeric = true;
                        if (sqlCommand.IndexOf("Create Table", StringComparison.InvariantCultureIgnoreCase) > -1)
                        {
                            replaceNumeric = false;
                        }
                        else if (sqlCommand.IndexOf("Alter Table", StringComparison.InvariantCultureIgnoreCase) > -1)
                        {
                            replaceNumeric = false;
                        }

                        sqlCommand = formatQueryForMsAccess(sqlCommand);
                        _sqlCommand.CommandType = System.Data.CommandType.Text;
                        //connection used by the command : sql server
                        _sqlCommand.Connection = ConnectionRepository.sqlServerConection;

                        //the command text to execute
                        _sqlCommand.CommandText = sqlCommand;
                        _sqlCommand.Transaction = _sqlTransaction;
                        _sqlCommand.CommandTimeout = 60000;
                        //the command has being exectuted without select
                        _sqlCommand.ExecuteNonQuery();
                        return true;
                    }
                    catch (SqlException ex)
                    {
                        if (!ThrowExceptionOnError)
                        {
                            // ci sono stati errori della sintassi del database sql
                            if (_showErrorMessage)
                            {
                                Utility.Utility.msg("run MSSQL command - " + sqlCommand + " - Error description: " + ex.Message, Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                            }
                        }
                        err = ex.Message + "§ErrNum:" + ex.Number;
                        FPDLogError.writeLogMessage(ex.Message, "run MSSQL command - " + sqlCommand, Log.LogMsgType.ERROR);
                    }
                    //------------------------------------------------------
                    //------------------------------------------------------
                    if (retTmp == false)
                    {
                        if (ThrowExceptionOnError)
                        {
                            throw new Exception(err);
                        }
                        else
                        {
                            return retTmp;
                        }
                    }
                    else
                    {
                        return retTmp;
                    }
                } // END MSSQL
            }
            // Reached only when DBAttivo is none of Access, MySQL or MSSQL, since each branch
            // returns or throws.
            return false;
        }

        /// <summary>
        /// Converte un tinyint di un database mysql in un valore Booleano
        /// </summary>
        /// <param name="tinyInt">Dovranno essere inviati 0 o 1</param>
        /// <returns>Un valore booleano</returns>
        public static Boolean convertTinyIntToBool(int tinyInt)
        {
            // Any non-zero value, including -1 as stored by Access, maps to true.
            if (tinyInt == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Effettua la connessione al database access per il report viewer word
        /// </summary>
        /// <returns></returns>
        public static Boolean ReportAccessConnection_Open()
        {
            // The template is copied to the per-user path on every call, before the state check
            // and even when the connection is already open; the connection string is only set
            // while the connection is closed.
            String PathDBAppoggio = GetPathDbAppoggio();
            try
            {
                // si sto connettendo per la prima volta con questo access
                if (ReportAccessConnection.State == ConnectionState.Closed)
                {
                    //setto il path dove risiede il file access da aprire
                    ReportAccessConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + PathDBAppoggio + ";Persist Security Info=False";

                    // se la connessione è chiusa la apre
                    ReportAccessConnection.Open();
                }
                // Returns true also when the connection was already open; any failure, such as a
                // missing file or provider, returns false without a message.
                return true;
            }
            catch (Exception e)
            {
                //access not opend !
                return false;
            }
        }

        public static Boolean RunSQLCommandReportSupport(String sqlCommand, Boolean ThrowExceptionOnError)
        {
            // Executes a statement on the per-user report database with the shared _oleDbCommand
            // and _oleDbTransaction; unlike runSQLCommand it takes no lock and does not clear the
            // command's parameters.
            String err = "";
            Boolean retTmp = false;

            try
            {
                // An empty connection string means ReportAccessConnection_Open never configured
                // the connection; its result is not checked, and a connection still closed
                // afterwards is opened directly.
                if (ReportAccessConnection.ConnectionString == "")
                {
                    ReportAccessConnection_Open();
                }
                if (ReportAccessConnection.State == ConnectionState.Closed)
                {
                    ReportAccessConnection.Open();
                }
                // formatto il comando per access
                sqlCommand = Connection_ACCESS.ConnectDB_ACCESS.ReplaceTrueKeywords(sqlCommand);
                _oleDbCommand.CommandType = System.Data.CommandType.Text;
                //connection used by the command : access
                _oleDbCommand.Connection = ConnectDB.ReportAccessConnection;
                //the command text to execute
                _oleDbCommand.CommandText = sqlCommand;
                _oleDbCommand.Transaction = _oleDbTransaction;
                //the command has being exectuted without select
                _oleDbCommand.ExecuteNonQuery();
                //the command has being exectued
                retTmp = true;
            }
            catch (OleDbException ex)
            {
                // Only OleDbException is handled: it is shown unless an exception was requested,
                // logged, and then returned as false or rethrown as a plain Exception with the
                // message.
                if (!ThrowExceptionOnError)
                {
                    Utility.Utility.msg("run MYSQL command - " + sqlCommand + " - Error description: " + ex.Message, Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                }
                err = ex.Message;
                FPDLogError.writeLogMessage(ex.Message, "RunSQLCommandReportSupport - " + sqlCommand, Log.LogMsgType.ERROR);
            }
            //------------------------------------------------------
            //------------------------------------------------------
            if (retTmp == false)
            {
                if (ThrowExceptionOnError)
                {
                    throw new Exception(err);
                }
                else
                {
                    return retTmp;
                }
            }
            else
            {
                return retTmp;
            }
        }

        /// <summary>
        /// Resituisce il valore di default di val se null 
        /// </summary>
        /// <param name="valore">val</param>
        /// <param name="valdef">valore default</param>
        /// <returns></returns>
        public static object NZ(object valore, object valdef)
        {
            // Treats null, DBNull and the empty string as missing and returns valdef; other
            // values, including 0 and false, come back unchanged, so NZ(DBNull.Value, 0) gives 0
            // and NZ(0, 5) gives 0.
            if ((valore == null) || (valore.Equals(null)) || (valore.Equals(DBNull.Value)) || (valore.Equals("")))
            {
                return valdef;
            }
            else
            {
                return valore;
            }
        }

        public static object getBoolean(object valore)
        {
            // Maps the text forms "", "False" and "0" to (sbyte)0 and "True" and "1" to (sbyte)1,
            // comparing case-sensitively; a bool true becomes 1 through its ToString "True". Other
            // values such as "true" or "2" are returned unchanged, and null throws on ToString.
            if (valore.ToString() == "")
                return (sbyte)0;
            else if (valore.ToString() == "True")
                return (sbyte)1;
            else if (valore.ToString() == "False")
                return (sbyte)0;
            else if (valore.ToString() == "1")
                return (sbyte)1;
            else if (valore.ToString() == "0")
                return (sbyte)0;
            else
                return valore;
        }

        public static object NO_Slash(object valore)
        {
            // Doubles every backslash in the text form of the value, as MySQL reads a backslash
            // inside a literal as an escape; non-string input comes back as a string and null
            // passes through.
            if (valore != null)
                return valore.ToString().Replace(chr(92), chr(92) + chr(92));
            else
                return valore;
        }

        /// <summary>
        /// Restituisce il conteggio di campo su una tabella(dominio)
        /// </summary>
        /// <param name="campo">Campo su cui fare il count</param>
        /// <param name="dominio">Tabella su cui fare il conteggio</param>
        /// <returns></returns>
        public static object DCount(String campo, String dominio)
        {
            return DCount(campo, dominio, "");
        }

        /// <summary>
        /// Restituisce il conteggio di campo su una tabella(dominio) applicando un determinato criterio
        /// </summary>
        /// <param name="campo">Campo su cui fare il count</param>
        /// <param name="dominio">Tabella su cui fare il conteggio</param>
        /// <param name="criterio">Condizioni da applicare per la ricerca</param>
        /// <returns></returns>
        public static object DCount(String campo, String dominio, String criterio)
        {
            DataTable Tabella = new DataTable();
            string SQLinstr;
            // campo, dominio and criterio are placed into the SQL text as given; an empty criterio
            // omits the WHERE clause.
            if (criterio == "")
                SQLinstr = "select count(" + campo + ") as Conteggio from " + dominio + ";";
            else
                SQLinstr = "select count(" + campo + ") as Conteggio from " + dominio + " where " + criterio + ";";

            // With Access active RiempiTabella_MSQL runs no query and returns an empty table, so
            // the count is "0"; a failed query returns null and also yields "0".
            Tabella = RiempiTabella_MSQL(Tabella, SQLinstr, true);
            if (Tabella != null)
            {
                // On success the value is the provider's numeric COUNT result, while the fallbacks
                // are the string "0", so callers should convert the object rather than cast it.
                if (Tabella.Rows.Count > 0)
                    return Tabella.Rows[0]["Conteggio"];
                else
                    return "0";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Restituisce la somma di un campo
        /// </summary>
        /// <param name="campo">Campo su cui fare somma</param>
        /// <param name="dominio">Tabella di riferimento</param>
        /// <returns></returns>
        public static object DSum(String campo, String dominio)
        {
            return DSum(campo, dominio, "");
        }

        /// <summary>
        /// Restituisce la somma di un campo applicando delle condizioni su una tabella
        /// </summary>
        /// <param name="campo">Campo su cui fare somma</param>
        /// <param name="dominio">Tabella di riferimento</param>
        /// <param name="criterio">Condizioni della query</param>
        /// <returns></returns>
        public static object DSum(String campo, String dominio, String criterio)
        {
            DataTable Tabella = new DataTable();
            string SQLinstr;
            if (criterio == "")
                SQLinstr = "select Sum(" + campo + ") as Somma from " + dominio + ";";
            else
                SQLinstr = "select Sum(" + campo + ") as Somma from " + dominio + " where " + criterio + ";";

            // There is no null check here, so a failed query, which returns a null table, throws
            // NullReferenceException on Rows; SUM over no matching rows gives one row with DBNull,
            // which is returned as it is.
            Tabella = RiempiTabella_MSQL(Tabella, SQLinstr, true);
            if (Tabella.Rows.Count > 0)
                return Tabella.Rows[0]["Somma"];
            else
                return "0";
        }

        /// <summary>
        /// Resituisce il valore di campo, della prima riga di una tabelle 
        /// </summary> 
        /// <param name="campo">Campo da restituire</param>
        /// <param name="dominio">Tabella di riferimento</param>
        /// <returns>Restituisce l'esito della query</returns>
        public static object DlookUp(String campo, String dominio)
        {
            return DlookUp(campo, dominio, "");
        }

        /// <summary>
        /// Resituisce il valore di campo, della prima riga di una tabelle 
        /// </summary>
        /// <param name="campo">Campo da restituire</param>
        /// <param name="dominio">Tabella di riferimento</param>
        /// <param name="criterio">Condizioni della query</param>
        /// <returns>Restituisce l'esito della query</returns>
        public static object DlookUp(String campo, String dominio, String criterio)
        {
            try
            {
                DataTable Tabella = new DataTable();
                string SQLinstr;
                // campo and dominio are wrapped in brackets while criterio is added verbatim.
                if (criterio == "")
                    SQLinstr = "select [" + campo + "] from [" + dominio + "];";
                else
                    SQLinstr = "select [" + campo + "]  from [" + dominio + "] where " + criterio + ";";

                // Access queries go to ConnectDB_ACCESS.RiempiTabella_ACCESS with the brackets
                // kept; for MySQL and MSSQL the brackets first become backticks, and on the MSSQL
                // path RiempiTabella_MSQL then passes the text through formatQuote.
                switch (DBAttivo)
                {
                    case Connection.DBType.Access:
                        Tabella = ConnectDB_ACCESS.RiempiTabella_ACCESS(Tabella, SQLinstr, true);
                        break;

                    case Connection.DBType.MSSQL:
                    case Connection.DBType.MySQL:
                        SQLinstr = SQLinstr.Replace("[", "`");
                        SQLinstr = SQLinstr.Replace("]", "`");
                        Tabella = RiempiTabella_MSQL(Tabella, SQLinstr, true);
                        break;
                }

                // Only the first row is read, looking up the column by the unbracketed campo name;
                // no rows gives "", and so does any exception, including the one from a null table
                // after a failed query.
                if (Tabella.Rows.Count > 0)
                    return Tabella.Rows[0][campo];
                else
                    return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Resituisce la riga con il massimo valore di un campo
        /// </summary>
        /// <param name="campo">Campo da restituire</param>
        /// <param name="dominio">Tabella di riferimento</param>
        /// <returns>Restituisce l'esito</returns>
        public static object DMax(String campo, String dominio)
        {
            return DMax(campo, dominio, "");
        }

        /// <summary>
        /// Restituisce la riga con valore massimo in un determinato campo
        /// </summary>
        /// <param name="campo">Campo da restituire</param>
        /// <param name="dominio">Tabella di riferimento</param>
        /// <param name="condizione">Condizion della query</param>
        /// <returns>Restituisce l'esito della query</returns>
        public static object DMax(String campo, String dominio, String condizione)
        {
            DataTable Tabella = new DataTable();
            string SQLinstr;

            // Unlike DlookUp, the bracketed SQL goes to RiempiTabella_MSQL as it is, which
            // converts the brackets for the active server.
            if (!condizione.Equals(""))
            {
                SQLinstr = "select max([" + campo + "]) as massimo from [" + dominio + "] where " + condizione;
            }
            else
            {
                SQLinstr = "select max([" + campo + "]) as massimo from [" + dominio + "]";
            }

            Tabella = RiempiTabella_MSQL(Tabella, SQLinstr, true);
            // MAX over no rows gives DBNull, which NZ turns into 0; the 0 fallback covers Access,
            // where no query runs, while a null table from a failed query throws
            // NullReferenceException.
            if (Tabella.Rows.Count > 0)
                return NZ(Tabella.Rows[0]["massimo"], 0);
            else
                return 0;
        }

        /// <summary>
        /// Restiuisce la riga con il valore minimo di un campo
        /// </summary>
        /// <param name="campo">Campo da restituire</param>
        /// <param name="dominio">Tabella di riferimento</param>
        /// <returns>Restiuisce l'esito della query</returns>
        public static object DMin(String campo, String dominio)
        {
            return DMin(campo, dominio, "");
        }

        /// <summary>
        /// Restituisce la riga con il valore minimo di un campo
        /// </summary>
        /// <param name="campo">Campo da restituire</param>
        /// <param name="dominio">Tabella di riferimento</param>
        /// <param name="condizione">Eventuale criterio da utilizzare nella ricerca</param>
        /// <returns></returns>
        public static object DMin(String campo, String dominio, String condizione)
        {
            DataTable Tabella = new DataTable();
            string SQLinstr;

            if (!condizione.Equals(""))
            {
                SQLinstr = "select min([" + campo + "]) as minimo from [" + dominio + "] where " + condizione;
            }
            else
            {
                SQLinstr = "select min([" + campo + "]) as minimo from [" + dominio + "]";
            }

            Tabella = RiempiTabella_MSQL(Tabella, SQLinstr, true);
            // Unlike DMax the value is not passed through NZ, so an empty source returns
            // DBNull.Value rather than 0.
            if (Tabella.Rows.Count > 0)
                return Tabella.Rows[0]["minimo"];
            else
                return 0;
        }

        /// <summary>
        /// Chiudi la connessione mysql se è aperta
        /// </summary>
        public static void MYSQLcloseconnection()
        {
            // se la connessione è aperta chiude  la connessione
            if (mySqlConnection.State == System.Data.ConnectionState.Open)
            {
                // Closes only an Open connection; other states, including Broken, are left as they
                // are.
                mySqlConnection.Close();
            }
        }

        /// <summary>
        /// chiude la connessione al database access se è aperta
        /// </summary>
        public static void ACCESScloseconnection()
        {
            // se la connessione è aperta chiude  la connessione
            if (accessConnection.State == System.Data.ConnectionState.Open)
            {
                // Same rule for this class's accessConnection, not
                // ConnectionRepository.accessConnection.
                accessConnection.Close();
            }
        }

        /// <summary>
        /// Chiude la connessione al database access per il report viewer word se è aperta
        /// </summary>
        public static void ReportAccessConnection_Close()
        {
            // se la connessione è aperta chiude  la connessione
            if (ReportAccessConnection.State == System.Data.ConnectionState.Open)
            {
                // Closing the report connection does not clear its connection string, so the next
                // report call reopens it without copying the template again.
                ReportAccessConnection.Close();
            }
        }

        /// <summary>
        /// Duplica la riga corrente su una foglia data
        /// </summary>
        /// <param name="TabPrincipale"></param>
        /// <param name="TabSecondario"></param>
        /// <param name="rowId"></param>
        public static void DuplicaRigaTabella(ref DataTable TabPrincipale, ref DataTable TabSecondario, int rowId)
        {
            try
            {
                // Builds one new row in TabSecondario and copies by column name the values of row
                // rowId of TabPrincipale for each column present in both tables; columns missing
                // from TabPrincipale keep their defaults.
                DataRow NuovaRiga = TabSecondario.NewRow();

                // Each column is copied inside its own try, so a type mismatch or an out-of-range
                // rowId only skips that column; with an invalid rowId every copy fails and a row
                // of default values is still added.
                foreach (DataColumn col in TabPrincipale.Columns)
                {
                    try
                    {
                        // controllo se la colonna esiste
                        if (TabSecondario.Columns.Contains(col.ColumnName))
                            NuovaRiga[col.ColumnName] = TabPrincipale.Rows[rowId][col.ColumnName];
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                // Adding can still throw, for example on a key or non-null constraint; the outer
                // catch swallows that and no row is added.
                TabSecondario.Rows.Add(NuovaRiga);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// apre una conesessione ad uno specifico database access per crystal report
        /// </summary>
        /// <param name="tabella"></param>
        /// <param name="SQLinstr"></param>
        /// <param name="deleteExistData"></param>
        /// <returns></returns>
        public static DataTable RiempiTabellaReport(DataTable tabella, string SQLinstr, Boolean deleteExistData)
        {
            // Runs a SELECT on the per-user report database under lockObj and fills tabella; a
            // null tabella is replaced by a new one, and deleteExistData clears the rows first
            // while keeping the columns.
            lock (lockObj)
            {
                try
                {
                    if (tabella == null)
                    {
                        tabella = new DataTable();
                    }
                    if (deleteExistData)
                    {
                        tabella.Rows.Clear();
                    }

                    // An empty connection string triggers ReportAccessConnection_Open; if the
                    // connection is configured but closed, the adapter's Fill opens it and closes
                    // it again afterwards.
                    if (ReportAccessConnection.ConnectionString == "")
                    {
                        ReportAccessConnection_Open();
                    }

                    OleDbDataAdapter TempAccessDA = new OleDbDataAdapter();

                    TempAccessDA.SelectCommand = new OleDbCommand();
                    TempAccessDA.SelectCommand.CommandText = SQLinstr;
                    TempAccessDA.SelectCommand.Connection = ReportAccessConnection;
                    // Attaches the shared _oleDbTransaction, which is the report transaction only
                    // if BeginTransactionReportSupport was the last Begin call.
                    TempAccessDA.SelectCommand.Transaction = _oleDbTransaction;

                    TempAccessDA.SelectCommand.CommandType = System.Data.CommandType.Text;

                    TempAccessDA.Fill(tabella);
                    TempAccessDA = null;
                    return tabella;
                }
                catch (Exception exx)
                {
                    Console.WriteLine(exx.Message);
                    // Any error is written to the console only and reported as null, with no
                    // message box and no log entry.
                    return null;
                }
            }
        }

        /// <summary>
        /// Avvia una transazione sul database attivo
        /// </summary>
        public static void BeginTransaction()
        {
            // Access: opens accessConnection if needed and stores a new OleDb transaction in
            // _oleDbTransaction, which the OleDb commands in this class then attach. MySQL: sends
            // START TRANSACTION through runSQLCommand with exceptions enabled. No branch exists
            // for MSSQL.
            if (DBAttivo == Connection.DBType.Access)
            {
                // se la connessione è chiusa la apre
                if (accessConnection.State == System.Data.ConnectionState.Closed)
                {
                    accessConnection.Open();
                }
                _oleDbTransaction = accessConnection.BeginTransaction();
            }
            else if (DBAttivo == Connection.DBType.MySQL)
            {
                runSQLCommand("Start Transaction;", true);
            }
        }

        /// <summary>
        /// Conferma la transazione sul database attivo
        /// </summary>
        public static void CommitTransaction()
        {
            // Needs a preceding BeginTransaction: on Access a null _oleDbTransaction throws
            // NullReferenceException, and on MySQL COMMIT goes through runSQLCommand, which throws
            // on error.
            if (DBAttivo == Connection.DBType.Access)
            {
                _oleDbTransaction.Commit();
            }
            else if (DBAttivo == Connection.DBType.MySQL)
            {
                runSQLCommand("Commit;", true);
            }
        }

        /// <summary>
        /// Annulla la transazione sul database attivo
        /// </summary>
        public static void RoolbackTransaction()
        {
            // Every exception is swallowed, so a rollback without an active transaction, or one
            // that fails, is silent.
            try
            {
                if (DBAttivo == Connection.DBType.Access)
                {
                    _oleDbTransaction.Rollback();
                }
                else if (DBAttivo == Connection.DBType.MySQL)
                {
                    runSQLCommand("Rollback;", true);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Avvia una transazione sul database access di appoggio per i report
        /// </summary>
        public static void BeginTransactionReportSupport()
        {
            // Same opening rule as RunSQLCommandReportSupport; the new transaction replaces
            // whatever _oleDbTransaction held, including a main Access transaction.
            if (ReportAccessConnection.ConnectionString == "")
            {
                ReportAccessConnection_Open();
            }
            if (ReportAccessConnection.State == ConnectionState.Closed)
            {
                ReportAccessConnection.Open();
            }
            _oleDbTransaction = ReportAccessConnection.BeginTransaction();
        }

        /// <summary>
        /// Conferma la transazione sul database access di appoggio per i report
        /// </summary>
        public static void CommitTransactionReportSupport()
        {
            // Commits whatever _oleDbTransaction holds, so it must follow
            // BeginTransactionReportSupport with no other Begin call in between.
            _oleDbTransaction.Commit();
        }

        /// <summary>
        /// Annulla la transazione sul database access di appoggio per i report
        /// </summary>
        public static void RoolbackTransactionReportSupport()
        {
            try
            {
                // Errors, including having no transaction at all, are swallowed.
                _oleDbTransaction.Rollback();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copia il database access di appoggio per i report per l'utente corrente e ne restituisce il percorso
        /// </summary>
        /// <returns></returns>
        private static string GetPathDbAppoggio()
        {
            String PathDBAppoggio;
            try
            {
                // Copies the report template in RootPath\Reports to a file named after the current
                // user, overwriting it, so each user works on a private copy; a missing template
                // or a failed copy, for example while that copy is open, is ignored.
                if (File.Exists(BRISATO.Utility.RootPath + "\\Reports\\FpDealer.Mde"))
                {
                    File.Copy(BRISATO.Utility.RootPath + "\\Reports\\FpDealer.Mde", BRISATO.Utility.RootPath + "\\Reports\\FpDealer_" + Environment.UserName + ".Mde", true);
                }
            }
            catch (Exception e)
            {
            }
            // The per-user path is returned whether or not the copy succeeded.
            PathDBAppoggio = BRISATO.Utility.RootPath + "\\Reports\\FpDealer_" + Environment.UserName + ".Mde";
            return PathDBAppoggio;
        }

        private static string replaceLike(string query)
        {
            // For each occurrence of Like in any case, the next single-quoted text after it has
            // Access wildcards replaced: * becomes % and ? becomes _. Example: Name Like 'AB*'
            // becomes Name Like 'AB%'.
            string ret = query;
            for (
                int i = query.IndexOf("Like", StringComparison.InvariantCultureIgnoreCase);
                i > -1;
                i = query.IndexOf("Like", i + 1, StringComparison.InvariantCultureIgnoreCase))
            {
                int indOrigLike = i;
                // The search for the opening quote starts at the Like position itself, so the
                // first quote after the keyword opens the pattern.
                int startQuote = query.IndexOf("'", i); // mi riposiziono sul primo '
                if (startQuote > -1)
                {
                    int endQuote = query.IndexOf("'", startQuote + 1);
                    if (endQuote > -1)
                    {
                        // sub runs from the opening quote up to, but not including, the closing
                        // quote; positions come from the unmodified query while the replacement is
                        // applied to ret.
                        string sub = query.Substring(startQuote, endQuote - startQuote); // in pratica ho ciò che è tra apici dopo il like
                        string tmp = sub.Replace("*", "%");
                        tmp = tmp.Replace("?", "_");
                        // String.Replace rewrites every identical substring in ret, not only the
                        // one found after this Like.
                        ret = ret.Replace(sub, tmp);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Riempe una tabella passata come riferimento con il risultato della query SQLinstr
        /// </summary>
        /// <param name="tabella"></param>
        /// <param name="SQLinstr"></param>
        /// <param name="deleteExistData"></param>
        /// <returns></returns>
        public static DataTable RiempiTabella_MSQL(DataTable tabella, string SQLinstr, Boolean deleteExistData)
        {
            // The overloads fill in defaults: no source label, no boolean columns, no wait window
            // and no message.
            return RiempiTabella_MSQL(tabella, SQLinstr, deleteExistData, "", "", WaitProgressBar.Non_Attiva, "");
        }

        /// <summary>
        /// Riempe una tabella passata come riferimento con il risultato della query SQLinstr
        /// </summary>
        /// <param name="tabella"></param>
        /// <param name="SQLinstr"></param>
        /// <param name="deleteExistData"></param>
        /// <param name="StatoProgress">Parametro passato per stabilire se visualizzare una finestra passata in attesa</param>
        /// <returns></returns>
        public static DataTable RiempiTabella_MSQL(DataTable tabella, string SQLinstr, Boolean deleteExistData, WaitProgressBar StatoProgress)
        {
            return RiempiTabella_MSQL(tabella, SQLinstr, deleteExistData, "", "", StatoProgress, "");
        }

        /// <summary>
        /// Riempe una tabella passata come riferimento con il risultato della query SQLinstr
        /// </summary>
        /// <param name="tabella"></param>
        /// <param name="SQLinstr"></param>
        /// <param name="deleteExistData"></param>
        /// <param name="StatoProgress">Parametro passato per stabilire se visualizzare una finestra passata in attesa</param>
        /// <param name="Messaggio">Messaggio da visualizzare nella finestra d'attesa</param>
        /// <returns></returns>
        public static DataTable RiempiTabella_MSQL(DataTable tabella, string SQLinstr, Boolean deleteExistData, WaitProgressBar StatoProgress, string Messaggio)
        {
            return RiempiTabella_MSQL(tabella, SQLinstr, deleteExistData, "", "", StatoProgress, Messaggio);
        }

        /// <summary>
        /// Riempe una tabella passata come riferimento con il risultato della query SQLinstr
        /// </summary>
        /// <param name="tabella"></param>
        /// <param name="SQLinstr"></param>
        /// <param name="deleteExistData"></param>
        /// <param name="Provenienza"></param>
        /// <returns></returns>
        public static DataTable RiempiTabella_MSQL(DataTable tabella, string SQLinstr, Boolean deleteExistData, String Provenienza)
        {
            return RiempiTabella_MSQL(tabella, SQLinstr, deleteExistData, Provenienza, "", WaitProgressBar.Non_Attiva, "");
        }

        public static DataTable RiempiTabella_MSQL(DataTable tabella, string SQLinstr, Boolean deleteExistData, String Provenienza, String BooleanFileds)
        {
            return RiempiTabella_MSQL(tabella, SQLinstr, deleteExistData, Provenienza, BooleanFileds, WaitProgressBar.Non_Attiva, "");
        }

        public static DataTable RiempiTabella_MSQL(DataTable tabella, string SQLinstr, Boolean deleteExistData, String Provenienza, String BooleanFileds, WaitProgressBar StatoProgress)
        {
            return RiempiTabella_MSQL(tabella, SQLinstr, deleteExistData, Provenienza, BooleanFileds, StatoProgress, "");
        }

        // questa procedura mi serve per avere una tabella piena di campi.
        // la questo metodo fa al caso mio.
        public static DataTable RiempiTabella_MSQL(DataTable tabella, string SQLinstr, Boolean deleteExistData, String Provenienza, String BooleanFileds, WaitProgressBar StatoProgress, string Messaggio)
        {
            // Runs a SELECT on the active MySQL or SQL Server connection under lockObj and returns
            // the filled table, or null on error; with Access active no query runs and the table
            // comes back as it is, cleared if deleteExistData is set.
            lock (lockObj)
            {
                // Both adapters exist before the try so that the catch blocks can dispose them.
                MySqlDataAdapter TempMySqlDA = new MySqlDataAdapter();
                SqlDataAdapter TempSqlDA = new SqlDataAdapter();
                try
                {
                    // deleteExistData removes old rows but keeps the columns, and Fill adds any
                    // result columns the table does not yet have.
                    if (tabella == null)
                    {
                        tabella = new DataTable();
                    }
                    if (deleteExistData)
                    {
                        tabella.Rows.Clear();
                    }
                    // BooleanFileds must not be null: Trim would throw, and that exception is
                    // handled by the outer catch.
                    BooleanFileds = BooleanFileds.Trim();

                    if (DBAttivo == Connection.DBType.MySQL)
                    {
                        //--------------------------------------------------------------------------
                        try
                        {
                            if (tabella == null)
                            {
                                tabella = new DataTable();
                            }
                            if (deleteExistData)
                            {
                                tabella.Clear();
                            }
                            // Translation to MySQL, in this order: INT( to FLOOR(, IIF to IF, NZ(
                            // to IFNULL(, brackets to backticks, =-1 to =1, True/False to 1/0,
                            // DELETE * to DELETE, then the Like wildcards through replaceLike;
                            // every match is a case-insensitive substring.
                            SQLinstr = Replace(SQLinstr, "INT(", "FLOOR(", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "IIF", "IF", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "NZ(", "IFNULL(", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "[", "`", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "]", "`", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "=-1", "=1", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "= -1", "=1", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "False", "0", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "True", "1", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = Replace(SQLinstr, "Delete *", "Delete ", StringComparison.CurrentCultureIgnoreCase);
                            SQLinstr = replaceLike(SQLinstr);

                            // GetActiveConnection is called before the state check, and the query
                            // then runs on ConnectionRepository.mySqlConnection.
                            ConnectionRepository._connectionList.GetActiveConnection();

                            if (ConnectionRepository.mySqlConnection.State == System.Data.ConnectionState.Closed)
                            {
                                // se la connessione è chiusa la apre
                                ConnectionRepository.mySqlConnection.Open();
                            }

                            // A new command per call, so only the transaction field is shared with
                            // runSQLCommand; CommandTimeout is in seconds, so 300 is five minutes.
                            TempMySqlDA.SelectCommand = new MySqlCommand();
                            TempMySqlDA.SelectCommand.Connection = ConnectionRepository.mySqlConnection;
                            TempMySqlDA.SelectCommand.CommandText = SQLinstr;
                            TempMySqlDA.SelectCommand.Transaction = _mySqlTransaction;
                            //imposta il timeout del comando a n secondi
                            TempMySqlDA.SelectCommand.CommandTimeout = 300;

                            // BooleanFileds is a semicolon-separated list of column names, for
                            // example "Attivo;Visibile"; each one not already present is added as
                            // a Boolean column before Fill, so the matching result column is
                            // loaded into a Boolean column instead of getting the provider's type.
                            // Empty entries from doubled semicolons are skipped.
                            if (BooleanFileds.Equals(""))
                            {
                                TempMySqlDA.Fill(tabella);
                            }
                            else
                            {
                                foreach (string col in BooleanFileds.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                                {
                                    try
                                    {
                                        if (!tabella.Columns.Contains(col))
                                        {
                                            tabella.Columns.Add(col, Type.GetType("System.Boolean"));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex.Message);
                                    }
                                }
                                TempMySqlDA.Fill(tabella);
                            }
                            TempMySqlDA = null;
                            // Marks every row, including rows kept from an earlier fill when
                            // deleteExistData is false, as Unchanged.
                            tabella.AcceptChanges();
                            string Query = "RiempiTabella: " + SQLinstr;
                            return tabella;
                        }
                        catch (MySqlException ex)
                        {
                            // Calling GetAttesaFRM().ChiudiAttesa(), disposing the adapter and
                            // closing the connection happen only when ShowErrorMessage is true;
                            // logging, MsgErrUpg and the null return happen in every case.
                            if (_showErrorMessage)
                            {
                                Utility.Utility.GetAttesaFRM().ChiudiAttesa();
                                if (TempMySqlDA != null)
                                {
                                    TempMySqlDA.Dispose();
                                }
                                ConnectionRepository.mySqlConnection.Close();
                            }
                            FPDLogError.writeLogMessage(ex.Message, " Provenienza : " + Provenienza + " Comando : " + SQLinstr, Log.LogMsgType.ERROR);
                            MsgErrUpg = ex.Message;
                            return null;
                        }
                        catch (Exception ex)
                        {
                            if (_showErrorMessage)
                            {
                                Utility.Utility.GetAttesaFRM().ChiudiAttesa();
                                if (TempMySqlDA != null)
                                {
                                    TempMySqlDA.Dispose();
                                }
                                ConnectionRepository.mySqlConnection.Close();
                            }
                            FPDLogError.writeLogMessage(ex.Message, " Provenienza : " + Provenienza + " Comando : " + SQLinstr, Log.LogMsgType.ERROR);
                            MsgErrUpg = ex.Message;
                            if (TempMySqlDA != null)
                            {
                                TempMySqlDA.Dispose();
                            }
                            return null;
                        }
                    }
                    else if (DBAttivo == Connection.DBType.MSSQL)
                    {
                        //--------------------------------------------------------------------------
                        try
                        {
                            // SQL Server twin of the MySQL branch: the text is rewritten by
                            // formatQueryForMsAccess instead of the Replace chain, then run on
                            // ConnectionRepository.sqlServerConection with the same BooleanFileds
                            // handling, 300-second timeout and error handling.
                            if (tabella == null)
                            {
                                tabella = new DataTable();
                            }
                            if (deleteExistData)
                            {
                                tabella.Clear();
                            }

                            // formatQueryForMsAccess upper-cases the whole statement, so string
                            // literals in the query are upper-case by the time it runs.
                            SQLinstr = formatQueryForMsAccess(SQLinstr);

                            ConnectionRepository._connectionList.GetActiveConnection();

                            if (ConnectionRepository.sqlServerConection.State == System.Data.ConnectionState.Closed)
                            {
                                // se la connessione è chiusa la apre
                                ConnectionRepository.sqlServerConection.Open();
                            }

                            TempSqlDA.SelectCommand = new SqlCommand();
                            TempSqlDA.SelectCommand.Connection = ConnectionRepository.sqlServerConection;
                            TempSqlDA.SelectCommand.CommandText = SQLinstr;
                            TempSqlDA.SelectCommand.Transaction = _sqlTransaction;
                            //imposta il timeout del comando a n secondi
                            TempSqlDA.SelectCommand.CommandTimeout = 300;

                            if (BooleanFileds.Equals(""))
                            {
                                TempSqlDA.Fill(tabella);
                            }
                            else
                            {
                                foreach (string col in BooleanFileds.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                                {
                                    try
                                    {
                                        if (!tabella.Columns.Contains(col))
                                        {
                                            tabella.Columns.Add(col, Type.GetType("System.Boolean"));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex.Message);
                                    }
                                }
                                TempSqlDA.Fill(tabella);
                            }
                            TempSqlDA = null;
                            tabella.AcceptChanges();
                            string Query = "RiempiTabella: " + SQLinstr;
                            return tabella;
                        }
                        catch (SqlException ex)
                        {
                            if (_showErrorMessage)
                            {
                                Utility.Utility.GetAttesaFRM().ChiudiAttesa();
                                if (TempSqlDA != null)
                                {
                                    TempSqlDA.Dispose();
                                }
                                ConnectionRepository.sqlServerConection.Close();
                            }
                            FPDLogError.writeLogMessage(ex.Message, " Provenienza : " + Provenienza + " Comando : " + SQLinstr, Log.LogMsgType.ERROR);
                            MsgErrUpg = ex.Message;
                            return null;
                        }
                        catch (Exception ex)
                        {
                            if (_showErrorMessage)
                            {
                                Utility.Utility.GetAttesaFRM().ChiudiAttesa();
                                if (TempSqlDA != null)
                                {
                                    TempSqlDA.Dispose();
                                }
                                ConnectionRepository.sqlServerConection.Close();
                            }
                            FPDLogError.writeLogMessage(ex.Message, " Provenienza : " + Provenienza + " Comando : " + SQLinstr, Log.LogMsgType.ERROR);
                            MsgErrUpg = ex.Message;
                            if (TempSqlDA != null)
                            {
                                TempSqlDA.Dispose();
                            }
                            return null;
                        }
                    }
                    // Reached when DBAttivo is neither MySQL nor MSSQL, Access included: the table
                    // is returned without running the query.
                    return tabella;
                }
                catch (Exception ex)
                {
                    // se provenienza non è stringa vuota
                    if (!Provenienza.Equals(""))
                    {
                        // This outer catch only sees exceptions raised outside the provider try
                        // blocks, such as a null BooleanFileds or a failure inside one of their
                        // catch blocks; a non-empty Provenienza adds the source to the message box
                        // and log entry.
                        if (_showErrorMessage)
                        {
                            Utility.Utility.msg("Errore : " + ex.Message + "\r\n" + "Provenienza : " + Provenienza, LanguageTranslate.LanguageMessage("Titolo"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        MsgErrUpg = ex.Message;
                        FPDLogError.writeLogMessage(ex.Message, " Provenienza : " + Provenienza + " Comando : " + SQLinstr, Log.LogMsgType.ERROR);
                    }
                    else
                    {
                        if (_showErrorMessage)
                        {
                            Utility.Utility.msg(ex.Message, Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                        }
                        MsgErrUpg = ex.Message;
                        FPDLogError.writeLogMessage(ex.Message, " Comando : " + SQLinstr, Log.LogMsgType.ERROR);
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Formatta le query per ms access
        /// sostituisce: inoltre aggiunge di una query group by la distinct
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static String formatQueryForMsAccess(string query)
        {
            // Rewrites a query for the SQL Server path through a fixed chain: drop an MSSQL:
            // prefix, then formatIF, formatIFNull, formatCastDateTime, formatConcat, formatQuote,
            // formatGroupBy, one INT( rewrite, ORDER quoting and TRUE/FALSE and quote-character
            // replacements. If a step throws, the catch keeps the result of the last completed
            // step, or the original text if none completed.
            string queryAccess = query;
            try
            {
                // The prefix test looks only at the start, but Replace then removes every
                // occurrence of MSSQL: in the text.
                if (query.StartsWith("MSSQL:"))
                {
                    query = query.Replace("MSSQL:", "");
                }
                // formatIF upper-cases the entire text, literals included, so every later step
                // works on upper-case input.
                queryAccess = formatIF(query);

                queryAccess = formatIFNull(queryAccess);
                queryAccess = formatCastDateTime(queryAccess);

                queryAccess = formatConcat(queryAccess);

                // sostituzioni comuni con ms access quello di mysql
                queryAccess = formatQuote(queryAccess);

                queryAccess = formatGroupBy(queryAccess);

                // Only the first INT( is rewritten into a CAST(... AS INT) form; this runs after
                // formatCastDateTime, so that step never sees the CAST created here.
                if (queryAccess.ToUpper().IndexOf("INT(") > -1)
                {
                    int intStart = queryAccess.ToUpper().IndexOf("INT(");
                    int intEnd = queryAccess.ToUpper().IndexOf(")", intStart);

                    string intParams = queryAccess.ToUpper().Substring(intStart + "INT(".Length, intEnd - intStart - "INT(".Length + 1);

                    queryAccess = queryAccess.ToUpper().Substring(0, intStart) + "CAST(" + intParams + " AS INT) " + queryAccess.ToUpper().Substring((intEnd + 2), queryAccess.ToUpper().Length - intEnd - 2);
                }
                // order esiste come colonna anche in access per cui va sostituto
                queryAccess = queryAccess.ToUpper().Replace(".ORDER", ".[ORDER]");
                queryAccess = queryAccess.ToUpper();

                // TRUE and FALSE are replaced only in the space- and parenthesis-delimited forms
                // listed, and finally every double quote becomes a single quote.
                queryAccess = queryAccess.Replace(" TRUE ", " 1 ");
                queryAccess = queryAccess.Replace(" FALSE ", " 0 ");
                queryAccess = queryAccess.Replace("(TRUE ", "(1 ");
                queryAccess = queryAccess.Replace("(FALSE ", "(0 ");
                queryAccess = queryAccess.Replace("TRUE)", "1)");
                queryAccess = queryAccess.Replace("FALSE)", "0)");
                queryAccess = queryAccess.Replace("\"", "'");
            }
            catch (Exception ex)
            {
            }
            return queryAccess;
        }

        private static string formatEvalExpression(string query)
        {
            // Applies formatLogicalOperator to the upper-cased text before the first JOIN, or
            // before the first WHERE when there is none, and then reattaches the remaining pieces.
            string queryAccess = query;

            string tmp = queryAccess.ToUpper();
            int ind = 0;
            // The JOIN test uses the original, case-sensitive text while the split uses the
            // upper-cased copy, so a lower-case join takes the WHERE path.
            ind = query.IndexOf("JOIN");
            if (ind > -1)
            {
                string[] splitParameters = tmp.Split(new string[] { "JOIN" }, StringSplitOptions.None);
                if (splitParameters != null)
                {
                    string fjoin = formatLogicalOperator(splitParameters[0]);
                    for (int y = 0; y < splitParameters.Length - 1; y++)
                    {
                        if (y == 0)
                        {
                            queryAccess = fjoin + " JOIN " + splitParameters[1];
                        }
                        else
                        {
                            queryAccess = queryAccess + " JOIN " + splitParameters[y + 1];
                        }
                    }
                }
            }
            else
            {
                string[] splitParameters = tmp.Split(new string[] { "WHERE" }, StringSplitOptions.None);
                if (splitParameters != null)
                {
                    string wh = formatLogicalOperator(splitParameters[0]);
                    if (splitParameters.Length > 1)
                    {
                        queryAccess = wh + " WHERE " + splitParameters[1];
                    }
                    else
                    {
                        queryAccess = wh;
                    }
                }
            }

            return queryAccess;
        }

        private static String formatLogicalOperator(string toFormat)
        {
            // Replaces AND and OR with & and | where they sit between spaces or next to a
            // parenthesis, and TRUE/FALSE with 1/0 in the same delimited forms; it matches
            // upper-case text only. Example: " A AND (B OR C) " becomes " A & (B | C) ".
            string ret = toFormat;
            ret = ret.Replace(" AND ", " & ");
            ret = ret.Replace(" OR ", " | ");
            ret = ret.Replace(")AND", ")&");
            ret = ret.Replace(")OR", ")|");
            ret = ret.Replace("AND(", "&(");
            ret = ret.Replace("OR(", "|(");

            ret = ret.Replace(" TRUE ", " 1 ");
            ret = ret.Replace(" FALSE ", " 0 ");
            ret = ret.Replace("(TRUE ", "(1 ");
            ret = ret.Replace("(FALSE ", "(0 ");
            ret = ret.Replace("TRUE)", "1)");
            ret = ret.Replace("FALSE)", "0)");
            return ret;
        }

        private static String formatGroupBy(string query)
        {
            // Queries containing MAX( or MIN( come back unchanged; otherwise a GROUP BY is dropped
            // in favour of SELECT DISTINCT, a following ORDER BY is kept, and a HAVING becomes the
            // WHERE clause with any original WHERE condition appended with AND.
            if (query.ToUpper().IndexOf("MAX(") > -1)
                return query;
            else if (query.ToUpper().IndexOf("MIN(") > -1)
                return query;

            string queryAccess = query;
            string tmp = queryAccess.ToUpper();
            //gestione della group by se manca
            if (tmp.IndexOf("GROUP BY ", StringComparison.CurrentCultureIgnoreCase) > -1)
            {
                // The split works on the upper-cased copy, so every rebuilt query is upper-case.
                string[] groupedQuery = tmp.Split(new string[] { "GROUP BY " }, StringSplitOptions.None);
                if (groupedQuery != null)
                {
                    if (groupedQuery.Length > 1)
                    {
                        string orderby = groupedQuery[1];
                        int indOrder = orderby.IndexOf("ORDER BY ", StringComparison.CurrentCultureIgnoreCase);
                        int indHaving = orderby.IndexOf("HAVING ", StringComparison.CurrentCultureIgnoreCase);

                        if (indOrder > -1)
                        {
                            // se ho order by mi toglo prima tutto quello che è la prima parte della query
                            orderby = orderby.Remove(0, indOrder);
                            // Example: SELECT A, B FROM T GROUP BY A, B ORDER BY A becomes SELECT
                            // DISTINCT  A, B FROM T  ORDER BY A, the double spaces coming from the
                            // inserted text; the Replace hits every SELECT before GROUP BY,
                            // subqueries included.
                            queryAccess = groupedQuery[0].Replace("SELECT", "SELECT DISTINCT ") + " " + orderby;
                        }
                        else if (indHaving > -1)
                        {
                            // se ho having mi toglo prima tutto quello che è la prima parte della query
                            orderby = orderby.Remove(0, indHaving);
                            string where = "";
                            if (query.ToUpper().IndexOf("WHERE ") > -1)
                            {
                                int indexWhere = query.ToUpper().LastIndexOf("WHERE ");
                                int indexWhere2 = query.ToUpper().IndexOf("GROUP");
                                where = query.Substring(indexWhere + "WHERE ".Length, indexWhere2 - indexWhere - "WHERE ".Length);
                                groupedQuery[0] = groupedQuery[0].Replace("WHERE " + where.ToUpper(), "");
                            }
                            // Example: SELECT A FROM T WHERE X=1 GROUP BY A HAVING A>2 gives
                            // SELECT DISTINCT  A FROM T  WHERE A>2 AND X=1, because the WHERE
                            // text, cut between the last WHERE and the first GROUP, is removed
                            // from the SELECT part before HAVING is renamed.
                            queryAccess = groupedQuery[0].Replace("SELECT", "SELECT DISTINCT ") + " " + orderby.Replace("HAVING", "WHERE");
                            if (where != "")
                                queryAccess = queryAccess + " AND " + where;
                        }
                        else
                        {
                            // With neither ORDER BY nor HAVING, everything from GROUP BY onwards
                            // is dropped.
                            queryAccess = groupedQuery[0].Replace("SELECT", "SELECT DISTINCT ");
                        }
                    }
                }
            }
            return queryAccess;
        }

        private static String formatIFNull(String query)
        {
            string queryAccess = query;
            try
            {
                // Rewrites the first IFNULL(a,b) into IIF(a is null,b,a) and recurses while IFNULL
                // remains. The end of the call is taken as the first ')' after the first comma,
                // and the rewrite happens only when that slice splits into exactly two
                // comma-separated parts. Example: IFNULL(QTA,0) becomes IIF(QTA is null,0,QTA).
                int indIfNull = queryAccess.IndexOf("IFNULL", StringComparison.InvariantCultureIgnoreCase);
                if (indIfNull > -1)
                {
                    string toReplaceWith = "";
                    int indEndParent = queryAccess.IndexOf(",", indIfNull);
                    indEndParent = queryAccess.IndexOf(")", indEndParent);

                    string strTochange = queryAccess.Substring(indIfNull, indEndParent - indIfNull + 1);
                    string[] ifSplit = strTochange.Split(new string[] { "," }, StringSplitOptions.None);
                    if (ifSplit != null)
                    {
                        if (ifSplit.Length == 2)
                        {
                            // per prima cosa ricerco indice (testato per come le query potrebbero influire su un IF scritto diversamente
                            int indFp = ifSplit[0].IndexOf("(", 0);
                            string first = ifSplit[0].Substring(indFp + 1, ifSplit[0].Length - indFp - 1);
                            string second = ifSplit[1].Replace(")", "");
                            toReplaceWith = "IIF(" + first + " is null," + second + "," + first + ")";
                            queryAccess = queryAccess.Replace(strTochange, toReplaceWith);
                            // Every backtick-quoted occurrence of the first argument elsewhere in
                            // the text gets #AS inserted before its closing backtick.
                            queryAccess = queryAccess.Replace("`" + first + "`", "`" + first + "#AS`");
                        }
                    }
                    indIfNull = queryAccess.IndexOf("IFNULL", StringComparison.InvariantCultureIgnoreCase);
                    if (indIfNull > -1)
                    {
                        queryAccess = formatIFNull(queryAccess);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return queryAccess;
        }

        private static String formatIF(String query)
        {
            // Upper-cases the whole text and turns IF( into IIF( when it follows a space or a
            // comma; an IF( after an opening parenthesis or at the very start stays as it is. Each
            // Replace already handles every occurrence, so each loop body runs at most once.
            // Example: SELECT IF(A>0,1,0) becomes SELECT IIF(A>0,1,0).
            string queryAccess = query.ToUpper();
            int indCI = queryAccess.IndexOf(" IF(");
            while (indCI > -1)
            {
                queryAccess = queryAccess.Replace(" IF(", " IIF(");
                indCI = queryAccess.IndexOf(" IF(");
            }
            indCI = queryAccess.IndexOf(",IF(");
            while (indCI > -1)
            {
                queryAccess = queryAccess.Replace(",IF(", ",IIF(");
                indCI = queryAccess.IndexOf(",IF(");
            }
            return queryAccess;
        }

        private static String formatCastDateTime(string query)
        {
            // Rewrites CAST(x AS DATETIME) as CONVERT(DATETIME,x,121) followed by a space, one
            // occurrence per call, and recurses while cast( remains. Example: CAST('X' AS
            // DATETIME) becomes CONVERT(DATETIME,'X',121) .
            string queryAccess = query;
            if (query.IndexOf("cast(", StringComparison.CurrentCultureIgnoreCase) > -1)
            {
                int indCI = query.IndexOf("cast(", StringComparison.InvariantCultureIgnoreCase);
                // Each remaining cast( has to be followed by as datetime); for any other cast indA
                // is -1, IndexOf with a negative start throws, and the exception leaves this
                // method for the caller.
                int indA = queryAccess.IndexOf("as datetime)", indCI, StringComparison.InvariantCultureIgnoreCase);
                int indFP = queryAccess.IndexOf(")", indA);
                string strTochange = queryAccess.Substring(indCI, indFP - indCI + 1);
                string replaceCastDateTime = strTochange.ToUpper().Replace("CAST(", "CONVERT(DATETIME,").Replace(" AS DATETIME)", ",121) ");
                // The slice found in the text is replaced in its original case, while only the
                // replacement is upper-case.
                queryAccess = query.Replace(strTochange, replaceCastDateTime);
                if (queryAccess.IndexOf("cast(", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    queryAccess = formatCastDateTime(queryAccess);
                }
            }
            return queryAccess;
        }

        private static String formatJoin(string query)
        {
            // Splits the upper-cased text at each JOIN and rebuilds it: the first piece gets JOIN
            // appended, later pieces ending in LEFT, RIGHT or INNER lose that word and get ") LEFT
            // JOIN " and so on appended, and other pieces are appended after a space. Example: A
            // JOIN B LEFT JOIN C gives A JOIN B ) LEFT JOIN  C. Text without JOIN is returned
            // unchanged.
            string queryAccess = query;
            try
            {
                if (query.ToUpper().IndexOf("JOIN") != -1)
                {
                    int i = 1;
                    queryAccess = "";
                    string[] splitJoins = query.ToUpper().Split(new string[] { "JOIN" }, StringSplitOptions.None);
                    foreach (string spJ in splitJoins)
                    {
                        if (i > 1)//si consideoRA la seconda join pere chè la prima non ha problematiche
                        {
                            if (spJ.Trim().ToUpper().EndsWith("LEFT"))
                            {
                                queryAccess = queryAccess + spJ.Trim().Remove(spJ.Trim().Length - 4, 4) + ") LEFT JOIN ";
                            }
                            else if (spJ.Trim().ToUpper().EndsWith("RIGHT"))
                            {
                                queryAccess = queryAccess + spJ.Trim().Remove(spJ.Trim().Length - 5, 5) + ") RIGHT JOIN ";
                            }
                            else if (spJ.Trim().ToUpper().EndsWith("INNER"))
                            {
                                queryAccess = queryAccess + spJ.Trim().Remove(spJ.Trim().Length - 5, 5) + ") INNER JOIN ";
                            }
                            else
                            {
                                queryAccess = queryAccess + " " + spJ.Trim();
                            }
                        }
                        else
                        {
                            queryAccess = queryAccess + spJ.Trim() + " JOIN ";
                        }
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return queryAccess;
        }

        private static String formatConcat(string query)
        {
            // Replaces the first CONCAT(...) with its arguments joined by &, recursing while
            // concat( remains. Example: CONCAT(A,' ',B) becomes  A & ' ' & B  with surrounding
            // spaces.
            string queryAccess = query;
            if (query.IndexOf("concat(", StringComparison.CurrentCultureIgnoreCase) > -1)
            {
                int indCC = query.IndexOf("concat", StringComparison.InvariantCultureIgnoreCase);
                indCC = query.IndexOf("(", indCC, StringComparison.InvariantCultureIgnoreCase);
                // searchIndexParentesiChiusa returns the index just past the matching ')', so
                // ConcatArgs runs from after '(' to before ')', and strTochange starts six
                // characters before '(' so that it includes the word CONCAT.
                int indFP = searchIndexParentesiChiusa(queryAccess, indCC);
                string ConcatArgs = queryAccess.Substring(indCC + 1, indFP - indCC - 2);
                string strTochange = queryAccess.Substring(indCC - 6, indFP - indCC + 6);
                string ConcatParams = buildConcatArguments(ConcatArgs);
                // buildConcatArguments leaves "& " after the last argument; removing it at its
                // last index leaves one trailing space.
                int concatLast = ConcatParams.LastIndexOf("& ");
                ConcatParams = ConcatParams.Remove(concatLast, 2);
                queryAccess = queryAccess.Replace(strTochange, " " + ConcatParams + " ");
                if (queryAccess.IndexOf("concat(", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    queryAccess = formatConcat(queryAccess);
                }
            }
            return queryAccess;
        }

        private static String formatQuoteInsert(string query)
        {
            // Translates write statements: the three transaction statements map to their T-SQL
            // forms, and other text gets backtick quoting handled by regex, double-quoted literals
            // in INSERT or UPDATE turned into single-quoted ones, ALTER statements reshaped, and
            // CAST AS DATETIME rewritten.
            string queryAccess = query;
            if (query.ToUpper().Trim() == "START TRANSACTION;")
                return "BEGIN TRANSACTION;";
            else if (query.ToUpper().Trim() == "COMMIT;")
                return "COMMIT TRANSACTION;";
            else if (query.ToUpper().Trim() == "ROLLBACK;")
                return "ROLLBACK TRANSACTION;";
            else
            {
                // sostituzioni effettuate col metodo per regex per evitare errori durante il replace

                string findString = @"\s?(?<quoteS>`)[\w%]";
                // The pattern matches a backtick before a word character or %, with the named
                // group quoteS marking the backtick itself; RegexExtensions.Replace receives that
                // group name and "[". The second pattern does the same for a backtick after a word
                // character with "]", so in `QTA` the first backtick is the quoteS match and the
                // second the quoteD match.
                Regex oRegQuoteS = new Regex(findString, RegexOptions.IgnoreCase);
                queryAccess = RegexExtensions.Replace(queryAccess, oRegQuoteS, "quoteS", "[");

                string findString2 = @"[\w%](?<quoteD>`)\s?";
                Regex oRegQuoteD = new Regex(findString2, RegexOptions.IgnoreCase);

                queryAccess = RegexExtensions.Replace(queryAccess, oRegQuoteD, "quoteD", "]");

                if (queryAccess.IndexOf("INSERT", StringComparison.InvariantCultureIgnoreCase) > -1 ||
                    queryAccess.IndexOf("UPDATE", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    StringBuilder queryTmp = new StringBuilder();
                    // Splitting on double quotes puts quoted contents at odd indexes 1, 3 and so
                    // on; these are wrapped in single quotes with inner single quotes doubled.
                    // Example: VALUES ("l'auto") becomes VALUES ('l''auto').
                    string[] testArr = queryAccess.Split(new string[] { "\"" }, StringSplitOptions.None);
                    if (testArr != null)
                    {
                        if (testArr.Length > 1)
                        {
                            for (int i = 0; i < testArr.Length; i++)
                            {
                                if ((i + 1) % 2 == 0)
                                {
                                    queryTmp.Append("'");
                                    queryTmp.Append(testArr[i].Replace("'", "''"));
                                    queryTmp.Append("'");
                                }
                                else
                                {
                                    queryTmp.Append(testArr[i]);
                                }
                            }

                            queryAccess = queryTmp.ToString();
                        }
                    }
                }
                // ALTER handling drops the word COLUMN, splits on commas and, in each piece after
                // the first, replaces ADD with a comma, rejoining without the original commas.
                // Example: ALTER TABLE T ADD A INT, ADD B INT becomes ALTER TABLE T ADD A INT , B
                // INT.
                if (queryAccess.IndexOf("ALTER", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    queryAccess = queryAccess.Replace("COLUMN", "");
                    StringBuilder queryTmp = new StringBuilder();
                    string[] testArr = queryAccess.Split(new string[] { "," }, StringSplitOptions.None);
                    if (testArr != null)
                    {
                        if (testArr.Length > 1)
                        {
                            for (int i = 0; i < testArr.Length; i++)
                            {
                                if (i > 0)
                                {
                                    queryTmp.Append(testArr[i].Replace("ADD", ","));
                                }
                                else
                                {
                                    queryTmp.Append(testArr[i]);
                                }
                            }
                        }
                    }
                    queryAccess = queryAccess.Replace("LONGTEXT", "VARCHAR(MAX)");
                    queryAccess = queryTmp.ToString();
                }
                // The CAST AS DATETIME rewrite runs last, and this method has no catch around it.
                queryAccess = formatCastDateTime(queryAccess);
                return queryAccess;
            }
        }

        private static string formatQuote(string query)
        {
            // Same backtick regex pair as formatQuoteInsert, without the statement-specific
            // rewrites; on the SQL Server path it runs on text already upper-cased by formatIF.
            string queryAccess = query;
            // sostituzioni effettuate col metodo per regex per evitare errori durante il replace

            string findString = @"\s?(?<quoteS>`)[\w%]";
            Regex oRegQuoteS = new Regex(findString, RegexOptions.IgnoreCase);
            queryAccess = RegexExtensions.Replace(queryAccess, oRegQuoteS, "quoteS", "[");

            string findString2 = @"[\w%](?<quoteD>`)\s?";
            Regex oRegQuoteD = new Regex(findString2, RegexOptions.IgnoreCase);

            queryAccess = RegexExtensions.Replace(queryAccess, oRegQuoteD, "quoteD", "]");

            return queryAccess;
        }

        /// <summary>
        /// Cerca dentro uan stringa partendo da un indice lindice della parentesi finale chiusa
        /// </summary>
        /// <param name="str"></param>
        /// <param name="startInd"></param>
        /// <returns></returns>
        private static int searchIndexParentesiChiusa(string str, int startInd)
        {
            // startInd must point at an opening parenthesis, and nChiuse counts the parentheses
            // still open, starting at 1 for that one. Each pass takes whichever of the next '(' or
            // ')' comes first, and the loop ends when the count reaches zero. Example: in
            // CONCAT(A,(B)) with startInd 6 the position moves to 10, 12 and 13, and 13 is
            // returned, one past the closing ')' at 12.
            int ret = 0;
            int nChiuse = 1;
            int position = startInd + 1;
            while (nChiuse > 0)
            {
                int foundChiusa = str.IndexOf(")", position);
                int foundAperta = str.IndexOf("(", position);
                // With no '(' left, foundAperta is set just past foundChiusa so that the ')' is
                // taken.
                if (foundAperta == -1)
                    foundAperta = foundChiusa + 1;

                if (foundChiusa < foundAperta)
                {
                    nChiuse--;
                    position = foundChiusa + 1;
                }
                else
                {
                    nChiuse++;
                    position = foundAperta + 1;
                }
            }
            // The result is the index after the matching ')', not the index of the ')' itself.
            ret = position;
            return ret;
        }

        private static String buildConcatArguments(string args)
        {
            // Rejoins comma-split arguments: a piece containing '(' raises nParentesi and keeps
            // its comma, a piece containing ')' lowers it, and a piece that ends at depth 0 closes
            // an argument and gets " & " instead of a comma. Example: A,LEFT(B,2),C gives "A &
            // LEFT(B,2) & C & ", and the caller strips the final ampersand.
            int nParentesi = 0;
            string[] splitted = args.Split(new string[] { "," }, StringSplitOptions.None);
            string ret = "";
            if (splitted != null)
            {
                foreach (string s in splitted)
                {
                    if (s.IndexOf("(") > -1)
                    {
                        nParentesi++;
                        ret = ret + s + ",";
                    }
                    else if (s.IndexOf(")") > -1)
                    {
                        // When the count returns to zero the parenthesized argument is complete
                        // and gets " & "; inside deeper nesting the original comma is restored.
                        nParentesi--;
                        if (nParentesi == 0)
                        {
                            ret = ret + s + " & ";
                        }
                        else
                        {
                            ret = ret + s + ",";
                        }
                    }
                    else
                    {
                        if (nParentesi == 0)
                        {
                            // A plain piece at depth 0 is a whole argument on its own, so it is
                            // followed by " & ".
                            ret = ret + s + " & ";
                        }
                        else
                        {
                            ret = ret + s + ",";
                        }
                    }
                }
            }

            return ret;
        }
    }
}
