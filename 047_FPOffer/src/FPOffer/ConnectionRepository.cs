/*
 * Keeps a list of saved database connection settings for Access, MySQL and SQL Server, stores it
 * as XML under the ConfigDB folder, and opens one shared live connection per database type from
 * the saved entry that is active. ConnectionRepository holds the shared OleDb, MySQL and SQL
 * Server connection objects, the settings string each was configured with, and the loaded list.
 * ConnectionList edits the saved entries and, through GetActiveConnection and
 * getSpecificConnection, creates or reuses those shared objects. Callers run InizializeConnection
 * to load the XML, then GetCurrentConnection, and FinalizeConnection to write changes back.
 * Connection carries one entry's settings, GUID, version key and active flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Xml.Serialization;
using System.IO;
using FPOffer.Utility;
using BRISATO;


namespace FPOffer
{

    /// <summary>
    /// Process-wide state: one live connection object per database type, the GetHashConnection
    /// string each was last configured with, and the loaded settings list. Any code touching these
    /// fields shares the same instances.
    /// </summary>
    public static class ConnectionRepository
    {

        /// <summary>
        /// Connessione ACCESS
        /// </summary>
        public static OleDbConnection accessConnection = null;

        /// <summary>
        /// Connessione MySQL
        /// </summary>
        public static MySqlConnection mySqlConnection = null;

        /// <summary>
        /// Connessione SQLSERVER
        /// </summary>
        public static SqlConnection sqlServerConection = null;

        /// <summary>
        /// Hash ultima connessione ACCESS
        /// </summary>
        public static String LastAccesHashCode = "";

        /// <summary>
        /// Hash ultima connessione MySQL
        /// </summary>
        public static String LastMySqlHashCode = "";

        /// <summary>
        /// Hash ultima connessione MSSQL
        /// </summary>
        public static String LastSqlServerHashCode = "";

        /// <summary>
        /// Lista di connessioni ai DB
        /// </summary>
        public static ConnectionList _connectionList = new ConnectionList();

        /// <summary>
        /// Inizializza la lista
        /// </summary>
        public static void InizializeConnection()
        {
            // Replaces the list with the one read from ListaConnessioni.xml. When the file is
            // missing, an empty list is written out and returned. On a read error, a console line
            // is written and an empty list comes back.
            _connectionList = ConnectionList.deserializeConnection();
        }

        /// <summary>
        /// Finalizza la lista
        /// </summary>
        public static void FinalizeConnection()
        {
            // Overwrites ListaConnessioni.xml with the current list, including edits made through
            // ConnectionList since loading. A write failure is not caught here and reaches the
            // caller.
            _connectionList.serializeConnection();
        }

        /// <summary>
        /// Ottiene la connessione di default
        /// </summary>
        /// <returns>Default Connection</returns>
        public static Connection GetCurrentConnection()
        {
            // Exceptions from GetCurrentConnectionSettings are swallowed, so the caller gets null.
            // This includes the missing-key error raised when no qualifying active entry exists
            // for the current type.
            Connection _conn = null;
            try { _conn = _connectionList.GetCurrentConnectionSettings(); }
            catch (Exception) { }
            // The settings object is returned even when opening the shared connection failed,
            // because getSpecificConnection drops its own errors.
            return _conn;
        }
    }

    /// <summary>
    /// Classe simile ad una collection
    /// </summary>
    public class ConnectionList
    {

        /// <summary>
        /// Lista di connessioni
        /// </summary>
        [XmlArray, XmlArrayItem(Type = typeof(Connection))]
        private List<Connection> _connectionList = new List<Connection>();

        /// <summary>
        /// XmlSerializer handles only public members, so the entries are written and read through
        /// this property. Setting it to null makes GetCount return 0.
        /// </summary>
        public List<Connection> ConnectionList1
        {
            get { return _connectionList; }
            set { _connectionList = value; }
        }

        /// <summary>
        /// ultimo tipo db attivo
        /// </summary>
        private Connection.DBType _lastTypeDBActive = Connection.DBType.MySQL;

        /// <summary>
        /// Selects which database type GetActiveConnection serves, and is also saved to the XML.
        /// Changing it empties the cache of resolved entries, so the next lookup scans the list
        /// again for the new type.
        /// </summary>
        public Connection.DBType LastTypeDBActive
        {
            get { return _lastTypeDBActive; }
            set { _lastTypeDBActive = value; currentActiveConnection.Clear(); }
        }

        /// <summary>
        /// ultime connessioni
        /// </summary>
        private Dictionary<Connection.DBType, Connection> currentActiveConnection = new Dictionary<Connection.DBType, Connection>();

        /// <summary>
        /// Ottiene la connessione specifica
        /// Apre la connessione
        /// </summary>
        /// <param name="conn">connessione</param>
        private void getSpecificConnection(Connection conn)
        {
            // For the entry's type, a missing shared connection object is created, configured and
            // opened. An existing one is reconfigured only when the entry's GetHashConnection
            // string differs from the one stored at the last configuration, and it is reopened if
            // closed. Any failure, such as a refused Open, is caught at the end and dropped, so
            // callers never learn whether the connection is usable.
            try
            {

                // se col. access
                if (conn.Type == Connection.DBType.Access)
                {
                    // se null
                    if (ConnectionRepository.accessConnection == null)
                    {
                        // The object is created once and stored in ConnectionRepository, so later
                        // calls reuse it.
                        ConnectionRepository.accessConnection = new OleDbConnection();
                        ConnectionRepository.accessConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + conn.PathDBAccess  + ";Persist Security Info=False;Jet OLEDB:Database Password=ACCESS_DB_PASSWORD";


                        if (ConnectionRepository.accessConnection.State == System.Data.ConnectionState.Closed)
                        {
                            ConnectionRepository.accessConnection.Open();
                        }

                        // This is set only after a successful Open. If Open throws, the stored
                        // string keeps its earlier value, so the next call sees a mismatch,
                        // rewrites the same connection string and tries Open again.
                        ConnectionRepository.LastAccesHashCode = conn.GetHashConnection();
                    }
                    // c'è una connessione attiva
                    else
                    {

                        //se le connessioni sono diverse
                        if (!ConnectionRepository.LastAccesHashCode.Equals(conn.GetHashConnection()))
                        {
                            // chiudo la vecchia
                            if (ConnectionRepository.accessConnection.State == System.Data.ConnectionState.Open)
                            {
                                // ADO.NET does not allow ConnectionString to be changed on an open
                                // connection, so the old link is closed first.
                                ConnectionRepository.accessConnection.Close();
                            }

                            ConnectionRepository.accessConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + conn.PathDBAccess + ";Persist Security Info=False;Jet OLEDB:Database Password=ACCESS_DB_PASSWORD";
                            ConnectionRepository.LastAccesHashCode = conn.GetHashConnection();
                        }

                        // This is reached whether or not the settings changed. A connection closed
                        // elsewhere, or just closed above, is reopened here.
                        if (ConnectionRepository.accessConnection.State == System.Data.ConnectionState.Closed)
                        {
                            ConnectionRepository.accessConnection.Open();
                        }

                    }

                }

                // se col. MySQL
                else if (conn.Type == Connection.DBType.MySQL)
                {

                    // Same create-or-reuse pattern as the Access branch. Example: an entry first
                    // opened with port 3306 and later edited to 3307 yields a different
                    // GetHashConnection string. The next call then closes the open link, writes
                    // the new connection string and reopens it.
                    if (ConnectionRepository.mySqlConnection == null)
                    {
                        ConnectionRepository.mySqlConnection = new MySqlConnection();
                        // This first connection string names the Database, like the one used when
                        // settings change, so both paths open with the same default schema.
                        ConnectionRepository.mySqlConnection.ConnectionString = "Database = " + conn.DBName + "; Data Source = " + conn.DBServer + "; Port = " + conn.DBPort + "; User Id = " + conn.DBUserName + "; Password = " + conn.DBPassword + "; Connection Timeout = 60;Character Set=utf8";
                        // A newly built MySqlConnection starts closed, so Open is called without a
                        // state check.
                        ConnectionRepository.mySqlConnection.Open();
                        ConnectionRepository.LastMySqlHashCode = conn.GetHashConnection();
                    }
                    else
                    {

                        if (!ConnectionRepository.LastMySqlHashCode.Equals(conn.GetHashConnection()))
                        {

                            if (ConnectionRepository.mySqlConnection.State == System.Data.ConnectionState.Open)
                            {
                                ConnectionRepository.mySqlConnection.Close();
                            }

                            ConnectionRepository.mySqlConnection.ConnectionString = "Database = " + conn.DBName + "; Data Source = " + conn.DBServer + "; Port = " + conn.DBPort + "; User Id = " + conn.DBUserName + "; Password = " + conn.DBPassword + "; Connection Timeout = 60;Character Set=utf8";
                            ConnectionRepository.LastMySqlHashCode = conn.GetHashConnection();
                        }

                        if (ConnectionRepository.mySqlConnection.State == System.Data.ConnectionState.Closed)
                        {
                            ConnectionRepository.mySqlConnection.Open();
                        }

                    }

                }

                // se col. MSSQL
                else if (conn.Type == Connection.DBType.MSSQL)
                {

                    // SQL Server follows the same pattern. The port is placed after a comma in
                    // Data Source, the server,port form SqlClient accepts.
                    if (ConnectionRepository.sqlServerConection == null)
                    {
                        ConnectionRepository.sqlServerConection = new SqlConnection();
                        ConnectionRepository.sqlServerConection.ConnectionString = "Data Source=" + conn.DBServer + "," + conn.DBPort + "; Initial Catalog=" + conn.DBName + "; User Id=" + conn.DBUserName + "; Password=" + conn.DBPassword + ";";
                        ConnectionRepository.sqlServerConection.Open();
                        ConnectionRepository.LastSqlServerHashCode = conn.GetHashConnection();
                    }
                    else
                    {

                        if (!ConnectionRepository.LastSqlServerHashCode.Equals(conn.GetHashConnection()))
                        {

                            if (ConnectionRepository.sqlServerConection.State == System.Data.ConnectionState.Open)
                            {
                                ConnectionRepository.sqlServerConection.Close();
                            }

                            ConnectionRepository.sqlServerConection.ConnectionString = "Data Source=" + conn.DBServer + "," + conn.DBPort + "; Initial Catalog=" + conn.DBName + "; User Id=" + conn.DBUserName + "; Password=" + conn.DBPassword + ";";
                            ConnectionRepository.LastSqlServerHashCode = conn.GetHashConnection();
                        }

                        if (ConnectionRepository.sqlServerConection.State == System.Data.ConnectionState.Closed)
                        {
                            ConnectionRepository.sqlServerConection.Open();
                        }
                    }

                }
            }// fine try
            catch (Exception) { }
        }


        /// <summary>
        /// Rende attiva una connessione
        /// </summary>
        /// <param name="connToActive">Connessione da attivare</param>
        public Boolean SetActiveConnection(Connection connToActive)
        {
            // Marks the given entry active and every other entry of its type inactive, but only
            // among entries whose VersionKey equals versionMax, which stays 0; entries with other
            // keys keep their flag. It returns true only if an entry with the same type and GUID
            // was found among them. Matching is by GUID, not Equals, so the argument need not be
            // the stored instance.
            Boolean resute = false;
            try
            {
                Int32 versionMax = 0;

                // tipo delle connessioni da considerare
                Connection.DBType dbType = connToActive.Type;

                // cerco di trovare la connessione
                foreach (Connection conn in _connectionList)
                {
                    if (conn.Type == dbType)
                    {
                        // Example: for MySQL entries A (key 0), B (key 0) and C (key 1),
                        // activating B makes A inactive and B active, leaves C unchanged, and
                        // returns true.
                        if (conn.VersionKey == versionMax)
                        {
                            if (conn.ConnectionGUID == connToActive.ConnectionGUID)
                            {
                                conn.IsActive = true;
                                resute = true;

                            }
                            else
                            {
                                conn.IsActive = false;

                            }

                        }
                    }
                }
            }//fine try
            catch (Exception) { }

            return resute;
        }


        /// <summary>
        /// test sulla connessione corrente
        /// </summary>
        public Boolean TestConnection()
        {
            // Tests the entries of the current type that have VersionKey 0 and the active flag
            // set, stopping at the first that opens. Each attempt shows its own success or failure
            // message. It returns false when no such entry exists or none opens.
            Boolean resutl= false;
            try
            {
                foreach (Connection conn in _connectionList )
                {
                    if (conn.Type == _lastTypeDBActive)
                    {

                        if (conn.VersionKey == 0)
                        {
                            if (conn.IsActive)
                            {
                                resutl= TestConnection(conn);
                                if (resutl)
                                {
                                    break;
                                }// fine if
                            } // fine if
                        } // fine if

                    } // fine if

                } // fine foreach

            }//fine try
            catch (Exception) { }

            return resutl;
        }

        /// <summary>
        /// test sulla connessione
        /// </summary>
        /// <param name="connToTest">Connessione da testare</param>
        public Boolean TestConnection(Connection connToTest)
        {
            // Opens and closes a separate throwaway connection built from the entry's settings, so
            // the shared connections in ConnectionRepository are left untouched. It returns true
            // only if Open succeeded. Both outcomes are reported through Utility.msg.
            Boolean res = false;
            try
            {
                // A type outside the three branches skips all of them and returns false with no
                // message.
                if (connToTest.Type == Connection.DBType.Access)
                {
                    OleDbConnection conn = new OleDbConnection();
                    conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connToTest.PathDBAccess + ";Persist Security Info=False;Jet OLEDB:Database Password=ACCESS_DB_PASSWORD";
                    if (conn.State == System.Data.ConnectionState.Closed) { conn.Open(); }
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                    res = true;
                    Utility.Utility.msg("CHECK_CONNECTION_TO_DB_ACCESS: OK", "",global::System.Windows.Forms.MessageBoxButtons.OK,global::System.Windows.Forms.MessageBoxIcon.Asterisk);
                }//fine if
                else if (connToTest.Type == Connection.DBType.MySQL)
                {
                    MySqlConnection conn = new MySqlConnection();
                    // This MySQL string has no Character Set part, unlike the one used by
                    // getSpecificConnection.
                    conn.ConnectionString = "Database = " + connToTest.DBName + "; Data Source = " + connToTest.DBServer + "; Port = " + connToTest.DBPort + "; User Id = " + connToTest.DBUserName + "; Password = " + connToTest.DBPassword + "; Connection Timeout = 60";
                    conn.Open();
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                    res = true;
                    Utility.Utility.msg("CHECK_CONNECTION_TO_DB_MYSQL: OK", "", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Asterisk);
                }//fine if
                else if (connToTest.Type == Connection.DBType.MSSQL)
                {
                    SqlConnection conn = new SqlConnection();
                    conn.ConnectionString ="Data Source="+connToTest.DBServer+","+connToTest.DBPort+"; Initial Catalog="+connToTest.DBName+"; User Id="+connToTest.DBUserName+"; Password="+connToTest.DBPassword+";";
                    conn.Open();
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                    res = true;
                    Utility.Utility.msg("CHECK_CONNECTION_TO_DB_MSSQL: OK", "", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }//fine try
            catch (Exception e)
            {
                switch (connToTest.Type)
                {
                    case Connection.DBType.Access:
                        Utility.Utility.msg("CHECK_CONNECTION_TO_DB_ACCESS: FALIED", "", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Error);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                            Utility.Utility.msg("CHECK_CONNECTION_TO_DB_MYSQL: FALIED", "", global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Error);
                        break;
                }
               // Outside web mode, the exception text and stack trace follow as two further
               // messages. In web mode only the short failure note is shown.
               if (!Program._IS_WEB_APPLICATION)
               {
                   Utility.Utility.msg(e.Message, global::FPOffer.Properties.Resources.NOME_APPLICAZIONE, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.None);
                   Utility.Utility.msg(e.StackTrace, global::FPOffer.Properties.Resources.NOME_APPLICAZIONE, global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.None);
               }
            }// fine catch

            return res;

        }

        /// <summary>
        /// aggiunge una connessione
        /// </summary>
        /// <param name="connToAdd">connessione da aggiungere</param>
        public Boolean AddConnection(Connection connToAdd)
        {
            // Adds the entry unless Equals already finds one in the list. Access entries match on
            // name and path, MySQL entries on name, database and server, all ignoring case. SQL
            // Server entries never match, so they are always added. A duplicate returns false.
            Boolean res = false;
            try
            {
                if (!_connectionList.Contains(connToAdd))
                {
                    _connectionList.Add(connToAdd);
                    // Clearing the resolved-entry cache makes GetActiveConnection scan again, so
                    // it can pick up the new entry.
                    currentActiveConnection.Clear();
            
                    // An entry added as active deactivates the other version-0 entries of its type
                    // through SetActiveConnection.
                    if (connToAdd.IsActive)
                    {
                        this.SetActiveConnection(connToAdd);
                    }

                    res = true;
                } // fine if 

            }//fine try
            catch (Exception) { }

            return res;

        }

        /// <summary>
        /// modifica una connessione
        /// </summary>
        /// <param name="connToMod">connessione da modificare</param>
        public Boolean ModConnection(Connection connToMod)
        {
            // Finds the stored entry with the same type and GUID, copies every setting except the
            // GUID onto it, and returns true if one was found. The cache is not cleared, but it
            // holds references to stored entries. The next GetActiveConnection therefore sees the
            // copied values, and its hash comparison reopens the shared connection with them.
            Boolean res = false;
            try
            {
                foreach (Connection conn in _connectionList)
                {
                    if (conn.Type == connToMod.Type)
                    {
                        if (conn.ConnectionGUID == connToMod.ConnectionGUID)
                        {
                            conn.ConnectionName = connToMod.ConnectionName;
                            conn.DBName = connToMod.DBName;
                            conn.DBPassword = connToMod.DBPassword;
                            conn.DBPort = connToMod.DBPort;
                            conn.DBServer = connToMod.DBServer;
                            conn.DBUserName = connToMod.DBUserName;
                            conn.IsActive = connToMod.IsActive;
                            conn.PathDBAccess = connToMod.PathDBAccess;
                            conn.Type = connToMod.Type;
                            conn.VersionKey = connToMod.VersionKey;
                            res = true;
                            break; // esco
                        } // fine if
                    } // fine if
                } // fine foreach

                // This runs even when no stored entry matched. In that case SetActiveConnection
                // clears the active flag on every version-0 entry of that type.
                if (connToMod.IsActive)
                {
                    this.SetActiveConnection(connToMod);
                }

            }//fine try
            catch (Exception) { }

            return res;
        }

        /// <summary>
        /// cancella una connessione
        /// </summary>
        /// <param name="connToDel">connessione da cancellare</param>
        public Boolean DelConnection(Connection connToDel)
        {
            // Removes the first stored entry that Equals the argument, which may be a different
            // object with the same name and path, or the same name, database and server. SQL
            // Server entries are never found this way. The cache is cleared so the next lookup
            // scans again.
            Boolean res = false;
            try
            {
                if (_connectionList.Contains(connToDel))
                {
                    _connectionList.Remove(connToDel);
                    currentActiveConnection.Clear();
                    res = true;
                }

            }//fine try
            catch (Exception) { }

            return res;
        }

        /// <summary>
        /// cancella una connessione con determinato GUID
        /// </summary>
        /// <param name="GuidOfConnToDel">GUID della connessione da eliminare</param>
        public Boolean DelConnection(Guid GuidOfConnToDel)
        {
 
            // Removes the entry with the given GUID regardless of its type, and returns true if
            // one was found.
            Boolean res = false;
            try
            {
                foreach (Connection conn in _connectionList)
                {
                    if (conn.ConnectionGUID.Equals(GuidOfConnToDel))
                    {
                        _connectionList.Remove(conn);
                        currentActiveConnection.Clear();
                        res = true;
                        // Leaving right after Remove matters. Continuing the foreach over a
                        // modified List<T> would throw, and the catch would then return false even
                        // though the entry was removed.
                        break;
                    }

                }

            }//fine try
            catch (Exception) { }

            return res;
        }

        /// <summary>
        /// Serializza {_connectionList} in {ListaConnessioni.xml}
        /// </summary>
        /// <param name="clearAllConnectionExist">elimina tutte le connessioni dal file {ListaConnessioni.xml}</param>
        public void serializeConnection(Boolean clearAllConnectionExist)
        {
            // Creates ConfigDB under RootPath if needed. With the flag set, the old file is
            // deleted first; without it, the StreamWriter opened with append false still replaces
            // the whole content. Either way, only the current list remains in the file.
            if (!Directory.Exists(BRISATO.Utility.RootPath + "\\ConfigDB")) { Directory.CreateDirectory(BRISATO.Utility.RootPath + "\\ConfigDB"); }//fine if
            if (clearAllConnectionExist) { if (File.Exists(BRISATO.Utility.RootPath + "\\ConfigDB" + "\\ListaConnessioni.xml")) { File.Delete(BRISATO.Utility.RootPath + "\\ConfigDB" + "\\ListaConnessioni.xml"); } }//fine if
            StreamWriter writer = new StreamWriter(BRISATO.Utility.RootPath + "\\ConfigDB" + "\\ListaConnessioni.xml", false, Encoding.UTF8);
            // The whole ConnectionList is written: ConnectionList1, LastTypeDBActive, and every
            // public property of each entry including its GUID, so identities survive a save and
            // reload.
            XmlSerializer serializer = new XmlSerializer(typeof(ConnectionList));
            serializer.Serialize(writer, this);
            writer.Close();
        }

        /// <summary>
        /// [VERSIONE STABILE]
        /// Serializza {_connectionList} in {ListaConnessioni.xml}
        /// </summary>
        public void serializeConnection()
        {
            // Same as the overload above with the flag false. Exceptions reach the caller.
            if (!Directory.Exists(BRISATO.Utility.RootPath + "\\ConfigDB")) { Directory.CreateDirectory(BRISATO.Utility.RootPath + "\\ConfigDB"); }//fine if
            StreamWriter writer = new StreamWriter(BRISATO.Utility.RootPath + "\\ConfigDB" + "\\ListaConnessioni.xml", false, Encoding.UTF8);
            XmlSerializer serializer = new XmlSerializer(typeof(ConnectionList));
            serializer.Serialize(writer, this);
            writer.Close();
        }

        /// <summary>
        /// [VERSIONE STABILE]
        /// Ottiene una lista di connessioni specifiche a partire da una versione
        /// </summary>
        /// <param name="dbType">tipo del db</param>
        /// <param name="versionKey">la versione maggiore</param>
        /// <returns>Lista di connessioni</returns>
        public List<Connection> GetSpecificConnection(Connection.DBType dbType, Int32 versionKey)
        {
            // Returns the stored entries with exactly this type and version key, in list order, or
            // an empty list when none match. Entries equal under Equals are kept once, the first
            // one seen, so two Access entries with the same name and path yield one item. SQL
            // Server entries never compare equal, so all of them appear.
            List<Connection> _specificConnectionList = new List<Connection>();
            try
            {
                foreach (Connection conn in _connectionList )
                {
                    if (conn.Type == dbType && conn.VersionKey == versionKey)
                    {

                        if (!_specificConnectionList.Contains(conn))
                        {
                            _specificConnectionList.Add(conn);
                        }
                    }
                }

            }//fine try
            catch (Exception) { }
            return _specificConnectionList;
        }

        /// <summary>
        /// [VERSIONE STABILE]
        /// Ottiene la connessione corrente
        /// Crea o riusa la connessione corrente
        /// </summary>
        public void GetActiveConnection()
        {
            // On a cache miss for the current type, takes the first stored entry of that type that
            // is active and whose ConnectionName equals the MYSQL_CONNECTION_NAME resource, caches
            // it and opens its shared connection. On a hit it only reruns getSpecificConnection on
            // the cached entry. When nothing qualifies, the cache stays without that key and
            // nothing is opened.
            try
            {
                if (!currentActiveConnection.ContainsKey(_lastTypeDBActive))
                {

                    foreach (Connection conn in _connectionList)
                    {

                            if (conn.Type == _lastTypeDBActive)
                            {
                                // Only entries with this exact name qualify, whatever the current
                                // type is.
                                if (conn.ConnectionName == Properties.Resources.MYSQL_CONNECTION_NAME)
                                {
                                    if (conn.IsActive)
                                    {
                                        // The entry is cached before opening. It stays cached even
                                        // if the open fails, and later calls retry the open
                                        // through the else branch.
                                        currentActiveConnection.Add(_lastTypeDBActive, conn);
                                        getSpecificConnection(conn);
                                       
                                        break;
                                    }
                                 
                                    
                                }
                            } // fine if

                    }

                }
                else
                {

                   getSpecificConnection(currentActiveConnection[_lastTypeDBActive]);

                }

            }//fine try
            catch (Exception) { }
        }

        /// <summary>
        /// Ottiene la connessione corrente
        /// </summary>
        public Connection GetCurrentConnectionSettings()
        {
            // The dictionary indexer throws KeyNotFoundException when GetActiveConnection found no
            // qualifying entry. ConnectionRepository.GetCurrentConnection turns that into null.
            this.GetActiveConnection();
            return currentActiveConnection[_lastTypeDBActive];

        }

        /// <summary>
        /// Ottiene il conto della lista di connessioni
        /// </summary>
        /// <returns>Numero connessioni</returns>
        public Int32 GetCount()
        {
            Int32 _res = 0;
            // Returns 0 when the list property was set to null.
            if (_connectionList != null) { _res = _connectionList.Count; } // fine if
            return _res;
        }

        /// <summary>
        /// [VERSIONE STABILE]
        /// Deserializza il file {ListaConnessioni.xml}
        /// Source For Default Connection Settings
        /// </summary>
        /// <returns>ConnectionList</returns>
        public static ConnectionList deserializeConnection()
        {

            // Starts from an empty list, which is returned if the file is missing (after being
            // written out as the initial file) or if reading fails. XmlSerializer builds entries
            // through their parameterless constructors and then sets ConnectionGUID from the file,
            // replacing the random GUID each constructor made. LastTypeDBActive stays MySQL when
            // the file does not set it.
            ConnectionList conn = new ConnectionList();
            try
            {

                if (File.Exists(BRISATO.Utility.RootPath + "\\ConfigDB" + "\\ListaConnessioni.xml"))
                {

                    XmlSerializer deserializer = new XmlSerializer(typeof(ConnectionList));
                    StreamReader reader = new StreamReader(BRISATO.Utility.RootPath + "\\ConfigDB" + "\\ListaConnessioni.xml");
                    // The reader is closed right after deserializing, so the file is not left open
                    // on success.
                    conn = (ConnectionList)deserializer.Deserialize(reader); reader.Close();


                 

                }
                else
                {
                    conn.serializeConnection();
                }
            }//fine Try
            catch (Exception e)
            {
                // Only a console line is produced, so the caller cannot tell a failed read from an
                // absent file.
                Console.WriteLine("si è verificato un problema deserializzando il file: " + BRISATO.Utility.RootPath + "\\ConfigDB" + "\\ListaConnessioni.xml");
            }

            return conn;
        }
    }

    /// <summary>
    /// Classe di una connessione a BD
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// tipi disponibili
        /// </summary>
        [Flags]
        public enum DBType { Access = 1, MySQL = 2 ,MSSQL = 3}

        /// <summary>
        /// tipo database
        /// </summary>
        private DBType _type = DBType.Access;


        /// <summary>
        /// nome del database
        /// </summary>
        private String _dbName = "";

        /// <summary>
        /// posizione del db
        /// </summary>
        private String _pathDBAccess = "";


        /// <summary>
        /// server del db
        /// </summary>
        private String _dbServer = "";

        /// <summary>
        /// porta per comunicare con il db
        /// </summary>
        private Int32 _dbPort = 3306;

        /// <summary>
        /// nome utente per comunicare col db
        /// </summary>
        private String _dbUserName = "";

        /// <summary>
        /// password per comunicare col db
        /// </summary>
        private String _dbPassword = "";


        /// <summary>
        /// nome della connessione
        /// </summary>
        private String _connectionName = "";

        /// <summary>
        /// se la connessione è attiva
        /// </summary>
        private Boolean _active = false;

        /// <summary>
        /// chiave di versione
        /// </summary>
        private Int32 _versionKey = 0;

        /// <summary>
        /// GUID
        /// </summary>
        private Guid _connectionGUID = Guid.NewGuid();


        /// <summary>
        /// Connection
        /// </summary>
        public Connection()  { }

       
        /// <summary>
        /// Connessione ACCESS
        /// </summary>
        /// <param name="connName">nome connessione</param>
        /// <param name="pathDB">percorso db</param>
        /// <param name="versionKey">chiave versione</param>
        public Connection(String connName, String pathDB, Int32 versionKey)
        {
            // Only name, path and version are taken. The server fields keep their initial values,
            // and each new instance gets a fresh GUID from its field initializer.
            this.Type = DBType.Access;
            this.ConnectionName = connName;
            this.PathDBAccess = pathDB;
            this.VersionKey = versionKey;
            this.IsActive = false;
        }

        /// <summary>
        /// Connessione MySQL
        /// </summary>
        /// <param name="connName">nome connessione</param>
        /// <param name="server">server</param>
        /// <param name="dbName">nome db</param>
        /// <param name="portNumber">porta</param>
        /// <param name="userName">utente</param>
        /// <param name="Password">password</param>
        /// <param name="versionKey">chiave versione</param>
        public Connection(String connName, String server, String dbName, Int32 portNumber, String userName, String Password, Int32 versionKey)
        {
            // Sets the MySQL type. The given port replaces the 3306 default, and the Access path
            // stays unset.
            this.Type = DBType.MySQL;
            this.ConnectionName = connName;
            this.VersionKey = versionKey;

            this.DBServer = server;
            this.DBPort = portNumber;
            this.DBUserName = userName;
            this.DBPassword = Password;
            this.DBName = dbName;
            this.IsActive = false;

        }
       

        /// <summary>
        /// Shows the type and GUID, for example "MySQL - GUID: " followed by the GUID text.
        /// </summary>
        public override string ToString()
        {
        
            return this.Type.ToString()+" - GUID: "+this.ConnectionGUID;
        }

        /// <summary>
        /// Returns true only when both objects are exactly Connection and of the same kind. Two
        /// Access entries match on name and path; two MySQL entries match on name, database and
        /// server, each ignoring case. An SQL Server entry never equals anything, nor does a mixed
        /// pair. List&lt;T&gt;.Contains and Remove rely on this, not on GUID identity. Example:
        /// Access "Offerte" at a.mdb equals "OFFERTE" at A.MDB.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj.GetType().Equals(typeof(Connection)))
            {
                Connection conn = (Connection)obj;
                if (this._type == DBType.Access)
                {
                    if (conn.Type == DBType.Access)
                    {
                        if ((this.ConnectionName.ToUpper().Equals(conn.ConnectionName.ToUpper())) && (this.PathDBAccess.ToUpper().Equals(conn.PathDBAccess.ToUpper())))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        return false;
                    }

                }
                else if (this._type == DBType.MySQL)
                {
                    if (conn.Type == DBType.MySQL)
                    {
                        if ((this.ConnectionName.ToUpper().Equals(conn.ConnectionName.ToUpper())
                           &&
                           (this.DBName.ToUpper().Equals(conn.DBName.ToUpper()) && this.DBServer.ToUpper().Equals(conn.DBServer.ToUpper()))))
                        {
                            return true;
                        }else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        return false;
                    }

                }else
                { 
                    return false;
                }
            }
            else
            {
                return false;
            }
           
        }

        /// <summary>
        /// tipo del database
        /// </summary>
        public DBType Type
        {
            get { return _type; }
            set { _type = value; }
        }


        /// <summary>
        /// nome del database
        /// </summary>
        public String DBName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }


        /// <summary>
        /// path del database
        /// </summary>
        public String PathDBAccess
        {
            get { return _pathDBAccess; }
            set { _pathDBAccess = value; }
        }

        /// <summary>
        /// server del database
        /// </summary>
        public String DBServer
        {
            get { return _dbServer; }
            set { _dbServer = value; }
        }

        /// <summary>
        /// porta di connessione al database
        /// </summary>
        public Int32 DBPort
        {
            get { return _dbPort; }
            set { _dbPort = value; }
        }

        /// <summary>
        /// nome utente di connessione al database
        /// </summary>
        public String DBUserName
        {
            get { return _dbUserName; }
            set { _dbUserName = value; }
        }

        /// <summary>
        /// password di connessione al database
        /// </summary>
        public String DBPassword
        {
            get { return _dbPassword; }
            set { _dbPassword = value; }
        }


        /// <summary>
        /// nome della connessione
        /// </summary>
        public String ConnectionName
        {
            get { return _connectionName; }
            set { _connectionName = value; }
        }


        /// <summary>
        /// se la connessione è attiva
        /// </summary>
        public Boolean IsActive
        {
            get { return _active; }
            set { _active = value; }
        }


        /// <summary>
        /// chiave di versione
        /// </summary>
        public Int32 VersionKey
        {
            get { return _versionKey; }
            set { _versionKey = value; }
        }
        
        /// <summary>
        /// connection GUID
        /// </summary>
        public Guid ConnectionGUID
        {
            get { return _connectionGUID; }
            set { _connectionGUID = value; }
        }

        /// <summary>
        /// Ottiene la stringa di hash per la connessione specifica
        /// </summary>
        public String GetHashConnection()
        {
            // Builds the string getSpecificConnection compares to decide whether to reconfigure.
            // For Access it is the trimmed, upper-cased path. For MySQL and SQL Server it joins
            // database, server, port, password and user name with '#', each trimmed and
            // upper-cased. Example: "offerte", "srv", 3306, "pw", "app" gives
            // "OFFERTE#SRV#3306#PW#APP". Settings differing only in letter case or surrounding
            // spaces give the same string, so no reconnect follows.
            String hashCODE = "";

            if (this.Type == Connection.DBType.Access)
            {
                hashCODE = this.PathDBAccess.Trim().ToUpper();
            }//fine if
            else if (this.Type == Connection.DBType.MySQL)
            {
                hashCODE = this.DBName.Trim().ToUpper() + "#" + this.DBServer.Trim().ToUpper() + "#" + this.DBPort.ToString().Trim().ToUpper() + "#" + this.DBPassword.Trim().ToUpper() + "#" + this.DBUserName.Trim().ToUpper();
            }//fine if
            else if (this.Type == Connection.DBType.MSSQL)
            {
                hashCODE = this.DBName.Trim().ToUpper() + "#" + this.DBServer.Trim().ToUpper() + "#" + this.DBPort.ToString().Trim().ToUpper() + "#" + this.DBPassword.Trim().ToUpper() + "#" + this.DBUserName.Trim().ToUpper();
            }

            return hashCODE;
        }

    }


}
