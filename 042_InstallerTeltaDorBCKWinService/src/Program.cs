/*
 * Installs a Windows service from resources embedded in the executable, but only when run with at
 * least one command-line argument. Main follows a fixed sequence. It writes the embedded zip to a
 * temp folder, stops running copies of the service and its monitor, and unpacks the zip into the
 * install folder with copyFiles. It then registers and starts the service through InstallUtil and
 * "net start", and launches the monitor. Each step catches its own exceptions and records them
 * through addError in the shared errors list, while progress goes to the shared info list; both
 * lists are written to text files in the install folder. Finally it places Start Menu and startup
 * shortcuts and removes Run registry entries for the monitor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.ServiceProcess;
using IWshRuntimeLibrary;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System.Security;
using System.Windows.Forms;

namespace InstallerTeltaDorBCKWinService
{
    static class Program
    {
        /// <summary>
        /// Collects failure lines for the error log; Main seeds it with two header lines, and each
        /// addError call adds three more.
        /// </summary>
        private static List<string> errors = new List<string>();
        /// <summary>
        /// Progress lines for the info log, filled by Main and by the standard output of child
        /// processes through p_OutputDataReceived.
        /// </summary>
        private static List<string> info = new List<string>();
        /// <summary>
        /// Account used by startProcess to run child processes; an empty user means they run under
        /// the installer's own account, and domain and password are ignored.
        /// </summary>
        private static string user = "";
        private static string domain = "";
        private static string password = "";
        /// <summary>
        /// Root install folder: the zip is written to its temp subfolder and unpacked here, and
        /// InstallUtil, the log files and the shortcut targets all live here.
        /// </summary>
        private static String destPath = "C:\\TeltaDor\\TeltaDorBCK_WinService";
        private static String serviceName = "TeltaDorBCK_WinService";
        private static string typeINST = "INS";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        public static void Main(string[] args)
        {
            try
            {
                // With no arguments none of the steps run and the program exits silently.
                if (args.Length > 0)
                {
                    typeINST = args[0];
                    //determino se per caso è un upd
                    try
                    {
                        ServiceController sc = new ServiceController("TeltaDorBCK_WinService");
                        if (sc != null)
                        {
                            typeINST = "UPD";
                        }
                    }
                    catch (Exception e) { }

                    // Arguments are positional: index 1 is the user, 2 the domain (trimmed), 3 the
                    // password; missing ones keep their empty defaults.
                    if (args.Length > 1)
                        user = args[1];
                    if (args.Length > 2)
                        domain = args[2].Trim();
                    if (args.Length > 3)
                        password = args[3];

                    // These two header lines make errors.Count equal to 2 when nothing has failed,
                    // which the check before writing the error file relies on.
                    errors.Add("Installer " + serviceName + " Data Error --- " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
                    errors.Add("");

                    info.Add("Installer " + serviceName + " Data Info --- " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString());
                    info.Add("");

                    info.Add(DateTime.Now.ToLongTimeString() + ": Installation Path: " + destPath);
                    info.Add(DateTime.Now.ToLongTimeString() + ": Service Name: " + serviceName);
                    info.Add(DateTime.Now.ToLongTimeString() + ": Creating Temp Dir: " + destPath + "\\temp");
                    try
                    {
                        // CreateDirectory also creates destPath as the parent, so the next call
                        // normally finds it present; an existing folder raises no error.
                        Directory.CreateDirectory(destPath + "\\temp");
                    }
                    catch (Exception e2)
                    {
                        addError(e2.Message + " " + e2.StackTrace);
                    }

                    info.Add(DateTime.Now.ToLongTimeString() + ": Creating Dest Dir: " + destPath);
                    try
                    { 
                        Directory.CreateDirectory(destPath);
                    }
                    catch (Exception e3)
                    {
                        addError(e3.Message + " " + e3.StackTrace);
                    }

                    info.Add(DateTime.Now.ToLongTimeString() + ": Copy File Data: teltadorBCKWinService.zip");
                    // Written as a hidden file; if a zip from an earlier run is still in temp,
                    // createFileFromEmbeddedResource leaves it, and copyFiles unpacks that one
                    // instead.
                    createFileFromEmbeddedResource("teltadorBCKWinService.zip", destPath + "\\temp", true);
                    // Both processes are killed before unpacking so that copyFiles can recreate
                    // their executables with File.Create; a file held open by a running process
                    // would make File.Create throw and end the unzip.
                    killProcess("TeltaDorBCK_ServiceMonitor");
                    killProcess("TeltaDorBCK_WinService");
                    info.Add(DateTime.Now.ToLongTimeString() + ": Unzip File To Dest Folder");
                    // Restored before unzipping so that copyFiles, which never overwrites an
                    // existing configuration.db3, keeps it. If the move fails, for example because
                    // destPath already holds Configuration.db3, the error is logged and the
                    // installation goes on.
                    try
                    {
                        if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Configuration.db3_bck"))
                        {
                            File.Move(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Configuration.db3_bck", destPath + "\\Configuration.db3");
                        }
                    }
                    catch (Exception e4)
                    {
                        addError(e4.Message + " " + e4.StackTrace);
                    }
                    copyFiles(destPath);
                    //INSTALLO IL SERVIZIO
                    try
                    {
                        // InstallUtil is written next to the service executable, which is passed
                        // below by bare name with destPath as the working directory.
                        createFileFromEmbeddedResource("InstallUtil.exe", destPath, true);
                        info.Add(DateTime.Now.ToLongTimeString() + ": Installing TeltaDor BCK Service ");
                        // Waits for InstallUtil to exit before running net start, so the service
                        // is registered first; the tool's output lines land in info.
                        startProcess(destPath + "\\InstallUtil.exe", "TeltaDorBCK_WinService.exe", destPath, true);

                        info.Add(DateTime.Now.ToLongTimeString() + ": Starting Service " + serviceName);
                        startProcess("net", "start " + serviceName, destPath, true);

                        try
                        {
                            ServiceController sc = new ServiceController(serviceName);
                            if (sc == null)
                            {
                                addError("Service " + serviceName + " not installed!");
                                info.Add(DateTime.Now.ToLongTimeString() + ": " + serviceName + " Service STATUS: " + (sc.Status));
                            }

                        }
                        catch (Exception e2)
                        {
                            addError(e2.Message + " " + e2.StackTrace);
                        }

                        // Not waited on to exit: startProcess only waits until the monitor is idle
                        // for input, so the installer goes on while the monitor keeps running.
                        startProcess(destPath + "\\TeltaDorBCK_ServiceMonitor.exe", "", destPath, false);
                        info.Add(DateTime.Now.ToLongTimeString() + ": Installing TeltaDor BCK Service finished!");
                    }
                    catch (Exception e)
                    {
                        addError(e.Message + " " + e.StackTrace);
                    }
                    //SALVO IL FILE DI INFO
                    StreamWriter objw;
                    try
                    {
                        // false overwrites any earlier info file, and the text is written as
                        // UTF-16; a failure here is ignored and leaves no record.
                        objw = new StreamWriter(destPath + "\\InstallerTeltaDorBCKService_Info.txt", false, Encoding.Unicode);
                        foreach (string s in info)
                        {
                            objw.WriteLine(s);
                        }
                        objw.Close();
                    }
                    catch (Exception e) { }

                    // More than the two header lines means at least one addError call. On a clean
                    // run no error file is written, so one from an earlier run stays. This write
                    // has no try of its own: if it throws, the outer catch in Main ends the run
                    // and the steps below are skipped.
                    if (errors.Count > 2)
                    {
                        objw = new StreamWriter(destPath + "\\InstallerTeltaDorBCKService_Error.txt", false, Encoding.Unicode);
                        foreach (string s in errors)
                        {
                            objw.WriteLine(s);
                        }
                        objw.Close();
                    }

                    //ELIMINO IL ZIP
                    try
                    {
                        // Only the zip is deleted; the temp folder and the hidden InstallUtil copy
                        // remain.
                        File.Delete(destPath + "\\temp\\teltadorBCKWinService.zip");
                    }
                    catch (Exception e) { }

                    //CREO I SHORTCUT E MI METTO IN AUTORUN
                    try
                    {
                       
                        // Both shortcuts go under the same Start Menu subfolder, in both the
                        // English and the Italian folder layouts; CreateProgramMenu swallows its
                        // own failures, so this catch seldom sees any.
                        CreateProgramMenu("TeltaDorBCK_ServiceMonitor", "TeltaDor Backup Service Monitor", "Dorralor S.r.l\\FP Gest", destPath + "\\TeltaDorBCK_ServiceMonitor.exe", destPath + "\\BackupSched.ico");

                        CreateProgramMenu("Uninstall_TeltaDorBCK_ServiceMonitor", "Uninstall TeltaDor Backup Service", "Dorralor S.r.l\\FP Gest", destPath+ "\\UninstallTeltaDorBCKService.exe", destPath + "\\Action-delete.ico");
                    }
                    catch (Exception e) 
                    {
                        addError(e.Message + " " + e.StackTrace);
                    }
                    try 
                    {
                        // enable is false, so these calls only remove any value with this name
                        // from the native and the 32-bit Run keys; the monitor's start at logon
                        // then comes from the shortcut created next.
                        SetStartup("TeltaDorBCK_ServiceMonitor", false);
                        SetStartup64("TeltaDorBCK_ServiceMonitor", false);
                    }
                    catch (Exception e1) 
                    {
                        addError(e1.Message + " " + e1.StackTrace);
                    }

                    try
                    {
                        CreateProgramAutoStart("TeltaDorBCK_ServiceMonitor", "TeltaDor Backup Service Monitor", destPath + "\\TeltaDorBCK_ServiceMonitor.exe", destPath + "\\BackupSched.ico");
                    }
                    catch (Exception e) 
                    {
                        addError(e.Message + " " + e.StackTrace);
                    }
                               
                }
            }
            catch (Exception e) 
            {
               
            }
        }

        /// <summary>
        /// Called once for each line the child writes to standard output, on a thread other than
        /// Main's; when the stream ends e.Data is null, and a line holding only the time is added.
        /// </summary>
        private static void p_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                info.Add(DateTime.Now.ToLongTimeString() + ": " + e.Data);
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Wraps each message in separator lines so that entries stand apart in the error file,
        /// which gives three lines per call.
        /// </summary>
        private static void addError(String message)
        {
            errors.Add("---------------------------------------------------------------------------------------------------------------------------------------------------");
            errors.Add(DateTime.Now.ToLongTimeString() + ": " + message);
            errors.Add("---------------------------------------------------------------------------------------------------------------------------------------------------");
        }

        /// <summary>
        /// Unpacks destPath\temp\teltadorBCKWinService.zip into destPath, keeping the subfolders in
        /// each entry name.
        /// </summary>
        private static void copyFiles(string destPath)
        {

            ZipInputStream s = null;

            try
            {
                // Matches the location where Main writes the embedded zip.
                string pathZip = Path.Combine(Path.Combine(destPath, "temp"), "teltadorBCKWinService.zip");
                FileInfo ff = new FileInfo(pathZip);
                // Creates a zip input stream; the file to read is the only parameter.
                s = new ZipInputStream(File.OpenRead(pathZip));
                ZipEntry theEntry;

                string filterFile = string.Empty;

                // Reads the entries in the input stream, one by one.
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    String destinationDir = destPath;

                    // Directory entries have names ending in a slash, so GetFileName returns an
                    // empty string and the entry is skipped; their folders are created later from
                    // the file paths.
                    string fileName = Path.GetFileName(theEntry.Name);

                    if (destinationDir != "")
                        System.IO.Directory.CreateDirectory(destinationDir);
                    if (fileName != String.Empty)
                    {

                        String dest = "";
                        // The entry name keeps its relative folders, so an entry "bin/x.dll"
                        // becomes destPath\bin\x.dll.
                        dest = Path.Combine(destinationDir, theEntry.Name);

                        // The check is on the file name only, so an existing configuration.db3 in
                        // any subfolder is kept, including one that Main restored just before.
                        if (fileName.Equals("configuration.db3", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (File.Exists(dest))
                            {
                                continue;
                            }
                        }
                        // Parent folders for nested entries are created here; the File.Create
                        // below then overwrites any existing file at dest.
                        string path = Path.GetDirectoryName(dest);
                        if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                        

                        // Creates the file.
                        FileStream streamWriter = File.Create(dest);

                        // This is ideal size.
                        int size = 2048;
                        int cont = 0;

                        byte[] data = new byte[2048];
                        while (true)
                        {
                            try
                            {
                                // After GetNextEntry, Read returns only the current entry's bytes,
                                // in chunks of up to 2048, and 0 at its end. A read exception ends
                                // this entry without a log entry and leaves a possibly partial
                                // file.
                                size = s.Read(data, 0, data.Length);

                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                break;
                            }
                            cont++;
                            if (cont > 1000)
                            {
                                cont = 0;
                            }
                        }
                        streamWriter.Close();
                    }
                }
                    s.Close();
            }
                catch (Exception e)
                {
                    // A failure on any entry stops the extraction: later entries are not written,
                    // and the message goes to the error log.
                    if (s != null) s.Close();
                    addError(e.Message + " " + e.StackTrace);
                }
            }

        public static void createFileFromEmbeddedResource(string fileName, string path, bool hidden)
        {
            try
            {
                // If the file already exists nothing is written, so the existing copy is kept
                // whatever its content.
                if (!File.Exists(Path.Combine(path, fileName)))
                {
                    // The resource name is the file name without its extension. For example,
                    // "teltadorBCKWinService.zip" becomes "teltadorBCKWinService" and
                    // "InstallUtil.exe" becomes "InstallUtil", matching the Resources properties.
                    string name = fileName;
                    if (name.EndsWith(".bat")) name = name.Replace(".bat", "");
                    if (name.EndsWith(".exe")) name = name.Replace(".exe", "");
                    if (name.EndsWith(".txt")) name = name.Replace(".txt", "");
                    if (name.EndsWith(".dll")) name = name.Replace(".dll", "");
                    if (name.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase)) name = name.Replace(".zip", "");
                    // If no resource has this name, GetObject returns null and WriteAllBytes
                    // throws, which is logged below.
                    byte[] content = (byte[])InstallerTeltaDorBCKWinService.Properties.Resources.ResourceManager.GetObject(name);
                    File.WriteAllBytes(Path.Combine(path, fileName), content);
                    // SetAttributes replaces all attributes, so Hidden becomes the file's only
                    // attribute.
                    if (hidden) File.SetAttributes(Path.Combine(path, fileName), FileAttributes.Hidden);
                }
            }
            catch (Exception e)
            {
                addError(e.Message + " " + e.StackTrace);
            }
        }

        public static void startProcess(string procName, string arg, string workingDirectory, bool batch)
        {
            try
            {
                Process p = new Process();
                // Input and error are redirected too, but only standard output is read, through
                // BeginOutputReadLine; UseShellExecute must be false both for redirection and for
                // running under other credentials.
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                p.StartInfo.FileName = procName;
                p.OutputDataReceived += new DataReceivedEventHandler(p_OutputDataReceived);

                if (workingDirectory != "") p.StartInfo.WorkingDirectory = workingDirectory;
                if (arg != "") p.StartInfo.Arguments = arg;

                // Credentials apply only when a user was given on the command line; the password
                // is copied char by char into a SecureString, the type ProcessStartInfo.Password
                // takes.
                if (user != "")
                {
                    var securePassword = new SecureString();
                    foreach (char c in password)
                        securePassword.AppendChar(c);

                    p.StartInfo.Domain = domain;
                    p.StartInfo.UserName = user;
                    p.StartInfo.Password = securePassword;
                }
                p.Start();
                p.BeginOutputReadLine();


                // With batch, the call blocks until the process exits. Otherwise WaitForInputIdle
                // waits for the process's message loop and throws for a process that has none,
                // which is ignored here.
                if (batch)
                {
                    
                    try
                    {
                        p.WaitForExit();
                    }
                    catch (Exception e) 
                    {
                       
                    }
                }
                else
                {
                    try
                    {
                        p.WaitForInputIdle();
                    }
                    catch (Exception e) 
                    {
                       
                    }
                }
            }
            catch (Exception e)
            {
                // Only failures in setting up or starting the process reach this log, for example
                // an executable that cannot be found.
                addError(e.Message + " " + e.StackTrace);
            }
        }

        private static void killProcess(string procName)
        {
            try
            {
                // Matches by process name without the .exe extension; when no such process runs,
                // the loop does nothing.
                Process[] processes = Process.GetProcessesByName(procName);
                foreach (Process p in processes)
                {
                    if (user != "")
                    {
                        var securePassword = new SecureString();
                        foreach (char c in password)
                            securePassword.AppendChar(c);
                        p.StartInfo.Domain = domain;
                        p.StartInfo.UserName = user;
                        p.StartInfo.Password = securePassword;
                    }
                    // Kill ends the process at once, without letting it shut down on its own.
                    p.Kill();
                }
            }
            catch (Exception e)
            {
                addError(e.Message + " " + e.StackTrace);
            }
        }

        public static string CreateProgramMenu(string linkName, string linkDescription, string programMenuSubfolder, string executablePath, string iconPath)
        {
            // This per-user Startup path is a fallback, used only if building the common path
            // below throws; DirectoryInfo does not check that the folder exists.
            string startupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

            //Controllo che sia lo startup comune a tutti gli utenti
            DirectoryInfo commonStartup = null;
            try
            {
                commonStartup = new DirectoryInfo(Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Start Menu\Programs");
            }
            catch (Exception) { }

            if (commonStartup != null)
            {
                startupFolder = commonStartup.FullName;
            }

            string linkPath = "";
            string programsFolder = Path.Combine(startupFolder, programMenuSubfolder);

            //Creo la Directory dei Programmi

            //creo il collegamento
            try
            {
                // Creating the folder first lets CreateShortcut save the .lnk file into it.
                if (!Directory.Exists(programsFolder))
                {
                    Directory.CreateDirectory(programsFolder);
                }



                // Shortcuts are built through the Windows Script Host COM object, and Save writes
                // the .lnk file.
                WshShellClass shell = new WshShellClass();
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(programsFolder, linkName + ".lnk"));
                // linkPath is set only after CreateShortcut succeeds, so the method returns an
                // empty string if the first block fails early.
                linkPath = Path.Combine(programsFolder, linkName + ".lnk");
                shortcut.TargetPath = executablePath;
                shortcut.Description = linkDescription;
                shortcut.IconLocation = iconPath;
                shortcut.Save();
            }
            catch (Exception) { }
            try
            {
                //Creo per altre localizzazioni esattamente lo stesso link tradotto in italiano grazie
                DirectoryInfo commonStartup1 = commonStartup = new DirectoryInfo(Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Menu Avvio\Programmi");
                string programsFolder1 = Path.Combine(commonStartup1.FullName, programMenuSubfolder);

                if (!Directory.Exists(programsFolder1))
                {
                    Directory.CreateDirectory(programsFolder1);
                }



                WshShellClass shell = new WshShellClass();
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(programsFolder1, linkName + ".lnk"));
                shortcut.TargetPath = executablePath;
                shortcut.Description = linkDescription;
                shortcut.IconLocation = iconPath;
                shortcut.Save();
            }
            catch (Exception) { }




            // The return value reflects only the first location; failures in either block are
            // swallowed and not logged.
            return linkPath;
        }
        /// <summary>
        /// Follows the same pattern as CreateProgramMenu but targets the common Startup folders,
        /// English layout first and then Italian; it always returns an empty string, and failures
        /// are not logged.
        /// </summary>
        public static string CreateProgramAutoStart(string linkName, string linkDescription, string executablePath, string iconPath)
        {
            try
            {
                string startupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

                //Controllo che sia lo startup comune a tutti gli utenti
                DirectoryInfo commonStartup = null;
                try
                {
                    commonStartup = new DirectoryInfo(Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Start Menu\Programs\Startup");
                }
                catch (Exception e) { }

                if (commonStartup != null)
                {
                    startupFolder = commonStartup.FullName;
                }

                WshShellClass shell = new WshShellClass();
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(startupFolder, linkName + ".lnk"));
                shortcut.TargetPath = executablePath;
                shortcut.Description = linkDescription;
                shortcut.IconLocation = iconPath;
                shortcut.Save();
            }
            catch (Exception)
            { }

            try
            {
                string startupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

                //Controllo che sia lo startup comune a tutti gli utenti
                DirectoryInfo commonStartup = null;
                try
                {
                    commonStartup = new DirectoryInfo(Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\Menu Avvio\Programmi\Esecuzione Automatica");
                }
                catch (Exception e) { }

                if (commonStartup != null)
                {
                    startupFolder = commonStartup.FullName;
                }

                WshShellClass shell = new WshShellClass();
                IWshShortcut shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(startupFolder, linkName + ".lnk"));
                shortcut.TargetPath = executablePath;
                shortcut.Description = linkDescription;
                shortcut.IconLocation = iconPath;
                shortcut.Save();
            }
            catch (Exception e) { }
            return "";
        }

        /// <summary>
        /// With enable true, adds AppName under the machine-wide Run key, pointing at this
        /// program's own executable, only if the value is absent. With false it removes the value,
        /// and a missing value is not an error. Writing under HKLM needs administrator rights; any
        /// failure, including a missing key, is ignored.
        /// </summary>
        static void SetStartup(string AppName, Boolean enable)
        {
            try
            {
                string runKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
                RegistryKey startupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(runKey);

                if (enable)
                {
                    if (startupKey.GetValue(AppName) == null)
                    {
                        startupKey.Close();
                        // The key is reopened writable because the first handle is read-only.
                        startupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(runKey, true);
                        startupKey.SetValue(AppName, Application.ExecutablePath.ToString());
                        startupKey.Close();
                    }
                }
                else
                {
                    startupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(runKey, true);
                    startupKey.DeleteValue(AppName, false);
                    startupKey.Close();

                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Works like SetStartup, on the Wow6432Node key, which is the registry view 32-bit
        /// programs use on 64-bit Windows.
        /// </summary>
        static void SetStartup64(string AppName, Boolean enable)
        {
            try
            {
                string runKey = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Run";
                RegistryKey startupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(runKey);

                if (enable)
                {
                    if (startupKey.GetValue(AppName) == null)
                    {
                        startupKey.Close();
                        startupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(runKey, true);
                        startupKey.SetValue(AppName, Application.ExecutablePath.ToString());
                        startupKey.Close();
                    }
                }
                else
                {
                    startupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(runKey, true);
                    startupKey.DeleteValue(AppName, false);
                    startupKey.Close();

                }
            }
            catch (Exception e) { }
        }
       
    }
}
