/*
 * Reads and writes an XML settings file for report pages, with a CONFIG root that holds GENERAL,
 * OPTIONS and PAGE/SECTION nodes, whose COLUMN, TABLE and CELL_DRAW children keep each setting in
 * the Value attribute of a PROPERTY node. The path properties find each file by checking a
 * per-user AppData subfolder, then the Windows folder, then falling back to the bare file name.
 * CheckConfigFileCompatibility runs once per CFG_VERSION. It copies or merges the default file,
 * then lets CheckFileVersion apply the value changes and tag renames that LoadVersionChanges
 * parses into two static dictionaries. Nearly every other method reloads the file through CfgPath,
 * queries it by XPath, converts the Value strings and saves after edits. On any exception it shows
 * a message box and returns its default or partly filled result. ManageColumnVisibilityCUTL and
 * ManageColumnVisibilityGP also shift the positions of the other columns and adjust the table
 * counts when one column is shown or hidden.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraLor.FpReport.Utilities;
using C1.C1Preview;
using System.Xml.Linq;
using FppTranslator;

namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Stateless apart from the two migration dictionaries, so callers can use any accessor at any
    /// time. Each call reads the file from disk again, which means a change saved by one method is
    /// seen by the next without any cache to refresh.
    /// </summary>
    public static class ConfigRead
    {
        /// <summary>
        /// Maps a version number, stored as a string, to the raw "xpath|value" lines of that
        /// version's block in the change list. LoadVersionChanges fills it only with versions newer
        /// than the file's FileConfigVersion, and a repeated version key overwrites the earlier
        /// block. The map is never cleared, so it keeps its entries for the life of the process.
        /// </summary>
        static Dictionary<string, List<string>> _dictVersions = new Dictionary<string, List<string>>();
        /// <summary>
        /// Same keying as _dictVersions, but it holds only the lines that contain the rename
        /// marker. CheckFileVersion reads field 0 of each line as the XPath of the node to rename
        /// and field 2 as the new element name. A version appears here only if its block had at
        /// least one such line.
        /// </summary>
        static Dictionary<string, List<string>> _dictRenames = new Dictionary<string, List<string>>();
        /// <summary>
        /// Compared with the FileConfigVersion property in GENERAL to decide which change blocks
        /// apply. It also forms the marker file name ("ver" + 13 gives "ver13"), so raising it
        /// makes the first-run merge and migration run once more for every user.
        /// </summary>
        const int CFG_VERSION = 13; // Aumentare ad ogni modifica del tracciato del file fpreport.cfg

        /// <summary>
        /// Prefix of the marker file whose presence means the first-run work for the current
        /// CFG_VERSION has already been done.
        /// </summary>
        const string VER_FIRST = "ver";
        /// <summary>
        /// Plain-text change list read line by line by LoadVersionChanges, made of blocks that open
        /// with a begin_version line and close with an end_version line.
        /// </summary>
        const string VER_CHANGES_FILE = "config.ver";
        /// <summary>
        /// The block markers are matched with Contains, so they may sit anywhere in a line. The
        /// version number must be the second '|'-separated field of the begin line.
        /// </summary>
        const string TAG_BEGIN_VER = "begin_version";
        const string TAG_END_VER = "end_version";
        /// <summary>
        /// Any line inside a block that contains this text goes to the rename list instead of the
        /// value-change list.
        /// </summary>
        const string TAG_RENAME = "#rename";

        /// <summary>
        /// The live settings file name, resolved through CfgPath. CONFIG_BK_FILE is the backup that
        /// RestoreBackupFile copies over it.
        /// </summary>
        public const string CONFIG_FILE = "fpreport.cfg";
        public const string CONFIG_BK_FILE = "fpreport._cfg";
        /// <summary>
        /// The INI file name is also used as a search string: CheckConfigFileCompatibility strips
        /// it from FpProIniPath to get the folder for a fresh settings file.
        /// </summary>
        public const string FP_PRO_INI = "FP_PRO.INI";

        public const int CUT_OPT_TABLE_COL_COUNT = 9;
        public  const Int32 DEFAULT_ROW_HEIGHT = 5;
        public const Int32 DEFAULT_LINE_WIDTH = 1;

        /// <summary>
        /// The lookup order is the AppData DorraLor\FP_PRO folder, then the Windows folder, then
        /// the bare file name relative to the current directory. The other path properties below
        /// use the same order.
        /// </summary>
        private static string VerChangeFilePath
        {
            get
            {
                // With the separator '\' the format yields "<AppData>\DorraLor\FP_PRO\config.ver".
                // The same pattern, with a different file name, appears in every path property and
                // in the marker creation.
                string verChangeFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format("DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, VER_CHANGES_FILE));
                string cfgPath = string.Empty;
                if (File.Exists(verChangeFilePath))
                {
                    cfgPath = verChangeFilePath;
                }
                else
                {
                    verChangeFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), VER_CHANGES_FILE);
                    if (File.Exists(verChangeFilePath))
                    {
                        cfgPath = verChangeFilePath;
                    }
                    else
                    {
                        // A bare relative name is resolved against the process's current
                        // directory. When the file is not there either, File.ReadLines in
                        // LoadVersionChanges throws, and that exception is reported and treated as
                        // "no changes".
                        cfgPath = VER_CHANGES_FILE;
                    }
                }
                return cfgPath;
            }
        }
        /// <summary>
        /// Path of the marker file, for example "&lt;AppData&gt;\DorraLor\FP_PRO\ver13".
        /// CheckConfigFileCompatibility only tests whether it exists, and always creates it in the
        /// AppData folder rather than at whichever location this property picked.
        /// </summary>
        private static string VerFirstPath
        {
            get
            {
                string verFirstPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format("DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, VER_FIRST + CFG_VERSION));
                string cfgPath = string.Empty;
                if (File.Exists(verFirstPath))
                {
                    cfgPath = verFirstPath;
                }
                else
                {
                    verFirstPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), VER_FIRST + CFG_VERSION);
                    if (File.Exists(verFirstPath))
                    {
                        cfgPath = verFirstPath;
                    }
                    else
                    {
                        cfgPath = VER_FIRST + CFG_VERSION;
                    }
                }
                return cfgPath;
            }
        }

        /// <summary>
        /// Returns the FileConfigVersion value stored in the file. If the GENERAL node or the
        /// property is absent or not numeric, the inner catch returns 0, which makes every change
        /// block count as newer. If the file itself cannot be loaded, the outer catch shows an
        /// error and CFG_VERSION is returned, so LoadVersionChanges applies nothing.
        /// </summary>
        static int GetCfgVersion()
        {
            int cfgVersion = CFG_VERSION;
            try
            {

                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // seleziono il nodo padre
                string parentNode = string.Format("/CONFIG/GENERAL");
                XmlNode genNode = doc.DocumentElement.SelectSingleNode(parentNode);
                try
                {
                    // Every failure on this chain, including a null GENERAL node or a null
                    // property node, is an exception caught just below. Each of them therefore
                    // yields version 0 rather than an error box.
                    cfgVersion = Convert.ToInt32(genNode.SelectSingleNode("PROPERTY[@Name='FileConfigVersion']").Attributes["Value"].Value);
                }
                catch (Exception)
                {
                    cfgVersion = 0;
                }
            }
            catch (Exception ex)
            {
                ShowFirstRunError(ex, "GetCfgVersion");
            }

            return cfgVersion;
        }

        /// <summary>
        /// Copies into aDoc each element named tagXml that exists in bDoc but has no
        /// XElementComparer-equal counterpart in aDoc. The copy goes under the parent of the first
        /// aDoc element of the same name for which CheckNodeParentAttributes accepts the pair. An
        /// element with no such counterpart is skipped, and values already in aDoc are never
        /// overwritten.
        /// </summary>
        public static void CheckSingleTag(XDocument aDoc, XDocument bDoc, string tagXml)
        {
            // Except reads the whole second sequence into a set when enumeration starts, so
            // elements added to aDoc later in this call do not change which bDoc elements are
            // treated as new. Except also drops items that the comparer considers duplicates.
            IEnumerable<XElement> onlyExistingInB = bDoc.Descendants(tagXml).Except(aDoc.Descendants(tagXml), new XElementComparer());

            foreach (var item in onlyExistingInB)
            {
                foreach (XElement aElement in aDoc.Descendants(tagXml))
                {
                    XElementComparer comparer = new XElementComparer();
                    if (comparer.CheckNodeParentAttributes(aElement, item))
                    {
                        // The item still belongs to bDoc, and LINQ to XML adds a copy when the
                        // element already has a parent, so bDoc stays unchanged. The break right
                        // after the Add also stops enumerating aDoc.Descendants, which the Add has
                        // just altered.
                        aElement.Parent.Add(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The error box of the first-run work, apart from it so that the merge and migrations
        /// also run where WPF is missing.
        /// </summary>
        private static void ShowFirstRunError(Exception ex, string step)
        {
            // Formats the ERR_CFG_1 translation with the exception message, the step name and the
            // resolved settings path. The same pattern is repeated inline by most methods below.
            System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"), ex.Message, step, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
        }

        /// <summary>
        /// Runs the per-version first-run work. If the marker exists it does nothing. Otherwise,
        /// with no user settings file it copies the default, and with one it merges missing
        /// elements from the default, saves, and migrates values and tag names. The marker is
        /// written only when every step before it succeeded, because any exception jumps to the
        /// catch.
        /// </summary>
        public static void CheckConfigFileCompatibility()
        {

            // This is the default file shipped with the program, in the fpreport folder of the
            // start path as the page templates. It is the copy source for new users and the
            // reference for the merge.
            string cfgExePath = DorraLor.Core.FPPro.FPProIni.System.StartPath + "\\fpreport\\fpreport.cfg";

            try
            {
                // Once the marker exists for this CFG_VERSION, the copy, merge and migration are
                // all skipped on later starts.
                if (!File.Exists(VerFirstPath))
                {
                    if (!File.Exists(CfgPath))
                    {
                        // Derives the folder from the INI path by removing "FP_PRO.INI" from the
                        // string, so "...\FP_PRO\FP_PRO.INI" becomes "...\FP_PRO\fpreport.cfg". If
                        // the INI resolved to its bare name, the result is "fpreport.cfg" in the
                        // current directory. File.Copy throws if that target already exists.
                        string newCfgFile = FpProIniPath.Replace(FP_PRO_INI, "") + CONFIG_FILE;
                        File.Copy(cfgExePath, newCfgFile);
                    }
                    else
                    {
                        // aDoc is the user's file and bDoc the default. Only elements absent from
                        // the user's file are added, so the user's edited values survive the
                        // merge.
                        XDocument aDoc = XDocument.Load(CfgPath);
                        XDocument bDoc = XDocument.Load(cfgExePath);

                        // Controllo le tag
                        CheckSingleTag(aDoc, bDoc, "PAGE");
                        // The order runs from coarse to fine. A PAGE missing from the user file is
                        // added whole with its subtree, so the later SECTION, COLUMN and PROPERTY
                        // passes then find those children already present and do not add them
                        // twice.
                        CheckSingleTag(aDoc, bDoc, "SECTION");
                        CheckSingleTag(aDoc, bDoc, "COLUMN");
                        CheckSingleTag(aDoc, bDoc, "PROPERTY");

                        // The merge must be saved before CheckFileVersion, because that method
                        // reloads the file from disk with XmlDocument and would otherwise miss the
                        // added elements.
                        aDoc.Save(CfgPath);

                        CheckFileVersion();

                    }

                    // The marker is created in the AppData folder even when the settings file was
                    // found elsewhere. File.Create throws if that folder does not exist, which the
                    // catch reports, and the first-run work then repeats on the next start.
                    File.Create(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format("DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, VER_FIRST + CFG_VERSION)));
                }
            }
            catch (Exception ex)
            {
                // Any failure in the copy, load, merge or save leaves the marker uncreated, so the
                // whole first-run step runs again next time.
                ShowFirstRunError(ex, "IsConfigFileCompatible");
            }

        }

        /// <summary>
        /// Applies the parsed migration to the file in two passes: first every value change, then
        /// every rename. It saves once at the end, so an exception in either pass leaves the file
        /// on disk exactly as the merge left it.
        /// </summary>
        private static void CheckFileVersion()
        {
            try
            {
                // False when the file's version is not older than CFG_VERSION or no newer block
                // was found. In that case the file is not even loaded.
                if (LoadVersionChanges())
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(CfgPath);


                    foreach (string verNum in _dictVersions.Keys)
                    {
                        foreach (string change in _dictVersions[verNum])
                        {
                            // A line such as "/CONFIG/GENERAL/PROPERTY[@Name='LogLevel']|2" sets
                            // that node's Value attribute to "2". A line without '|' throws
                            // IndexOutOfRangeException here, which aborts the migration before the
                            // save.
                            string[] tagAndValue = change.Split('|');
                            string parentNode = tagAndValue[0];
                            string newValue = tagAndValue[1];
                            // The XPath is evaluated from DocumentElement, so both absolute paths
                            // and paths relative to CONFIG work. The node must exist and already
                            // carry a Value attribute, because a null at either point throws and
                            // cancels all changes.
                            doc.DocumentElement.SelectSingleNode(parentNode).Attributes["Value"].Value = newValue;
                        }
                    }

                    // Renames run after all value changes. Value-change lines must therefore use
                    // the old tag names even when a rename of the same node appears in the same or
                    // an earlier version.
                    foreach (string verNum in _dictRenames.Keys)
                    {
                        foreach (string change in _dictRenames[verNum])
                        {
                            string[] tagAndValue = change.Split('|');
                            string parentNode = tagAndValue[0];
                            // Only fields 0 (the XPath of the node to rename) and 2 (the new
                            // element name) are read. The field between them is not used, so each
                            // rename line needs at least three '|'-separated parts.
                            string newTag = tagAndValue[2];
                            XmlNode oldNode = doc.DocumentElement.SelectSingleNode(parentNode);
                            XmlNode parentOld = oldNode.ParentNode;

                            // Clone old node and attributes
                            XmlNode newNode = doc.CreateElement(newTag);
                            // Copying InnerXml re-parses the old children as markup, so the whole
                            // subtree moves to the new element. The old element's own attributes
                            // are copied separately below.
                            newNode.InnerXml = oldNode.InnerXml;
                            foreach (XmlAttribute attr in oldNode.Attributes)
                            {
                                // Each attribute belongs to exactly one element, so a clone is
                                // appended. Appending the original would take it off oldNode while
                                // its attribute collection is being enumerated.
                                XmlAttribute clone = (XmlAttribute)attr.Clone();
                                newNode.Attributes.Append(clone);
                            }

                            // Inserting before the old node and only then removing it keeps the
                            // renamed element at the same position among its siblings.
                            parentOld.InsertBefore(newNode, oldNode);
                            parentOld.RemoveChild(oldNode); 
                        }
                    }

                    doc.Save(CfgPath);
                }
            }
            catch (Exception ex)
            {
                ShowFirstRunError(ex, "CheckFileVersion");
            }
        }

        /// <summary>
        /// Parses the change list into _dictVersions and _dictRenames, keeping only blocks whose
        /// version is greater than the file's version. It returns true when at least one block was
        /// stored. The value is returned even after an exception, so blocks stored before a failing
        /// line are still applied.
        /// </summary>
        private static bool LoadVersionChanges()
        {
            bool retVal = false;
            try
            {
                int cfgVersion = GetCfgVersion();

                List<string> tmpChanges = new List<string>();
                List<string> tmpRenames = new List<string>();

                // Example: with a file version of 11 and a CFG_VERSION of 13 the list is read.
                // With a file version of 13 or above the loop is skipped and false is returned.
                if (CFG_VERSION > cfgVersion)
                {
                    int newVersion = 0;

                    // Missing file, unreadable lines or a non-numeric version after begin_version
                    // all throw into the catch below, which shows the "LoadVersionChanges" error.
                    foreach (string item in File.ReadLines(VerChangeFilePath))
                    {
                        if (item.Contains(TAG_BEGIN_VER))
                        {
                            newVersion = Convert.ToInt32(item.Split('|')[1]);
                            // Clearing here also drops any lines that appeared before this block's
                            // begin marker, so text outside blocks is ignored. Pending renames are
                            // cleared at end_version instead.
                            tmpChanges.Clear();
                        }
                        else if (item.Contains(TAG_END_VER))
                        {
                            string[] tmp = item.Split('|');
                            // A copy is stored because tmpChanges is reused and cleared for the
                            // next block. Storing the list itself would let later blocks empty it.
                            List<string> changes = new List<string>(tmpChanges);

                            // Example: with a file version of 11 and blocks 10, 12 and 13, only 12
                            // and 13 are stored. Block 10 is still parsed but discarded.
                            if (newVersion > cfgVersion)
                            {
                                _dictVersions[newVersion.ToString()] = changes;
                                retVal = true;
                            }

                            // The rename list is stored only when the block had at least one
                            // rename line. _dictRenames can therefore lack version keys that
                            // _dictVersions has.
                            if (tmpRenames.Count > 0)
                            {
                                List<string> renames = new List<string>(tmpRenames);

                                if (newVersion > cfgVersion)
                                {
                                    _dictRenames[newVersion.ToString()] = renames;
                                    retVal = true;
                                }
    
                            }

                            // Cleared after every end marker, whether or not the block was stored,
                            // so renames never leak into the next block.
                            tmpRenames.Clear();

                        }
                        else
                        {
                            if (item.Contains(TAG_RENAME))
                            {
                                tmpRenames.Add(item);
                            }
                            else
                            {
                                // Every other line between the markers, blank ones included,
                                // counts as a value change. Each must therefore be a well-formed
                                // "xpath|value" pair for CheckFileVersion to succeed.
                                tmpChanges.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowFirstRunError(ex, "LoadVersionChanges");
            }

            return retVal;
        }

        /// <summary>
        /// Uses the same three-step lookup for the INI file. CheckConfigFileCompatibility uses it
        /// only to decide where a fresh settings file is written.
        /// </summary>
        public static string FpProIniPath
        {
            get 
            {
                string fpProPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format("DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, FP_PRO_INI));
                string cfgPath = string.Empty;
                if (File.Exists(fpProPath))
                {
                    cfgPath = fpProPath;
                }
                else
                {
                    fpProPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), FP_PRO_INI);
                    if (File.Exists(fpProPath))
                    {
                        cfgPath = fpProPath;
                    }
                    else
                    {
                        cfgPath = FP_PRO_INI;
                    }
                }
                return cfgPath;
            }
        }

        /// <summary>
        /// Recomputed with File.Exists checks on every access, and every method below reads it at
        /// least once per call. Because the AppData location is tested first, a copy there wins
        /// over one in the Windows folder.
        /// </summary>
        public static string CfgPath
        {
            get
            {
                string fpProCfg = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format("DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, CONFIG_FILE));
                string cfgPath = string.Empty;
                if (File.Exists(fpProCfg))
                {
                    cfgPath = fpProCfg;
                }
                else
                {
                    fpProCfg = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), CONFIG_FILE);
                    if (File.Exists(fpProCfg))
                    {
                        cfgPath = fpProCfg;
                    }
                    else
                    {
                        cfgPath = CONFIG_FILE;
                    }
                }
                return cfgPath;
            }
        }

        /// <summary>
        /// Resolved independently of CfgPath, so the backup can come from a different folder than
        /// the live file it replaces.
        /// </summary>
        public static string CfgPathBackup
        {
            get
            {
                string fpProCfg = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format("DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, CONFIG_BK_FILE));
                string cfgPath = string.Empty;
                if (File.Exists(fpProCfg))
                {
                    cfgPath = fpProCfg;
                }
                else
                {
                    fpProCfg = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), CONFIG_BK_FILE);
                    if (File.Exists(fpProCfg))
                    {
                        cfgPath = fpProCfg;
                    }
                    else
                    {
                        cfgPath = CONFIG_BK_FILE;
                    }
                }
                return cfgPath;

            }
        }

        /// <summary>
        /// Returns a loaded document, or after an error box an empty XmlDocument whose
        /// DocumentElement is null. Callers that query it must allow for that case.
        /// </summary>
        public static XmlDocument LoadCfgFile()
        {
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.Load(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"),ex.Message, "LoadCfgFile", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return doc;
        }

        public static void RestoreBackupFile()
        {
            try
            {
                // The path is taken once before the delete. Reading CfgPath again after the file
                // is gone could resolve to the Windows-folder copy or the bare name instead.
                string cfgPath = CfgPath;
                if (File.Exists(cfgPath))
                {
                    // The existing file is deleted first because File.Copy without the overwrite
                    // flag throws when the target exists. If the copy then fails, no settings file
                    // is left at that path.
                    File.Delete(cfgPath);
                }
                File.Copy(CfgPathBackup, cfgPath);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"),ex.Message, "RestoreBackupFile", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Passes the tag text straight to the translator lookup and returns its result unchanged.
        /// </summary>
        public static string TranslateTagName(string strtag)
        {
            return (FppTranslatorMsg.GetValue(strtag));
        }

        /// <summary>
        /// Searches the nodes selected by strPath for the first one whose Name attribute equals
        /// propertyName, and parses its Value as a boolean. propValue is reset to false first, so
        /// it is false whenever the method returns false, including on a parse error.
        /// </summary>
        public static bool IsPropertyAvailable(string strPath, string propertyName, ref bool propValue)
        {
            bool propExists = false;
            propValue = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                foreach (XmlNode tableNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    // A selected node without a Name attribute throws here, which ends the search
                    // with an error box even if a matching node follows it.
                    if (tableNode.Attributes["Name"].Value == propertyName)
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any letter case, with
                        // surrounding spaces. Any other text throws, leaving propExists false.
                        propValue = Convert.ToBoolean(tableNode.Attributes["Value"].Value);
                        propExists = true;
                        break;
                    }
                }
            }

            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"),ex.Message, "IsPropertyAvailable", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return propExists;
        }

        /// <summary>
        /// Integer variant of the lookup above. propValue is reset to 0, and a Value that is not a
        /// valid Int32 ends in the error box with a false result.
        /// </summary>
        public static bool IsPropertyAvailable(string strPath, string propertyName, ref int propValue)
        {
            bool propExists = false;
            propValue = 0;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                foreach (XmlNode tableNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    if (tableNode.Attributes["Name"].Value == propertyName)
                    {
                        propValue = Convert.ToInt32(tableNode.Attributes["Value"].Value);
                        propExists = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"),ex.Message, "IsPropertyAvailable", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return propExists;
        }

        /// <summary>
        /// Builds one cell per COLUMN of the given page and section from eight PROPERTY children,
        /// all of which must exist. With searchAll false it keeps only visible cells. If any column
        /// fails, the cells built before it are returned together with an error box.
        /// </summary>
        public static List<CellDetailRP> ReadCellDataRP(string page, string section, bool searchAll = false)
        {

            List<CellDetailRP> listCells = new List<CellDetailRP>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                foreach (XmlNode columnNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    CellDetailRP cell = new CellDetailRP();
                    cell.title = columnNode.Attributes["Name"].Value;
                    cell.isVisible = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    cell.col = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);
                    cell.row = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value);
                    cell.spanCol = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='SpanCol']").Attributes["Value"].Value);
                    cell.isBackColoGrey = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsBackColoGrey']").Attributes["Value"].Value);
                    cell.hideLabel = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='HideLabel']").Attributes["Value"].Value);
                    cell.colWidth = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='ColWidth']").Attributes["Value"].Value);
                    // Enum.Parse is case-sensitive and also accepts a numeric string. An undefined
                    // name throws and stops the loop at this column.
                    cell.alignHorz = (AlignHorzEnum)Enum.Parse(typeof(AlignHorzEnum), columnNode.SelectSingleNode("PROPERTY[@Name='AlignHorz']").Attributes["Value"].Value);

                    if (!searchAll)
                    {
                        if (cell.isVisible)
                        {
                            listCells.Add(cell);
                        }

                    }
                    else
                    {
                        listCells.Add(cell);
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadCellDataRP", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return listCells;
        }

        /// <summary>
        /// Reads a single column of the page's RENDERPROFILE section. If the column or a property
        /// is not found, the returned cell keeps whatever fields were set before the failure, with
        /// defaults for the rest.
        /// </summary>
        public static CellDetailRP GetColDataRP(string page, string column)
        {

            CellDetailRP cell = new CellDetailRP();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN[@Name='{2}']", page, "RENDERPROFILE", column);
                XmlNode columnNode = doc.DocumentElement.SelectSingleNode(strPath);

                cell.title = columnNode.Attributes["Name"].Value;
                cell.isVisible = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                cell.col = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);
                cell.row = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value);
                cell.spanCol = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='SpanCol']").Attributes["Value"].Value);
                cell.isBackColoGrey = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsBackColoGrey']").Attributes["Value"].Value);
                cell.hideLabel = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='HideLabel']").Attributes["Value"].Value);
                cell.colWidth = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='ColWidth']").Attributes["Value"].Value);
                cell.alignHorz = (AlignHorzEnum)Enum.Parse(typeof(AlignHorzEnum), columnNode.SelectSingleNode("PROPERTY[@Name='AlignHorz']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "GetColDataRP", page, column, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return cell;
        }

        /// <summary>
        /// Writes back every field read by GetColDataRP except title and alignHorz. All seven
        /// PROPERTY nodes must already exist. Nothing is saved if any of them is missing.
        /// </summary>
        public static void SetColDataRP(CellDetailRP value, string page, string column)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN[@Name='{2}']", page, "RENDERPROFILE", column);
                XmlNode columnNode = doc.DocumentElement.SelectSingleNode(strPath);

                // bool.ToString() gives "True" or "False". Lowercasing keeps the stored form
                // "true" or "false", matching what the other writers in this class store.
                columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value = value.isVisible.ToString().ToLower();
                columnNode.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value = value.col.ToString();
                columnNode.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value = value.row.ToString();
                columnNode.SelectSingleNode("PROPERTY[@Name='SpanCol']").Attributes["Value"].Value = value.spanCol.ToString();
                columnNode.SelectSingleNode("PROPERTY[@Name='HideLabel']").Attributes["Value"].Value = value.hideLabel.ToString().ToLower();
                columnNode.SelectSingleNode("PROPERTY[@Name='IsBackColoGrey']").Attributes["Value"].Value = value.isBackColoGrey.ToString().ToLower();
                columnNode.SelectSingleNode("PROPERTY[@Name='ColWidth']").Attributes["Value"].Value = value.colWidth.ToString();

                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "SetColDataRP", page, column, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Sets IsVisible to "false" on each named RENDERPROFILE column without shifting the
        /// others. The single save comes after the loop, so one unknown name leaves the whole file
        /// unchanged, while an empty list rewrites it as it was.
        /// </summary>
        public static void HideColumnsRP(List<string> listCols, string page)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                foreach (string col in listCols)
                {
                    string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN[@Name='{2}']", page, "RENDERPROFILE", col);
                    XmlNode columnNode = doc.DocumentElement.SelectSingleNode(strPath);
                    columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value = "false";
                }

                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "HideColumnsRP", page, "", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Lists, once each and in document order, the names of pages that have a direct child
        /// whose Name is RENDERPROFILE. Any element name counts, as long as its Name attribute
        /// matches.
        /// </summary>
        public static List<string> GetPagesWithProfile()
        {

            List<string> pages = new List<string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello i nomi delle pagine che hanno un profilo sezione
                string strPath = string.Format("/CONFIG/PAGE");
                foreach (XmlNode page in doc.DocumentElement.SelectNodes(strPath))
                {
                    foreach (XmlNode section in page.ChildNodes)
                    {
                        // Child nodes such as comments or text have no attribute collection, and
                        // elements may lack a Name attribute. Both throw here, and the empty catch
                        // skips them instead of aborting the scan.
                        try
                        {
                            if (section.Attributes["Name"].Value == "RENDERPROFILE")
                            {
                                pages.Add(page.Attributes["Name"].Value);
                                break;
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"), ex.Message, "GetPagesWithProfile", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"),System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return pages;
        }

        /// <summary>
        /// Reads the graphic cell size from CELL_DRAW and the table layout from TABLE in the same
        /// section. A failure in the CELL_DRAW part skips the whole TABLE part, leaving those
        /// fields at their defaults.
        /// </summary>
        public static TableDrawRP ReadTabDrawDataRP(string page, string section)
        {

            TableDrawRP tabData = new TableDrawRP();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cella grafica
                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/CELL_DRAW", page, section);
                XmlNode drawNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tabData.cellDrawDxfHeight = Convert.ToInt32(drawNode.SelectSingleNode("PROPERTY[@Name='dxfHeight']").Attributes["Value"].Value);
                tabData.cellDrawDxfWidth = Convert.ToInt32(drawNode.SelectSingleNode("PROPERTY[@Name='dxfWidth']").Attributes["Value"].Value);

                // Tabella
                strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tabData.tabColCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='ColCount']").Attributes["Value"].Value);
                tabData.tabRowCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowCount']").Attributes["Value"].Value);
                tabData.tabFstColWidth = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='FirstColwidth']").Attributes["Value"].Value);
                tabData.tabRowHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowHeight']").Attributes["Value"].Value);
                tabData.tabFontSize = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='FontSize']").Attributes["Value"].Value);
                tabData.tabShowBorder = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='ShowBorder']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadTabDrawDataRP", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return tabData;
        }

        /// <summary>
        /// Writes the same fields that ReadTabDrawDataRP reads, but always into the page's
        /// RENDERPROFILE section. Both nodes and all eight properties must exist, otherwise nothing
        /// is saved.
        /// </summary>
        public static void WriteTabDrawDataRP(TableDrawRP tabData, string page)
        {

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cella grafica
                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/CELL_DRAW", page, "RENDERPROFILE");
                XmlNode drawNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                drawNode.SelectSingleNode("PROPERTY[@Name='dxfHeight']").Attributes["Value"].Value = tabData.cellDrawDxfHeight.ToString();
                drawNode.SelectSingleNode("PROPERTY[@Name='dxfWidth']").Attributes["Value"].Value = tabData.cellDrawDxfWidth.ToString();

                // Tabella
                strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, "RENDERPROFILE");
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tableNode.SelectSingleNode("PROPERTY[@Name='ColCount']").Attributes["Value"].Value = tabData.tabColCount.ToString();
                tableNode.SelectSingleNode("PROPERTY[@Name='RowCount']").Attributes["Value"].Value = tabData.tabRowCount.ToString();
                tableNode.SelectSingleNode("PROPERTY[@Name='FirstColwidth']").Attributes["Value"].Value = tabData.tabFstColWidth.ToString();
                tableNode.SelectSingleNode("PROPERTY[@Name='RowHeight']").Attributes["Value"].Value = tabData.tabRowHeight.ToString();
                tableNode.SelectSingleNode("PROPERTY[@Name='FontSize']").Attributes["Value"].Value = tabData.tabFontSize.ToString();
                tableNode.SelectSingleNode("PROPERTY[@Name='ShowBorder']").Attributes["Value"].Value = tabData.tabShowBorder.ToString().ToLower();

                doc.Save(CfgPath);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "WriteTabDrawDataRP", page, "RENDERPROFILE", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Reads five TABLE properties into a TableDrawHeadBase. Unlike ReadTabDrawDataRP, it
        /// neither reads CELL_DRAW nor has a FontSize field.
        /// </summary>
        public static TableDrawHeadBase ReadTabDrawDataHB(string page, string section)
        {

            TableDrawHeadBase tabData = new TableDrawHeadBase();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Tabella
                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tabData.tabColCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='ColCount']").Attributes["Value"].Value);
                tabData.tabRowCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowCount']").Attributes["Value"].Value);
                tabData.tabFstColWidth = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='FirstColwidth']").Attributes["Value"].Value);
                tabData.tabRowHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowHeight']").Attributes["Value"].Value);
                tabData.tabShowBorder = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='ShowBorder']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadTabDrawDataHB", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return tabData;
        }

        /// <summary>
        /// Reads the nine TABLE properties used by TableDrawStSe. A missing or malformed property
        /// stops the reading at that field, and the later fields stay at their defaults.
        /// </summary>
        public static TableDrawStSe ReadTabDrawDataStSe(string page, string section)
        {

            TableDrawStSe tabData = new TableDrawStSe();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Tabella
                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tabData.tabColCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='ColCount']").Attributes["Value"].Value);
                tabData.tabRowCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowCount']").Attributes["Value"].Value);
                tabData.tabShowNote = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='ShowNote']").Attributes["Value"].Value);
                tabData.tabMaxNoteRows = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='MaxNoteRows']").Attributes["Value"].Value);
                tabData.tabRowHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowHeight']").Attributes["Value"].Value);
                tabData.tabShowBorder = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='ShowBorder']").Attributes["Value"].Value);
                tabData.tabFirstColwidth = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='FirstColwidth']").Attributes["Value"].Value);
                tabData.tabBarcodeRowW = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='BarcodeRowW']").Attributes["Value"].Value);
                tabData.tabNoteLabelW = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='NoteLabelW']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadTabDrawDataStSe", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return tabData;
        }

        /// <summary>
        /// Reads the table size together with the horizontal and vertical section counts from the
        /// TABLE node.
        /// </summary>
        public static TableDrawImgStSe ReadTabDrawImgDataStSe(string page, string section)
        {

            TableDrawImgStSe tabData = new TableDrawImgStSe();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Tabella
                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tabData.tabColCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='ColCount']").Attributes["Value"].Value);
                tabData.tabRowCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowCount']").Attributes["Value"].Value);
                tabData.tabHSectionsNum = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='HSectionsNum']").Attributes["Value"].Value);
                tabData.tabVSectionsNum = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='VSectionsNum']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadTabDrawImgDataStSe", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return tabData;
        }

        /// <summary>
        /// Returns only visible columns, each with its position, span and bold flag. A column
        /// failing to parse stops the loop, and the visible columns read before it are returned.
        /// </summary>
        public static List<ColumnDetailBase> ReadColDataCUTL(string page, string section)
        {
            List<ColumnDetailBase> listCols = new List<ColumnDetailBase>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                foreach (XmlNode columnNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    ColumnDetailBase col = new ColumnDetailBase();
                    col.title = columnNode.Attributes["Name"].Value;
                    col.isVisible = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    col.col = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);
                    col.spanCol = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='SpanCol']").Attributes["Value"].Value);
                    col.isBold = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsBold']").Attributes["Value"].Value);
                    
                    if (col.isVisible)
                    {

                        listCols.Add(col);
                    }

                   


                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadColDataCUTL", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return listCols;
        }

        /// <summary>
        /// Same scan as ReadColDataCUTL, but it reads only the title, visibility and bold flag, so
        /// the COLUMN nodes here need no Col or SpanCol properties.
        /// </summary>
        public static List<ColumnDetailBase_Horiz> ReadColDataCUTL_HORIZ(string page, string section)
        {
            List<ColumnDetailBase_Horiz> listCols = new List<ColumnDetailBase_Horiz>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                foreach (XmlNode columnNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    
                    ColumnDetailBase_Horiz col = new ColumnDetailBase_Horiz();
                    col.title = columnNode.Attributes["Name"].Value;
                    col.isVisible = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    col.isBold = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsBold']").Attributes["Value"].Value);

                    if (col.isVisible)
                    {
                        listCols.Add(col);
                    }

                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadColDataCUTL_HORIZ", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return listCols;
        }

        /// <summary>
        /// Lightest column reader: only the Name and IsVisible are needed, and only visible columns
        /// are returned.
        /// </summary>
        public static List<ColumnDetailCompItems> ReadColDataCompItems(string page, string section)
        {
            List<ColumnDetailCompItems> listCols = new List<ColumnDetailCompItems>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                foreach (XmlNode columnNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    ColumnDetailCompItems col = new ColumnDetailCompItems();
                    col.title = columnNode.Attributes["Name"].Value;
                    col.isVisible = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);

                    if (col.isVisible)
                    {
                        listCols.Add(col);
                    }

                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadColDataCompItems", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return listCols;
        }

        /// <summary>
        /// SelectSingleNode takes the first COLUMN in document order, so only that column of the
        /// section is read even if more exist.
        /// </summary>
        public static ColumnDetailBarGraph ReadColDataBarGraph(string page, string section)
        {
            ColumnDetailBarGraph col = new ColumnDetailBarGraph();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                XmlNode columnNode = doc.DocumentElement.SelectSingleNode(strPath);
                col.title = columnNode.Attributes["Name"].Value;
                col.isVisible = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                col.col = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);
                col.row = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value);
                col.spanCol = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='SpanCol']").Attributes["Value"].Value);
                col.spanRow = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='SpanRow']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadColDataBarGraph", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return col;
        }

        /// <summary>
        /// Updates only Col and Row of the section's first COLUMN. The span and visibility values
        /// in the argument are not written.
        /// </summary>
        public static void WriteColDataBarGraph(string page, string section, ColumnDetailBarGraph value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                XmlNode columnNode = doc.DocumentElement.SelectSingleNode(strPath);
                columnNode.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value = value.col.ToString();
                columnNode.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value = value.row.ToString();

                doc.Save(CfgPath);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "WriteColDataBarGraph", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Extended column reader that adds ColWidth to the CUTL fields. It returns visible columns
        /// only.
        /// </summary>
        public static List<ColumnDetailExtended> ReadColDataExt(string page, string section)
        {
            List<ColumnDetailExtended> listCols = new List<ColumnDetailExtended>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                foreach (XmlNode columnNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    ColumnDetailExtended col = new ColumnDetailExtended();
                    col.title = columnNode.Attributes["Name"].Value;
                    col.isVisible = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    col.col = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);
                    col.spanCol = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='SpanCol']").Attributes["Value"].Value);
                    col.isBold = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsBold']").Attributes["Value"].Value);
                    col.colWidth = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='ColWidth']").Attributes["Value"].Value);
                    if (col.isVisible)
                    {
                        listCols.Add(col);
                    }

                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadColDataFIT", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return listCols;
        }

        /// <summary>
        /// Reads the CUTL table options. ColIDCompact here is the same property that SetCompactID
        /// and GetCompactID write and read.
        /// </summary>
        public static TableDrawCUTL ReadTabDataCUTL(string page, string section)
        {
            TableDrawCUTL tabData = new TableDrawCUTL();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Tabella
                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tabData.tabColCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='ColCount']").Attributes["Value"].Value);
                tabData.tabRowHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowHeight']").Attributes["Value"].Value);
                tabData.tabColIdCompact = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='ColIDCompact']").Attributes["Value"].Value);
                tabData.tabShowGrid = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='ShowGrid']").Attributes["Value"].Value);
                tabData.tabAlternateColor = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='AlternateColor']").Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadTabDataCUTL", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return tabData;
        }

        /// <summary>
        /// Reads row-based columns: each has a Row property instead of Col and SpanCol. Only
        /// visible ones are returned.
        /// </summary>
        public static List<ColDetailOffSqGP> ReadColDataOffSqGP(string page, string section)
        {
            List<ColDetailOffSqGP> listCols = new List<ColDetailOffSqGP>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                foreach (XmlNode columnNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    ColDetailOffSqGP col = new ColDetailOffSqGP();
                    col.title = columnNode.Attributes["Name"].Value;
                    col.isVisible = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    col.row = Convert.ToInt32(columnNode.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value);
                    col.isBold = Convert.ToBoolean(columnNode.SelectSingleNode("PROPERTY[@Name='IsBold']").Attributes["Value"].Value);

                    if (col.isVisible)
                    {

                        listCols.Add(col);
                    }

              

                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadColDataOffSqGP", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return listCols;
        }

        /// <summary>
        /// Reads the TABLE options for the row-based layout, including RowCount, which
        /// ManageColumnVisibilityGP adjusts.
        /// </summary>
        public static TableDrawOffSqGP ReadTabDataOffSqGP(string page, string section)
        {
            TableDrawOffSqGP tabData = new TableDrawOffSqGP();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Tabella
                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tabData.tabColCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='ColCount']").Attributes["Value"].Value);
                tabData.tabRowHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowHeight']").Attributes["Value"].Value);
                tabData.tabRowCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowCount']").Attributes["Value"].Value);
                tabData.tabShowGrid = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='ShowGrid']").Attributes["Value"].Value);
                tabData.tabAlternateColor = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='AlternateColor']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadTabDataOffSqGP", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return tabData;
        }

        /// <summary>
        /// Minimal table reader that needs only ColCount and RowHeight.
        /// </summary>
        public static TableDrawBase ReadTabDataBase(string page, string section)
        {
            TableDrawBase tabData = new TableDrawBase();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Tabella
                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                tabData.tabColCount = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='ColCount']").Attributes["Value"].Value);
                tabData.tabRowHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowHeight']").Attributes["Value"].Value);


            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadTabDataBase", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return tabData;
        }

        /// <summary>
        /// Sets IsVisible on colName and moves every other column at or after its position by that
        /// column's span: forward when shown, back when hidden. It then moves ColCount by the same
        /// span. It does not compare against the old visibility, so it must be called only on an
        /// actual change, or the positions shift twice.
        /// </summary>
        public static void ManageColumnVisibilityCUTL(string page, string section, bool value, string colName, XmlDocument doc)
        {
            try
            {
                // Carico il file se non giò caricato
                if (doc == null)
                {
                    // With a caller's document, the edits are made in that document and then saved
                    // to CfgPath. With null, the file is loaded here, as the Enable and Ignore
                    // helpers below rely on.
                    doc = new XmlDocument();
                    doc.Load(CfgPath);
                }

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                XmlNodeList xNodeCol = doc.SelectNodes(strPath);

                // voglio sapere la column che cambia di stato, mi cerco la sua colonna e calcolo lo spazio occupato dagli spanCol
                int iCol = 0;
                int spanCol = 0;
                foreach (XmlNode col in xNodeCol)
                {
                    XmlNodeList child = col.ChildNodes;
                    // controllo che sia la colonna cercata
                    if (col.Attributes["Name"].Value == colName)
                    {
                        col.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value = value.ToString().ToLower();
                        // A column positioned by Row instead of Col is handled the same way, so
                        // this method also serves vertical layouts. A column without SpanCol has
                        // spanCol 0 and moves nothing.
                        if (col.SelectSingleNode("PROPERTY[@Name='Col']") != null)
                        {
                            iCol = Convert.ToInt32(col.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);
                        }
                        else if (col.SelectSingleNode("PROPERTY[@Name='Row']") != null)
                        {
                            iCol = Convert.ToInt32(col.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value);
                        }
                        
                        if (col.SelectSingleNode("PROPERTY[@Name='SpanCol']") != null)
                        {
                            spanCol = Convert.ToInt32(col.SelectSingleNode("PROPERTY[@Name='SpanCol']").Attributes["Value"].Value);
                        }
                        break; //trovata la colonna esco dal ciclo
                    }
                }

                foreach (XmlNode col in xNodeCol)
                {

                    int tmpCol = 0;

                    if(col.SelectSingleNode("PROPERTY[@Name='Col']") != null)
                    {
                       tmpCol =  Convert.ToInt32(col.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);
                    }
                    else if (col.SelectSingleNode("PROPERTY[@Name='Row']") != null)
                    {
                        tmpCol = Convert.ToInt32(col.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value);
                    }  

                    bool isCurrentVisible = Convert.ToBoolean(col.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    string name = col.Attributes["Name"].Value;
                    // Example: A at 1 (span 1), B at 2 (span 2), C at 4, ColCount 4. Hiding B
                    // gives iCol 2 and spanCol 2, so C moves to 2 and ColCount becomes 2, while A
                    // stays. Showing B again moves C back to 4. Others at exactly iCol also move,
                    // whether or not they are visible.
                    if (tmpCol >= iCol && name != colName)
                    {
                        if (value)
                        {
                            LogUtils.TraceCfgFileAction("PATH: " + strPath + " - NAME: " + name + " - COL: " + (tmpCol + spanCol).ToString());
                            if (col.SelectSingleNode("PROPERTY[@Name='Col']") != null)
                            {
                                col.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value = (tmpCol + spanCol).ToString();
                            }
                            else if (col.SelectSingleNode("PROPERTY[@Name='Row']") != null)
                            {
                                col.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value = (tmpCol + spanCol).ToString();
                            }
                        }
                        else
                        {
                            LogUtils.TraceCfgFileAction("PATH: " + strPath + " - NAME: " + name + " - COL: " + (tmpCol - spanCol).ToString());

                            if (col.SelectSingleNode("PROPERTY[@Name='Col']") != null)
                            {
                                col.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value = (tmpCol - spanCol).ToString();
                            }
                            else if (col.SelectSingleNode("PROPERTY[@Name='Row']") != null)
                            {
                                col.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value = (tmpCol - spanCol).ToString();
                            }
                        }
                    }
                }

                strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE/PROPERTY[@Name='ColCount']", page, section);
                XmlNode tableColNode = doc.SelectSingleNode(strPath);
                // A section without a ColCount property only has its column positions changed.
                if (tableColNode != null)
                {
                    int numCol = Convert.ToInt32(tableColNode.Attributes["Value"].Value);
                    if (value)
                    {
                        LogUtils.TraceCfgFileAction("PATH: " + strPath + " - COLNUM: " + (numCol + spanCol).ToString());
                        tableColNode.Attributes["Value"].Value = (numCol + spanCol).ToString();
                    }
                    else
                    {
                        LogUtils.TraceCfgFileAction("PATH: " + strPath + " - COLNUM: " + (numCol - spanCol).ToString());
                        tableColNode.Attributes["Value"].Value = (numCol - spanCol).ToString();
                    }
                }
                

                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ManageColumnVisibilityCUTL", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"),System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Row-based counterpart of ManageColumnVisibilityCUTL. It sets IsVisible on colName, moves
        /// the other visible columns at or after its row by exactly one row, and moves RowCount by
        /// one. Every column must have a Row property, and the TABLE must have RowCount, otherwise
        /// nothing is saved.
        /// </summary>
        public static void ManageColumnVisibilityGP(string page, string section, bool value, string colName, XmlDocument doc)
        {
            try
            {
                // Carico il file se non giò caricato
                if (doc == null)
                {
                    doc = new XmlDocument();
                    doc.Load(CfgPath);
                }

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                XmlNodeList xNodeCol = doc.SelectNodes(strPath);

                // voglio sapere la riga della column che cambia di stato
                int iCol = 0;
                foreach (XmlNode col in xNodeCol)
                {
                    XmlNodeList child = col.ChildNodes;
                    // controllo che sia la colonna cercata
                    if (col.Attributes["Name"].Value == colName)
                    {
                       
                        col.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value = value.ToString().ToLower();
                        // If colName is not found, iCol stays 0. Every visible column then moves
                        // by one row and RowCount still changes.
                        iCol = Convert.ToInt32(col.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value);
                        break; //trovata la colonna esco dal ciclo
                    }
                }

                foreach (XmlNode col in xNodeCol)
                {
                    int tmpRow = Convert.ToInt32(col.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value);
                    bool isCurrentVisible = Convert.ToBoolean(col.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    string name = col.Attributes["Name"].Value;
                    // Example: A, B and C at rows 1, 2 and 3, all visible, RowCount 3. Hiding B
                    // moves C to 2 and RowCount to 2. Showing B moves C (row 2 ≥ 2, visible) to 3.
                    // Hidden columns keep their rows.
                    if (tmpRow >= iCol && isCurrentVisible && name != colName)
                    {
                        if (value)
                        {
                            LogUtils.TraceCfgFileAction("PATH: " + strPath + " - NAME: " + name + " - ROW: " + (tmpRow + 1).ToString());
                            col.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value = (tmpRow + 1).ToString();
                        }
                        else
                        {
                            LogUtils.TraceCfgFileAction("PATH: " + strPath + " - NAME: " + name + " - ROW: " + (tmpRow - 1).ToString());
                            col.SelectSingleNode("PROPERTY[@Name='Row']").Attributes["Value"].Value = (tmpRow - 1).ToString();
                        }
                    }
                }

                strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE/PROPERTY[@Name='RowCount']", page, section);
                XmlNode tableRowNode = doc.SelectSingleNode(strPath);
                int numRow = Convert.ToInt32(tableRowNode.Attributes["Value"].Value);
                if (value)
                {
                    LogUtils.TraceCfgFileAction("PATH: " + strPath + " - ROWCOUNT: " + (numRow + 1).ToString());
                    tableRowNode.Attributes["Value"].Value = (numRow + 1).ToString();
                }
                else
                {
                    LogUtils.TraceCfgFileAction("PATH: " + strPath + " - ROWCOUNT: " + (numRow - 1).ToString());
                    tableRowNode.Attributes["Value"].Value = (numRow - 1).ToString();
                }

                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ManageColumnVisibilityCUTL", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Returns the IsVisible of the matching column, or false when there is none or on error.
        /// The loop does not stop at a match, so with duplicate names the last one decides.
        /// </summary>
        public static bool IsColumnVisibleCUTL(string page, string section, string colName)
        {
            bool retVal = false;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                // Cello le COLONNE
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);
                foreach (XmlNode node in doc.DocumentElement.SelectNodes(strPath))
                {
                    if (node.Attributes["Name"].Value == colName)
                    {
                        retVal = Convert.ToBoolean(node.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "IsColumnVisibleCUTL", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retVal;
        }

        /// <summary>
        /// Writes ColIDCompact as the literal "true" or "false", then logs and saves. The property
        /// must already exist in the section's TABLE.
        /// </summary>
        public static void SetCompactID(string page, string section, bool value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strPath);
                if (value)
                {
                    tableNode.SelectSingleNode("PROPERTY[@Name='ColIDCompact']").Attributes["Value"].Value = "true";
                }
                else
                {
                    tableNode.SelectSingleNode("PROPERTY[@Name='ColIDCompact']").Attributes["Value"].Value = "false";
                }

                LogUtils.TraceCfgFileAction("PATH: " + strPath + " - COLIDCOMPACT: " + value.ToString());
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "SetCompactID", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Same pattern for IgnoreItemLabel in the page's PAGEOPTIONS table, which ReadPageDrawOpt
        /// reads back.
        /// </summary>
        public static void SetIgnoreItemLabel(string page, bool value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, "PAGEOPTIONS");
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strPath);
                if (value)
                {
                    tableNode.SelectSingleNode("PROPERTY[@Name='IgnoreItemLabel']").Attributes["Value"].Value = "true";
                }
                else
                {
                    tableNode.SelectSingleNode("PROPERTY[@Name='IgnoreItemLabel']").Attributes["Value"].Value = "false";
                }

                LogUtils.TraceCfgFileAction("PATH: " + strPath + " - IGNOREITEMLABEL: " + value.ToString());
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "SetIgnoreItemLabel", page, "PAGEOPTIONS", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Writes the Checked attribute of the PAGE element itself. The attribute must already
        /// exist, because a missing one throws rather than being created.
        /// </summary>
        public static void SetCheckedPage(string page, bool value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']", page);
                XmlNode pageNode = doc.DocumentElement.SelectSingleNode(strPath);
                if (value)
                {
                    pageNode.Attributes["Checked"].Value = "true";
                }
                else
                {
                    pageNode.Attributes["Checked"].Value = "false";
                }

                LogUtils.TraceCfgFileAction("PATH: " + strPath + " - Checked: " + value.ToString());
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "SetCheckedPage", page, "PAGEOPTIONS", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Returns false when the page or its Checked attribute is absent, after showing the error
        /// box.
        /// </summary>
        public static bool GetCheckedPage(string page)
        {
            bool retVal = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']", page);
                XmlNode pageNode = doc.DocumentElement.SelectSingleNode(strPath);

                retVal = Convert.ToBoolean(pageNode.Attributes["Checked"].Value);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "GetCheckedPage", page, "", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retVal;
        }

        /// <summary>
        /// Reads back the flag that SetCompactID writes, with false on any failure.
        /// </summary>
        public static bool GetCompactID(string page, string section)
        {
            bool retVal = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strPath);

                retVal = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='ColIDCompact']").Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "GetCompactID", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retVal;
        }

        /// <summary>
        /// Reads AutoPreview from GENERAL. If the node is missing or unparsable, an error box is
        /// shown and false is returned.
        /// </summary>
        public static bool GetIsAutoPreview()
        {
            bool retVal = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string generalNodePath = string.Format("/CONFIG/GENERAL");
                XmlNode generalNode = doc.DocumentElement.SelectSingleNode(generalNodePath);

                retVal = Convert.ToBoolean(generalNode.SelectSingleNode("PROPERTY[@Name='AutoPreview']").Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"), ex.Message, "GetIsAutoPreview", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retVal;
        }

        public static int GetLogLevel()
        {
            // Level 1 is what callers get when the file cannot be read or LogLevel is missing or
            // not numeric.
            int retVal = 1;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string generalNodePath = string.Format("/CONFIG/GENERAL");
                XmlNode generalNode = doc.DocumentElement.SelectSingleNode(generalNodePath);

                retVal = Convert.ToInt32(generalNode.SelectSingleNode("PROPERTY[@Name='LogLevel']").Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"), ex.Message, "GetLogLevel", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retVal;
        }

        /// <summary>
        /// Writes AutoPreview in GENERAL as "true" or "false" and saves. The property node must
        /// already exist.
        /// </summary>
        public static void SetIsAutoPreview(bool value)
        {
            
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/GENERAL");
                XmlNode generalNode = doc.DocumentElement.SelectSingleNode(strPath);
                if (value)
                {
                    generalNode.SelectSingleNode("PROPERTY[@Name='AutoPreview']").Attributes["Value"].Value = "true";
                }
                else
                {
                    generalNode.SelectSingleNode("PROPERTY[@Name='AutoPreview']").Attributes["Value"].Value = "false";
                }

                LogUtils.TraceCfgFileAction("PATH: " + strPath + " - AUTOPREVIEW: " + value.ToString());
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"), ex.Message, "SetIsAutoPreview", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// The height equals one row more than RowCount times RowHeight. Example: RowCount 3 and
        /// RowHeight 5 give (3+1)*5 = 20. It returns 0 on any failure.
        /// </summary>
        public static int GetHeaderProfHeight(string page, string section)
        {
            int retVal = 0;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strPath);

                int rowHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowHeight']").Attributes["Value"].Value);

                retVal = (Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='RowCount']").Attributes["Value"].Value)+1) * rowHeight;

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "GetHeaderProfHeight", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retVal;
        }

        /// <summary>
        /// Applies a map of XPath keys to new Value strings on the caller's document, which must
        /// not be null. It writes the file once per key, through the save below or through
        /// ManageColumnVisibilityCUTL. An exception part way through leaves the earlier keys
        /// already saved and the later ones unapplied.
        /// </summary>
        public static void SaveConfigChanges(Dictionary<string, string> dictOptChanges, string page, string section, XmlDocument doc)
        {
            try
            {
                // esempio dictionary  
                // key  "PAGE[@Name='DRAWFIXED']/SECTION[@Name='RENDERPROFILE']/TABLE/PROPERTY[@Name='ColCount']"

                foreach (string key in dictOptChanges.Keys)
                {
                    // Keys are evaluated from DocumentElement, so relative paths as in the example
                    // above resolve under CONFIG. Each key must select an existing node that has a
                    // Value attribute.
                    doc.DocumentElement.SelectSingleNode(key).Attributes["Value"].Value = dictOptChanges[key];
                    string colName = GetColname(key);

                    LogUtils.TraceCfgFileAction("PAGE: " + page + " - SECTION: " + section + " - " + key + " VALUE: " + Convert.ToString(dictOptChanges[key]).ToString() + " - COL: " + colName);

               
                    // An IsVisible change on a named column also shifts the other columns through
                    // ManageColumnVisibilityCUTL, which sets the same value again. This is skipped
                    // for the RENDERCOMPACTEDITEMSLIST page and for sections whose names contain
                    // HEADERTABLE or RENDERPROFILE, where only the value is stored.
                    if (key.Contains("IsVisible") && !String.IsNullOrEmpty(colName) && page != "RENDERCOMPACTEDITEMSLIST" && !section.Contains("HEADERTABLE") && !section.Contains("RENDERPROFILE"))
                    {
                        ManageColumnVisibilityCUTL(page, section, Convert.ToBoolean(dictOptChanges[key]), colName, doc);
                    }
                    else
                    {
                        doc.Save(CfgPath);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"), ex.Message, "SaveConfigChanges", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

        }

        /// <summary>
        /// Collects the IsVisible, IsBold and IsBackColoGrey values among the nodes that strPath
        /// selects, ignoring every other name. A repeated name makes Dictionary.Add throw, which
        /// shows the error and returns the entries gathered so far.
        /// </summary>
        public static Dictionary<String, String> GetColProperties(String strPath)
        {
            Dictionary<String, String> retvalue = new Dictionary<String, String>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);
                foreach (XmlNode tableNode in doc.DocumentElement.SelectNodes(strPath))
                {
                    if (tableNode.Attributes["Name"].Value == "IsVisible")
                    {
                        retvalue.Add("IsVisible", tableNode.Attributes["Value"].Value);
                        continue;
                    }
                    if (tableNode.Attributes["Name"].Value == "IsBold")
                    {
                        retvalue.Add("IsBold", tableNode.Attributes["Value"].Value);
                        continue;
                    }

                    if (tableNode.Attributes["Name"].Value == "IsBackColoGrey")
                    {
                        retvalue.Add("IsBackColoGrey", tableNode.Attributes["Value"].Value);
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"), ex.Message, "GetColProperties", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"),System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retvalue;
        }

        public static String GetColname(String strPath)
        {
            String retvalue = String.Empty;
            try
            {
                
                foreach(string s in strPath.Split('/')){
                    if (s.Contains("COLUMN"))
                    {
                        int first = s.IndexOf("'");
                        int second = s.LastIndexOf("'");
                        // A segment with "COLUMN" but no quotes gives -1 for both indexes and a
                        // negative length. Substring then throws, and the caught error leaves the
                        // value from earlier segments, or empty.
                        retvalue = s.Substring(first+1, second-1 - first);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_1"), ex.Message, "GetColProperties", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retvalue;
        }

        /// <summary>
        /// Reads the page-wide font size, line width and item-label flag from the given section's
        /// TABLE node.
        /// </summary>
        public static DrawPageOptions ReadPageDrawOpt(string page, string section)
        {

            DrawPageOptions drawPageOpt = new DrawPageOptions();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                drawPageOpt.pageFontSize = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='PageFontSize']").Attributes["Value"].Value);
                drawPageOpt.pageLineDrawWidth = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='LineDrawWidth']").Attributes["Value"].Value);
                drawPageOpt.ignoreItemLabel = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='IgnoreItemLabel']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadPageDrawOpt", page, section, CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return drawPageOpt;
        }

        /// <summary>
        /// Reads HorizontalMode from the page's PAGEOPTIONS table, and returns false on any
        /// failure.
        /// </summary>
        public static bool GetCutHorizontalMode(string page)
        {
            bool retVal = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, "PAGEOPTIONS");
                XmlNode pageNode = doc.DocumentElement.SelectSingleNode(strPath);

                retVal = Convert.ToBoolean(pageNode.SelectSingleNode("PROPERTY[@Name='HorizontalMode']").Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "GetCutHorizontalMode", page, "PAGEOPTIONS", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retVal;
        }

        /// <summary>
        /// checkType is used as the PROPERTY Name in the XPath, so it must match an existing
        /// property of the page's PAGECHECKS table exactly. Otherwise false is returned after the
        /// error box.
        /// </summary>
        public static bool GetIsCheckItems(string page, string checkType)
        {
            bool retVal = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, "PAGECHECKS");
                XmlNode pageNode = doc.DocumentElement.SelectSingleNode(strPath);
                string node = string.Format("PROPERTY[@Name='{0}']", checkType);
                retVal = Convert.ToBoolean(pageNode.SelectSingleNode(node).Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "GetIsCheckItems", page, "PAGECHECKS", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

            return retVal;
        }

        /// <summary>
        /// Counterpart of GetIsCheckItems. It writes "true" or "false" into the named PAGECHECKS
        /// property, which must exist, then logs and saves.
        /// </summary>
        public static void SetIsCheckItems(string page, string checkType, bool value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, "PAGECHECKS");
                XmlNode pageNode = doc.DocumentElement.SelectSingleNode(strPath);
                string node = string.Format("PROPERTY[@Name='{0}']", checkType);
                if (value)
                {
                    pageNode.SelectSingleNode(node).Attributes["Value"].Value = "true";
                }
                else
                {
                    pageNode.SelectSingleNode(node).Attributes["Value"].Value = "false";
                }
                LogUtils.TraceCfgFileAction("PATH: " + strPath + " - " + checkType + ": " + value.ToString());
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "SetIsCheckItems", page, "PAGECHECKS", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Replaces the page's RENDERPROFILE section with a deep copy of the OPTIONS template,
        /// renamed to RENDERPROFILE. Every column and table setting of the old section is
        /// discarded, while the template under OPTIONS stays as it was.
        /// </summary>
        public static void SetProfileExtended(string page)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPathExt = string.Format("/CONFIG/OPTIONS/SECTION[@Name='{0}']", "RENDERPROFILE_EXTENDED");
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']", page, "RENDERPROFILE");
                XmlNode extNode = doc.DocumentElement.SelectSingleNode(strPathExt);
                XmlNode pageNode = doc.DocumentElement.SelectSingleNode(strPath);
                XmlNode copyNodeExt = extNode.Clone();
                // The copy keeps the template's Name until it is changed here. Without this, later
                // lookups by SECTION[@Name='RENDERPROFILE'] would no longer find the page's
                // section.
                copyNodeExt.Attributes["Name"].Value = "RENDERPROFILE";
                pageNode.ParentNode.ReplaceChild(copyNodeExt, pageNode);
                LogUtils.TraceCfgFileAction("PAGE: " + page + " - SETPROFILEEXTENDED");
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "SetProfileExtended", page, "RENDERPROFILE_EXTENDED", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Same replacement as SetProfileExtended, using the compressed template under OPTIONS
        /// instead.
        /// </summary>
        public static void SetProfileCompressed(string page)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strPathExt = string.Format("/CONFIG/OPTIONS/SECTION[@Name='{0}']", "RENDERPROFILE_COMPRESSED");
                string strPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']", page, "RENDERPROFILE");
                XmlNode extNode = doc.DocumentElement.SelectSingleNode(strPathExt);
                XmlNode pageNode = doc.DocumentElement.SelectSingleNode(strPath);
                XmlNode copyNodeExt = extNode.Clone();
                copyNodeExt.Attributes["Name"].Value = "RENDERPROFILE";
                pageNode.ParentNode.ReplaceChild(copyNodeExt, pageNode);
                LogUtils.TraceCfgFileAction("PAGE: " + page + " - SETPROFILECOMPRESSED");
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "SetProfileCompressed", page, "RENDERPROFILE_COMPRESSED", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        public static void IgnoreItemCUTL(string page, string section, bool value)
        {
            // Logs before the change, then passes value unchanged as the new visibility of VOCE_2.
            // The null document makes ManageColumnVisibilityCUTL load and save the file itself.
            LogUtils.TraceCfgFileAction("PAGE: " + page + " - SECTION: " + section + " - IsVisible VALUE: " + value.ToString() + " - COL: VOCE_2");
            ManageColumnVisibilityCUTL(page, section, value, "VOCE_2",null);
        }

        public static bool IsVoceHiddenCUTL(string page, string section)
        {
            // Negates the stored visibility. It is also true when the column or file cannot be
            // read, because IsColumnVisibleCUTL returns false then.
            return !ConfigRead.IsColumnVisibleCUTL(page, section, "VOCE_2");
        }

        public static void EnableQTCUTL(string page, string section, bool value)
        {
            LogUtils.TraceCfgFileAction("PAGE: " + page + " - SECTION: " + section + " - IsVisible VALUE: " + value.ToString() + " - COL: QT");
            // Shows or hides QT with the span-based shift of the other columns. Callers must pass
            // a real change, as with every caller of ManageColumnVisibilityCUTL.
            ManageColumnVisibilityCUTL(page, section, value, "QT",null);
        }

        public static bool IsQTHiddenCUTL(string page, string section)
        {
            return ConfigRead.IsColumnVisibleCUTL(page, section, "QT");
        }

        public static void EnableCodeStoreCUTL(string page, string section, bool value)
        {
            LogUtils.TraceCfgFileAction("PAGE: " + page + " - SECTION: " + section + " - IsVisible VALUE: " + value.ToString() + " - COL: ID_CODICE_MAGAZZINO");
            // Same span-based toggle for the ID_CODICE_MAGAZZINO column. The matching reader below
            // returns its current IsVisible.
            ManageColumnVisibilityCUTL(page, section, value, "ID_CODICE_MAGAZZINO",null);
        }

        public static bool IsCodeStoreVisibleCUTL(string page, string section)
        {
            return ConfigRead.IsColumnVisibleCUTL(page, section, "ID_CODICE_MAGAZZINO");
        }

        public static void EnableVoceFIT(string page, string section, bool value)
        {
            LogUtils.TraceCfgFileAction("PAGE: " + page + " - SECTION: " + section + " - IsVisible VALUE: " + (!value).ToString() + " - COL: VOCE_2");
            // The value is inverted, so true hides VOCE_2 and false shows it. The log line records
            // the inverted value that is actually stored.
            ManageColumnVisibilityCUTL(page, section, !value, "VOCE_2",null);
        }

        public static bool IsVoceVisibleFIT(string page, string section)
        {
            return ConfigRead.IsColumnVisibleCUTL(page, section, "VOCE_2");
        }

        public static void EnablePreviewFIT(string page, string section, bool value)
        {
            LogUtils.TraceCfgFileAction("PAGE: " + page + " - SECTION: " + section + " - IsVisible VALUE: " + value.ToString() + " - COL: ANTEPRIMA");
            // Passes value unchanged, so true shows ANTEPRIMA and shifts the later columns right
            // by its span.
            ManageColumnVisibilityCUTL(page, section, value, "ANTEPRIMA",null);
        }

        public static bool IsPreviewVisibleFIT(string page, string section)
        {
            return ConfigRead.IsColumnVisibleCUTL(page, section, "ANTEPRIMA");
        }

        public static void EnableVoceGP(string page, string section, bool value)
        {
            LogUtils.TraceCfgFileAction("PAGE: " + page + " - SECTION: " + section + " - IsVisible VALUE: " + (!value).ToString() + " - COL: VOCE_2");
            // Inverted like EnableVoceFIT, and it uses the column-span shift even though the name
            // mentions GP.
            ManageColumnVisibilityCUTL(page, section, !value, "VOCE_2",null);
        }

        public static bool IsVoceVisibleGP(string page, string section)
        {
            return ConfigRead.IsColumnVisibleCUTL(page, section, "VOCE_2");
        }

        public static void EnableVoceGPoffsquare(string page, string section, bool value)
        {
            LogUtils.TraceCfgFileAction("PAGE: " + page + " - SECTION: " + section + " - IsVisible VALUE: " + (!value).ToString() + " - COL: VOCE_2");
            // Inverted value, and the only helper that uses the row-based
            // ManageColumnVisibilityGP, so the other rows move by one and RowCount changes.
            ManageColumnVisibilityGP(page, section, !value, "VOCE_2",null);
        }

        /// <summary>
        /// Reads the LABELSCONFIG table of the document page literally named "RENDERDCOUMENTCE".
        /// Fourteen values are parsed as integers, while CE_IMAGE and IMAGE_NAMESPACE are taken as
        /// raw strings. The first failing property leaves the later fields at their defaults.
        /// </summary>
        public static DocumentCePageCfg ReadDocCePageCfg()
        {

            DocumentCePageCfg docCfg = new DocumentCePageCfg();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", "RENDERDCOUMENTCE", "LABELSCONFIG");
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                docCfg.CeFontSize = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_FONT_SIZE']").Attributes["Value"].Value);
                docCfg.CeImage = tableNode.SelectSingleNode("PROPERTY[@Name='CE_IMAGE']").Attributes["Value"].Value;
                docCfg.CeLabelCidentH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_CIDENT_H']").Attributes["Value"].Value);
                docCfg.CeLabelCol = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_COL']").Attributes["Value"].Value);
                docCfg.CeLabelCompactHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_COMPACT_HEIGHT']").Attributes["Value"].Value);
                docCfg.CeLabelCompactWidth = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_COMPACT_WIDTH']").Attributes["Value"].Value);
                docCfg.CeLabelHeaderH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_HEADER_H']").Attributes["Value"].Value);
                docCfg.CeLabelImageH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_IMAGE_H']").Attributes["Value"].Value);
                docCfg.CeLabelMidCol = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_MID_COL']").Attributes["Value"].Value);
                docCfg.CeLabelRow = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_ROW']").Attributes["Value"].Value);
                docCfg.CeLabelTestsH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_TESTS_H']").Attributes["Value"].Value);
                docCfg.CeLabelWidth = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_LABEL_WIDTH']").Attributes["Value"].Value);
                docCfg.CeMatricoleMax = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_MATRICOLE_MAX']").Attributes["Value"].Value);
                docCfg.CeRowHeight = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_ROW_HEIGHT']").Attributes["Value"].Value);
                docCfg.CeTestsRows = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_TESTS_ROWS']").Attributes["Value"].Value);
                docCfg.ImageNamespace = tableNode.SelectSingleNode("PROPERTY[@Name='IMAGE_NAMESPACE']").Attributes["Value"].Value;

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadDocCePageCfg", "RENDERDCOUMENTCE", "LABELSCONFIG", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return docCfg;
        }

        /// <summary>
        /// Reads the PERFATTESTATION table of the same page: five integers, plus VERTICAL_TABLE
        /// parsed as a boolean.
        /// </summary>
        public static DocCePerfAttCfg ReadPerfAttDocCePageCfg()
        {

            DocCePerfAttCfg docCfg = new DocCePerfAttCfg();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", "RENDERDCOUMENTCE", "PERFATTESTATION");
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                docCfg.CeImageH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='CE_IMAGE_H']").Attributes["Value"].Value);
                docCfg.MaxItemForPage = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='MAX_ITEM_FOR_PAGE']").Attributes["Value"].Value);
                docCfg.TabPageFontSize = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='TAB_PAGE_FONT_SIZE']").Attributes["Value"].Value);
                docCfg.TabPageHeaderRowH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='TAB_PAGE_HEADER_ROW_H']").Attributes["Value"].Value);
                docCfg.TabPageRowH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='TAB_PAGE_ROW_H']").Attributes["Value"].Value);
                docCfg.VerticalTable = Convert.ToBoolean(tableNode.SelectSingleNode("PROPERTY[@Name='VERTICAL_TABLE']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadPerfAttDocCePageCfg", "RENDERDCOUMENTCE", "PERFATTESTATION", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return docCfg;
        }

        /// <summary>
        /// Reads the ITEMNUMBERS table of the same page: nine integer sizes, and all nine
        /// properties must be present and numeric.
        /// </summary>
        public static DocCeItemNumbersCfg ReadItemNumDocCePageCfg()
        {

            DocCeItemNumbersCfg docCfg = new DocCeItemNumbersCfg();

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", "RENDERDCOUMENTCE", "ITEMNUMBERS");
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                docCfg.BitmapH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='BITMAP_H']").Attributes["Value"].Value);
                docCfg.BitmapW = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='BITMAP_W']").Attributes["Value"].Value);
                docCfg.HeadDataFontSize = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='HEAD_DATA_FONT_SIZE']").Attributes["Value"].Value);
                docCfg.HeadDataColW = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='HEAD_DATA_COL_W']").Attributes["Value"].Value);
                docCfg.HeadBmpColW = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='HEAD_BMP_COL_W']").Attributes["Value"].Value);
                docCfg.HeadImgColW = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='HEAD_IMG_COL_W']").Attributes["Value"].Value);
                docCfg.MatrTabCol1W = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='MATR_TAB_COL1_W']").Attributes["Value"].Value);
                docCfg.MatrTabColsW = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='MATR_TAB_COLS_W']").Attributes["Value"].Value);
                docCfg.MatrTabRowH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='MATR_TAB_ROW_H']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadItemNumDocCePageCfg", "RENDERDCOUMENTCE", "ITEMNUMBERS", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return docCfg;
        }

        /// <summary>
        /// Reads the HEADERLOGO table of the same page. The four logo entries are kept as raw
        /// strings, and the six font-size and dimension values are parsed as integers.
        /// </summary>
        public static DocCeHeaderLogoCfg ReadheadLogoDocCePageCfg()
        {

            DocCeHeaderLogoCfg docCfg = new DocCeHeaderLogoCfg();

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(CfgPath);

                string strDrawPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", "RENDERDCOUMENTCE", "HEADERLOGO");
                XmlNode tableNode = doc.DocumentElement.SelectSingleNode(strDrawPath);
                docCfg.FontSizeRow1 = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='FONT_SIZE_ROW_1']").Attributes["Value"].Value);
                docCfg.FontSizeRow2 = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='FONT_SIZE_ROW_2']").Attributes["Value"].Value);
                docCfg.FontSizeRow3 = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='FONT_SIZE_ROW_3']").Attributes["Value"].Value);
                docCfg.HeaderRowH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='HEADER_ROW_H']").Attributes["Value"].Value);
                docCfg.Logo1Ext = tableNode.SelectSingleNode("PROPERTY[@Name='LOGO1_EXT']").Attributes["Value"].Value;
                docCfg.Logo1Int = tableNode.SelectSingleNode("PROPERTY[@Name='LOGO1_INT']").Attributes["Value"].Value;
                docCfg.Logo2Ext = tableNode.SelectSingleNode("PROPERTY[@Name='LOGO2_EXT']").Attributes["Value"].Value;
                docCfg.Logo2Int = tableNode.SelectSingleNode("PROPERTY[@Name='LOGO2_INT']").Attributes["Value"].Value;
                docCfg.LogoH = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='LOGO_H']").Attributes["Value"].Value);
                docCfg.LogoW = Convert.ToInt32(tableNode.SelectSingleNode("PROPERTY[@Name='LOGO_W']").Attributes["Value"].Value);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(FppTranslatorMsg.GetValue("ERR_CFG_2"), ex.Message, "ReadheadLogoDocCePageCfg", "RENDERDCOUMENTCE", "HEADERLOGO", CfgPath), FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }


            return docCfg;
        }
    }
}
