/*
 * Reads and writes the program's XML settings file, whose location CfgPath resolves again on every
 * access. Every getter and setter loads the whole file and finds PROPERTY elements by their Name
 * attribute, either under /CONFIG/GENERAL or under a PAGE/SECTION pair's COLUMN or TABLE element.
 * Setters save the whole document back, so nothing is cached between calls. Most failures are
 * caught, shown in a message box and answered with a default; the PAGE/SECTION helpers and the
 * setters also log, while the GENERAL getters only show the box. CheckCfgFileVersion copies the
 * start-folder file to the user folder, or over an older copy, which decides what later reads see.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using DorraLor.Core.FPPro;
using FppLogManager;

namespace CalreRex.Util
{
    static public class VCConfigUtils
    {
        #region Path of configuration file
        /// <summary>
        /// Bare file name; CfgPath falls back to it when neither the user-folder nor the
        /// Windows-folder copy exists, and it then resolves against the working directory.
        /// </summary>
        public const string CONFIG_FILE = "VCConfig.cfg";
        /// <summary>
        /// Lookup order is the user AppData DorraLor\FP_PRO folder, then the Windows folder, then
        /// the bare file name relative to the working directory, which is returned even when it
        /// does not exist.
        /// </summary>
        public static string CfgPath
        {
            get
            {
                // User copy path in a subfolder of the roaming ApplicationData folder, built with
                // the platform separator so it matches the path CheckCfgFileVersion copies to.
                string cfgPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format(@"DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, CONFIG_FILE));
                string filevalido = string.Empty;
                if (File.Exists(cfgPath))
                {
                    filevalido = cfgPath;
                }
                else
                {
                    cfgPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), CONFIG_FILE);
                    if (File.Exists(cfgPath))
                    {
                        filevalido = cfgPath;
                    }
                    else
                    {
                        filevalido = CONFIG_FILE;
                    }
                }

                return filevalido;
            }
        }
        #endregion

        #region Read data
        public static List<ColFields> ReadColumnsData(string page, string section)
        {
            List<ColFields> ret = new List<ColFields>();

            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver means external DTDs and entities referenced by the file are not
                // fetched while loading; every load in this class does the same.
                doc.XmlResolver = null;
                // If no copy exists anywhere, CfgPath is the bare name and Load fails; the catch
                // then shows the error and an empty list is returned.
                doc.Load(CfgPath);

                //=============================================================
                //============== COLUMNS ======================================
                //=============================================================
                string xPath = string.Format(@"/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);

                // Names are inserted into the XPath unescaped, so a page or section containing an
                // apostrophe makes the expression invalid and ends in the catch. Columns come back
                // in document order; Col is carried in each entry but not used for sorting.
                foreach (XmlNode node in doc.DocumentElement.SelectNodes(xPath))
                {
                    ColFields cc = default(ColFields);
                    cc.title = node.Attributes["Name"].Value;
                    // Convert.ToBoolean accepts "true" or "false" in any letter case. A missing
                    // IsVisible or Col property throws, and the columns collected before it are
                    // returned as a partial list.
                    cc.isVisible = Convert.ToBoolean(node.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    cc.col = Convert.ToInt32(node.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);

                    // Hidden columns are dropped here, so callers only ever receive visible ones.
                    if (cc.isVisible)
                    {
                        ret.Add(cc);
                    }
                }
            }
            catch (Exception ex)
            {
                string str = string.Format("Page: {0}, Section: {1}, Message: {2}", page, section, ex.Message);
                MessageBox.Show(str, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                LogManager.WriteLogException("ReadColumnsData EXCEPTION - " + str);
            }

            return ret;
        }

        #endregion

        #region TABLE ELEMENTS
        /// <summary>
        /// Returns the Value of one PROPERTY under the section's TABLE element, or "" when that
        /// property is absent. A missing TABLE leaves nodes null; the next lookup throws, and the
        /// catch shows the box and also returns "".
        /// </summary>
        private static string GetPropertyValue(string page, string section, string propName)
        {
            string ret = string.Empty;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='{0}']", propName);
                XmlNode node = nodes.SelectSingleNode(xPathProperty);

                if (node != null)
                {
                    ret = node.Attributes["Value"].Value;
                }
            }
            catch (Exception ex)
            {
                string str = string.Format("Page: {0}, Section: {1}, Property: {2}, Message: {3}", 
                    page, section ,propName, ex.Message);
                MessageBox.Show(str, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                LogManager.WriteLogException("GetPropertyValue EXCEPTION - " + str);
            }

            return ret;
        }

        /// <summary>
        /// Writes lowercase "true" or "false". The property must already exist; otherwise the null
        /// lookup throws, the box is shown and the file stays unsaved.
        /// </summary>
        private static void SetPropertyValueBool(string page, string section, string propName, bool value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='{0}']", propName);

                if(value) nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value = "true";
                else nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value = "false";

                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                string str = string.Format("Page: {0}, Section: {1}, Property: {2}, Message: {3}", 
                    page, section, propName, ex.Message);
                MessageBox.Show(str, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                LogManager.WriteLogException("SetPropertyValueBool EXCEPTION - " + str);
            }
        }

        /// <summary>
        /// Writes the string as given under /CONFIG/GENERAL with no format check. A later read of a
        /// non-numeric value falls back as the matching getter does.
        /// </summary>
        private static void SetPropertyValueGeneral(string propName, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='{0}']", propName);

                nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value = value;
                
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                string str = string.Format(ex.Message);
                MessageBox.Show(str, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                LogManager.WriteLogException("SetPropertyValueInt EXCEPTION - " + str);
            }
        }

        /// <summary>
        /// Same lookup rules as SetPropertyValueBool; the int is written with ToString and no range
        /// is enforced.
        /// </summary>
        private static void SetPropertyValueInt(string page, string section, string propName, int value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='{0}']", propName);

                nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value = value.ToString();

                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                string str = string.Format("Page: {0}, Section: {1}, Property: {2}, Message: {3}", page, section, propName, ex.Message);
                MessageBox.Show(str, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                LogManager.WriteLogException("SetPropertyValueInt EXCEPTION - " + str);
            }
        }
        #endregion

        #region COLUMNS
        /// <summary>
        /// Always targets the BODY section and replaces the named column's Col value as given. A
        /// missing column or property throws into the catch, and the file stays unsaved.
        /// </summary>
        public static void SetColPosition(string page, string colName, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                //=============================================================
                //============== COLUMNS ======================================
                //=============================================================
                string sectionName = "BODY";

                string xPath = string.Format(@"/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN[@Name='{2}']", page, sectionName, colName);
                doc.DocumentElement.SelectSingleNode(xPath).SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value = value;

                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                string str = string.Format("Page: {0}, Column: {1}, Message: {2}", page, colName, ex.Message);
                MessageBox.Show(str, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                LogManager.WriteLogException("SetColPosition EXCEPTION - " + str);
            }
        }
        #endregion

        public static int GetColumnsNumber(string page, string section)
        {
            // A missing ColCount comes back as "" and reads as 0 columns.
            string value = GetPropertyValue(page, section, "ColCount");
            // Text that is present but not an integer still throws FormatException to the caller,
            // because Convert.ToInt32 runs outside GetPropertyValue's catch.
            return string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
        }

        public static void SetColumnsNumber(string page, string section, int value)
        {
            SetPropertyValueInt(page, section, "ColCount", value);
        }

        #region Campi EXTRA impostazione layout liste
        public static bool GetIgnoreItemLabel(string page, string section)
        {
            // A missing IgnoreItemLabel comes back as "" and reads as false.
            string value = GetPropertyValue(page, section, "IgnoreItemLabel");
            return !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
        }

        public static void SetIgnoreItemLabel(string page, string section, bool value)
        {
            SetPropertyValueBool(page, section, "IgnoreItemLabel", value);
        }

        /// <summary>
        /// Same rule as GetIgnoreItemLabel: absent reads as false, and text other than true or
        /// false throws FormatException to the caller.
        /// </summary>
        public static bool GetOrderByClass(string page, string section)
        {
            string value = GetPropertyValue(page, section, "OrderByClass");
            return !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
        }

        public static void SetOrderByClass(string page, string section, bool value)
        {
            SetPropertyValueBool(page, section, "OrderByClass", value);
        }

        /// <summary>
        /// There is no empty check here. A missing CutMode yields "" from GetPropertyValue, and
        /// Convert.ToInt32("") throws FormatException to the caller. MeasureRef, LengthOrder and
        /// PiecesOrder below behave the same way.
        /// </summary>
        public static int GetCutMode(string page, string section)
        {
            return Convert.ToInt32(GetPropertyValue(page, section, "CutMode"));
        }

        public static void SetCutMode(string page, string section, int value)
        {
            SetPropertyValueInt(page, section, "CutMode", value);
        }

        public static int GetMeasureRef(string page, string section)
        {
            return Convert.ToInt32(GetPropertyValue(page, section, "MeasureRef"));
        }

        public static void SetMeasureRef(string page, string section, int value)
        {
            SetPropertyValueInt(page, section, "MeasureRef", value);
        }

        public static int GetLengthOrder(string page, string section)
        {
            return Convert.ToInt32(GetPropertyValue(page, section, "LengthOrder"));
        }

        public static void SetLengthOrder(string page, string section, int value)
        {
            SetPropertyValueInt(page, section, "LengthOrder", value);
        }

        public static int GetPiecesOrder(string page, string section)
        {
            return Convert.ToInt32(GetPropertyValue(page, section, "PiecesOrder"));
        }

        public static void SetPiecesOrder(string page, string section, int value)
        {
            SetPropertyValueInt(page, section, "PiecesOrder", value);
        }
        #endregion

        #region Campi GENERALI impostazioni programma
        /// <summary>
        /// Falls back to 1 when the file, GENERAL or FontSize is missing, or the value is not an
        /// integer. The error text is a translated format filled with the message, method name and
        /// path, and it is not logged.
        /// </summary>
        public static int GetFontSize()
        {
            int ret = 1;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='FontSize']");
                ret = Convert.ToInt32(nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetFontSize", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return ret;
        }

        public static WindowState GetWindowState()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='WindowState']");
                string value = nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value;
                // Enum.Parse here is case-sensitive and also accepts a numeric string; any failure
                // shows the error, and the method returns Maximized.
                return (WindowState)Enum.Parse(typeof(WindowState), value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetWindowState", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return WindowState.Maximized;
        }

        /// <summary>
        /// Stores the text as given; GetWindowState later needs a WindowState name such as
        /// "Normal", or it reads back Maximized.
        /// </summary>
        public static void SetWindowState(string value)
        {
            SetPropertyValueGeneral("WindowState", value);
        }

        /// <summary>
        /// Same pattern as GetFontSize, with a fallback of 1 for a missing or non-integer
        /// WindowWidth.
        /// </summary>
        public static int GetWindowWidth()
        {
            int ret = 1;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='WindowWidth']");
                ret = Convert.ToInt32(nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetWindowWidth", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return ret;
        }

        /// <summary>
        /// Stored as text; a non-integer value later makes GetWindowWidth show the error and return
        /// 1.
        /// </summary>
        public static void SetWindowWidth(string value)
        {
            SetPropertyValueGeneral("WindowWidth", value);
        }

        public static int GetWindowHeight()
        {
            int ret = 1;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='WindowHeight']");
                ret = Convert.ToInt32(nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetWindowHeight", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return ret;
        }

        public static void SetWindowHeight(string value)
        {
            SetPropertyValueGeneral("WindowHeight", value);
        }

        /// <summary>
        /// row starts at 300 and keeps that value only when an exception occurs, such as a missing
        /// file, element or property. int.TryParse overwrites row even when it fails, so a present
        /// but non-numeric value like "abc" returns 0, not 300.
        /// </summary>
        public static int GetRowLSTHeight()
        {
            int row = 300;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='RowLSTHeight']");
                int.TryParse(nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value, out row);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "RowLSTHeight", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return row;
        }

        /// <summary>
        /// A non-integer value stored here reads back as 0 from GetRowLSTHeight.
        /// </summary>
        public static void SetRowLSTHeight(string value)
        {
            SetPropertyValueGeneral("RowLSTHeight", value);
        }

        /// <summary>
        /// Same rules as GetRowLSTHeight, applied to RowGLSHeight; GetRowPANHeight below follows
        /// them too.
        /// </summary>
        public static int GetRowGLSHeight()
        {
            int row = 300;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='RowGLSHeight']");
                int.TryParse(nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value, out row);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "RowGLSHeight", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return row;
        }

        public static void SetRowGLSHeight(string value)
        {
            SetPropertyValueGeneral("RowGLSHeight", value);
        }

        public static int GetRowPANHeight()
        {
            int row = 300;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='RowPANHeight']");
                int.TryParse(nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value, out row);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "RowPANHeight", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return row;
        }

        public static void SetRowPANHeight(string value)
        {
            SetPropertyValueGeneral("RowPANHeight", value);
        }

        /// <summary>
        /// Reads FileConfigVersion from the given path rather than CfgPath. A missing GENERAL
        /// element, a missing property or a non-integer value counts as 0 through the inner catch.
        /// Only a failure to load the file reaches the outer catch, which shows the box and also
        /// returns 0.
        /// </summary>
        private static int GetCfgVersion(string filePath)
        {
            int ret = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                try
                {
                    ret = Convert.ToInt32(nodes.SelectSingleNode(@"PROPERTY[@Name='FileConfigVersion']").Attributes["Value"].Value);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetCfgVersion", filePath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return ret;
        }

        /// <summary>
        /// Seeds or refreshes the user settings from the copy in FPProIni.System.StartPath. Returns
        /// true when that copy is absent, when nothing needs copying, or after a successful copy;
        /// it returns false only when something throws.
        /// </summary>
        public static bool CheckCfgFileVersion()
        {
            bool ret = false;

            try
            {
                string dbCfgPath = Path.Combine(FPProIni.System.StartPath, CONFIG_FILE);
                if (File.Exists(dbCfgPath))
                {
                    // This check also holds when only the Windows-folder copy exists, or when the
                    // bare name resolves in the working directory. That file is then the one
                    // compared and possibly overwritten, and no user-folder copy is made.
                    if (!File.Exists(CfgPath))
                    {
                        // File.Copy does not create folders; if the DorraLor\FP_PRO folder is
                        // missing, this throws and the method returns false.
                        string newCfgPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), string.Format(@"DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, CONFIG_FILE));
                        File.Copy(dbCfgPath, newCfgPath);
                    }
                    else
                    {
                        int localCfgVer = GetCfgVersion(CfgPath);
                        // Only a strictly newer start-folder version replaces the local file: 5
                        // over a local 3 copies, while equal versions keep the local edits. A
                        // local file without a version counts as 0, and an unreadable start-folder
                        // version is 0 and never replaces anything.
                        if (GetCfgVersion(dbCfgPath) > localCfgVer)
                            File.Copy(dbCfgPath, CfgPath, true);
                    }
                }

                ret = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "CheckCfgFileVersion", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return ret;
        }
        
        /// <summary>
        /// Defaults to false on any failure; the stored text may be true or false in any letter
        /// case.
        /// </summary>
        public static bool GetInchFraction()
        {
            bool ret = false;
            
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string xPath = string.Format(@"/CONFIG/GENERAL");
                XmlNode nodes = doc.DocumentElement.SelectSingleNode(xPath);
                string xPathProperty = string.Format(@"PROPERTY[@Name='InchFraction']");
                ret = Convert.ToBoolean(nodes.SelectSingleNode(xPathProperty).Attributes["Value"].Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetInchFraction", CfgPath), FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""), MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return ret;
        }
        #endregion
    }
}
