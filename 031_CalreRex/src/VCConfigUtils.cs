/*
 * Reads and writes the application's XML settings file. CfgPath picks the file on every access,
 * and each getter or setter loads the whole document fresh and reads or changes the Value
 * attribute of one PROPERTY element; setters then save the document back, so no state is cached
 * between calls. Table settings live under /CONFIG/PAGE[@Name]/SECTION[@Name]/TABLE, column layout
 * under the COLUMN elements of those sections, and window and font settings under /CONFIG/GENERAL.
 * Errors are shown in a message box and, in most methods, logged; a default value is then
 * returned. CheckCfgFileVersion replaces the user's file with the copy beside the executable when
 * that copy has a higher FileConfigVersion.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows;
using System.Collections.Generic;

using DorraLor.Core.FPPro;


namespace CalreRex
{
    public static class VCConfigUtils
    {
        #region file config

        /// <summary>
        /// The same name is used for the user copy, the Windows-folder fallback and the copy in
        /// FPProIni.System.StartPath.
        /// </summary>
        public const string CONFIG_FILE = "VCConfig.cfg";

        /// <summary>
        /// Resolved again on every read: first the settings subfolder under the roaming
        /// application-data folder, then the Windows folder, and otherwise the bare file name,
        /// which Load and Save resolve against the current working directory.
        /// </summary>
        public static string CfgPath
        {
            get
            {
                string fname = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    string.Format("DorraLor{0}FP_PRO{0}{1}", Path.DirectorySeparatorChar, CONFIG_FILE));

                string filename = string.Empty;

                if (File.Exists(fname))
                {
                    filename = fname;
                }
                else
                {
                    fname = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), CONFIG_FILE);
                    if (File.Exists(fname))
                    {
                        filename = fname;
                    }
                    else
                    {
                        // Nothing here creates the file; when neither location holds a copy, the
                        // bare name is returned, and later loads fail unless the working directory
                        // contains the file.
                        filename = CONFIG_FILE;
                    }
                }

                return filename;
            }
        }

        /// <summary>
        /// Returns only columns whose IsVisible is true, in document order rather than sorted by
        /// Col. A COLUMN missing its Name, IsVisible or Col throws; after the error box, the
        /// columns collected before it are still returned.
        /// </summary>
        public static List<ColFields> ReadColumnsData(string page, string section)
        {
            List<ColFields> lista = new List<ColFields>();

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser does not fetch external resources, such as DTDs,
                // referenced by the file.
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN", page, section);

                foreach (XmlNode node in doc.DocumentElement.SelectNodes(xPath))
                {
                    ColFields colData = new ColFields();

                    string tt = node.Attributes["Name"].Value;
                    // IsVisible must read "true" or "false" in any letter case, and Col must be
                    // integer text, or the read stops here.
                    bool vv = Convert.ToBoolean(node.SelectSingleNode("PROPERTY[@Name='IsVisible']").Attributes["Value"].Value);
                    int cc = Convert.ToInt32(node.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value);

                    colData.title = tt;
                    colData.isVisible = vv;
                    colData.col = cc;

                    if (colData.isVisible) lista.Add(colData);
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("Page: {0}, Section: {1}, Message: {2}", page, section, ex.Message);
                MessageBox.Show(message, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                FppLogManager.LogManager.WriteLogException("ReadColumnsData EXCEPTION - " + message);
            }

            return lista;
        }

        /// <summary>
        /// Returns the Value of one PROPERTY under the section's TABLE element. A missing PROPERTY
        /// gives an empty string with no message. A missing file, PAGE, SECTION or TABLE, or a
        /// PROPERTY without a Value attribute, shows an error box, is logged, and also gives an
        /// empty string.
        /// </summary>
        private static string GetPropertyValue(string page, string section, string propName)
        {
            string propValue = string.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);

                XmlNode a = doc.DocumentElement.SelectSingleNode(xPath);
                string yPath = string.Format("PROPERTY[@Name='{0}']", propName);
                XmlNode res = a.SelectSingleNode(yPath);
                if (res != null)
                {
                    propValue = res.Attributes["Value"].Value;
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("Page: {0}, Section: {1}, Property: {2}, Message: {3}", page, section, propName, ex.Message);
                MessageBox.Show(message, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                FppLogManager.LogManager.WriteLogException("GetPropertyValue EXCEPTION - " + message);
            }

            return propValue;
        }

        /// <summary>
        /// Stores the lowercase text "true" or "false", which the Convert.ToBoolean getters read
        /// back. The file is saved only after the edit succeeds, so a missing TABLE or PROPERTY
        /// leaves the file unchanged and shows an error box; a missing property is never added.
        /// </summary>
        private static void SetPropertyValueBool(string page, string section, string propName, bool value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);

                XmlNode a = doc.DocumentElement.SelectSingleNode(xPath);
                string yPath = string.Format("PROPERTY[@Name='{0}']", propName);
                if (value)
                {
                    a.SelectSingleNode(yPath).Attributes["Value"].Value = "true";
                }
                else
                {
                    a.SelectSingleNode(yPath).Attributes["Value"].Value = "false";
                }
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                string message = string.Format("Page: {0}, Section: {1}, Property: {2}, Message: {3}", page, section, propName, ex.Message);
                MessageBox.Show(message, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                FppLogManager.LogManager.WriteLogException("SetPropertyValueBool EXCEPTION - " + message);
            }
        }

        /// <summary>
        /// Writes value verbatim into a PROPERTY under /CONFIG/GENERAL. The window setters go
        /// through here, so their callers decide the text format that the matching getter will
        /// later parse.
        /// </summary>
        private static void SetPropertyValueGeneral(string propName, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/GENERAL");

                XmlNode a = doc.DocumentElement.SelectSingleNode(xPath);
                string yPath = string.Format("PROPERTY[@Name='{0}']", propName);
                a.SelectSingleNode(yPath).Attributes["Value"].Value = value;
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                string message = string.Format(ex.Message);
                MessageBox.Show(message, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                FppLogManager.LogManager.WriteLogException("SetPropertyValueInt EXCEPTION - " + message);
            }
        }

        /// <summary>
        /// Follows the same load, edit and save sequence as SetPropertyValueBool and stores the
        /// integer as text; for example, 3 becomes "3".
        /// </summary>
        private static void SetPropertyValueInt(string page, string section, string propName, int value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/TABLE", page, section);

                XmlNode a = doc.DocumentElement.SelectSingleNode(xPath);
                string yPath = string.Format("PROPERTY[@Name='{0}']", propName);
                a.SelectSingleNode(yPath).Attributes["Value"].Value = value.ToString();
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                string message = string.Format("Page: {0}, Section: {1}, Property: {2}, Message: {3}", page, section, propName, ex.Message);
                MessageBox.Show(message, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                FppLogManager.LogManager.WriteLogException("SetPropertyValueInt EXCEPTION - " + message);
            }
        }

        /// <summary>
        /// Always targets the BODY section and the COLUMN with the given Name, and stores value as
        /// given. ReadColumnsData later parses it with Convert.ToInt32, so non-integer text makes
        /// that read stop at this column, returning only the visible columns before it.
        /// </summary>
        public static void SetColPosition(string page, string colName, string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);

                string section = "BODY";
                string xPath = string.Format("/CONFIG/PAGE[@Name='{0}']/SECTION[@Name='{1}']/COLUMN[@Name='{2}']", page, section, colName);

                XmlNode a = doc.DocumentElement.SelectSingleNode(xPath);
                a.SelectSingleNode("PROPERTY[@Name='Col']").Attributes["Value"].Value = value;
                doc.Save(CfgPath);
            }
            catch (Exception ex)
            {
                string message = string.Format("Page: {0}, Column: {1}, Message: {2}", page, colName, ex.Message);
                MessageBox.Show(message, "CONFIGURATION ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                FppLogManager.LogManager.WriteLogException("SetColPosition EXCEPTION - " + message);
            }
        }

        /// <summary>
        /// A missing ColCount reads as 0 columns. The other getters below throw when the property
        /// is missing or unparsable. GetPropertyValue has already shown its own error box by then.
        /// </summary>
        public static int GetColumnsNumber(string page, string section)
        {
            string value = GetPropertyValue(page, section, "ColCount");
            return string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
        }

        public static void SetColumnsNumber(string page, string section, int value)
        {
            SetPropertyValueInt(page, section, "ColCount", value);
        }

        public static bool GetIgnoreItemLabel(string page, string section)
        {
            return Convert.ToBoolean(GetPropertyValue(page, section, "IgnoreItemLabel"));
        }

        public static void SetIgnoreItemLabel(string page, string section, bool value)
        {
            SetPropertyValueBool(page, section, "IgnoreItemLabel", value);
        }

        public static bool GetOrderByClass(string page, string section)
        {
            return Convert.ToBoolean(GetPropertyValue(page, section, "OrderByClass"));
        }

        public static void SetOrderByClass(string page, string section, bool value)
        {
            SetPropertyValueBool(page, section, "OrderByClass", value);
        }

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

        #region other

        /// <summary>
        /// Falls back to 1, after an error box, when the file, GENERAL, the FontSize property or
        /// its integer text is missing or invalid. Unlike the table getters, it never throws and
        /// writes no log entry.
        /// </summary>
        public static int GetFontSize()
        {
            int value = 1;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/GENERAL");

                XmlNode general = doc.DocumentElement.SelectSingleNode(xPath);
                string a = general.SelectSingleNode("PROPERTY[@Name='FontSize']").Attributes["Value"].Value;
                value = Convert.ToInt32(a);
            }
            catch (Exception ex)
            {
                // ERR_CFG_1 is used as a format string, with the exception message, the method
                // name and the file path as its three arguments.
                MessageBox.Show(
                    string.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetFontSize", CfgPath),
                    FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            return value;
        }

        /// <summary>
        /// Enum.Parse accepts a WindowState name whose case matches exactly, such as "Maximized",
        /// or a numeric string, such as "0", which gives Normal. Anything else shows the error box
        /// and returns Maximized.
        /// </summary>
        public static WindowState GetWindowState()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/GENERAL");

                XmlNode general = doc.DocumentElement.SelectSingleNode(xPath);
                string value = general.SelectSingleNode("PROPERTY[@Name='WindowState']").Attributes["Value"].Value;
                return (WindowState)Enum.Parse(typeof(WindowState), value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetWindowState", CfgPath),
                    FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            return WindowState.Maximized;
        }

        /// <summary>
        /// Stored verbatim, so passing the output of WindowState.ToString() keeps the value
        /// readable by GetWindowState.
        /// </summary>
        public static void SetWindowState(string value)
        {
            SetPropertyValueGeneral("WindowState", value);
        }

        /// <summary>
        /// Uses the same fallback of 1 as GetFontSize when WindowWidth is missing or not integer
        /// text.
        /// </summary>
        public static int GetWindowWidth()
        {
            int value = 1;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/GENERAL");

                XmlNode general = doc.DocumentElement.SelectSingleNode(xPath);
                string a = general.SelectSingleNode("PROPERTY[@Name='WindowWidth']").Attributes["Value"].Value;
                value = Convert.ToInt32(a);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetWindowWidth", CfgPath),
                    FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            return value;
        }

        /// <summary>
        /// Stored unchanged, and GetWindowWidth parses it with Convert.ToInt32, so it must be
        /// integer text such as "1280", not "1280.5".
        /// </summary>
        public static void SetWindowWidth(string value)
        {
            SetPropertyValueGeneral("WindowWidth", value);
        }

        /// <summary>
        /// Mirrors GetWindowWidth for WindowHeight, with the same fallback of 1.
        /// </summary>
        public static int GetWindowHeight()
        {
            int value = 1;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(CfgPath);
                string xPath = string.Format("/CONFIG/GENERAL");

                XmlNode general = doc.DocumentElement.SelectSingleNode(xPath);
                string a = general.SelectSingleNode("PROPERTY[@Name='WindowHeight']").Attributes["Value"].Value;
                value = Convert.ToInt32(a);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetWindowHeight", CfgPath),
                    FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            return value;
        }

        public static void SetWindowHeight(string value)
        {
            SetPropertyValueGeneral("WindowHeight", value);
        }

        /// <summary>
        /// Returns 0 silently when GENERAL or FileConfigVersion is missing or not an integer,
        /// because the inner catch covers that lookup. Only a failure to load the file shows the
        /// error box, and that case also returns 0.
        /// </summary>
        private static int GetCfgVersion(string filePath)
        {
            int _fileConfigVersion = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
                string xPath = string.Format("/CONFIG/GENERAL");

                XmlNode general = doc.DocumentElement.SelectSingleNode(xPath);
                try
                {
                    _fileConfigVersion = Convert.ToInt32(general.SelectSingleNode("PROPERTY[@Name='FileConfigVersion']").Attributes["Value"].Value);
                }
                catch (Exception)
                {
                    _fileConfigVersion = 0;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "GetCfgVersion", filePath),
                    FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            return _fileConfigVersion;
        }

        /// <summary>
        /// Compares the FileConfigVersion of the copy in FPProIni.System.StartPath with that of the
        /// file CfgPath resolves to, and overwrites that file only when the executable's copy is
        /// strictly higher; for example, user 3 and executable 4 copies, while 4 and 4 does
        /// nothing. Overwriting replaces every setting stored in the user's file.
        /// </summary>
        public static bool CheckCfgFileVersion()
        {
            bool retVal = false;

            try
            {
                // With no copy beside the executable, nothing is compared and the method still
                // returns true.
                string exeFilePath = Path.Combine(FPProIni.System.StartPath, CONFIG_FILE);

                if (File.Exists(exeFilePath))
                {
                    // A user file that cannot be loaded counts as version 0 after its error box,
                    // so any positive executable version then replaces it.
                    int userFileVersion = GetCfgVersion(CfgPath);
                    int exeFileVersion = GetCfgVersion(exeFilePath);

                    if (exeFileVersion > userFileVersion)
                    {
                        // Copies to CfgPath as currently resolved; when neither user location
                        // holds the file, that is the bare name in the current working directory,
                        // not the application-data folder.
                        File.Copy(exeFilePath, CfgPath, true);
                    }
                }

                retVal = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format(FppTranslator.FppTranslatorMsg.GetValue("ERR_CFG_1", ""), ex.Message, "CheckCfgFileVersion", CfgPath),
                    FppTranslator.FppTranslatorMsg.GetValue("ERRORE_CONFIGURAZIONE", ""),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            // Returns false only when something in the try block threw, such as a failed copy, and
            // the error box has already been shown by then.
            return retVal;
        }

        #endregion
    }
}
