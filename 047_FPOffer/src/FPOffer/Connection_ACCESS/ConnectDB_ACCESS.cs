/*
 * Keeps one static OleDb connection to an Access database file and runs queries and commands over
 * it. _PATH_DB_ACCESS must be set before the first open, because the connection string is built
 * from it then. RiempiTabella_ACCESS fills a DataTable through a new adapter for each call.
 * RunSQLCommand_ACCESS reuses one static command and first rewrites standalone true keywords to
 * -1. Errors are shown in a message box and logged, then reported as false or null rather than
 * thrown.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using FPOffer.Utility;

namespace FPOffer.Connection_ACCESS
{
    public class ConnectDB_ACCESS
    {
        public const string _NAME_FILE_DB_ACCESS = @"FpOfferDb.accdb";
        /// <summary>
        /// Every method here shares this connection. Its ConnectionString stays empty until
        /// Open_OleDbConnection_ACCESS first runs, and the other methods test for that empty string
        /// to decide whether to open.
        /// </summary>
        public static OleDbConnection _OleDbConnection_ACCESS = ConnectionUtility.ConnectDB.NewOleDb(() => new OleDbConnection());
        /// <summary>
        /// Each RunSQLCommand_ACCESS call reuses this command, overwriting its connection and text
        /// every time.
        /// </summary>
        private static OleDbCommand _OleDbCommand = ConnectionUtility.ConnectDB.NewOleDb(() => new OleDbCommand());
        /// <summary>
        /// Full path of the .accdb file, which becomes the Data Source of the connection string. It
        /// must be set before the first open.
        /// </summary>
        public static string _PATH_DB_ACCESS = "";


        /// <summary>
        /// Opens the shared connection only when it is closed, rebuilding the connection string
        /// from _PATH_DB_ACCESS each time. Returns true if the connection was already open or
        /// opened now. On failure it shows the connection string, logs the error and returns false.
        /// </summary>
        public static bool Open_OleDbConnection_ACCESS()
        {
            try
            {
                if (_OleDbConnection_ACCESS.State == ConnectionState.Closed)
                {
                    _OleDbConnection_ACCESS.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + _PATH_DB_ACCESS + ";" + "Persist Security Info=False";
                    _OleDbConnection_ACCESS.Open();
                    // Shows the connection string in an information box after every successful
                    // open.
                    FPOffer.Utility.Utility.msg("Open_OleDbConnection_ACCESS()\r\nConnectionString = Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + _PATH_DB_ACCESS + ";" + "Persist Security Info=False", "",MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return true;

            }
            catch (Exception ex)
            {
                FPOffer.Utility.Utility.msg(_OleDbConnection_ACCESS.ConnectionString, FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                return false;
            }
        }

        public static void Close_OleDbConnection_ACCESS()
        {
            if (_OleDbConnection_ACCESS.State == ConnectionState.Open)
            {
                _OleDbConnection_ACCESS.Close();
            }
        }

        /// <summary>
        /// Fills tabella, or a new table when tabella is null, with the rows from SQLinstr. When
        /// deleteExistData is false, the new rows are added after any existing ones. Returns the
        /// table, or null after showing and logging an error.
        /// </summary>
        public static DataTable RiempiTabella_ACCESS(DataTable tabella, string SQLinstr, bool deleteExistData)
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

                // Only a connection that was never opened is opened here. Once a string is set, a
                // closed connection is left to Fill, which opens it and closes it again itself.
                if (_OleDbConnection_ACCESS.ConnectionString == "")
                {
                    Open_OleDbConnection_ACCESS();
                }


                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = new OleDbCommand();
                da.SelectCommand.CommandText = SQLinstr;
                da.SelectCommand.Connection = _OleDbConnection_ACCESS;
                da.SelectCommand.CommandType = CommandType.Text;
                da.Fill(tabella);
                da = null;

                return tabella;

            }
            catch (Exception ex)
            {
                FPOffer.Utility.Utility.msg(ex.Message + "\r\n" + ex.StackTrace, FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Same as the two-argument overload, with error messages shown.
        /// </summary>
        public static bool RunSQLCommand_ACCESS(string sqlCommand)
        {
            return RunSQLCommand_ACCESS(sqlCommand, true);
        }

        /// <summary>
        /// Runs a non-query statement and returns true only if no exception occurred. showMsgError
        /// controls only the message box and one extra log write, so every error is logged at least
        /// once.
        /// </summary>
        public static bool RunSQLCommand_ACCESS(string sqlCommand, bool showMsgError)
        {
            Boolean retVal = false;
            try
            {
                if (_OleDbConnection_ACCESS.ConnectionString == "")
                {
                    Open_OleDbConnection_ACCESS();
                }

                // Needed because the string may already be set while the connection is closed, for
                // example after Close_OleDbConnection_ACCESS or after an adapter Fill.
                if (_OleDbConnection_ACCESS.State == ConnectionState.Closed)
                {
                    _OleDbConnection_ACCESS.Open();
                }

                // Rewrites every standalone True/TRUE/true as -1, the Access value for true,
                // leaving string literals, quoted or bracketed names and longer words untouched.
                sqlCommand = ReplaceTrueKeywords(sqlCommand);


                _OleDbCommand.CommandType = CommandType.Text;
                _OleDbCommand.Connection = _OleDbConnection_ACCESS;
                _OleDbCommand.CommandText = sqlCommand;
                _OleDbCommand.ExecuteNonQuery();
                retVal = true;
            }
            catch (System.AccessViolationException ex)
            {
                if (showMsgError)
                {
                    FPOffer.Utility.Utility.msg("RunSQLCommandReportSupport - " + sqlCommand + " - Error description: " + ex.Message, FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                }
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                if (showMsgError)
                {
                    FPOffer.Utility.Utility.msg("RunSQLCommandReportSupport - " + sqlCommand + " - Error description: " + ex.Message, FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                }
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            catch (System.Exception ex)
            {
                if (showMsgError)
                {
                    FPOffer.Utility.Utility.msg("RunSQLCommandReportSupport - " + sqlCommand + " - Error description: " + ex.Message, FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                }
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return retVal;
        }

        /// <summary>
        /// Scans the text once and tracks whether it is inside a quoted or bracketed span, with
        /// closing holding the character that ends that span, or '\0' outside one. Example: "SET a
        /// = True WHERE b = 'True' AND IsTrue = 1" becomes "SET a = -1 WHERE b = 'True' AND IsTrue
        /// = 1".
        /// </summary>
        internal static string ReplaceTrueKeywords(string sql)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            char closing = '\0';
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (closing != '\0')
                {
                    if (c == closing) closing = '\0';
                    sb.Append(c);
                    i++;
                }
                else if (c == '\'' || c == '"' || c == '[')
                {
                    // A bracket span ends with ']' and a quote span ends with the same quote. A
                    // doubled quote, as in 'it''s', closes the span and reopens it at once, so the
                    // text stays inside the literal.
                    closing = (c == '[') ? ']' : c;
                    sb.Append(c);
                    i++;
                }
                else if (i + 4 <= sql.Length
                    && (sql.Substring(i, 4) == "True" || sql.Substring(i, 4) == "TRUE" || sql.Substring(i, 4) == "true")
                    && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_'))
                    && (i + 4 == sql.Length || !(char.IsLetterOrDigit(sql[i + 4]) || sql[i + 4] == '_')))
                {
                    // Only the exact spellings True, TRUE and true are matched, and only with no
                    // letter, digit or underscore directly before or after. So TrueValue, is_true
                    // and tRUE are left as they are.
                    sb.Append("-1");
                    i += 4;
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }
    }
}
