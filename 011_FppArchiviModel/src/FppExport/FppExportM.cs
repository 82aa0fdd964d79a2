/*
 * Manages the driver list files in the drivers folder taken from FppExportMCommonData: the active
 * list listadrv.cfg, the configuration list _listadrv.cfg, the temporary backup ~listadrv.cfg and
 * the open-driver list opendrv.cfg. Driver lists are names separated by ';' and the open list uses
 * '|'; both are read by two parse helpers that log failures and return what they collected.
 * GetAllDrivers and SaveDriversList copy the configuration list over the active one, work through
 * the active path, copy it back and restore the active file from the backup. Driver descriptions
 * come from loading the driver DLL natively and calling its exported name function.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace FppArchivi.Model.FppExport
{
    /// <summary>
    /// File paths are fixed once in the constructor; GenerateDriversList and GetPresentMachine have
    /// no handler of their own, while the other public methods catch and log their exceptions.
    /// </summary>
    public class FppExportM
    {
        #region Public Methods

        /// <summary>
        /// Metodo per ricavare tutti i driver dispobibili nella macchina utilizzando i file cfg. Il metodo restituisce
        /// una lista di tipo Driver con tutti i driver disponibili e il booleano che indica lo stato selezionato.
        /// </summary>
        /// <returns></returns>
        public List<Driver> UpdateDriversList()
        {
            List<Driver> driversList = new List<Driver>();

            try
            {
                List<string> loadedList;

                // Candidates come from the configuration list and the check mark from the active
                // list, so a name present only in the active file is not returned; e.g. config
                // "A;B;C;" and active "B;" give A unchecked, B checked, C unchecked.
                List<string> list = ParseDriversList(this.configlist_name);
                loadedList = ParseDriversList(this.actuallist_name);

                foreach (string drvName in list)
                {
                    // Skips empty pieces, such as the one after a trailing ';'.
                    if (!string.IsNullOrEmpty(drvName))
                    {
                        bool bchecked = (loadedList.Contains(drvName)) ? true : false;
                        driversList.Add(new Driver(drvName, bchecked));
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the drivers added so far are returned.
                FppLogManager.LogManager.WriteLogException("(FppExportM) UpdateDriversList - " + ex.Message);
            }

            return driversList;
        }

        /// <summary>
        /// Metodo per verificare se la macchina ha tutti i driver attivi.
        /// </summary>
        /// <returns></returns>
        public bool AllOpenDrivers()
        {
            // Stays false if anything below throws.
            bool opendrv = false;

            try
            {
                List<string> activeDrv;
                List<string> openDrv;

                int opendrvs = 0;
                int activedrvs = 0;

                // This path is the same as actuallist_name, since driversPath is the same folder.
                activeDrv = ParseDriversList(Path.Combine(this.driversPath, FILE_NAME_ACTUAL));
                openDrv = ParseOpenDriversList();

                foreach (string drvName in activeDrv)
                {
                    // Empty pieces are not counted as active drivers.
                    if (!string.IsNullOrEmpty(drvName))
                    {
                        activedrvs++;
                        if (openDrv.Contains(drvName))
                            opendrvs++;
                    }
                }

                // True when every non-empty active name is in the open list, compared exactly with
                // no trimming; an empty or unreadable active list gives 0 == 0 and therefore true.
                if (opendrvs == activedrvs)
                {
                    opendrv = true;
                }
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("(FppExportM) AllOpenDrivers - " + ex.Message);
            }

            return opendrv;
        }

        /// <summary>
        /// Metodo per ottenere la lista dei driver disponibili utilizzati dalla macchina.
        /// Utilizzato nella vista per l'esportazione parziale dei profili.
        /// </summary>
        /// <returns></returns>
        public List<Driver> GetAllDrivers()
        {
            List<Driver> drList = new List<Driver>();

            try
            {
                // Saves the active list, then puts the configuration list in its place so it is
                // read through actuallist_name; the copies after the loop undo this.
                File.Copy(this.actuallist_name, this.backuplist_name, true);
                File.Copy(this.configlist_name, this.actuallist_name, true);

                // One driver per *.CMD file at the top of the folder, named by its upper-cased
                // file name without extension, e.g. Abc.cmd gives "ABC"; it is checked only if
                // that exact upper-case name is in the configuration list.
                List<string> cmdFiles = new List<string>(Directory.GetFiles(_expData.DriversFilesPath, FILE_DRV_EXT, SearchOption.TopDirectoryOnly));
                List<string> configuredNames = ParseDriversList(this.actuallist_name);

                foreach (string file in cmdFiles)
                {
                    if (!string.IsNullOrEmpty(file))
                    {
                        string fname = Path.GetFileNameWithoutExtension(file).ToUpper();
                        bool bchecked = (configuredNames.Contains(fname)) ? true : false;

                        drList.Add(new Driver(fname, bchecked));
                    }
                }

                // Copies the configuration back, restores the active list from the backup and
                // removes the backup, so on success neither list file changes.
                File.Copy(this.actuallist_name, this.configlist_name, true);
                File.Copy(this.backuplist_name, this.actuallist_name, true);
                File.Delete(this.backuplist_name);
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("(FppExportM) GetAllDrivers - " + ex.Message);
            }

            return drList;
        }

        /// <summary>
        /// Metodo per salvare nel file delle configurazioni la lista dei driver utilizzati.
        /// Utilizzato nella vista per l'esportazione parziale dei profili.
        /// </summary>
        /// <param name="files"></param>
        public void SaveDriversList(List<string> files)
        {
            // Set once the backup exists, so the catch restores the active list only when there is
            // a backup to restore from.
            bool swapped = false;

            try
            {
                File.Copy(this.actuallist_name, this.backuplist_name, true);
                swapped = true;
                File.Copy(this.configlist_name, this.actuallist_name, true);

                // Same path as actuallist_name, which at this point holds the copied configuration
                // list.
                string file = Path.Combine(this.driversPath, FILE_NAME_ACTUAL);
                string driverList = string.Empty;
                string allcmds = string.Empty;

                foreach (string cfile in files)
                {
                    // Builds the names joined by ';' and the contents of each driver's .CMD file
                    // followed by a newline; e.g. files A and B give "A;B;" and A.CMD text,
                    // newline, B.CMD text, newline.
                    driverList = driverList + cfile + ";";
                    // A driver without its .CMD file throws here, before DRVCALLS.CFG is opened.
                    // The catch then restores the active file.
                    allcmds = allcmds + File.ReadAllText(Path.Combine(this.driversPath, cfile + DRIVERS_CMDFILES_EXTENSION)) + Environment.NewLine;
                }

                // The new list goes into the active slot and DRVCALLS.CFG is overwritten with the
                // gathered command text.
                File.WriteAllText(file, driverList);
                StreamWriter writer = new StreamWriter(Path.Combine(this.driversPath, DRVCALLS_FILE_NAME), false);
                writer.Write(allcmds);
                writer.Close();

                // The new list becomes the configuration list and the active list comes back from
                // the backup, so on success only the configuration list and DRVCALLS.CFG change.
                File.Copy(this.actuallist_name, this.configlist_name, true);
                File.Copy(this.backuplist_name, this.actuallist_name, true);
                File.Delete(this.backuplist_name);
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("(FppExportM) SaveDriversList - " + ex.Message);

                // Before the first copy there is nothing to undo; after it, the active list is
                // rewritten from the backup and the backup removed.
                if (swapped)
                {
                    File.Copy(this.backuplist_name, this.actuallist_name, true);
                    File.Delete(this.backuplist_name);
                }
            }
        }

        /// <summary>
        /// Metodo per ottenere la descrizione del driver passato come parametro.
        /// </summary>
        /// <param name="drivername"></param>
        /// <returns></returns>
        public string GetDriverInfo(string drivername)
        {
            // Fallback text of the translated label, the name and ".DLL", e.g. label followed by
            // "DRV1.DLL"; it is returned alone when the DLL is missing or any step fails.
            string dname = string.Format("{0} {1}{2}", FppTranslator.FppTranslatorMsg.GetValue("NOME", ""), drivername, ".DLL");

            try
            {
                drivername += ".DLL";

                string fullPath = Path.Combine(this.driversPath, drivername);

                if (!File.Exists(fullPath)) return dname;

                // Loads the DLL, binds its GetDriverName export to the StdCall delegate, lets it
                // fill a 255-character buffer and frees the library before the text is used.
                IntPtr libref = NativeMethods.LoadLibrary(fullPath);

                var func = (getdrivername)Marshal.GetDelegateForFunctionPointer(
                    NativeMethods.GetProcAddress(libref, "GetDriverName"),
                typeof(getdrivername));

                StringBuilder sb = new StringBuilder(255);
                func(sb, 255);

                NativeMethods.FreeLibrary(libref);

                // On success the result is the fallback line, a newline, then the name the DLL
                // wrote.
                dname = dname + System.Environment.NewLine;
                dname = dname + sb.ToString();
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("(FppExportM) GetDriverInfo Nome: " + drivername + " - " + ex.Message);
            }

            return dname;
        }

        /// <summary>
        /// Metodo per ottenere la macchina attiva nel sistema.
        /// </summary>
        /// <returns></returns>
        public string GetPresentMachine()
        {
            return DorraLor.Core.FPPro.FPProIni.System.PresentMachine;
        }

        /// <summary>
        /// Metodo per generare ed aggiornare il file di configurazioni dei driver utilizzati.
        /// </summary>
        /// <param name="drList"></param>
        public void GenerateDriversList(List<Driver> drList)
        {
            // Writes only checked drivers, each followed by ';', over the active list; e.g. A
            // checked, B unchecked, C checked gives "A;C;". Errors here reach the caller.
            string driverList = string.Empty;

            foreach (Driver dr in drList)
                if (dr.IsChecked) driverList = driverList + dr.Name + ";";

            File.WriteAllText(this.actuallist_name, driverList);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Metodo per ottenere la lista dei drivers letta da un file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private List<string> ParseDriversList(string fileName)
        {
            // Reads the whole file in the system default encoding and splits on ';', keeping empty
            // pieces for callers to skip; if opening or reading fails the error is logged and the
            // list comes back empty.
            List<string> driversList = new List<string>();

            try
            {
                StreamReader reader = new StreamReader(fileName, Encoding.Default);

                string[] parsedList = reader.ReadToEnd().Split(';');

                foreach (string oname in parsedList)
                {
                    driversList.Add(oname);
                }

                reader.Close();
            }
            catch(Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("(FppExportM) ParseDriversList - " + ex.Message);
            }

            return driversList;
        }

        /// <summary>
        /// Metodo per ottenere la lista dei drivers attivi.
        /// </summary>
        /// <returns></returns>
        private List<string> ParseOpenDriversList()
        {
            // Same as ParseDriversList but for opendrv.cfg and split on '|'.
            List<string> drList = new List<string>();

            try
            {
                StreamReader reader = new StreamReader(this.openlist_name, Encoding.Default);

                string[] parsedList = reader.ReadToEnd().Split('|');

                foreach (string orname in parsedList)
                {
                    drList.Add(orname);
                }

                reader.Close();
            }
            catch(Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("(FppExportM) ParseOpenDriversList - " + ex.Message);
            }

            return drList;
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Signature of the driver DLL's GetDriverName export: buf receives the name and buflen is
        /// its capacity.
        /// </summary>
        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        private delegate int getdrivername(StringBuilder buf, int buflen);

        /// <summary>
        /// Only DriversFilesPath is read, for the file paths and the *.CMD search.
        /// </summary>
        private FppExportMCommonData _expData;

        const string FILE_NAME_ACTUAL = "listadrv.cfg";
        const string FILE_NAME_CONFIG = "_listadrv.cfg";
        const string FILE_NAME_BACKUP = "~listadrv.cfg";
        const string FILE_NAME_OPEN = "opendrv.cfg";
        const string DRIVERS_CMDFILES_EXTENSION = ".CMD";
        const string DRVCALLS_FILE_NAME = "DRVCALLS.CFG";
        const string FILE_DRV_EXT = "*.CMD";

        /// <summary>
        /// Full paths built once in the constructor from DriversFilesPath.
        /// </summary>
        string actuallist_name = string.Empty;
        string configlist_name = string.Empty;
        string backuplist_name = string.Empty;
        string openlist_name = string.Empty;
        string driversPath = string.Empty;
        #endregion

        /// <summary>
        /// Costruttore della classe FppExportM.
        /// </summary>
        /// <param name="expData">Classe comune con i dati per l'esportazione</param>
        public FppExportM(FppExportMCommonData expData)
        {
            _expData = expData;

            this.actuallist_name = Path.Combine(expData.DriversFilesPath, FILE_NAME_ACTUAL);
            this.configlist_name = Path.Combine(expData.DriversFilesPath, FILE_NAME_CONFIG);
            this.backuplist_name = Path.Combine(expData.DriversFilesPath, FILE_NAME_BACKUP);
            this.openlist_name = Path.Combine(expData.DriversFilesPath, FILE_NAME_OPEN);

            this.driversPath = expData.DriversFilesPath;

            // Seeds the configuration list from the active one on first use; File.Copy throws if
            // the active file is missing too, and the constructor does not catch it.
            if (!File.Exists(this.configlist_name))
                File.Copy(this.actuallist_name, this.configlist_name, true);
        }
    }
}
