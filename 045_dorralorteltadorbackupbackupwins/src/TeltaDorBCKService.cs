/*
 * Runs a Windows service that backs up MySQL databases listed in a local SQLite configuration
 * database, both on a weekly schedule and on demand. startService registers the configuration
 * database and starts a pipe server whose messages are parsed into rows and queued. It then starts
 * two background loops: one drains the manual queue once per second, and the other checks the
 * scheduler table and backs up every enabled database when a slot is due. Both loops hold lockObj
 * while they work, so only one backup runs at a time, and both report progress over the pipe and
 * into a BCKSynchroLog. A remoting class fans log messages out to subscribed callbacks, and
 * Program runs the service only when it newly creates a machine-wide mutex.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Runtime.CompilerServices;
using Backup.services;
using renvavan.dblayer.utility;
using renvavan.dblayer.config;
using System.Data;
using dorralor.teltador.backup.service;
using renvavan.teltador.global;
using System.Collections;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace dorralor.teltador.backup.backup.winservice{
    /// <summary>
    /// activeCheckCoda is the run flag that both worker loops poll. startService sets it before
    /// launching them and stopService clears it. Each loop then ends the next time it tests the
    /// flag, so a backup already in progress finishes first.
    /// </summary>
    public class TeltaDorBCKServiceImpl {              
        /// <summary>
        /// These values match the Win32 named-pipe open-mode flags PIPE_ACCESS_DUPLEX and
        /// FILE_FLAG_OVERLAPPED, together with a 4096-byte buffer size.
        /// </summary>
        public const uint DUPLEX = 3u;
        public const uint FILE_FLAG_OVERLAPPED = 1073741824u;
        public const uint BUFFER_SIZE = 4096u;
        /// <summary>
        /// Names a pipe on the local machine, in the \\.\pipe\ namespace.
        /// </summary>
        private String pipeName = "\\\\.\\pipe\\TeltaDorBCK_WinService";
        //BACKUP           
        private bool activeCheckCoda = false;
        /// <summary>
        /// Minimum number of milliseconds between two checks of the scheduler table in checkCoda;
        /// startService replaces a zero with 60000. It is static, so every instance shares it.
        /// </summary>
        private static int timeToCheck = 10000;
        /// <summary>
        /// Starts as DateTime.MinValue, so the first pass of checkCoda always finds the interval
        /// elapsed and checks the schedule.
        /// </summary>
        private static DateTime dt_lastCheckTime = new DateTime();
        /// <summary>
        /// Receives every start, failure and completion message from both backup paths, in addition
        /// to the copy sent over the pipe.
        /// </summary>
        private BCKSynchroLog logSyncro = new BCKSynchroLog();
        public Object lockConnection = new object();
        /// <summary>
        /// Both checkCoda and the manual-queue thread hold this lock for their whole pass, so a
        /// scheduled backup and a manual backup never run at the same time.
        /// </summary>
        private Object lockObj = new Object();
        /// <summary>
        /// Pause in milliseconds after each checkCoda pass. Because timeToCheck is also 10000, the
        /// elapsed-time test passes on roughly every loop.
        /// </summary>
        private int sleep = 10000;
        /// <summary>
        ///  STRUTTURE PER IL BACKUP MANUALE
        /// </summary>
        private Server pipeServer = null;
        /// <summary>
        /// pipeServer_MessageReceived fills this queue from the pipe server's side, and the thread
        /// started by threadCheckCodaManual drains it one row per second.
        /// </summary>
        private Queue<DataRow> coda_backupManual = new Queue<DataRow>();

        public TeltaDorBCKServiceImpl() {
        }


        /**
       * START SYNCRO SERVICE
       */
        public void startService() {
            try
            {
                /***
                 * 
                 * aggiorno la configurazione DB
                 */
                DBConfiguration dbConf = new DBConfiguration();
                // Registers the SQLite file under the id "configuration", which every later
                // FillTable and runSQLCommand call in this class passes.
                dbConf.IdConfig        = "configuration";
                dbConf.Active          = true;
                dbConf.DBType          = TypeOfDB.SQLite;
                dbConf.DBName          = Path.Combine(Application.StartupPath, "configuration.db3");
                
                DBConfigCollection dbCol = new DBConfigCollection();
                dbCol.addDBConfigToFile(dbConf);
            
                // Reloads the configuration so the entry just written is available before the pipe
                // server and the threads use it.
                Configuration.refreshAll();
                pipeServer = new Server();
                pipeServer.Start();
                pipeServer.MessageReceived += new Server.MessageReceivedHandler(pipeServer_MessageReceived);
            }catch(Exception e)
            {
                // A startup failure is logged with its stack trace and rethrown, so the caller
                // sees it and the worker threads are never started.
                renvavan.teltador.global.log.Log.getInstance("TeltaDorBCK_WinService").writeInfo(e.StackTrace,"","TeltaDorBCK_WinService"); 
                throw;
            }

            if (timeToCheck == 0)
            {
                timeToCheck = 60000;
            }

            // The flag stops a second call from starting another pair of loops while the first
            // pair is still running.
            if (!activeCheckCoda)
            {
                activeCheckCoda = true;
                threadCheckCoda();
                threadCheckCodaManual();
            }
        }
        private void pipeServer_MessageReceived(Server.Client client, string message)
        {
            // The always-false filter returns no rows, only the dbtobackup columns, so NewRow on
            // this empty table produces rows with the right schema.
            DataTable dt = CreateDataTable.FillTable("Select * from dbtobackup where 1=0", "configuration");
            if (dt != null)
            {
                if (message.StartsWith("MBCK"))
                {
                    // Example: "MBCK#h#3306#u#p#db" splits into "" and "#h#3306#u#p#db". The empty
                    // part is skipped, and splitting the other on '#' gives "", h, 3306, u, p, db,
                    // so host is h and dbname is db.
                    string[] messages = message.Split(new string[] { "MBCK" }, StringSplitOptions.None);
                    if (messages != null)
                    {
                        foreach (string m in messages)
                        {
                            if (m == "")
                            {
                                continue;
                            }
                            
                            // The row is never added to dt; it only carries the values into the
                            // queue.
                            DataRow dbRow = dt.NewRow();
                            string[] par = m.Split(new string[] { "#" }, StringSplitOptions.None);
                            // A segment with fewer than six fields is dropped without any report.
                            // Field 0 and any fields after index 5 are ignored.
                            if (par != null && par.Length > 5)
                            {
                                dbRow["HOST"] = par[1];
                                dbRow["PORT"] = par[2];
                                dbRow["USER"] = par[3];
                                dbRow["PASSWORD"] = par[4];
                                dbRow["DBNAME"] = par[5];
                                coda_backupManual.Enqueue(dbRow);                              
                            }
                        }
                    }
                }   
            }
        }

        /// <summary>
        /// Stops the pipe server only if the loops were started; the loop threads exit on their own
        /// once they see the cleared flag.
        /// </summary>
        public void stopService()
        {
            if (activeCheckCoda)
            {
                activeCheckCoda = false;
                pipeServer.Stop();
            }
        }
        /// <summary>
        /// Runs checkCoda on its own thread. The thread is not marked as background, so it keeps
        /// the process alive until activeCheckCoda turns false.
        /// </summary>
        private void threadCheckCoda()
        {
            //backup base
            ThreadStart threadDelegate = new ThreadStart(checkCoda);
            Thread newThread = new Thread(threadDelegate);
             newThread.Start();

        }
        private void threadCheckCodaManual()
        {
            //backup manuale
            ThreadStart threadDelegate = new ThreadStart(delegate()
            {
                while (activeCheckCoda)
                {
                    // Waits outside the lock, so that the scheduled check can take it in between.
                    System.Threading.Thread.Sleep(1000);
                    lock (lockObj)
                    {
                        try
                        {
                            // At most one queued request is handled per second, and only while no
                            // scheduled pass holds the lock.
                            if (coda_backupManual.Count > 0)
                            {
                                DataRow dbRow = coda_backupManual.Dequeue();
                                backupManual(dbRow);

                            }
                        }
                        catch (Exception e)
                        {
                            // A failure in backupManual is reported to the pipe client as a stack
                            // trace; the dequeued request is not retried.
                            pipeServer.SendMessage("ERROR: " + e.StackTrace);

                        }
                    }
                }
            }
                    );
            Thread newThread = new Thread(threadDelegate);
            newThread.Start();
        }

        /// <summary>
        /// Backs up one database described by a queued row. It tries a MySQL connection, asks
        /// BackupRestoreImpl for a full dump, and moves the dump into the PATHBACKUP directory.
        /// Each step is reported both to the pipe client and to logSyncro.
        /// </summary>
        public void backupManual(DataRow dbRow)
        {
            string avvio = Language.getTradById("MSG_1509", "Avvio Backup");
            // The queued row's columns were set as HOST, DBNAME and so on. Looking up a DataRow
            // column by name falls back to a case-insensitive match, so these lowercase names
            // still find them.
            string msg1 = "\r\n" + avvio + " " + "\r\nDATABASE:" + dbRow["dbname"].ToString() + "\r\nHOST:" + dbRow["host"].ToString();
            string msg = "\r\n" + DateTime.Now.ToString() + "\r\n" + msg1;
            pipeServer.SendMessage(msg);
            logSyncro.AddVoce(DateTime.Now, msg1);
            DBConfiguration configuration = new DBConfiguration();
            configuration.DBName = dbRow["dbname"].ToString();
            configuration.DBServer = dbRow["host"].ToString();
            configuration.Port = dbRow["port"].ToString();
            configuration.DBUser = dbRow["user"].ToString();
            configuration.DBPassword = dbRow["password"].ToString();
            configuration.DBType = TypeOfDB.MySql;
            configuration.Active = true;
            // A null connection means the server could not be reached. The backup is then skipped,
            // and only the unavailability message is sent.
            IDbConnection conn = Configuration.getConnection(configuration);
            if (conn == null)
            {
                string msgCon = Language.getTradById("MSG_1510", "Errore di Connessione");
                string msgNondisponibile = Language.getTradById("MSG_1511", "non Disponibile");
                string msg2 = "\r\n\r\n" + msgCon + "!\r\nDATABASE:" + dbRow["dbname"].ToString() + ", HOST:" + dbRow["host"].ToString() +"  "+ msgNondisponibile +"!";
                pipeServer.SendMessage(msg2);
                logSyncro.AddVoce(DateTime.Now, msg2);
            }
            else
            { 

                    BackupRestoreImpl bck = new BackupRestoreImpl(configuration);
                    // backupDBComplete returns the path of the written dump and leaves any problem
                    // text in Error. A non-empty Error is reported but does not stop the move
                    // below.
                    String backupFile = bck.backupDBComplete(configuration);
                    if (bck.Error != "")
                    {
                        pipeServer.SendMessage("\r\n" + bck.Error);
                        logSyncro.AddVoce(DateTime.Now, bck.Error);
                    }


                    String backupStr = "";
                    FileInfo file1 = new FileInfo(backupFile);
                    if (file1 != null)
                    {
                        backupStr = file1.Name;
                    }
                   // The dump keeps its file name and goes into the directory stored under the
                   // PATHBACKUP configuration key.
                   String backupFileCopyFullestPath = Path.Combine(GeneralUtility.getConfiguration("PATHBACKUP"),backupStr);

                    try
                    {
                        File.Move(backupFile, backupFileCopyFullestPath);
                        // Removes the source file if it still exists after the move.
                        if (File.Exists(backupFile))
                        {
                            File.Delete(backupFile);
                        }
                    }
                    catch (Exception e)
                    {
                        logSyncro.AddVoce(DateTime.Now, "ERRORE " + e.Message);
                        pipeServer.SendMessage("\r\nERRORE " + e.Message);
                        // A failed move ends the operation here, so the completion message is not
                        // sent.
                        return;
                    }
                    string fine = Language.getTradById("MSG_1512", "Fine dell'operazione di Backup");
                    string fineFile = Language.getTradById("MSG_1513", "File Salvato");
                    string msg3 = "\r\n" + fine + "! \r\n" + fineFile + ":" + backupFileCopyFullestPath;
                    pipeServer.SendMessage(msg3);
                    logSyncro.AddVoce(DateTime.Now, msg3);
                

            }
        }
     
        /// <summary>
        /// Forwards text to the pipe client and ignores any exception the send raises.
        /// </summary>
        private void synchro_sendLog(String text) {
            try {
                pipeServer.SendMessage(text);
            } catch (Exception) {
            }
        }

            /// <summary>
            /// Scheduled-backup loop. Each pass sends a heartbeat. Once timeToCheck has elapsed, it
            /// reads today's enabled slots from schedulertime and, for each slot that is due, backs
            /// up every enabled row of dbtobackup and stamps that slot's LASTCHECK. It then saves
            /// the time of this check under the LASTCHECK configuration key.
            /// </summary>
            private void checkCoda()
        {
        
            while (activeCheckCoda)
            {
                lock (lockObj)
                {
                  try
                  {
                    try
                    {
                        // Sent on every pass, before the interval test, as a periodic signal to
                        // the pipe client.
                        pipeServer.SendMessage("#CHECK#");
                   
                        if ((DateTime.Now - dt_lastCheckTime).TotalMilliseconds > timeToCheck)
                        {
                            // LASTCHECK holds the time of the previous check as hour:minute
                            // without padding, for example "9:5". Splitting on ':' gives 9 and 5,
                            // so dtlaststart becomes today at 09:05. An empty value, or one with
                            // no colon, leaves dtlaststart at its default.
                            String hsavelast = GeneralUtility.getConfiguration("LASTCHECK");

                            DateTime dtlaststart = new DateTime();
                            if (hsavelast != "")
                            {
                                String[] hs = hsavelast.Split(new string[] { ":" }, StringSplitOptions.None);
                                if (hs != null)
                                {
                                    if (hs.Length > 1)
                                    {
                                        int lastHour = 0;
                                        // A part that does not parse becomes 0. An hour above 23
                                        // or a minute above 59 makes the DateTime constructor
                                        // throw, and the catch below reports it.
                                        Int32.TryParse(hs[0], out lastHour);
                                        int lastMinute = 0;
                                        Int32.TryParse(hs[1], out lastMinute);
                                        dtlaststart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, lastHour, lastMinute, 0);

                                    }
                                }

                            }

                            // DayOfWeek numbers the days from Sunday as 0 to Saturday as 6, so
                            // daycode selects today's schedule rows.
                            int daycode = (int)DateTime.Now.DayOfWeek;
                            string qry = "select * from schedulertime where daycode=" + daycode + " and enabled=1";
                            DataTable dt = CreateDataTable.FillTable(qry, "configuration");
                            if (dt != null)
                            {
                                if (dt.Rows.Count > 0)
                                {

                                    foreach (DataRow scheduleRow in dt.Rows)
                                    {
                                        DateTime dtpro = (DateTime)scheduleRow["Time"];
                                        DateTime _LASTCHECK = new DateTime();
                                        if (!scheduleRow["LASTCHECK"].Equals(System.DBNull.Value)) _LASTCHECK = (DateTime)scheduleRow["LASTCHECK"];
                                        // A slot is considered in two cases: when no previous
                                        // check time is known, or when the previous check came
                                        // after the slot time and the slot's own LASTCHECK is not
                                        // today.
                                        if (dtlaststart == new DateTime() || (dtlaststart > dtpro && _LASTCHECK.Date != DateTime.Now.Date))
                                        {
                                            int h1 = DateTime.Now.Hour;
                                            int m1 = DateTime.Now.Minute;
                                            int h2 = dtpro.Hour;
                                            int m2 = dtpro.Minute;
                                            // The comparison uses only hours and minutes. At 14:31
                                            // a 14:30 slot is due because the hours are equal and
                                            // 31 >= 30; at 13:59 it is not, because 13 < 14.
                                            if (h1 > h2 || (h1 == h2 && m1 >= m2))
                                            {
                                            
                                                // backup automatico
                                                string qryt = "select * from dbtobackup where enabled=1";
                                                DataTable dtTobck = CreateDataTable.FillTable(qryt, "configuration");
                                                if (dtTobck != null)
                                                {
                                                    if (dtTobck.Rows.Count > 0)
                                                    {
                                                        // Every enabled database is backed up in turn for
                                                        // this slot. An unreachable server or a failed move
                                                        // skips only that database.
                                                        foreach (DataRow dbRow in dtTobck.Rows)
                                                        {
                                                            string avvio = Language.getTradById("MSG_1509","Avvio Backup");
                                                            string msg1= "\r\n"+avvio+" "+ " \r\nDATABASE:" + dbRow["dbname"].ToString() + "\r\nHOST:" + dbRow["host"].ToString();
                                                 
                                                            string msg = "\r\n" + DateTime.Now.ToString() + "\r\n" + msg1;
                                                            pipeServer.SendMessage(msg);
                                                            logSyncro.AddVoce(DateTime.Now, msg1);
                                                            DBConfiguration configuration = new DBConfiguration();
                                                            configuration.DBName = dbRow["dbname"].ToString();
                                                            configuration.DBServer = dbRow["host"].ToString();
                                                            configuration.Port = dbRow["port"].ToString();
                                                            configuration.DBUser = dbRow["user"].ToString();
                                                            configuration.DBPassword = dbRow["password"].ToString();
                                                            configuration.Active = true;
                                                            configuration.DBType = TypeOfDB.MySql;
                                                        
                                                            IDbConnection conn = Configuration.getConnection(configuration);
                                                            if (conn == null)
                                                            {
                                                                string msgCon = Language.getTradById("MSG_1510","Errore di Connessione");
                                                                string msgNondisponibile = Language.getTradById("MSG_1511","non Disponibile");                                                              
                                                                string msg2 = "\r\n\r\n" + msgCon + "!\r\nDATABASE:" + dbRow["dbname"].ToString() + ", HOST:" + dbRow["host"].ToString() + "  " + msgNondisponibile + "!";
                                                                pipeServer.SendMessage(msg2);
                                                                logSyncro.AddVoce(DateTime.Now, msg2);
                                                            }else{

                                                                    BackupRestoreImpl bck = new BackupRestoreImpl(configuration);
                                                                    String backupFile = bck.backupDBComplete(configuration);
                                                                    if (bck.Error != "")
                                                                    {
                                                                        pipeServer.SendMessage("\r\n" + bck.Error);
                                                                        logSyncro.AddVoce(DateTime.Now, bck.Error);
                                                                    }
                                                                    // An empty path means there is no dump to move, so
                                                                    // the loop goes on to the next database.
                                                                    if (backupFile == "") continue;
                    

                                                                    String backupStr = "";
                                                                    FileInfo file1 = new FileInfo(backupFile);
                                                                    if (file1 != null)
                                                                    {
                                                                        backupStr = file1.Name;
                                                                    }
                                                                   
                                                                    String backupFileCopyFullestPath = Path.Combine(GeneralUtility.getConfiguration("PATHBACKUP"), backupStr);

                                                                    try
                                                                    {
                                                                        File.Move(backupFile, backupFileCopyFullestPath);
                                                                        if (File.Exists(backupFile))
                                                                        {
                                                                            File.Delete(backupFile);
                                                                        }
                                                                        // Also deletes any leftover copy with the same name
                                                                        // in the Backup folder under the application
                                                                        // directory, then reports that path.
                                                                        String backupFile2 = Path.Combine(Path.Combine(Application.StartupPath, "Backup"), backupStr);
                                                                        if (File.Exists(backupFile2))
                                                                        {
                                                                            File.Delete(backupFile2);
                                                                        }
                                                                        pipeServer.SendMessage(backupFile2);
                                                                        logSyncro.AddVoce(DateTime.Now, backupFile2);
                                                                    }
                                                                    catch (Exception e)
                                                                    {
                                                                        logSyncro.AddVoce(DateTime.Now, "ERRORE " + e.Message);
                                                                        pipeServer.SendMessage("\r\nERRORE " + e.Message);
                                                                        // continue skips the completion message for this
                                                                        // database only.
                                                                        continue;
                                                                    }

                                                                    string fine = Language.getTradById("MSG_1512", "Fine dell'operazione di Backup");
                                                                    string fineFile = Language.getTradById("MSG_1513", "File Salvato");
                                                                    string msg3 = "\r\n" + fine + "! \r\n" + fineFile + ":" + backupFileCopyFullestPath;
                                                                    pipeServer.SendMessage(msg3);
                                                                    logSyncro.AddVoce(DateTime.Now, msg3);

                                            
                                                            }
                                                        }
                                                    }
                                                    // Runs after the database loop, even when no
                                                    // database is enabled. It stamps the slot with
                                                    // today's date so the _LASTCHECK test above stops it
                                                    // firing again today. The row is matched by daycode
                                                    // and by the Time text in two-digit HH:mm form, so
                                                    // 7:05 becomes "07:05".
                                                    string hour0 = DBUtility.getDateSQLITE(DateTime.Now);
                                                    string hour = dtpro.Hour.ToString().PadLeft(2, '0') + ":" + dtpro.Minute.ToString().PadLeft(2, '0');
                                                    string qry2 = "UPDATE schedulertime SET LASTCHECK='" + hour0 + "'  where daycode=" + daycode + " and Time='" + hour + "'";
                                                    CreateDataTable.runSQLCommand(qry2, "configuration");
                                               }
                                            }
                                        }

                                    }
                                }
                            }
                          
                    
                            // Recorded whether or not any slot fired, so the interval starts again
                            // and the next pass reads this check's time from LASTCHECK.
                            dt_lastCheckTime = DateTime.Now;
                            GeneralUtility.saveConfiguration("LASTCHECK", dt_lastCheckTime.Hour + ":" + dt_lastCheckTime.Minute);
                        }
                    }
                    catch (Exception e)
                    {
                        // The inner catch reports the failure to the pipe client. The outer catch
                        // absorbs anything thrown by that send, so the loop keeps running.
                        pipeServer.SendMessage("ERROR: " + e.StackTrace);
                    }
                  }
                  catch (Exception)
                  {
                  }
                }
                // Waits outside the lock, so that the manual backups can take it in between.
                System.Threading.Thread.Sleep(sleep);
          }
        }
    }

    /// <summary>
    /// Remoting object whose clients register LogCallback handlers. The handler list is static, so
    /// every instance and every client share one list.
    /// </summary>
    public class TeltaDorBCKRemoteSynchro : MarshalByRefObject,ISynchro
    {
        private static LogCallback notifyCallbacks;
        /// <summary>
        /// Static event with synchronized accessors over the same list that Notify also edits.
        /// </summary>
        private static event LogCallback s_notify
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { notifyCallbacks += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { notifyCallbacks -= value; }
        }

        public event LogCallback Notify
        {
            // Unlike s_notify's accessors, these take no lock.
            add { notifyCallbacks += value; }
            remove { notifyCallbacks -= value; }
        }  
        /// <summary>
        /// Broadcasting entry point. It checks for subscribers first because fireEvents reads the
        /// invocation list without a null test, and it discards any error.
        /// </summary>
        public static void FireNewBroadcastedMessageEvent(DateTime dateTime, String message, renvavan.teltador.global.log.Log.LogMsgType type)
        {
            try
            {
                if (notifyCallbacks != null) fireEvents(dateTime, message, type);
            }
            catch (Exception)
            {
            }
        }
        public static void fireEvents(DateTime dateTime, String message, renvavan.teltador.global.log.Log.LogMsgType type)
        {
          // Each handler is invoked separately, so an exception from one, such as a client that
          // has gone away, is swallowed and the others still get the message.
          Delegate[] delList = notifyCallbacks.GetInvocationList();

          LogCallback del;

          foreach (Delegate d in delList)
          {
              del = (LogCallback)d;
              try
              {
                  del.Invoke(dateTime, message, type);
              }
              catch (Exception)
              {
              }
          }      
        }
        public BCKSynchroLog getSynchroLog()
        {
                 // Returns whatever BCKSynchroLog.deserialize rebuilds, not the instance held by
                 // the service class.
                 return BCKSynchroLog.deserialize();
        }
     
    }


    internal static class Program
    {

        /// <summary> 
        /// The main entry point for the application.
        /// </summary>
        static void Main() {
            bool donew = false;
            try {
                // The Global\ prefix makes the mutex machine-wide across sessions. donew is true
                // only when this call created the mutex, so a second copy exits without running
                // the service. The mutex stays held until ServiceBase.Run returns.
                using (Mutex mutex = new Mutex(false, "Global\\TeltaDorBCK_WinService", out donew)) {
                    if (donew) {
                        startService();                     
                    } 
                }                
            }
            catch (Exception) {
            }
        }
        public static void startProcess(string procName)
        {
            try {
                // Starts the given file as a new process; any failure to start it is ignored.
                Process p = new Process();
                p.StartInfo.FileName = (@procName);
                p.Start();
            }
            catch (Exception) {
            }
        }

        static String logID = "TeltaDorBCK_WinService";
        private static void startDebug() {
            // Runs the service by calling OnStartDebug on a new instance, without going through
            // ServiceBase.Run.
            TeltaDorBCK_WinService wserv = new TeltaDorBCK_WinService();
            wserv.OnStartDebug();
        }

        private static bool startService() {        
            try {
                ServiceBase[] ServicesToRun;
                // ServiceBase.Run blocks while the service runs. Exceptions are swallowed, and the
                // method returns true in every case.
                ServicesToRun = new ServiceBase[] 
		        { 
			        new TeltaDorBCK_WinService() 
		        };
                ServiceBase.Run(ServicesToRun);
            }
            catch (Exception) {
            }
            return true;
        }
    }
}
