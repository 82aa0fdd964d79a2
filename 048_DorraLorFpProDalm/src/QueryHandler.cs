#region Using directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using MySql.Data.MySqlClient;
#endregion

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// Runs the queries of the FP PRO database. InitQueryHandler must run first: it keeps the
    /// connection string, the DbType (ConfigHelper.DBType: 1 MySQL, otherwise Access through
    /// OleDb) and the folder of the query files named in QuerySourceFiles. Every query is read
    /// from those files by its QueryNameConstants key; values always go in as parameters
    /// (@name in the query text). Each call opens its own connection and closes it before
    /// returning. Errors are thrown again with the method name in front of the message.
    /// </summary>
    public static partial class QueryHandler
    {
        #region Private Attributes

        private static string _connectionString = string.Empty;
        private static string _mdbPath = string.Empty;
        private static int _dbType = (int)ConfigHelper.DBType.DB_ACCESS;
        private static string _sqlPath = string.Empty;

        /// <summary>
        /// Query text by key for the current DbType; null until the first query after
        /// InitQueryHandler.
        /// </summary>
        private static Dictionary<string, string> _queries;

        private static readonly Regex _regParam = new Regex(@"@\w+", RegexOptions.Compiled);

        #endregion

        #region Init

        /// <summary>
        /// Keeps the settings for the following queries. An Access string may hold the
        /// [MDB_PATH] placeholder, which is filled from mdbPath. The query files are read again
        /// on the next query.
        /// </summary>
        public static void InitQueryHandler(string connectionString, string mdbPath, int dbType, string sqlPath)
        {
            _connectionString = connectionString ?? string.Empty;
            _mdbPath = mdbPath ?? string.Empty;
            _dbType = dbType;
            _sqlPath = sqlPath ?? string.Empty;

            if (_connectionString.Contains("[MDB_PATH]"))
                _connectionString = _connectionString.Replace("[MDB_PATH]", _mdbPath);

            // The stored MySQL string is the one of FppDbConn.Ini, which FPProDBReader also opens
            // through ODBC (Driver=...): as ConfigHelper does, only its Server, Port, Database,
            // User and Password go into the MySQL connection.
            if (IsMySql)
                _connectionString = ConfigHelper.ToMySqlConnectionString(_connectionString);

            _queries = null;
        }

        #endregion

        #region Query files

        private static bool IsMySql
        {
            get { return _dbType == (int)ConfigHelper.DBType.DB_MYSQL; }
        }

        /// <summary>
        /// Each file holds &lt;QUERIES&gt;&lt;QUERY NAME="KEY"&gt;sql&lt;/QUERY&gt;...; a QUERY with
        /// DB="MYSQL" or DB="ACCESS" serves only that DbType and wins over the plain one.
        /// </summary>
        private static void LoadQueries()
        {
            Dictionary<string, string> queries = new Dictionary<string, string>();
            string dbName = IsMySql ? "MYSQL" : "ACCESS";

            foreach (string fileName in QuerySourceFiles.All)
            {
                string filePath = Path.Combine(_sqlPath, fileName);
                if (!File.Exists(filePath))
                    continue;

                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(filePath);
                foreach (XmlElement xQuery in xDoc.SelectNodes("/QUERIES/QUERY"))
                {
                    string name = xQuery.GetAttribute("NAME");
                    string db = xQuery.GetAttribute("DB").ToUpper();
                    if (db != "" && db != dbName)
                        continue;
                    if (db == "" && queries.ContainsKey(name))
                        continue;
                    queries[name] = xQuery.InnerText.Trim();
                }
            }

            _queries = queries;
        }

        private static string GetQuery(string queryName)
        {
            if (_queries == null)
                LoadQueries();

            string sql;
            if (!_queries.TryGetValue(queryName, out sql))
                throw new Exception("Query " + queryName + " not found in " + _sqlPath);
            return sql;
        }

        #endregion

        #region Commands

        private static DbConnection OpenConnection()
        {
            DbConnection cnn;
            if (IsMySql)
                cnn = new MySqlConnection(_connectionString);
            else
                cnn = new OleDbConnection(_connectionString);
            cnn.Open();
            return cnn;
        }

        /// <summary>
        /// prms holds name/value pairs ("@job", jobName, ...). MySQL binds them by name; OleDb
        /// binds by position, so one parameter is added for every @name in the order the query
        /// text uses them.
        /// </summary>
        private static DbCommand CreateCommand(DbConnection cnn, string queryName, object[] prms)
        {
            string sql = GetQuery(queryName);
            DbCommand cmd = cnn.CreateCommand();
            cmd.CommandText = sql;

            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < prms.Length; i += 2)
                values[(string)prms[i]] = prms[i + 1];

            if (IsMySql)
            {
                foreach (KeyValuePair<string, object> kv in values)
                    cmd.Parameters.Add(CreateParameter(cmd, kv.Key, kv.Value));
            }
            else
            {
                foreach (Match m in _regParam.Matches(sql))
                {
                    if (values.ContainsKey(m.Value))
                        cmd.Parameters.Add(CreateParameter(cmd, m.Value, values[m.Value]));
                }
            }
            return cmd;
        }

        private static DbParameter CreateParameter(DbCommand cmd, string name, object value)
        {
            if (value is int)
                return DataAccessHelper.CreateParameter(cmd, name, (int)value);
            if (value is long)
                return DataAccessHelper.CreateParameter(cmd, name, (long)value);
            if (value is bool)
                return DataAccessHelper.CreateParameter(cmd, name, (bool)value);
            if (value is double)
                return DataAccessHelper.CreateParameter(cmd, name, (double)value);
            if (value is DateTime)
                return DataAccessHelper.CreateParameter(cmd, name, (DateTime)value);
            return DataAccessHelper.CreateParameter(cmd, name, value == null ? string.Empty : value.ToString());
        }

        private static int ExecuteNonQuery(string queryName, params object[] prms)
        {
            using (DbConnection cnn = OpenConnection())
            using (DbCommand cmd = CreateCommand(cnn, queryName, prms))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// First column of the first row, or null when there is no row or the value is NULL.
        /// </summary>
        private static object ExecuteScalar(string queryName, params object[] prms)
        {
            using (DbConnection cnn = OpenConnection())
            using (DbCommand cmd = CreateCommand(cnn, queryName, prms))
            {
                object ret = cmd.ExecuteScalar();
                return ret == DBNull.Value ? null : ret;
            }
        }

        private static string ScalarString(string queryName, params object[] prms)
        {
            return ToStr(ExecuteScalar(queryName, prms));
        }

        /// <summary>
        /// A missing row, NULL or a text that is not a number gives defValue.
        /// </summary>
        private static int ScalarInt(string queryName, int defValue, params object[] prms)
        {
            object ret = ExecuteScalar(queryName, prms);
            int val;
            if (ret == null || !int.TryParse(Convert.ToString(ret, CultureInfo.InvariantCulture), out val))
                return defValue;
            return val;
        }

        private static List<T> ReadList<T>(string queryName, Func<DbDataReader, T> map, params object[] prms)
        {
            List<T> list = new List<T>();
            using (DbConnection cnn = OpenConnection())
            using (DbCommand cmd = CreateCommand(cnn, queryName, prms))
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(map(reader));
            }
            return list;
        }

        /// <summary>
        /// The first row mapped, or a new empty object when there is none.
        /// </summary>
        private static T ReadFirst<T>(string queryName, Func<DbDataReader, T> map, params object[] prms) where T : new()
        {
            List<T> list = ReadList(queryName, map, prms);
            return list.Count > 0 ? list[0] : new T();
        }

        #endregion

        #region Values

        /// <summary>
        /// Text of a value; NULL gives "". Dates are written year-month-day (with the time when
        /// it is not midnight), which the callers' date parsing reads in every culture.
        /// </summary>
        private static string ToStr(object value)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                return dt.TimeOfDay == TimeSpan.Zero ? dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                                                     : dt.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is double || value is float || value is decimal)
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            return value.ToString();
        }

        private static string Str(DbDataReader r, string column)
        {
            return ToStr(r[column]);
        }

        private static int Int(DbDataReader r, string column)
        {
            object value = r[column];
            if (value == null || value == DBNull.Value)
                return 0;
            if (value is bool)
                return (bool)value ? 1 : 0;
            int ret;
            int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out ret);
            return ret;
        }

        private static long Long(DbDataReader r, string column)
        {
            object value = r[column];
            if (value == null || value == DBNull.Value)
                return 0;
            return Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        private static double Dbl(DbDataReader r, string column)
        {
            object value = r[column];
            if (value == null || value == DBNull.Value)
                return 0;
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static bool Bool(DbDataReader r, string column)
        {
            return Int(r, column) != 0;
        }

        /// <summary>
        /// Labels given as one label or several joined with a vertical tab ('\v'), as the host gives
        /// them and FppFileManagerClass splits them; empty means every label.
        /// </summary>
        private static List<string> SplitLabels(string labelList)
        {
            List<string> labels = new List<string>();
            if (!string.IsNullOrEmpty(labelList))
            {
                foreach (string label in labelList.Split('\v'))
                {
                    if (label.Trim() != "")
                        labels.Add(label.Trim());
                }
            }
            return labels;
        }

        #endregion
    }
}
