/*
 * Links files in two folders, str and blk, to the database rows and ini settings kept for each
 * file. The constructor sets up logging and the static QueryHandler, and every database call below
 * goes through it. Copy, rename and delete check the disk first, turn the full path into the
 * relative key the database stores, update the rows, then act on the file. Recent lists, use
 * counts and favorites insert a missing row through DB_SaveDescrAndUniqueName before updating it,
 * and two readers pull the description and preview from a file's XML header. Removing the root
 * without a trailing separator leaves a leading "\" ("\Grp\a.str"); removing it with the separator
 * leaves none ("Grp\a.str"). Most methods catch exceptions, log them through LogManager and return
 * a default.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.Xml;
using System.IO.Compression;

using FppLogManager;
using NorreRex.Model.FppLoadSave;

using DorraLor.Core.FPPro;

using System.Collections.ObjectModel;
using DorraLor.FpPro.Dal_m;

namespace NorreRex.BO.FppLoadSave
{
    /// <summary>
    /// Utility Object
    /// </summary>
    public class BOUtility
    {
        #region ••••••••••••••••••••••••••••••••••••• Constructors ••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••• Constructors •••••••••••••••••••••••••••••••••••••••
        /// <summary>
        /// Starts logging under the "NorreRex" name, then initializes QueryHandler with the FPPro
        /// connection string. The FPProMySql string is used only when the configured DbType is 1.
        /// The same DbType, MDB path and SQL path are passed along with it.
        /// </summary>
        public BOUtility()
        {
            LogManager.InitLog("NorreRex");

            string dbConnStr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == 1)
                dbConnStr = FPPDbConnIni.FPProMySql.ConnectionString;
            QueryHandler.InitQueryHandler(dbConnStr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
        }
        #endregion
        #region ••••••••••••••••••••••••••••••••••••• Methods ••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••••• Methods ••••••••••••••••••••••••••••••••••••••••••••••

        /// <summary>
        /// Deletes the file at the full path if it exists, then drops the database row keyed by
        /// fileNamePath, which is the stored path form and not the disk path. The row is deleted
        /// only when the lookup finds it. Any exception is logged and swallowed; one thrown by
        /// File.Delete also skips the database step.
        /// </summary>
        public void DeleteFile(string fileNameAndPathToDelete, string fileNamePath, bool isBlock)
        {
            try
            {
                if (File.Exists(fileNameAndPathToDelete))
                    File.Delete(fileNameAndPathToDelete);
                if (isBlock)
                {
                    // The lookup takes its outputs by ref, so each local needs a value first; here
                    // only its boolean result is used.
                    string blkGroup; long codiceLiv1; int codiceLiv2; long codiceLiv3; int codiceBlockType; string metaData;
                    blkGroup = metaData = "";
                    codiceLiv1 = codiceLiv3 = -1;
                    codiceLiv2 = codiceBlockType = -1;
                    if (QueryHandler.dalGetBlkName(fileNamePath, ref blkGroup, 
                                                    ref codiceLiv1, ref codiceLiv2, ref codiceLiv3,
                                                    ref codiceBlockType, ref metaData))
                        QueryHandler.dalDelBlkNames(fileNamePath);
                }
                else
                {
                    string uniqueName, flussoProduttivo;
                    uniqueName = flussoProduttivo = "";
                    if (QueryHandler.dalGetStrName(fileNamePath, ref uniqueName, ref flussoProduttivo))
                        QueryHandler.dalDelStrNames(fileNamePath);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - DeleteFile EXCEPTION - " + e.Message + " - fileNameAndPathToDelete: " + fileNameAndPathToDelete);
            }
        }
        /// <summary>
        /// Returns -1 if the destination already exists, -2 if the source is missing, and 1 after
        /// the rename. The row is read under the old relative path and rewritten under the new one
        /// before File.Move runs. Nothing is caught here, so an exception from the database calls
        /// or from File.Move reaches the caller.
        /// </summary>
        public int RenameFile(string SourceFileNameAndPath, string DestFileNameAndPath, bool IsBlock, string StrBlkPath)
        {
            if (File.Exists(DestFileNameAndPath))
                return -1;
            else
            {
                if (!File.Exists(SourceFileNameAndPath))
                    return -2;
            }
            string sourceFilePathForDB = "";
            string destFilePathForDB = "";

            // When the file sits directly in the root, only the root is removed: root "C:\Blk" and
            // "C:\Blk\a.blk" give "\a.blk". Otherwise root plus "\" is removed: "C:\Blk\Grp\a.blk"
            // gives "Grp\a.blk".
            string sourcePath = Path.GetDirectoryName(SourceFileNameAndPath);
            string relativeSourcePath = StrBlkPath;
            if (sourcePath != StrBlkPath)
                relativeSourcePath = relativeSourcePath + "\\";
            // IndexOf finds the first occurrence. If the root is absent, the whole path becomes
            // the database key.
            int ind = SourceFileNameAndPath.IndexOf(relativeSourcePath);
            sourceFilePathForDB = ind < 0 ? SourceFileNameAndPath : SourceFileNameAndPath.Remove(ind, relativeSourcePath.Length);

            string destPath = Path.GetDirectoryName(DestFileNameAndPath);
            string relativeDestPath = StrBlkPath;
            if (destPath != StrBlkPath)
                relativeDestPath = relativeDestPath + "\\";
            ind = DestFileNameAndPath.IndexOf(relativeDestPath);
            destFilePathForDB = ind < 0 ? DestFileNameAndPath : DestFileNameAndPath.Remove(ind, relativeDestPath.Length);

            // The lookup's result is not checked, so the update writes whatever the ref locals
            // hold afterwards, starting from the empty strings and -1 set here.
            if (IsBlock)
            {
                string blkGroup, metaData;
                blkGroup = metaData = "";
                long codiceLiv1, codiceLiv3;
                codiceLiv1 = codiceLiv3 = -1;
                int codiceLiv2, codiceBlockType;
                codiceLiv2 = codiceBlockType = -1;
                QueryHandler.dalGetBlkName(sourceFilePathForDB, ref blkGroup, ref codiceLiv1, ref codiceLiv2, ref codiceLiv3,
                                                                ref codiceBlockType, ref metaData);
                QueryHandler.dalUpdBlkNames(sourceFilePathForDB, destFilePathForDB, blkGroup,
                                            codiceLiv1, codiceLiv2, codiceLiv3, codiceBlockType, metaData);
            }
            else
            {
                // All three strings start empty. The name lookup fills uniqueName and flusso, and
                // the second lookup fills flussoProdotto; all three are written under the new
                // path.
                string uniqueName, flussoProdotto; string flusso = flussoProdotto = uniqueName = "";
                QueryHandler.dalGetStrName(sourceFilePathForDB, ref uniqueName, ref flusso);
                QueryHandler.dalGetStrFlussoProduttivo(sourceFilePathForDB, ref flussoProdotto);

                QueryHandler.dalUpdStrNames(sourceFilePathForDB, destFilePathForDB, uniqueName, flusso, flussoProdotto);
            }

            File.Move(SourceFileNameAndPath, DestFileNameAndPath);
            return 1;
        }

        /// <summary>
        /// Returns the same codes as RenameFile, except that an existing destination is refused
        /// only when OverWriteFileIfExist is false. The source row's values are written to a row
        /// under the destination key, then File.Copy runs with the same overwrite flag. Nothing is
        /// caught here.
        /// </summary>
        public int CopyFile(string SourceFileNameAndPath, string DestFileNameAndPath, bool OverWriteFileIfExist, bool IsBlock, string StrBlkPath)
        {
            if (!OverWriteFileIfExist && File.Exists(DestFileNameAndPath))
                return -1;
            else
            {
                if (!File.Exists(SourceFileNameAndPath))
                    return -2;
            }

            string sourceFilePathForDB = "";
            string destFilePathForDB = "";

            string sourcePath = Path.GetDirectoryName(SourceFileNameAndPath);
            string relativeSourcePath = StrBlkPath;
            if (sourcePath != StrBlkPath)
                relativeSourcePath = relativeSourcePath + "\\";
            int ind = SourceFileNameAndPath.IndexOf(relativeSourcePath);
            sourceFilePathForDB = ind < 0 ? SourceFileNameAndPath : SourceFileNameAndPath.Remove(ind, relativeSourcePath.Length);

            string destPath = Path.GetDirectoryName(DestFileNameAndPath);
            string relativeDestPath = StrBlkPath;
            if (destPath != StrBlkPath)
                relativeDestPath = relativeDestPath + "\\";
            ind = DestFileNameAndPath.IndexOf(relativeDestPath);
            destFilePathForDB = ind < 0 ? DestFileNameAndPath : DestFileNameAndPath.Remove(ind, relativeDestPath.Length);

            if (IsBlock)
            {
                string blkGroup, metaData;
                blkGroup = metaData = "";
                long codiceLiv1, codiceLiv3;
                codiceLiv1 = codiceLiv3 = -1;
                int codiceLiv2, codiceBlockType;
                codiceLiv2 = codiceBlockType = -1;
                QueryHandler.dalGetBlkName(sourceFilePathForDB, ref blkGroup, ref codiceLiv1, ref codiceLiv2, ref codiceLiv3,
                                                                ref codiceBlockType, ref metaData);
                // Any row already stored under the destination key is deleted before the insert,
                // so an overwritten copy ends up with the source's values only.
                QueryHandler.dalDelBlkNames(destFilePathForDB);
                QueryHandler.dalInsBlkNames(destFilePathForDB, blkGroup, codiceLiv1, codiceLiv2, codiceLiv3, codiceBlockType, metaData);
            }
            else
            {
                string uniqueName, flussoProdotto; string flusso = flussoProdotto = uniqueName = "";
                QueryHandler.dalGetStrName(sourceFilePathForDB, ref uniqueName, ref flusso);
                QueryHandler.dalGetStrFlussoProduttivo(sourceFilePathForDB, ref flussoProdotto);

                QueryHandler.dalDelStrNames(destFilePathForDB);
                QueryHandler.dalInsStrNames(destFilePathForDB, uniqueName, flusso, flussoProdotto);
            }

            File.Copy(SourceFileNameAndPath, DestFileNameAndPath, OverWriteFileIfExist);
            return 1;
        }
        /// <summary>
        /// Delegates to RenameFile, with the same return codes and database update.
        /// </summary>
        public int MoveFile(string SourceFileNameAndPath, string DestFileNameAndPath, bool IsBlock, string StrBlkPath)
        {
            return RenameFile(SourceFileNameAndPath, DestFileNameAndPath, IsBlock, StrBlkPath);
        }
        public void PrintListFiles()
        {
        }
        public bool ExistsFile(string SourceFileNameAndPath)
        {
            return File.Exists(SourceFileNameAndPath);
        }

        public int DB_SaveDescrAndUniqueName(string RootPath, string CompletePath, string FileName, string UniqueName, string Description, string CodiceFlussoProduttivo, string ExtensionFilesToView)
        {
            // Example: RootPath "C:\Str", CompletePath "C:\Str\Grp", FileName "a.str" gives
            // "C:\Str\Grp\a.str", then "\Grp\a.str" once the root is removed. With an empty
            // CompletePath the key is "\a.str", and IndexOf fails unless RootPath is empty.
            string cFileRelNameAndPath = CompletePath + "\\" + FileName;
            int retValue = 0;
            try
            {
                int ind = cFileRelNameAndPath.IndexOf(RootPath);
                // The result is 0 when an exception is logged. Otherwise it is whatever the insert
                // returns. The extension comes as "STR" from the dialog or as ".STR"/".blk" from
                // Path.GetExtension; a block gets a blk_names record with the table's defaults.
                string cFileRelNameAndPathForDb = ind < 0 ? cFileRelNameAndPath : cFileRelNameAndPath.Remove(ind, RootPath.Length);
                // ToUpper makes ".str" count as well. Any other extension, including an empty one,
                // takes the block branch, whatever the caller's IsBlock was.
                if (ExtensionFilesToView.TrimStart('.').ToUpper() == "STR")
                    retValue = QueryHandler.dalInsStrNames(cFileRelNameAndPathForDb, UniqueName, Description, CodiceFlussoProduttivo);
                else
                    retValue = QueryHandler.dalInsBlkNames(cFileRelNameAndPathForDb, "", -1, -1, -1, -1, "");

            }
            catch (Exception exc)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - DB_SaveDescrAndUniqueName EXCEPTION - " + exc.Message + " - CompleteFileNameAndPath: " + cFileRelNameAndPath);
            }
            return retValue;
        }

        /// <summary>
        /// Loads every code/description pair (both filters empty) and returns, through the out
        /// parameter, the description whose code equals inCodice. With no match it stays empty; if
        /// codes repeat, the last match wins. On an exception, including a null query result, the
        /// pairs added so far are returned.
        /// </summary>
        public List<FlussoProduttivoClass> FlussoProduttivoRefresh(string inCodice, out string SelectedFlussoDescr)
        {
            List<FlussoProduttivoClass> tmpList = new List<FlussoProduttivoClass>();
            SelectedFlussoDescr = "";
            try
            {
                List<Tuple<string, string>> ret = null;
                ret = QueryHandler.dalGetFlussoProduttivo("", "");
                for (int i = 0; i < ret.Count; i++)
                {
                    FlussoProduttivoClass fp = new FlussoProduttivoClass();
                    fp.Codice = ret[i].Item1;
                    fp.Descrizione = ret[i].Item2;
                    tmpList.Add(fp);
                    if (ret[i].Item1 == inCodice)
                        SelectedFlussoDescr = ret[i].Item2;                    
                }
            }
            catch (Exception exc)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - FlussoProduttivoRefresh EXCEPTION - " + exc.Message);
            }
            return tmpList;
        }
        /// <summary>
        /// Removes RootPath without a trailing separator, so the key keeps its leading "\", then
        /// asks the block or str lock query. Returns false when an exception is logged.
        /// </summary>
        public bool IsGroupLocked(string NamePath, string RootPath, bool IsBlock)
        {
            bool locked = false;
            try
            {
                int ind = NamePath.IndexOf(RootPath);
                string namePathForDb = ind < 0 ? NamePath : NamePath.Remove(ind, RootPath.Length);

                if (IsBlock)
                    locked = QueryHandler.dalGetBlkRootLK(namePathForDb);
                else
                    locked = QueryHandler.dalGetStrRootLK(namePathForDb);
            }
            catch (Exception exc)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - IsGroupLocked EXCEPTION - " + exc.Message);
            }
            return locked;
        }
        /// <summary>
        /// Builds the block-type list, with an entry of code 0 and a blank description ahead of the
        /// database rows.
        /// </summary>
        public List<TipoBloccoClass> GetTipiBlocchiProfili()
        {
            List<TipoBloccoClass> retListTipiBlocchi = new List<TipoBloccoClass>();
            try
            {
                TipoBloccoClass tmpTipoBlocco = new TipoBloccoClass(0, " ");   //da aggiungere per ogni tipo di blocco
                retListTipiBlocchi.Add(tmpTipoBlocco);

                string[] blocchi; long[] codiciBlocchi;
                QueryHandler.dalGetTipiBlocchiProfili(out blocchi, out codiciBlocchi);

                // Names and codes are paired by index. If the code array is shorter, the index
                // exception is caught and the list built so far is returned.
                for (int i = 0; i < blocchi.Length; i++)
                {
                    TipoBloccoClass tmpTipoBlocco1 = new TipoBloccoClass(codiciBlocchi[i], blocchi[i]);   //da aggiungere per ogni tipo di blocco
                    retListTipiBlocchi.Add(tmpTipoBlocco1);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - GetTipiBlocchiProfili EXCEPTION - " + e.Message);
            }
            return retListTipiBlocchi;
        }

        /// <summary>
        /// On a load failure the error is logged and an empty XmlDocument is returned. Its
        /// DocumentElement is null, so the header readers fail on root.Name and return their empty
        /// string.
        /// </summary>
        private XmlDocument loadXmlFile(string fileNamePath)
        {
            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.Load(fileNamePath);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - loadXmlFile EXCEPTION - " + ex.Message + " - FileName:" + fileNamePath);
            }
            return xDoc;
        }

        /// <summary>
        /// Reads CompletePath + "\" + FileName and returns the decoded FP_DESCRIPTION text. It
        /// returns "" when the file or element is missing or when anything throws.
        /// </summary>
        public string getDescriptionFromFileHeader(string RootPath, string CompletePath, string FileName, bool isBlock)
        {
            try
            {
                FileName = "\\" + FileName;
                string fileNamePath = CompletePath + FileName;
                if (File.Exists(fileNamePath))
                {
                    XmlDocument xDoc = loadXmlFile(fileNamePath);
                    XmlElement root = xDoc.DocumentElement;
                    bool realFacade = false;
                    // For an FP_FACADE root the search is anchored under it, as
                    // "//FP_FACADE//FP_TREE//FP_DESCRIPTION". Otherwise
                    // "//FP_TREE//FP_DESCRIPTION" is matched anywhere.
                    if (root.Name == "FP_FACADE")
                        realFacade = true;

                    XmlNode node = null;
                    string xpath = "//FP_TREE//FP_DESCRIPTION";
                    if (realFacade)
                        xpath = "//FP_FACADE" + xpath;
                    node = xDoc.DocumentElement.SelectSingleNode(xpath);

                    if (node != null)
                    {
                        // Invalid base64 throws FormatException and yields "". The bytes become
                        // text through Encoding.Default.
                        byte[] b = Convert.FromBase64String(node.InnerText);
                        return Encoding.Default.GetString(b); 
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - getDescriptionFromFileHeader EXCEPTION - " + ex.Message);
            }

            return "";
        }

        /// <summary>
        /// Uses the same lookup as the description reader, but for the picture element:
        /// "//FP_FACADE//picture" for a facade root, "//FP_TREE//picture" otherwise. Its inner text
        /// is returned as stored, with no decoding.
        /// </summary>
        public string getPreviewImageStringFromFileHeader(string RootPath, string CompletePath, string FileName, bool isBlock)
        {
            try
            {
                FileName = "\\" + FileName;
                string fileNamePath = CompletePath + FileName;
                if (File.Exists(fileNamePath))
                {
                    XmlDocument xDoc = loadXmlFile(fileNamePath);
                    XmlElement root = xDoc.DocumentElement;
                    bool realFacade = false;
                    if (root.Name == "FP_FACADE")
                        realFacade = true;

                    XmlNode node = null;
                    string xpath = "//picture";

                    if (realFacade)
                        xpath = "//FP_FACADE" + xpath;
                    else
                        xpath = "//FP_TREE" + xpath;

                    node = xDoc.DocumentElement.SelectSingleNode(xpath);
                    if (node != null)
                        return node.InnerText;
                }
            }
            catch (Exception ex)
            {
               LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - getPreviewImageStringFromFileHeader EXCEPTION - " + ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Example: root "C:\Str", CompletePath "C:\Str\Grp", "a.str". The recent list gets
        /// "\Grp\a.str", because the root is removed without a separator. The use counter gets
        /// "Grp\a.str", because root + "\" is removed. When CompletePath equals the root, both get
        /// "\a.str".
        /// </summary>
        public void UpdateRecentAndUsesNumber(string StrBlkSourcePath, string CompletePath, string FileName, bool IsBlock)
        {
            try
            {
                int ind = CompletePath.IndexOf(StrBlkSourcePath);
                string CompleteRelPath = ind < 0 ? CompletePath : CompletePath.Remove(ind, StrBlkSourcePath.Length); 

                UpdateRecentFilesInIniFile(CompleteRelPath + "\\" + FileName, IsBlock);

                if (CompletePath != StrBlkSourcePath)
                {
                    string rootPath = StrBlkSourcePath + "\\";
                    ind = CompletePath.IndexOf(rootPath);
                    CompleteRelPath = ind < 0 ? CompletePath : CompletePath.Remove(ind, rootPath.Length);
                }
                UpdateUsesNumber(CompleteRelPath + "\\" + FileName, IsBlock, StrBlkSourcePath);
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - UpdateRecentAndUsesNumber EXCEPTION - " + e.Message + " - FileName:" + FileName);
            }

        }

        /// <summary>
        /// Keeps an ordered recent list in the SYSTEM section, under slots
        /// RECENT_STR_PATHANDFILE1..N or RECENT_BLK_PATHANDFILE1..N. NewFile goes to slot 1, the
        /// others shift down and the unused slots are blanked. Example: [a,b,c] and opening b gives
        /// [b,a,c].
        /// </summary>
        public void UpdateRecentFilesInIniFile(string NewFile, bool IsBlock)
        {
            try
            {
                int MaxRecentElements = FPProIni.System.Recent_MaxNumElements;
                // A zero or negative configured size falls back to 10 slots.
                if (MaxRecentElements <= 0)
                    MaxRecentElements = 10;
                List<string> oldRecentFiles = new List<string>();

                string Section = "RECENT_STR_PATHANDFILE";
                if (IsBlock)
                    Section = "RECENT_BLK_PATHANDFILE";

                for (int i = 1; i <= MaxRecentElements; i++)
                    oldRecentFiles.Add(FPProIni.Instance.GetString("SYSTEM", Section + i));

                // List.Remove drops only the first match, so a file listed once is not written
                // twice.
                oldRecentFiles.Remove(NewFile);
                int itemNum = 1;
                FPProIni.Instance.SetString("SYSTEM", Section + itemNum, NewFile);
                if (oldRecentFiles.Count > 0)
                {
                    oldRecentFiles.RemoveAll(item => item == "");
                    // After the empty entries are removed, at most N-1 older entries follow the
                    // new one, so when the list is full the oldest drops off.
                    for (int i = 0; i < oldRecentFiles.Count && i < MaxRecentElements - 1; i++)
                    {
                        if (oldRecentFiles[i] != "")
                        {
                            itemNum++;
                            FPProIni.Instance.SetString("SYSTEM", Section + itemNum, oldRecentFiles[i]);
                        }
                    }
                    // Blanks every slot after the last one written. With N=10 and itemNum 4, the
                    // loop writes "" to slots 5 through 10 and stops when itemNum reaches 10.
                    int varToCheck = MaxRecentElements - itemNum;
                    while (varToCheck > 0)
                    {
                        itemNum++;
                        varToCheck = MaxRecentElements - itemNum;
                        FPProIni.Instance.SetString("SYSTEM", Section + itemNum, "");
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - UpdateRecentFilesInIniFile EXCEPTION - " + ex.Message + " - FileName:" + NewFile);
            }
        }

        /// <summary>
        /// Adds one to the stored use count for the relative key, creating the row first if the
        /// count query returns -1.
        /// </summary>
        public void UpdateUsesNumber(string FileNameAndRelPath, bool IsBlock, string rootPath)
        {
            try
            {
                long UsesNumber = QueryHandler.dalGetStrBlkUsesNumber(FileNameAndRelPath, IsBlock);
                if (UsesNumber == -1)  //Il file non e' ancora presente in database, lo aggiungo
                {
                    // GetDirectoryName("\a.str") is "\", which becomes "", so
                    // DB_SaveDescrAndUniqueName rebuilds "\a.str". "Grp\a.str" gives "Grp" and
                    // rebuilds "Grp\a.str". The new row has an empty unique name, description and
                    // code. Its str or block table follows the extension, not IsBlock.
                    string fileName = Path.GetFileName(FileNameAndRelPath);
                    string descr = Path.GetDirectoryName(FileNameAndRelPath);
                    if (descr == "\\")
                        descr = "";
                    string fileExtension = Path.GetExtension(FileNameAndRelPath);
                    DB_SaveDescrAndUniqueName(rootPath, descr, fileName, "",
                        "", "", fileExtension);
                    // If the row still cannot be read, the count stays -1, so 0 is written.
                    UsesNumber = QueryHandler.dalGetStrBlkUsesNumber(FileNameAndRelPath, IsBlock);
                }
                QueryHandler.dalUpdStrBlkUsesNumber(FileNameAndRelPath, IsBlock, UsesNumber + 1);
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - UpdateUsesNumber EXCEPTION - " + ex.Message + " - FileNameAndRelPath:" + FileNameAndRelPath);
            }

        }

        /// <summary>
        /// Passes straight through to QueryHandler.
        /// </summary>
        public List<string> getStrBlkMostCommon(bool IsBlock, int MaxNumElements, string RootPath, bool CheckExistence)
        {
            return QueryHandler.dalGetStrBlkMostCommon(IsBlock, MaxNumElements, RootPath, CheckExistence);
        }

        public List<string> getStrBlkFavoritesList(string RelativePath, bool IsBlock, string rootPath, bool checkExistence)
        {
            return QueryHandler.dalGetStrBlkFavoriteList(RelativePath, IsBlock, rootPath, checkExistence);
        }

        /// <summary>
        /// The arguments reach QueryHandler in the order IsBlock, checkExistence, rootPath.
        /// </summary>
        public List<string> getStrBlkFavoritesList(bool IsBlock, string rootPath, bool checkExistence)
        {
            return QueryHandler.dalGetStrBlkFavoriteList(IsBlock, checkExistence, rootPath);
        }

        /// <summary>
        /// Flips the favorite flag of one file and returns the result of the update. The out
        /// parameter holds the new flag, or -1 if no row could be read or created.
        /// </summary>
        public bool setStrBlkFavorite(string RootPath, string CompletePath, string FileName, bool IsBlock, out int favoriteFlag)
        {
            bool FavoriteUpdated = false;
            favoriteFlag = -1;
            try
            {
                // Relative key: "\a.str" when CompletePath equals RootPath; otherwise root + "\"
                // is removed, so "C:\Str\Grp" gives "Grp\a.str".
                string CompleteRelPath = "";
                //mi ricavo il percorso relativo del file da inserire nel database
                
                if (CompletePath != RootPath)
                {
                    string rootPath = RootPath + "\\";
                    int ind = CompletePath.IndexOf(rootPath);
                    CompleteRelPath = ind < 0 ? CompletePath : CompletePath.Remove(ind, rootPath.Length);
                }

                CompleteRelPath = CompleteRelPath + "\\" + FileName;
                favoriteFlag = QueryHandler.dalGetStrBlkFavoriteFromFilename(CompleteRelPath, RootPath, IsBlock, true);
                
                // A row that is not found is inserted with empty fields, then read again.
                if (favoriteFlag == -1) //se non ci sono risultati vuol dire che vado nella sezione dove c'e' la maggioranza dei profili e li devo inserire
                {
                    string descr = Path.GetDirectoryName(CompleteRelPath);
                    if (descr == "\\")
                        descr = "";
                    string fileExtension = Path.GetExtension(CompleteRelPath);                    
                    DB_SaveDescrAndUniqueName(RootPath, descr, FileName, "",
                        "", "", fileExtension);
                    favoriteFlag = QueryHandler.dalGetStrBlkFavoriteFromFilename(CompleteRelPath, RootPath, IsBlock, true);
                }
                
                //ad ora get ritorna il valore in uses_number, il valore corrente lo devo invertire
                if (favoriteFlag == 0)
                    favoriteFlag = 1;
                else if (favoriteFlag == 1)
                    favoriteFlag = 0;

                // Only 0 and 1 are flipped. A -1 from a row that is still missing skips the update
                // and returns false, and any other non-negative value is written unchanged.
                if (favoriteFlag >= 0)
                {
                    //ora metto il valore corretto
                    FavoriteUpdated = QueryHandler.dalUpdFavoriteStrBlk(CompleteRelPath, IsBlock, favoriteFlag);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - setStrBlkFavorite EXCEPTION - " + ex.Message + " - FileName:" + FileName);
            }
            return FavoriteUpdated;
        }

        /// <summary>
        /// Joins CompletePath and FileName with no separator in between, so any separator must
        /// already be part of CompletePath. A missing row is inserted and read again. Returns true
        /// only for a flag of 1, and false on any other value or on a logged exception.
        /// </summary>
        public bool getStrBlkFavoriteFromFilename(string RootPath, string CompletePath, string FileName, bool IsBlock)
        {
            // 1 == presente, false mancante
            try
            {
                string CompleteRelPath = "";
                CompleteRelPath = CompletePath + FileName;
                int retvalue = QueryHandler.dalGetStrBlkFavoriteFromFilename(CompleteRelPath, RootPath, IsBlock, false);
                if (retvalue == -1)
                {
                    string descr = Path.GetDirectoryName(CompleteRelPath);
                    if (descr == "\\")
                        descr = "";
                    string fileExtension = Path.GetExtension(CompleteRelPath);
                    DB_SaveDescrAndUniqueName(RootPath, descr, FileName, "",
                        "", "", fileExtension);
                    retvalue = QueryHandler.dalGetStrBlkFavoriteFromFilename(CompleteRelPath, RootPath, IsBlock, false);
                }
                if (retvalue == 1)
                    return true;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - getStrBlkFavoriteFromFilename EXCEPTION - " + ex.Message + " - FileName:" + FileName);
            }
            return false;
        }

        //Struttura per caricare un insieme di strutture
        public FileHeaderClass GetSelectedStructureFileNameFromFileName(ObservableCollection<FileHeaderClass> FileNames, string fileName)
        {
            // Returns null for a null collection or when no header matches. Both comparisons are
            // case-sensitive.
            if (FileNames == null)
                return null;

            FileHeaderClass firstMatch = null;
            foreach (FileHeaderClass headerFile in FileNames)
            {
                string fileNameNoExt = System.IO.Path.GetFileNameWithoutExtension(headerFile.FH_FileName);
                // This is a prefix match on the name without its extension, so "AB" also matches
                // "ABC.str". A file named exactly "AB" wins; otherwise the first header in
                // collection order does.
                if (fileNameNoExt == fileName)
                    return headerFile;
                if (firstMatch == null && fileNameNoExt.StartsWith(fileName))
                    firstMatch = headerFile;
            }

            return firstMatch;
        }

        //Path dell'ultimo elemento ( blocco o profilo ) visualizzato nella finestra di load save
        public void SaveLastSelectedBranch(string _LastUsedLoadSavePath, bool IsBlockDirRequired)
        {
            // Stores the last folder shown, under the block key or the str key as chosen by the
            // flag; an exception is logged and the value is not stored.
            try
            {
                if (IsBlockDirRequired)
                    FPProIni.System.LastUsedBLKLoadSavePath = _LastUsedLoadSavePath;
                else
                    FPProIni.System.LastUsedSTRLoadSavePath = _LastUsedLoadSavePath;
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - SaveLastSelectedBranch EXCEPTION - " + e.Message + " - Path:" + _LastUsedLoadSavePath);
            }
        }

        public string GetLastSelectedBranch(bool IsBlockDirRequired)
        {
            string tmp = "";
            // Returns "" when reading the setting throws.
            try
            {
                if (IsBlockDirRequired)
                    tmp = FPProIni.System.LastUsedBLKLoadSavePath;
                else
                    tmp = FPProIni.System.LastUsedSTRLoadSavePath;
            }
            catch (Exception e)
            {
                LogManager.WriteLogException("NorreRex - FppLoadSave BOUtility - GetLastSelectedBranch EXCEPTION - " + e.Message);                
            }
            return tmp;
        }

        #endregion
    }
}
