/*
 * Backs up and restores MySQL databases. It writes parameter lines into hidden config files under
 * conf, runs batch scripts through ProcessCaller, and zips or unzips the .sql dumps under the
 * Backup folder. Each constructor calls init, which unpacks the scripts, tools and config
 * templates next to the executable; this must happen before any backup or restore. A backup
 * rewrites configBackupDB.txt, runs a backup batch and waits for it, then zips every .sql in
 * Backup and deletes those .sql files. A restore creates the target database and grants, extracts
 * the archive, renames the database and user inside the dump, then runs Restore_db.bat. Script
 * stderr lines land in Error and are raised through newMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using renvavan.dblayer.config;
using renvavan.teltador.@global.log;
using renvavan.teltador.services.dbtools;
using renvavan.dblayer.utility;
using dorralor.fpdealer.b2b.master.impl;
using System.IO;
using renvavan.teltador.services.archiviation.impl;
using ICSharpCode.SharpZipLib.Zip;

using System.IO.Compression;
using System.Security.Cryptography;
using renvavan.teltador.services.archiviazioneFatture.impl;

using renvavan.teltador.services.tools;




namespace Backup.services
{
    /// <summary>
    /// State in the fields carries over between calls on one instance. usePassword, overwriteDB and
    /// password keep whatever the last overload set, and dbc.DBName keeps the last name a backup
    /// wrote into it.
    /// </summary>
    public class BackupRestoreImpl : Form, IBackupRestore, ISynch
    {
        /// <summary>
        /// Cleared at the start of each backup but not by restore. Each stderr line overwrites it,
        /// so it holds only the most recent line.
        /// </summary>
        private string error = "";
        /// <summary>
        /// Read by createDataBase. When true, an existing target database is dropped before it is
        /// created again.
        /// </summary>
        private bool overwriteDB = false;
        /// <summary>
        /// Chooses between the plain and the password-protected zip paths in compressBackup and
        /// restoreDB. This class only ever sets it to true, so after one password overload later
        /// calls on the same instance still take the password path.
        /// </summary>
        private bool usePassword = false;
        /// <summary>
        /// An empty password combined with usePassword true still gives a plain zip, because both
        /// compressBackup and restoreDB check for the empty string.
        /// </summary>
        private string password = "";
        /// <summary>
        /// Only the constructor that takes a configuration gives this a value. The public backup
        /// and restore paths read its name, server, port, user and password.
        /// </summary>
        private DBConfiguration dbc = null;
        /// <summary>
        /// The folder that compressBackup scans for .sql dumps. It is the same Backup folder that
        /// init creates.
        /// </summary>
        private string backupLoc = Application.StartupPath + "\\Backup\\";
        /// <summary>
        /// Raised with a source label, the text and a log type. Every raise is guarded by a null
        /// check, so having no subscriber is allowed.
        /// </summary>
        public event NewLogMessage newMessage;

        public String Error
        {
            get { return error; }
            set { error = value; }
        }

        public BackupRestoreImpl(DBConfiguration dbc)
        {
            this.dbc = dbc;
            init();
        }

        /// <summary>
        /// Leaves dbc null. The backup and restore methods that read dbc then have no configuration
        /// to use.
        /// </summary>
        public BackupRestoreImpl()
        {
            init();
        }

        /// <summary>
        /// The folders are created first because the config templates and executables are written
        /// into conf and bin. Utility.createFileFromEmbeddedResource then writes two libraries,
        /// three batch scripts, two config templates and three executables from embedded resources.
        /// </summary>
        public void init()
        {
            if (!Directory.Exists(Application.StartupPath + "\\Backup"))
                Directory.CreateDirectory(Application.StartupPath + "\\Backup");
            if (!Directory.Exists(Application.StartupPath + "\\conf"))
                Directory.CreateDirectory(Application.StartupPath + "\\conf");
            if (!Directory.Exists(Application.StartupPath + "\\bin"))
                Directory.CreateDirectory(Application.StartupPath + "\\bin");

            Utility.createFileFromEmbeddedResource("ICSharpCode_SharpZipLib", "ICSharpCode.SharpZipLib.dll", Application.StartupPath, true);
            Utility.createFileFromEmbeddedResource("MySql_Data", "MySql.Data.dll", Application.StartupPath, true);
            Utility.createFileFromEmbeddedResource("Backup_db.bat", Application.StartupPath, true, true);
            Utility.createFileFromEmbeddedResource("BackupComplete_db.bat", Application.StartupPath, true, true);
            Utility.createFileFromEmbeddedResource("Restore_db.bat", Application.StartupPath, true, true);
            Utility.createFileFromEmbeddedResource("configBackupDB.txt", Application.StartupPath + "\\conf", true);
            Utility.createFileFromEmbeddedResource("configRestoreDB.txt", Application.StartupPath + "\\conf", true);
            Utility.createFileFromEmbeddedResource("mysqldump.exe", Application.StartupPath + "\\bin", true);
            Utility.createFileFromEmbeddedResource("mysql.exe", Application.StartupPath + "\\bin", true);
            Utility.createFileFromEmbeddedResource("replace.exe", Application.StartupPath + "\\bin", true);
        }
     
        /// <summary>
        /// Sets usePassword to true even when the password is empty. compressBackup then falls back
        /// to a plain zip. The host and port arguments are passed on but never applied.
        /// </summary>
        public String backupDB(string dbName, string host, string port, List<string> tables, string password)
        {
            usePassword = true;
            this.password = password;
            return backupDB(dbName, host, port, tables);
        }

        /// <summary>
        /// Only dbName is applied, and it is written into the shared dbc, so later calls see the
        /// new name. The host and port arguments are not used.
        /// </summary>
        public String backupDB(string dbName, string host, string port, List<string> tables)
        {
            
            dbc.DBName = dbName;
            return backupDB(dbc, tables);
        }

        /// <summary>
        /// Runs three steps in order: write the backup config, run Backup_db.bat and wait for it,
        /// then zip the dumps. Returns the path of the last zip created, or an empty string if no
        /// .sql was found or compression threw. A port that does not parse leaves nPort at 0,
        /// because TryParse sets its out value on failure.
        /// </summary>
        private String backupDB(DBConfiguration dbc, List<string> tables)
        {
            error = "";

            int nPort = 3306;
            int.TryParse(dbc.Port, out nPort);

            // Writes conf\configBackupDB.txt with server, port, database, timestamp, user,
            // password and table list. The batch script gets its values from this file;
            // pc.Arguments stays empty.
            String fileToBackup = modBackupFile(dbc,tables);

            ProcessCaller pc = new ProcessCaller(this);
            pc.FileName = Application.StartupPath + "\\Backup_db.bat";
            pc.WorkingDirectory = Application.StartupPath;
            pc.Arguments = "";
            pc.StdErrReceived += new DataReceivedHandler(processCaller_StdErrReceived);
            pc.StdOutReceived += new DataReceivedHandler(processCaller_StdOutReceived);
            pc.Cancelled += new EventHandler(processCaller_Cancelled);
            pc.Completed += new EventHandler(processCaller_Completed);
            pc.Start();
            // Blocks until the batch ends. Without this, compressBackup could scan Backup before
            // the dump exists or while it is still being written.
            pc.WaitUntilDone();

            // compressBackup zips every .sql in Backup, not only the one just made. A leftover
            // dump from an earlier run is therefore also zipped and deleted.
            String zFile = compressBackup();

            String m = "DBName: " + dbc.DBName + "\r\n";
            m += "Server: " + dbc.DBServer + "\r\n";
            m += "file: " + zFile + "\r\n";

            if (newMessage != null)
                newMessage("BackupRestoreImpl - backupDB", m, Log.LogMsgType.INFO);

            return zFile;
        }


        /// <summary>
        /// Follows the same pipeline as backupDB, with three differences. It uses the conf argument
        /// instead of the dbc field, and BackupComplete_db.bat instead of Backup_db.bat. It also
        /// writes no table-list line and grants the configured user on the database before the
        /// config is written.
        /// </summary>
        public String backupDBComplete(DBConfiguration conf)
        {
            error = "";

            int nPort = 3306;
            int.TryParse(conf.Port, out nPort);



            Utility.setGrantOnDbForUser(conf.IdConfig, conf.DBUser, conf);


            modBackupFile(conf);



            ProcessCaller pc = new ProcessCaller(this);
            pc.FileName = Application.StartupPath + "\\BackupComplete_db.bat";
            pc.WorkingDirectory = Application.StartupPath;
            pc.Arguments = "";
            pc.StdErrReceived += new DataReceivedHandler(processCaller_StdErrReceived);
            pc.StdOutReceived += new DataReceivedHandler(processCaller_StdOutReceived);
            pc.Cancelled += new EventHandler(processCaller_Cancelled);
            pc.Completed += new EventHandler(processCaller_Completed);
            pc.Start();
            pc.WaitUntilDone();

            String zFile = compressBackup();

            String m = "DBName: " + conf.DBName + "\r\n";
            m += "Server: " + conf.DBServer + "\r\n";
            m += "file: " + zFile + "\r\n";

            if (newMessage != null)
                newMessage("BackupRestoreImpl - backupDB", m, Log.LogMsgType.INFO);

            return zFile;
        }

        private void modBackupFile(DBConfiguration conf)
        {
            String file = Application.StartupPath + "\\conf\\configBackupDB.txt";

            DateTime d = DateTime.Now;

            // This is a fallback form with no padding and underscores between all six parts. The
            // try block replaces it with the padded form.
            String fileName = d.Day + "_" + d.Month + "_" + d.Year + "_" + d.Hour + "_" + d.Minute + "_" + d.Second;

            try
            {
                // Single-digit parts get a leading zero. For example, day 5, month 3, year 2024
                // and time 9:07:03 give 05_03_24_090703. That is day, month and two-digit year
                // joined by underscores, then the time with no separators.
                String day = d.Day.ToString().Length == 1 ? "0" + d.Day.ToString() : d.Day.ToString();
                String month = d.Month.ToString().Length == 1 ? "0" + d.Month.ToString() : d.Month.ToString();
                // A four-digit year keeps its last two digits, so 2024 becomes 24.
                String year = d.Year.ToString().Length == 4 ? d.Year.ToString().Substring(2, 2) : d.Year.ToString();
                String hour = d.Hour.ToString().Length == 1 ? "0" + d.Hour.ToString() : d.Hour.ToString();
                String minute = d.Minute.ToString().Length == 1 ? "0" + d.Minute.ToString() : d.Minute.ToString();
                String second = d.Second.ToString().Length == 1 ? "0" + d.Second.ToString() : d.Second.ToString();

                fileName = day + "_" + month + "_" + year + "_" + hour + minute + second;

            }
            catch (Exception) { }

            List<String> toRead = new List<String>();
            List<String> toFile = new List<String>();
            StreamReader sr = new StreamReader(file);
            string line = "";

            while ((line = sr.ReadLine()) != null)
            {
                toRead.Add(line);
            }
            sr.Close();

           
            foreach (String s in toRead)
            {
                String selected = s;

                // Each matching line is rebuilt as its first two fields plus the new value. For
                // example, 3:name:old becomes 3:name:mydb.
                if (s.StartsWith("1"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = conf.DBServer;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("2"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = conf.Port;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("3"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = conf.DBName;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("4"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = fileName;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("5"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = conf.DBUser;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("6"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = conf.DBPassword;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }

                toFile.Add(selected);
            }

            // The old file is deleted first because the previous run left it hidden. Opening a
            // hidden file for overwrite with StreamWriter throws UnauthorizedAccessException.
            if (File.Exists(file)) File.Delete(file);
            StreamWriter sw = new StreamWriter(file);
            foreach (String s in toFile)
            {
                sw.WriteLine(s);
            }

            sw.Close();
            // The file holds the database password, and it is marked hidden again after every
            // rewrite.
            File.SetAttributes(file, FileAttributes.Hidden);
        }

        private void processCaller_Completed(object sender, EventArgs e)
        {
            
        }

        private void processCaller_Cancelled(object sender, EventArgs e)
        {
            
        }

        private void processCaller_StdOutReceived(object sender, DataReceivedEventArgs e)
        {
            
        }

        /// <summary>
        /// Each stderr line from the scripts is treated as an error, whatever its content.
        /// Occurrences of root are masked with asterisks. The text is stored in error, replacing
        /// the previous line, and raised with type ERROR.
        /// </summary>
        private void processCaller_StdErrReceived(object sender, DataReceivedEventArgs e)
        {
            String m = e.Text.Replace("mysqldump", "mysqldump").Replace("mysql","mysql").Replace("replace", "replace").Replace("root","**********");

            error = m;

            if (newMessage != null)
                newMessage("BackupRestoreImpl", m, Log.LogMsgType.ERROR);
        }




        /// <summary>
        /// The dump options are appended to the last table name, so they reach the dump command
        /// line through the table list value. This changes the caller's list. With a null or empty
        /// list the options are not added. The dbName argument is set on the stored configuration;
        /// the host and port arguments are not used.
        /// </summary>
        public String backupDBNoData(string dbName, string host, string port, List<string> tables)
        {
            string noData = " --no-data --skip-triggers";

            if (tables != null)
                if (tables.Count > 0)
                    tables[tables.Count - 1] = tables[tables.Count - 1] + noData;
            dbc.DBName = dbName;
            return backupDB(dbc, tables);
        }

        /// <summary>
        /// usePassword is set only when the password is non-empty, but it is not cleared for an
        /// empty one. A true value left by an earlier call stays in force. The admin credentials,
        /// host and port are not used.
        /// </summary>
        public bool restoreDB(string adminUserID, string adminPassword, string filePath, string dbNameDest, string host, string port, string password, bool overwriteDB)
        {
            this.password = password;
            if(password != "") usePassword = true;
            this.overwriteDB = overwriteDB;
            return restoreDB(adminUserID, adminPassword, filePath, dbNameDest, host, port, overwriteDB);
        }

        /// <summary>
        /// Passes on only the archive path and the target name. The password state is whatever
        /// earlier calls on this instance left.
        /// </summary>
        public bool restoreDB(string adminUserID, string adminPassword, string filePath, string dbNameDest, string host, string port, bool overwriteDB)
        {
            this.overwriteDB = overwriteDB;
            return restoreDB(filePath, dbNameDest);
        }




        /// <summary>
        /// The order matters. The target database and its grants are created first, then the
        /// archive is extracted, and the dump is rewritten for the new names before the restore
        /// batch runs. A missing archive returns false before anything is touched. A .sql that is
        /// not found after extraction also returns false; every other path returns true.
        /// </summary>
        private bool restoreDB(string filePath, string newDbName)
        {
            if (!File.Exists(filePath)) return false;

            // The archive name, for example shop_05_03_24_090703.zip. Later steps swap .zip for
            // .sql to find the dump, so the entry inside the archive must carry the same base
            // name.
            string fileToRestore = Path.GetFileName(filePath);

            Int32 nPort = 3306;
            Int32.TryParse(dbc.Port, out nPort);

            // Runs before extraction. With overwriteDB set, an existing target is dropped here, so
            // a later failure leaves it dropped and recreated rather than untouched.
            addCreateDatabase(newDbName);

            // For example, shop_05_03_24_090703.zip gives shop. This is the name the dump was made
            // under and the one that gets renamed below.
            String defaultDbName = getDefaultDbName(fileToRestore);

            // Extraction goes into the folder that holds the archive, not into Backup.
            String extractFolder = Path.GetDirectoryName(filePath);

            if (!usePassword)
            {
                FastZip fz = new FastZip();
                fz.ExtractZip(filePath, extractFolder, "");

            }
            else
            {
                if (password == "")
                {
                    FastZip fz = new FastZip();
                    fz.ExtractZip(filePath, extractFolder, "");
                }
                else
                {
                    // With a password, entries are read one by one so the password can be applied.
                    // Directory entries are skipped. Entries whose full path would fall outside
                    // extractFolder are skipped, and so are files that already exist there. An
                    // existing .sql from an earlier extraction is kept rather than replaced.
                    using (ZipInputStream s = new ZipInputStream(File.OpenRead(filePath)))
                    {

                        s.Password = password;
                        ZipEntry theEntry;
                        while ((theEntry = s.GetNextEntry()) != null)
                        {
                            if (theEntry.IsFile)
                            {
                                if (theEntry.Name != "")
                                {
                                    // The entry name is appended after a backslash. isInsideFolder
                                    // compares full paths, so forward slashes and .. segments in
                                    // the name are resolved before the check.
                                    string fileName = @"" + extractFolder + "" + "\\" + theEntry.Name + "";
                                    if (!isInsideFolder(extractFolder, fileName))
                                    {
                                        continue;
                                    }
                                    if (File.Exists(fileName))
                                    {
                                        continue;
                                    }

                                    // No subfolders are created here. An entry whose folder does
                                    // not exist yet makes File.Create throw.
                                    using (FileStream streamWriter = File.Create(fileName))
                                    {

                                        int size = 2048;
                                        byte[] data = new byte[2048];
                                        while (true)
                                        {
                                            // Copies in 2048-byte chunks until Read returns 0, the
                                            // end of the current entry.
                                            size = s.Read(data, 0, data.Length);
                                            if (size > 0)
                                                streamWriter.Write(data, 0, size);
                                            else
                                                break;
                                        }

                                        streamWriter.Close();

                                    }
                                }
                            }
                        }
                        s.Close();

                    }
                }
            }

            // The later steps read the dump from Backup. When the archive lies elsewhere, its
            // extracted .sql is copied there, overwriting any file of that name. The folder
            // comparison ignores case.
            if (!extractFolder.Equals(Path.Combine(Application.StartupPath, "backup"), StringComparison.InvariantCultureIgnoreCase))
            {
                File.Copy(Path.Combine(extractFolder, fileToRestore.Replace(".zip", ".sql")), Path.Combine(Path.Combine(Application.StartupPath, "Backup"), fileToRestore.Replace(".zip", ".sql")), true);
            }

            // If the dump is not in Backup, the method returns false. By then the target database
            // has already been created.
            if (File.Exists(Path.Combine(Path.Combine(Application.StartupPath, "Backup"), fileToRestore.Replace(".zip", ".sql"))))
            {
                // Two passes over the dump. The first passes the backticked old name and new name
                // with the Backup copy as source and bin\dumptemp.sql as target. The second passes
                // `root` and the configured user, reading dumptemp.sql and writing bin\dump1.sql.
                // An archive name with fewer than five underscore parts gives an empty old name,
                // so the first search text is just two backticks.
                Replace r = new Replace("`" + defaultDbName + "`", "`" + newDbName + "`", Application.StartupPath +"\\Backup\\"+ fileToRestore.Replace(".zip", ".sql"), Application.StartupPath + "\\bin\\dumptemp.sql");
                r.save();
                r = new Replace("`root`", "`" + dbc.DBUser + "`", Application.StartupPath + "\\bin\\dumptemp.sql", Application.StartupPath + "\\bin\\dump1.sql");
                r.save();




                // Grants the configured user on the new database before the restore script runs.
                Utility.setGrantOnDbForUser(dbc.DBUser, newDbName, dbc);

                // Writes the restore config that Restore_db.bat reads. pc.Arguments stays empty.
                modRestoreFile(dbc, defaultDbName, newDbName, fileToRestore);
                ProcessCaller pc = new ProcessCaller(this);
                pc.FileName = Path.Combine(Application.StartupPath, "Restore_db.bat");
                pc.WorkingDirectory = Application.StartupPath;
                pc.Arguments = "";
                pc.StdErrReceived += new DataReceivedHandler(processCaller_StdErrReceived);
                pc.StdOutReceived += new DataReceivedHandler(processCaller_StdOutReceived);
                pc.Cancelled += new EventHandler(processCaller_Cancelled);
                pc.Completed += new EventHandler(processCaller_Completed);
                pc.Start();
                // Must finish before the dump in Backup is deleted below.
                pc.WaitUntilDone();



                string m = "\r\nDBName: " + newDbName + "\r\n";
                m += "Server: " + dbc.DBServer + "\r\n";
                m += "file: " + filePath + "\r\n";

                if (newMessage != null)
                    newMessage("BackupRestoreImpl - restoreDB", m, Log.LogMsgType.INFO);

                // Only the copy in Backup is removed. The copy extracted next to the archive and
                // the two files in bin are left in place.
                System.IO.File.Delete(Application.StartupPath + "\\Backup\\" + fileToRestore.Replace(".zip", ".sql"));
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// conf file che identifica le informazioni ai baat file
        /// </summary>
        /// <param name="conf"></param>
        private void modRestoreFile(DBConfiguration conf, String oldDbName, String dbName, String fileName)
        {
            // Rewrites the restore config like modBackupFile does. Lines starting with 1 to 7 get,
            // in order, the archive file name with its .zip extension, host, port, the old
            // database name, the new name, user and password. Each such line needs at least two
            // colons.
            String file = Application.StartupPath + "\\conf\\configRestoreDB.txt";
            String host = conf.DBServer;
            String port = conf.Port;
            String dbUser = conf.DBUser;
            String dbPass = conf.DBPassword;

            List<String> toRead = new List<String>();
            List<String> toFile = new List<String>();

            StreamReader sr = new StreamReader(file);
            string line = "";

            while ((line = sr.ReadLine()) != null)
            {
                toRead.Add(line);
            }
            sr.Close();
            
            foreach (String s in toRead)
            {
                String selected = s;

                if (s.StartsWith("1"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = fileName;


                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("2"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = host;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("3"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = port;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("4"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = oldDbName;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("5"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = dbName;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("6"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = dbUser;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("7"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = dbPass;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                toFile.Add(selected);
            }

            // Deleted first for the same reason as in modBackupFile: the previous run left the
            // file hidden.
            if (File.Exists(file)) File.Delete(file);
            StreamWriter sw = new StreamWriter(file);
            foreach (String s in toFile)
            {
                sw.WriteLine(s);
            }

            sw.Close();
            File.SetAttributes(file, FileAttributes.Hidden);

        }

        /// <summary>
        /// Appending a trailing backslash stops a sibling folder from matching. Without it,
        /// C:\Backup2\x would count as inside C:\Backup. Both paths are made absolute and compared
        /// ignoring case, so names with .. that climb out of the folder fail the test.
        /// </summary>
        private static bool isInsideFolder(string folder, string path)
        {
            string baseDir = folder.EndsWith("\\") ? folder : folder + "\\";
            string fullBase = Path.GetFullPath(baseDir);
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// prende il default dbName dal nome del file .sql
        /// nome file: database_gg_mm_yy_hhmmss.sql
        ///  
        /// </summary>
        /// <param name="fileToRestore"></param>
        /// <returns></returns>
        private String getDefaultDbName(String fileToRestore)
        {
            // The last four parts of the name are taken as the timestamp: day, month, year, then
            // time plus extension. All parts before them are joined back with underscores. For
            // example, my_shop_05_03_24_090703.zip splits into six parts; j runs 0 to 1 and gives
            // my_shop. A name with fewer than five parts returns an empty string.
            String s = "";

            String[] tmp = fileToRestore.Split('_');

            if (tmp.Length >= 5)
                for (int j = 0; j <= tmp.Length - 5; j++)
                {
                    if (j == 0)
                    {
                        s = tmp[j];
                    }
                    else
                        s = s + "_" + tmp[j];
                }

            return s;
        }

        /// <summary>
        /// conf file che identifica le informazioni ai baat file
        /// </summary>
        /// <param name="conf"></param>
        private String modBackupFile(DBConfiguration conf, List<string> tables)
        {
            String file = Application.StartupPath + "\\conf\\configBackupDB.txt";
            String host = conf.DBServer;
            String port = conf.Port;
            String dbName = conf.DBName;
            String dbUser = conf.DBUser;
            String dbPass = conf.DBPassword;

            String tableList = "";

            if (tables != null)
                foreach (String table in tables)
                {
                    tableList += table + " ";

                }

            DateTime d = DateTime.Now;

            String fileName = d.Day + "_" + d.Month + "_" + d.Year + "_" + d.Hour + "_" + d.Minute + "_" + d.Second;

            try
            {

                 String day = d.Day.ToString().Length == 1 ? "0" + d.Day.ToString() : d.Day.ToString();

                 String month = d.Month.ToString().Length == 1 ? "0" + d.Month.ToString() : d.Month.ToString();

                 String year = d.Year.ToString().Length == 4 ? d.Year.ToString().Substring(2, 2) : d.Year.ToString();

                 String hour = d.Hour.ToString().Length == 1 ? "0" + d.Hour.ToString() : d.Hour.ToString();

                 String minute = d.Minute.ToString().Length == 1 ? "0" + d.Minute.ToString() : d.Minute.ToString();

                 String second = d.Second.ToString().Length == 1 ? "0" + d.Second.ToString() : d.Second.ToString();

                 fileName = day + "_" + month + "_" + year + "_" + hour + minute + second;
               
            }
            catch (Exception) { }

            List<String> toRead = new List<String>();
            List<String> toFile = new List<String>();

            StreamReader sr = new StreamReader(file);
            string line = "";

            while ((line = sr.ReadLine()) != null)
            {
                toRead.Add(line);
            }
            sr.Close();
            
            foreach (String s in toRead)
            {
                String selected = s;

                if (s.StartsWith("1"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = host;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("2"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = port;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("3"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = dbName;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("4"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = fileName;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("5"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = dbUser;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("6"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = dbPass;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                if (s.StartsWith("7"))
                {
                    String[] temp = s.Split(':');

                    temp[2] = tableList;

                    selected = temp[0] + ":" + temp[1] + ":" + temp[2];
                }
                toFile.Add(selected);
            }

            if (File.Exists(file)) File.Delete(file);
            StreamWriter sw = new StreamWriter(file);
            foreach (String s in toFile)
            {
                sw.WriteLine(s);
            }

            sw.Close();
            File.SetAttributes(file, FileAttributes.Hidden);

            return fileName;
        }


        #region Operazioni Database

        /// <summary>
        /// The order matters. The database must exist before the account and its grant row are
        /// added for it.
        /// </summary>
        private void addCreateDatabase(String dbname)
        {
            createDataBase(dbname);
            createDefaultUser();
            setAllGrant(dbname);
        }

        private void createDataBase(String dbName)
        {
            // The result of running use on the database is taken as whether it exists, and only
            // then is it dropped.
            if (overwriteDB)
            {
                // quoteIdentifier doubles backticks so the name cannot close the quoted
                // identifier. For example, a`b is sent as `a``b`.
                string query = "use `" + quoteIdentifier(dbName) + "`";
                bool found = CreateDataTable.runSQLCommand(query, dbc);

                if (found)
                {
                    query = "drop database `" + quoteIdentifier(dbName) + "`";
                    CreateDataTable.runSQLCommand(query, dbc);
                }
            }

            string query1 = "Create database `" + quoteIdentifier(dbName) + "`";
            CreateDataTable.runSQLCommand(query1, dbc);
        }

        private void createDefaultUser()
        {
            // The account's password is the setting fpdealerAdminPassword of the program's .config.
            string adminPassword = System.Configuration.ConfigurationManager.AppSettings["fpdealerAdminPassword"] ?? "ADMIN_PASSWORD_PLACEHOLDER";
            // Inserts a row straight into mysql.user by column position. The number and order of
            // values must match the server's mysql.user layout. flush privileges makes the server
            // reload the grant tables.
            string query = "INSERT INTO mysql.user VALUES('%', 'fpdealerAdmin', password('" + escapeLiteral(adminPassword) + "'), 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', 'Y', '', '', '', '', 0, 0, 0, 0); flush privileges; ";

            CreateDataTable.runSQLCommand(query, dbc);
        }

        private void setAllGrant(string dbName)
        {
            // Writes a database-level grant row by column position, using the database name in
            // lower case.
            string query = "INSERT INTO mysql.db VALUES ('%','" + escapeLiteral(dbName.ToLower()) + "','fpdealerAdmin','Y','Y','Y','Y','Y','Y','Y','Y','Y','Y','Y','Y','Y','Y','Y','Y','Y');";

            CreateDataTable.runSQLCommand(query, dbc);
        }

        /// <summary>
        /// Null passes through as null. Concatenating that into a query adds nothing between the
        /// backticks.
        /// </summary>
        private static string quoteIdentifier(string name)
        {
            return name == null ? null : name.Replace("`", "``");
        }

        private static string escapeLiteral(string value)
        {
            // Doubles backslashes and single quotes for a quoted SQL literal. MySQL treats a
            // backslash inside quotes as an escape, so O'Br\ien becomes O''Br\\ien.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        #endregion
        #region utili
        
        /// <summary>
        /// Zips each .sql in backupLoc into a .zip of the same base name, then deletes the .sql
        /// files. The deletion runs only after every file was zipped, so an exception keeps all
        /// originals and returns an empty string. With several dumps, the returned path is the last
        /// one in the order GetFiles gave.
        /// </summary>
        private String compressBackup()
        {
            string filezip="";
            try
            {
                List<String> toDel = new List<string>();
                FastZip fz = new FastZip();
                
                foreach (FileInfo f in new DirectoryInfo(backupLoc).GetFiles("*.sql"))
                {


                    // For example, shop_05_03_24_090703.sql becomes shop_05_03_24_090703.zip in
                    // the same folder.
                    String newFile = f.Name.Replace(f.Extension, "") + ".zip";

                    toDel.Add(f.FullName);
                    if (!usePassword)
                    {

                        // Non-recursive, with the file name as the filter, so the archive is meant
                        // to hold just this dump.
                        fz.CreateZip(Path.Combine(backupLoc, newFile), backupLoc, false, f.Name);

                      
                       filezip = Path.Combine(backupLoc, newFile);
                    }
                    else
                    {
                        if (password != "")
                        {
                            // Password path. One entry is written at compression level 9, and its
                            // time is set to the current time.
                            using (ZipOutputStream zs = new ZipOutputStream(File.Create(Path.Combine(backupLoc, newFile))))
                            {
                                zs.Password = password;
                                zs.SetLevel(9);

                                byte[] buffer = new byte[4096];
                                ZipEntry entry = new ZipEntry(f.Name);


                                entry.DateTime = DateTime.Now; zs.PutNextEntry(entry);


                                using (FileStream fs = File.OpenRead(f.FullName))
                                {
                                    int sourceBytes;
                                    // The loop ends after a read returns 0. That final zero-length
                                    // write adds nothing to the entry.
                                    do
                                    {
                                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                        zs.Write(buffer, 0, sourceBytes);
                                    } while (sourceBytes > 0);
                                }

                                zs.Finish();
                                zs.Close();
                            }

                            filezip = Path.Combine(backupLoc, newFile);
                        }
                        else
                        {
                            fz.CreateZip(Path.Combine(backupLoc, newFile), backupLoc, false, f.Name);
                          
                              filezip = Path.Combine(backupLoc, newFile);
                        }
                    }
                    
                }


                foreach (String s in toDel)
                {
                    File.Delete(s);
                }


               
            }

            catch (Exception)
            {
                return filezip = "";
            }
            return filezip;
        }




        #endregion
    }

    
}
