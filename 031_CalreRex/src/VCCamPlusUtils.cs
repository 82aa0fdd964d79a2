/*
 * Builds input for an external CAM tool for one piece and launches that tool. RunCamPlus looks for
 * a file named by macItem.Lavorazioni under the preview control's LDTPath, reads the tool's
 * executable path from the Windows registry, and starts the tool as a separate process with a
 * machine name and that file. CreateTempXMLFileForCPP writes a one-piece XML document to the temp
 * folder and returns a readable summary of what it wrote. ListAzimut and ListZenit are static
 * tables read through public static indexes, so every caller in the process shares the same
 * current selection. Neither method rethrows: failures are logged and the method returns normally.
 */
using AxCAMplusPreviewLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Media.Media3D;

using DorraLor.Core.FPPro;


namespace CalreRex
{
    public static class VCCamPlusUtils
    {
        #region params

        /// <summary>
        /// Read only through GetAzimutValue with AzimutIndex, so the valid index range is 0 to 3.
        /// </summary>
        private static List<double> ListAzimut = new List<double> { 30.0, 180.0, 210.0, 0.0 };
        /// <summary>
        /// Public and unchecked, so any code may set it, and a value outside 0..3 makes
        /// GetAzimutValue throw ArgumentOutOfRangeException.
        /// </summary>
        public static int AzimutIndex = 0;

        /// <summary>
        /// Works like ListAzimut but has eight entries, so ZenitIndex must stay within 0..7.
        /// </summary>
        private static List<double> ListZenit = new List<double> { 45.0, 90.0, 135.0, 180.0, 225.0, 270.0, 315.0, 0.0 };
        public static int ZenitIndex = 0;

        #endregion

        #region utils

        /// <summary>
        /// Returns the entry at the shared index; for example, AzimutIndex 1 gives 180.0.
        /// </summary>
        public static double GetAzimutValue()
        {
            return ListAzimut[AzimutIndex];
        }

        /// <summary>
        /// For example, ZenitIndex 2 gives 135.0 and index 7 gives 0.0.
        /// </summary>
        public static double GetZenitValue()
        {
            return ListZenit[ZenitIndex];
        }

