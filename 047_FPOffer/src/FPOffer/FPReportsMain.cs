/*
 * Lists and opens printable report types for two caller programs: one caller is marked by
 * IdSwCaller = 0 in reporttype, the other by IdSwCaller = 1. The list methods query reporttype,
 * and in some cases reportmodel, on the database chosen by the static ConnectDB.DBAttivo, then
 * write the rows as a ReportType table to an XML file named by XML_TO_DATASET. The show methods
 * take a report type id and a language name, set the thread UI culture and translator, show the
 * shared wait form, load the matching reportmodel row and the data set that XML_TO_DATASET reads
 * from disk, then print, export or open the configurator. A FPPRO list row carries IdLanguage as
 * the LINGUA_FPPRO name, which is the same string SHOW_REPORT_FPPRO parses back. Each public
 * method catches and logs its own exceptions and does not rethrow them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using FPOffer.ConnectionUtility;
using static FPOffer.Log;
using static FPOffer.Connection;
using FPOffer.DATA_EXCHANGE;
using FPOffer.Stampa;
using FPOffer.Utility;
using FPOffer.Form;
using FPOffer.Translator;
using DevExpress.XtraReports;
using MySql.Data.MySqlClient;
using BRISATO;
using System.Threading;
using System.Globalization;
using System.IO;

namespace FPOffer
{
    /// <summary>
    /// Holds no fields of its own. Every piece of state it reads or changes is static on other
    /// types: the database choice, the XML file paths and loaded data set, the wait form, and the
    /// Program flags. Calls on separate instances therefore share that state.
    /// </summary>
    public class FPReportsMain : IFPReports
    {
        #region FUNCTIONS FPPRO
        // 
        // INFORMAZIONI SU stampaTestoin stampaTestoFi.
        // VALORE = 1 RECUPERO TESTI DASTAMPARE VIA RTE.
        //

        #region GET_LIST_REPORTS_FPPRO
        public System.Data.DataTable GET_LIST_REPORTS_FPPRO(string PrezziLordi)
        {
            // Builds the report list for the caller whose report types have IdSwCaller = 0,
            // filtered by the net or gross price flag. There is one row per report model, tagged
            // with its language name. The table is written to _fNameListReports_FPPRO_XML and also
            // returned. If nothing matches, no file is written and no message is shown.
            System.Data.DataTable rsMySqlLocal = new System.Data.DataTable();
            try
            {
                String Sql = "";
                int PrezzoLordo = 0;
                // A PrezziLordi value that cannot be parsed leaves PrezzoLordo at 0. For example,
                // "1" adds "AND PrezzoLordo = 1", while "" or "yes" adds "AND PrezzoLordo = 0".
                int.TryParse(PrezziLordi, out PrezzoLordo);
                // For a DBType with no case here, the new empty table is kept. It has 0 rows, so
                // the method returns it empty and writes no file.
                switch (FPOffer.ConnectionUtility.ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        // The inner join returns one row per reportmodel that belongs to a type. A
                        // type with models in three languages therefore gives three rows.
                        // IdLanguage starts as an empty text column so the loop below has a place
                        // to store the language name.
                        Sql = "SELECT IdReportType, DescReportType, reportmodel.IdLanguageModel, '' AS IdLanguage" +
                                  " FROM reporttype" +
                                  " INNER JOIN reportmodel ON reporttype.IdReportType = reportmodel.FKIdReportTypeModel" +
                                  " WHERE IdSwCaller = 0";
                        Sql = Sql + " AND PrezzoLordo = " + PrezzoLordo;
                        rsMySqlLocal = FPOffer.Connection_ACCESS.ConnectDB_ACCESS.RiempiTabella_ACCESS(rsMySqlLocal, Sql, true);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        Sql = "SELECT IdReportType, DescReportType, reportmodel.IdLanguageModel, '' AS IdLanguage" +
                                  " FROM reporttype" +
                                  " INNER JOIN reportmodel ON reporttype.IdReportType = reportmodel.FKIdReportTypeModel" +
                                  " WHERE IdSwCaller = 0";
                        Sql = Sql + " AND PrezzoLordo = " + PrezzoLordo;
                        rsMySqlLocal.Rows.Clear();
                        rsMySqlLocal = ConnectDB.RiempiTabella_MSQL(rsMySqlLocal, Sql, true);
                        break;
                }

                // A null result from the fill call, or a table with 0 rows, skips the tagging and
                // the file write. In that case the returned value is that null or empty table.
                if (rsMySqlLocal != null && rsMySqlLocal.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow row in rsMySqlLocal.Rows)
                    {
                        int IdLanguageModel = -1;
                        // int.TryParse sets the value to 0 when it fails, not to -1. A DBNull
                        // (whose ToString is "") or other text that does not parse is therefore
                        // tagged with the LINGUA_FPPRO member whose value is 0. Only a stored -1
                        // leaves the row untagged.
                        int.TryParse(row["IdLanguageModel"].ToString(), out IdLanguageModel);
                        if (IdLanguageModel != -1)   //MULTILINGUA
                        {
                            // The stored number is cast straight to LINGUA_FPPRO, and ToString
                            // gives that member's name. For example, a row "Offer" whose model
                            // language is the ENG member becomes IdLanguage "ENG" and
                            // DescReportType "Offer - (ENG)". A number with no named member prints
                            // as the number itself.
                            FPOffer.Utility.Utility.LINGUA_FPPRO Lingua = (FPOffer.Utility.Utility.LINGUA_FPPRO)IdLanguageModel;
                            row["IdLanguage"] = Lingua.ToString();
                            row["DescReportType"] = row["DescReportType"] + " - (" + Lingua.ToString() + ")";
                        }
                    }

                    // After the numeric column is dropped, the written list holds IdReportType,
                    // DescReportType and IdLanguage. IdLanguage is the name that SHOW_REPORT_FPPRO
                    // later parses back to the same number.
                    if (rsMySqlLocal.Columns.Contains("IdLanguageModel"))
                    {
                        rsMySqlLocal.Columns.Remove("IdLanguageModel");
                        // AcceptChanges marks the edited rows as unchanged. After this the table
                        // holds only current values and no pending edits.
                        rsMySqlLocal.AcceptChanges();
                    }

                    // The table is named ReportType before it joins the DataSet, so each row is
                    // written as a ReportType element. Once added, the returned table belongs to
                    // this DataSet and cannot be added to another DataSet without first being
                    // removed.
                    DataSet Data_ReportType = new DataSet();
                    rsMySqlLocal.TableName = "ReportType";
                    Data_ReportType.Tables.Add(rsMySqlLocal);

                    // The target folder is created if missing, as on the MIVEMEX path, so a
                    // first run writes its list. Any earlier list file is removed first, so the
                    // caller never reads a stale list.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_FPPRO_XML));
                    if (System.IO.File.Exists(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_FPPRO_XML))
                    {
                        System.IO.File.Delete(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_FPPRO_XML);
                    }
                    // XmlWriteMode.WriteSchema puts the inline schema ahead of the rows. A reader
                    // can then rebuild the column types and not just the text values.
                    Data_ReportType.WriteXml(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_FPPRO_XML, XmlWriteMode.WriteSchema);
                    // The success message is reached only after WriteXml returns, so it confirms
                    // that the file was written.
                    FPOffer.Utility.Utility.msg("FUNCTION [GET_LIST_REPORTS_FPPRO] COMPLETED SUCCESSFULLY", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // Any failure along the way, such as a query, cast or file error, is only logged.
                // The method still returns the table in whatever state it reached.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return rsMySqlLocal;
        }
        #endregion

        #region SHOW_REPORT_FPPRO
        public void SHOW_REPORT_FPPRO(string idReportType, string idLanguage)
        {
            // Prints one report: the report type is chosen by number and the model by language
            // name. Steps run in this order: refresh, set the language and show the wait form,
            // load the model row, optionally edit RTF texts, ask for quick print settings, then
            // print with XtraReport_Template1. idLanguage must be a LINGUA_FPPRO name, or a
            // numeric string, that matches a stored IdLanguageModel value.
            try
            {
                // This runs before idLanguage is parsed, so it still runs when the language name
                // turns out to be invalid.
                Program.UpDateAnagraficaSerie();
                // Enum.Parse is case-sensitive here. A name that does not match, such as "eng",
                // throws an ArgumentException and a null string throws an ArgumentNullException.
                // Both go to the catch, which logs them, and the method ends with ChiudiAttesa. A
                // numeric string such as "5" is accepted even if no member has that value.
                switch ((FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage))
                {
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ITA:
                        // In each active case the same order is kept: the thread UI culture is set
                        // first, then InitMLanguage with the same culture name, then the wait form
                        // title and text are taken from the two message keys, and finally the form
                        // is shown.
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT-IT");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("IT-IT");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ENG:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EN-GB");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("EN-GB");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.BRA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("PT-BR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("PT-BR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.DEU:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("DE-DE");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("DE-DE");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.FRA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("FR-FR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("FR-FR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ESP:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES-ES");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("ES-ES");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.GRE:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EL-GR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("EL-GR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    // POR, RUS, POL, CRO, SLO, BUL, TUR, CTN and CZK change nothing. The thread
                    // culture stays whatever it was and no wait form is shown, but the report is
                    // still looked up and printed with that language's number.
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.POR:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.RUS:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.POL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CRO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.SLO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.BUL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.TUR:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CTN:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CZK:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CHI:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ZH-CN");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("ZH-CN");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.COL:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES-CO");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("ES-CO");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    // The default case is reached by parsed values that have no case above, such
                    // as an undefined numeric string. Those values get the Italian culture and
                    // texts.
                    default:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT-IT");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("IT-IT");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                }

                int idReportTypeNum = 0;
                // A non-numeric idReportType becomes 0. The query then asks for
                // FKIdReportTypeModel = 0.
                int.TryParse(idReportType, out idReportTypeNum);

                System.Data.DataTable rsMySqlLocal = new System.Data.DataTable();
                string Sql = "";
                // The left join keeps each model row for the type, with the reporttype columns
                // appended. For example, idReportType "5" and a language whose value is 2 give
                // "... WHERE FKIdReportTypeModel = 5 AND IdLanguageModel = 2".
                Sql = "SELECT rm.*,rt.* FROM reportmodel rm";
                Sql = Sql + " LEFT JOIN reporttype rt";
                Sql = Sql + " ON rm.FKIdReportTypeModel = rt.IdReportType";
                Sql = Sql + " WHERE FKIdReportTypeModel = " + idReportTypeNum;  //MULTILINGUA
                Sql = Sql + " AND IdLanguageModel = " + (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage);
                // Both providers run the same SQL text. A DBType with no case leaves the new empty
                // table, which leads to the no-configuration message below.
                switch (FPOffer.ConnectionUtility.ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        rsMySqlLocal = FPOffer.Connection_ACCESS.ConnectDB_ACCESS.RiempiTabella_ACCESS(rsMySqlLocal, Sql, true);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        rsMySqlLocal.Rows.Clear();
                        rsMySqlLocal = ConnectDB.RiempiTabella_MSQL(rsMySqlLocal, Sql, true);
                        break;
                }

                if (rsMySqlLocal != null)
                {
                    if (rsMySqlLocal.Rows.Count > 0)
                    {
                        // selRepNum and lingua are the same type id and language number used in
                        // the query. They go to the report template constructor.
                        int selRepNum = 0;
                        int.TryParse(idReportType, out selRepNum);
                        int lingua = (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage);
                        // This value is passed to the template as 0 in this method.
                        int _BloccaStampaPrezziDocumenti = 0;

                        // The data set is reloaded from its XML file on every call, then taken
                        // from the static field. If that field is null, the RTF text step is
                        // skipped but printing still goes ahead.
                        FPOffer.DATA_EXCHANGE.XML_TO_DATASET.readXmlAndFillDataSet();
                        DataSet_Report _DataSet_Report = FPOffer.DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report;

                        if (_DataSet_Report != null)
                        {
                            //INIZIO - QUICK PRINT
                            string StampaTestoIn = ConnectDB.NZ(ConnectDB.DlookUp("StampaTestoIn", "reportmodel", "IdLanguageModel = " + (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage) + " And FKIdReportTypeModel = " + idReportTypeNum) ?? "", "1").ToString();
                            string StampaTestoFi = ConnectDB.NZ(ConnectDB.DlookUp("StampaTestoFi", "reportmodel", "IdLanguageModel = " + (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage) + " And FKIdReportTypeModel = " + idReportTypeNum) ?? "", "1").ToString();
                            // The RTF text form opens when either the opening-text flag or the
                            // closing-text flag reads "1". When both are anything else, the method
                            // goes straight to the print settings form.
                            if (StampaTestoIn.Equals("1") || StampaTestoFi.Equals("1"))
                            {
                                FPOffer.Form.DocumentiRtf DocumentiRtf = new DocumentiRtf();
                                // _DescReport comes from the first model row. _CodiceDoc comes
                                // from the first Preventivi row, so the loaded data set needs at
                                // least one Preventivi row. If it has none, the row index throws
                                // and the catch logs it.
                                DocumentiRtf._DescReport = FPOffer.ConnectionUtility.ConnectDB.NZ(rsMySqlLocal.Rows[0]["DescReportType"], "").ToString();
                                DocumentiRtf._CodiceDoc = FPOffer.ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["IdPrev"], "").ToString();
                                DocumentiRtf._IdLanguageModel = ((int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage)).ToString();
                                DocumentiRtf._FKIdReportTypeModel = idReportType;
                                DocumentiRtf._IdSwCaller = "0";
                                DocumentiRtf._StampaTestoIn = StampaTestoIn;
                                DocumentiRtf._StampaTestoFi = StampaTestoFi;
                                // Application.Run shows the form in its own message loop and
                                // returns only when the form closes, so DialogResult is read after
                                // the user has finished. This call expects that no message loop is
                                // already running on this thread.
                                Application.Run(DocumentiRtf);
                                if (DocumentiRtf.DialogResult == DialogResult.No)
                                { return; }
                            }
                        }

                        // The settings form receives the loaded model rows. Its Check* values are
                        // read only after Application.Run returns, so they are the choices in
                        // place when the form closed.
                        FPOffer.Form.XtraForm_QuickSettingsPrint QuickSettingsPrint = new XtraForm_QuickSettingsPrint(rsMySqlLocal);
                        Application.Run(QuickSettingsPrint);


                        // The template is built from the type id, the language number and the
                        // price flag, and then receives each print option. STAMPA is called only
                        // after all seven options are set. Dispose follows at once, so the
                        // template is not reused.
                        FPOffer.Stampa.XtraReport_Template1 XtraReport_Template1 = new XtraReport_Template1(selRepNum, lingua, _BloccaStampaPrezziDocumenti);
                        XtraReport_Template1.CheckStampaTestoIn = QuickSettingsPrint.CheckStampaTestoIn;
                        XtraReport_Template1.CheckStampaCompany = QuickSettingsPrint.CheckStampaCompany;
                        XtraReport_Template1.CheckStampaSerie = QuickSettingsPrint.CheckStampaSerie;
                        XtraReport_Template1.CheckStampaTestoFi = QuickSettingsPrint.CheckStampaTestoFi;
                        XtraReport_Template1.CheckStampaCondizioniGeneraliDiVendita = QuickSettingsPrint.CheckStampaCondizioniGeneraliDiVendita;
                        XtraReport_Template1.CheckFascicolaDocumento = QuickSettingsPrint.CheckFascicolaDocumento;
                        XtraReport_Template1.CheckHideCovers = QuickSettingsPrint.CheckHideCover;
                        XtraReport_Template1.STAMPA();
                        XtraReport_Template1.Dispose();
                        XtraReport_Template1 = null;
                        //FIN - QUICK PRINT

                    }
                    else
                    {
                        // The language number is used as a position in the LINGUE names, which
                        // Enum.GetNames lists in order of their values. The name shown is whatever
                        // LINGUE has at that position. A number beyond the array throws and goes
                        // to the catch.
                        FPOffer.Utility.Utility.msg("Per il tipo report: {" + ConnectionUtility.ConnectDB.NZ(idReportType, "").ToString() + "}" +
                                                    "\r\n" +
                                                    "non esiste una configurazione per la lingua: {" + Enum.GetNames(typeof(FPOffer.Utility.Utility.LINGUE)).GetValue(((int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage))) +
                                                    "}", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // This is the same message as for 0 rows, shown when the fill call returned
                    // null.
                    FPOffer.Utility.Utility.msg("Per il tipo report: {" + ConnectionUtility.ConnectDB.NZ(idReportType, "").ToString() + "}" +
                                               "\r\n" +
                                               "non esiste una configurazione per la lingua: {" + Enum.GetNames(typeof(FPOffer.Utility.Utility.LINGUE)).GetValue(((int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage))) +
                                               "}", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a caller has no direct way to tell that
                // printing failed.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            // Placed after the try/catch, this runs both after a normal end and after a logged
            // error, and hides the wait form shown by the language step.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
        #endregion

        #region SHOW_FPREPORTS_CONFIGURATOR
        public void SHOW_FPREPORTS_CONFIGURATOR(string idLanguage)
        {
            // Opens the report configurator for the caller with IdSwCaller = 0. It uses the same
            // refresh and language step as SHOW_REPORT_FPPRO, then passes FP_PRO as the calling
            // software. idLanguage is parsed against LINGUA_FPPRO, with the same case and numeric
            // rules.
            try
            {
                Program.UpDateAnagraficaSerie();
                switch ((FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage))
                {
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ITA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT-IT");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("IT-IT");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ENG:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EN-GB");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("EN-GB");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.BRA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("PT-BR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("PT-BR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.DEU:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("DE-DE");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("DE-DE");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.FRA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("FR-FR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("FR-FR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ESP:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES-ES");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("ES-ES");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.GRE:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EL-GR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("EL-GR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    // POR through CZK leave the culture unchanged and show no wait form, but the
                    // configurator still opens.
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.POR:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.RUS:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.POL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CRO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.SLO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.BUL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.TUR:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CTN:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CZK:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CHI:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ZH-CN");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("ZH-CN");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.COL:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES-CO");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("ES-CO");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    default:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT-IT");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("IT-IT");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                }

                // Application.Run blocks until the configurator is closed. Only then does
                // ChiudiAttesa below run. It needs a thread with no message loop already running.
                Application.Run(new RibbonFormConfigurator(Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO));

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
        #endregion
        #endregion

        #region FUNCTIONS MIVEMEX
        /// <summary>
        /// Selects which pair of report ids GET_LIST_REPORTS_MIVEMEX filters on: customer offer or
        /// customer order.
        /// </summary>
        public enum ReportTypeMivemex
        {
            OFFERTA_PER_IL_CLIENTE = 0,
            ORDINE_PER_IL_CLIENTE = 1
        }

        #region GET_LIST_REPORTS_MIVEMEX
        /// <summary>
        /// Recupera i report di tipologia : OFFERTA PER IL CLIENTE E ORDINE PER IL CLIENTE
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GET_LIST_REPORTS_MIVEMEX()
        {
            // Lists every report type whose IdSwCaller is 1, with no language join or tagging.
            // Unlike the FPPRO list, the file is written whenever the table is not null, even with
            // 0 rows. The caller then always gets a fresh file, possibly empty.
            System.Data.DataTable rsMySqlLocal = new System.Data.DataTable();
            try
            {
                String Sql = "";
                switch (FPOffer.ConnectionUtility.ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        Sql = "SELECT IdReportType, DescReportType " +
                                  "From reporttype Where IdSwCaller = 1";
                        rsMySqlLocal = FPOffer.Connection_ACCESS.ConnectDB_ACCESS.RiempiTabella_ACCESS(rsMySqlLocal, Sql, true);
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        Sql = "SELECT IdReportType, DescReportType " +
                                  "From reporttype Where IdSwCaller = 1";
                        rsMySqlLocal.Rows.Clear();
                        rsMySqlLocal = ConnectDB.RiempiTabella_MSQL(rsMySqlLocal, Sql, true);
                        break;
                }

                // Only a null result skips the file. An empty table is still written as a
                // ReportType table with its schema.
                if (rsMySqlLocal != null)
                {
                    DataSet Data_ReportType = new DataSet();
                    rsMySqlLocal.TableName = "ReportType";
                    Data_ReportType.Tables.Add(rsMySqlLocal);

                    // The folder is taken from the target file path. It is created when missing,
                    // so the first call on a new install can write the file.
                    String DirXmlListReportsMIVEMEX = System.IO.Path.GetDirectoryName(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_MIVEMEX_XML);
                    if (!System.IO.Directory.Exists(DirXmlListReportsMIVEMEX))
                    {
                        System.IO.Directory.CreateDirectory(DirXmlListReportsMIVEMEX);
                    }

                    // Both overloads write this same file, so whichever overload ran last decides
                    // the list the caller reads.
                    if (File.Exists(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_MIVEMEX_XML))
                    {
                        File.Delete(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_MIVEMEX_XML);
                    }
                    Data_ReportType.WriteXml(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_MIVEMEX_XML, XmlWriteMode.WriteSchema);
                    FPOffer.Utility.Utility.msg("FUNCTION [GET_LIST_REPORTS_MIVEMEX] COMPLETED SUCCESSFULLY", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return rsMySqlLocal;
        }


        public System.Data.DataTable GET_LIST_REPORTS_MIVEMEX(ReportTypeMivemex rtv, string idLanguage)
        {
            // Lists the report types with IdSwCaller = 1 that have a model in the given language.
            // For the languages that have id pairs, the list is narrowed to the pair for an offer
            // or an order. The result goes to the same MIVEMEX XML file as the overload without
            // arguments and is also returned.
            System.Data.DataTable rsMySqlLocal = new System.Data.DataTable();
            try
            {
                string WhereReportType = "";
                // Enum.Parse follows the same rules as in the print methods. An unknown name
                // throws into the catch, and no file is written.
                switch ((FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage))
                {
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ITA:
                        switch (rtv)
                        {
                            case ReportTypeMivemex.OFFERTA_PER_IL_CLIENTE:
                                // For example, ITA with ORDINE_PER_IL_CLIENTE gives " AND
                                // rt.IdReportType IN(3,4)". Each language uses its own four
                                // consecutive ids: the first two are for the offer and the last
                                // two for the order.
                                WhereReportType = " AND rt.IdReportType IN(1,2)";
                                break;
                            case ReportTypeMivemex.ORDINE_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(3,4)";
                                break;
                            default:
                                break;
                        }
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ENG:
                        switch (rtv)
                        {
                            case ReportTypeMivemex.OFFERTA_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(9,10)";
                                break;
                            case ReportTypeMivemex.ORDINE_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(11,12)";
                                break;
                            default:
                                break;
                        }
                        break;
                    // BRA, GRE and every other language without a pair leave WhereReportType
                    // empty. The query then returns every IdSwCaller = 1 type with a model in that
                    // language, for offers and orders together.
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.BRA:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.DEU:
                        switch (rtv)
                        {
                            case ReportTypeMivemex.OFFERTA_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(13,14)";
                                break;
                            case ReportTypeMivemex.ORDINE_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(15,16)";
                                break;
                            default:
                                break;
                        }
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.FRA:
                        switch (rtv)
                        {
                            case ReportTypeMivemex.OFFERTA_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(17,18)";
                                break;
                            case ReportTypeMivemex.ORDINE_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(19,20)";
                                break;
                            default:
                                break;
                        }
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ESP:
                        switch (rtv)
                        {
                            case ReportTypeMivemex.OFFERTA_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(5,6)";
                                break;
                            case ReportTypeMivemex.ORDINE_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(7,8)";
                                break;
                            default:
                                break;
                        }
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.GRE:
                        break;
                    // POR has the ids 21 to 24. These are the highest that SHOW_REPORT_MIVEMEX
                    // maps to a template.
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.POR:
                        switch (rtv)
                        {
                            case ReportTypeMivemex.OFFERTA_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(21,22)";
                                break;
                            case ReportTypeMivemex.ORDINE_PER_IL_CLIENTE:
                                WhereReportType = " AND rt.IdReportType IN(23,24)";
                                break;
                            default:
                                break;
                        }
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.RUS:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.POL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CRO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.SLO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.BUL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.TUR:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CTN:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CZK:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CHI:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.COL:
                        break;
                    default:
                        break;
                }

                String Sql = "";
                switch (FPOffer.ConnectionUtility.ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        // For example, ENG (whose value is taken from the enum) with
                        // OFFERTA_PER_IL_CLIENTE gives "SELECT rt.IdReportType, rt.DescReportType
                        // FROM [reportmodel] rm INNER JOIN [reporttype] rt ON
                        // rm.FKIdReportTypeModel = rt.IdReportType WHERE rm.IdLanguageModel = <n>
                        // AND rt.IdSwCaller=1 AND rt.IdReportType IN(9,10)".
                        Sql += " SELECT ";
                        Sql += " rt.IdReportType, rt.DescReportType";
                        Sql += " FROM ";
                        Sql += " [reportmodel] rm";
                        Sql += " INNER JOIN";
                        Sql += " [reporttype] rt";
                        Sql += " ON";
                        Sql += " rm.FKIdReportTypeModel = rt.IdReportType";
                        Sql += " WHERE ";
                        Sql += " rm.IdLanguageModel = " + (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage);
                        Sql += " AND ";
                        Sql += " rt.IdSwCaller=1";
                        // The optional id filter is added last. When it is empty, the statement
                        // simply ends at the caller filter.
                        Sql += WhereReportType;
                        rsMySqlLocal.Rows.Clear();
                        rsMySqlLocal = ConnectDB.RiempiTabella_MSQL(rsMySqlLocal, Sql, true);

                        break;
                }
                // As in the other overload, an empty but non-null table is still written out.
                if (rsMySqlLocal != null)
                {
                    DataSet Data_ReportType = new DataSet();
                    rsMySqlLocal.TableName = "ReportType";
                    Data_ReportType.Tables.Add(rsMySqlLocal);

                    String DirXmlListReportsMIVEMEX = System.IO.Path.GetDirectoryName(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_MIVEMEX_XML);
                    if (!System.IO.Directory.Exists(DirXmlListReportsMIVEMEX))
                    {
                        System.IO.Directory.CreateDirectory(DirXmlListReportsMIVEMEX);
                    }

                    if (File.Exists(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_MIVEMEX_XML))
                    {
                        File.Delete(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_MIVEMEX_XML);
                    }
                    Data_ReportType.WriteXml(FPOffer.DATA_EXCHANGE.XML_TO_DATASET._fNameListReports_MIVEMEX_XML, XmlWriteMode.WriteSchema);
                    FPOffer.Utility.Utility.msg("FUNCTION [GET_LIST_REPORTS_MIVEMEX] COMPLETED SUCCESSFULLY", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }

            return rsMySqlLocal;
        }
        #endregion

        #region SHOW_REPORT_MIVEMEX
        public void SHOW_REPORT_MIVEMEX(string idReportType, string idLanguage)
        {
            // Prints one report for the caller with IdSwCaller = 1. Odd and even type ids select
            // two different templates. On the desktop the report is printed and the RTF texts are
            // edited in a dialog. In the web application the report texts are stored in
            // documentitestirtf and the report is exported as a PDF preview, merged with an
            // attachment when one exists.
            try
            {
                // This runs first, before the refresh and before idLanguage is parsed, so it runs
                // even when the language name later fails.
                BRISATO.RestoreRisorseEsterne.RestoreDefaultForlder(BRISATO.RestoreRisorseEsterne.ForlderName.FOLDER_PRINT_QUICK_SETTINGS);

                Program.UpDateAnagraficaSerie();
                switch ((FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage))
                {
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ITA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT-IT");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("IT-IT");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ENG:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EN-GB");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("EN-GB");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.BRA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("PT-BR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("PT-BR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.DEU:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("DE-DE");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("DE-DE");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.FRA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("FR-FR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("FR-FR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.ESP:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES-ES");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("ES-ES");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.GRE:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EL-GR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("EL-GR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    // Here POR gets PT-BR, the same as BRA. In the FPPRO methods POR changes
                    // nothing.
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.POR:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("PT-BR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("PT-BR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.RUS:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.POL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CRO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.SLO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.BUL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.TUR:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CTN:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CZK:
                        break;
                    // CHI changes nothing here. COL has no case in this switch, so it falls to
                    // default and gets Italian.
                    case FPOffer.Utility.Utility.LINGUA_FPPRO.CHI:
                        break;
                    default:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT-IT");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("IT-IT");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                }

                int idReportTypeNum = 0;
                int.TryParse(idReportType, out idReportTypeNum);

                System.Data.DataTable rsMySqlLocal = new System.Data.DataTable();
                string Sql = "";

                // The model row is looked up only for MySQL and MSSQL, using the same SQL as
                // SHOW_REPORT_FPPRO. For any other DBType the table stays empty and the
                // no-configuration message is shown.
                switch (FPOffer.ConnectionUtility.ConnectDB.DBAttivo)
                {
                    case Connection.DBType.Access:
                        break;
                    case Connection.DBType.MySQL:
                    case Connection.DBType.MSSQL:
                        Sql = "SELECT rm.*,rt.* FROM reportmodel rm";
                        Sql = Sql + " LEFT JOIN reporttype rt";
                        Sql = Sql + " ON rm.FKIdReportTypeModel = rt.IdReportType";
                        Sql = Sql + " WHERE FKIdReportTypeModel = " + idReportTypeNum;  //MULTILINGUA
                        Sql = Sql + " AND IdLanguageModel = " + (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage);
                        rsMySqlLocal.Rows.Clear();
                        rsMySqlLocal = ConnectDB.RiempiTabella_MSQL(rsMySqlLocal, Sql, true);
                        break;
                }

                if (rsMySqlLocal != null)
                {
                    if (rsMySqlLocal.Rows.Count > 0)
                    {
                        int selRepNum = 0;
                        int.TryParse(idReportType, out selRepNum);
                        int lingua = (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage);
                        int _BloccaStampaPrezziDocumenti = 0;

                        FPOffer.DATA_EXCHANGE.XML_TO_DATASET.readXmlAndFillDataSet();
                        DataSet_Report _DataSet_Report = FPOffer.DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report;

                        if (_DataSet_Report != null)
                        {
                            //INIZIO - QUICK PRINT
                            string StampaTestoIn = ConnectDB.NZ(ConnectDB.DlookUp("StampaTestoIn", "reportmodel", "IdLanguageModel = " + (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage) + " And FKIdReportTypeModel = " + idReportTypeNum) ?? "", "1").ToString();
                            string StampaTestoFi = ConnectDB.NZ(ConnectDB.DlookUp("StampaTestoFi", "reportmodel", "IdLanguageModel = " + (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage) + " And FKIdReportTypeModel = " + idReportTypeNum) ?? "", "1").ToString();

                            // The desktop and web paths differ in how the report texts are
                            // handled. The desktop path opens the RTF dialog when a flag is "1".
                            // The web path copies TestoIn and TestoFi from the loaded data set
                            // into the database without showing any form.
                            if (Program._IS_WEB_APPLICATION == false)
                            {
                                if (StampaTestoIn.Equals("1") || StampaTestoFi.Equals("1"))
                                {
                                    FPOffer.Form.DocumentiRtf DocumentiRtf = new DocumentiRtf();
                                    DocumentiRtf._DescReport = FPOffer.ConnectionUtility.ConnectDB.NZ(rsMySqlLocal.Rows[0]["DescReportType"], "").ToString();
                                    DocumentiRtf._CodiceDoc = FPOffer.ConnectionUtility.ConnectDB.NZ(_DataSet_Report.Preventivi.Rows[0]["IdPrev"], "").ToString();
                                    DocumentiRtf._IdLanguageModel = ((int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage)).ToString();
                                    DocumentiRtf._FKIdReportTypeModel = idReportType;
                                    DocumentiRtf._IdSwCaller = "0";
                                    DocumentiRtf._StampaTestoIn = StampaTestoIn;
                                    DocumentiRtf._StampaTestoFi = StampaTestoFi;
                                    // ShowDialog shows the form modally on the current message
                                    // loop, unlike the Application.Run used in SHOW_REPORT_FPPRO.
                                    // Answering No returns here, and nothing is printed.
                                    if (DocumentiRtf.ShowDialog() == DialogResult.No)
                                    { return; }
                                }
                            }
                            else
                            {
                                // Both text columns must exist in Preventivi. If either one is
                                // missing, nothing is stored and the report is produced anyway.
                                if (_DataSet_Report.Tables["Preventivi"].Columns.Contains("TestoIn") && _DataSet_Report.Tables["Preventivi"].Columns.Contains("TestoFi"))
                                {
                                    // The texts are stored only on MySQL. On MSSQL the web path
                                    // skips storing them and goes straight to the export.
                                    if (FPOffer.ConnectionUtility.ConnectDB.DBAttivo == DBType.MySQL)
                                    {
                                        MySqlConnection mySqlConnection = ConnectionRepository.mySqlConnection;
                                        // The shared connection is opened only when it is Closed.
                                        // Any other state is left as it is.
                                        if (mySqlConnection != null && mySqlConnection.State == ConnectionState.Closed)
                                        {
                                            mySqlConnection.Open();
                                        }

                                        int _IdLanguageModel = (int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage);
                                        string _IdPrev = _DataSet_Report.Tables["Preventivi"].Rows[0]["IdPrev"].ToString();
                                        // Each "@@" in the stored text becomes a single backslash.
                                        // For example, "x@@y" becomes "x\y". The first Preventivi
                                        // row supplies both the document id and the two texts.
                                        string _StampaTestoIn = _DataSet_Report.Tables["Preventivi"].Rows[0]["TestoIn"].ToString().Replace("@@", @"\");
                                        string _StampaTestoFi = _DataSet_Report.Tables["Preventivi"].Rows[0]["TestoFi"].ToString().Replace("@@", @"\");

                                        // Deleting before inserting leaves one row per document id
                                        // and language number, so repeated prints replace the
                                        // texts instead of adding to them. The id is escaped
                                        // before it goes into the delete statement.
                                        ConnectDB.runSQLCommand("Delete From documentitestirtf where IdLanguageModel = " + _IdLanguageModel + " And IdPrev = '" + MySqlHelper.EscapeString(_IdPrev) + "'");
                                        MySqlCommand command = new MySqlCommand();
                                        command.Connection = mySqlConnection;
                                        command.CommandType = CommandType.Text;
                                        // CommandTimeout is in seconds, so 2147483 is about 24.9
                                        // days. In milliseconds it is 2,147,483,000, which is just
                                        // under Int32.MaxValue.
                                        command.CommandTimeout = 2147483;

                                        // The insert passes all four values as parameters. The RTF
                                        // texts are typed as LongText, so they go through
                                        // unchanged whatever their size or content.
                                        command.CommandText = "Insert Into documentitestirtf (IdPrev, IdLanguageModel, TestoInRtf, TestoFiRtf) VALUES (?IdPrev,?IdLanguageModel,?TestoInRTF,?TestoFiRTF);";
                                        command.Parameters.Clear();
                                        command.Parameters.Add("?IdPrev", MySqlDbType.String).Value = _IdPrev;
                                        command.Parameters.Add("?IdLanguageModel", MySqlDbType.Int32).Value = _IdLanguageModel;
                                        command.Parameters.Add("?TestoInRTF", MySqlDbType.LongText).Value = _StampaTestoIn;
                                        command.Parameters.Add("?TestoFiRTF", MySqlDbType.LongText).Value = _StampaTestoFi;
                                        command.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                        // Odd report ids use the first Mivemex template and even ids the second.
                        // This matches the id pairs picked per language in
                        // GET_LIST_REPORTS_MIVEMEX: for example ITA offer is IN(1,2), so 1 goes
                        // to the first template and 2 to the second. Ids outside 1..24 fall to
                        // default and nothing is printed.
                        switch (idReportType)
                        {
                            case "1":
                            case "3":
                            case "5":
                            case "7":
                            case "9":
                            case "11":
                            case "13":
                            case "15":
                            case "17":
                            case "19":
                            case "21":
                            case "23":
                                // Odd ids build the first Mivemex template from the same type id,
                                // language number and price flag 0. On the desktop STAMPA prints
                                // it. On the web it is exported to a PDF instead.
                                FPOffer.Stampa.XtraReport_TemplateMivemex XtraReport_TemplateMivemex = new XtraReport_TemplateMivemex(selRepNum, lingua, _BloccaStampaPrezziDocumenti);
                                if (Program._IS_WEB_APPLICATION == false)
                                {
                                    XtraReport_TemplateMivemex.STAMPA();
                                }
                                else
                                {
                                    // An existing preview folder is cleared first, so after this
                                    // call it holds only the current preview and any temporary
                                    // merge file.
                                    string FolPDFPreview = BRISATO.Utility.RootPath + "\\PREVIEW_PDF";
                                    if (!Directory.Exists(FolPDFPreview))
                                    {
                                        Directory.CreateDirectory(FolPDFPreview);
                                    }
                                    else
                                    {
                                        FPOffer.Utility.Utility.clearFolder(FolPDFPreview);
                                    }

                                    // The preview is named after Program._KEY_MASTER. For example,
                                    // a key of "K1" gives RootPath\PREVIEW_PDF\K1.pdf.
                                    string _PathDestinationPDFPreview = BRISATO.Utility.RootPath + "\\PREVIEW_PDF\\" + Program._KEY_MASTER + ".pdf";
                                    XtraReport_TemplateMivemex.ESPORTA_IN_PDF(_PathDestinationPDFPreview);

                                    if (File.Exists(_PathDestinationPDFPreview))
                                    {
                                        #region COMBINAZIONE ALLEGATO
                                        // The merge list always starts with the exported preview.
                                        // The output goes to a temporary file in the same folder,
                                        // so the preview is not overwritten while it is being
                                        // read.
                                        PDFUtility.MergePDFFile mergePDFFile = new PDFUtility.MergePDFFile();
                                        // GetRandomFileName returns a name such as "ab12cd34.x9z".
                                        // Replacing the dot turns it into "ab12cd34_x9z.pdf",
                                        // which has only one extension.
                                        String TempNamePDF = Path.GetRandomFileName().Replace(".", "_") + ".pdf";
                                        mergePDFFile.OutFile = Path.Combine(Path.GetDirectoryName(_PathDestinationPDFPreview), TempNamePDF);
                                        mergePDFFile.FileNames.Add(_PathDestinationPDFPreview);

                                        if (Directory.Exists(BRISATO.Utility.RootPath))
                                        {
                                            DirectoryInfo DirectoryInfoRootPath = new DirectoryInfo(BRISATO.Utility.RootPath);
                                            // The attachment folder sits two levels above
                                            // RootPath. For example, with RootPath C:\A\B\C it is
                                            // C:\A\ATTACHED_PDF. RootPath must be at least two
                                            // levels below its drive root; otherwise Parent is
                                            // null, and the exception goes to the catch.
                                            string PathFolderAttachedPDF = Path.Combine(DirectoryInfoRootPath.Parent.Parent.FullName, "ATTACHED_PDF");

                                            if (Directory.Exists(PathFolderAttachedPDF))
                                            {
                                                String PathSourcePDFRisorse = PathFolderAttachedPDF + "\\" + Program._KEY_MASTER + ".pdf";
                                                if (File.Exists(PathSourcePDFRisorse))
                                                {
                                                    mergePDFFile.FileNames.Add(PathSourcePDFRisorse);
                                                }
                                            }
                                        }
                                        // The list has more than one file only when an attachment
                                        // with the same key was found. Without one, the plain
                                        // preview is left as it is.
                                        if (mergePDFFile.FileNames.Count > 1) //SE E PRESENTE ALMENTO UN ALLEGATO
                                        {
                                            mergePDFFile.ShowInterface = false;
                                            mergePDFFile.Action = PDFUtility.Generic.ActionResult.MergeMultipleFiles;
                                            mergePDFFile.CombineMultiplePDFs();

                                            // File.Move does not overwrite an existing file, so
                                            // the old preview is deleted first. The merged file
                                            // then takes the preview's name. If the merge produced
                                            // no output, the unmerged preview stays.
                                            if (File.Exists(Path.Combine(Path.GetDirectoryName(_PathDestinationPDFPreview), TempNamePDF)))
                                            {
                                                File.Delete(_PathDestinationPDFPreview);
                                                File.Move(Path.Combine(Path.GetDirectoryName(_PathDestinationPDFPreview), TempNamePDF), _PathDestinationPDFPreview);
                                            }
                                        }
                                        #endregion
                                    }
                                }
                                // The template is disposed in both the desktop and the web case,
                                // once printing or exporting is done.
                                XtraReport_TemplateMivemex.Dispose();
                                XtraReport_TemplateMivemex = null;
                                break;
                            case "2":
                            case "4":
                            case "6":
                            case "8":
                            case "10":
                            case "12":
                            case "14":
                            case "16":
                            case "18":
                            case "20":
                            case "22":
                            case "24":
                                // Even ids use the second template and otherwise follow the same
                                // desktop or web steps as the odd ids, including the preview
                                // folder and the attachment merge.
                                FPOffer.Stampa.XtraReport_TemplateMivemex2 XtraReport_TemplateMivemex2 = new XtraReport_TemplateMivemex2(selRepNum, lingua, _BloccaStampaPrezziDocumenti);
                                if (Program._IS_WEB_APPLICATION == false)
                                {
                                    XtraReport_TemplateMivemex2.STAMPA();
                                }
                                else
                                {
                                    // This clears or creates the same PREVIEW_PDF folder as the
                                    // odd-id branch, so the two branches replace each other's
                                    // previews.
                                    string FolPDFPreview = BRISATO.Utility.RootPath + "\\PREVIEW_PDF";
                                    if (!Directory.Exists(FolPDFPreview))
                                    {
                                        Directory.CreateDirectory(FolPDFPreview);
                                    }
                                    else
                                    {
                                        FPOffer.Utility.Utility.clearFolder(FolPDFPreview);
                                    }

                                    string _PathDestinationPDFPreview = BRISATO.Utility.RootPath + "\\PREVIEW_PDF\\" + Program._KEY_MASTER + ".pdf";
                                    XtraReport_TemplateMivemex2.ESPORTA_IN_PDF(_PathDestinationPDFPreview);

                                    if (File.Exists(_PathDestinationPDFPreview))
                                    {
                                        #region COMBINAZIONE ALLEGATO
                                        PDFUtility.MergePDFFile mergePDFFile = new PDFUtility.MergePDFFile();
                                        String TempNamePDF = Path.GetRandomFileName().Replace(".", "_") + ".pdf";
                                        mergePDFFile.OutFile = Path.Combine(Path.GetDirectoryName(_PathDestinationPDFPreview), TempNamePDF);
                                        mergePDFFile.FileNames.Add(_PathDestinationPDFPreview);

                                        if (Directory.Exists(BRISATO.Utility.RootPath))
                                        {
                                            DirectoryInfo DirectoryInfoRootPath = new DirectoryInfo(BRISATO.Utility.RootPath);
                                            string PathFolderAttachedPDF = Path.Combine(DirectoryInfoRootPath.Parent.Parent.FullName, "ATTACHED_PDF");

                                            if (Directory.Exists(PathFolderAttachedPDF))
                                            {
                                                String PathSourcePDFRisorse = PathFolderAttachedPDF + "\\" + Program._KEY_MASTER + ".pdf";
                                                if (File.Exists(PathSourcePDFRisorse))
                                                {
                                                    mergePDFFile.FileNames.Add(PathSourcePDFRisorse);
                                                }
                                            }
                                        }
                                        if (mergePDFFile.FileNames.Count > 1) //SE E PRESENTE ALMENTO UN ALLEGATO
                                        {
                                            mergePDFFile.ShowInterface = false;
                                            mergePDFFile.Action = PDFUtility.Generic.ActionResult.MergeMultipleFiles;
                                            mergePDFFile.CombineMultiplePDFs();

                                            if (File.Exists(Path.Combine(Path.GetDirectoryName(_PathDestinationPDFPreview), TempNamePDF)))
                                            {
                                                File.Delete(_PathDestinationPDFPreview);
                                                File.Move(Path.Combine(Path.GetDirectoryName(_PathDestinationPDFPreview), TempNamePDF), _PathDestinationPDFPreview);
                                            }
                                        }
                                        #endregion
                                    }
                                }

                                XtraReport_TemplateMivemex2.Dispose();
                                XtraReport_TemplateMivemex2 = null;
                                break;
                            // Ids outside 1 to 24, including non-numeric text, produce nothing,
                            // and no message is shown.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // The message text and the lookup of the LINGUE name are the same as in
                        // SHOW_REPORT_FPPRO.
                        FPOffer.Utility.Utility.msg("Per il tipo report: {" + ConnectionUtility.ConnectDB.NZ(idReportType, "").ToString() + "}" +
                                                    "\r\n" +
                                                    "non esiste una configurazione per la lingua: {" + Enum.GetNames(typeof(FPOffer.Utility.Utility.LINGUE)).GetValue(((int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage))) +
                                                    "}", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    FPOffer.Utility.Utility.msg("Per il tipo report: {" + ConnectionUtility.ConnectDB.NZ(idReportType, "").ToString() + "}" +
                                                "\r\n" +
                                                "non esiste una configurazione per la lingua: {" + Enum.GetNames(typeof(FPOffer.Utility.Utility.LINGUE)).GetValue(((int)(FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), idLanguage))) +
                                                "}", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. This also covers a failed PDF export, merge
                // or database insert.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            // This runs after both a normal end and a logged error. The early return after a No
            // answer in the RTF dialog leaves the method before reaching this line.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
        #endregion

        #region SHOW_FPREPORTS_CONFIGURATOR_MIVEMEX
        /// <summary>
        /// Mostra il FRM di configutazione dei report
        /// </summary>
        public void SHOW_FPREPORTS_CONFIGURATOR_MIVEMEX(string idLanguage)
        {
            // Opens the report configurator for the caller with IdSwCaller = 1. It uses the same
            // refresh, language and wait form steps as the FPPRO configurator and passes MIVEMEX
            // as the calling software.
            try
            {
                Program.UpDateAnagraficaSerie();
                // Parses against LINGUA_MIVEMEX, not LINGUA_FPPRO, so the accepted names come
                // from that enum.
                switch ((FPOffer.Utility.Utility.LINGUA_MIVEMEX)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_MIVEMEX), idLanguage))
                {
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.ITA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT-IT");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("IT-IT");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.ENG:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EN-GB");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("EN-GB");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.BRA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("PT-BR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("PT-BR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.DEU:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("DE-DE");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("DE-DE");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.FRA:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("FR-FR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("FR-FR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.ESP:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ES-ES");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("ES-ES");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.GRE:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("EL-GR");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("EL-GR");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                    // POR through CHI leave the culture unchanged and show no wait form, but the
                    // configurator still opens.
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.POR:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.RUS:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.POL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.CRO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.SLO:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.BUL:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.TUR:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.CTN:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.CZK:
                        break;
                    case FPOffer.Utility.Utility.LINGUA_MIVEMEX.CHI:
                        break;
                    default:
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("IT-IT");
                        FPOffer.Translator.LanguageTranslate.InitMLanguage("IT-IT");
                        FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                        break;
                }

                // Application.Run blocks until the configurator closes. After that the wait form
                // is hidden below, and this needs a thread with no message loop already running.
                Application.Run(new RibbonFormConfigurator(Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX));
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
        #endregion

        #endregion
    }
}
