/*
 * Holds the list of database connection settings read from an XML file under the application's
 * startup folder and answers lookups by configuration id. Each lookup scans the whole list, and
 * each add, modify or remove rewrites the file from the in-memory list through
 * GeneralUtility.serializeList. The two getStringConfigForDB overloads turn one entry into a
 * provider-specific connection string, chosen by its DBType and returned only when the entry is
 * active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using renvavan.dblayer.utility;
using renvavan.dblayer.config;


namespace renvavan.dblayer.config
{
    /// <summary>
    /// Edits go to the shared confs list first and are then saved, so readers of the same instance
    /// see changes before and after the save.
    /// </summary>
    public class DBConfigCollection
    {
        /// <summary>
        /// Both constructors replace this null with a list, even when reading the file fails.
        /// </summary>
        private List<DBConfiguration> confs = null;

        public List<DBConfiguration> Confs
        {
            get { return confs; }
            set { confs = value; }
        }

        /// <summary>
        /// Every save writes to this path, including in an instance built from another file.
        /// </summary>
        protected string pathFileConfig = Application.StartupPath + "/conf/DBConfigXML.xml";



        /// <summary>
        /// A missing, unreadable or empty-result file gives an empty list instead of an exception,
        /// so lookups can iterate confs without a null check.
        /// </summary>
        public DBConfigCollection()
        {
            try
            {
                confs = GeneralUtility.deserializeList(pathFileConfig);
                if (confs == null)
                {
                    confs = new List<DBConfiguration>();
                }
            }
            catch (Exception)
            {

                confs = new List<DBConfiguration>();
            }
        }

        /// <summary>
        /// Reads from the given file, but later saves still go to pathFileConfig and not back to
        /// this file.
        /// </summary>
        public DBConfigCollection(string specificFileToDeserialize)
        {
            try
            {
                confs = GeneralUtility.deserializeList(specificFileToDeserialize);
                if (confs == null)
                {
                    confs = new List<DBConfiguration>();
                }
            }
            catch (Exception)
            {

                confs = new List<DBConfiguration>();
            }

        }

        #region public functions
        public List<DBConfiguration> getDBConfigurations()
        {
            return confs;
        }

        /// <summary>
        /// Returns Unassigned when no entry has the id.
        /// </summary>
        public TypeOfDB getTypeOfDB(string dbID)
        {
            TypeOfDB type = TypeOfDB.Unassigned;

            // The loop never breaks, so with duplicate ids the last matching entry wins; the other
            // lookups below work the same way.
            foreach (DBConfiguration conf in confs)
            {
                if (conf.IdConfig.Equals(dbID))
                {
                    type = conf.DBType;
                }
            }

            return type;
        }

        /// <summary>
        /// Returns an empty string when no entry has the id.
        /// </summary>
        public string getDbNameSpace(string dbID)
        {
            string dbNameSpace = "";

            foreach (DBConfiguration conf in confs)
            {
                if (conf.IdConfig.Equals(dbID))
                {
                    dbNameSpace = conf.DbNameSpace;
                }
            }

            return dbNameSpace;
        }

        /// <summary>
        /// An unknown id counts as inactive.
        /// </summary>
        public bool isActive(string dbID)
        {
            bool active = false;

            foreach (DBConfiguration conf in confs)
            {
                if (conf.IdConfig.Equals(dbID))
                {
                    active = conf.Active;
                }
            }

            return active;
        }

        /// <summary>
        /// Matches by IdConfig, not by reference, so a different object with the same id removes
        /// the stored entry.
        /// </summary>
        public void removeDBconfig(DBConfiguration dbconfToRem)
        {
            DBConfiguration foundDBC = null;

            foreach (DBConfiguration conf in confs)
            {
                if (conf.IdConfig.Equals(dbconfToRem.IdConfig))
                {
                    foundDBC = conf;
                }
            }

            // The file is rewritten only when something was removed; an unknown id leaves both the
            // list and the file untouched.
            if (foundDBC != null)
            {
                confs.Remove(foundDBC);

                GeneralUtility.serializeList(confs, pathFileConfig);

            }
        }


        /// <summary>
        /// Replaces the stored entry that has the same id; the new object goes to the end of the
        /// list, so order changes. An id not yet stored is ignored, not added.
        /// </summary>
        public void modifyDBConfig(DBConfiguration dbconfToMod)
        {
            DBConfiguration foundDBC = null;

            foreach (DBConfiguration conf in confs)
            {
                if (conf.IdConfig.Equals(dbconfToMod.IdConfig))
                {
                    foundDBC = conf;
                }
            }

            // The save happens only after a replacement.
            if (foundDBC != null)
            {
                confs.Remove(foundDBC);

                confs.Add(dbconfToMod);

                GeneralUtility.serializeList(confs, pathFileConfig);

            }
        }

        /// <summary>
        /// Adds an entry or replaces the one with the same id, then saves. Example: list [A, B] and
        /// a new B' with B's id: B is removed, leaving [A], initialSize is 1, A's id differs, B' is
        /// added, the count grows to 2 and the file is rewritten.
        /// </summary>
        public void addDBConfigToFile(DBConfiguration dbconf)
        {
            DBConfiguration foundDBC = null;

            #region optional trunk
            // Any existing entry with the same id is removed first, so the checks below see only
            // entries with other ids.
            foreach (DBConfiguration conf in confs)
            {
                if (conf.IdConfig.Equals(dbconf.IdConfig))
                {
                    foundDBC = conf;
                }
            }

            if (foundDBC != null)
            {
                confs.Remove(foundDBC);

            }
            #endregion

            // The count is taken after the removal, so a pure replacement still counts as growth
            // and triggers a save.
            int initialSize = confs.Count;

            if (initialSize == 0)
            {
                confs.Add(dbconf);

                GeneralUtility.serializeList(confs, pathFileConfig);
            }
            else
            {

                DBConfiguration diffDBC = null;

                // Since entries with the same id are already gone, any remaining entry sets
                // diffDBC, so the new entry is added once whenever the list is not empty.
                foreach (DBConfiguration conf in confs)
                {
                    if (!conf.IdConfig.Equals(dbconf.IdConfig))
                    {
                        diffDBC = dbconf;
                    }
                }

                if (diffDBC != null)
                {
                    confs.Add(diffDBC);
                }


                //if ENLARGED List(confs), serialize it on the file
                if (confs.Count > initialSize)
                {
                    // Saved only when an entry was appended.
                    GeneralUtility.serializeList(confs, pathFileConfig);
                }
            }
        }

        /// <summary>
        /// Return the connection String defined into the configuration file for the DBConfig identified by the String dbID,
        /// an empty string if the db is not present on the collection or is not active
        /// </summary>
        /// <param name="dbID"></param>
        /// <returns></returns>
        public string getStringConfigForDB(string dbID)
        {
            // Stays empty when the id is unknown, the entry is inactive, or its DBType has no
            // format here, such as Unassigned.
            string connString = "";

            DBConfiguration foundDBC = null;

            foreach (DBConfiguration conf in confs)
            {
                if (conf.IdConfig.Equals(dbID))
                {
                    foundDBC = conf;
                }
            }

            // The last entry with the id is used.
            if (foundDBC != null)
            {
                // Example for an active MySql entry named shop on localhost with the default port:
                // "Database = shop; Data Source = localhost; Port = 3306; User Id = u; Password =
                // p; Connection Timeout = 60". For Access and FoxPro, DBServer holds the provider
                // name and DBName the data source; for MSSQL, server and port are joined with a
                // comma.
                if (foundDBC.DBType == TypeOfDB.MySql)
                {
                    if (foundDBC.Active)
                    {
                        connString = "Database = " + foundDBC.DBName+ "; Data Source = " + foundDBC.DBServer + "; Port = " + foundDBC.Port+ "; User Id = " + foundDBC.DBUser + "; Password = " + foundDBC.DBPassword + "; Connection Timeout = 60";
                    }
                }

                //Connection String to MS Access
                if (foundDBC.DBType == TypeOfDB.MSAccess)
                {
                    if (foundDBC.Active)
                    {
                        connString = "Provider = "+foundDBC.DBServer+"; Data Source = "+foundDBC.DBName+";Persist Security Info=False;Jet OLEDB:Database Password= "+foundDBC.DBPassword;
                    }
                }

                //Connection String to Microsoft SQL Server
                if (foundDBC.DBType == TypeOfDB.MSSQL)
                {
                    if (foundDBC.Active)
                    {
                        connString = "Data Source="+foundDBC.DBServer+","+foundDBC.Port+"; Initial Catalog="+foundDBC.DBName+"; User Id="+foundDBC.DBUser+"; Password=" +foundDBC.DBPassword + ";";
                    }
                }

                // Connection String to MS FOXPRO Database
                if (foundDBC.DBType == TypeOfDB.FoxPro)
                {
                    if (foundDBC.Active)
                    {
                        connString = "Provider = "+foundDBC.DBServer +"; Data Source = "+foundDBC.DBName + "; Collating Sequence=machine;";
                    }
                }

                //Connection String for SQLITE
                if (foundDBC.DBType == TypeOfDB.SQLite)
                {
                    if (foundDBC.Active)
                    {
                        connString = "Data Source = " + foundDBC.DBName + "; Pooling=true;FailIfMissing=false";
                    }
                }
            }
            return connString;
        }

        /// <summary>
        /// Return the connection String for the given DBConfig,
        /// an empty string if the DBConfig is null or is not active
        /// </summary>
        /// <param name="dbc"></param>
        /// <returns></returns>
        public static string getStringConfigForDB(DBConfiguration dbc)
        {
            // Same formats as the id-based overload, but for an entry passed in directly, so it
            // needs no instance or file.
            string connString = "";

           

            // A null entry yields an empty string.
            if (dbc != null)
            {
                if (dbc.DBType == TypeOfDB.MySql)
                {
                    if (dbc.Active)
                    {
                        connString = "Database = " + dbc.DBName + "; Data Source = " + dbc.DBServer + "; Port = " + dbc.Port + "; User Id = " + dbc.DBUser + "; Password = " + dbc.DBPassword + "; Connection Timeout = 60";
                    }
                }

                //Connection String to MS Access
                if (dbc.DBType == TypeOfDB.MSAccess)
                {
                    if (dbc.Active)
                    {
                        connString = "Provider = " + dbc.DBServer + "; Data Source = " + dbc.DBName + ";Persist Security Info=False;Jet OLEDB:Database Password= " + dbc.DBPassword;
                    }
                }

                //Connection String to Microsoft SQL Server
                if (dbc.DBType == TypeOfDB.MSSQL)
                {
                    if (dbc.Active)
                    {
                        connString = "Data Source=" + dbc.DBServer + "," + dbc.Port + "; Initial Catalog=" + dbc.DBName + "; User Id=" + dbc.DBUser + "; Password=" + dbc.DBPassword + ";";

                    }
                }

                // Connection String to MS FOXPRO Database
                if (dbc.DBType == TypeOfDB.FoxPro)
                {
                    if (dbc.Active)
                    {
                        connString = "Provider = " + dbc.DBServer + "; Data Source = " + dbc.DBName + "; Collating Sequence=machine;";
                    }
                }

                //Connection String for SQLITE
                if (dbc.DBType == TypeOfDB.SQLite)
                {
                    if (dbc.Active)
                    {
                        connString = "Data Source = " + dbc.DBName + "; Pooling=true;FailIfMissing=false";
                    }
                }
            }

          
            return connString;
        }
        #endregion

        #region testing
        /// <summary>
        /// Builds a collection from the default file and prints connection strings and database
        /// types for fixed ids to the console.
        /// </summary>
        public static void Main()
        {
            DBConfigCollection dbConfigCol = new DBConfigCollection();

            Console.WriteLine(Configuration.getConnectionString("fpdealerdb"));
            Console.WriteLine(Configuration.getConnectionString("sistema"));
            Console.WriteLine(Configuration.getConnectionString("fpdealerdb"));

            Console.WriteLine(Configuration.getTypeOfDB("fpdealerdb"));
            Console.WriteLine(Configuration.getTypeOfDB("fpdealerdb"));
            Console.WriteLine(Configuration.getTypeOfDB("fpdealerdb"));
        }

        #endregion
    }
}