        /// <summary>
        /// Acts only when the Lavorazioni text of macItem contains "LDT" or "LDX"; otherwise it
        /// returns without doing anything. The started process is neither waited on nor kept, so
        /// the method returns as soon as the process starts.
        /// </summary>
        public static void RunCamPlus(MacData macItem, PieceData tempItem, AxCAMplusPreview cppl)
        {
            try
            {
                if (macItem.Lavorazioni.Contains("LDT") || macItem.Lavorazioni.Contains("LDX"))
                {
                    string filename = string.Empty;

                    // Looks first in a subfolder named after the piece's Serie, then directly in
                    // LDTPath; for example, Serie "S1" and Lavorazioni "A.LDT" try
                    // LDTPath\S1\A.LDT and then LDTPath\A.LDT.
                    string fname = Path.Combine(cppl.LDTPath, tempItem.Serie, macItem.Lavorazioni);
                    if (File.Exists(fname))
                    {
                        filename = fname;
                    }
                    else
                    {
                        fname = Path.Combine(cppl.LDTPath, macItem.Lavorazioni);
                        if (File.Exists(fname))
                        {
                            filename = fname;
                        }
                    }

                    // Reached when neither candidate exists; the user sees a translated not-found
                    // message and nothing is launched.
                    if (string.IsNullOrEmpty(filename))
                    {
                        MessageBox.Show(FppTranslator.FppTranslatorMsg.GetValue("FILE_NON_TROVATO_2", "") + " - " + filename);
                        return;
                    }

                    //avvio la visualizzazione solo se su questa macchina ci sono lavorazioni con extension LDT
                    RegistryKey camPlusClsIdKey = Registry.ClassesRoot.OpenSubKey("CAMplus.Document");
                    // If the class key is absent, the method ends silently, with no message and no
                    // log entry.
                    if (camPlusClsIdKey != null)
                    {
                        // read the server path from the protocol/StdFileEditing/server subtree
                        string camPlusPath = camPlusClsIdKey.OpenSubKey(@"protocol\StdFileEditing\server").GetValue(null).ToString();
                        Process CamPlus;
                        CamPlus = new Process();
                        // The machine name has " [~]" removed before it is passed; for example,
                        // Macchina "M1 [~]" yields /machine:"M1".
                        CamPlus.StartInfo.FileName = camPlusPath;
                        // The file path is quoted, so a path containing spaces reaches the tool
                        // as a single argument.
                        CamPlus.StartInfo.Arguments = string.Format("/machine:\"{0}\" \"{1}\"", macItem.Macchina.Replace(" [~]", ""), filename);
                        // Run in external mode
                        CamPlus.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here, including a class key without the server subkey or a
                // process that cannot start; only the exception message is logged, and the caller
                // gets no signal.
                FppLogManager.LogManager.WriteLogException("RunCamPlus - " + ex.Message);
            }
        }

        /// <summary>
        /// Returns a space-separated summary built alongside the XML; for example, Utilizzo "A",
        /// Serie "S", Codice "C", matched machine "M1" and two rows "L1" and "L2" give "A S\C - M1
        /// L1 L2 ". The summary is returned even when saving fails or an exception stops the build
        /// partway, in which case it holds only the parts added before the failure.
        /// </summary>
        public static string CreateTempXMLFileForCPP(PieceData piece, string fileXml, string selectedMachine)
        {
            string description = string.Empty;
            // fileXml is combined with the temp path from FPProIni, so reusing a name replaces the
            // file from the previous call.
            string FileName = Path.Combine(FPProIni.System.TmpPath, fileXml);
            try
            {
                //Se il file già esiste provo a eliminarlo
                if (File.Exists(FileName))
                {
                    // A failed delete is only logged; the later Save may then fail as well, and
                    // that is logged separately.
                    try
                    {
                        File.Delete(FileName);
                    }
                    catch (Exception)
                    {
                        FppLogManager.LogManager.WriteLogException("Tentativo fallito di ELIMINARE il file " + FileName);
                    }
                }

                XmlDocument xmlDoc = new XmlDocument();
                // XmlDocument.Save to a file path writes using the encoding named in this
                // declaration.
                XmlNode node = xmlDoc.CreateXmlDeclaration("1.0", "windows-1252", null);
                xmlDoc.AppendChild(node);

                //Nodo radice del documento per CAMPLus
                XmlElement lot = xmlDoc.CreateElement("lot");
                // The tree built below is lot > num_items and job > item > label, model, opening >
                // pieces > group > piece; num_items and piecesnum are fixed at 1 because exactly
                // one piece is written.
                xmlDoc.AppendChild(lot);

                XmlElement numitems = xmlDoc.CreateElement("num_items");
                numitems.InnerText = "1";
                lot.AppendChild(numitems);

                XmlElement job = xmlDoc.CreateElement("job");
                lot.AppendChild(job);

                XmlElement item = xmlDoc.CreateElement("item");
                job.AppendChild(item);

                XmlElement label = xmlDoc.CreateElement("label");
                label.InnerText = piece.Voce;
                item.AppendChild(label);

                XmlElement model = xmlDoc.CreateElement("model");
                item.AppendChild(model);

                //1)Opening | 2)Sash | 3)Mullion
                XmlElement opening = xmlDoc.CreateElement("opening");
                opening.SetAttribute("op_type", piece.Utilizzo);
                item.AppendChild(opening);
                description += piece.Utilizzo + " ";

                XmlElement pieces = xmlDoc.CreateElement("pieces");
                pieces.SetAttribute("piecesnum", "1");
                opening.AppendChild(pieces);

                XmlElement group = xmlDoc.CreateElement("group");
                pieces.AppendChild(group);

                XmlElement item1 = xmlDoc.CreateElement("piece");
                item1.SetAttribute("p_type", "0"); //punto rispetto a cui viene effettuata la quota di mortasatura
                item1.SetAttribute("compound", "no");
                item1.SetAttribute("extended_type", piece.Utilizzo);
                group.AppendChild(item1);

                XmlElement serie = xmlDoc.CreateElement("serie");
                serie.InnerText = piece.Serie;
                item1.AppendChild(serie);
                description += piece.Serie + @"\";

                XmlElement code = xmlDoc.CreateElement("code");
                code.InnerText = piece.Codice;
                item1.AppendChild(code);
                description += piece.Codice + " - ";

                XmlElement length = xmlDoc.CreateElement("length");
                // Lunghezza is formatted with the current culture, so the decimal separator
                // follows the regional settings.
                length.InnerText = piece.Lunghezza.ToString();
                item1.AppendChild(length);

                // Angolo is read as "left-right"; for example, "45! - 90" gives angSx "45" and
                // angDx "90" after trimming and removing "!". Without a '-' the index 1 below
                // throws, the outer catch logs it, and no file is saved. Any parts after the
                // second are ignored.
                string[] angval = piece.Angolo.Split('-');

                string angSx = angval[0].TrimEnd(' ');
                if (angSx.Contains("!"))
                {
                   angSx = angSx.Replace("!", "");
                }
                XmlElement ang_sx = xmlDoc.CreateElement("ang_sx");
                ang_sx.InnerText = angSx;
                item1.AppendChild(ang_sx);

                string angDx = angval[1].TrimStart(' ');
                if (angDx.Contains("!"))
                {
                    angDx = angDx.Replace("!", "");
                }
                XmlElement ang_dx = xmlDoc.CreateElement("ang_dx");
                ang_dx.InnerText = angDx;
                item1.AppendChild(ang_dx);

                // Rows whose machine equals this translated manual label or "(MRX)" are never
                // written as machinings.
                string manual = "(" + FppTranslator.FppTranslatorMsg.GetValue("MANUALE", "") + ")";

                string MRX = "(MRX)";

                int machineNumber = 0;
                XmlElement mch_ch_name = xmlDoc.CreateElement("machine_name");
                bool IsMachineSet = false;
                // This first pass only picks the machine name and counts the matching rows, so the
                // num attribute is known when the machinings element is created.
                if (piece.Lavorazioni.Count > 0)
                {
                    int cnt = 0;
                    foreach (var item2 in piece.Lavorazioni)
                    {
                        string MachineNoBrakets = item2.Macchina.Replace(" [~]", "");

                        // A row matches when its machine name, with " [~]" removed, is non-empty,
                        // differs from both excluded labels and equals selectedMachine. The second
                        // loop repeats the same test; both tests must stay identical, or num will
                        // not equal the number of machining elements.
                        if (MachineNoBrakets.Length > 0 &&
                             MachineNoBrakets.CompareTo(manual) != 0 &&
                             MachineNoBrakets.CompareTo(MRX) != 0 &&
                             MachineNoBrakets.CompareTo(selectedMachine) == 0)
                        {
                            if (IsMachineSet == false)
                            {
                                IsMachineSet = true;
                                // Only the first matching row sets the name, and only the text
                                // before its first space is kept; for example, "M1 LEFT" becomes
                                // "M1".
                                mch_ch_name.InnerText = MachineNoBrakets.Contains(" ") ? MachineNoBrakets.Split(' ')[0] : MachineNoBrakets;
                            }

                            cnt++;
                        }
                    }

                    machineNumber = cnt;
                }

                // With no matching row, the piece gets a machine_name of a single space and no
                // machinings element at all.
                if (IsMachineSet == false)
                {
                    mch_ch_name.InnerText = " ";
                    item1.AppendChild(mch_ch_name);
                    description += mch_ch_name.InnerText + " ";
                }
                else
                {
                    item1.AppendChild(mch_ch_name);
                    description += mch_ch_name.InnerText + " ";

                    XmlElement mch_ch = xmlDoc.CreateElement("machinings");
                    mch_ch.SetAttribute("num", machineNumber.ToString());
                    item1.AppendChild(mch_ch);

                    // Rows are written in collection order, one machining element per matching
                    // row, each holding a single variable.
                    foreach (var item2 in piece.Lavorazioni)
                    {
                        string MachineNoBrakets = item2.Macchina.Replace(" [~]", "");

                        if (MachineNoBrakets.Length > 0 &&
                             MachineNoBrakets.CompareTo(manual) != 0 &&
                             MachineNoBrakets.CompareTo(MRX) != 0 &&
                             MachineNoBrakets.CompareTo(selectedMachine) == 0)
                        {
                            XmlElement mch_chIDX = xmlDoc.CreateElement("machining");
                            mch_ch.AppendChild(mch_chIDX);

                            XmlElement machining_name = xmlDoc.CreateElement("name");
                            machining_name.InnerText = item2.Lavorazioni;
                            mch_chIDX.AppendChild(machining_name);

                            description += item2.Lavorazioni + " ";

                            XmlElement machining_type = xmlDoc.CreateElement("type");
                            machining_type.InnerText = item2.MacType;
                            mch_chIDX.AppendChild(machining_type);

                            XmlElement machining_reverse = xmlDoc.CreateElement("reverse");
                            machining_reverse.InnerText = item2.Reverse;
                            mch_chIDX.AppendChild(machining_reverse);

                            XmlElement machining_vars = xmlDoc.CreateElement("variables");
                            mch_chIDX.AppendChild(machining_vars);

                            XmlElement machining_var = xmlDoc.CreateElement("variable");
                            machining_vars.AppendChild(machining_var);

                            XmlElement var_name = xmlDoc.CreateElement("name");
                            var_name.InnerText = item2.VarName;
                            machining_var.AppendChild(var_name);

                            XmlElement var_value = xmlDoc.CreateElement("value");

                            //se le macchine hanno lavorazioni che dipendono dall'altra estremità bisogna prenderla 
                            if (item2.Macchina.Contains(" [~]"))
                            {
                                // Rows whose original machine name contains " [~]" are measured
                                // from the other end; for example, Lunghezza 1000 and Quota "250"
                                // give "750". Quota is parsed with the current culture, and a
                                // non-numeric value throws into the outer catch.
                                var_value.InnerText = (piece.Lunghezza - Convert.ToDouble(item2.Quota)).ToString();
                            }
                            else
                            {
                                // All other rows pass Quota through unchanged as text.
                                var_value.InnerText = item2.Quota;
                            }

                            machining_var.AppendChild(var_value);
                        }
                    }
                }

                // A failed save is logged and does not stop the summary from being returned.
                try
                {
                    xmlDoc.Save(FileName);
                }
                catch (Exception)
                {
                    FppLogManager.LogManager.WriteLogException("Tentativo fallito di SALVARE il file " + FileName);
                }
            }
            catch (Exception ex)
            {
                FppLogManager.LogManager.WriteLogException("CreateTempXMLFileForCPP - " + ex.Message);
            }

            return description;
        }

        #endregion
    }
}
