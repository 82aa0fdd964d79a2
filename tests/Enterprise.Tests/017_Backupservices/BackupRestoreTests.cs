using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Backup.services;
using ICSharpCode.SharpZipLib.Zip;
using MySql.Data.MySqlClient;
using renvavan.dblayer.config;
using Xunit;

namespace Enterprise.Tests.Backupservices
{
    /// <summary>
    /// BackupRestoreImpl keeps its files beside the running program (Application.StartupPath,
    /// here the test host's folder): what a test adds there is removed afterwards.
    /// </summary>
    public sealed class StartupFolderFiles : IDisposable
    {
        private static readonly string[] Names = { "Backup", "bin", "conf", "Log", "Backup_db.bat", "BackupComplete_db.bat", "Restore_db.bat" };
        /// <summary>
        /// The names from the list that were found as a file or a folder at construction; Dispose
        /// leaves these alone.
        /// </summary>
        private readonly string[] existed;

        public StartupFolderFiles()
        {
            existed = Names.Where(n => File.Exists(Path.Combine(Application.StartupPath, n)) || Directory.Exists(Path.Combine(Application.StartupPath, n))).ToArray();
        }

        public void Dispose()
        {
            // Only names that appeared during the test are removed, and each failure is swallowed
            // so that one locked file does not stop the rest.
            foreach (string n in Names.Except(existed))
            {
                string p = Path.Combine(Application.StartupPath, n);
                try
                {
                    if (Directory.Exists(p)) Directory.Delete(p, true);
                    else if (File.Exists(p)) File.Delete(p);
                }
                catch (Exception) { }
            }
        }
    }

    public class BackupRestoreTests
    {
        /// <summary>
        /// No database is named, so every statement in these tests qualifies its tables with the
        /// database.
        /// </summary>
        private const string Conn = "server=127.0.0.1;port=3306;user id=fpuser;password=fpuser;SslMode=none";

