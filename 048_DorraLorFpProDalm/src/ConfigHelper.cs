/*
 * Builds the database connection string and the ADO.NET provider name from the FPProIni and
 * FPPDbConnIni settings. Both properties branch on the same FPProIni.System.DbType value, read
 * again on every access, so they stay matched: 0 pairs the OleDb provider with the stored Access
 * string, 1 pairs the MySQL client provider with a string in a fixed Server/Port/Database/Uid/Pwd
 * form.
 */
#region Using directives
using System;
using System.Linq;
using DorraLor.Core.FPPro;
using System.Data.Common;
using DorraLor.Core.Exceptions;
#endregion



namespace  DorraLor.FpPro.Dal_m
{
    public static class ConfigHelper
    {
        public enum DBType : int
        {
            DB_ACCESS = 0,
            DB_MYSQL = 1
        }

        public static string GetConnectionString
        {
            get
            {
                string strRet = string.Empty;
                // A DbType other than 0 or 1 passes both branches and the property returns an
                // empty string, whereas ProviderName returns the OleDb provider for such values.
                int nDbType = FPProIni.System.DbType;

                if (nDbType == (int)DBType.DB_ACCESS)
                {
                    strRet = FPPDbConnIni.FPPro.ConnectionString;
                    if (strRet.Contains("[MDB_PATH]"))
                        strRet = strRet.Replace("[MDB_PATH]", FPProIni.System.MdbPath);
                }
                else if (nDbType == (int)DBType.DB_MYSQL)
                {
                    strRet = FPPDbConnIni.FPProMySql.ConnectionString;
                    string strCnn = string.Empty;
                    // Explicit MySQL settings win: when Db_Server_Name is non-empty, the stored
                    // FPProMySql string is ignored and all five parts come from FPProIni.MySql.
                    if (FPProIni.MySql.Db_Server_Name != "")
                    {
                        strCnn = string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4};",
                                                FPProIni.MySql.Db_Server_Name,
                                                FPProIni.MySql.Db_Port,
                                                FPProIni.MySql.Db_Name,
                                                FPProIni.MySql.Db_User,
                                                FPProIni.MySql.Db_Passord);
                    }
                    else
                    {
                        // Otherwise the stored string is reshaped; for example
                        // "server=db1;port=3306;database=fp;user=u;Password=p" becomes
                        // "Server=db1;Port=3306;Database=fp;Uid=u;Pwd=p;".
                        strCnn = ToMySqlConnectionString(strRet);

                    }
                    strRet = strCnn;
                    
                }
                return strRet;
            }
        }

        public static string ProviderName
        {
            get 
            { 
                if (FPProIni.System.DbType == (int)DBType.DB_MYSQL)
                {
                    try
                    {
                        bool bFound = false;

                        System.Data.DataTable AllFactories = DbProviderFactories.GetFactoryClasses();
                        foreach (System.Data.DataRow rowDriver in AllFactories.Rows)
                        {
                            if (rowDriver["InvariantName"].ToString() == "MySql.Data.MySqlClient")
                            { bFound = true; break; }
                        }

                        if (bFound == true)
                            return "MySql.Data.MySqlClient";
                       
                        // This throw is caught by the catch just below, so callers see the
                        // ErrorMySQLConnector text with a "ProviderName - " prefix, as they do for
                        // failures of the factory lookup itself.
                        throw new Exception(ErrorStrings.ErrorMySQLConnector);                        

                    }                    
                    catch (Exception ex)
                    { 
                        throw new Exception("ProviderName - " + ex.Message);
                    }
                }
                else  // FPProIni.System.DbType == MSACCESS
                    return "System.Data.OleDb";
            }
        }

        /// <summary>
        /// The stored string in the fixed Server/Port/Database/Uid/Pwd form of MySQL.
        /// </summary>
        public static string ToMySqlConnectionString(string stored)
        {
            // Keys missing from the stored string come back empty, so the result still has all
            // five parts; a string with no Port gives "Port=;". The source keys are user and
            // Password, matched without regard to case.
            string[] array = stored.Split(new char[] { ';' });
            return string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4};",
                                 GetValue(array, "Server"),
                                 GetValue(array, "Port"),
                                 GetValue(array, "Database"),
                                 GetValue(array, "user"),
                                 GetValue(array, "Password"));
        }

        /// <summary>
        /// Scans the parts in order and returns the value of the first whose key equals the wanted
        /// one after trimming and upper-casing both sides; the value comes back untrimmed, and an
        /// absent key gives the empty string.
        /// </summary>
        private static string GetValue(string[] prms, string key)
        {
            foreach (string prm in prms)
            {
                string[] prmPart = prm.Split(new char[] { '=' });
                if (prmPart[0].ToUpper().Trim() == key.Trim().ToUpper())
                    return prmPart[1];
            }
            return string.Empty;
        }



    }
}
