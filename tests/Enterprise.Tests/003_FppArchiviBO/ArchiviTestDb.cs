/*
 * Sets up a throwaway MySQL database for one test, plus the ini files that point the application
 * at it. The constructor drops and re-creates the database named by the caller. It then runs
 * FPPRO_MYSQL.sql from the sql folder beside the test binaries, builds an FpProIniFile with the
 * given SYSTEM keys and writes FppDbConn.Ini with the new connection string. Insert and Scalar
 * each open a fresh connection and bind parameters from alternating name and value arguments.
 * Dispose writes back a rooted FppDbConn.Ini's earlier text, disposes the ini and drops the
 * database.
 */
using System;
using System.IO;
using DorraLor.Core.FPPro;
using MySql.Data.MySqlClient;

namespace Enterprise.Tests.FppArchivi
{
    /// <summary>
    /// A MariaDB database of its own, made from the schema that ships with 048, with an
    /// FP_PRO.INI (DbType 1, the query files beside the tests) and an FppDbConn.Ini pointing at
    /// it. Dropped when disposed.
    /// </summary>
    public sealed class ArchiviTestDb : IDisposable
    {
        /// <summary>
        /// This has no Database= key, so it can create and drop databases; ConnectionString is this
        /// text with Database= appended.
        /// </summary>
        private const string Server = "Server=127.0.0.1;Port=3306;User=fpuser;Password=fpuser;SslMode=None;";
        private readonly string _name;
        private readonly FpProIniFile _ini;
        private readonly string _connIni;
        /// <summary>
        /// Text of a rooted FppDbConn.Ini as it stood before the constructor overwrote it. It is
        /// null when that file was absent or the name was relative, and in those cases Dispose
        /// writes nothing back.
        /// </summary>
        private readonly string _connIniSaved;

        public string ConnectionString { get; }
        public string Dir => _ini.Dir;

        public ArchiviTestDb(string name, string extraSystemKeys = "")
        {
            _name = name;
            using (var cnn = new MySqlConnection(Server))
            {
                cnn.Open();
                // Dropping first lets the constructor succeed even when a database of this name is
                // already on the server.
                new MySqlCommand("DROP DATABASE IF EXISTS " + _name + "; CREATE DATABASE " + _name, cnn).ExecuteNonQuery();
            }
            ConnectionString = Server + "Database=" + _name + ";";
            string sqlPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql");
            using (var cnn = new MySqlConnection(ConnectionString))
            {
                cnn.Open();
                // MySqlScript splits the schema file into statements and runs them in turn over
                // this one connection.
                new MySqlScript(cnn, File.ReadAllText(Path.Combine(sqlPath, "FPPRO_MYSQL.sql"))).Execute();
            }

            // The extra keys follow LOG_PATH's line ending, so they must be given as whole
            // KEY=value lines, and they fall in [SYSTEM].
            _ini = new FpProIniFile("[SYSTEM]\r\nCONN_STR_FP_PRO=1\r\nSQL_PATH=" + sqlPath + "\r\nMDB_PATH=\r\nLOG_PATH={DIR}/logs\r\n" + extraSystemKeys);
            // FppDbConn.Ini is looked up once, in the folder FP_PRO.INI named then.
            _connIni = FPPDbConnIni.Instance.Name;
            // A relative name is placed in the ini's folder and its old text is not kept. A rooted
            // one is saved first, and its folder is created if it is missing.
            if (!Path.IsPathRooted(_connIni))
                _connIni = Path.Combine(_ini.Dir, _connIni);
            else
            {
                _connIniSaved = File.Exists(_connIni) ? File.ReadAllText(_connIni) : null;
                Directory.CreateDirectory(Path.GetDirectoryName(_connIni));
            }
            // Only the FP_PROMYSQL section gets a connection string; the FP_PRO one is left empty.
            File.WriteAllText(_connIni, "[FP_PRO]\r\nCONN_STRING=\r\n[FP_PROMYSQL]\r\nCONN_STRING=" + ConnectionString + "\r\n");
        }

        /// <summary>
        /// Message files in the start folder, which the translator reads at its first use.
        /// </summary>
        public void UseMessageFiles()
        {
            File.WriteAllText(Path.Combine(Dir, "fp_pro.msg"), "VOCE_LABEL Item\r\n");
            File.WriteAllText(Path.Combine(Dir, "fp_gui.msg"), "\r\n");
            // StartPath must point at Dir before the translator's first use, or the two files just
            // written are not the ones it finds.
            FPProIni.System.StartPath = Dir;
        }

        public long Insert(string sql, params object[] nameValues)
        {
            using (var cnn = new MySqlConnection(ConnectionString))
            {
                cnn.Open();
                var cmd = new MySqlCommand(sql, cnn);
                // Arguments are read in pairs: ("@id", 5, "@name", "x") binds two parameters. With
                // an odd count, the last name is dropped: for length 3, i=2 fails 3 < 3.
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                cmd.ExecuteNonQuery();
                // The auto-increment id generated by this statement, read from the same command.
                return cmd.LastInsertedId;
            }
        }

        public object Scalar(string sql, params object[] nameValues)
        {
            using (var cnn = new MySqlConnection(ConnectionString))
            {
                cnn.Open();
                var cmd = new MySqlCommand(sql, cnn);
                for (int i = 0; i + 1 < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                // Gives the first column of the first row: null when there are no rows, DBNull
                // when that value is NULL.
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            // The file is restored before the ini is disposed. A file written under a relative
            // name is not restored.
            if (_connIniSaved != null)
                File.WriteAllText(_connIni, _connIniSaved);
            _ini.Dispose();
            // A failed drop is swallowed so Dispose never throws here. A database left behind is
            // dropped by the next constructor that uses the same name.
            try
            {
                using (var cnn = new MySqlConnection(Server))
                {
                    cnn.Open();
                    new MySqlCommand("DROP DATABASE IF EXISTS " + _name, cnn).ExecuteNonQuery();
                }
            }
            catch { }
        }
    }
}
