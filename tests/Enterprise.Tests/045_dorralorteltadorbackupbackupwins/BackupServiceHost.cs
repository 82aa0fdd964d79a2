/*
 * Runs the backup service under mono-service as a separate process, in a temporary folder holding
 * a copy of its build output and a fresh configuration.db3. Tests reach the service through its
 * named pipe, through an optional Remoting port written to remote.ini, and through its synchro log
 * file; they can also run MySQL statements directly for source databases. The constructor builds
 * the folder and starts the process. ConnectPipe retries until the service answers. Stop sends
 * SIGTERM, and Dispose kills anything still running and deletes the folder.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySql.Data.MySqlClient;

namespace Enterprise.Tests.TeltaDorBCK
{
    /// <summary>
    /// Runs the backup service (045) in mono-service from a copy of its build folder, with a
    /// configuration.db3 seeded as its README says.
    /// </summary>
    public sealed class BackupServiceHost : IDisposable
    {
        /// <summary>
        /// No database in the string: CreateSourceDb and MySql name databases in the SQL itself.
        /// </summary>
        public const string MySqlConn = "server=127.0.0.1;port=3306;user id=fpuser;password=fpuser;SslMode=none";

        public TempDir Dir { get; } = new TempDir();
        public string PathBackup { get; }
        public int RemotingPort { get; private set; }
        /// <summary>
        /// Started by the constructor; ConnectPipe, Stop and Dispose all check or end it.
        /// </summary>
        private Process process;

        public BackupServiceHost(Action<SQLiteConnection> seed = null, bool remoting = false)
        {
            // The program's files, not a configuration.db3 that a user seeded there (as the README says).
            foreach (string f in Directory.GetFiles(ServiceBuildFolder()).Where(x => Path.GetFileName(x) != "configuration.db3"))
                File.Copy(f, Path.Combine(Dir.Path, Path.GetFileName(f)));
            // Created empty, so every file found there afterwards came from the service.
            PathBackup = Path.Combine(Dir.Path, "saved");
            Directory.CreateDirectory(PathBackup);

            using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(Dir.Path, "configuration.db3")))
            {
                conn.Open();
                // Only CONFIGURATION gets a row here. schedulertime and dbtobackup are left to
                // seed, so a host built without seed has nothing scheduled.
                Sql(conn, "CREATE TABLE CONFIGURATION (COD TEXT PRIMARY KEY, VALUE TEXT)");
                Sql(conn, "CREATE TABLE schedulertime (daycode INTEGER, Time TIME, enabled INTEGER, LASTCHECK DATETIME)");
                Sql(conn, "CREATE TABLE dbtobackup (HOST TEXT, PORT TEXT, USER TEXT, PASSWORD TEXT, DBNAME TEXT, enabled INTEGER)");
                Sql(conn, "INSERT INTO CONFIGURATION (COD, VALUE) VALUES ('PATHBACKUP', @p0)", PathBackup);
                // Runs on the same open connection before the service starts, so the service's
                // first read sees the seeded rows.
                seed?.Invoke(conn);
            }
            // remote.ini is written only when asked; without it the service is started with no
            // such file in its folder.
            if (remoting)
            {
                RemotingPort = FreePort();
                Dir.File("remote.ini", "port=" + RemotingPort + "\nbindto=127.0.0.1\n");
            }

            // -l: places mono-service's lock file inside the temporary folder rather than a shared
            // default location.
            var psi = new ProcessStartInfo("mono", "mono-service.exe -l:" + Path.Combine(Dir.Path, "service.lock") + " TeltaDorBCK_WinService.exe")
            {
                WorkingDirectory = Dir.Path,
                UseShellExecute = false,
            };
            // MONO_IOMAP=all makes Mono match paths regardless of case and accept backslashes, so
            // Windows-style paths in the service resolve.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(psi);
        }

        public static void Sql(SQLiteConnection conn, string sql, params object[] values)
        {
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Creates a MariaDB database with one table of two rows.</summary>
        public static void CreateSourceDb(string name)
        {
            // Drops any earlier copy first, so the table always holds exactly the two rows FRAME-A
            // and SASH-B.
            MySql("DROP DATABASE IF EXISTS `" + name + "`; CREATE DATABASE `" + name + "`; " +
                  "CREATE TABLE `" + name + "`.pieces (id INT PRIMARY KEY, code VARCHAR(20)); " +
                  "INSERT INTO `" + name + "`.pieces VALUES (1, 'FRAME-A'), (2, 'SASH-B');");
        }

        /// <summary>
        /// Several statements can go in one call; returns the first value of the first result, or
        /// null when there is none.
        /// </summary>
        public static object MySql(string sql)
        {
            using (var conn = new MySqlConnection(MySqlConn))
            {
                conn.Open();
                using (var cmd = new MySqlCommand(sql, conn))
                    return cmd.ExecuteScalar();
            }
        }

        public NamedPipeClientStream ConnectPipe()
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            // Each attempt waits 1 s to connect and the next comes 500 ms later, for 30 s in all.
            // The loop gives up early once the service process has exited, rethrowing the last
            // connect error.
            while (true)
            {
                var pipe = new NamedPipeClientStream(".", "TeltaDorBCK_WinService", PipeDirection.InOut);
                try
                {
                    pipe.Connect(1000);
                    return pipe;
                }
                catch (Exception)
                {
                    pipe.Dispose();
                    if (DateTime.Now > end || process.HasExited)
                        throw;
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>Asks the service on its pipe for a manual backup of a database on this machine.</summary>
        public static void AskManualBackup(Stream pipe, string port, string db)
        {
            // Fields are joined by "#": the fixed MBCK code, then host, port, user, password and
            // database. They are sent in one write with no terminator.
            byte[] msg = Encoding.ASCII.GetBytes("MBCK#127.0.0.1#" + port + "#fpuser#fpuser#" + db);
            pipe.Write(msg, 0, msg.Length);
            pipe.Flush();
        }

        /// <summary>Reads what the service sends until the text appears or the time is up.</summary>
        public static string ReadUntil(Stream pipe, string text, int seconds)
        {
            var sb = new StringBuilder();
            var buffer = new byte[4096];
            // Pipe reads block, so a background thread appends to sb while the caller polls it
            // every 200 ms under the same lock. The caller returns everything read so far, whether
            // or not text appeared. The thread ends when the pipe closes or a read fails.
            var reader = new Thread(() =>
            {
                try
                {
                    int n;
                    while ((n = pipe.Read(buffer, 0, buffer.Length)) > 0)
                        lock (sb) sb.Append(Encoding.ASCII.GetString(buffer, 0, n));
                }
                catch (Exception) { }
            }) { IsBackground = true };
            reader.Start();
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                lock (sb)
                    if (sb.ToString().Contains(text))
                        break;
                Thread.Sleep(200);
            }
            lock (sb) return sb.ToString();
        }

        /// <summary>Asks the service to stop as mono-service does (SIGTERM) and waits for the process.</summary>
        public bool Stop(int seconds)
        {
            // kill runs as a child process and is waited for. The result tells whether the service
            // process exited within the given seconds.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            return process.WaitForExit(seconds * 1000);
        }

        public string ReadSynchroLog()
        {
            string f = Path.Combine(Dir.Path, "Log", "BCKSynchroLog", "BCKSynchroLog.xml");
            // Empty when the service has not written the log yet, so Contains checks fail rather
            // than throw.
            return File.Exists(f) ? File.ReadAllText(f) : "";
        }

        public void Dispose()
        {
            try
            {
                // Kills the process only if it is still running. Errors, such as a process that
                // ended between the check and the kill, are ignored so the folder is still
                // removed.
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
            catch (Exception) { }
            Dir.Dispose();
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; it is read back and released for
            // the service to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>The service's own build folder, beside the tests' (same configuration).</summary>
        private static string ServiceBuildFolder()
        {
            // bin is the tests' output folder, and its last name is the build configuration:
            // ".../bin/Debug" gives "Debug". The loop climbs to the folder holding Enterprise.sln.
            // If none is found, d is null and the Combine below throws.
            string bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            string config = Path.GetFileName(bin);
            DirectoryInfo d = new DirectoryInfo(bin);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "Enterprise.sln")))
                d = d.Parent;
            return Path.Combine(d.FullName, "045_dorralorteltadorbackupbackupwins", "bin", config);
        }
    }
}
