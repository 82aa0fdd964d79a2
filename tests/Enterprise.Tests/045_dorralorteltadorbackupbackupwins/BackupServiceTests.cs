/*
 * End-to-end tests of the backup service. Each test starts a BackupServiceHost and asks for work
 * over the named pipe or through schedules seeded in configuration.db3. It then checks the
 * messages, the zip files in PathBackup and the synchro log. Source databases are made on the
 * local MySQL server and dropped in finally blocks, so they are removed even when an assertion
 * fails. One test talks to the service over .NET Remoting with a callback sink, one calls
 * BCKSynchroLog in process, and the last checks that the service stops on SIGTERM.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using dorralor.teltador.backup.service;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Enterprise.Tests.TeltaDorBCK
{
    public class BackupServiceTests
    {
        /// <summary>
        /// Single throws unless the zip holds exactly one entry. The result is the entry's name, a
        /// newline and its whole text, so tests can check the name with StartsWith and the content
        /// with Contains.
        /// </summary>
        private static string ZipText(string zipFile)
        {
            using (var zip = new ZipFile(zipFile))
            {
                ZipEntry e = zip.Cast<ZipEntry>().Single();
                using (var r = new StreamReader(zip.GetInputStream(e)))
                    return e.Name + "\n" + r.ReadToEnd();
            }
        }

        [Fact]
        public void ManualBackupThroughPipe_DumpsZipsAndMovesToPathBackup()
        {
            const string db = "fp_test_bck_manual";
            BackupServiceHost.CreateSourceDb(db);
            try
            {
                using (var host = new BackupServiceHost())
                using (var pipe = host.ConnectPipe())
                {
                    BackupServiceHost.AskManualBackup(pipe, "3306", db);
                    // Waits up to 90 s for the text that ends the run; the asserts below look at
                    // everything said by then.
                    string said = BackupServiceHost.ReadUntil(pipe, "File Salvato", 90);

                    Assert.Contains("Avvio Backup", said);
                    Assert.Contains("DATABASE:" + db, said);
                    // Exactly one archive named after the database plus a suffix, and its full
                    // path must appear in the message.
                    string zip = Directory.GetFiles(host.PathBackup, db + "_*.zip").Single();
                    Assert.Contains("File Salvato:" + zip, said);
                    string text = ZipText(zip);
                    // The single entry is the dump, named like the zip but with .sql.
                    Assert.StartsWith(Path.GetFileNameWithoutExtension(zip) + ".sql", text);
                    // A value from CreateSourceDb's rows shows the table data was dumped.
                    Assert.Contains("'FRAME-A'", text);
                    // The archive is made in the service's own Backup folder, so an empty folder
                    // means it was moved rather than copied. GetFiles also throws if that folder
                    // does not exist.
                    Assert.Empty(Directory.GetFiles(Path.Combine(host.Dir.Path, "Backup")));
                    string log = host.ReadSynchroLog();
                    Assert.Contains("DATABASE:" + db, log);
                    Assert.Contains("File Salvato:" + zip, log);
                }
            }
            finally
            {
                BackupServiceHost.MySql("DROP DATABASE IF EXISTS `" + db + "`");
            }
        }

        [Fact]
        public void ManualBackupOfUnreachableServer_ReportsConnectionError()
        {
            using (var host = new BackupServiceHost())
            using (var pipe = host.ConnectPipe())
            {
                // Port 1 on the loopback address is expected to have no server, so the connection
                // fails.
                BackupServiceHost.AskManualBackup(pipe, "1", "fp_test_bck_none");
                string said = BackupServiceHost.ReadUntil(pipe, "non Disponibile", 60);

                Assert.Contains("Errore di Connessione!", said);
                // A failed connection leaves nothing in the backup folder.
                Assert.Empty(Directory.GetFiles(host.PathBackup));
            }
        }

        [Fact]
        public void ManualBackupIntoAMissingBackupFolder_ReportsTheErrorAndNoSavedFile()
        {
            const string db = "fp_test_bck_nofolder";
            BackupServiceHost.CreateSourceDb(db);
            try
            {
                using (var host = new BackupServiceHost())
                using (var pipe = host.ConnectPipe())
                {
                    // The backup folder set in PATHBACKUP is gone (e.g. a drive that was removed).
                    Directory.Delete(host.PathBackup);
                    BackupServiceHost.AskManualBackup(pipe, "3306", db);
                    // Waits up to 90 s for the error text.
                    string said = BackupServiceHost.ReadUntil(pipe, "ERRORE", 90);

                    Assert.Contains("ERRORE", said);
                    Assert.DoesNotContain("File Salvato", said);
                    Assert.DoesNotContain("File Salvato", host.ReadSynchroLog());
                    // The archive stays where it was made.
                    Assert.Single(Directory.GetFiles(Path.Combine(host.Dir.Path, "Backup"), db + "_*.zip"));
                }
            }
            finally
            {
                BackupServiceHost.MySql("DROP DATABASE IF EXISTS `" + db + "`");
            }
        }

        [Fact]
        public void ScheduledBackup_RunsWhenTodaysSlotIsDue()
        {
            const string db = "fp_test_bck_sched";
            BackupServiceHost.CreateSourceDb(db);
            // DayOfWeek as an int, 0 for Sunday up to 6 for Saturday, the scale daycode is stored
            // on. On a Saturday today is 6, and the second slot is (6 + 1) % 7 = 0.
            int today = (int)DateTime.Now.DayOfWeek;
            try
            {
                using (var host = new BackupServiceHost(conn =>
                {
                    // A 00:00 slot today is already past, so it is due at the service's first
                    // check; tomorrow's slot must not run.
                    BackupServiceHost.Sql(conn, "INSERT INTO schedulertime (daycode, Time, enabled) VALUES (@p0, '00:00', 1)", today);
                    BackupServiceHost.Sql(conn, "INSERT INTO schedulertime (daycode, Time, enabled) VALUES (@p0, '00:00', 1)", (today + 1) % 7);
                    BackupServiceHost.Sql(conn, "INSERT INTO dbtobackup VALUES ('127.0.0.1', '3306', 'fpuser', 'fpuser', @p0, 1)", db);
                    // A disabled entry for a database that does not exist; the final Single on
                    // PathBackup shows it produced no archive.
                    BackupServiceHost.Sql(conn, "INSERT INTO dbtobackup VALUES ('127.0.0.1', '3306', 'fpuser', 'fpuser', 'fp_test_bck_disabled', 0)");
                }))
                {
                    string zip = null;
                    DateTime end = DateTime.Now.AddSeconds(90);
                    // Polls once a second, for up to 90 s, for the first zip.
                    while (zip == null && DateTime.Now < end)
                    {
                        Thread.Sleep(1000);
                        zip = Directory.GetFiles(host.PathBackup, "*.zip").FirstOrDefault();
                    }
                    Assert.NotNull(zip);
                    Assert.StartsWith(db + "_", Path.GetFileName(zip));
                    Assert.Contains("'SASH-B'", ZipText(zip));
                    // The service is stopped before the test opens configuration.db3, so it has
                    // finished writing the schedule table.
                    Assert.True(host.Stop(60));

                    using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(host.Dir.Path, "configuration.db3")))
                    {
                        conn.Open();
                        var cmd = new System.Data.SQLite.SQLiteCommand("SELECT daycode, LASTCHECK FROM schedulertime ORDER BY daycode", conn);
                        var last = new Dictionary<long, object>();
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                                last[r.GetInt64(0)] = r.GetValue(1);
                        // Today's slot gets today's date in LASTCHECK, while tomorrow's stays NULL
                        // and is read as DBNull.
                        Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(last[today]).Date);
                        Assert.Equal(DBNull.Value, last[(today + 1) % 7]);
                    }
                    Assert.Single(Directory.GetFiles(host.PathBackup));
                }
            }
            finally
            {
                BackupServiceHost.MySql("DROP DATABASE IF EXISTS `" + db + "`");
            }
        }

        [Fact]
        public void ScheduledBackup_ADatabaseThatCannotBeDumped_DoesNotHoldBackTheNextOne()
        {
            const string bad = "fp_test_bck_badview";
            const string db = "fp_test_bck_next";
            BackupServiceHost.CreateSourceDb(db);
            // A view whose table was dropped: the server is up, but mysqldump fails on it.
            BackupServiceHost.MySql("DROP DATABASE IF EXISTS `" + bad + "`; CREATE DATABASE `" + bad + "`; " +
                                    "CREATE TABLE `" + bad + "`.t (id INT); CREATE VIEW `" + bad + "`.v AS SELECT id FROM `" + bad + "`.t; " +
                                    "DROP TABLE `" + bad + "`.t;");
            int today = (int)DateTime.Now.DayOfWeek;
            try
            {
                using (var host = new BackupServiceHost(conn =>
                {
                    BackupServiceHost.Sql(conn, "INSERT INTO schedulertime (daycode, Time, enabled) VALUES (@p0, '00:00', 1)", today);
                    // bad is inserted before db, so db's archive shows the failed dump did not
                    // stop the run.
                    BackupServiceHost.Sql(conn, "INSERT INTO dbtobackup VALUES ('127.0.0.1', '3306', 'fpuser', 'fpuser', @p0, 1)", bad);
                    BackupServiceHost.Sql(conn, "INSERT INTO dbtobackup VALUES ('127.0.0.1', '3306', 'fpuser', 'fpuser', @p0, 1)", db);
                }))
                {
                    string zip = null;
                    DateTime end = DateTime.Now.AddSeconds(90);
                    while (zip == null && DateTime.Now < end)
                    {
                        Thread.Sleep(1000);
                        zip = Directory.GetFiles(host.PathBackup, "*.zip").FirstOrDefault();
                    }
                    Assert.NotNull(zip);
                    // The first zip found must be db's, which also means bad left no archive in
                    // PathBackup.
                    Assert.StartsWith(db + "_", Path.GetFileName(zip));
                }
            }
            finally
            {
                BackupServiceHost.MySql("DROP DATABASE IF EXISTS `" + db + "`; DROP DATABASE IF EXISTS `" + bad + "`");
            }
        }

        /// <summary>
        /// Keeps every callback message. Callbacks arrive on other threads while the test reads the
        /// list, so both sides lock it.
        /// </summary>
        public class Sink : NotifyCallbackSink
        {
            public readonly List<string> Messages = new List<string>();

            protected override void OnNotifyCallback(DateTime datetime, string message, renvavan.teltador.global.log.Log.LogMsgType type)
            {
                lock (Messages) Messages.Add(message);
            }
        }

        [Fact]
        public void Remoting_NotifiesProgressAndGivesTheSynchroLog()
        {
            const string db = "fp_test_bck_remote";
            BackupServiceHost.CreateSourceDb(db);
            // Port 0 lets the system choose the port on which the service calls this side back.
            // Full filtering lets this side deserialize the objects those callbacks carry.
            IDictionary props = new Hashtable { ["port"] = 0, ["name"] = "fp_test_bck_client", ["bindTo"] = "127.0.0.1" };
            var server = new BinaryServerFormatterSinkProvider { TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full };
            var channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(), server);
            // Registered for this test only and unregistered in finally, so a later registration
            // under the same name does not fail.
            ChannelServices.RegisterChannel(channel, false);
            try
            {
                using (var host = new BackupServiceHost(remoting: true))
                using (var pipe = host.ConnectPipe())
                {
                    // The service opens its Remoting channel after the pipe: wait until it listens.
                    for (DateTime end = DateTime.Now.AddSeconds(30); ; Thread.Sleep(200))
                    {
                        // A plain TCP connect that succeeds shows the Remoting port is listening.
                        try { using (new System.Net.Sockets.TcpClient("127.0.0.1", host.RemotingPort)) break; }
                        catch (System.Net.Sockets.SocketException) { if (DateTime.Now > end) throw; }
                    }
                    var synchro = (ISynchro)Activator.GetObject(typeof(ISynchro), "tcp://127.0.0.1:" + host.RemotingPort + "/FPGESTBCKWINSERVICE");
                    var sink = new Sink();
                    // Subscribing sends the delegate to the service over the channel, so progress
                    // messages come back to the sink.
                    synchro.Notify += new LogCallback(sink.FireNotifyCallback);

                    BackupServiceHost.AskManualBackup(pipe, "3306", db);
                    // The result is not used; the call only waits for the run to end.
                    BackupServiceHost.ReadUntil(pipe, "File Salvato", 90);

                    // The callbacks come on their own thread: wait for the last one.
                    string notified;
                    for (DateTime end = DateTime.Now.AddSeconds(20); ; Thread.Sleep(200))
                    {
                        // The messages are copied under the lock, and the wait stops at the
                        // saved-file text or after 20 s.
                        lock (sink.Messages) notified = string.Join("|", sink.Messages);
                        if (notified.Contains("File Salvato") || DateTime.Now > end) break;
                    }
                    Assert.Contains("DATABASE:" + db, notified);
                    Assert.Contains("File Salvato", notified);

                    BCKSynchroLog log = synchro.getSynchroLog();
                    // Flattens the items of all entries into their texts.
                    var texts = log.Voci.SelectMany(v => v.Items).Select(i => i.Testo).ToList();
                    Assert.Contains(texts, t => t.Contains("DATABASE:" + db));
                    Assert.Contains(texts, t => t.Contains("File Salvato"));
                }
            }
            finally
            {
                ChannelServices.UnregisterChannel(channel);
                BackupServiceHost.MySql("DROP DATABASE IF EXISTS `" + db + "`");
            }
        }

        [Fact]
        public void SynchroLog_AfterAMalformedFile_TheNextEntryIsWritten()
        {
            // Runs inside the test process, so the log goes under the tests' own folder and must
            // be cleaned up afterwards.
            string dir = Path.Combine(System.Windows.Forms.Application.StartupPath, "Log", "BCKSynchroLog");
            string file = Path.Combine(dir, "BCKSynchroLog.xml");
            // Decides the cleanup: a folder made here is removed whole, while a folder that
            // already existed loses only the log file.
            bool existed = Directory.Exists(dir);
            Directory.CreateDirectory(dir);
            try
            {
                // A log cut off while it was written: reading it fails and gives an empty log.
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<BCKSynchroLog>\n  <Voci>\n    <LogVoce");
                // After the failed read this must still add the entry and write the file again.
                BCKSynchroLog.AggiungiVoce(DateTime.Now, "DATABASE:fp_test_bck_log");

                Assert.Contains("DATABASE:fp_test_bck_log", File.ReadAllText(file));
            }
            finally
            {
                if (!existed) Directory.Delete(dir, true);
                else File.Delete(file);
            }
        }

        [Fact]
        public void Stop_EndsTheServiceProcess()
        {
            using (var host = new BackupServiceHost())
            {
                // Connecting once shows the service is running before it is asked to stop; the
                // pipe is closed at once.
                host.ConnectPipe().Dispose();
                // Stop sends SIGTERM and must see the process exit within 60 s.
                Assert.True(host.Stop(60));
            }
        }
    }
}