        /// <summary>
        /// Opens a fresh connection for each call; the command may hold several statements
        /// separated by ';', and the result is the first column of the first row, or null when no
        /// rows come back.
        /// </summary>
        private static object Scalar(string sql)
        {
            using (var conn = new MySqlConnection(Conn))
            {
                conn.Open();
                using (var cmd = new MySqlCommand(sql, conn))
                    return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void RestoreDB_LoadsTheZippedDumpUnderTheNewName()
        {
            const string oldDb = "fp_test_bck_rsrc";
            const string newDb = "fp_test_bck_rdst";
            // The target already exists with a table the dump lacks, so the checks below can show
            // that the restore replaces the database rather than adding to it.
            Scalar("DROP DATABASE IF EXISTS `" + newDb + "`; CREATE DATABASE `" + newDb + "`; CREATE TABLE `" + newDb + "`.stale (id INT)");
            using (new StartupFolderFiles())
            using (var dir = new TempDir())
            {
                // A dump as the backup writes it: <db>_<dd_MM_yy_HHmmss>.sql, zipped under the same name.
                string sqlName = oldDb + "_05_03_24_143005.sql";
                dir.File(sqlName,
                    "CREATE DATABASE /*!32312 IF NOT EXISTS*/ `" + oldDb + "`;\nUSE `" + oldDb + "`;\n" +
                    "CREATE TABLE `pieces` (id INT PRIMARY KEY, code VARCHAR(20));\n" +
                    "INSERT INTO `pieces` VALUES (1,'FRAME-A'),(2,'SASH-B');\n");
                string zip = Path.Combine(dir.Path, oldDb + "_05_03_24_143005.zip");
                // Zips only the dump file, without recursing, so the archive holds one entry named
                // like the archive.
                new FastZip().CreateZip(zip, dir.Path, false, sqlName);
                File.Delete(Path.Combine(dir.Path, sqlName));

                // DBName here is neither test database, so the restore has to use the name passed
                // to it.
                var conf = new DBConfiguration
                {
                    DBType = TypeOfDB.MySql, DBServer = "127.0.0.1", Port = "3306",
                    DBUser = "fpuser", DBPassword = "fpuser", DBName = "mysql", Active = true,
                };
                try
                {
                    bool done = new BackupRestoreImpl(conf).restoreDB("fpuser", "fpuser", zip, newDb, "127.0.0.1", "3306", true);

                    Assert.True(done);
                    Assert.Equal("SASH-B", Scalar("SELECT code FROM `" + newDb + "`.pieces WHERE id = 2"));
                    // The stale table is gone, the dump's own database name was never created, and
                    // the extracted .sql is not left in the Backup folder.
                    Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = '" + newDb + "' AND table_name = 'stale'")));
                    Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM information_schema.schemata WHERE schema_name = '" + oldDb + "'")));
                    Assert.False(File.Exists(Path.Combine(Application.StartupPath, "Backup", sqlName)));
                }
                finally
                {
                    // Runs even when an assertion fails, so a later run starts with no test
                    // databases.
                    Scalar("DROP DATABASE IF EXISTS `" + newDb + "`; DROP DATABASE IF EXISTS `" + oldDb + "`");
                }
            }
        }

        [Fact]
        public void BackupDBNoData_DumpsTheSchemaOfTheGivenDatabase()
        {
            const string db = "fp_test_bck_nodata";
            Scalar("DROP DATABASE IF EXISTS `" + db + "`; CREATE DATABASE `" + db + "`; " +
                   "CREATE TABLE `" + db + "`.pieces (id INT PRIMARY KEY, code VARCHAR(20)); INSERT INTO `" + db + "`.pieces VALUES (1, 'FRAME-A')");
            // The stored configuration names another database than the one asked for.
            var conf = new DBConfiguration { DBType = TypeOfDB.MySql, DBServer = "127.0.0.1", Port = "3306", DBUser = "fpuser", DBPassword = "fpuser", DBName = "mysql", Active = true };
            try
            {
                using (new StartupFolderFiles())
                {
                    // Only the listed table is dumped; the archive's name starts with the database
                    // asked for, not with the one in the configuration.
                    string zip = new BackupRestoreImpl(conf).backupDBNoData(db, "127.0.0.1", "3306", new List<string> { "pieces" });

                    Assert.StartsWith(db + "_", Path.GetFileName(zip));
                    // The archive must hold exactly one entry; it carries the CREATE TABLE but not
                    // the inserted row.
                    using (var zf = new ZipFile(zip))
                    using (var r = new StreamReader(zf.GetInputStream(zf.Cast<ZipEntry>().Single())))
                    {
                        string text = r.ReadToEnd();
                        Assert.Contains("CREATE TABLE `pieces`", text);
                        Assert.DoesNotContain("FRAME-A", text);
                    }
                }
            }
            finally
            {
                Scalar("DROP DATABASE IF EXISTS `" + db + "`");
            }
        }

        [Fact]
        public void RestoreDB_OfAnArchiveWithoutItsDump_ReturnsFalse()
        {
            const string newDb = "fp_test_bck_rnone";
            var conf = new DBConfiguration { DBType = TypeOfDB.MySql, DBServer = "127.0.0.1", Port = "3306", DBUser = "fpuser", DBPassword = "fpuser", DBName = "mysql", Active = true };
            using (new StartupFolderFiles())
            {
                var impl = new BackupRestoreImpl(conf);
                // A renamed archive in the Backup folder: the dump inside keeps its first name.
                string backup = Path.Combine(Application.StartupPath, "Backup");
                string inner = Path.Combine(backup, "fp_test_bck_rsrc_01_01_24_000000.sql");
                string zip = Path.Combine(backup, "fp_test_bck_rsrc_05_03_24_143005.zip");
                // The dump is written, zipped under a later time stamp and then deleted, so only
                // the archive with its differently named entry remains.
                File.WriteAllText(inner, "CREATE TABLE `pieces` (id INT);\n");
                new FastZip().CreateZip(zip, backup, false, Path.GetFileName(inner));
                File.Delete(inner);
                try
                {
                    Assert.False(impl.restoreDB("fpuser", "fpuser", zip, newDb, "127.0.0.1", "3306", true));
                }
                finally
                {
                    // These files sit in the startup folder's Backup directory, which
                    // StartupFolderFiles keeps if it existed before, so they are removed here.
                    File.Delete(zip);
                    File.Delete(inner);
                    Scalar("DROP DATABASE IF EXISTS `" + newDb + "`");
                }
            }
        }

        [Fact]
        public void RestoreDB_OfAMissingArchive_ReturnsFalse()
        {
            var conf = new DBConfiguration { DBType = TypeOfDB.MySql, DBServer = "127.0.0.1", Port = "3306", DBUser = "fpuser", DBPassword = "fpuser", DBName = "mysql" };
            // An archive path that does not exist gives false rather than an exception.
            using (new StartupFolderFiles())
                Assert.False(new BackupRestoreImpl(conf).restoreDB("fpuser", "fpuser", "/nonexistent/fp_test_bck_x_01_01_24_000000.zip", "fp_test_bck_x", "127.0.0.1", "3306", false));
        }
    }
}
