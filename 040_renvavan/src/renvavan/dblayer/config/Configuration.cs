/*
 * Loads database settings from DBConfigCollection into three static dictionaries keyed by
 * configuration id, and keeps a shared cache of open connections keyed by the caller's name.
 * Settings load lazily through the private constructor, again whenever the last load found none,
 * and on demand through refreshAll, which also empties the cache. getConnection picks the provider
 * from the configured type: OleDb for MSAccess and FoxPro, or MySql, SqlClient or SQLite. It opens
 * each connection once and returns that same object afterwards, while the other openers return
 * connections the caller owns. Most failures return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;




namespace renvavan.dblayer.config
{
    /// <summary>
    /// Only a private constructor exists. The instance held in conf just records that the static
    /// dictionaries have been filled.
    /// </summary>
    public class Configuration{
        /// <summary>
        /// Connection string, configuration and type for each IdConfig. The constructor and
        /// refreshAll clear and refill all three together.
        /// </summary>
        private static Dictionary<string, string> conn_strings = new Dictionary<string, string>();
        private static Dictionary<string, DBConfiguration> dbConfigs = new Dictionary<string, DBConfiguration>();
        private static Dictionary<string, TypeOfDB> typeOfDb = new Dictionary<string, TypeOfDB>();
        /// <summary>
        /// Open connections keyed by the exact name passed to the getConnection family,
        /// getOleDBConnection or getIDBConnection. Entries stay open until refreshAll closes them.
        /// </summary>
        public static Dictionary<string, IDbConnection> connections = new Dictionary<string, IDbConnection>();

        //oggetto di sincronizzazione
        static Object lockObject = new Object();
        /// <summary>
        /// Non-null once the constructor has run. testConnection checks only this, while the
        /// getters also check loaded.
        /// </summary>
        private static Configuration conf = null;
        /// <summary>
        /// True only when the constructor's last load found at least one configuration, so with
        /// none configured every getter reloads on each call. refreshAll leaves it unchanged.
        /// </summary>
        private static bool loaded = false;

        /// <summary>
        /// loaded is set before the loop. If a duplicate IdConfig makes Add throw, the swallowed
        /// exception leaves the entries added so far in place, and loaded stays true.
        /// </summary>
        private Configuration()
        {
            try
            {
                //recupero configurazioni SEMPRE AGGIORNATE
                DBConfigCollection dbc = new DBConfigCollection();
                conn_strings.Clear();
                dbConfigs.Clear();
                typeOfDb.Clear();

                List<DBConfiguration> list = dbc.getDBConfigurations();
                loaded = list.Count > 0;
                foreach (DBConfiguration c in list)
                {
                    conn_strings.Add(c.IdConfig, dbc.getStringConfigForDB(c.IdConfig));
                    dbConfigs.Add(c.IdConfig, c);
                    typeOfDb.Add(c.IdConfig, c.DBType);
                }
            }
            catch (Exception e)
            {
                
                
            }
        }
        /// <summary>
        /// Reloads the settings and drops every cached connection, so later getConnection calls
        /// reopen with the new strings. The list is fetched before clearing, so a failure there
        /// keeps the old settings. A duplicate IdConfig stops the refill partway and also skips
        /// closing the cache.
        /// </summary>
        public static void refreshAll()
        {
            // The lock covers the whole try statement, so this runs one at a time with the
            // connection-opening methods.
            lock (lockObject)
            try
            {
                DBConfigCollection dbc = new DBConfigCollection();
                List<DBConfiguration> list = dbc.getDBConfigurations();
                conn_strings.Clear();
                dbConfigs.Clear();
                typeOfDb.Clear();
                foreach (DBConfiguration c in list)
                {
                    conn_strings.Add(c.IdConfig, dbc.getStringConfigForDB(c.IdConfig));
                    dbConfigs.Add(c.IdConfig, c);
                    typeOfDb.Add(c.IdConfig, c.DBType);
                }
                // Each connection is closed and disposed in its own try, so one failure does not
                // stop the rest. The dictionary is cleared after the loop rather than during
                // enumeration.
                foreach(IDbConnection conn in connections.Values){
                    try
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                    catch (Exception e)
                    { }
                }
                connections.Clear();
            }
            catch (Exception e)
            { }
        }
        /// <summary>
        /// Loads the settings lazily, then returns the configuration for the id, or null when the
        /// id is unknown. This method does not take lockObject.
        /// </summary>
        public static DBConfiguration getDBConfiguration(string idConnection)
        {
            DBConfiguration d = null;
            if (conf == null || !loaded)
                conf = new Configuration();

            if (dbConfigs.ContainsKey(idConnection)) {
                dbConfigs.TryGetValue(idConnection, out d);
            }
            return d;
        }

        /// <summary>
        /// Returns TypeOfDB.Unassigned for an unknown id.
        /// </summary>
        public static TypeOfDB getTypeOfDB(string idDB)
        {
            TypeOfDB type = TypeOfDB.Unassigned;
            if(conf == null || !loaded)
                conf = new Configuration();
            if (typeOfDb.ContainsKey(idDB))
            {
                typeOfDb.TryGetValue(idDB, out type);
            }
            return type;
        }
        
        /// <summary>
        /// Returns null for an unknown name. getConnection, getOleDBConnection, getIDBConnection
        /// and getNewConnection take their strings from here.
        /// </summary>
        public static string getConnectionString(string dbName)
        {
            string s = null;
            if (conf == null || !loaded)
                conf = new Configuration();

            if (conn_strings.ContainsKey(dbName) )
            {
                conn_strings.TryGetValue(dbName, out s);
            }
            return s;
        }

        /// <summary>
        /// Opens a new MySql connection built directly from the configuration's fields, with a
        /// 60-second timeout. It returns the connection open for the caller to close, or null when
        /// opening fails. The string is built before the try, so a null dbc throws instead of
        /// returning null.
        /// </summary>
        public static IDbConnection testConnection(DBConfiguration dbc) { 
            if (conf == null)
                conf = new Configuration();
            IDbConnection conn = null;
            // With DBName shop, DBServer host and Port 3306, this starts "Database = shop; Data
            // Source = host; Port = 3306; User Id = ...", with the password and timeout following.
            string con_string = "Database = " + dbc.DBName +
                    "; Data Source = " + dbc.DBServer +
                    "; Port = " + dbc.Port +
                    "; User Id = " + dbc.DBUser +
                    "; Password = " + dbc.DBPassword +
                    "; Connection Timeout = 60";
            try
            {
                conn = new MySqlConnection();
                conn.ConnectionString = con_string;
                conn.Open();
                return (MySqlConnection)conn;
            }
            catch (Exception e)
            {
                return null;
            }
        }


        /// <summary>
        /// Builds and opens the connection exactly as the single-argument overload does.
        /// </summary>
        public static IDbConnection testConnection(DBConfiguration dbc, bool noDB)
        {
            if (conf == null)
                conf = new Configuration();
            IDbConnection conn = null;
            string con_string = "Database = " + dbc.DBName +
                    "; Data Source = " + dbc.DBServer +
                    "; Port = " + dbc.Port +
                    "; User Id = " + dbc.DBUser +
                    "; Password = " + dbc.DBPassword +
                    "; Connection Timeout = 60";
            try
            {
                conn = new MySqlConnection();
                conn.ConnectionString = con_string;
                conn.Open();
                return (MySqlConnection)conn;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Resolves the id through getDBConfiguration first. An unknown id gives a null
        /// configuration, which throws while the string is built.
        /// </summary>
        public static IDbConnection testConnection(string idConnection)
        {
            if (conf == null)
                conf = new Configuration();
            return testConnection(getDBConfiguration(idConnection));
        }
        /// <summary>
        /// Delegates to the single-argument overload for the same id.
        /// </summary>
        public static IDbConnection testConnection(string idConnection, bool noDB)
        {
            if (conf == null)
                conf = new Configuration();
            IDbConnection conn = null;
            conn = testConnection(idConnection);
            return conn;
        }
        /// <summary>
        /// Returns the cached connection for dbname if there is one; otherwise it opens a
        /// connection of the configured type and caches it. A cached object is returned without
        /// checking whether it is still open. withoutDB affects only a MySql connection opened for
        /// the first time. Because the cache key is just dbname, the first call decides whether
        /// later callers get a connection with a database or without one.
        /// </summary>
        public static IDbConnection getConnection(string dbname, bool withoutDB)
        {
            lock (lockObject)
            {
                try
                {
                    // Settings are reloaded inside the lock when none have loaded yet or the last
                    // load found none.
                    if (conf == null || !loaded)
                        conf = new Configuration();
                    if (dbConfigs.ContainsKey(dbname))
                    {
                        DBConfiguration d = null;
                        dbConfigs.TryGetValue(dbname, out d);
                        // MSAccess and FoxPro both use OleDb. Each branch casts a cached entry to
                        // its own provider type, so an entry of another type cached under the same
                        // name throws and the caller gets null.
                        if (d.DBType.Equals(TypeOfDB.MSAccess))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (OleDbConnection)conn;
                            }
                            else
                            {
                                OleDbConnection Connection = new OleDbConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                Connection.Open();
                                // The connection is cached only after Open succeeds, so a failed
                                // open leaves no entry and the next call tries again.
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                        else if (d.DBType.Equals(TypeOfDB.MySql))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (MySqlConnection)conn;
                            }
                            else
                            {
                                MySqlConnection Connection = new MySqlConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                if (withoutDB)
                                {
                                    // Drops everything up to and including the first ";". A string
                                    // starting "Database = shop; Data Source = host; ..." becomes
                                    // "Data Source = host; ...". With no ";", IndexOf gives -1 and
                                    // Remove(0, 0) leaves the string unchanged.
                                    int i = Connection.ConnectionString.IndexOf(";");
                                    Connection.ConnectionString = Connection.ConnectionString.Remove(0, i + 1).Trim();
                                }
                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                        else if (d.DBType.Equals(TypeOfDB.MSSQL))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (SqlConnection)conn;
                            }
                            else
                            {
                                SqlConnection Connection = new SqlConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                        else if (d.DBType.Equals(TypeOfDB.FoxPro))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (OleDbConnection)conn;
                            }
                            else
                            {
                                OleDbConnection Connection = new OleDbConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                        else if (d.DBType.Equals(TypeOfDB.SQLite))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (SQLiteConnection)conn;
                            }
                            else
                            {
                                SQLiteConnection Connection = new SQLiteConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    return null;
                }
                // Reached when dbname has no configuration or its type matches none of the
                // branches, such as Unassigned.
                return null;
            }
        }
        /// <summary>
        /// Same lookup and caching as the two-argument overload with withoutDB false, and it shares
        /// the same cache. It therefore returns whatever that overload already opened under this
        /// name.
        /// </summary>
        public static IDbConnection getConnection(string dbname)
        {
            lock (lockObject)
            {
                try
                {
                    if (conf == null || !loaded)
                        conf = new Configuration();
                    if (dbConfigs.ContainsKey(dbname))
                    {
                        DBConfiguration d = null;
                        dbConfigs.TryGetValue(dbname, out d);
                        if (d.DBType.Equals(TypeOfDB.MSAccess))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (OleDbConnection)conn;
                            }
                            else
                            {
                                OleDbConnection Connection = new OleDbConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                        else if (d.DBType.Equals(TypeOfDB.MySql))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (MySqlConnection)conn;
                            }
                            else
                            {
                                MySqlConnection Connection = new MySqlConnection();
                                Connection.ConnectionString = getConnectionString(dbname);

                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                        else if (d.DBType.Equals(TypeOfDB.MSSQL))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (SqlConnection)conn;
                            }
                            else
                            {
                                SqlConnection Connection = new SqlConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                        else if (d.DBType.Equals(TypeOfDB.FoxPro))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (OleDbConnection)conn;
                            }
                            else
                            {
                                OleDbConnection Connection = new OleDbConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                        else if (d.DBType.Equals(TypeOfDB.SQLite))
                        {
                            if (connections.ContainsKey(dbname))
                            {
                                IDbConnection conn = null;
                                connections.TryGetValue(dbname, out conn);
                                return (SQLiteConnection)conn;
                            }
                            else
                            {
                                SQLiteConnection Connection = new SQLiteConnection();
                                Connection.ConnectionString = getConnectionString(dbname);
                                Connection.Open();
                                connections.Add(dbname, Connection);
                                return Connection;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    return null;
                }
                return null;
            }

         }
        /// <summary>
        /// Opens a new, uncached connection from the given configuration, using the static
        /// DBConfigCollection.getStringConfigForDB, and the caller must close it. The parameter
        /// hides the static conf field here. A null configuration, an unmatched type or any failure
        /// gives null.
        /// </summary>
        public static IDbConnection getConnection(DBConfiguration conf)
        {
            lock (lockObject)
            {
                try
                {
                    if (conf != null)
                    {
                        if (conf.DBType.Equals(TypeOfDB.MySql))
                        {
                            MySqlConnection Connection = new MySqlConnection();
                            Connection.ConnectionString = DBConfigCollection.getStringConfigForDB(conf);
                            Connection.Open();
                            return Connection;
                        }
                        else if (conf.DBType.Equals(TypeOfDB.MSAccess))
                        {
                            OleDbConnection Connection = new OleDbConnection();
                            Connection.ConnectionString = DBConfigCollection.getStringConfigForDB(conf);
                            Connection.Open();
                            return Connection;
                        }
                        else if (conf.DBType.Equals(TypeOfDB.MSSQL))
                        {
                            SqlConnection Connection = new SqlConnection();
                            Connection.ConnectionString = DBConfigCollection.getStringConfigForDB(conf);
                            Connection.Open();
                            return Connection;
                        }
                        else if (conf.DBType.Equals(TypeOfDB.FoxPro))
                        {
                            OleDbConnection Connection = new OleDbConnection();
                            Connection.ConnectionString = DBConfigCollection.getStringConfigForDB(conf);
                            Connection.Open();
                            return Connection;
                        }
                        else if (conf.DBType.Equals(TypeOfDB.SQLite))
                        {
                            SQLiteConnection Connection = new SQLiteConnection();
                            Connection.ConnectionString = DBConfigCollection.getStringConfigForDB(conf);
                            Connection.Open();
                            return Connection;
                        }
                    }
                }
                catch (Exception e)
                {
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Skips the type lookup and treats the name as an OleDb source, loading settings only
        /// through getConnectionString. A connection of another type cached under this name fails
        /// the cast. Like any failure here, it is written to the console and gives null.
        /// </summary>
        public static OleDbConnection getOleDBConnection(string dbname)
        {
            lock (lockObject)
            {
                try
                {
                    if (connections.ContainsKey(dbname))
                    {
                        IDbConnection conn = null;
                        connections.TryGetValue(dbname, out conn);
                        return (OleDbConnection)conn;
                    }
                    else
                    {
                        OleDbConnection Connection = new OleDbConnection();
                        Connection.ConnectionString = getConnectionString(dbname);
                        Connection.Open();
                        connections.Add(dbname, Connection);
                        return Connection;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error conecting to db: " + dbname);
                    Console.WriteLine(e.Message);
                    return null;
                }
                finally
                { }
            }
        }
        /// <summary>
        /// Lowercases the name for both the settings lookup and the cache key. It therefore finds
        /// only configurations whose ids are lowercase, and it misses connections cached elsewhere
        /// under mixed-case names. Otherwise it works like getOleDBConnection, but for MySql.
        /// </summary>
        public static MySqlConnection getIDBConnection(string dbname)
        {
            lock (lockObject)
            {
                dbname = dbname.ToLower();
                try
                {
                    if (connections.ContainsKey(dbname))
                    {
                        IDbConnection conn = null;
                        connections.TryGetValue(dbname, out conn);
                        return (MySqlConnection)conn;
                    }
                    else
                    {
                        MySqlConnection Connection = new MySqlConnection();
                        Connection.ConnectionString = getConnectionString(dbname);
                        Connection.Open();
                        connections.Add(dbname, Connection);
                        return Connection;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error conecting to db: " + dbname);
                    Console.WriteLine(e.Message);
                    return null;
                }
                finally
                { }
            }
        }
        /// <summary>
        /// Opens a fresh MySql connection for the name whatever type is configured, and does not
        /// cache it, so every call needs its own close. Failures are written to the console and
        /// give null.
        /// </summary>
        public static IDbConnection getNewConnection(string dbname){
             lock (lockObject)
            {
                IDbConnection Connection = null;
                try
                {
                    Connection = new MySqlConnection();
                    Connection.ConnectionString = getConnectionString(dbname);
                    Connection.Open();
                    return Connection;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error conecting to db: " + dbname);
                    Console.WriteLine(e.Message);
                    return null;
                }
                finally
                { }
            }

         }
        /// <summary>
        /// Works like the name overload, but takes its string from
        /// DBConfigCollection.getStringConfigForDB for the given configuration.
        /// </summary>
        public static IDbConnection getNewConnection(DBConfiguration dbc)
        {
            lock (lockObject)
            {
                IDbConnection Connection = null;
                try
                {
                    Connection = new MySqlConnection();
                    Connection.ConnectionString = DBConfigCollection.getStringConfigForDB(dbc);
                    Connection.Open();
                    return (MySqlConnection)Connection;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error conecting to db: " + dbc.DBName);
                    Console.WriteLine(e.Message);
                    return null;
                }
                finally
                { }
            }
        }
    }
}
