/*
 * Opens the file named by a machining in an external program, and writes the XML job file that
 * describes one piece for a preview control. Both methods call the native
 * dalGetLdtRootAndDistributionFamily with the piece's series and code, then read back a root
 * folder. RunCamPlus appends that root to the preview control's LDTPath to find the file it
 * launches. CreateTempXMLFileForCPP writes the root as protected_LDT_path instead. The static
 * azimuth and zenith indexes are process-wide state that callers set to pick one value from fixed
 * lists. Neither method rethrows: failures are logged, and the XML builder still returns whatever
 * trace text it had built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using AxCAMplusPreviewLib;
using DorraLor.Core.FPPro;
using FppLogManager;
using CalreRex.Model;
using Microsoft.Win32;

namespace CalreRex.Util 
{
    static public class VCCamPlusUtils
    {
        /// <summary>
        /// Name of the native library that the import below binds to; it is loaded through the
        /// normal DLL search path on the first call.
        /// </summary>
        private const string FppDAL = "FppDAL.dll";
        /// <summary>
        /// StringBuilder arguments are marshalled as writable character buffers sized by their
        /// capacity. So the buffers read back are created with capacity 256, and the series and
        /// code are passed in preloaded with the piece's text.
        /// </summary>
        [DllImport(FppDAL)]
        public static extern Int32 dalGetLdtRootAndDistributionFamily(StringBuilder LdtPath, StringBuilder Series, StringBuilder Code, StringBuilder LdtRoot, StringBuilder SeriesId, StringBuilder FamilyId);

        /// <summary>
        /// Four fixed values; GetAzimutValue indexes them with AzimutIndex, so that index must stay
        /// within 0 to 3 or the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        private static List<double> ListAzimut = new List<double>() { 30, 180, 210, 0 };
        /// <summary>
        /// Public, mutable and shared by every caller in the process; nothing in this class clamps
        /// or wraps it.
        /// </summary>
        public static int AzimutIndex = 0;
        public static double GetAzimutValue() { return ListAzimut[AzimutIndex]; }

        /// <summary>
        /// Eight fixed values, so ZenitIndex must stay within 0 to 7 for GetZenitValue.
        /// </summary>
        private static List<double> ListZenit = new List<double>() { 45, 90, 135, 180, 225, 270, 315, 0 };
        public static int ZenitIndex = 0;
        public static double GetZenitValue() { return ListZenit[ZenitIndex]; }

        /// <summary>
        /// Acts only when macItem.Lavorazioni contains "LDT" or "LDX" (case-sensitive substring
        /// test); for any other machining it returns without doing anything.
        /// </summary>
        public static void RunCamPlus(MacData macItem, PieceData tempItem, AxCAMplusPreview cppl)
        {
            try
            {
                if (macItem.Lavorazioni.Contains("LDT") || macItem.Lavorazioni.Contains("LDX"))
                {
                    string ldtFile = string.Empty;
                    // The base folder comes from the ActiveX preview control. The root is appended
                    // by plain concatenation, not Path.Combine, so a separator must already end
                    // LDTPath or start the root: "C:\L\" + "P" gives "C:\L\P".
                    string ldtPath = cppl.LDTPath;

                    // Buffers for the native lookup: Serie and Codice go in preloaded, the rest
                    // are out buffers, and only ldtRoot is read afterwards.
                    StringBuilder ldtCustPath = new StringBuilder(256);
                    StringBuilder ldtCustCode = new StringBuilder(tempItem.Serie);
                    StringBuilder ldtCode = new StringBuilder(tempItem.Codice);
                    StringBuilder ldtRoot = new StringBuilder(256);
                    StringBuilder seriesId = new StringBuilder(256);
                    StringBuilder familyId = new StringBuilder(256);

                    dalGetLdtRootAndDistributionFamily(ldtCustPath, ldtCustCode, ldtCode, ldtRoot, seriesId, familyId);
                    // An empty root leaves LDTPath unchanged, so the file is then searched
                    // directly under the control's folder.
                    if (!ldtRoot.ToString().Equals(string.Empty))
                    {
                        ldtPath += ldtRoot.ToString();
                    }

                    // Lookup order is a subfolder named after the series first, then the base
                    // folder. With base D:\Ldt\, series S1 and file A.LDT, D:\Ldt\S1\A.LDT is
                    // tried before D:\Ldt\A.LDT.
                    string testFile = Path.Combine(ldtPath, tempItem.Serie, macItem.Lavorazioni);
                    if (File.Exists(testFile))
                    {
                        ldtFile = testFile;
                    }
                    else
                    {
                        testFile = Path.Combine(ldtPath, macItem.Lavorazioni);
                        if(File.Exists(testFile))
                        {
                            ldtFile = testFile;
                        }
                    }

                    // Neither candidate exists, so a translated message is shown and nothing is
                    // launched.
                    if (String.IsNullOrEmpty(ldtFile))
                    {
                        System.Windows.MessageBox.Show(FppTranslator.FppTranslatorMsg.GetValue("FILE_NON_TROVATO_2", "") + " - " + ldtFile);
                        return;
                    }

                    // The executable is read from the default value of
                    // protocol\StdFileEditing\server under the document class key. If the class
                    // key is absent, the method ends without any message.
                    RegistryKey camPlusDocKey = Registry.ClassesRoot.OpenSubKey("CAMplus.Document");
                    if (camPlusDocKey != null)
                    {
                        RegistryKey camPlusProtocolKey = camPlusDocKey.OpenSubKey(@"protocol\StdFileEditing\server");
                        string camPlusLink = camPlusProtocolKey.GetValue(null).ToString();

                        Process camPlus = new Process()
                        {
                            StartInfo = { FileName = camPlusLink, Arguments = string.Format("/machine:\"{0}\" \"{1}\"", macItem.Macchina.Replace(" [~]", ""), ldtFile) }
                        };
                        camPlus.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Registry, native-call and process-start failures are all only logged here, and
                // the caller sees a normal return.
                LogManager.WriteLogException("RunCamPlus - " + ex.Message);
            }
        }

        /// <summary>
        /// Writes a one-piece XML job to FPProIni.System.TmpPath under fileXml, keeping only the
        /// machinings of selectedMachine, and returns a trace built alongside it. For machine M1
        /// with machinings L1 and L2, the trace is "U S1\C1 - M1 L1 L2 ".
        /// </summary>
        public static string CreateTempXMLFileForCPP(PieceData piece, string fileXml, string selectedMachine)
        {
            string strDebug = string.Empty;
            string filename = Path.Combine(FPProIni.System.TmpPath, fileXml);
            try
            {
                // An existing file is deleted first. If that fails, the failure is only logged and
                // the build continues, and the later Save tries to overwrite the same path.
                if (File.Exists(filename))
                {
                    try
                    {
                        File.Delete(filename);
                    }
                    catch (Exception)
                    {
                        LogManager.WriteLogException("Tentativo fallito di ELIMINARE il file " + filename);
                    }
                }

                #region XML file
                XmlDocument doc = new XmlDocument();
                // XmlDocument.Save uses the encoding named in this declaration, so the file is
                // written as windows-1252 rather than UTF-8.
                XmlNode declaration = doc.CreateXmlDeclaration("1.0", "windows-1252", null);
                doc.AppendChild(declaration);

                XmlElement lot = doc.CreateElement("lot");
                doc.AppendChild(lot);

                XmlElement num_items = doc.CreateElement("num_items");
                num_items.InnerText = "1";
                lot.AppendChild(num_items);

                // Same native lookup as in RunCamPlus, but here the root is not joined to a path;
                // it is written into the file as text.
                StringBuilder ldtRootPath = new StringBuilder(256);
                StringBuilder ldtCustomSerie = new StringBuilder(piece.Serie);
                StringBuilder ldtCustomCode = new StringBuilder(piece.Codice);
                StringBuilder ldtRoot = new StringBuilder(256);
                StringBuilder seriesId = new StringBuilder(256);
                StringBuilder familyId = new StringBuilder(256);

                dalGetLdtRootAndDistributionFamily(ldtRootPath, ldtCustomSerie, ldtCustomCode, ldtRoot, seriesId, familyId);
                if (!ldtRoot.ToString().Equals(string.Empty))
                {
                    XmlElement protected_LDT_path = doc.CreateElement("protected_LDT_path");
                    string ldtRootValue = ldtRoot.ToString();
                    // Strips all leading and trailing backslashes, then appends exactly one, so
                    // "\Prot\" and "Prot" both become "Prot\".
                    ldtRootValue = ldtRootValue.Trim(new char[] { '\\' });
                    ldtRootValue += "\\";
                    protected_LDT_path.InnerText = ldtRootValue.ToString();
                    lot.AppendChild(protected_LDT_path);
                }

                XmlElement job = doc.CreateElement("job");
                lot.AppendChild(job);

                XmlElement item = doc.CreateElement("item");
                job.AppendChild(item);

                XmlElement label = doc.CreateElement("label");
                label.InnerText = piece.Voce;
                item.AppendChild(label);

                XmlElement model = doc.CreateElement("model");
                item.AppendChild(model);

                XmlElement opening = doc.CreateElement("opening");
                opening.SetAttribute("op_type", piece.Utilizzo);
                item.AppendChild(opening);

                // strDebug grows in step with the XML and is the return value, even when a later
                // step fails.
                strDebug += piece.Utilizzo + " ";

                XmlElement pieces = doc.CreateElement("pieces");
                pieces.SetAttribute("piecesnum", "1");
                opening.AppendChild(pieces);

                XmlElement group = doc.CreateElement("group");
                pieces.AppendChild(group);

                XmlElement PieceItem = doc.CreateElement("piece");
                PieceItem.SetAttribute("p_type", "0");
                PieceItem.SetAttribute("compound", "no");
                PieceItem.SetAttribute("extended_type", piece.Utilizzo);
                group.AppendChild(PieceItem);

                XmlElement serie = doc.CreateElement("serie");
                serie.InnerText = piece.Serie;
                PieceItem.AppendChild(serie);

                strDebug += piece.Serie + "\\";

                XmlElement code = doc.CreateElement("code");
                // The code element gets CodiceGrezzo, while the trace string records Codice; the
                // two may differ.
                code.InnerText = piece.CodiceGrezzo;
                PieceItem.AppendChild(code);

                strDebug = strDebug + piece.Codice + " - ";

                XmlElement length = doc.CreateElement("length");
                // Written with ToString under the current culture, so any decimal separator in the
                // file follows the regional settings.
                length.InnerText = piece.Lunghezza.ToString();
                PieceItem.AppendChild(length);

                #region Flag di invertito da angoli
                bool inverted = false;
                // Machine labels skipped in both passes: empty names, the translated manual label
                // wrapped in parentheses, and "(MRX)".
                string manual = "(" + FppTranslator.FppTranslatorMsg.GetValue("MANUALE", "") + ")";
                string mrx = "(MRX)";
                int macCounter = 0;
                // Created up front but attached only after the angle elements, so machine_name
                // always follows ang_dx in the output.
                XmlElement currentMachine = doc.CreateElement("machine_name");
                bool currentMachineCreated = false;
                if (piece.Lavorazioni.Count > 0)
                {
                    // First pass. Each entry whose name, with " [~]" removed, equals
                    // selectedMachine adds one to macCounter. Only the first such entry sets
                    // machine_name and the inverted flag.
                    foreach (MacData md in piece.Lavorazioni)
                    {
                        string cleanMac = md.Macchina.Replace(" [~]", "");

                        if (cleanMac.Length > 0 &&
                            cleanMac.CompareTo(manual) != 0 && cleanMac.CompareTo(mrx) != 0)
                        {
                            if (cleanMac.CompareTo(selectedMachine) == 0)
                            {
                                if (!currentMachineCreated)
                                {
                                    currentMachineCreated = true;
                                    // Only the text before the first space is kept. A matching "MX
                                    // 200 [~]" is compared as "MX 200", is written as "MX", and
                                    // sets inverted.
                                    currentMachine.InnerText = cleanMac.Contains(" ") ? cleanMac.Split(' ')[0] : cleanMac;
                                    if (md.Macchina.Contains(" [~]"))
                                    {
                                        inverted = true;
                                    }
                                }
                                macCounter++;
                            }
                        }
                    }
                }
                #endregion

                // Angolo3D is split on every '-' and only the first two parts are used. A value
                // with no '-' makes angoli[1] throw; the outer catch logs it and nothing is saved.
                string[] angoli = piece.Angolo3D.Split('-');
                // When inverted, left and right swap. For "45 - 90!", ang_sx is 45 and ang_dx is
                // 90 normally, and the two are swapped when inverted. Only the spaces next to the
                // '-' are trimmed, and every '!' is removed.
                string sxvalue = !inverted ? angoli[0].TrimEnd(' ') : angoli[1].TrimStart(' ');
                
                if (sxvalue.Contains("!"))
                {
                    sxvalue = sxvalue.Replace("!", "");
                }
                XmlElement ang_sx = doc.CreateElement("ang_sx");
                ang_sx.InnerText = sxvalue;
                PieceItem.AppendChild(ang_sx);

                string dxvalue = !inverted ? angoli[1].TrimStart(' ') : angoli[0].TrimEnd(' ');
                
                if (dxvalue.Contains("!"))
                {
                    dxvalue = dxvalue.Replace("!", "");
                }
                XmlElement ang_dx = doc.CreateElement("ang_dx");
                ang_dx.InnerText = dxvalue;
                PieceItem.AppendChild(ang_dx);

                //se non è stato aggiunto il valore per la macchina corrente
                //verrà inseria a vuoto solo per far comparire il pezzo
                if (!currentMachineCreated)
                {
                    currentMachine.InnerText = " ";
                    PieceItem.AppendChild(currentMachine);
                    strDebug += currentMachine.InnerText + " ";
                }
                else
                {
                    PieceItem.AppendChild(currentMachine);
                    strDebug += currentMachine.InnerText + " ";
                    
                    // num must equal the number of machining children written below. The second
                    // pass repeats the first pass's filter exactly, so a change to one filter must
                    // be made to both.
                    XmlElement machinings = doc.CreateElement("machinings");
                    machinings.SetAttribute("num", macCounter.ToString());
                    PieceItem.AppendChild(machinings);

                    foreach (MacData md in piece.Lavorazioni)
                    {
                        string cleanMac = md.Macchina.Replace(" [~]", "");

                        if (cleanMac.Length > 0 &&
                            cleanMac.CompareTo(manual) != 0 && cleanMac.CompareTo(mrx) != 0)
                        {
                            if (cleanMac.CompareTo(selectedMachine) == 0)
                            {
                                XmlElement machining = doc.CreateElement("machining");
                                machinings.AppendChild(machining);

                                XmlElement name = doc.CreateElement("name");
                                name.InnerText = md.Lavorazioni;
                                machining.AppendChild(name);

                                strDebug += md.Lavorazioni + " ";

                                XmlElement type = doc.CreateElement("type");
                                type.InnerText = md.MacType;
                                machining.AppendChild(type);

                                XmlElement reverse = doc.CreateElement("reverse");
                                reverse.InnerText = md.Reverse;
                                machining.AppendChild(reverse);

                                #region Variabili
                                // Only machinings of type "2" get a variables block, holding one
                                // variable named by VarName.
                                if (md.MacType.Equals("2"))
                                {
                                    XmlElement variables = doc.CreateElement("variables");
                                    machining.AppendChild(variables);

                                    XmlElement variable = doc.CreateElement("variable");
                                    variables.AppendChild(variable);

                                    XmlElement xvarname = doc.CreateElement("name");
                                    xvarname.InnerText = md.VarName;
                                    variable.AppendChild(xvarname);

                                    XmlElement xvarvalue = doc.CreateElement("value");
                                    if (md.Macchina.Contains(" [~]"))
                                    {
                                        xvarvalue.InnerText = (piece.Lunghezza - Convert.ToDouble(md.Quota)).ToString();
                                    }
                                    else
                                    {
                                        xvarvalue.InnerText = md.Quota;
                                    }
                                    variable.AppendChild(xvarvalue);
                                }
                                #endregion
                            }
                        }
                    }
                }
                #endregion

                #region Save xml
                try
                {
                    // A save failure is logged on its own, so the trace string is still returned.
                    doc.Save(filename);
                }
                catch (Exception) 
                {
                    LogManager.WriteLogException("Tentativo fallito di SALVARE il file " + filename);
                }
                #endregion
            }
            catch (Exception ex)
            { 
                LogManager.WriteLogException("CreateTempXMLFileForCPP - " + ex.Message);
            }

            return strDebug;
        }
    }
}
