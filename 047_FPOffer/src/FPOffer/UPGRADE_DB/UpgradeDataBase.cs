/*
 * Applies a plain-text upgrade script to the active database, choosing the Access or MySQL script
 * by the configured database type. executeUpgradeDataBase is the entry point: it shows start and
 * end message boxes around a call to one of the two private upgraders. Each upgrader reads its
 * script line by line from the upgrade folder under the application root. Lines starting with
 * "ID_" become progress text on the shared wait form, and every other line runs as one SQL
 * statement; failures are logged and the run goes on.
 */
using static FPOffer.Connection;
using DevExpress.XtraEditors;
using static FPOffer.Log;
using System;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using System.Data.Common;
using System.Windows.Forms;
using FPOffer.Connection_ACCESS;

namespace FPOffer.UPGRADE_DB
{
    public class UpgradeDataBase
    {
        /// <summary>
        /// Aggiorna il DB nelle sue versioni precedenti
        /// </summary>
        public static void executeUpgradeDataBase()
        {
            try
            {
                Utility.Utility.msg(">>> START PROCEDURE EXECUTE UPGRADE DATA BASE <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The two upgraders catch their own errors, so the end message below still appears
                // when a statement fails.
                switch (ConnectionUtility.ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        extecuteUpgrade_DB_ACCESS();                        
                        break;
                    case Connection.DBType.MySQL:
                        extecuteUpgrade_DB_MYSLQ();
                        break;
                    case Connection.DBType.MSSQL:
                        break;
                }

                Utility.Utility.msg(">>> END PROCEDURE EXECUTE UPGRADE DATA BASE <<<", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Only errors from the message boxes or the dispatch reach here, and they end the
                // procedure without the end message.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }
        }

        private static void compatta_DB_ACCESS()
        {
            try
            {
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
            }

            Utility.Utility.GetAttesaFRM().NascondiProgress();
            
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Esegue l'aggiornamento del DB Access
        /// </summary>
        private static void extecuteUpgrade_DB_ACCESS()
        {
            string sqlCommand = "";
            try
            {
                compatta_DB_ACCESS();

                // The path is RootPath\FOLDER_UPGRADE_DB\FILE_UPGRADE_DB_ACCESS; if the file is
                // absent, nothing is executed and no message is shown.
                string pathFile = BRISATO.Utility.RootPath + "\\" + Properties.Resources.FOLDER_UPGRADE_DB + "\\" + Properties.Resources.FILE_UPGRADE_DB_ACCESS;

                if (File.Exists(pathFile))
                {
                    using (StreamReader sr = new StreamReader(pathFile, System.Text.Encoding.UTF8))
                    {
                        Utility.Utility.GetAttesaFRM().MostraAttesa();
                        Utility.Utility.GetAttesaFRM().MostraProgress();

                        // Each line is sent on its own, so every statement in the script must fit
                        // on a single line.
                        while ((sqlCommand = sr.ReadLine()) != null)
                        {
                            // Marker lines are never sent to the database; they only replace the
                            // wait form text, and DoEvents lets the form repaint while this loop
                            // holds the UI thread.
                            if (sqlCommand.StartsWith("ID_"))
                            {
                                Utility.Utility.GetAttesaFRM().MessageText = sqlCommand;
                                Application.DoEvents();
                            }
                            else
                            {
                                // This per-line try keeps one failing statement from stopping the
                                // script: an exception is logged and the next line follows, while
                                // a false result opens a modal error box that pauses the run until
                                // it is dismissed.
                                try
                                {
                                    bool result = ConnectDB_ACCESS.RunSQLCommand_ACCESS(sqlCommand,false);
                                    if (!result)
                                    {
                                        Utility.Utility.msg("private static void extecuteUpgrade_DB_ACCESS()\r\n" + sqlCommand, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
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

            // Placed after the outer try/catch so the wait form is hidden and closed whether the
            // script ran, failed or was not found.
            Utility.Utility.GetAttesaFRM().NascondiProgress();
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Esegue l'aggiornamento del DB MySQL
        /// </summary>
        private static void extecuteUpgrade_DB_MYSLQ()
        {
            string sqlCommand = "";
            try
            {
                string pathFile = BRISATO.Utility.RootPath + "\\" + Properties.Resources.FOLDER_UPGRADE_DB + "\\" + Properties.Resources.FILE_UPGRADE_DB_MYSQL;

                if (File.Exists(pathFile))
                {
                    using (StreamReader sr = new StreamReader(pathFile, System.Text.Encoding.UTF8))
                    {
                        // Selects the configured database before any script line runs, so
                        // unqualified table names in the script resolve against it.
                        sqlCommand = "Use `" + CREATEDB_MY_SQL.ClassInitDB_MySQL.MYSQL_DB_NAME + "`";

                        ConnectionUtility.ConnectDB.runSQLCommand(sqlCommand, true);

                        Utility.Utility.GetAttesaFRM().MostraAttesa();
                        Utility.Utility.GetAttesaFRM().MostraProgress();

                        while ((sqlCommand = sr.ReadLine()) != null)
                        {
                            if (sqlCommand.StartsWith("ID_"))
                            {
                                Utility.Utility.GetAttesaFRM().MessageText = sqlCommand;
                                Application.DoEvents();
                            }
                            else
                            {
                                try
                                {
                                    if (Program._IS_WEB_APPLICATION)
                                    {
                                        // In web application mode, the script's fixed `fpofferdb`
                                        // qualifier is rewritten to the configured database name;
                                        // otherwise the line runs unchanged.
                                        sqlCommand = sqlCommand.Replace("`fpofferdb`", "`" + CREATEDB_MY_SQL.ClassInitDB_MySQL.MYSQL_DB_NAME + "`");
                                    }

                                    // A false result shows the failing statement, an exception is
                                    // only logged, and in both cases the loop goes on to the next
                                    // line.
                                    bool result = ConnectionUtility.ConnectDB.runSQLCommand(sqlCommand, false);
                                    if (!result)
                                    {
                                        Utility.Utility.msg("private static void extecuteUpgrade_DB_MYSLQ()\r\n" + sqlCommand, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, LogMsgType.ERROR);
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

            // Reached on every path, so the wait form does not stay open after an error or a
            // missing script.
            Utility.Utility.GetAttesaFRM().NascondiProgress();
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();

        }
    }
}
