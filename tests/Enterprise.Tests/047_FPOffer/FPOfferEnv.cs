using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FPOffer;
using FPOffer.ConnectionUtility;
using FPOffer.CREATEDB_MY_SQL;
using MySql.Data.MySqlClient;

namespace Enterprise.Tests.FPOffer047
{
    /// <summary>
    /// One root folder and one database (fp_test_047) for the whole test run: FPOffer keeps its
    /// paths in statics fixed at first use, so the root is set once, before any FPOffer type
    /// reads it. The database is created by the program's own first-run path.
    /// </summary>
    internal static class FPOfferEnv
    {
        public const string Db = "fp_test_047";
        /// <summary>Two levels below the run folder: the web print looks for ATTACHED_PDF two levels above the root.</summary>
        public static readonly string Run = Path.Combine(Path.GetTempPath(), "fpoffer047_" + Guid.NewGuid().ToString("N"));
        public static readonly string Root = Path.Combine(Run, "web", "root");
        public static readonly string Samples = FindSamples();
        private static bool? _created;

        static FPOfferEnv()
        {
            Directory.CreateDirectory(Path.Combine(Root, "ConfigDB"));
            Directory.CreateDirectory(Path.Combine(Root, "Traduzioni"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Traduzioni", "LangADV.xml"), Path.Combine(Root, "Traduzioni", "LangADV.xml"));
            Directory.CreateDirectory(Path.Combine(Root, "DATA_EXCHANGE"));
            Directory.CreateDirectory(Path.Combine(Root, "MYSQL_DB"));
            File.Copy(Path.Combine(Samples, "INIT_DB_INSERT.txt"), Path.Combine(Root, "MYSQL_DB", "INIT_DB_INSERT.txt"));
            Directory.CreateDirectory(Path.Combine(Root, "DB_UPGRADE_FILE"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB_UPGRADE_FILE", "UPGRADE_DB_MYSQL.txt"), Path.Combine(Root, "DB_UPGRADE_FILE", "UPGRADE_DB_MYSQL.txt"));
            BRISATO.Utility.RootPath = Root;
            ClassInitDB_MySQL.MYSQL_DB_NAME = Db;
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(Run, true); } catch { } };
        }

        private static string FindSamples()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                string p = Path.Combine(d.FullName, "047_FPOffer", "samples");
                if (Directory.Exists(p)) return p;
            }
            throw new DirectoryNotFoundException("047_FPOffer/samples");
        }

        /// <summary>
        /// Runs the program's MySQL start check once: with the connection list pointing at a
        /// database that does not exist yet, it opens ConfigDB (which confirms the working server
        /// by itself), creates the database and loads INIT_DB_INSERT.txt; then, as each start
        /// does, the upgrade script that the build puts beside the program.
        /// </summary>
        public static bool EnsureDatabase()
        {
            if (_created.HasValue) return _created.Value;
            Exec(null, "DROP DATABASE IF EXISTS `" + Db + "`");
            ConnectDB.DBAttivo = Connection.DBType.MySQL;
            ConnectionList list = new ConnectionList();
            list.AddConnection(new Connection
            {
                IsActive = true,
                Type = Connection.DBType.MySQL,
                ConnectionName = "MYSQL_AZURE_FPDATA",
                DBServer = "127.0.0.1",
                DBPort = 3306,
                DBUserName = "fpuser",
                DBPassword = "fpuser",
                DBName = Db,
                VersionKey = 0
            });
            list.serializeConnection(true);
            using (MessageBoxCloser.Start())
                _created = Program.CHECK_CONNECTION_TO_DB_MYSQL();
            global::FPOffer.UPGRADE_DB.UpgradeDataBase.executeUpgradeDataBase();
            return _created.Value;
        }

        public static DataTable Query(string sql)
        {
            DataTable t = new DataTable();
            using (MySqlConnection c = new MySqlConnection("Server=127.0.0.1;Port=3306;User Id=fpuser;Password=fpuser;Database=" + Db))
                new MySqlDataAdapter(sql, c).Fill(t);
            return t;
        }

        public static void Exec(string db, string sql)
        {
            using (MySqlConnection c = new MySqlConnection("Server=127.0.0.1;Port=3306;User Id=fpuser;Password=fpuser" + (db == null ? "" : ";Database=" + db)))
            {
                c.Open();
                new MySqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        public static void CopyOffer(string name)
        {
            File.Copy(Path.Combine(Samples, "offer.xml"), Path.Combine(Root, "DATA_EXCHANGE", name + ".xml"), true);
        }
    }

    /// <summary>Answers each form the program opens (once), while a test runs a job that opens them.</summary>
    internal sealed class FormDriver : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        private readonly System.Collections.Generic.HashSet<Form> _done = new System.Collections.Generic.HashSet<Form>();

        /// <param name="ready">When given, a form is answered only once it is true for it (e.g. after its Load has filled it).</param>
        public static FormDriver Start(Action<Form> answer, Func<Form, bool> ready = null)
        {
            FormDriver d = new FormDriver();
            d._timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !d._done.Contains(f) && (ready == null || ready(f))).ToList())
                {
                    d._done.Add(f);
                    answer(f);
                }
            };
            d._timer.Start();
            return d;
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T t = c as T;
                if (t != null && match(t)) return t;
                T inner = Find(c, match);
                if (inner != null) return inner;
            }
            return null;
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }

    /// <summary>Closes the message boxes the forms show (confirmations), while a test drives them.</summary>
    internal sealed class MessageBoxCloser : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 100 };
        public int Closed { get; private set; }

        public static MessageBoxCloser Start()
        {
            MessageBoxCloser c = new MessageBoxCloser();
            c._timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    c.Closed++;
                    f.Close();
                }
            };
            c._timer.Start();
            return c;
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
