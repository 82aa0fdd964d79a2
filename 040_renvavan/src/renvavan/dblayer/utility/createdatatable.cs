/*
 * Static helpers run SQL text and fill DataTables over MySQL, OLE DB, SQL Server and SQLite
 * connections, choosing provider classes by the runtime type of the connection. Each operation has
 * overloads. One takes an IDbConnection that the caller already holds and leaves it open. Others
 * take a DBConfiguration or a connection id, get a connection through Configuration, and close it
 * again on both success and failure. Every command and fill runs under one shared lock and reports
 * its outcome through a bool or null return plus the static runSQLCommandError text, which is set
 * to empty on success. String helpers rewrite bracket quoting, IIF, Nz, True/False and table names
 * in SQL text, and two maintenance routines kill sleeping MySQL server threads that belong to
 * connections kept in Configuration.connections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Data.SQLite;
using renvavan.dblayer.config;

using System.Data.SqlClient;
using renvavan.teltador.global;
using renvavan.teltador.global.log;

namespace renvavan.dblayer.utility
{
    /// <summary>
    /// Holds only static members, so every caller in the process shares the same lock, logs and
    /// last-error text.
    /// </summary>
    public class CreateDataTable
    {

        /// <summary>
        /// Serves both as the key that selects the Log instance below and as the source id that
        /// writeInLogFile passes with each entry.
        /// </summary>
        private static readonly string idLog = "dblayer";

        /// <summary>
        /// Receives failed SQL statements written through writeInLogFile.
        /// </summary>
        private static Log log = Log.getInstance(idLog);

        /// <summary>
        /// A separate log used only by AddErroSQLSyntax, so that accented-character warnings stay
        /// apart from execution errors.
        /// </summary>
        private static Log SyntaxLog = Log.getInstance("SyntaxSQLLog");

        /// <summary>
        /// The single monitor taken by every runSQLCommand and FillTable overload. Concurrent
        /// callers therefore execute one statement at a time, even on different connections.
        /// Monitor locks are reentrant, so a call made from inside a locked section on the same
        /// thread does not deadlock.
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// Holds the message from the most recent failure, or an empty string after a success.
        /// Callers read it after a false or null return. It is shared by all methods and threads,
        /// so its content is whatever the last method to finish wrote.
        /// </summary>
        public static string runSQLCommandError = "";
        /// <summary>
        /// Esegue un comando SQL su connessione specificata con commit esplicito
        /// </summary>
        /// <param name="SQLCommandString">Stringa SQL da Eseguire</param>
        /// <param name="conn">Connessione al database</param>
        /// <returns>Esito esecuzione</returns>
        public static bool runSQLCommandCommit(string SQLCommandString, IDbConnection conn)
        {
            // The lock covers the open, the statement and the COMMIT, so no other helper's
            // statement can run on any connection between the two ExecuteNonQuery calls.
            lock (locker)
            {
                try
                {

                    // The exact runtime type is compared, so a subclass of MySqlConnection does
                    // not match this branch.
                    if (conn.GetType().Equals(typeof(MySqlConnection)))
                    {
                        // Opens the caller's connection only when it is not already open; the
                        // method never closes it, so ownership stays with the caller.
                        if (!((IDbConnection)conn).State.Equals(ConnectionState.Open)) ((MySqlConnection)conn).Open();
                        MySqlCommand c = new MySqlCommand();
                        c.Connection = (MySqlConnection)conn;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        // CommandTimeout is in seconds, so 2147483 allows a statement to run for
                        // roughly 24.8 days before the provider cancels it.
                        c.CommandTimeout = 2147483;
                        c.ExecuteNonQuery();
                        // Commits the transaction open on the connection, so the statement stands
                        // also when the caller started one or autocommit is off.
                        c.CommandText = "COMMIT";
                        c.ExecuteNonQuery();
                        // Clears any error left by an earlier call, so a caller that checks
                        // runSQLCommandError after a true result sees an empty string.
                        runSQLCommandError = "";
                        return true;
                    }

                }
                catch (Exception ex)
                {
                    runSQLCommandError = ex.Message;
                    // Messages that begin with "#23000", compared in upper case, are still stored
                    // in runSQLCommandError but are not written to the log file. Every other
                    // failure is logged together with the SQL text.
                    if (!ex.Message.ToUpper().StartsWith(("#23000").ToUpper()))
                    {
                        writeInLogFile("-SQL string: " + SQLCommandString + " - Error description: " + ex.Message);
                    }

                    // The exception does not propagate; callers learn of the failure only through
                    // the false result and runSQLCommandError.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Esegue un comando SQL su connessione specificata
        /// </summary>
        /// <param name="SQLCommandString">Stringa SQL da Eseguire</param>
        /// <param name="conn">Connessione al database</param>
        /// <returns>Esito esecuzione</returns>
        /// 

        public static bool runSQLCommandRollback(string SQLCommandString, IDbConnection conn)
        {
            // Unlike runSQLCommandCommit, no COMMIT follows the statement. When the caller has
            // begun a transaction on this connection, the change stays pending until that
            // transaction is committed or rolled back, for example through CommitTransaction or
            // RoolbackTransaction below.
            lock (locker)
            {
                try
                {

                    if (conn.GetType().Equals(typeof(MySqlConnection)))
                    {
                        // The caller's connection is opened if needed and is left open afterwards,
                        // so it stays usable for the caller's transaction.
                        if (!((IDbConnection)conn).State.Equals(ConnectionState.Open)) ((MySqlConnection)conn).Open();
                        MySqlCommand c = new MySqlCommand();
                        c.Connection = (MySqlConnection)conn;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.CommandTimeout = 2147483;
                        // The statement runs with the provider's default settings, without a
                        // command-level transaction being assigned, on whatever state the
                        // connection already has.
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        return true;
                    }

                }
                catch (Exception ex)
                {
                    runSQLCommandError = ex.Message;
                    // Uses the same "#23000" prefix filter as the other command methods, so that
                    // class of messages is stored but not logged.
                    if (!ex.Message.ToUpper().StartsWith(("#23000").ToUpper()))
                    {
                        writeInLogFile("-SQL string: " + SQLCommandString + " - Error description: " + ex.Message);
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Esegue un comando SQL su connessione specificata
        /// </summary>
        /// <param name="SQLCommandString">Stringa SQL da Eseguire</param>
        /// <param name="conn">Connessione al database</param>
        /// <returns>Esito esecuzione</returns>
        /// 

        public static bool runSQLCommand(string SQLCommandString, IDbConnection conn)
        {
            // Same path as runSQLCommandRollback. The connection stays open after the statement
            // because it belongs to the caller; the DBConfiguration and idConn overloads close
            // theirs instead.
            lock (locker)
            {
                try
                {

                    if (conn.GetType().Equals(typeof(MySqlConnection)))
                    {
                        // Opening here lets a caller pass a connection that is closed, while still
                        // reusing one that is already open.
                        if (!((IDbConnection)conn).State.Equals(ConnectionState.Open)) ((MySqlConnection)conn).Open();
                        MySqlCommand c = new MySqlCommand();
                        c.Connection = (MySqlConnection)conn;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.CommandTimeout = 2147483;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        return true;
                    }

                }
                catch (Exception ex)
                {
                    runSQLCommandError = ex.Message;
                    // The log line combines the SQL text and the provider message, so a maintainer
                    // can replay the failing statement.
                    if (!ex.Message.ToUpper().StartsWith(("#23000").ToUpper()))
                    {
                        writeInLogFile("-SQL string: " + SQLCommandString + " - Error description: " + ex.Message);
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Esegue un comando SQL su connessione specificata
        /// </summary>
        /// <param name="SQLCommandString">Stringa SQL da Eseguire</param>
        /// <param name="conf">Configurazione del database</param>
        /// <returns>Esito esecuzione</returns>
        /// 

        public static bool runSQLCommand(string SQLCommandString, DBConfiguration conf)
        {

            // The lock is taken before the connection is obtained, so fetching, opening, executing
            // and closing happen as one serialized step.
            lock (locker)
            {

                // Declared outside the try so that the catch block can close a connection that was
                // opened before the failure.
                IDbConnection conndb = null;
                try
                {
                    // The connection comes from Configuration for the given settings. A null
                    // result means no connection could be made and produces a message that names
                    // the server and port from conf.
                    conndb = Configuration.getConnection(conf);
                    if (conndb == null)
                    {
                        runSQLCommandError = "Impossibile la connessione con il server MySQL:" + conf.DBServer + " su porta:" + conf.Port;
                        return false;
                    }
                    // Only MySQL connections are executed through this overload. Any other
                    // connection type skips execution and reaches the false return below.
                    if (conndb.GetType().Equals(typeof(MySqlConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open)) ((IDbConnection)conndb).Open();
                        MySqlCommand c = new MySqlCommand();
                        c.Connection = (MySqlConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.CommandTimeout = 2147483;
                        c.ExecuteNonQuery();
                        // Closing immediately after the statement returns the connection before
                        // the lock is released; the local is then set to null.
                        conndb.Close();
                        conndb = null;
                        runSQLCommandError = "";
                        return true;
                    }

                    // Reached for non-MySQL connection types. runSQLCommandError keeps whatever
                    // value it already had on this path.
                    return false;
                }
                catch (Exception ex)
                {
                    runSQLCommandError = ex.Message;
                    if (!ex.Message.ToUpper().StartsWith(("#23000").ToUpper()))
                    {
                        writeInLogFile("-SQL string: " + SQLCommandString + " - Error description: " + ex.Message);
                    }
                    // A failure after the open still closes the connection, so a broken statement
                    // does not leave it open.
                    if (!(conndb == null))
                    {
                        conndb.Close();
                    }
                    conndb = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Esegue un comando SQL su connessione specificata
        /// </summary>
        /// <param name="SQLCommandString">Stringa SQL da Eseguire</param>
        /// <param name="conf">Configurazione del database</param>
        /// <param name="lastId">Ultimo id inserito</param>
        /// <returns>Esito esecuzione</returns>
        /// 
        /// 
        /// 

        public static bool runSQLCommandNewId(string SQLCommandString, DBConfiguration conf, out long lastId)
        {

            lock (locker)
            {
                // The out parameter is assigned before anything can fail, so every early return
                // and the catch block hand back 0 when no id was obtained.
                lastId = 0;
                IDbConnection conndb = null;
                try
                {
                    conndb = Configuration.getConnection(conf);
                    if (conndb == null)
                    {
                        runSQLCommandError = "Impossibile la connessione con il server MySQL:" + conf.DBServer + " su porta:" + conf.Port;
                        return false;
                    }
                    if (conndb.GetType().Equals(typeof(MySqlConnection)))
                    {
                        // The connection is opened here, and the same command object is used for
                        // both the insert and the id lookup below.
                        if (!conndb.State.Equals(ConnectionState.Open)) ((IDbConnection)conndb).Open();
                        MySqlCommand c = new MySqlCommand();

                        c.Connection = (MySqlConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.CommandTimeout = 2147483;
                        c.ExecuteNonQuery();
                        // LastInsertedId is the auto-increment value generated by the insert just
                        // executed on this command, read before the connection is closed.
                        lastId = c.LastInsertedId;
                        conndb.Close();
                        conndb = null;
                        runSQLCommandError = "";
                        return true;
                    }

                    // Non-MySQL connections return false with lastId still 0.
                    return false;
                }
                catch (Exception ex)
                {
                    runSQLCommandError = ex.Message;
                    if (!ex.Message.ToUpper().StartsWith(("#23000").ToUpper()))
                    {
                        writeInLogFile("-SQL string: " + SQLCommandString + " - Error description: " + ex.Message);
                    }
                    // Closes the connection on failure; lastId stays 0 because the assignment
                    // above runs only after a successful ExecuteNonQuery.
                    if (!(conndb == null))
                    {
                        conndb.Close();
                    }
                    conndb = null;
                    return false;
                }
            }
        }

        public static bool runSQLCommandNewId(string SQLCommandString, string idConn, out long lastId)
        {
            lock (locker)
            {
                // lastId starts at 0 and is changed only in the MySQL branch. The OLE DB, SQL
                // Server and SQLite branches report success with lastId still 0.
                lastId = 0;
                IDbConnection conndb = null;
                try
                {
                    // Resolves the id through Configuration's connection lookup; when the lookup
                    // gives null, the configuration is read as well to choose between two error
                    // messages.
                    conndb = Configuration.getConnection(idConn);
                    if (conndb == null)
                    {
                        // A null configuration means the id itself is unknown; a non-null
                        // configuration means the id exists but its server could not be reached.
                        DBConfiguration conf = Configuration.getDBConfiguration(idConn);
                        if (conf == null)
                        {
                            runSQLCommandError = "Impossibile trovare la connessione " + idConn;
                        }
                        else
                        {
                            runSQLCommandError = "Impossibile la connessione con il server MySQL:" + conf.DBServer + " su porta:" + conf.Port;

                        }
                        return false;
                    }

                    // The provider branches are tested in the order MySQL, OLE DB, SQL Server,
                    // SQLite. Each branch returns, so at most one executes.
                    if (conndb.GetType().Equals(typeof(MySqlConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open)) ((IDbConnection)conndb).Open();
                        MySqlCommand c = new MySqlCommand();
                        c.Connection = (MySqlConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.CommandTimeout = 2147483;
                        c.ExecuteNonQuery();

                        lastId = c.LastInsertedId;
                        conndb.Close();
                        conndb = null;
                        runSQLCommandError = "";
                        return true;
                    }

                    // The OLE DB branch sets no command timeout, so the provider default applies.
                    if (conndb.GetType().Equals(typeof(OleDbConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open)) ((OleDbConnection)conndb).Open();
                        OleDbCommand c = new OleDbCommand();
                        c.Connection = (OleDbConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        conndb.Close();
                        conndb = null;
                        return true;

                    }
                    if (conndb.GetType().Equals(typeof(SqlConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open))
                        {
                            // A closed SQL Server connection gets its connection string assigned
                            // again from Configuration before it is reopened.
                            conndb.ConnectionString = (Configuration.getConnectionString(idConn));
                            ((SqlConnection)conndb).Open();
                        }
                        SqlCommand c = new SqlCommand();
                        c.Connection = (SqlConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";

                        // conndb cannot be null at this point because it was dereferenced above,
                        // so the close always runs on this path.
                        if (!(conndb == null))
                        {
                            ((SqlConnection)conndb).Close();
                        }
                        conndb = null;
                        return true;

                    }

                    if (conndb.GetType().Equals(typeof(SQLiteConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open))
                        {
                            // The SQLite branch follows the same rule: it reassigns the connection
                            // string from Configuration before reopening a closed connection.
                            conndb.ConnectionString = (Configuration.getConnectionString(idConn));
                            ((SQLiteConnection)conndb).Open();
                        }
                        SQLiteCommand c = new SQLiteCommand();
                        c.Connection = (SQLiteConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        ((SQLiteConnection)conndb).Close();
                        conndb = null;
                        return true;
                    }

                    // A connection of any type other than the four listed returns false without
                    // running the statement.
                    return false;
                }
                catch (Exception ex)
                {
                    runSQLCommandError = ex.Message;

                    if (!ex.Message.ToUpper().StartsWith(("#23000").ToUpper()))
                    {
                        writeInLogFile("-SQL string: " + SQLCommandString + " - Error description: " + ex.Message);
                    }

                    // Closes whatever connection was obtained before the failure; a failure inside
                    // getConnection leaves conndb null, so nothing is closed.
                    if (!(conndb == null))
                    {
                        conndb.Close();
                    }
                    conndb = null;
                    return false;
                }
            }
        }


        /// <summary>
        /// Esegue un comando SQL su connessione specificata
        /// </summary>
        /// <param name="SQLCommandString">Stringa SQL da Eseguire</param>
        /// <param name="idConn">Identificativo della connessione</param>
        /// <returns>Esito esecuzione</returns>
        /// 

        public static bool runSQLCommand(string SQLCommandString, string idConn)
        {
            // Same provider dispatch as runSQLCommandNewId with an id, without reading back a
            // generated key.
            lock (locker)
            {
                IDbConnection conndb = null;
                try
                {
                    // A null connection leads to one of two messages, for an unknown id or for an
                    // unreachable server.
                    conndb = Configuration.getConnection(idConn);
                    if (conndb == null)
                    {
                        DBConfiguration conf = Configuration.getDBConfiguration(idConn);
                        if (conf == null)
                        {
                            runSQLCommandError = "Impossibile trovare la connessione " + idConn;
                        }
                        else
                        {
                            runSQLCommandError = "Impossibile la connessione con il server MySQL:" + conf.DBServer + " su porta:" + conf.Port;

                        }
                        return false;
                    }

                    if (conndb.GetType().Equals(typeof(MySqlConnection)))
                    {
                        // Only the MySQL branch sets the long CommandTimeout; the other providers
                        // keep their default timeouts.
                        if (!conndb.State.Equals(ConnectionState.Open)) ((IDbConnection)conndb).Open();
                        MySqlCommand c = new MySqlCommand();
                        c.Connection = (MySqlConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.CommandTimeout = 2147483;
                        c.ExecuteNonQuery();
                        conndb.Close();
                        conndb = null;
                        runSQLCommandError = "";
                        return true;
                    }

                    if (conndb.GetType().Equals(typeof(OleDbConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open)) ((OleDbConnection)conndb).Open();
                        OleDbCommand c = new OleDbCommand();
                        c.Connection = (OleDbConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        conndb.Close();
                        conndb = null;
                        return true;

                    }
                    if (conndb.GetType().Equals(typeof(SqlConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open))
                        {
                            // The connection string is restored from Configuration before a closed
                            // SQL Server connection is opened.
                            conndb.ConnectionString = (Configuration.getConnectionString(idConn));
                            ((SqlConnection)conndb).Open();
                        }
                        SqlCommand c = new SqlCommand();
                        c.Connection = (SqlConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        ((SqlConnection)conndb).Close();
                        conndb = null;
                        return true;

                    }
                    if (conndb.GetType().Equals(typeof(SQLiteConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open))
                        {
                            // The SQLite branch follows the same pattern before reopening a closed
                            // connection.
                            conndb.ConnectionString = (Configuration.getConnectionString(idConn));
                            ((SQLiteConnection)conndb).Open();
                        }
                        SQLiteCommand c = new SQLiteCommand();
                        c.Connection = (SQLiteConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        ((SQLiteConnection)conndb).Close();
                        conndb = null;
                        return true;
                    }

                    // Connection types other than MySQL, OLE DB, SQL Server and SQLite give false.
                    return false;
                }
                catch (Exception ex)
                {
                    runSQLCommandError = ex.Message;

                    // Failures are logged unless the message starts with "#23000";
                    // runSQLCommandError is set in both cases.
                    if (!ex.Message.ToUpper().StartsWith(("#23000").ToUpper()))
                    {
                        writeInLogFile("-SQL string: " + SQLCommandString + " - Error description: " + ex.Message);
                    }

                    if (!(conndb == null))
                    {
                        conndb.Close();
                    }
                    conndb = null;
                    return false;
                }
            }
        }

        /// <summary>
        /// Esegue un comando SQL su connessione specificata
        /// </summary>
        /// <param name="SQLCommandString">Stringa SQL da Eseguire</param>
        /// <param name="idConn">Identificativo della connessione</param>
        /// <param name="withoutDB">Connessione senza database selezionato</param>
        /// <returns>Esito esecuzione</returns>
        /// 

        public static bool runSQLCommand(string SQLCommandString, string idConn, bool withoutDB)
        {
            // Same dispatch as the idConn overload. The extra flag is passed on to Configuration,
            // which chooses how the connection is built.
            lock (locker)
            {
                IDbConnection conndb = null;
                try
                {
                    // The withoutDB flag goes only to getConnection. The null-connection handling
                    // below still reads the plain configuration for the id.
                    conndb = Configuration.getConnection(idConn, withoutDB);
                    if (conndb == null)
                    {
                        DBConfiguration conf = Configuration.getDBConfiguration(idConn);
                        if (conf == null)
                        {
                            runSQLCommandError = "Impossibile trovare la connessione " + idConn;
                        }
                        else
                        {
                            runSQLCommandError = "Impossibile la connessione con il server MySQL:" + conf.DBServer + " su porta:" + conf.Port;

                        }
                        return false;
                    }

                    if (conndb.GetType().Equals(typeof(MySqlConnection)))
                    {
                        // The branches below match the idConn overload; the connection is closed
                        // after every successful statement.
                        if (!conndb.State.Equals(ConnectionState.Open)) ((IDbConnection)conndb).Open();
                        MySqlCommand c = new MySqlCommand();
                        c.Connection = (MySqlConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.CommandTimeout = 2147483;
                        c.ExecuteNonQuery();
                        conndb.Close();
                        conndb = null;
                        runSQLCommandError = "";
                        return true;
                    }

                    if (conndb.GetType().Equals(typeof(OleDbConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open)) ((OleDbConnection)conndb).Open();
                        OleDbCommand c = new OleDbCommand();
                        c.Connection = (OleDbConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        conndb.Close();
                        conndb = null;
                        return true;

                    }
                    if (conndb.GetType().Equals(typeof(SqlConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open))
                        {
                            conndb.ConnectionString = (Configuration.getConnectionString(idConn));
                            ((SqlConnection)conndb).Open();
                        }
                        SqlCommand c = new SqlCommand();
                        c.Connection = (SqlConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        // Closed through the interface, which has the same effect as the
                        // SqlConnection cast used in the other overloads.
                        conndb.Close();
                        conndb = null;
                        return true;

                    }
                    if (conndb.GetType().Equals(typeof(SQLiteConnection)))
                    {
                        if (!conndb.State.Equals(ConnectionState.Open))
                        {
                            conndb.ConnectionString = (Configuration.getConnectionString(idConn));
                            ((SQLiteConnection)conndb).Open();
                        }
                        SQLiteCommand c = new SQLiteCommand();
                        c.Connection = (SQLiteConnection)conndb;
                        c.CommandType = CommandType.Text;
                        c.CommandText = SQLCommandString;
                        c.ExecuteNonQuery();
                        runSQLCommandError = "";
                        conndb.Close();
                        conndb = null;
                        return true;
                    }

                    return false;
                }
                catch (Exception ex)
                {
                    // In this overload the connection is closed before the error text is recorded;
                    // both steps run before false is returned.
                    if (!(conndb == null))
                    {
                        conndb.Close();
                    }
                    conndb = null;
                    runSQLCommandError = ex.Message;

                    // The "#23000" filter applies here too; the SQL text is logged for all other
                    // messages.
                    if (!ex.Message.ToUpper().StartsWith(("#23000").ToUpper()))
                    {
                        writeInLogFile("-SQL string: " + SQLCommandString + " - Error description: " + ex.Message);
                    }
                    return false;
                }
            }
        }


        /// <summary>
        /// Compila un Data Table da un comando SQL su connessione specificata
        /// </summary>
        /// <param name="query">Comando SQL per compilazione Datatable</param>
        /// <param name="connId">Identificativo della connessione</param>
        /// <returns>Datatable</returns>
        /// 

        public static DataTable FillTable(string query, string connId)
        {
            // Declared outside the try so that the catch can close a connection that was opened
            // before the failure.
            IDbConnection conndb = null;
            try
            {
                // The lock sits inside the try. An exception thrown anywhere in the locked block
                // releases the lock first and is then handled by the catch, which runs outside the
                // lock.
                lock (locker)
                {
                    conndb = Configuration.getConnection(connId);
                    if (conndb == null)
                    {
                        DBConfiguration conf = Configuration.getDBConfiguration(connId);
                        if (conf == null)
                        {
                            runSQLCommandError = "Impossibile trovare la connessione " + connId;
                        }
                        else
                        {
                            runSQLCommandError = "Impossibile la connessione con il server MySQL:" + conf.DBServer + " su porta:" + conf.Port;

                        }
                        // Returns null rather than an empty table, so callers must check for null
                        // before reading rows.
                        return null;
                    }

                    // Opened before the adapter is chosen; the connection is closed again below,
                    // after the rows are copied.
                    if (!((IDbConnection)conndb).State.Equals(ConnectionState.Open)) ((IDbConnection)conndb).Open();
                    // The adapter and its select command are created to match the connection's
                    // provider, because the adapter needs a command of the same provider family.
                    IDbDataAdapter dat = null;
                    if (conndb.GetType().Equals(typeof(MySqlConnection)))
                    {
                        dat = new MySqlDataAdapter();
                        dat.SelectCommand = new MySqlCommand();
                    }
                    else
                    {
                        if (conndb.GetType().Equals(typeof(OleDbConnection)))
                        {
                            dat = new OleDbDataAdapter();
                            dat.SelectCommand = new OleDbCommand();
                        }
                        else
                        {
                            if (conndb.GetType().Equals(typeof(SqlConnection)))
                            {
                                dat = new SqlDataAdapter();
                                dat.SelectCommand = new SqlCommand();
                            }
                            else
                            {
                                if (conndb.GetType().Equals(typeof(SQLiteConnection)))
                                {
                                    dat = new SQLiteDataAdapter();
                                    dat.SelectCommand = new SQLiteCommand();
                                }
                            }
                        }
                    }
                    // The command runs on the connection obtained above and uses the caller's
                    // query text unchanged.
                    dat.SelectCommand.Connection = conndb;
                    dat.SelectCommand.CommandText = query;

                    DataSet ds = new DataSet();
                    // Fill places each result set returned by the query into its own table in the
                    // DataSet; only the first table is used below.
                    dat.Fill(ds);

                    runSQLCommandError = "";
                    // Clone copies the columns and constraints but no rows. The loop then adds
                    // each row with LoadDataRow and acceptChanges set to true, so every returned
                    // row has the Unchanged state. A query that returns no result set leaves the
                    // DataSet with no tables; Tables[0] then throws and the method returns null.
                    DataTable returnDataTable = ds.Tables[0].Clone();
                    foreach (var dr in ds.Tables[0].Rows)
                    {
                        // Process the current DataRow (dr)
                        returnDataTable.LoadDataRow(((System.Data.DataRow)(dr)).ItemArray, true);
                    }
                    // The connection is closed before the table is returned, so the returned
                    // DataTable is detached from the database.
                    if (!(conndb == null))
                    {
                        conndb.Close();
                    }
                    conndb = null;
                    return returnDataTable;
                }

            }
            catch (Exception ex)
            {
                // StackTrace(1, false) skips FillTable's own frame, so frame 0 describes the
                // method that called FillTable, formatted by FormattedErrorString.
                string methodName = FormattedErrorString(new System.Diagnostics.StackTrace(1, false).GetFrame(0).GetMethod());

                if (!(conndb == null))
                {
                    conndb.Close();
                }
                conndb = null;
                // Fill errors are stored in runSQLCommandError only and are not written to the log
                // file. The text has the form "FillTable - <query> - Description: <message>"
                // followed by the caller's description on the next line.
                runSQLCommandError = "FillTable - " + query + " - Description: " + ex.Message + "\r\n" + methodName;
                return null;
            }
        }


        /// <summary>
    /// Compila un Data Table da un comando SQL su connessione specificata
    /// </summary>
    /// <param name="query">Comando SQL per compilazione Datatable</param>
    /// <param name="conn">Connessione al database</param>
    /// <returns>Datatable</returns>
    /// 

        public static DataTable FillTable(string query, IDbConnection conn)
        {

            // Works on a connection the caller holds. It is opened if needed and is not closed
            // afterwards, so the caller keeps ownership.
            try
            {



                lock (locker)
                {

                    // An already open connection is reused as it is, including any state it has.
                    if (!(((IDbConnection)conn).State.Equals(ConnectionState.Open))) ((IDbConnection)conn).Open();
                    IDbDataAdapter dat = null;
                    if (conn.GetType().Equals(typeof(MySqlConnection)))
                    {
                        dat = new MySqlDataAdapter();
                        dat.SelectCommand = new MySqlCommand();
                    }

                    else
                    {
                        if (conn.GetType().Equals(typeof(OleDbConnection)))
                        {
                            dat = new OleDbDataAdapter();
                            dat.SelectCommand = new OleDbCommand();
                        }
                        else
                        {
                            if (conn.GetType().Equals(typeof(SqlConnection)))
                            {
                                dat = new SqlDataAdapter();
                                dat.SelectCommand = new SqlCommand();
                            }
                            else
                            {
                                if (conn.GetType().Equals(typeof(SQLiteConnection)))
                                {
                                    dat = new SQLiteDataAdapter();
                                    dat.SelectCommand = new SQLiteCommand();
                                }
                            }
                        }

                    }
                    // The select command is bound to the caller's connection; no transaction is
                    // assigned to it.
                    dat.SelectCommand.Connection = conn;
                    dat.SelectCommand.CommandText = query;

                    DataSet ds = new DataSet();
                    dat.Fill(ds);

                    runSQLCommandError = "";
                    DataTable returnDataTable = ds.Tables[0].Clone();
                    foreach (var dr in ds.Tables[0].Rows)
                    {
                        // Process the current DataRow (dr)
                        returnDataTable.LoadDataRow(((System.Data.DataRow)(dr)).ItemArray, true);
                    }

                    // Returns without closing conn, so the caller can go on using the same
                    // connection.
                    return returnDataTable;
                }

            }
            catch (Exception ex)
            {
                // On failure the connection is left in whatever state it reached, and the error
                // text records the query and the calling method.
                string methodName = FormattedErrorString(new System.Diagnostics.StackTrace(1, false).GetFrame(0).GetMethod());

                runSQLCommandError = "FillTable - " + query + " - Description: " + ex.Message + "\r\n" + methodName;
                return null;
            }
        }



        
        /// <summary>
        /// Same flow as the connId overload, except that the connection comes from a
        /// DBConfiguration and an unreachable server is the only null case reported.
        /// </summary>
        public static DataTable FillTable(string query, DBConfiguration conf)
        {

            IDbConnection conndb = null;

            try
            {



                lock (locker)
                {

                    // A null connection produces a message that names the server and port from
                    // conf, and the method returns null.
                    conndb = Configuration.getConnection(conf);
                    if (conndb == null)
                    {
                        runSQLCommandError = "Impossibile la connessione con il server MySQL:" + conf.DBServer + " su porta:" + conf.Port;
                        return null;
                    }


                    // Opens the connection when it is not already open; it is closed again after
                    // the rows are copied.
                    if (!((IDbConnection)conndb).State.Equals(ConnectionState.Open)) ((IDbConnection)conndb).Open();
                    IDbDataAdapter dat = null;
                    if (conndb.GetType().Equals(typeof(MySqlConnection)))
                    {
                        dat = new MySqlDataAdapter();
                        dat.SelectCommand = new MySqlCommand();
                    }

                    else
                    {
                        if (conndb.GetType().Equals(typeof(OleDbConnection)))
                        {
                            dat = new OleDbDataAdapter();
                            dat.SelectCommand = new OleDbCommand();
                        }
                        else
                        {
                            if (conndb.GetType().Equals(typeof(SqlConnection)))
                            {
                                dat = new SqlDataAdapter();
                                dat.SelectCommand = new SqlCommand();
                            }
                            else
                            {
                                if (conndb.GetType().Equals(typeof(SQLiteConnection)))
                                {
                                    dat = new SQLiteDataAdapter();
                                    dat.SelectCommand = new SQLiteCommand();
                                }
                            }
                        }

                    }
                    dat.SelectCommand.Connection = conndb;
                    dat.SelectCommand.CommandText = query;

                    DataSet ds = new DataSet();
                    // Fill places each result set in its own table; Tables[0] below is the first
                    // one.
                    dat.Fill(ds);

                    runSQLCommandError = "";
                    // Copies the schema first and then each row with acceptChanges true, so the
                    // returned rows are Unchanged.
                    DataTable returnDataTable = ds.Tables[0].Clone();
                    foreach (var dr in ds.Tables[0].Rows)
                    {
                        // Process the current DataRow (dr)
                        returnDataTable.LoadDataRow(((System.Data.DataRow)(dr)).ItemArray, true);
                    }

                    // The connection is closed before the table is returned.
                    if (!(conndb == null))
                    {
                        conndb.Close();
                    }
                    conndb = null;
                    return returnDataTable;
                }

            }
            catch (Exception ex)
            {
                string methodName = FormattedErrorString(new System.Diagnostics.StackTrace(1, false).GetFrame(0).GetMethod());

                if (!(conndb == null))
                {
                    conndb.Close();
                }
                conndb = null;
                // The query text and the caller's method description go into runSQLCommandError;
                // the log file is not written.
                runSQLCommandError = "FillTable - " + query + " - Description: " + ex.Message + "\r\n" + methodName;
                return null;
            }
        }




        /// <summary>
        /// Esegue NZ mysql emulato con C#
        /// </summary>
        /// <param name="valore">Valore</param>
        /// <param name="valdef">ValoreDefault</param>
        /// <returns>NUOVO VALORE DI DEFAULT</returns>
        /// 

        public static object NZ(object valore, object valdef)
        {
            // Returns valdef for a null reference, DBNull.Value or the empty string; any other
            // value, including 0 or whitespace, is returned as is. For example, NZ(DBNull.Value,
            // 0) gives 0, while NZ("abc", 0) gives "abc".
            if ((valore == null) || valore.Equals(null) || valore.Equals(DBNull.Value) || (valore.Equals("")))
            {
                return valdef;
            }
            else
            {
                return valore;
            }
        }
        /// <summary>
        /// Restituisce i doppi apici
        /// </summary>
        /// <returns>i doppi apici</returns>
        /// 

        public static string DAP()
        {
            // Character code 34 is the double quote, so the method returns a one-character string
            // holding ".
            return Convert.ToChar(34).ToString();
        }

        /// <summary>
        /// Returns the largest value of the named column across all rows. Every value must be boxed
        /// as a long, because the cast below unboxes and throws for an int, a decimal or DBNull.
        /// </summary>
        public static long searchMax(DataTable sourceDt, string field)
        {
            // Seeding from the first row instead of from 0 lets all-negative columns work: for
            // values -4 and -2 the result is -2, and for 3, 9 and 5 it is 9.
            bool firstRun = true;
            long valMax = 0;
            for (int i = 0; i <= sourceDt.Rows.Count - 1; i++)
            {
                if (firstRun)
                {
                    firstRun = false;
                    valMax = (long)sourceDt.Rows[i][field];

                }
                else
                {

                    if ((long)sourceDt.Rows[i][field] > valMax)
                    {
                        valMax = (long)sourceDt.Rows[i][field];
                    }
                }
            }
            // An empty table skips the loop and gives 0.
            return valMax;
        }


        /// <summary>
        /// Aggiunge errori di scrittura
        /// </summary>
        /// <param name="sql">Query eseguita di cui scrivere il log</param>
        /// 
        /// 

        private static void AddErroSQLSyntax(string sql)
        {
            // Any exception, including a null argument, is swallowed, so a logging problem never
            // stops the caller.
            try
            {
                // Upper-casing first makes each search below match both forms of the vowel; for
                // example, both "è" and "È" are found through "È".
                sql = sql.ToUpper();
                // Each accented vowel is checked separately, so a statement holding à and ò writes
                // two entries, each with the full upper-cased SQL text.
                if (sql.IndexOf("à".ToUpper()) != -1)
                {
                    SyntaxLog.writeError("Riscontrata à in sqlString - " + sql, "AddErroSQLSyntax", "SyntaxSQLLog");
                }
                if (sql.IndexOf("è".ToUpper()) != -1)
                {
                    SyntaxLog.writeError("Riscontrata è in sqlString - " + sql, "AddErroSQLSyntax", "SyntaxSQLLog");
                }
                if (sql.IndexOf("ì".ToUpper()) != -1)
                {
                    SyntaxLog.writeError("Riscontrata ì in sqlString - " + sql, "AddErroSQLSyntax", "SyntaxSQLLog");
                }
                if (sql.IndexOf("ò".ToUpper()) != -1)
                {
                    SyntaxLog.writeError("Riscontrata ò in sqlString - " + sql, "AddErroSQLSyntax", "SyntaxSQLLog");
                }
                if (sql.IndexOf("ù".ToUpper()) != -1)
                {
                    SyntaxLog.writeError("Riscontrata ù in sqlString - " + sql, "AddErroSQLSyntax", "SyntaxSQLLog");
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Ripulisce l'SQL dai caratteri non corretti con il database MYSQL.
        /// </summary>
        /// <param name="SQLInstr">Stringa SQL da ripulire</param>
        /// <returns>Stringa SQL ripulita</returns>
        /// 
        /// 


        public static string removeUncorrectChar(string SQLInstr, string Modo)
        {
            // The check runs on the text as received, before any replacement, so the log shows the
            // caller's original statement.
            AddErroSQLSyntax(SQLInstr);
            // Square-bracket identifier quoting is turned into the backticks that MySQL uses;
            // ToUpper on a bracket leaves it unchanged.
            SQLInstr = SQLInstr.Replace("[".ToUpper(), "`");
            SQLInstr = SQLInstr.Replace("]".ToUpper(), "`");
            // String.Replace is case-sensitive, and the search texts are upper-cased, so only the
            // upper-case spellings IIF( and NZ( are rewritten, to IF( and IFNull(.
            SQLInstr = SQLInstr.Replace("iif(".ToUpper(), "IF(");
            SQLInstr = SQLInstr.Replace(" iif(".ToUpper(), " IF(");
            SQLInstr = SQLInstr.Replace("Nz(".ToUpper(), "IFNull(");
            SQLInstr = SQLInstr.Replace(",Nz(".ToUpper(), ",IFNull(");
            SQLInstr = SQLInstr.Replace(" Nz(".ToUpper(), " IFNull(");
            // Replaces every upper-case TRUE and FALSE in the text with 1 and 0, wherever they
            // occur in the statement.
            SQLInstr = SQLInstr.Replace("True".ToUpper(), "1");
            SQLInstr = SQLInstr.Replace("False".ToUpper(), "0");
            // Table names are rewritten last, using the Modo flag, after the function and literal
            // replacements.
            SQLInstr = replaceTableName(SQLInstr, Modo);
            return SQLInstr;
        }
        /// <summary>
        /// Sostituisce i nomi delle tabelle per layout diversi tra quelli utilizzati nei report in FPAccss e quelli utilizzabili con TeltaDor.
        /// </summary>
        /// <param name="SQLInstr">Stringa SQL originale</param>
        /// <param name="Modo">Parametro utilizzato per ricordare se si sta eseguendo una stringa con un datarive o meno.</param>
        /// <returns>Stringa SQL con i nomi corrispondenti per le tabelle di TELTADOR - Utilizzata per i PDF costruiti con FPACCESS</returns>
        /// 

        public static string replaceTableName(string SQLInstr, string Modo)
        {
            // Modo is compared case-insensitively; "SEL" and "CMD" select the two rewrite sets,
            // and any other value leaves the text unchanged. A null Modo throws.
            if (Modo.ToUpper().Equals("SEL"))
            {
                // In SEL mode the whole statement is upper-cased first, so each search text is
                // upper-cased as well to match it.
                SQLInstr = SQLInstr.ToUpper();
                SQLInstr = SQLInstr.Replace("DocumentiVoci-QtaPrelevate".ToUpper(), "DocumentiVociQtaPrelevate");
                SQLInstr = SQLInstr.Replace("DocumentiVoci-QtaPrelevate.".ToUpper(), "DocumentiVociQtaPrelevate.");
                SQLInstr = SQLInstr.Replace("Ordini-Voci".ToUpper(), "OrdiniVoci");
                SQLInstr = SQLInstr.Replace("DocumentiECG".ToUpper(), "Documenti");
                SQLInstr = SQLInstr.Replace("DocumentiVociECG".ToUpper(), "DocumentiVoci");
                // Order matters: the longer name is rewritten before the plain VariantiECG rule
                // below, so that rule cannot cut into the middle of it.
                SQLInstr = SQLInstr.Replace("DocumentiVociVariantiECG".ToUpper(), "DocumentiVociVarianti");
                SQLInstr = SQLInstr.Replace("ArticoliECG".ToUpper(), "Articoli");
                SQLInstr = SQLInstr.Replace("ArticoliFornitoriECG".ToUpper(), "ArticoliFornitori");
                SQLInstr = SQLInstr.Replace("ArticoliFornitoriCostiECG".ToUpper(), "ArticoliFornitoriCosti");
                SQLInstr = SQLInstr.Replace("ArticoliDatiTecniciECG".ToUpper(), "ArticoliDatiTecnici");
                SQLInstr = SQLInstr.Replace("ArticoliVariantiAmmesseECG".ToUpper(), "ArticoliVariantiAmmesse");
                SQLInstr = SQLInstr.Replace("VariantiUtilizziECG".ToUpper(), "VariantiUtilizzi");
                SQLInstr = SQLInstr.Replace("VariantiGenereECG".ToUpper(), "VariantiGenere");
                SQLInstr = SQLInstr.Replace("VariantiECG".ToUpper(), "Varianti");
                SQLInstr = SQLInstr.Replace("DocumentiVociQtàPrelevate".ToUpper(), "DocumentiVociQuantitaPrelevate");
                SQLInstr = SQLInstr.Replace("DocumentiVociQtaPrelevate".ToUpper(), "DocumentiVociQuantitaPrelevate");
            }
            else
            {
                // CMD mode keeps the caller's casing and matches the names exactly as written.
                if (Modo.ToUpper().Equals("CMD"))
                {
                    // Hyphenated names become names without the hyphen, for example Ordini-Voci
                    // becomes OrdiniVoci.
                    SQLInstr = SQLInstr.Replace("DocumentiVoci-QtaPrelevate", "DocumentiVociQtaPrelevate");
                    SQLInstr = SQLInstr.Replace("DocumentiVoci-QtaPrelevate.", "DocumentiVociQtaPrelevate.");
                    SQLInstr = SQLInstr.Replace("Ordini-Voci", "OrdiniVoci");
                    SQLInstr = SQLInstr.Replace("Ordini-VociVarianti", "OrdiniVociVarianti");
                    SQLInstr = SQLInstr.Replace("Consegne-PrelievoVoci", "ConsegnePrelievoVoci");
                    SQLInstr = SQLInstr.Replace("Consegne-Voci", "ConsegneVoci");
                    SQLInstr = SQLInstr.Replace("Consegne-VociVarianti", "ConsegneVociVarianti");
                    SQLInstr = SQLInstr.Replace("DocumentiECG", "Documenti");
                    SQLInstr = SQLInstr.Replace("DocumentiVociECG", "DocumentiVoci");
                    SQLInstr = SQLInstr.Replace("DocumentiVociVariantiECG", "DocumentiVociVarianti");
                    SQLInstr = SQLInstr.Replace("ArticoliECG", "Articoli");
                    SQLInstr = SQLInstr.Replace("ArticoliListinoECG", "ArticoliListino");
                    SQLInstr = SQLInstr.Replace("ArticoliFornitoriECG", "ArticoliFornitori");
                    SQLInstr = SQLInstr.Replace("ArticoliFornitoriCostiECG", "ArticoliFornitoriCosti");
                    SQLInstr = SQLInstr.Replace("ArticoliDatiTecniciECG", "ArticoliDatiTecnici");
                    SQLInstr = SQLInstr.Replace("ArticoliVariantiAmmesseECG", "ArticoliVariantiAmmesse");
                    SQLInstr = SQLInstr.Replace("ArticoliVariantiAmmesse_UN", "ArticoliVariantiAmmesse");
                    SQLInstr = SQLInstr.Replace("VariantiUtilizziECG", "VariantiUtilizzi");
                    SQLInstr = SQLInstr.Replace("VariantiGenereECG", "VariantiGenere");
                    SQLInstr = SQLInstr.Replace("VariantiECG", "Varianti");
                    SQLInstr = SQLInstr.Replace("AnagraficheECG", "Anagrafiche");
                    // These two searches use the upper-cased name even in CMD mode, so they match
                    // only upper-case text.
                    SQLInstr = SQLInstr.Replace("DocumentiVociQtàPrelevate".ToUpper(), "DocumentiVociQuantitaPrelevate");
                    SQLInstr = SQLInstr.Replace("DocumentiVociQtaPrelevate".ToUpper(), "DocumentiVociQuantitaPrelevate");
                    // CMD mode also turns brackets into backticks, in addition to the replacement
                    // that removeUncorrectChar already makes.
                    SQLInstr = SQLInstr.Replace("[".ToUpper(), "`");
                    SQLInstr = SQLInstr.Replace("]".ToUpper(), "`");
                }
            }
            // Returns the rewritten text; in SEL mode the parts that were not replaced stay
            // upper-cased.
            return SQLInstr;
        }


        /// <summary>
        /// Writes to the log selected by idLog, with "CreateDataTable" as the reporting name.
        /// </summary>
        public static void writeInLogFile(string message)
        {
            log.writeError(message, "CreateDataTable", idLog);
        }

        /// <summary>
        /// Builds the caller description that FillTable appends to its error text.
        /// </summary>
        public static string FormattedErrorString(System.Reflection.MethodBase baseMTH)
        {
            string FormattedString = "";
            try
            {
                // The result has the form "MODULE: '<module>' - CLASS: '<full class name>' -
                // METHOD: '<name>'".
                FormattedString = "MODULE: '" + baseMTH.Module.ToString() + "'" + " - CLASS: '" + baseMTH.ReflectedType.FullName.ToString() + "'" + " - METHOD: '" + baseMTH.Name.ToString() + "'";
            }
            catch (Exception ex)
            {
            }
            // When any part of the formatting throws, for example for a null method, the empty
            // string is returned and the error text gets an empty last line.
            return FormattedString;
        }

        /// <summary>
        /// Finds sleeping server threads through the "serviziomasterdb" connection and kills those
        /// that belong to connections kept in Configuration.connections, removing their entries.
        /// Every exception is swallowed.
        /// </summary>
        public static void killSleepingConnections()
        {
            try
            {

                string idConn = "";
                string processlistsql = "show processlist;";
                // FillTable returns null on failure; the access to dt.Rows then throws, and the
                // empty catch ends the method silently.
                DataTable dt = FillTable(processlistsql, "serviziomasterdb");
                foreach (DataRow dr in dt.Rows)
                {
                    // Reset for every row, so a row whose Command is not Sleep, or whose Id does
                    // not parse, leaves the id at 0.
                    long processlistid = 0;
                    // The comparison ignores case, so "Sleep" and "SLEEP" are both treated as
                    // idle.
                    if (dr["Command"].ToString().Equals("Sleep", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string id = dr["Id"].ToString();
                        Int64.TryParse(id, out processlistid);
                    }

                    // Every kept connection is checked against the current process id, and only
                    // MySQL connections are compared.
                    foreach (string Key in Configuration.connections.Keys)
                    {
                        IDbConnection tmpIDBConnection = Configuration.connections[Key];
                        if (tmpIDBConnection.GetType().Equals(typeof(MySqlConnection)))
                        {
                            MySqlConnection tmpMysqlConnection = (MySqlConnection)tmpIDBConnection;
                            // ServerThread is the server-side thread id of the connection, the
                            // same number that SHOW PROCESSLIST reports in its Id column.
                            long ServerThread = tmpMysqlConnection.ServerThread;
                            if (ServerThread == processlistid)
                            {
                                idConn = Key;
                                // The kill is sent through "serviziomasterdb" with runSQLCommand,
                                // which takes the shared lock itself.
                                string killSQL = "kill " + ServerThread;
                                runSQLCommand(killSQL, "serviziomasterdb");
                            }
                        }
                    }
                    // The matched key is removed only after the inner loop ends, because removing
                    // an entry from a dictionary during its enumeration makes the enumerator
                    // throw.
                    if (!idConn.Equals(""))
                        Configuration.connections.Remove(idConn);
                    // Cleared so that a match found for one row is not removed again while a later
                    // row is handled.
                    idConn = "";
                }
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Same steps as killSleepingConnections, but the process list is read and the kills are
        /// sent through "servizioclientdb".
        /// </summary>
        public static void killSleepingConnectionsFromClient()
        {
            try
            {

                string idConn = "";
                string processlistsql = "show processlist;";
                // A null from FillTable ends the method through the empty catch, as in the master
                // version.
                DataTable dt = FillTable(processlistsql, "servizioclientdb");
                foreach (DataRow dr in dt.Rows)
                {
                    long processlistid = 0;
                    if (dr["Command"].ToString().Equals("Sleep", StringComparison.InvariantCultureIgnoreCase))
                    {
                        string id = dr["Id"].ToString();
                        Int64.TryParse(id, out processlistid);
                    }

                    foreach (string Key in Configuration.connections.Keys)
                    {
                        IDbConnection tmpIDBConnection = Configuration.connections[Key];
                        if (tmpIDBConnection.GetType().Equals(typeof(MySqlConnection)))
                        {
                            MySqlConnection tmpMysqlConnection = (MySqlConnection)tmpIDBConnection;
                            long ServerThread = tmpMysqlConnection.ServerThread;
                            if (ServerThread == processlistid)
                            {
                                idConn = Key;
                                string killSQL = "kill " + ServerThread;
                                runSQLCommand(killSQL, "servizioclientdb");
                            }
                        }
                    }
                    if (!idConn.Equals(""))
                        Configuration.connections.Remove(idConn);
                    idConn = "";
                }
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Starts a transaction on the given connection without taking the shared lock; the
        /// connection must already be open.
        /// </summary>
        public static IDbTransaction BeginTransaction(IDbConnection conndb)
        {
            
            return conndb.BeginTransaction();
        }

        /// <summary>
        /// Commits the transaction passed in.
        /// </summary>
        public static void CommitTransaction(IDbTransaction MYSQLTransact)
        {
            MYSQLTransact.Commit();
        }

        /// <summary>
        /// Rolls back the given transaction.
        /// </summary>
        public static void RoolbackTransaction(IDbTransaction MYSQLTransact)
        {
            MYSQLTransact.Rollback();
        }

    }
}
