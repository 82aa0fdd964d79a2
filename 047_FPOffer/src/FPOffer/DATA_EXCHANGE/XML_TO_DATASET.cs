/*
 * Loads an XML export into the static typed DataSet_Report, copying each known table row by row
 * and tagging every copied row with STATE_ROW "OK" or "ERROR_READ_XML". readXmlAndFillDataSet
 * drives the work: it rebuilds _DataSet_Report, walks the XML tables in file order and hands each
 * to its fill or update method, so later tables can read what earlier ones stored, chiefly the
 * first ConfigReport row and the first Contatti row. Some tables also push text, images and layout
 * values into the static fields of ReportModel_DatiDitta_FromMivemex and into the serie,
 * reportmodel and anagraficaserie database tables over the shared connections of
 * ConnectionRepository. Nearly every method catches and logs its own exceptions through
 * FPDLogError instead of passing them on.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;

using BRISATO;
using FPOffer.ConnectionUtility;

namespace FPOffer.DATA_EXCHANGE
{
    /// <summary>
    /// DATA_EXCHANGE.XML_TO_DATASET
    /// 
    /// Carica il file xml ed effettua lo split delle varie 
    /// tabelle all'interno della variabile di tipo DataSet dichiarata pubblica
    /// rendendola a disposizione degli altri metodi della classe
    /// </summary>
    public class XML_TO_DATASET
    {
        #region Definizione Variabili Public

        // fname Path di lavoro
        public static string _fNameSerie_XML = BRISATO.Utility.RootPath + @"\DATA_EXCHANGE\" + Environment.UserName + "_SERIE.xml";          // xml file
        /// <summary>
        /// Path of the main document XML read by readXmlAndFillDataSet and checked by
        /// writeXmlSchemaDataSet, fixed when the type is first used as
        /// RootPath\DATA_EXCHANGE\&lt;Windows user&gt;.xml; for user "op1" that is
        /// RootPath\DATA_EXCHANGE\op1.xml, and the serie path above follows the same pattern with a
        /// _SERIE suffix. In the web application readXmlAndFillDataSet overwrites it with a
        /// _KEY_MASTER-based name, and the new value stays for every later caller of this static
        /// field.
        /// </summary>
        public static string _fNameDoc_XML = BRISATO.Utility.RootPath + @"\DATA_EXCHANGE\" + Environment.UserName + @".xml";          // xml file 
        /// <summary>
        /// Fixed names of two report list files in the same DATA_EXCHANGE folder. Unlike the
        /// document paths they carry no user name or key, so every user working under one RootPath
        /// points at the same two files.
        /// </summary>
        public static string _fNameListReports_FPPRO_XML =
           BRISATO.Utility.RootPath + @"\DATA_EXCHANGE\ListReports_FPPRO.xml";          // xml file 
        public static string _fNameListReports_MIVEMEX_XML =
            BRISATO.Utility.RootPath + @"\DATA_EXCHANGE\ListReports_MIVEMEX.xml";          // xml file 

        /// <summary>
        /// Shared typed DataSet that every fill method writes into and every getter reads.
        /// readXmlAndFillDataSet replaces it with a fresh instance before loading, so rows from an
        /// earlier load are dropped, and any reference a caller kept to the previous instance still
        /// shows the old data.
        /// </summary>
        public static DataSet_Report _DataSet_Report = new DataSet_Report();

        /// <summary>
        /// Extra closing text. When it is not empty, update_ReportModel_Ditta appends it to both
        /// the TestoFi and TestoFiOrd texts, and its presence alone is enough to build those texts
        /// even when the XML row gives no closing text. This class only reads it.
        /// </summary>
        public static string _testoFinaleAggiuntivoForMivemex = ""; //for web application

        /// <summary>
        /// Receives the ConfigReport Disclaimer value, lowercased, and only when
        /// Program._IS_WEB_APPLICATION is true; in the desktop application it keeps whatever value
        /// it already had.
        /// </summary>
        public static string _testoDisclaimer = ""; //for web application
        public static string _showCover = ""; // sono serviti per la stampa in queste produzioni e quindi abbiamo fatto queste variabili.

        /// <summary>
        /// Read by update_SpecificheTecniche: in the web application a value of "HTML_LONG" or
        /// "IMG_HTML", compared after uppercasing, makes it build the series description as HTML
        /// instead of RTF. This class never assigns it.
        /// </summary>
        public static string _stHtmlLong = ""; // sono serviti per la stampa in queste produzioni e quindi abbiamo fatto queste variabili.

        /// <summary>
        /// "1" or "0", set by fillDataTable_ConfigReport from PrezzoLordo and SwCaller. Being
        /// static, it keeps the value of the previous load when a new XML has no ConfigReport rows.
        /// </summary>
        public static string _prezziNetti = "0";

        /// <summary>
        /// Refreshed near the end of each readXmlAndFillDataSet call from the HIDE_ESCLUSO_IVA line
        /// of FPOFFER.ini: "1" when readOptionFromFpOfferIni_HIDE_ESCLUSO_IVA returns true,
        /// otherwise "0".
        /// </summary>
        public static string _hideEsclusoIva = "0";

        public static string _usePersonalSCF  = "0";
        #endregion

        #region riempimento files delle tabelle interne al dataset : DataSet_Report
        /// <summary>
        /// isEmpty_DataSet_Report
        /// </summary>
        /// <returns></returns>
        public static bool isEmpty_DataSet_Report()
        {
            // Starts as empty and is cleared only when the shared DataSet exists and holds at
            // least one ConfigReport row, so a load that filled other tables but no ConfigReport
            // still counts as empty. An exception is logged and leaves the answer true.
            bool ret = true;
            try
            {
                if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report != null)
                {
                    if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows.Count > 0)
                    {
                        ret = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }


        /// <summary>
        /// readXmlAndFillDataSet
        /// </summary>
        public static void readXmlAndFillDataSet()
        {
            // Rebuilds _DataSet_Report from the document XML in a fixed order: choose the path,
            // reset the DataSet, read the file with DataSet.ReadXml, then dispatch each table by
            // name. Tables with other names, OTHER_DATA included, are ignored by the switch;
            // OTHER_DATA is read only from inside the ConfigReport and Ditta cases. The
            // HIDE_ESCLUSO_IVA option is read last, after a missing file as well, but an exception
            // during loading jumps straight to the outer catch and skips it.
            try
            {

                // ho ricevuto il calling delle serie da compilare e ricavo il percorso dei file xml
                if (Program._IS_WEB_APPLICATION)
                {


                    // In the web application the document name comes from Program._KEY_MASTER, so
                    // key "K1" gives RootPath\DATA_EXCHANGE\K1.xml. The value is written into the
                    // static field, not a local, and remains for writeXmlSchemaDataSet and any
                    // later call.
                    DATA_EXCHANGE.XML_TO_DATASET._fNameDoc_XML = BRISATO.Utility.RootPath + @"\DATA_EXCHANGE\" + Program._KEY_MASTER + ".xml";

                }

                // A fresh DataSet_Report is made before the file is checked, so a missing or
                // unreadable file leaves an empty set behind and isEmpty_DataSet_Report then
                // returns true.
                DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report = new DataSet_Report();
                if (File.Exists(_fNameDoc_XML))
                {

                    System.Data.DataSet prevXmlDataSet = new System.Data.DataSet();
                    // ReadXml without a schema infers one: each repeated element name becomes a
                    // table and every inferred column is a string, which is why the fill methods
                    // call ToString on each value and parse numbers themselves.
                    prevXmlDataSet.ReadXml(_fNameDoc_XML);

                    if (prevXmlDataSet != null)
                    {
                        if (prevXmlDataSet.Tables != null)
                        {
                            // The loop follows the table order of the inferred DataSet, which is
                            // the order in which element names first appear in the file. Several
                            // cases depend on it: VariantiVociPrev, MarcaturaCE,
                            // SpecificheTecniche and Ditta read the first ConfigReport row, Ditta
                            // also reads the first Contatti row, and the
                            // STRING_FORMAT_DATI_DITTA_RTF value loaded in the ConfigReport case
                            // is the template Ditta uses. ConfigReport and Contatti therefore need
                            // to come before those tables in the XML.
                            foreach (System.Data.DataTable currTab in prevXmlDataSet.Tables)
                            {
                                // Table names are compared with case, so an element named
                                // "configreport" matches no case and its rows are skipped without
                                // any log entry.
                                switch (currTab.TableName)
                                {
                                    case "ConfigReport":
                                        // ConfigReport is copied first and then, in the same case,
                                        // single settings are looked up in the OTHER_DATA table by
                                        // its CODICE column, with the value taken from the Valore
                                        // column of the first matching row.
                                        fillDataTable_ConfigReport(currTab);
                                        // cosi posso vedere le stringhe che arrivano.
                                        try
                                        {
                                            // This block has its own try, so a bad OTHER_DATA
                                            // value is logged and the switch still goes on with
                                            // the next table. Everything after the failing lookup
                                            // inside the block is skipped, though: a SHOW_LOGO_SCF
                                            // value of "1" makes Convert.ToBoolean throw and
                                            // leaves the logo sizes and the RGB color untouched.
                                            if (prevXmlDataSet.Tables.Contains("OTHER_DATA"))
                                            {
                                                if (prevXmlDataSet.Tables["OTHER_DATA"] != null && prevXmlDataSet.Tables["OTHER_DATA"].Rows.Count > 0)
                                                {

                                                    // One DataView serves every lookup. Each assignment
                                                    // to RowFilter replaces the previous filter rather
                                                    // than narrowing it, so every lookup sees the whole
                                                    // OTHER_DATA table; the using block disposes the
                                                    // view when the lookups end.
                                                    using (DataView dv_value = new DataView(prevXmlDataSet.Tables["OTHER_DATA"]))
                                                    {
                                                        dv_value.RowFilter = "CODICE = 'STRING_FORMAT_DATI_DITTA_RTF'";
                                                        // Only the count decides here. With no matching row
                                                        // the static keeps the value left by the previous
                                                        // load, since nothing in this class resets it before
                                                        // reading.
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            // The text is an RTF template with company data
                                                            // markers; update_ReportModel_Ditta uses it in place
                                                            // of its own built-in templates whenever it is not
                                                            // empty, so an empty Valore here makes Ditta fall
                                                            // back to the built-in fiscal code or VAT template.
                                                            ReportModel_DatiDitta_FromMivemex._DatiDittaRTF = dv_value[0]["Valore"].ToString();
                                                        }
                                                        dv_value.RowFilter = "CODICE = 'SHOW_LOGO_SCF'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            // Convert.ToBoolean on a string accepts only "True"
                                                            // or "False" in any letter case, with surrounding
                                                            // white space; any other text, "1" included, throws
                                                            // and ends the OTHER_DATA block.
                                                            ReportModel_DatiDitta_FromMivemex.ShowLogoSCF = Convert.ToBoolean(dv_value[0]["Valore"].ToString());
                                                        }
                                                        dv_value.RowFilter = "CODICE = 'LOGO_WIDTH_SCF'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            // float.TryParse uses the current culture and writes
                                                            // 0 into the static field when the text does not
                                                            // parse, so "abc" sets the width to 0 instead of
                                                            // keeping the earlier value. "12,5" becomes 12.5
                                                            // only where the comma is the decimal separator;
                                                            // elsewhere the comma is read as a group separator.
                                                            float.TryParse(dv_value[0]["Valore"].ToString(), out ReportModel_DatiDitta_FromMivemex.LogoWidthSCF);
                                                        }
                                                        dv_value.RowFilter = "CODICE = 'LOGO_HEIGHT_SCF'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            float.TryParse(dv_value[0]["Valore"].ToString(), out ReportModel_DatiDitta_FromMivemex.LogoHeightSCF);
                                                        }
                                                        // The X and Y positions follow the same TryParse
                                                        // rule as the sizes: an absent code leaves the
                                                        // static as it was, an unparsable value sets it to
                                                        // 0, and no range check is made, so a negative
                                                        // number is stored as given.
                                                        dv_value.RowFilter = "CODICE = 'LOGO_LOCATION_XSCF'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            float.TryParse(dv_value[0]["Valore"].ToString(), out ReportModel_DatiDitta_FromMivemex.LogoLocationXSCF);
                                                        }
                                                        dv_value.RowFilter = "CODICE = 'LOGO_LOCATION_YSCF'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            float.TryParse(dv_value[0]["Valore"].ToString(), out ReportModel_DatiDitta_FromMivemex.LogoLocationYSCF);
                                                        }

                                                        // The SCB lookups repeat the four SCF ones for a
                                                        // second logo set with its own statics; a missing
                                                        // code keeps its static unchanged while a present
                                                        // but unparsable one resets it to 0.
                                                        dv_value.RowFilter = "CODICE = 'LOGO_WIDTH_SCB'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            float.TryParse(dv_value[0]["Valore"].ToString(), out ReportModel_DatiDitta_FromMivemex.LogoWidthSCB);
                                                        }
                                                        dv_value.RowFilter = "CODICE = 'LOGO_HEIGHT_SCB'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            float.TryParse(dv_value[0]["Valore"].ToString(), out ReportModel_DatiDitta_FromMivemex.LogoHeightSCB);
                                                        }
                                                        dv_value.RowFilter = "CODICE = 'LOGO_LOCATION_XSCB'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            float.TryParse(dv_value[0]["Valore"].ToString(), out ReportModel_DatiDitta_FromMivemex.LogoLocationXSCB);
                                                        }
                                                        dv_value.RowFilter = "CODICE = 'LOGO_LOCATION_YSCB'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            float.TryParse(dv_value[0]["Valore"].ToString(), out ReportModel_DatiDitta_FromMivemex.LogoLocationYSCB);
                                                        }


                                                        // RGB is the last lookup of the block, so any
                                                        // exception in an earlier lookup leaves
                                                        // TemplateReport.MIVEMEX unchanged.
                                                        dv_value.RowFilter = "CODICE = 'RGB'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            // An empty Valore is skipped before splitting;
                                                            // without this check "" would split into one element
                                                            // and fall through the count test anyway, so the
                                                            // check only saves that work.
                                                            if (dv_value[0]["Valore"] != null && (!dv_value[0]["Valore"].ToString().Equals("")))
                                                            {
                                                                // RGB is expected as three comma-separated integers,
                                                                // for example "0,120,215". Any other element count
                                                                // leaves TemplateReport.MIVEMEX unchanged.
                                                                string[] aryRgb = dv_value[0]["Valore"].ToString().Split(",".ToCharArray());
                                                                if (aryRgb.Length == 3)
                                                                {
                                                                    // Each part may carry spaces, as in "0, 120, 215",
                                                                    // because integer parsing allows leading and
                                                                    // trailing white space. Convert.ToInt16 throws on
                                                                    // non-numeric parts and Color.FromArgb throws for
                                                                    // any component outside 0 to 255, so "0,300,0" is
                                                                    // logged by the catch below and the color stays as
                                                                    // it was.
                                                                    TemplateReport.MIVEMEX = System.Drawing.Color.FromArgb(Convert.ToInt16(aryRgb[0]), Convert.ToInt16(aryRgb[1]), Convert.ToInt16(aryRgb[2]));
                                                                }
                                                            }
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                        catch (System.Exception ex)
                                        {
                                            FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                        }
                                        break;
                                    case "Contatti":
                                        // Every Contatti row is copied, but
                                        // getCurrentValueFromTableContatti and
                                        // update_ReportModel_Ditta read only the first one.
                                        fillDataTable_Contatti(currTab);
                                        break;
                                    case "Ditta":
                                        // Ditta is first copied into the DataSet and then turned
                                        // into report model texts and images;
                                        // update_ReportModel_Ditta reads ConfigReport and
                                        // Contatti, so those tables must already have been handled
                                        // earlier in this loop.
                                        fillDataTable_Ditta(currTab);
                                        update_ReportModel_Ditta(currTab);

                                        // This lookup runs after update_ReportModel_Ditta on
                                        // purpose of order: a PRIVACY_RTF entry overwrites
                                        // _CondzioniGeneraliDiVenditaRTF, which the MSSQL path of
                                        // update_ReportModel_Ditta has just set from
                                        // getTestiPrivacy_Mivemex, so the XML text wins when
                                        // present and the built-in text stays otherwise.
                                        try
                                        {
                                            if (prevXmlDataSet.Tables.Contains("OTHER_DATA"))
                                            {
                                                if (prevXmlDataSet.Tables["OTHER_DATA"] != null && prevXmlDataSet.Tables["OTHER_DATA"].Rows.Count > 0)
                                                {
                                                    using (DataView dv_value = new DataView(prevXmlDataSet.Tables["OTHER_DATA"]))
                                                    {
                                                        dv_value.RowFilter = "CODICE = 'PRIVACY_RTF'";
                                                        if (dv_value != null && dv_value.Count > 0)
                                                        {
                                                            // With several PRIVACY_RTF rows only the first in
                                                            // table order is taken, since the view is read at
                                                            // index 0.
                                                            ReportModel_DatiDitta_FromMivemex._CondzioniGeneraliDiVenditaRTF = dv_value[0]["Valore"].ToString();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (System.Exception ex)
                                        {
                                            FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                        }


                                        break;
                                    case "Preventivi":
                                        // Preventivi rows are copied with optional columns left
                                        // unset when absent; getCurrentValueFromTablePreventivi
                                        // later reads only the first row.
                                        fillDataTable_Preventivi(currTab);
                                        break;
                                    case "Serie":
                                        // Serie rows are copied as text; setValuta, when called,
                                        // prefixes their totals with the currency.
                                        fillDataTable_Serie(currTab);
                                        break;
                                    case "VociPreventivi":
                                        // Each item row carries its image both as Base64 text and
                                        // as decoded bytes after fillDataTable_VociPreventivi.
                                        fillDataTable_VociPreventivi(currTab);
                                        break;
                                    case "VariantiVociPrev":
                                        // VariantiVociPrev reads SwCaller from the first
                                        // ConfigReport row to decide the MIVEMEX rewriting, so its
                                        // output depends on ConfigReport coming first in the file.
                                        fillDataTable_VariantiVociPrev(currTab);
                                        break;
                                    case "SpesePreventivi":
                                        fillDataTable_SpesePreventivi(currTab);
                                        break;

                                    case "SpecificheTecniche":
                                        // SpecificheTecniche rows are not copied into the DataSet
                                        // at all; update_SpecificheTecniche only writes their
                                        // texts and images to the serie database table.
                                        update_SpecificheTecniche(currTab);
                                        break;

                                    case "MarcaturaCE":
                                        // MarcaturaCE is kept as its own table and also turned
                                        // into extra VariantiVociPrev rows, so CE values appear
                                        // among the item variants, placed before or after the XML
                                        // variants depending on which table comes first in the
                                        // file.
                                        fillDataTable_MarcaturaCE(currTab);
                                        update_VariantiVociPrev_Width_CE(currTab);
                                        break;


                                    case "VociPreventiviJif":
                                        // VociPreventiviJif parses several columns as numbers and
                                        // booleans, so a malformed value marks that row with
                                        // ERROR_READ_XML rather than stopping the load.
                                        fillDataTable_VociPreventiviJif(currTab);
                                        break;

                                    case "VociIVA":
                                        fillDataTable_VociIVA(currTab);
                                        break;

                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no file nothing is loaded and only this message is raised;
                    // _DataSet_Report stays the empty instance created above.
                    FPOffer.Utility.Utility.msg("FILE NOT FOUND " + "\r\n" + _fNameDoc_XML, FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None);
                }

                // Runs after a missing file as well, so the INI option is always refreshed unless
                // an exception during loading has already jumped to the catch.
                _hideEsclusoIva = readOptionFromFpOfferIni_HIDE_ESCLUSO_IVA() ? "1" : "0";
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// writeXmlSchemaDataSet
        /// </summary>
        /// <returns></returns>
        public static void writeXmlSchemaDataSet(DataSet_Report _DataSet_Report)
        {
            // Writes the column layout of every table of the DataSet passed in, which shadows the
            // static field of the same name, as text files through writeFieldTable. It does
            // nothing unless the current document XML exists, although it never reads that file,
            // and a null DataSet is skipped.
            try
            {

                if (File.Exists(_fNameDoc_XML))
                {


                    if (_DataSet_Report != null)
                    {
                        if (_DataSet_Report.Tables != null)
                        {
                            foreach (System.Data.DataTable currTab in _DataSet_Report.Tables)
                            {
                                writeFieldTable(currTab);
                            }
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        

        /// <summary>
        /// 
        /// Esegue un file txt con il nome della tabella del dataset con il formato e il nome della colonna
        /// 
        /// </summary>
        /// <param name="tab"></param>
        private static void writeFieldTable(DataTable tab)
        {
            try
            {
                if (tab != null)
                {
                    if (tab.Columns != null && tab.Columns.Count > 0)
                    {
                        // One line per column, in column order, holding the column name and the
                        // full .NET type name; a column Note of type string gives "Note |
                        // System.String".
                        string[] toFile = new string[tab.Columns.Count];
                        for (int i = 0; i < tab.Columns.Count; i++)
                        {
                            toFile[i] = tab.Columns[i].ColumnName + " | " + tab.Columns[i].DataType.ToString();

                        }

                        // The folder is created on first use; File.WriteAllLines then overwrites
                        // any older file named after the same table, so only the latest layout of
                        // each table is kept. A table without columns produces no file.
                        if (!Directory.Exists(@"C:\TracciatoDataSet"))
                        {
                            Directory.CreateDirectory(@"C:\TracciatoDataSet");
                        }
                        File.WriteAllLines(@"C:\TracciatoDataSet\" + tab.TableName + ".txt", toFile);
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }


        #region riempimento file del dataset "DataSet_Report.ConfigReport"

        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.ConfigReport
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_ConfigReport(System.Data.DataTable tabOrig)
        {
            // Copies each ConfigReport row into the typed table. Each row has its own try: a
            // missing column stops that row at the failing field, marks it ERROR_READ_XML and
            // still adds it with the fields set so far, while other rows go on. The repeated name
            // check keeps the method from filling ConfigReport from a differently named table.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("ConfigReport"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                // NewConfigReportRow only creates a detached row with the table's
                                // schema; it joins the table at AddConfigReportRow below, after
                                // its fields and STATE_ROW are set.
                                DataSet_Report.ConfigReportRow rowToFill = _DataSet_Report.ConfigReport.NewConfigReportRow();
                                try
                                {
                                    rowToFill.IdReport = currRow["IdReport"].ToString(); ////1
                                    rowToFill.DecrReport = currRow["DecrReport"].ToString();
                                    rowToFill.Fornitore = currRow["Fornitore"].ToString();
                                    rowToFill.SwCaller = currRow["SwCaller"].ToString(); ////FPI
                                    rowToFill.Language = currRow["Language"].ToString(); ////

                                    rowToFill.PrezzoLordo = currRow["PrezzoLordo"].ToString(); ////0 o 1
                                    // _prezziNetti is the inverse of PrezzoLordo for callers other
                                    // than FPPRO: PrezzoLordo "0" gives "1", any other text such
                                    // as "1" or "" gives "0". For SwCaller "FPPRO", compared after
                                    // uppercasing, it is always "0". With several ConfigReport
                                    // rows the last one decides.
                                    if (!rowToFill.SwCaller.ToUpper().Equals("FPPRO"))
                                    {
                                        DATA_EXCHANGE.XML_TO_DATASET._prezziNetti = currRow["PrezzoLordo"].ToString().Equals("0") ? "1" : "0";
                                    }
                                    else
                                    {
                                        DATA_EXCHANGE.XML_TO_DATASET._prezziNetti = "0";
                                    }
                                    rowToFill.Valuta = currRow["Valuta"].ToString();

                                    // Disclaimer is read only in the web application, so a desktop
                                    // XML without that column still loads cleanly; in the web
                                    // application a missing Disclaimer column throws and marks the
                                    // row ERROR_READ_XML, leaving Valuta set but the disclaimer
                                    // unset.
                                    if (Program._IS_WEB_APPLICATION)
                                    {
                                        rowToFill.Disclaimer = currRow["Disclaimer"].ToString().ToLower();
                                        DATA_EXCHANGE.XML_TO_DATASET._testoDisclaimer = rowToFill.Disclaimer;
                                    }
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                // The row is added even when reading failed, so anything reading
                                // ConfigReport must check STATE_ROW; on failure every field after
                                // the failing one stays unset.
                                _DataSet_Report.ConfigReport.AddConfigReportRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion

        #region riempimento file del dataset "DataSet_Report.Contatti"
        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.Contatti
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_Contatti(System.Data.DataTable tabOrig)
        {
            // Same row-by-row copy as fillDataTable_ConfigReport: per-row try, ERROR_READ_XML on a
            // missing required column, and the row added in both cases.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("Contatti"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.ContattiRow rowToFill = _DataSet_Report.Contatti.NewContattiRow();
                                try
                                {
                                    rowToFill.CodCon = currRow["CodCon"].ToString();
                                    rowToFill.DenCon = currRow["DenCon"].ToString();
                                    rowToFill.ConInd = currRow["ConInd"].ToString();
                                    rowToFill.CAPCon = currRow["CAPCon"].ToString();
                                    rowToFill.CFICon = currRow["CFICon"].ToString();
                                    rowToFill.PIVCon = currRow["PIVCon"].ToString();
                                    rowToFill.ConTel = currRow["ConTel"].ToString();
                                    rowToFill.IndirEMail = currRow["IndirEMail"].ToString();
                                    rowToFill.SitoWeb = currRow["SitoWeb"].ToString();

                                    // CodPrivacyP9 and ClausoleConsegna pass through NZ with "0"
                                    // and "" as fallbacks. update_ReportModel_Ditta later treats a
                                    // first-row CodPrivacyP9 other than exactly "0" as consent
                                    // when marking the second consent pair of the privacy text.
                                    rowToFill.CodPrivacyP9 = ConnectionUtility.ConnectDB.NZ(currRow["CodPrivacyP9"].ToString(), "0").ToString();
                                    rowToFill.ClausoleConsegna = ConnectionUtility.ConnectDB.NZ(currRow["ClausoleConsegna"].ToString(), "").ToString();


                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.Contatti.AddContattiRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        public static string getCurrentValueFromTableContatti(string fieldName)
        {
            // Returns one column of the first Contatti row as text, passed through NZ with "" as
            // fallback. No rows gives "", and an unknown column name throws inside the try, is
            // logged, and also gives "".
            string ret = "";
            try
            {
                if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report != null)
                {
                    if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Contatti != null)
                    {
                        if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Contatti.Rows.Count > 0)
                        {
                            ret = ConnectionUtility.ConnectDB.NZ(DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Contatti.Rows[0][fieldName], "").ToString();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }
        #endregion

        #region riempimento file del dataset "DataSet_Report.Ditta"
        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.Ditta
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_Ditta(System.Data.DataTable tabOrig)
        {
            // Copies only the company fields kept in the DataSet; postal code, city, province,
            // images and long texts of the same XML row are not stored here but read straight from
            // the original table by update_ReportModel_Ditta.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("Ditta"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.DittaRow rowToFill = _DataSet_Report.Ditta.NewDittaRow();
                                try
                                {
                                    rowToFill.DittaRagSoc = currRow["DittaRagSoc"].ToString();               ////A                               
                                    rowToFill.DittaCFI = currRow["DittaCFI"].ToString();                     ////A                               
                                    rowToFill.DittaInd = currRow["DittaInd"].ToString();                     ////A                               
                                    rowToFill.DittaMail = currRow["DittaMail"].ToString();                   ////A                               
                                    rowToFill.DittaNote = currRow["DittaNote"].ToString();                   ////A                               
                                    rowToFill.DittaPIVA = currRow["DittaPIVA"].ToString();                   ////A                               
                                    rowToFill.DittaWeb = currRow["DittaWeb"].ToString();                     ////A                               
                                    rowToFill.DittaTel = currRow["DittaTel"].ToString();                     ////A                               
                                    rowToFill.DittaFax = currRow["DittaFax"].ToString();                     ////A                               
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.Ditta.AddDittaRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region riempimento file del dataset "DataSet_Report.Preventivi"

        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.Preventivi
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_Preventivi(System.Data.DataTable tabOrig)
        {
            // Same copy pattern as the other fill methods. Columns tested with Columns.Contains
            // are optional and stay unset when absent; the rest are required, and a missing one
            // marks the row ERROR_READ_XML.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("Preventivi"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.PreventiviRow rowToFill = _DataSet_Report.Preventivi.NewPreventiviRow();
                                try
                                {
                                    rowToFill.IdPrev = currRow["IdPrev"].ToString();                      //EX0218241        
                                    rowToFill.DataPrev = currRow["DataPrev"].ToString();                  //13/11/2017 18:34:26
                                    rowToFill.CodCon = currRow["CodCon"].ToString();                      //cliente1
                                    rowToFill.Note = currRow["Note"].ToString();
                                    rowToFill.Ordine = currRow["Ordine"].ToString();
                                    rowToFill.DenRifCli = currRow["DenRifCli"].ToString();
                                    rowToFill.DataCons = currRow["DataCons"].ToString();
                                    rowToFill.Revisione = currRow["Revisione"].ToString();
                                    rowToFill.Utente = currRow["Utente"].ToString();
                                    // The site fields CantDen, CantInd and CantCitta are optional,
                                    // so XML from callers that do not send them still produces OK
                                    // rows.
                                    if (tabOrig.Columns.Contains("CantDen"))
                                    {
                                        rowToFill.CantDen = currRow["CantDen"].ToString();
                                    }
                                    if (tabOrig.Columns.Contains("CantInd"))
                                    {
                                        rowToFill.CantInd = currRow["CantInd"].ToString();
                                    }
                                    if (tabOrig.Columns.Contains("CantCitta"))
                                    {
                                        rowToFill.CantCitta = currRow["CantCitta"].ToString();
                                    }
                                    rowToFill.TotImponibile = currRow["TotImponibile"].ToString();        //832,32
                                    rowToFill.TotSc = currRow["TotSc"].ToString();                        //232,32
                                    rowToFill.TotIVA = currRow["TotIVA"].ToString();                      //110,00
                                    rowToFill.IVA = currRow["IVA"].ToString();                            //20,00
                                    rowToFill.TotGenerale = currRow["TotGenerale"].ToString();            //710,32
                                    rowToFill.Sconto = currRow["Sconto"].ToString();                      //C20
                                    if (tabOrig.Columns.Contains("ScontoForm"))
                                    {
                                        rowToFill.ScontoForm = currRow["ScontoForm"].ToString();          //C20
                                    }
                                    if (tabOrig.Columns.Contains("TotDocumento"))
                                    {
                                        rowToFill.TotDocumento = currRow["TotDocumento"].ToString();      //832,32
                                    }
                                    if (tabOrig.Columns.Contains("TestoIn"))
                                    {
                                        rowToFill.TestoIn = currRow["TestoIn"].ToString();
                                    }
                                    if (tabOrig.Columns.Contains("TestoFi"))
                                    {
                                        rowToFill.TestoFi = currRow["TestoFi"].ToString();
                                    }
                                    rowToFill.TotSpese = currRow["TotSpese"].ToString();                  //0,00
                                    rowToFill.TotSpeseEscluse = currRow["TotSpeseEscluse"].ToString();    //4,32
                                    // DescTipoPag is optional and goes through NZ with "" as
                                    // fallback when present.
                                    if (tabOrig.Columns.Contains("DescTipoPag"))
                                    {
                                        rowToFill.DescTipoPag = ConnectionUtility.ConnectDB.NZ(currRow["DescTipoPag"].ToString(), "").ToString();
                                    }
                                    try
                                    {
                                        // ScontoApplicato is TotImponibile minus TotSc, each
                                        // parsed with the current culture and taken as 0 when it
                                        // does not parse, then formatted with two decimals. With
                                        // the sample values in a comma-decimal culture, 832,32
                                        // minus 232,32 gives 600, written "600,00"; an empty TotSc
                                        // yields the whole TotImponibile.
                                        double tmpTotImponibile = 0.0;
                                        double.TryParse(currRow["TotImponibile"].ToString(), out tmpTotImponibile);
                                        double tmpTotSc = 0.0;
                                        double.TryParse(currRow["TotSc"].ToString(), out tmpTotSc);
                                        double tmpCalcoloScontoApplicato = tmpTotImponibile - tmpTotSc;
                                        // Format "N2" also adds group separators, so 1234.5
                                        // becomes "1,234.50" or "1.234,50" depending on the
                                        // current culture.
                                        rowToFill.ScontoApplicato = tmpCalcoloScontoApplicato.ToString("N2");
                                    }
                                    catch (System.Exception ex)
                                    {
                                        rowToFill.ScontoApplicato = "0.00";
                                        FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    }
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                // As elsewhere, the row is added whether reading succeeded or not;
                                // only STATE_ROW tells them apart.
                                _DataSet_Report.Preventivi.AddPreventiviRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        public static string getCurrentValueFromTablePreventivi(string fieldName)
        {
            // Same lookup as getCurrentValueFromTableContatti, applied to the first Preventivi
            // row: no rows or an unknown column both give "".
            string ret = "";
            try
            {
                if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report != null)
                {
                    if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Preventivi != null)
                    {
                        if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Preventivi.Rows.Count > 0)
                        {
                            ret = ConnectionUtility.ConnectDB.NZ(DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Preventivi.Rows[0][fieldName], "").ToString();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }
        #region riempimento file del dataset "DataSet_Report.Serie"

        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.Serie
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_Serie(System.Data.DataTable tabOrig)
        {
            // Copies each series row as text; none of the values are parsed, so totals keep the
            // formatting of the XML.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("Serie"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.SerieRow rowToFill = _DataSet_Report.Serie.NewSerieRow();
                                try
                                {
                                    rowToFill.IdPrev = currRow["IdPrev"].ToString();
                                    rowToFill.CodSerie = currRow["CodSerie"].ToString();                 //95159
                                    rowToFill.DescSerie = currRow["DescSerie"].ToString();
                                    rowToFill.ProgStampa = currRow["ProgStampa"].ToString();             //1
                                    rowToFill.Countitem = currRow["Countitem"].ToString();               //3
                                    rowToFill.Sconto = currRow["Sconto"].ToString();                     //c20,10
                                    rowToFill.TotSerie = currRow["TotSerie"].ToString();                 //664,18
                                    rowToFill.TotSerieSc = currRow["TotSerieSc"].ToString();             //684,18
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.Serie.AddSerieRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region riempimento file del dataset "DataSet_Report.VociPreventivi"

        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.VociPreventivi
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_VociPreventivi(System.Data.DataTable tabOrig)
        {
            // Same copy pattern as the other fill methods, but Item and ItemRif go through
            // int.Parse: an empty or non-integer value throws, the row is marked ERROR_READ_XML
            // and only IDPrev and Parent are set on it.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("VociPreventivi"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.VociPreventiviRow rowToFill = _DataSet_Report.VociPreventivi.NewVociPreventiviRow();
                                try
                                {
                                    rowToFill.IDPrev = currRow["IDPrev"].ToString();                  //1259990
                                    rowToFill.Parent = currRow["Parent"].ToString();                  //1259990
                                    rowToFill.Item = int.Parse(currRow["Item"].ToString());           //1
                                    rowToFill.ItemRif = int.Parse(currRow["ItemRif"].ToString());     //1
                                    // DTip is the only text field trimmed; the other texts keep
                                    // leading and trailing spaces from the XML.
                                    rowToFill.DTip = currRow["DTip"].ToString().Trim();               //TEMPERED GLASS THICKNESS MM 4
                                    rowToFill.Quant = currRow["Quant"].ToString();                    //2
                                    rowToFill.Largh = currRow["Largh"].ToString();                    //1
                                    rowToFill.Alt = currRow["Alt"].ToString();                        //0,4
                                    rowToFill.UM = currRow["UM"].ToString();                          //m²
                                    rowToFill.Note = currRow["Note"].ToString();
                                    rowToFill.DescEtichetta = currRow["DescEtichetta"].ToString();    //NORM FUNC REQ. FOR TEMPERED GLASS/DIAM 8 S.SET. J. M.SERIES
                                    rowToFill.CodTipTec = currRow["CodTipTec"].ToString();            //CCOCTUD09016
                                    rowToFill.PrezzoUn = currRow["PrezzoUn"].ToString();              //€ 29,00
                                    rowToFill.PrezzoTotUn = currRow["PrezzoTotUn"].ToString();        //€ 29,00
                                    rowToFill.PrezzoTot = currRow["PrezzoTot"].ToString();            //€ 58,00
                                    // The three discounted prices are optional; without their
                                    // columns they are set to the literal text "..." rather than
                                    // left unset.
                                    if (tabOrig.Columns.Contains("PrezzoUnSc"))
                                    {
                                        rowToFill.PrezzoUnSc = currRow["PrezzoUnSc"].ToString();      //€ 29,00
                                    }
                                    else
                                    {
                                        rowToFill.PrezzoUnSc = "...";
                                    }
                                    if (tabOrig.Columns.Contains("PrezzoTotUnSc"))
                                    {
                                        rowToFill.PrezzoTotUnSc = currRow["PrezzoTotUnSc"].ToString();//€ 29,00
                                    }
                                    else
                                    {
                                        rowToFill.PrezzoTotUnSc = "...";
                                    }
                                    if (tabOrig.Columns.Contains("PrezzoTotSc"))
                                    {
                                        rowToFill.PrezzoTotSc = currRow["PrezzoTotSc"].ToString();    //€ 58,00
                                    }
                                    else
                                    {
                                        rowToFill.PrezzoTotSc = "...";
                                    }
                                    rowToFill.Sconto = currRow["Sconto"].ToString();                  //20
                                    try
                                    {
                                        // Figura keeps the Base64 text and Img its decoded bytes.
                                        // A bad Base64 value is logged by the inner catch but the
                                        // row still ends as OK, with Figura set and Img unset; an
                                        // empty text decodes to an empty byte array.
                                        rowToFill.Figura = currRow["Figura"].ToString();
                                        rowToFill.Img = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currRow["Figura"], "").ToString());
                                    }
                                    catch (System.Exception ex)
                                    {
                                        FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    }
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.VociPreventivi.AddVociPreventiviRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region riempimento file del dataset "DataSet_Report.VariantiVociPrev"

        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.VariantiVociPrev
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_VariantiVociPrev(System.Data.DataTable tabOrig)
        {
            try
            {
                // SwCaller is taken from the first ConfigReport row and uppercased; when
                // ConfigReport has not been filled yet it stays empty and none of the MIVEMEX
                // rules below apply.
                string SwCaller = "";
                if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport != null && DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows.Count > 0)
                {
                    SwCaller = DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows[0]["SwCaller"].ToString().ToUpper();
                }
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("VariantiVociPrev"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.VariantiVociPrevRow rowToFill = _DataSet_Report.VariantiVociPrev.NewVariantiVociPrevRow();
                                try
                                {
                                    rowToFill.IDPrev = currRow["IDPrev"].ToString();                      //1259990
                                    rowToFill.Item = currRow["Item"].ToString();                          //1
                                    rowToFill.DescrizTipoVar = currRow["DescrizTipoVar"].ToString();      //REFERENCE
                                    rowToFill.CodVar = currRow["CodVar"].ToString();                      //RIF
                                    // Every DVar starts with a bullet and a space, so the later
                                    // MIVEMEX text for UW and UG variants is appended after that
                                    // prefix.
                                    rowToFill.DVar = "• " + currRow["DVar"].ToString();                   //• 95159
                                    // For MIVEMEX, UW and UG variants, compared after uppercasing,
                                    // get their quantity written into the text: DVar "X", a Qta
                                    // parsing to 1.456 and unit "W" give "• X = 1.46 W", rounded
                                    // to two decimals and printed with the current culture. An
                                    // unparsable Qta gives "= 0".
                                    if (SwCaller.ToUpper().Equals("MIVEMEX"))
                                    {
                                        if (currRow["CodVar"].ToString().ToUpper().Equals("UW") ||
                                            currRow["CodVar"].ToString().ToUpper().Equals("UG"))
                                        {
                                            double tmp_Qta = 0.0;
                                            double.TryParse(currRow["Qta"].ToString(), out tmp_Qta);
                                            tmp_Qta = Math.Round(tmp_Qta, 2);
                                            // The unit is read through the name "un"; DataRow
                                            // lookup ignores case when only one column matches, so
                                            // the "Un" column is found, and a DBNull value adds
                                            // nothing after the space.
                                            string tmp_str = " = " + tmp_Qta + " " + currRow["un"];
                                            rowToFill.DVar = rowToFill.DVar.TrimEnd() + tmp_str;
                                        }
                                    }
                                    rowToFill.Un = currRow["Un"].ToString();                              //pz
                                    rowToFill.Qta = currRow["Qta"].ToString();                            //1
                                    rowToFill.StampaOrd = currRow["StampaOrd"].ToString();                //1
                                    rowToFill.StampaPrev = currRow["StampaPrev"].ToString();              //1
                                    rowToFill.StampaQta = currRow["StampaQta"].ToString();                //0
                                    rowToFill.StampaPrezzi = currRow["StampaPrezzi"].ToString();          //0
                                    rowToFill.VisualizaVarSec = currRow["VisualizaVarSec"].ToString();    //0
                                    // ProgStampa starts at -1. A non-empty text replaces it
                                    // through decimal.TryParse, and a failed parse sets 0, not -1:
                                    // "3" gives 3, "abc" gives 0, and an empty text keeps -1.
                                    decimal tmp = -1;
                                    string tmpValue = ConnectionUtility.ConnectDB.NZ(currRow["ProgStampa"], -1).ToString();
                                    if (!tmpValue.Equals(""))
                                    {
                                        decimal.TryParse(tmpValue, out tmp);
                                    }
                                    rowToFill.ProgStampa = tmp;                                           //1
                                    rowToFill.Prezzo = currRow["Prezzo"].ToString();                      //0
                                    // PrezzoSc, TotRiga and TotRigaSc are optional; when a column
                                    // is absent the field stays unset on the row.
                                    if (tabOrig.Columns.Contains("PrezzoSc"))
                                    {
                                        rowToFill.PrezzoSc = currRow["PrezzoSc"].ToString();              //1
                                    }
                                    if (tabOrig.Columns.Contains("TotRiga"))
                                    {
                                        rowToFill.TotRiga = currRow["TotRiga"].ToString();                //0
                                    }
                                    if (tabOrig.Columns.Contains("TotRigaSc"))
                                    {
                                        rowToFill.TotRigaSc = currRow["TotRigaSc"].ToString();            //0
                                    }
                                    rowToFill.Sconto = currRow["Sconto"].ToString();                      //0
                                    // For MIVEMEX the XML Prezzo is treated as a unit price and
                                    // replaced by quantity times unit price, with the euro sign
                                    // stripped before parsing and put back with a space. If Qta
                                    // reads as 2 and "€ 12,50" as 12.5, Prezzo becomes "€ 25,00"
                                    // in a comma-decimal culture.
                                    if (SwCaller.ToUpper().Equals("MIVEMEX"))
                                    {
                                        double qtaVariante = 0.0;
                                        // qtaVariante holds the quantity parsed from Qta with
                                        // the UI culture. Empty text falls back to "0,00".
                                        qtaVariante = FPOffer.Utility.Utility.getDoubleFromString(ConnectionUtility.ConnectDB.NZ(rowToFill.Qta, "0,00").ToString(), System.Threading.Thread.CurrentThread.CurrentUICulture);
                                        double prezzoUnitarioVariante = 0.0;
                                        prezzoUnitarioVariante = FPOffer.Utility.Utility.getDoubleFromString(ConnectionUtility.ConnectDB.NZ(rowToFill.Prezzo.Replace("€", "").Trim(), "0,00").ToString(), System.Threading.Thread.CurrentThread.CurrentUICulture);

                                        rowToFill.Prezzo = (qtaVariante * prezzoUnitarioVariante).ToString("N2");
                                        rowToFill.Prezzo = "€ " + rowToFill.Prezzo;

                                        // TotRigaSc gets only the same strip, two-decimal reformat
                                        // and "€ " prefix, with no multiplication, so its value
                                        // keeps the amount sent in the XML.
                                        double tmp_TotRigaSc = 0.0;
                                        tmp_TotRigaSc = FPOffer.Utility.Utility.getDoubleFromString(ConnectionUtility.ConnectDB.NZ(rowToFill.TotRigaSc.Replace("€", "").Trim(), "0,00").ToString(), System.Threading.Thread.CurrentThread.CurrentUICulture);
                                        rowToFill.TotRigaSc = tmp_TotRigaSc.ToString("N2");
                                        rowToFill.TotRigaSc = "€ " + rowToFill.TotRigaSc;
                                    }
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                // Rows from this method and the CE rows added by
                                // update_VariantiVociPrev_Width_CE share the table; their relative
                                // order follows the order of the tables in the XML.
                                _DataSet_Report.VariantiVociPrev.AddVariantiVociPrevRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion


        #region riempimento file del dataset "DataSet_Report.MarcaturaCE"

        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.MarcaturaCE
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_MarcaturaCE(System.Data.DataTable tabOrig)
        {
            try
            {
                string SwCaller = "";
                if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport != null && DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows.Count > 0)
                {
                    SwCaller = DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows[0]["SwCaller"].ToString().ToUpper();
                }
                // Copies each CE row as text, keeping IDPrev and Item so the rows can be tied to
                // their item; update_VariantiVociPrev_Width_CE then reuses the same source rows.
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("MarcaturaCE"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.MarcaturaCERow rowToFill = _DataSet_Report.MarcaturaCE.NewMarcaturaCERow();
                                try
                                {
                                    rowToFill.IDPrev = currRow["IDPrev"].ToString();                      //1259990
                                    rowToFill.Item = currRow["Item"].ToString();                          //1
                                    rowToFill.Codice = currRow["Codice"].ToString();                      //RIF
                                    rowToFill.Valore = currRow["Valore"].ToString();
                                    rowToFill.UM = currRow["UM"].ToString();                              //9
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.MarcaturaCE.AddMarcaturaCERow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private static void update_VariantiVociPrev_Width_CE(System.Data.DataTable tabOrig)
        {
            // Turns each CE row into an extra VariantiVociPrev row so CE values print among the
            // variants of the same IDPrev and Item. DVar becomes "• Codice: Valore UM", so Codice
            // "UW", Valore "1,3" and UM "W" give "• UW: 1,3 W"; both print flags are "1", and the
            // other variant fields, ProgStampa included, stay unset.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("MarcaturaCE"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currCon in tabOrig.Rows)
                            {
                                DataSet_Report.VariantiVociPrevRow rowToFill = _DataSet_Report.VariantiVociPrev.NewVariantiVociPrevRow();
                                try
                                {
                                    rowToFill.IDPrev = currCon["IDPrev"].ToString();                        //1259990
                                    rowToFill.Item = currCon["Item"].ToString();                            //1
                                    rowToFill.DVar = "• " + currCon["Codice"].ToString() + ": " + currCon["Valore"].ToString() + " " + currCon["UM"].ToString();                     //• 95159
                                    rowToFill.StampaOrd = "1";                //1
                                    rowToFill.StampaPrev = "1";              //1
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.VariantiVociPrev.AddVariantiVociPrevRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region riempimento file del dataset "DataSet_Report.SpesePreventivi"

        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.SpesePreventivi
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_SpesePreventivi(System.Data.DataTable tabOrig)
        {
            // Copies each expense row as text with the usual per-row try and STATE_ROW marking;
            // nothing is summed here.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("SpesePreventivi"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.SpesePreventiviRow rowToFill = _DataSet_Report.SpesePreventivi.NewSpesePreventiviRow();
                                try
                                {
                                    rowToFill.IDPrev = currRow["IDPrev"].ToString();
                                    rowToFill.Descrizione = currRow["Descrizione"].ToString();
                                    rowToFill.Quant = currRow["Quant"].ToString();
                                    rowToFill.Prezzo = currRow["Prezzo"].ToString();
                                    rowToFill.Totale = currRow["Totale"].ToString();
                                    rowToFill.Inclusa = currRow["Inclusa"].ToString();                   //1 1/0 spesa che non va considerata nel totale
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.SpesePreventivi.AddSpesePreventiviRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region riempimento file del dataset "DataSet_Report.SpecificheTecniche"
        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.SpecificheTecniche
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void update_SpecificheTecniche(System.Data.DataTable tabOrig)
        {
            try
            {
                // The three keys for the serie table come from the first reportmodel row whose
                // FKIdReportTypeModel equals the numeric IdReport of the first ConfigReport row; a
                // non-numeric IdReport becomes 0. Without a ConfigReport row or a matching model,
                // all three stay empty strings.
                string IdReportType = "";
                string FKIdReportStyle = "";
                string IdLanguageModel = "";
                if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport != null && DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows.Count > 0)
                {
                    string IdReport = DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString();
                    int idReportNumber = 0;
                    int.TryParse(IdReport, out idReportNumber);

                    string sqlReadReportModel = "";
                    sqlReadReportModel += " SELECT IdReportModel ,FKIdReportTypeModel ,FKIdReportStyleModel ,IdLanguageModel";
                    sqlReadReportModel += " FROM reportmodel";
                    sqlReadReportModel += " WHERE FKIdReportTypeModel=" + idReportNumber;

                    DataTable tabReportModel = new DataTable();
                    // Only the first returned model row is used; if several models share the type,
                    // the others are ignored.
                    tabReportModel = ConnectionUtility.ConnectDB.RiempiTabella_MSQL(tabReportModel, sqlReadReportModel, true);
                    if (tabReportModel != null && tabReportModel.Rows.Count > 0)
                    {
                        IdReportType = tabReportModel.Rows[0]["FKIdReportTypeModel"].ToString();
                        FKIdReportStyle = tabReportModel.Rows[0]["FKIdReportStyleModel"].ToString();
                        IdLanguageModel = tabReportModel.Rows[0]["IdLanguageModel"].ToString();
                    }
                }

                if (tabOrig != null && tabOrig.Rows.Count > 0)
                {
                    // Each series row is handled inside its own try, so one failed row is logged
                    // and the remaining rows still reach the database.
                    foreach (DataRow currSR in tabOrig.Rows)
                    {
                        try
                        {
                            // CodSerie comes from the CodTip column, and the four text values go
                            // through NZ with "" as fallback; Slogan loses every CRLF pair so it
                            // stays on one line.
                            string CodSerie = ConnectionUtility.ConnectDB.NZ(currSR["CodTip"], "").ToString();
                            string DescrizTip = ConnectionUtility.ConnectDB.NZ(currSR["DescrizTip"], "").ToString();
                            string Slogan = ConnectionUtility.ConnectDB.NZ(currSR["Slogan"], "").ToString().Replace("\r\n", "");
                            string DescEstesa = ConnectionUtility.ConnectDB.NZ(currSR["DescEstesa"], "").ToString();

                            // Every "?" and every right single quotation mark in DescEstesa
                            // becomes an apostrophe before the text is placed into HTML or RTF.
                            DescEstesa = DescEstesa.Replace("?", "'");
                            DescEstesa = DescEstesa.Replace("’", "'");

                            // Recupero le immagini della serie
                            #region Recupero immagini serie

                            byte[] ImmagineST = null;
                            // Each image column is optional: a missing column or a value that is
                            // not valid Base64 leaves the array null, silently, without a log
                            // entry.
                            try
                            {
                                if (tabOrig.Columns.Contains("ImmagineST"))
                                {
                                    if (currSR["ImmagineST"] != null)
                                    {
                                        ImmagineST = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currSR["ImmagineST"], "").ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            byte[] ImmagineAP1 = null;
                            try
                            {
                                if (tabOrig.Columns.Contains("ImmagineAP1"))
                                {
                                    if (currSR["ImmagineAP1"] != null)
                                    {
                                        ImmagineAP1 = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currSR["ImmagineAP1"], "").ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            // StampaAP1, and likewise StampaAP2 and StampaAP3, is true whenever
                            // decoding produced an array, even an empty one from an empty cell;
                            // only the AP4 and AP5 steps below also test the length.
                            bool StampaAP1 = (ImmagineAP1 == null) ? false : true;

                            byte[] ImmagineAP2 = null;
                            try
                            {
                                if (tabOrig.Columns.Contains("ImmagineAP2"))
                                {
                                    if (currSR["ImmagineAP2"] != null)
                                    {
                                        ImmagineAP2 = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currSR["ImmagineAP2"], "").ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            bool StampaAP2 = (ImmagineAP2 == null) ? false : true;

                            byte[] ImmagineAP3 = null;
                            try
                            {
                                if (tabOrig.Columns.Contains("ImmagineAP3"))
                                {
                                    if (currSR["ImmagineAP3"] != null)
                                    {
                                        ImmagineAP3 = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currSR["ImmagineAP3"], "").ToString());
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            bool StampaAP3 = (ImmagineAP3 == null) ? false : true;

                            // When the file has an ImmagineAP4 column it replaces AP1 and forces
                            // StampaAP3 to false even if AP3 decoded; a cell equal to "Lg=="
                            // counts as no image and leaves AP1 null.
                            try
                            {
                                if (tabOrig.Columns.Contains("ImmagineAP4"))
                                {
                                    StampaAP3 = false;
                                    ImmagineAP1 = null;
                                    if (currSR["ImmagineAP4"] != null)
                                    {
                                        if (!currSR["ImmagineAP4"].ToString().Equals("Lg=="))
                                        {
                                            ImmagineAP1 = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currSR["ImmagineAP4"], "").ToString());
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            // StampaAP1 is recomputed in every case with a length check, so after
                            // this line an empty decoded array also counts as no image.
                            StampaAP1 = (ImmagineAP1 == null || ImmagineAP1.Length == 0) ? false : true;

                            // ImmagineAP5 works the same way for AP2 and again clears StampaAP3,
                            // so either column alone is enough to suppress the third image.
                            try
                            {
                                if (tabOrig.Columns.Contains("ImmagineAP5"))
                                {
                                    StampaAP3 = false;
                                    ImmagineAP2 = null;
                                    if (currSR["ImmagineAP5"] != null)
                                    {
                                        if (!currSR["ImmagineAP5"].ToString().Equals("Lg=="))
                                        {
                                            ImmagineAP2 = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currSR["ImmagineAP5"], "").ToString());
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            StampaAP2 = (ImmagineAP2 == null || ImmagineAP2.Length == 0) ? false : true;
                            #endregion

                            string TestRtfST = "";
                            // HTML path, only in the web application with _stHtmlLong set:
                            // DescrizTip is prepended as a bold heading, the IMG_HTML div gets a
                            // font and size added to its style, and Slogan is dropped. With
                            // DescrizTip and DescEstesa both empty, TestRtfST stays "".
                            if (Program._IS_WEB_APPLICATION && (_stHtmlLong.ToUpper().Equals("HTML_LONG") || _stHtmlLong.ToUpper().Equals("IMG_HTML")))
                            {
                                // Lato Web
                                if ((DescrizTip + DescEstesa).Length > 0)
                                {
                                    DescEstesa = "<strong><span style=\"font-family: Tahoma; font-size: 14.0pt;\">" + DescrizTip + "</span></strong></br></br>" + DescEstesa;
                                    DescEstesa = DescEstesa.Replace("<div id=\"IMG_HTML\" style=\"text-align:justify;\">", "<div id=\"IMG_HTML\" style=\"text-align:justify;font-family:Tahoma;font-size:8.0pt;\">");
                                    TestRtfST = DescEstesa;
                                }
                            }
                            else
                            {
                                // le serie sono presenti anche con il codice che non ha matchato in fase di import
                                if ((DescrizTip + Slogan + DescEstesa).Length > 0)
                                {
                                    // RTF path: three placeholders in a fixed template are
                                    // replaced, DescrizTip as a centered title and Slogan and
                                    // DescEstesa as justified paragraphs. Line breaks are removed,
                                    // not turned into RTF paragraphs, and the values go in as
                                    // given. If all three values are empty, TestRtfST stays "".
                                    TestRtfST = "{\\rtf1\\deff0{\\fonttbl{\\f0 Calibri;}{\\f1 Arial Narrow;}{\\f2 Tahoma;}}{\\colortbl ;\\red0\\green0\\blue255 ;}{\\*\\defchp \\fs22}{\\stylesheet {\\ql\\fs22 Normal;}{\\*\\cs1\\fs22 Default Paragraph Font;}{\\*\\cs2\\sbasedon1\\f1\\fs20 Line Number;}{\\*\\cs3\\ul\\fs22\\cf1 Hyperlink;}{\\*\\ts4\\tsrowd\\fs22\\ql\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Normal Table;}{\\*\\ts5\\tsrowd\\sbasedon4\\fs22\\ql\\trbrdrt\\brdrs\\brdrw10\\trbrdrl\\brdrs\\brdrw10\\trbrdrb\\brdrs\\brdrw10\\trbrdrr\\brdrs\\brdrw10\\trbrdrh\\brdrs\\brdrw10\\trbrdrv\\brdrs\\brdrw10\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Table Simple 1;}}{\\*\\listoverridetable}\\nouicompat\\splytwnine\\htmautsp\\sectd\\marglsxn283\\margrsxn283\\margtsxn283\\margbsxn283\\pgwsxn10772\\pghsxn8220\\pard\\plain\\qc{\\lang1040\\langfe1040\\b\\f2\\fs48\\cf0 #DescrizTip#}\\lang1040\\langfe1040\\b\\f2\\fs48\\par\\pard\\plain\\qc\\lang1040\\langfe1040\\b\\f2\\par\\pard\\plain\\qj{\\lang1040\\langfe1040\\b\\f2\\fs26\\cf0 #Slogan#}\\lang1040\\langfe1040\\b\\f2\\fs26\\par\\pard\\plain\\qc\\lang1040\\langfe1040\\b\\f2\\fs20\\par\\pard\\plain\\qj{\\lang1040\\langfe1040\\f2\\cf0 #DescEstesa#}\\lang1040\\langfe1040\\f2\\par}";//la descrizione estesa
                                    TestRtfST = TestRtfST.Replace("#DescrizTip#", DescrizTip);
                                    TestRtfST = TestRtfST.Replace("#Slogan#", Slogan);
                                    TestRtfST = TestRtfST.Replace("#DescEstesa#", DescEstesa.Replace("\r\n", ""));
                                    TestRtfST = TestRtfST.Replace("\r\n", "");
                                }
                            }

                            // Access does nothing. MySQL only updates TestRtfST on an existing
                            // row, so images are not stored and no row is created. MSSQL selects
                            // first and then updates or inserts.
                            switch (ConnectionUtility.ConnectDB.DBAttivo)
                            {
                                case Connection.DBType.Access:
                                    break;
                                case Connection.DBType.MySQL:

                                    // The shared connection from ConnectionRepository is opened
                                    // when closed and left open, so later commands in this loop
                                    // and elsewhere reuse it.
                                    MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                                    if (conn != null && conn.State.Equals(System.Data.ConnectionState.Closed))
                                    {
                                        conn.Open();
                                    }
                                    MySql.Data.MySqlClient.MySqlCommand cmd_Serie = new MySql.Data.MySqlClient.MySqlCommand();
                                    cmd_Serie.Connection = conn;
                                    cmd_Serie.CommandType = System.Data.CommandType.Text;
                                    cmd_Serie.CommandTimeout = 2147483;
                                    cmd_Serie.CommandText = "UPDATE serie SET TestRtfST=?TestRtfST WHERE CodSerie=?CodSerie AND FKIdReportType=?FKIdReportType AND FKIdReportStyle=?FKIdReportStyle AND IdLanguageModel=?IdLanguageModel";
                                    cmd_Serie.Parameters.Clear();
                                    cmd_Serie.Parameters.Add("?TestRtfST", MySql.Data.MySqlClient.MySqlDbType.String).Value = TestRtfST;
                                    cmd_Serie.Parameters.Add("?CodSerie", MySql.Data.MySqlClient.MySqlDbType.String).Value = CodSerie;
                                    cmd_Serie.Parameters.Add("?FKIdReportType", MySql.Data.MySqlClient.MySqlDbType.String).Value = IdReportType;
                                    cmd_Serie.Parameters.Add("?FKIdReportStyle", MySql.Data.MySqlClient.MySqlDbType.String).Value = FKIdReportStyle;
                                    cmd_Serie.Parameters.Add("?IdLanguageModel", MySql.Data.MySqlClient.MySqlDbType.String).Value = IdLanguageModel;
                                    cmd_Serie.ExecuteNonQuery();

                                    break;
                                case Connection.DBType.MSSQL:

                                    // mi faccio la SELECT e poi faccio l'UPDATE o l'INSERT a seconda del risultato ci deve essere sempre un solo record o non ci deve essere niente

                                    string ma_sqlSerie_td = "SELECT serie.* FROM serie WHERE serie.CodSerie = '" + CodSerie.Replace("'", "''") + "' AND serie.FKIdReportType = " + IdReportType + " AND serie.FKIdReportStyle = " + FKIdReportStyle + " AND serie.IdLanguageModel = " + IdLanguageModel;

                                    // The lookup above doubles apostrophes in CodSerie but places
                                    // the three key values unquoted, so they have to hold numeric
                                    // text for the statement to be valid.
                                    System.Data.DataTable rstd = new System.Data.DataTable();
                                    rstd = ConnectionUtility.ConnectDB.RiempiTabella_MSQL(rstd, ma_sqlSerie_td, true);

                                    string sqlUpdate_SerieReportTable = "";
                                    // At most one matching row is expected. Any count above zero
                                    // takes the UPDATE, which rewrites the text, images and their
                                    // flags but keeps StampaRC, StampaST, STLayoutPage and the
                                    // other insert-only values; a null result or no rows takes the
                                    // INSERT.
                                    if (rstd != null && rstd.Rows.Count > 0)
                                    {
                                        sqlUpdate_SerieReportTable += "UPDATE serie SET TestRtfST=@TestRtfST, ImmagineST=@ImmagineST, ImmagineAP1=@ImmagineAP1, StampaAP1=@StampaAP1, ImmagineAP2=@ImmagineAP2, StampaAP2=@StampaAP2, ImmagineAP3=@ImmagineAP3, StampaAP3=@StampaAP3 WHERE CodSerie=@CodSerie AND FKIdReportType=@FKIdReportType AND FKIdReportStyle=@FKIdReportStyle AND IdLanguageModel=@IdLanguageModel";
                                    }
                                    else
                                    {
                                        sqlUpdate_SerieReportTable += "INSERT INTO serie (CodSerie, FKIdReportType, FKIdReportStyle, IdLanguageModel, StampaRC, ImmagineSupRC, ImmagineInfRC, StampaST, TestRtfST, ImmagineST, StampaCT, STLayoutPage, DataUltMod, StampaAP1, ImmagineAP1, StampaAP2, ImmagineAP2, StampaAP3, ImmagineAP3, HeightImgST)\t";
                                        sqlUpdate_SerieReportTable += "VALUES (@CodSerie, @FKIdReportType, @FKIdReportStyle, @IdLanguageModel, @StampaRC, @ImmagineSupRC, @ImmagineInfRC, @StampaST, @TestRtfST, @ImmagineST, @StampaCT, @STLayoutPage, @DataUltMod, @StampaAP1, @ImmagineAP1, @StampaAP2, @ImmagineAP2, @StampaAP3, @ImmagineAP3, @HeightImgST)";
                                    }

                                    System.Data.SqlClient.SqlConnection connSerie = ConnectionRepository.sqlServerConection;
                                    if (connSerie != null && connSerie.State.Equals(System.Data.ConnectionState.Closed))
                                    {
                                        connSerie.Open();
                                    }
                                    System.Data.SqlClient.SqlCommand cmdSerie = new System.Data.SqlClient.SqlCommand();
                                    cmdSerie.Connection = connSerie;
                                    cmdSerie.CommandType = System.Data.CommandType.Text;
                                    cmdSerie.CommandTimeout = 2147483;
                                    cmdSerie.CommandText = sqlUpdate_SerieReportTable;
                                    cmdSerie.Parameters.Clear();
                                    // All parameters are added for both statements; the UPDATE
                                    // refers to only some of them.
                                    cmdSerie.Parameters.Add("@CodSerie", System.Data.SqlDbType.VarChar).Value = CodSerie;
                                    cmdSerie.Parameters.Add("@FKIdReportType", System.Data.SqlDbType.VarChar).Value = IdReportType;
                                    cmdSerie.Parameters.Add("@FKIdReportStyle", System.Data.SqlDbType.VarChar).Value = FKIdReportStyle;
                                    cmdSerie.Parameters.Add("@IdLanguageModel", System.Data.SqlDbType.VarChar).Value = IdLanguageModel;
                                    // Insert-only defaults: StampaRC and StampaCT false, StampaST
                                    // true, no RC images, layout "IMG_RTF", HeightImgST 75, and
                                    // DataUltMod today, since SqlDbType.Date keeps only the date
                                    // part.
                                    cmdSerie.Parameters.Add("@StampaRC", System.Data.SqlDbType.TinyInt).Value = false;
                                    cmdSerie.Parameters.Add("@ImmagineSupRC", System.Data.SqlDbType.VarBinary).Value = System.DBNull.Value;
                                    cmdSerie.Parameters.Add("@ImmagineInfRC", System.Data.SqlDbType.VarBinary).Value = System.DBNull.Value;
                                    cmdSerie.Parameters.Add("@StampaST", System.Data.SqlDbType.TinyInt).Value = true;
                                    cmdSerie.Parameters.Add("@TestRtfST", System.Data.SqlDbType.VarChar).Value = TestRtfST;
                                    // A null image array goes through NZ with DBNull.Value as
                                    // fallback, so the column is written as NULL rather than as an
                                    // empty value.
                                    cmdSerie.Parameters.Add("@ImmagineST", System.Data.SqlDbType.VarBinary).Value = FPOffer.ConnectionUtility.ConnectDB.NZ(ImmagineST, System.DBNull.Value);
                                    cmdSerie.Parameters.Add("@StampaCT", System.Data.SqlDbType.TinyInt).Value = false;
                                    cmdSerie.Parameters.Add("@STLayoutPage", System.Data.SqlDbType.VarChar).Value = "IMG_RTF";
                                    cmdSerie.Parameters.Add("@DataUltMod", System.Data.SqlDbType.Date).Value = DateTime.Now;            // data ultima modifica
                                    cmdSerie.Parameters.Add("@ImmagineAP1", System.Data.SqlDbType.VarBinary).Value = FPOffer.ConnectionUtility.ConnectDB.NZ(ImmagineAP1, System.DBNull.Value);
                                    cmdSerie.Parameters.Add("@StampaAP1", System.Data.SqlDbType.TinyInt).Value = StampaAP1;
                                    cmdSerie.Parameters.Add("@ImmagineAP2", System.Data.SqlDbType.VarBinary).Value = FPOffer.ConnectionUtility.ConnectDB.NZ(ImmagineAP2, System.DBNull.Value);
                                    cmdSerie.Parameters.Add("@StampaAP2", System.Data.SqlDbType.TinyInt).Value = StampaAP2;
                                    cmdSerie.Parameters.Add("@ImmagineAP3", System.Data.SqlDbType.VarBinary).Value = FPOffer.ConnectionUtility.ConnectDB.NZ(ImmagineAP3, System.DBNull.Value);
                                    cmdSerie.Parameters.Add("@StampaAP3", System.Data.SqlDbType.TinyInt).Value = StampaAP3;
                                    cmdSerie.Parameters.Add("@HeightImgST", System.Data.SqlDbType.Float).Value = 75;
                                    cmdSerie.ExecuteNonQuery();

                                    break;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region riempimento file del dataset "DataSet_Report.VociPreventiviJif"
        /// <summary>
        /// riempie i campi della tabella: DataSet_Report.VociPreventiviJif
        /// </summary>
        /// <param name="tabOrig"></param>
        private static void fillDataTable_VociPreventiviJif(System.Data.DataTable tabOrig)
        {
            // Numeric columns go through decimal.Parse in the current culture and FpPro through
            // bool.Parse, so "1" in FpPro or "abc" in Indice throws and marks the row
            // ERROR_READ_XML with the later fields unset.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("VociPreventiviJif"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.VociPreventiviJifRow rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                                try
                                {
                                    rowToFill.IdPrev = currRow["IdPrev"].ToString();                  //1259990
                                    rowToFill.Item = decimal.Parse(ConnectionUtility.ConnectDB.NZ(currRow["Item"].ToString(), 0).ToString());
                                    rowToFill.IDImpostaz = decimal.Parse(ConnectionUtility.ConnectDB.NZ(currRow["IDImpostaz"].ToString(), 0).ToString());
                                    rowToFill.Tipo = currRow["Tipo"].ToString();
                                    rowToFill.Indice = decimal.Parse(ConnectionUtility.ConnectDB.NZ(currRow["Indice"].ToString(), 0).ToString());
                                    rowToFill.Descrizione = currRow["Descrizione"].ToString();
                                    rowToFill.Valore = currRow["Valore"].ToString();
                                    rowToFill.Note = currRow["Note"].ToString();
                                    rowToFill.Disegno = currRow["Disegno"].ToString();
                                    rowToFill.DescOrig = currRow["DescOrig"].ToString();
                                    rowToFill.ValOrig = currRow["ValOrig"].ToString();
                                    rowToFill.VariabileCad = currRow["VariabileCad"].ToString();
                                    // bool.Parse accepts only "True" or "False" in any case, so a
                                    // numeric flag such as "0" fails this row.
                                    rowToFill.FpPro = bool.Parse(ConnectionUtility.ConnectDB.NZ(currRow["FpPro"].ToString(), false).ToString());
                                    rowToFill.EsprValid = currRow["EsprValid"].ToString();
                                    rowToFill.FormulaCalc = currRow["FormulaCalc"].ToString();
                                    rowToFill.Visibile = decimal.Parse(ConnectionUtility.ConnectDB.NZ(currRow["Visibile"].ToString(), 0).ToString()); ;
                                    rowToFill.Codice = currRow["Codice"].ToString();

                                    rowToFill.VisibileWeb = decimal.Parse(ConnectionUtility.ConnectDB.NZ(currRow["VisibileWeb"].ToString(), 0).ToString());
                                    rowToFill.ModificabileWeb = decimal.Parse(ConnectionUtility.ConnectDB.NZ(currRow["ModificabileWeb"].ToString(), 0).ToString());

                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Appends nine fixed VociPreventiviJif rows for IdPrev "PW170007", item 1, with codes TT,
        /// UG, APR, RWL, APE, WT, BUR, RP and TL, each with a description and unit text. The table
        /// is not cleared first, so each call adds nine more rows.
        /// </summary>
        private static void fillDataTable_VociPreventiviJif_ForTest()
        {
            try
            {
                DataSet_Report.VociPreventiviJifRow rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "TT";
                rowToFill.Descrizione = "Trasmittanza termica";
                rowToFill.Valore = "W/m^2";
                rowToFill.Codice = "TT";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);

                rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "UG";
                rowToFill.Descrizione = "Valore UG del vetro";
                rowToFill.Valore = "W/m^2";
                rowToFill.Codice = "UG";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);

                rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "APR";
                rowToFill.Descrizione = "Prestazione acustica";
                rowToFill.Valore = "dB";
                rowToFill.Codice = "APR";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);

                rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "RWL";
                rowToFill.Descrizione = "Resistenza al carico del vento";
                rowToFill.Valore = "Classe raggiunta";
                rowToFill.Codice = "RWL";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);

                rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "APE";
                rowToFill.Descrizione = "Permeabilità all’aria";
                rowToFill.Valore = "Classe raggiunta";
                rowToFill.Codice = "APE";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);

                rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "WT";
                rowToFill.Descrizione = "Tenuta all’acqua";
                rowToFill.Valore = "km/h";
                rowToFill.Codice = "WT";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);

                rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "BUR";
                rowToFill.Descrizione = "Resistenza all’effrazione";
                rowToFill.Valore = "Classe raggiunta";
                rowToFill.Codice = "BUR";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);

                rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "RP";
                rowToFill.Descrizione = "Fattore solare";
                rowToFill.Valore = "%";
                rowToFill.Codice = "RP";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);

                rowToFill = _DataSet_Report.VociPreventiviJif.NewVociPreventiviJifRow();
                rowToFill.IdPrev = "PW170007";
                rowToFill.Item = 1;
                rowToFill.Tipo = "TL";
                rowToFill.Descrizione = "Trasmittanza luminosa";
                rowToFill.Valore = "%";
                rowToFill.Codice = "TL";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociPreventiviJif.AddVociPreventiviJifRow(rowToFill);
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion

        #region riempimento file del dataset "DataSet_Report.VociIVA"
        private static void fillDataTable_VociIVA(System.Data.DataTable tabOrig)
        {
            // Copies VAT summary rows; the XML column is "IdPrev" while the typed field is IDPrev.
            // Descrizione and DescrizioneModello are optional and stay unset when their columns
            // are absent.
            try
            {
                if (tabOrig != null)
                {
                    if (tabOrig.TableName.Equals("VociIVA"))
                    {
                        if (tabOrig.Rows.Count > 0)
                        {
                            foreach (DataRow currRow in tabOrig.Rows)
                            {
                                DataSet_Report.VociIVARow rowToFill = _DataSet_Report.VociIVA.NewVociIVARow();
                                try
                                {
                                    rowToFill.IDPrev = currRow["IdPrev"].ToString();                  //1259990
                                    rowToFill.Imponibile = currRow["Imponibile"].ToString();
                                    rowToFill.AliquotaIVA = currRow["AliquotaIVA"].ToString();
                                    rowToFill.CodiceIVA = currRow["CodiceIVA"].ToString();
                                    rowToFill.Imposta = currRow["Imposta"].ToString();
                                    rowToFill.Totale = currRow["Totale"].ToString();

                                    if (tabOrig.Columns.Contains("Descrizione"))
                                    {
                                        rowToFill.Descrizione = currRow["Descrizione"].ToString();
                                    }
                                    if (tabOrig.Columns.Contains("DescrizioneModello"))
                                    {
                                        rowToFill.DescrizioneModello = currRow["DescrizioneModello"].ToString();
                                    }
                                    rowToFill.STATE_ROW = "OK";
                                }
                                catch (System.Exception ex)
                                {
                                    FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                                    rowToFill.STATE_ROW = "ERROR_READ_XML";
                                }
                                _DataSet_Report.VociIVA.AddVociIVARow(rowToFill);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Appends two fixed VAT rows for IdPrev "PW170010", one at 10% and one at 20%, with their
        /// amounts as text; each call adds both again.
        /// </summary>
        private static void fillDataTable_VociIVA_ForTest()
        {
            try
            {
                DataSet_Report.VociIVARow rowToFill = _DataSet_Report.VociIVA.NewVociIVARow();
                rowToFill.IDPrev = "PW170010";
                rowToFill.Imponibile = "900,00";
                rowToFill.AliquotaIVA = "10%";
                rowToFill.CodiceIVA = "CIVA_10";
                rowToFill.Imposta = "90,00";
                rowToFill.Totale = "910,00";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociIVA.AddVociIVARow(rowToFill);

                rowToFill = _DataSet_Report.VociIVA.NewVociIVARow();
                rowToFill.IDPrev = "PW170010";
                rowToFill.Imponibile = "92,47";
                rowToFill.AliquotaIVA = "20%";
                rowToFill.CodiceIVA = "CIVA_20";
                rowToFill.Imposta = "18,50";
                rowToFill.Totale = "110,97";
                rowToFill.STATE_ROW = "OK";
                _DataSet_Report.VociIVA.AddVociIVARow(rowToFill);
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private static void update_ReportModel_Ditta(System.Data.DataTable tabOrig)
        {
            // Builds the company header, presentation text, logo, intro and closing texts and the
            // privacy text from each Ditta row, then, by DBAttivo, writes DatiDittaRTF to
            // reportmodel (MySQL) or prepares an UPDATE command and fills the
            // ReportModel_DatiDitta_FromMivemex statics (MSSQL). Model keys come from the first
            // reportmodel row for the first ConfigReport IdReport, as in
            // update_SpecificheTecniche. With several Ditta rows the work repeats and the last
            // row's values remain.
            try
            {
                // stabilisco il core del report
                // non posso usare il valore della variabile avutaDalWebServiceID_MODELLO_REPORT
                // perchè posso effettuare la stampa dal caller
                string IdReportModel = "";
                string FKIdReportTypeModel = "";
                string FKIdReportStyleModel = "";
                string IdLanguageModel = "";
                if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport != null && DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows.Count > 0)
                {

                    string IdReport = DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString();
                    int idReportNumber = 0;
                    int.TryParse(IdReport, out idReportNumber);

                    // select per la lettura del record desiderato.
                    string sqlReadReportModel = "";
                    sqlReadReportModel += " SELECT IdReportModel ,FKIdReportTypeModel ,FKIdReportStyleModel ,IdLanguageModel";
                    sqlReadReportModel += " FROM reportmodel";
                    sqlReadReportModel += " WHERE FKIdReportTypeModel=" + idReportNumber;

                    DataTable tabReportModel = new System.Data.DataTable();
                    tabReportModel = ConnectionUtility.ConnectDB.RiempiTabella_MSQL(tabReportModel, sqlReadReportModel, true);
                    if (tabReportModel != null && tabReportModel.Rows.Count > 0)
                    {
                        IdReportModel = tabReportModel.Rows[0]["IdReportModel"].ToString();
                        FKIdReportTypeModel = tabReportModel.Rows[0]["FKIdReportTypeModel"].ToString();
                        FKIdReportStyleModel = tabReportModel.Rows[0]["FKIdReportStyleModel"].ToString();
                        IdLanguageModel = tabReportModel.Rows[0]["IdLanguageModel"].ToString();
                    }
                }
                // checkCodP9 is true unless the first Contatti row's CodPrivacyP9 is exactly "0";
                // with no Contatti rows it stays false, which marks the denial box in the second
                // consent pair.
                bool checkCodP9 = false;
                if (DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Contatti != null && DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Contatti.Rows.Count > 0)
                {
                    checkCodP9 = DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report.Contatti.Rows[0]["CodPrivacyP9"].ToString().Equals("0") ? false : true;
                }
                if (tabOrig != null && tabOrig.Rows.Count > 0)
                {
                    foreach (DataRow currRow in tabOrig.Rows)
                    {
                        try
                        {
                            // DittaInd gets postal code, city and province appended, each with one
                            // space and only when not empty: "X" with postal code "Y", an empty
                            // city and province "Z" gives "X Y Z".
                            string DittaRagSoc = currRow["DittaRagSoc"].ToString();
                            string DittaInd = currRow["DittaInd"].ToString();
                            if (!currRow["DittaCap"].ToString().Equals(""))
                            {
                                DittaInd += " " + currRow["DittaCap"].ToString();
                            }
                            if (!currRow["DittaCitta"].ToString().Equals(""))
                            {
                                DittaInd += " " + currRow["DittaCitta"].ToString();
                            }
                            if (!currRow["DittaProv"].ToString().Equals(""))
                            {
                                DittaInd += " " + currRow["DittaProv"].ToString();
                            }
                            string DittaTel = currRow["DittaTel"].ToString();
                            string DittaFax = currRow["DittaFax"].ToString();
                            string DittaWeb = currRow["DittaWeb"].ToString();
                            string DittaMail = currRow["DittaMail"].ToString();
                            // DittaCfi and DittaPiva differ in case from DittaCFI and DittaPIVA
                            // used in fillDataTable_Ditta; DataRow lookup ignores case when only
                            // one column matches, so both read the same columns.
                            string DittaCFI = currRow["DittaCfi"].ToString();
                            string DittaPIVA = currRow["DittaPiva"].ToString();

                            // costruzione della stringa DatiDittaRTF

                            string ma_DatiDittaRTF = "";
                            // Template choice: a non-empty _DatiDittaRTF from OTHER_DATA is used
                            // as the template; otherwise the built-in one shows the fiscal code
                            // when DittaCFI is set, or else the VAT number when DittaPIVA is set.
                            // With neither, the string stays empty and the replacements below
                            // change nothing.
                            if (ReportModel_DatiDitta_FromMivemex._DatiDittaRTF.Equals(""))
                            {
                                if (DittaCFI != "" && DittaCFI.Length > 0)
                                {
                                    ma_DatiDittaRTF = "{\\rtf1\\deff0{\\fonttbl{\\f0 Calibri;}{\\f1 Tahoma;}{\\f2 Arial Narrow;}}{\\colortbl ;\\red0\\green0\\blue255 ;}{\\*\\defchp \\fs22}{\\stylesheet {\\ql\\fs22 Normal;}{\\*\\cs1\\f1\\fs20 Default Paragraph Font;}{\\*\\cs2\\sbasedon1\\f2\\fs20 Line Number;}{\\*\\cs3\\ul\\fs22\\cf1 Hyperlink;}{\\*\\ts4\\tsrowd\\fs22\\ql\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Normal Table;}{\\*\\ts5\\tsrowd\\sbasedon4\\fs22\\ql\\trbrdrt\\brdrs\\brdrw10\\trbrdrl\\brdrs\\brdrw10\\trbrdrb\\brdrs\\brdrw10\\trbrdrr\\brdrs\\brdrw10\\trbrdrh\\brdrs\\brdrw10\\trbrdrv\\brdrs\\brdrw10\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Table Simple 1;}}{\\*\\listoverridetable}\\nouicompat\\splytwnine\\htmautsp\\sectd\\marglsxn283\\margrsxn283\\margtsxn283\\margbsxn283\\pgwsxn9071\\pghsxn1701\\pard\\plain\\qc{\\b\\f1\\fs20\\cf0 #RagioneSociale}{\\f1\\fs20\\cf0  \\u8211\\'96 #Indirizzo}\\f1\\fs20\\par\\pard\\plain\\qc{\\b\\f1\\fs20\\cf0 %Telefono}{\\f1\\fs20\\cf0 : #Telefono" + " \\u8211\\'96 }{\\b\\f1\\fs20\\cf0 %Fax}{\\f1\\fs20\\cf0 : #Fax}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\f1\\fs20\\cf0 \\u8211\\'96}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\b\\f1\\fs20\\cf0 %CF}{\\f1\\fs20\\cf0 : #CF }\\f1\\fs20\\par\\pard\\plain\\qc{\\b\\f1\\fs20\\cf0 %Website}{\\f1\\fs20\\cf0 : #Website}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\f1\\fs20\\cf0 \\u8211\\'96}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\b\\f1\\fs20\\cf0 %Email}{\\f1\\fs20\\cf0 :}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  #Email}\\f1\\fs20\\par}";
                                }
                                else if (DittaPIVA != "" && DittaPIVA.Length > 0)
                                {
                                    ma_DatiDittaRTF = "{\\rtf1\\deff0{\\fonttbl{\\f0 Calibri;}{\\f1 Tahoma;}{\\f2 Arial Narrow;}}{\\colortbl ;\\red0\\green0\\blue255 ;}{\\*\\defchp \\fs22}{\\stylesheet {\\ql\\fs22 Normal;}{\\*\\cs1\\f1\\fs20 Default Paragraph Font;}{\\*\\cs2\\sbasedon1\\f2\\fs20 Line Number;}{\\*\\cs3\\ul\\fs22\\cf1 Hyperlink;}{\\*\\ts4\\tsrowd\\fs22\\ql\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Normal Table;}{\\*\\ts5\\tsrowd\\sbasedon4\\fs22\\ql\\trbrdrt\\brdrs\\brdrw10\\trbrdrl\\brdrs\\brdrw10\\trbrdrb\\brdrs\\brdrw10\\trbrdrr\\brdrs\\brdrw10\\trbrdrh\\brdrs\\brdrw10\\trbrdrv\\brdrs\\brdrw10\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Table Simple 1;}}{\\*\\listoverridetable}\\nouicompat\\splytwnine\\htmautsp\\sectd\\marglsxn283\\margrsxn283\\margtsxn283\\margbsxn283\\pgwsxn9071\\pghsxn1701\\pard\\plain\\qc{\\b\\f1\\fs20\\cf0 #RagioneSociale}{\\f1\\fs20\\cf0  \\u8211\\'96 #Indirizzo}\\f1\\fs20\\par\\pard\\plain\\qc{\\b\\f1\\fs20\\cf0 %Telefono}{\\f1\\fs20\\cf0 : #Telefono" + " \\u8211\\'96 }{\\b\\f1\\fs20\\cf0 %Fax}{\\f1\\fs20\\cf0 : #Fax}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\f1\\fs20\\cf0 \\u8211\\'96}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\b\\f1\\fs20\\cf0 %PIVA}{\\f1\\fs20\\cf0 : #PIVA }\\f1\\fs20\\par\\pard\\plain\\qc{\\b\\f1\\fs20\\cf0 %Website}{\\f1\\fs20\\cf0 : #Website}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\f1\\fs20\\cf0 \\u8211\\'96}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\b\\f1\\fs20\\cf0 %Email}{\\f1\\fs20\\cf0 :}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  #Email}\\f1\\fs20\\par}";
                                }
                            }
                            else
                            {
                                ma_DatiDittaRTF = ReportModel_DatiDitta_FromMivemex._DatiDittaRTF;
                            }

                            // Markers starting with "#" take the company values and those starting
                            // with "%" take translated labels from LanguageMessage; the same
                            // replacements run on an OTHER_DATA template, so such a template may
                            // use any of these markers.
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("#RagioneSociale", DittaRagSoc);
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("#Indirizzo", DittaInd);
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("#Telefono", DittaTel);
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("%Telefono", FPOffer.Translator.LanguageTranslate.LanguageMessage("MSG_1"));
                            // Without a fax, the fax value and its trailing separator are cut by
                            // an exact match on the built-in markup and the label is removed; a
                            // custom template with other markup around "#Fax" keeps the literal
                            // "#Fax".
                            if (DittaFax != null && DittaFax.Length > 0)
                            {
                                ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("#Fax", DittaFax);
                                ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("%Fax", FPOffer.Translator.LanguageTranslate.LanguageMessage("MSG_2"));
                            }
                            else
                            {
                                ma_DatiDittaRTF = ma_DatiDittaRTF.Replace(": #Fax}{\\lang1040\\langfe1040\\f1\\fs20\\cf0  }{\\f1\\fs20\\cf0 \\u8211\\'96}", "");
                                ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("%Fax", "");
                            }
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("#Website", DittaWeb);
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("%Website", FPOffer.Translator.LanguageTranslate.LanguageMessage("MSG_4"));
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("#Email", DittaMail);
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("%Email", FPOffer.Translator.LanguageTranslate.LanguageMessage("MSG_5"));
                            // "#CF" and "#PIVA" are both replaced in every case, so only the
                            // marker present in the chosen template has any effect.
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("#CF", DittaCFI);
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("%CF", FPOffer.Translator.LanguageTranslate.LanguageMessage("MSG_6"));
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("#PIVA", DittaPIVA);
                            ma_DatiDittaRTF = ma_DatiDittaRTF.Replace("%PIVA", FPOffer.Translator.LanguageTranslate.LanguageMessage("MSG_3"));


                            // The RichEditControl loads the RTF, sets Tahoma on the whole document
                            // range and writes it back, so the stored text is the control's
                            // re-serialized RTF rather than the template string. If loading fails,
                            // the catch keeps the replaced string unchanged and logs nothing.
                            DevExpress.XtraRichEdit.RichEditControl r = new DevExpress.XtraRichEdit.RichEditControl();

                            #region  gestione carattere font
                            try
                            {
                                r.RtfText = ma_DatiDittaRTF;
                                DevExpress.XtraRichEdit.API.Native.CharacterProperties cp = r.Document.BeginUpdateCharacters(r.Document.Range);
                                cp.FontName = "Tahoma";
                                r.Document.EndUpdateCharacters(cp);
                                ma_DatiDittaRTF = r.RtfText;
                            }
                            catch (Exception ex)
                            {

                            }
                            #endregion

                            // recupero CompanyImage se valorizzata
                            byte[] CompanyImage = null;
                            // A missing ImmaginePres column or an invalid Base64 value leaves
                            // CompanyImage null without a log entry, so the image is simply
                            // absent.
                            try
                            {
                                if (currRow["ImmaginePres"] != null)
                                {
                                    CompanyImage = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currRow["ImmaginePres"], "").ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                            }

                            // recupero CompanyRTF se valorizzata
                            string ma_CompanyRTF = "";
                            // An empty TestoPres gives "". Because && binds tighter than ||, the
                            // text is kept as is when it starts with none of the listed tags or
                            // when it starts with "<OL"; text starting with one of the other tags,
                            // compared uppercase, goes into the RTF template with each "\n" turned
                            // into a paragraph break. So "Hello" is stored as "Hello" and
                            // "<p>Hi</p>" is wrapped in RTF.
                            if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().Equals(""))
                            {
                                if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<BODY") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<P") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<S") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<U") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<EM") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<STRONG") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<SPAN") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<H") ||
                                    ConnectionUtility.ConnectDB.NZ(currRow["TestoPres"].ToString(), "").ToString().ToUpper().StartsWith("<OL"))
                                {
                                    ma_CompanyRTF = currRow["TestoPres"].ToString();
                                }
                                else
                                {
                                    ma_CompanyRTF = "{\\rtf1\\deff0{\\fonttbl{\\f0 Calibri;}{\\f1 Tahoma;}}{\\colortbl ;\\red0\\green0\\blue255 ;}{\\*\\defchp \\fs22}{\\stylesheet {\\ql\\fs22 Normal;}{\\*\\cs1\\f1\\fs20 Default Paragraph Font;}{\\*\\cs2\\sbasedon1\\f1\\fs20 Line Number;}{\\*\\cs3\\ul\\fs22\\cf1 Hyperlink;}{\\*\\ts4\\tsrowd\\fs22\\ql\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Normal Table;}{\\*\\ts5\\tsrowd\\sbasedon4\\fs22\\ql\\trbrdrt\\brdrs\\brdrw10\\trbrdrl\\brdrs\\brdrw10\\trbrdrb\\brdrs\\brdrw10\\trbrdrr\\brdrs\\brdrw10\\trbrdrh\\brdrs\\brdrw10\\trbrdrv\\brdrs\\brdrw10\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Table Simple 1;}}{\\*\\listoverridetable}\\nouicompat\\splytwnine\\htmautsp\\sectd\\marglsxn283\\margrsxn283\\margtsxn283\\margbsxn283\\pgwsxn10772\\pghsxn8220\\pard\\plain\\qj{\\lang1040\\langfe1040\\f1\\fs20\\cf0 #CompanyRTF}\\f1\\fs20\\par}"; // può essere html oppure rtf.
                                    ma_CompanyRTF = ma_CompanyRTF.Replace("#CompanyRTF", currRow["TestoPres"].ToString().Replace("\n", "}\\f1\\fs20\\par\\pard\\plain\\qj{\\f1\\fs20\\cf0 "));
                                }
                            }
                            // recupero Logo se valorizzata
                            byte[] Logo = null;
                            // Logo follows the same rule as CompanyImage: a missing Logo column or
                            // bad Base64 leaves it null, silently.
                            try
                            {
                                if (currRow["Logo"] != null)
                                {
                                    Logo = Convert.FromBase64String(ConnectionUtility.ConnectDB.NZ(currRow["Logo"], "").ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                            }


                            // Fixed position and size for the SP logo; the XML does not supply
                            // them, and they reach only the MSSQL command parameters.
                            float LogoWidthSP = 40;
                            float LogoHeightSP = 30;
                            float LogoLocationXSP = 85;
                            float LogoLocationYSP = 10;

                            // recupero TestoIn se valorizzata
                            string ma_TestoIn = "";
                            // TestoIn uses the same tag test and RTF template as TestoPres, so the
                            // same example inputs give the same two outcomes.
                            if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().Equals(""))
                            {
                                if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<BODY") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<P") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<S") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<U") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<EM") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<STRONG") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<SPAN") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<H") ||
                                    ConnectionUtility.ConnectDB.NZ(currRow["TestoIn"].ToString(), "").ToString().ToUpper().StartsWith("<OL"))
                                {
                                    ma_TestoIn = currRow["TestoIn"].ToString();
                                }
                                else
                                {
                                    ma_TestoIn = "{\\rtf1\\deff0{\\fonttbl{\\f0 Calibri;}{\\f1 Tahoma;}}{\\colortbl ;\\red0\\green0\\blue255 ;}{\\*\\defchp \\fs22}{\\stylesheet {\\ql\\fs22 Normal;}{\\*\\cs1\\f1\\fs20 Default Paragraph Font;}{\\*\\cs2\\sbasedon1\\f1\\fs20 Line Number;}{\\*\\cs3\\ul\\fs22\\cf1 Hyperlink;}{\\*\\ts4\\tsrowd\\fs22\\ql\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Normal Table;}{\\*\\ts5\\tsrowd\\sbasedon4\\fs22\\ql\\trbrdrt\\brdrs\\brdrw10\\trbrdrl\\brdrs\\brdrw10\\trbrdrb\\brdrs\\brdrw10\\trbrdrr\\brdrs\\brdrw10\\trbrdrh\\brdrs\\brdrw10\\trbrdrv\\brdrs\\brdrw10\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Table Simple 1;}}{\\*\\listoverridetable}\\nouicompat\\splytwnine\\htmautsp\\sectd\\marglsxn283\\margrsxn283\\margtsxn283\\margbsxn283\\pgwsxn10772\\pghsxn8220\\pard\\plain\\qj{\\lang1040\\langfe1040\\f1\\fs20\\cf0 #TestoIn}\\f1\\fs20\\par}";
                                    ma_TestoIn = ma_TestoIn.Replace("#TestoIn", currRow["TestoIn"].ToString().Replace("\n", "}\\f1\\fs20\\par\\pard\\plain\\qj{\\f1\\fs20\\cf0 "));
                                }
                            }
                            // recupero TestoInOrd se valorizzata
                            string ma_TestoInOrd = "";
                            // TestoInOrd repeats the TestoIn handling for the order variant of the
                            // texts; which of the two is used depends on IdReport further down.
                            if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().Equals(""))
                            {
                                if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<BODY") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<P") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<S") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<U") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<EM") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<STRONG") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<SPAN") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<H") ||
                                    ConnectionUtility.ConnectDB.NZ(currRow["TestoInOrd"].ToString(), "").ToString().ToUpper().StartsWith("<OL"))
                                {
                                    ma_TestoInOrd = currRow["TestoInOrd"].ToString();
                                }
                                else
                                {
                                    ma_TestoInOrd = "{\\rtf1\\deff0{\\fonttbl{\\f0 Calibri;}{\\f1 Tahoma;}}{\\colortbl ;\\red0\\green0\\blue255 ;}{\\*\\defchp \\fs22}{\\stylesheet {\\ql\\fs22 Normal;}{\\*\\cs1\\f1\\fs20 Default Paragraph Font;}{\\*\\cs2\\sbasedon1\\f1\\fs20 Line Number;}{\\*\\cs3\\ul\\fs22\\cf1 Hyperlink;}{\\*\\ts4\\tsrowd\\fs22\\ql\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Normal Table;}{\\*\\ts5\\tsrowd\\sbasedon4\\fs22\\ql\\trbrdrt\\brdrs\\brdrw10\\trbrdrl\\brdrs\\brdrw10\\trbrdrb\\brdrs\\brdrw10\\trbrdrr\\brdrs\\brdrw10\\trbrdrh\\brdrs\\brdrw10\\trbrdrv\\brdrs\\brdrw10\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Table Simple 1;}}{\\*\\listoverridetable}\\nouicompat\\splytwnine\\htmautsp\\sectd\\marglsxn283\\margrsxn283\\margtsxn283\\margbsxn283\\pgwsxn10772\\pghsxn8220\\pard\\plain\\qj{\\lang1040\\langfe1040\\f1\\fs20\\cf0 #TestoInOrd}\\f1\\fs20\\par}";
                                    ma_TestoInOrd = ma_TestoInOrd.Replace("#TestoInOrd", currRow["TestoInOrd"].ToString().Replace("\n", "}\\f1\\fs20\\par\\pard\\plain\\qj{\\f1\\fs20\\cf0 "));
                                }
                            }

                            // recupero TestoFi se valorizzata
                            string ma_TestoFi = "";
                            // This block runs when TestoFi or _testoFinaleAggiuntivoForMivemex is
                            // non-empty. On the as-is path the extra text is added as an HTML
                            // paragraph, so an empty TestoFi with extra text "Z" gives
                            // "<br><p>Z</p>"; on the RTF path it becomes a bold underlined heading
                            // above TestoFi.
                            if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().Equals("") || !_testoFinaleAggiuntivoForMivemex.Equals(""))
                            {

                                // differenza incolmabile , html complesso per il web
                                if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<BODY") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<P") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<S") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<U") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<EM") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<STRONG") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<SPAN") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<H") ||
                                    ConnectionUtility.ConnectDB.NZ(currRow["TestoFi"].ToString(), "").ToString().ToUpper().StartsWith("<OL"))
                                {
                                    ma_TestoFi = currRow["TestoFi"].ToString();
                                    if (_testoFinaleAggiuntivoForMivemex != "")
                                    {
                                        ma_TestoFi += "<br><p>" + _testoFinaleAggiuntivoForMivemex + "</p>";
                                    }
                                }
                                else
                                {

                                    //tmp rtf simile a html del web

                                    ma_TestoFi = "{\\rtf1\\deff0{\\fonttbl{\\f0 Calibri;}{\\f1 Tahoma;}}{\\colortbl ;\\red0\\green0\\blue255 ;}{\\*\\defchp \\fs22}{\\stylesheet {\\ql\\fs22 Normal;}{\\*\\cs1\\f1\\fs20 Default Paragraph Font;}{\\*\\cs2\\sbasedon1\\f1\\fs20 Line Number;}{\\*\\cs3\\ul\\fs22\\cf1 Hyperlink;}{\\*\\ts4\\tsrowd\\fs22\\ql\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Normal Table;}{\\*\\ts5\\tsrowd\\sbasedon4\\fs22\\ql\\trbrdrt\\brdrs\\brdrw10\\trbrdrl\\brdrs\\brdrw10\\trbrdrb\\brdrs\\brdrw10\\trbrdrr\\brdrs\\brdrw10\\trbrdrh\\brdrs\\brdrw10\\trbrdrv\\brdrs\\brdrw10\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Table Simple 1;}}{\\*\\listoverridetable}\\nouicompat\\splytwnine\\htmautsp\\sectd\\marglsxn283\\margrsxn283\\margtsxn283\\margbsxn283\\pgwsxn10772\\pghsxn13606\\pard\\plain\\ql{\\lang1040\\langfe1040\\b\\ul\\f1\\fs20\\cf0 #TESTOAGG}\\f1\\fs20\\par\\pard\\plain\\ql\\f1\\fs20\\par\\pard\\plain\\ql{\\lang1040\\langfe1040\\f1\\fs20\\cf0 #TESTOFI}\\f1\\fs20\\par}";
                                    ma_TestoFi = ma_TestoFi.Replace("#TESTOFI", currRow["TestoFi"].ToString().Replace("\n", "}\\f1\\fs20\\par\\pard\\plain\\qj{\\f1\\fs20\\cf0 "));
                                    ma_TestoFi = ma_TestoFi.Replace("#TESTOAGG", _testoFinaleAggiuntivoForMivemex.Replace("\n", "}\\f1\\fs20\\par\\pard\\plain\\qj{\\f1\\fs20\\cf0 "));
                                }
                            }
                            // recupero TestoFiOrd se valorizzata
                            string ma_TestoFiOrd = "";
                            // TestoFiOrd repeats the TestoFi handling for the order variant,
                            // including the extra text from _testoFinaleAggiuntivoForMivemex.
                            if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().Equals("") || !_testoFinaleAggiuntivoForMivemex.Equals(""))
                            {
                                if (!ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<BODY") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<P") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<S") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<U") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<EM") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<STRONG") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<SPAN") &&
                                    !ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<H") ||
                                    ConnectionUtility.ConnectDB.NZ(currRow["TestoFiOrd"].ToString(), "").ToString().ToUpper().StartsWith("<OL"))
                                {
                                    ma_TestoFiOrd = currRow["TestoFiOrd"].ToString();
                                    if (_testoFinaleAggiuntivoForMivemex != "")
                                    {
                                        ma_TestoFiOrd += "<br><p>" + _testoFinaleAggiuntivoForMivemex + "</p>";
                                    }
                                }
                                else
                                {
                                    ma_TestoFiOrd = "{\\rtf1\\deff0{\\fonttbl{\\f0 Calibri;}{\\f1 Tahoma;}}{\\colortbl ;\\red0\\green0\\blue255 ;}{\\*\\defchp \\fs22}{\\stylesheet {\\ql\\fs22 Normal;}{\\*\\cs1\\f1\\fs20 Default Paragraph Font;}{\\*\\cs2\\sbasedon1\\f1\\fs20 Line Number;}{\\*\\cs3\\ul\\fs22\\cf1 Hyperlink;}{\\*\\ts4\\tsrowd\\fs22\\ql\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Normal Table;}{\\*\\ts5\\tsrowd\\sbasedon4\\fs22\\ql\\trbrdrt\\brdrs\\brdrw10\\trbrdrl\\brdrs\\brdrw10\\trbrdrb\\brdrs\\brdrw10\\trbrdrr\\brdrs\\brdrw10\\trbrdrh\\brdrs\\brdrw10\\trbrdrv\\brdrs\\brdrw10\\trautofit1\\tscellpaddfl3\\tscellpaddl108\\tscellpaddfr3\\tscellpaddr108\\tsvertalt\\cltxlrtb Table Simple 1;}}{\\*\\listoverridetable}\\nouicompat\\splytwnine\\htmautsp\\sectd\\marglsxn283\\margrsxn283\\margtsxn283\\margbsxn283\\pgwsxn10772\\pghsxn13606\\pard\\plain\\ql{\\lang1040\\langfe1040\\b\\ul\\f1\\fs20\\cf0 #TESTOAGG}\\f1\\fs20\\par\\pard\\plain\\ql\\f1\\fs20\\par\\pard\\plain\\ql{\\lang1040\\langfe1040\\f1\\fs20\\cf0 #TESTOFI}\\f1\\fs20\\par}";
                                    ma_TestoFiOrd = ma_TestoFiOrd.Replace("#TESTOFI", currRow["TestoFiOrd"].ToString().Replace("\n", "}\\f1\\fs20\\par\\pard\\plain\\qj{\\f1\\fs20\\cf0 "));
                                    ma_TestoFiOrd = ma_TestoFiOrd.Replace("#TESTOAGG", _testoFinaleAggiuntivoForMivemex.Replace("\n", "}\\f1\\fs20\\par\\pard\\plain\\qj{\\f1\\fs20\\cf0 "));
                                }
                            }

                            string ma_CondzioniGeneraliDiVenditaRTF = "";
                            // The privacy language follows the IdReport of the first ConfigReport
                            // row: 1-4 ITA, 5-8 ESP, 9-12 ENG, 13-16 DEU, 17-20 FRA, 21-24 POR,
                            // any other value leaves the text empty. The row is read without a
                            // count check, so an empty ConfigReport throws here and the catch
                            // skips the database step for this Ditta row.
                            if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("1") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("2") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("3") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("4"))
                            {
                                ma_CondzioniGeneraliDiVenditaRTF = getTestiPrivacy_Mivemex("ITA", checkCodP9);
                            }
                            else if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("5") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("6") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("7") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("8"))
                            {
                                ma_CondzioniGeneraliDiVenditaRTF = getTestiPrivacy_Mivemex("ESP", checkCodP9);
                            }
                            else if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("9") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("10") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("11") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("12"))
                            {
                                ma_CondzioniGeneraliDiVenditaRTF = getTestiPrivacy_Mivemex("ENG", checkCodP9);
                            }
                            else if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("13") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("14") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("15") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("16"))
                            {
                                ma_CondzioniGeneraliDiVenditaRTF = getTestiPrivacy_Mivemex("DEU", checkCodP9);
                            }
                            else if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("17") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("18") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("19") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("20"))
                            {
                                ma_CondzioniGeneraliDiVenditaRTF = getTestiPrivacy_Mivemex("FRA", checkCodP9);
                            }
                            else if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("21") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("22") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("23") ||
                                _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("24"))
                            {
                                ma_CondzioniGeneraliDiVenditaRTF = getTestiPrivacy_Mivemex("POR", checkCodP9);
                            }

                            // Access does nothing; the texts built above are then discarded for
                            // that database type.
                            switch (ConnectionUtility.ConnectDB.DBAttivo)
                            {
                                case Connection.DBType.Access:
                                    break;

                                case Connection.DBType.MySQL:

                                    // The WHERE clause needs all four model keys found at the
                                    // start; the shared MySQL connection is opened if closed and
                                    // left open afterwards.
                                    MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                                    if (conn != null && conn.State.Equals(System.Data.ConnectionState.Closed))
                                    {
                                        conn.Open();
                                    }
                                    MySql.Data.MySqlClient.MySqlCommand cmd_ReportModel = new MySql.Data.MySqlClient.MySqlCommand();
                                    cmd_ReportModel.Connection = conn;
                                    cmd_ReportModel.CommandType = System.Data.CommandType.Text;
                                    cmd_ReportModel.CommandTimeout = 2147483;
                                    // The MySQL branch writes only DatiDittaRTF and does not
                                    // refresh the ReportModel_DatiDitta_FromMivemex statics,
                                    // which the MSSQL branch sets.
                                    cmd_ReportModel.CommandText = "UPDATE reportmodel SET DatiDittaRTF=?DatiDittaRTF WHERE IdReportModel=?IdReportModel AND FKIdReportTypeModel=?FKIdReportTypeModel AND FKIdReportStyleModel=?FKIdReportStyleModel AND IdLanguageModel=?IdLanguageModel";
                                    cmd_ReportModel.Parameters.Clear();
                                    cmd_ReportModel.Parameters.Add("?DatiDittaRTF", MySql.Data.MySqlClient.MySqlDbType.String).Value = ma_DatiDittaRTF;
                                    cmd_ReportModel.Parameters.Add("?IdReportModel", MySql.Data.MySqlClient.MySqlDbType.String).Value = IdReportModel;
                                    cmd_ReportModel.Parameters.Add("?FKIdReportTypeModel", MySql.Data.MySqlClient.MySqlDbType.String).Value = FKIdReportTypeModel;
                                    cmd_ReportModel.Parameters.Add("?FKIdReportStyleModel", MySql.Data.MySqlClient.MySqlDbType.String).Value = FKIdReportStyleModel;
                                    cmd_ReportModel.Parameters.Add("?IdLanguageModel", MySql.Data.MySqlClient.MySqlDbType.String).Value = IdLanguageModel;
                                    cmd_ReportModel.ExecuteNonQuery();

                                    break;

                                case Connection.DBType.MSSQL:

                                    // The statement covers company header, company image and text,
                                    // the SP logo with its fixed geometry, intro and closing texts
                                    // and the privacy text, keyed by the four model keys.
                                    string sqlUpdate_ReportModelTable = "";
                                    sqlUpdate_ReportModelTable += " UPDATE reportmodel ";
                                    sqlUpdate_ReportModelTable += " SET ";
                                    sqlUpdate_ReportModelTable += " DatiDittaRTF = @DatiDittaRTF, ";
                                    sqlUpdate_ReportModelTable += " CompanyImage = @CompanyImage, ";
                                    sqlUpdate_ReportModelTable += " CompanyRTF = @CompanyRTF, ";
                                    sqlUpdate_ReportModelTable += " LogoSP = @LogoSP, LogoWidthSP = @LogoWidthSP, LogoHeightSP = @LogoHeightSP, LogoLocationXSP = @LogoLocationXSP, LogoLocationYSP = @LogoLocationYSP, ";
                                    sqlUpdate_ReportModelTable += " TestoInRTF = @TestoInRTF, TestoFiRTF = @TestoFiRTF, ";
                                    sqlUpdate_ReportModelTable += " CondzioniGeneraliDiVenditaRTF = @CondzioniGeneraliDiVenditaRTF ";
                                    sqlUpdate_ReportModelTable += " WHERE IdReportModel = @IdReportModel AND FKIdReportTypeModel = @FKIdReportTypeModel AND FKIdReportStyleModel = @FKIdReportStyleModel AND IdLanguageModel = @IdLanguageModel";

                                    System.Data.SqlClient.SqlConnection connReportModel = ConnectionRepository.sqlServerConection;
                                    if (connReportModel != null && connReportModel.State.Equals(System.Data.ConnectionState.Closed))
                                    {
                                        connReportModel.Open();
                                    }
                                    System.Data.SqlClient.SqlCommand cmdReportModel = new System.Data.SqlClient.SqlCommand();
                                    cmdReportModel.Connection = connReportModel;
                                    cmdReportModel.CommandType = System.Data.CommandType.Text;
                                    cmdReportModel.CommandTimeout = 2147483;
                                    cmdReportModel.CommandText = sqlUpdate_ReportModelTable;
                                    cmdReportModel.Parameters.Clear();
                                    cmdReportModel.Parameters.Add("@DatiDittaRTF", System.Data.SqlDbType.VarChar).Value = ma_DatiDittaRTF;
                                    cmdReportModel.Parameters.Add("@CompanyImage", System.Data.SqlDbType.VarBinary).Value = FPOffer.ConnectionUtility.ConnectDB.NZ(CompanyImage, System.DBNull.Value);
                                    cmdReportModel.Parameters.Add("@CompanyRTF", System.Data.SqlDbType.VarChar).Value = ma_CompanyRTF;
                                    cmdReportModel.Parameters.Add("@LogoSP", System.Data.SqlDbType.VarBinary).Value = FPOffer.ConnectionUtility.ConnectDB.NZ(Logo, System.DBNull.Value);
                                    cmdReportModel.Parameters.Add("@LogoWidthSP", System.Data.SqlDbType.Float).Value = LogoWidthSP;
                                    cmdReportModel.Parameters.Add("@LogoHeightSP", System.Data.SqlDbType.Float).Value = LogoHeightSP;
                                    cmdReportModel.Parameters.Add("@LogoLocationXSP", System.Data.SqlDbType.Float).Value = LogoLocationXSP;
                                    cmdReportModel.Parameters.Add("@LogoLocationYSP", System.Data.SqlDbType.Float).Value = LogoLocationYSP;

                                    // Within each group of four IdReport values, the first two (1,
                                    // 2, 5, 6, ... 21, 22) take TestoIn and TestoFi, the last two
                                    // (3, 4, 7, 8, ... 23, 24) take TestoInOrd and TestoFiOrd, and
                                    // other values get empty strings. IdReport "7", for example,
                                    // gives the ESP privacy text with the Ord texts.
                                    if (_DataSet_Report.ConfigReport != null && _DataSet_Report.ConfigReport.Rows.Count > 0)
                                    {
                                        if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("1") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("2") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("5") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("6") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("9") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("10") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("13") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("14") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("17") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("18") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("21") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("22"))
                                        {
                                            cmdReportModel.Parameters.Add("@TestoInRTF", System.Data.SqlDbType.VarChar).Value = ma_TestoIn;
                                            cmdReportModel.Parameters.Add("@TestoFiRTF", System.Data.SqlDbType.VarChar).Value = ma_TestoFi;
                                        }
                                        else if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("3") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("4") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("7") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("8") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("11") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("12") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("15") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("16") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("19") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("20") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("23") ||
                                            _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("24"))
                                        {
                                            cmdReportModel.Parameters.Add("@TestoInRTF", System.Data.SqlDbType.VarChar).Value = ma_TestoInOrd;
                                            cmdReportModel.Parameters.Add("@TestoFiRTF", System.Data.SqlDbType.VarChar).Value = ma_TestoFiOrd;
                                        }
                                        else
                                        {
                                            cmdReportModel.Parameters.Add("@TestoInRTF", System.Data.SqlDbType.VarChar).Value = "";
                                            cmdReportModel.Parameters.Add("@TestoFiRTF", System.Data.SqlDbType.VarChar).Value = "";
                                        }
                                    }
                                    else
                                    {
                                        cmdReportModel.Parameters.Add("@TestoInRTF", System.Data.SqlDbType.VarChar).Value = "";
                                        cmdReportModel.Parameters.Add("@TestoFiRTF", System.Data.SqlDbType.VarChar).Value = "";
                                    }
                                    cmdReportModel.Parameters.Add("@CondzioniGeneraliDiVenditaRTF", System.Data.SqlDbType.VarChar).Value = ma_CondzioniGeneraliDiVenditaRTF;
                                    cmdReportModel.Parameters.Add("@IdReportModel", System.Data.SqlDbType.VarChar).Value = IdReportModel;
                                    cmdReportModel.Parameters.Add("@FKIdReportTypeModel", System.Data.SqlDbType.VarChar).Value = FKIdReportTypeModel;
                                    cmdReportModel.Parameters.Add("@FKIdReportStyleModel", System.Data.SqlDbType.VarChar).Value = FKIdReportStyleModel;
                                    cmdReportModel.Parameters.Add("@IdLanguageModel", System.Data.SqlDbType.VarChar).Value = IdLanguageModel;
                                    // The statics receive the built values; Logo is given to the
                                    // SP, SCF and SCB logo fields, so the same bytes serve all
                                    // three.
                                    ReportModel_DatiDitta_FromMivemex._DatiDittaRTF = ma_DatiDittaRTF;
                                    ReportModel_DatiDitta_FromMivemex._CompanyImage = CompanyImage;
                                    ReportModel_DatiDitta_FromMivemex._CompanyRTF = ma_CompanyRTF;
                                    ReportModel_DatiDitta_FromMivemex._LogoSP = Logo;
                                    ReportModel_DatiDitta_FromMivemex._LogoSCF = Logo;
                                    ReportModel_DatiDitta_FromMivemex._LogoSCB = Logo;
                                    // The same IdReport grouping picks _TestoInRTF and
                                    // _TestoFiRTF; for an IdReport outside 1-24 those two statics
                                    // keep their previous values. Each assignment is logged at
                                    // INFO level with the full texts.
                                    if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("1") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("2") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("5") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("6") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("9") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("10") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("13") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("14") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("17") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("18") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("21") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("22"))
                                    {
                                        ReportModel_DatiDitta_FromMivemex._TestoInRTF = ma_TestoIn;
                                        ReportModel_DatiDitta_FromMivemex._TestoFiRTF = ma_TestoFi;
                                        FPDLogError.writeLogMessage("ReportModel_DatiDitta_FromMivemex._TestoInRTF = " + ReportModel_DatiDitta_FromMivemex._TestoInRTF + "\r\nReportModel_DatiDitta_FromMivemex._TestoFiRTF = " + ReportModel_DatiDitta_FromMivemex._TestoFiRTF, "FPOFFER private static void update_ReportModel_Ditta(DataTable tabOrig)", Log.LogMsgType.INFO);
                                    }
                                    else if (_DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("3") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("4") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("7") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("8") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("11") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("12") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("15") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("16") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("19") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("20") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("23") ||
                                        _DataSet_Report.ConfigReport.Rows[0]["IdReport"].ToString().Equals("24"))
                                    {
                                        ReportModel_DatiDitta_FromMivemex._TestoInRTF = ma_TestoInOrd;
                                        ReportModel_DatiDitta_FromMivemex._TestoFiRTF = ma_TestoFiOrd;
                                        FPDLogError.writeLogMessage("ReportModel_DatiDitta_FromMivemex._TestoInRTF = " + ReportModel_DatiDitta_FromMivemex._TestoInRTF + "\r\nReportModel_DatiDitta_FromMivemex._TestoFiRTF = " + ReportModel_DatiDitta_FromMivemex._TestoFiRTF, "FPOFFER private static void update_ReportModel_Ditta(DataTable tabOrig)", Log.LogMsgType.INFO);
                                    }
                                    // This value can still be replaced afterwards by
                                    // readXmlAndFillDataSet, which reads PRIVACY_RTF from
                                    // OTHER_DATA right after this method returns.
                                    ReportModel_DatiDitta_FromMivemex._CondzioniGeneraliDiVenditaRTF = ma_CondzioniGeneraliDiVenditaRTF;
                                    break;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }


        private static string getTestiPrivacy_Mivemex(string Language, bool checkCodP9)
        {
            // Builds a fixed privacy notice in RTF for a three-letter language code, compared
            // after uppercasing, with "BRA" sharing the POR text. Ten pieces fill a fixed layout:
            // greeting, body, contact line, first consent pair, its purpose, second consent pair
            // and its purpose. An unknown code leaves every piece empty but still returns the RTF
            // frame with empty paragraphs; a null code throws in ToUpper, is logged, and gives "".
            string messageRTF = "";
            string subjectTranslate1 = "";
            string subjectTranslate2 = "";
            string subjectTranslate3 = "";
            string subjectTranslate4 = "";
            string subjectTranslate5 = "";
            string subjectTranslate6 = "";
            string subjectTranslate7 = "";
            string subjectTranslate8 = "";
            string subjectTranslate9 = "";
            string subjectTranslate10 = "";
            try
            {
                switch (Language.ToUpper())
                {
                    case "ITA":
                        #region CondizioniGeneraliDiUtilizzo Italiano
                        subjectTranslate1 = " Gentile Cliente, ";
                        subjectTranslate2 = " Mivemex S.r.l., con sede in Citta Esempio (XX), via Esempio n. 1, quale gestore della Piattaforma di preventivazione Mivemex e quale autonomo titolare dei suoi dati personali, intende informarla ex DLS 196/2003 (Codice della Privacy)" +
                                            "  che risulta abbia ricevuto dall" + @"\u8217\'92" + "Operatore l" + @"\u8217\'92" + "informativa e che abbia prestato il consenso/diniego " +
                                            "ai trattamenti dei suoi dati personali come sotto riportato. " +
                                            "In caso di difformit" + @"\u224\'e0" + " o di errori o qualora volesse esercitare i diritti di cui all" + @"\u8217\'92" + "articolo 7 DLGS 196/2003 la invitiamo a scriverci via posta elettronica a ";
                        subjectTranslate3 = " privacy@offerte.example ";
                        subjectTranslate4 = " o per posta ordinaria a Mivemex S.r.l. Via Esempio 1, 00000 Citta Esempio (XX). ";
                        // The first consent pair is fixed, always marking consent; only the second
                        // pair depends on checkCodP9.
                        subjectTranslate5 = " [ X ] aver prestato il consenso ";
                        subjectTranslate6 = " [   ] aver negato il consenso ";
                        subjectTranslate7 = " al trattamento dei suoi dati personali e finanche la trasmissione a terzi ai fini di consentire la piena funzionalit" + @"\u224\'e0" + " della Piattaforma Mivemex e di tutti i servizi ad essa relativi e connessi. ";
                        // With checkCodP9 true the consent line shows "[ X ]" and the denial line
                        // "[   ]"; with false the marks swap.
                        subjectTranslate8 = " " + (checkCodP9 ? "[ X ]" : "[   ]") + " aver prestato il consenso ";
                        subjectTranslate9 = " " + (checkCodP9 ? "[   ]" : "[ X ]") + " aver negato il consenso ";
                        subjectTranslate10 = " alla comunicazione dei suoi dati personali a terzi nei settori indicati nell" + @"\u8217\'92" + "informativa, alle altre societ" + @"\u224\'e0" + " controllate e collegate al Titolare e al suo gruppo e anche all" + @"\u8217\'92" + "estero per finalit" + @"\u224\'e0" + " commerciali e di marketing. ";
                        #endregion
                        break;
                    case "ESP":
                        #region CondizioniGeneraliDiUtilizzo SPAGNOLO
                        subjectTranslate1 = " Estimado Cliente, ";
                        subjectTranslate2 = " Mivemex S.r.l., con sede en ITALIA, 00000 Citta Esempio (XX), via Esempio n. 1, como administrador de la Plataforma de presupuestos Mivemex View y como titular aut" + @"\'f3" + "nomo de sus datos personales, desea informarle, en conformidad con las normas vigentes sobre la tutela de los datos personales, que resulta haber recibido por parte del Operador la nota informativa y haber concedido la autorizaci" + @"\'f3" + "n/negaci" + @"\'f3" + "n para el tratamiento de sus datos personales como se indica a continuaci" + @"\'f3" + "n. En caso de discrepancia o errores o si desease ejercer los derechos reconocidos por la normativa vigente, le invitamos a escribir por correo electr" + @"\'f3" + "nico a ";
                        subjectTranslate3 = " privacy@offerte.example ";
                        subjectTranslate4 = " o por correo postal a Mivemex S.r.l. Via Esempio 1, 00000 Citta Esempio (XX), ITALIA. ";
                        subjectTranslate5 = " [ X ] Ha otorgado la autorizaci" + @"\'f3" + "n ";
                        subjectTranslate6 = " [   ] Ha negado la autorizaci" + @"\'f3" + "n ";
                        subjectTranslate7 = " para el tratamiento de sus datos personales e incluso la transmisi" + @"\'f3" + "n a terceros a fin de permitir la plena funcionalidad de la Plataforma Mivemex y de todos los servicios relativos y vinculados a la misma. ";
                        subjectTranslate8 = " " + (checkCodP9 ? "[ X ]" : "[   ]") + " Ha otorgado la autorizaci" + @"\'f3" + "n ";
                        subjectTranslate9 = " " + (checkCodP9 ? "[   ]" : "[ X ]") + " Ha negado la autorizaci" + @"\'f3" + "n ";
                        subjectTranslate10 = " para la comunicaci" + @"\'f3" + "n de sus datos personales a terceros de los sectores indicados en la nota informativa, de otras sociedades controladas y relacionadas con el Titular y su grupo e incluso en el extranjero para finalidades comerciales y de marketing. ";
                        #endregion
                        break;
                    case "ENG":
                        #region CondizioniGeneraliDiUtilizzo ENGLISH
                        subjectTranslate1 = " Dear Customer, ";
                        subjectTranslate2 = " in compliance with the applicable laws on personal data protection, Mivemex S.r.l., with registered office at Via Esempio n. 1, Citta Esempio (XX), Italy, acting as entity managing the Mivemex" +
                            " View Estimation Platform and independent Data Controller of your personal data, hereby informs you that it seems that you have received the information from the Operator and given your consent/denial to the processing of your personal data, as shown below. " +
                            "In the event of any inaccuracy or error, or if you wish to exercise your rights under the applicable law, please contact us by writing an e-mail to the address ";
                        subjectTranslate3 = " privacy@offerte.example ";
                        subjectTranslate4 = " or by a standard mail to Mivemex S.r.l. Via Esempio 1, 00000 Citta Esempio (XX), Italy. ";
                        subjectTranslate5 = " [ X ] You have given your consent ";
                        subjectTranslate6 = " [   ] You have denied your consent ";
                        subjectTranslate7 = " to the processing of your personal data and the transmission to third parties in order to allow the full functionality of the Mivemex Platform and all related and connected services. ";
                        subjectTranslate8 = " " + (checkCodP9 ? "[ X ]" : "[   ]") + " You have given your consent ";
                        subjectTranslate9 = " " + (checkCodP9 ? "[   ]" : "[ X ]") + " You have denied your consent ";
                        subjectTranslate10 = " to the disclosure of your personal data to third parties operating in the fields indicated in the information, to other subsidiaries and affiliated companies of the Data Controller and of its group, also abroad, for commercial and marketing purposes. ";
                        #endregion
                        break;
                    case "DEU":
                        #region CondizioniGeneraliDiUtilizzo TEDESCO
                        subjectTranslate1 = " Sehr geehrter Kunde, ";
                        subjectTranslate2 = " das Unternehmen Mivemex S.r.l., mit Niederlassung in Citta Esempio (XX), Via Esempio 1, m" + @"\'f6" + "chte Sie gerne als Verwalter der Voranschlags-Plattform Mivemex" +
                            " View und als unabh" + @"\'e4" + "ngiger Rechtsinhaber Ihrer personenbezogenen Daten gem" + @"\'e4" + @"\'df" + " den geltenden " +
                            " Bestimmungen zum Schutz der personenbezogenen Daten dar" + @"\'fc" + "ber informieren, dass hervorgeht, dass Sie vom Betreiber das Informationsschreiben erhalten haben und dass Sie Ihre Einwilligung/Ablehnung zur Verarbeitung Ihrer personenbezogenen Daten erteilt haben, wie unten aufgef" + @"\'fc" + "hrt. Im Fall einer Abweichung oder im Fall von Fehlern oder falls Sie die Ihnen durch die geltenden Bestimmungen zustehenden Rechte aus" + @"\'fc" + "ben möchten, ersuchen wir Sie, uns per E-Mail an die folgende Adresse ";
                        subjectTranslate3 = " privacy@offerte.example ";
                        subjectTranslate4 = " or by a standard mail to Mivemex S.r.l. Via Esempio 1, 00000 Citta Esempio (XX), Italy. ";
                        subjectTranslate5 = " [ X ] Sie haben Ihre Einwilligung erteilt ";
                        subjectTranslate6 = " [   ] Sie haben Ihre Einwilligung abgelehnt ";
                        subjectTranslate7 = " zur Verarbeitung Ihrer personenbezogenen Daten und auch zur " + @"\'dc" + "bertragung an Dritte und zwar zum Zweck der vollkommenen Funktionst" + @"\'fc" + "chtigkeit der Plattform Mivemex und aller damit verbundenen Dienstleistungen. ";
                        subjectTranslate8 = " " + (checkCodP9 ? "[ X ]" : "[   ]") + " Sie haben Ihre Einwilligung erteilt ";
                        subjectTranslate9 = " " + (checkCodP9 ? "[   ]" : "[ X ]") + " Sie haben Ihre Einwilligung abgelehnt ";
                        subjectTranslate10 = " zur Mitteilung Ihrer personenbezogenen Daten an Dritte auf den im Informationsschreiben angegebenen Sektoren, an andere vom Rechtsinhaber kontrollierte und mit ihm verbundene Gesellschaften und an seine Gruppe und auch ins Ausland und zwar zu gesch" + @"\'e4" + "ftlichen und Marketingzwecken. ";
                        #endregion
                        break;
                    case "FRA":
                        #region CondizioniGeneraliDiUtilizzo FRANCESE
                        subjectTranslate1 = " Cher client, ";
                        subjectTranslate2 = " Mivemex s.r.l., si" + @"\'e9" + "geant " + @"\'e0" + " Citta Esempio (XX), via Esempio n. 1, en tant que gestionnaire de la plateforme de budg" + @"\'e9" + "tisation Mivemex View et en tant que titulaire autonome de vos donn" + @"\'e9" + "es personnelles, souhaite s" + @"\u8217\'92" + "assurer aux termes de la r" + @"\'e9" + "glementation en vigueur en mati" + @"\'e8" + "re de protection des donn" + @"\'e9" + "es personnelles que vous avez re" + @"\'e7" + "u la note d" + @"\u8217\'92" +
                            "information de l'op" + @"\'e9" + "rateur et que vous avez fait part de votre consentement/opposition au traitement de vos donn" + @"\'e8" + "es personnelles comme indiqu" + @"\'e9" + " ci-dessous. " +
                            "En cas de diff" + @"\'e9" + "rence ou d" + @"\u8217\'92" + "erreurs ou si vous voulez exercer les droits que vous confère la r" + @"\'e9" + "glementation en vigueur, nous vous invitons " + @"\'e0" + " nous " + @"\'e9" + "crire par courrier " + @"\'e9" + "lectronique " + @"\'e0" + " ";
                        subjectTranslate3 = " privacy@offerte.example ";
                        subjectTranslate4 = " ou par poste ordinaire à Mivemex s.r.l. Via Esempio 1, 00000 Citta Esempio (XX). ";
                        subjectTranslate5 = " [ X ] a donn" + @"\'e8" + " son consentement ";
                        subjectTranslate6 = " [   ] a refus" + @"\'e9" + " son consentement ";
                        subjectTranslate7 = " au traitement de ses donn" + @"\'e9" + "es personnelles et " + @"\'e0" + " la transmission " + @"\'e0" + " des tiers aux fins de bon fonctionnement de la plateforme Mivemex et de tous les services relatifs " + @"\'e0" + " celle-ci et connexes. ";
                        subjectTranslate8 = " " + (checkCodP9 ? "[ X ]" : "[   ]") + " a donn" + @"\'e8" + " son consentement ";
                        subjectTranslate9 = " " + (checkCodP9 ? "[   ]" : "[ X ]") + " a refus" + @"\'e9" + " son consentement ";
                        subjectTranslate10 = " à la communication de ses données personnelles à des tiers dans les secteurs indiqués dans la note d'information, aux autres sociétés contrôlées et liées au titulaire et à son groupe et également à l'étranger à des fins commerciales et de marketing. ";
                        #endregion
                        break;
                    case "BRA":
                    case "POR":
                        #region CondizioniGeneraliDiUtilizzo PORTOGHESE
                        subjectTranslate1 = " Caro Cliente, ";
                        subjectTranslate2 = " A Mivemex Srl, com sede em Citta Esempio (XX), via Esempio n. 1, na qualidade de gestora da Plataforma de or" + @"\'e7" + "amenta" + @"\'e7\'e3" + "o Mivemex View e na qualidade de titular independente dos seus dados pessoais, pretende informá-lo nos termos da regulamenta" + @"\'e7\'e3" + "o em vigor em mat" + @"\'e9" + "ria de prote" + @"\'e7\'e3" + "o de dados pessoais que foi recebida " +
                            "pelo Operador a declara" + @"\'e7\'e3" + "o e que deu o seu consentimento/recusa do tratamento dos seus dados pessoais, conforme especificado abaixo. " +
                            "Em caso de discrep" + @"\'e2" + "ncias ou de erros ou se pretender exercer os seus direitos conferidos pela legisla" + @"\'e7\'e3" + "o em vigor, por favor, contacte-nos por e-mail para ";
                        subjectTranslate3 = " privacy@offerte.example ";
                        subjectTranslate4 = " ou por correio para a Mivemex Srl. Via Esempio 1, 00000 Citta Esempio (XX). ";
                        subjectTranslate5 = " [ X ] Deu o seu consentimento ";
                        subjectTranslate6 = " [   ] N" + @"\'e7\'e3" + "o deu o seu consentimento ";
                        subjectTranslate7 = " ao tratamento dos seus dados pessoais e mesmo " + @"\'e0" + " transmissão a terceiros, a fim de permitir a plena funcionalidade da Plataforma Mivemex e de todos os servi" + @"\'e7" + "os que lhe s" + @"\'e7\'e3" + "o aplic" + @"\'e0" + "veis. ";
                        subjectTranslate8 = " " + (checkCodP9 ? "[ X ]" : "[   ]") + " Deu o seu consentimento ";
                        subjectTranslate9 = " " + (checkCodP9 ? "[   ]" : "[ X ]") + " N" + @"\'e7\'e3" + "o deu o seu consentimento ";
                        subjectTranslate10 = " " + @"\'e0" + " comunica" + @"\'e7\'e2" + "o dos seus dados pessoais a terceiros nos setores indicados na declara" + @"\'e7\'e2" + "o, " + @"\'e0" + "s demais sociedades controladas e ligadas ao Titular e ao seu grupo e igualmente ao estrangeiro para fins comerciais e de marketing. ";
                        #endregion
                        break;
                }

                // Each piece is joined straight after a control word such as "\cf0", so every
                // piece starts with a space that ends that control word; without it, "\cf0" and
                // the first word would merge. Pieces 5 and 6, and 8 and 9, are separated by five
                // tabs to sit on one line.
                messageRTF = @"{\rtf1\deff0{\fonttbl{\f0 Calibri;}{\f1 Tahoma;}}{\colortbl ;\red0\green0\blue255 ;}{\*\defchp \fs22}{\stylesheet {\ql\fs22 Normal;}{\*\cs1\fs22 Default Paragraph Font;}{\*\cs2\sbasedon1\f1\fs20 Line Number;}{\*\cs3\ul\fs22\cf1 Hyperlink;}{\*\ts4\tsrowd\fs22\ql\trautofit1\tscellpaddfl3\tscellpaddl108\tscellpaddfr3\tscellpaddr108\tsvertalt\cltxlrtb Normal Table;}{\*\ts5\tsrowd\sbasedon4\fs22\ql\trbrdrt\brdrs\brdrw10\trbrdrl\brdrs\brdrw10\trbrdrb\brdrs\brdrw10\trbrdrr\brdrs\brdrw10\trbrdrh\brdrs\brdrw10\trbrdrv\brdrs\brdrw10\trautofit1\tscellpaddfl3\tscellpaddl108\tscellpaddfr3\tscellpaddr108\tsvertalt\cltxlrtb Table Simple 1;}}{\*\listoverridetable}\nouicompat\splytwnine\htmautsp\sectd\marglsxn283\margrsxn283\margtsxn283\margbsxn283\pgwsxn10772\pghsxn13606\pard\plain\qj{\b\f1\fs20\cf0" +
                                subjectTranslate1 + @"}\b\f1\fs20\par\pard\plain\qj\f1\fs20\par\pard\plain\qj{\f1\fs20\cf0" +
                                subjectTranslate2 + @"}{\field{\*\fldinst{\f1\fs20\cf0 }}{\fldrslt{\b\f1\fs20\cf0" +
                                subjectTranslate3 + @"}}}{\f1\fs20\cf0" + subjectTranslate4 + @"}\f1\fs20\par\pard\plain\qj\f1\fs20\par\pard\plain\qj{\f1\fs20\cf0" + subjectTranslate5 + @"\tab \tab \tab \tab \tab " + subjectTranslate6 + @"}\f1\fs20\par\pard\plain\qj\f1\fs20\par\pard\plain\qj{\f1\fs20\cf0" + subjectTranslate7 + @"}\f1\fs20\par\pard\plain\qj\f1\fs20\par\pard\plain\qj{\f1\fs20\cf0" + subjectTranslate8 + @"\tab \tab \tab \tab \tab " + subjectTranslate9 + @"}\f1\fs20\par\pard\plain\qj\f1\fs20\par\pard\plain\qj{\f1\fs20\cf0" + subjectTranslate10 + @"}\f1\fs20\par\pard\plain\ql\f1\fs20\par}";
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return messageRTF;
        }

        private static void setValuta()
        {
            // Desktop only: when the first ConfigReport row has a non-empty Valuta, it prefixes it
            // and a space to the money columns already in the DataSet, namely the first Preventivi
            // row's totals, TotSerie and TotSerieSc of every series, three prices of every item,
            // Prezzo of every variant and Prezzo and Totale of every expense. Valuta "€" and
            // TotSerie "664,18" give "€ 664,18". Each call adds the prefix again, so it must run
            // once per load.
            try
            {
                if (!Program._IS_WEB_APPLICATION)
                {
                    if (_DataSet_Report != null)
                    {
                        if (_DataSet_Report.ConfigReport != null)
                        {
                            if (_DataSet_Report.ConfigReport.Rows.Count > 0)
                            {
                                string Valuta = ConnectionUtility.ConnectDB.NZ(_DataSet_Report.ConfigReport.Rows[0]["Valuta"
                                                                               ], "").ToString();
                                if (!Valuta.Equals(""))
                                {
                                    if (_DataSet_Report.Preventivi != null)
                                    {
                                        if (_DataSet_Report.Preventivi.Rows.Count > 0)
                                        {
                                            #region Preventivi
                                            //"TotImponibile","TotSc","TotIva","TotGenerale","TotDocumento"
                                            _DataSet_Report.Preventivi.Rows[0]["TotImponibile"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["TotImponibile"], "0").ToString();
                                            // Only the first Preventivi row gets the prefix,
                                            // matching the getters that read only that row; values
                                            // go through NZ with "0" as fallback before the prefix
                                            // is added.
                                            _DataSet_Report.Preventivi.Rows[0]["TotDocumento"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["TotDocumento"], "0").ToString();
                                            _DataSet_Report.Preventivi.Rows[0]["TotSc"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["TotSc"], "0").ToString();
                                            _DataSet_Report.Preventivi.Rows[0]["TotIva"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["TotIva"], "0").ToString();
                                            _DataSet_Report.Preventivi.Rows[0]["TotGenerale"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["TotGenerale"], "0").ToString();
                                            _DataSet_Report.Preventivi.Rows[0]["TotSpese"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["TotSpese"], "0").ToString();
                                            _DataSet_Report.Preventivi.Rows[0]["TotSpeseEscluse"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["TotSpeseEscluse"], "0").ToString();
                                            #endregion
                                        }
                                    }
                                    if (_DataSet_Report.Serie != null)
                                    {
                                        if (_DataSet_Report.Serie.Rows.Count > 0)
                                        {
                                            #region Serie
                                            //"TotSerie","TotSerieSc"
                                            foreach (DataRow currRowSe in _DataSet_Report.Serie.Rows)
                                            {
                                                // Every series row is changed in place, so the
                                                // DataSet keeps the prefixed text from here on.
                                                currRowSe["TotSerie"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(currRowSe["TotSerie"], "0").ToString();
                                                currRowSe["TotSerieSc"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(currRowSe["TotSerieSc"], "0").ToString();
                                            }
                                            #endregion
                                        }
                                    }
                                    if (_DataSet_Report.VociPreventivi != null)
                                    {
                                        if (_DataSet_Report.VociPreventivi.Rows.Count > 0)
                                        {
                                            #region Voci Preventivi
                                            //"PrezzoUn","PrezzoTotUn","PrezzoTot"
                                            foreach (DataRow currRowVocPre in _DataSet_Report.VociPreventivi.Rows)
                                            {
                                                // PrezzoUnSc, PrezzoTotUnSc and PrezzoTotSc are not
                                                // prefixed, so discounted prices keep the XML
                                                // format.
                                                currRowVocPre["PrezzoUn"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(currRowVocPre["PrezzoUn"], "0").ToString();
                                                currRowVocPre["PrezzoTotUn"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(currRowVocPre["PrezzoTotUn"], "0").ToString();
                                                currRowVocPre["PrezzoTot"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(currRowVocPre["PrezzoTot"], "0").ToString();
                                            }
                                            #endregion
                                        }
                                    }
                                    if (_DataSet_Report.VariantiVociPrev != null)
                                    {
                                        if (_DataSet_Report.VariantiVociPrev.Rows.Count > 0)
                                        {
                                            #region Varianti Voci Preventivi
                                            //"Prezzo"
                                            foreach (DataRow currRowVariantiVoc in _DataSet_Report.VariantiVociPrev.Rows)
                                            {
                                                // Only Prezzo is prefixed for variants; TotRiga and
                                                // TotRigaSc keep their values.
                                                currRowVariantiVoc["Prezzo"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(currRowVariantiVoc["Prezzo"], "0").ToString();
                                            }
                                            #endregion
                                        }
                                    }
                                    if (_DataSet_Report.SpesePreventivi != null)
                                    {
                                        if (_DataSet_Report.SpesePreventivi.Rows.Count > 0)
                                        {
                                            #region Spese Preventivi
                                            //"Prezzo","Totale"
                                            foreach (DataRow currRowSpesePrev in _DataSet_Report.SpesePreventivi.Rows)
                                            {
                                                // Expense Prezzo and Totale get the prefix; Quant
                                                // stays as given.
                                                currRowSpesePrev["Prezzo"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(currRowSpesePrev["Prezzo"], "0").ToString();
                                                currRowSpesePrev["Totale"] = Valuta + " " + ConnectionUtility.ConnectDB.NZ(currRowSpesePrev["Totale"], "0").ToString();
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Recupera il contenuto serie anagrafiche da file XML
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable getTabAnagraficaSerieFromXML()
        {
            // Reads the series list XML and returns its only table. A file with zero or several
            // tables, or a missing file after its message, returns the empty DataTable created
            // here; an exception returns null, so callers must handle both null and empty.
            System.Data.DataTable tabOrig = new System.Data.DataTable();
            try
            {

                if (Program._IS_WEB_APPLICATION)
                {
                    // In the web application the file name comes from Program._KEY_MASTER with the
                    // _SERIE suffix, and the static keeps that name afterwards.
                    _fNameSerie_XML = BRISATO.Utility.RootPath + @"\DATA_EXCHANGE\" + Program._KEY_MASTER + "_SERIE.xml";
                }

                if (File.Exists(_fNameSerie_XML))
                {
                    System.Data.DataSet prevXmlDataSet = new System.Data.DataSet();
                    prevXmlDataSet.ReadXml(_fNameSerie_XML);

                    if (prevXmlDataSet != null)
                    {
                        if (prevXmlDataSet.Tables != null)
                        {
                            // Exactly one table is accepted; a file whose rows infer a second
                            // table, for example through nested elements, is returned as the empty
                            // table.
                            if (prevXmlDataSet.Tables.Count == 1)
                            {
                                tabOrig = prevXmlDataSet.Tables[0];

                                // In the web application the series master table is rebuilt from
                                // this file: deleteAnagraficaSerie empties it and
                                // updateAnagraficaSerie inserts one row per XML row. A row missing
                                // CodTip, ID_Parent, DescrizTip or Stato is skipped silently and
                                // the others still go in.
                                if (Program._IS_WEB_APPLICATION)
                                {
                                    deleteAnagraficaSerie();
                                    foreach (System.Data.DataRow currSerie in tabOrig.Rows)
                                    {
                                        try
                                        {
                                            updateAnagraficaSerie(currSerie["CodTip"].ToString(), currSerie["ID_Parent"].ToString(), currSerie["DescrizTip"].ToString(), currSerie["Stato"].ToString());
                                        }
                                        catch (System.Exception ex)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    FPOffer.Utility.Utility.msg("FILE NOT FOUND " + "\r\n" + _fNameSerie_XML, FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            catch (System.Exception)
            {

                // Returning null here, unlike the empty table of the other failure paths, lets a
                // caller tell an exception apart from a missing or malformed file.
                return null;
            }
            return tabOrig;
        }

        private static void deleteAnagraficaSerie()
        {
            try
            {
                // Deletes every row of anagraficaserie, only when DBAttivo is MySQL; for any other
                // DBAttivo value nothing is deleted and no error is raised.
                string sqlUpdate_AnagraficaSerie = "";
                switch (ConnectionUtility.ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        break;

                    case Connection.DBType.MySQL:
                        sqlUpdate_AnagraficaSerie = "DELETE FROM anagraficaserie";

                        MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                        if (conn != null && conn.State.Equals(System.Data.ConnectionState.Closed))
                        {
                            conn.Open();
                        }
                        MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandTimeout = 2147483;
                        cmd.CommandText = sqlUpdate_AnagraficaSerie;
                        // The shared MySQL connection is opened when closed and left open, so the
                        // inserts that follow in getTabAnagraficaSerieFromXML reuse it.
                        cmd.ExecuteNonQuery();
                        break;
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private static void updateAnagraficaSerie(string codTip, string id_parent, string descrizTip, string stato)
        {
            try
            {
                // Inserts one series row with four VarChar parameters. The MySQL and MSSQL values
                // both take this path and use ConnectionRepository.mySqlConnection with MySQL
                // parameter syntax; Access does nothing. No duplicate check is made, so calling it
                // without deleteAnagraficaSerie first adds another copy of each code unless a key
                // constraint rejects it, which the catch logs.
                switch (ConnectionUtility.ConnectDB.DBAttivo)
                {
                    #region Database Access
                    case Connection.DBType.Access:
                        break;
                    #endregion

                    #region Database MySQL
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:

                        MySql.Data.MySqlClient.MySqlConnection conn = ConnectionRepository.mySqlConnection;
                        if (conn != null && conn.State.Equals(System.Data.ConnectionState.Closed))
                        {
                            conn.Open();
                        }
                        MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                        cmd.Connection = conn;
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandTimeout = 2147483;
                        cmd.CommandText = "INSERT INTO AnagraficaSerie (`CodTip`, `ID_Parent`, `DescrizTip`, `Stato`) " +
                                                                                "VALUES " +
                                                                                "(?CodTip, " +
                                                                                "?ID_Parent, " +
                                                                                "?DescrizTip, " +
                                                                                "?Stato)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("?CodTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = codTip;
                        cmd.Parameters.Add("?ID_Parent", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = id_parent;
                        cmd.Parameters.Add("?DescrizTip", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = descrizTip;
                        cmd.Parameters.Add("?Stato", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = stato;
                        cmd.ExecuteNonQuery();
                        break;
                        #endregion
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        public static bool readOptionFromFpOfferIni_HIDE_ESCLUSO_IVA()
        {
            // Reads FPOFFER.ini next to the executable. A missing file is created with
            // "HIDE_ESCLUSO_IVA=0" and the result is false. Otherwise every line is checked and
            // the last match wins: a line containing HIDE_ESCLUSO_IVA=0 in any case sets false, a
            // line exactly equal to HIDE_ESCLUSO_IVA=1 in any case sets true. A line
            // "HIDE_ESCLUSO_IVA=1 " with a trailing space matches neither and leaves false; an I/O
            // error is logged and returns the value read so far.
            bool ret = false;
            try
            {
                string filename = Application.StartupPath + @"\FPOFFER.ini";

                if (!File.Exists(filename))
                {
                    using (StreamWriter Doc = File.CreateText(filename))
                    {
                        Doc.WriteLine("HIDE_ESCLUSO_IVA=0");
                    }
                }
                else
                {
                    using (StreamReader sr = File.OpenText(filename))
                    {
                        string s = "";
                        while ((s = sr.ReadLine()) != null)
                        {
                            if (s.ToUpper().Contains("HIDE_ESCLUSO_IVA=0"))
                            {
                                ret = false;
                            }
                            else if (s.ToUpper().Equals("HIDE_ESCLUSO_IVA=1"))
                            {
                                ret = true;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }
        #endregion

        #endregion
    }
}
