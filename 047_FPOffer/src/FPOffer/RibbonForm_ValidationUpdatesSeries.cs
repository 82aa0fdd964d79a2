/*
 * Lists the product series that have updated data on a web service and shows them in a grid,
 * writing each series' PDF to disk as a preview. On load the form reads the web settings once and
 * tests the service. If the test passes it fetches the list on the UI thread through
 * runCheckUpdate; if not, it switches to a second ribbon page. runCheckUpdate asks the service for
 * one series at a time, merges every non-empty reply into one DataSet and calls fillGridControl
 * after each merge to add display columns, fill dates, write previews and rebind the grid. A
 * BackgroundWorker pair does the same fetch-and-fill for a given series dictionary off the UI
 * thread.
 */
using DevExpress.XtraBars;
using System.ComponentModel;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using System.Collections.Generic;
using DevExpress.XtraRichEdit.Model;
using System.IO;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.Printing;
using System.Drawing.Printing;
using FPOffer.Servizi;
using DevExpress.XtraEditors;
using FPOffer.Translator;
using FPOffer.Utility;

namespace FPOffer
{
    public partial class RibbonForm_ValidationUpdatesSeries : BaseRibbonForm
    {
        /// <summary>
        /// Reset to false each time load runs.
        /// </summary>
        private bool _isForzaDownload = false;

        /// <summary>
        /// Cached web settings. load deserializes them only while this is still null, so they are
        /// read at most once per form instance unless deserialization returns null. The same
        /// instance, possibly null, is passed to every service call in this class.
        /// </summary>
        private SettingsWeb _sw;
        /// <summary>
        /// Fallback shown in the address box only when no settings could be deserialized; the
        /// service calls themselves receive _sw, not this string.
        /// </summary>
        private string _addressHttpWCFCloud = "http://updates.example/fpoffer/services/gestioneserie.svc";

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// ribbonPage1 and ribbonPage2 are toggled in load: the first is shown when the service
        /// test succeeds, the second when it fails.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Chiudi;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_SerieToCheck;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_SelectAll;
        /// <summary>
        /// Displays the service address: the value from the saved settings, or the fallback field
        /// when there are none.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditItem_AddressHttpWCF;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Test;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Save;
        private DevExpress.Utils.ImageCollection imageCollection1;
        /// <summary>
        /// Each grid column below gets its FieldName set at runtime in fillGridControl by looking
        /// up the DataTable column of the same purpose. A column the reply lacks therefore surfaces
        /// there as an error.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_DESCFOR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_CODSERIE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_FKCODFOR;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_FKIDREPORTTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_IDLANGUAGEMODEL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_DATAULTMOD;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_FILEPDF;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_PathFilePDF;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_Seleziona;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_DESCREPORTTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_DATAULTIMP;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private DevExpress.Utils.ImageCollection imageCollectionLanguage;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_DeselectAll;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_AggiornaDB;
        private DevExpress.Utils.ImageCollection imageCollectionColumns;
        private DevExpress.XtraBars.BarStaticItem SoftwareName;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Home;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem Chiudi;
        private DevExpress.XtraBars.BarButtonItem Back;
        private DevExpress.XtraBars.BarButtonItem Modifica;
        private DevExpress.XtraBars.BarButtonItem Import;
        private DevExpress.XtraBars.BarButtonItem Export;
        private DevExpress.XtraBars.BarButtonItem Salva;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Lingua;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Styles;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarButtonItem Preview;
        private DevExpress.XtraBars.BarEditItem lookUpEditFKIdReportStyleModel;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup32;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraRichEdit.UI.ChangeFontNameItem changeFontNameItem1;
        private DevExpress.XtraRichEdit.UI.ChangeFontSizeItem changeFontSizeItem1;
        private DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem fontSizeIncreaseItem1;
        private DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem fontSizeDecreaseItem1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup2;
        private DevExpress.XtraRichEdit.UI.ToggleFontBoldItem toggleFontBoldItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontItalicItem toggleFontItalicItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem toggleFontUnderlineItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem toggleFontDoubleUnderlineItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem toggleFontStrikeoutItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem toggleFontDoubleStrikeoutItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem toggleFontSuperscriptItem1;
        private DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem toggleFontSubscriptItem1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup3;
        private DevExpress.XtraRichEdit.UI.ChangeFontColorItem changeFontColorItem1;
        private DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem changeFontBackColorItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup33;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup4;
        private DevExpress.XtraRichEdit.UI.ToggleBulletedListItem toggleBulletedListItem1;
        private DevExpress.XtraRichEdit.UI.ToggleNumberingListItem toggleNumberingListItem1;
        private DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem toggleMultiLevelListItem1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup6;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem toggleParagraphAlignmentLeftItem1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem toggleParagraphAlignmentCenterItem1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem toggleParagraphAlignmentRightItem1;
        private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem toggleParagraphAlignmentJustifyItem1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup7;
        private DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem changeParagraphLineSpacingItem1;
        private DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem setSingleParagraphSpacingItem1;
        private DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem setSesquialteralParagraphSpacingItem1;
        private DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem setDoubleParagraphSpacingItem1;
        private DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem showLineSpacingFormItem1;
        private DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem addSpacingBeforeParagraphItem1;
        private DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem removeSpacingBeforeParagraphItem1;
        private DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem addSpacingAfterParagraphItem1;
        private DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem removeSpacingAfterParagraphItem1;
        private DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem changeParagraphBackColorItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup34;
        private DevExpress.XtraRichEdit.UI.FindItem findItem1;
        private DevExpress.XtraRichEdit.UI.ReplaceItem replaceItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup35;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ShowBorders;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_TestoIniziale;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Company;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarEditItem imageCbxEdit_CompanyLayoutPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupImage;
        private DevExpress.XtraBars.BarButtonItem Company_SelectImage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup17;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Serie;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup20;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup21;
        private DevExpress.XtraBars.BarEditItem imageCbxEdit_STLayoutPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup22;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_FiguraSerie1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_FiguraSerie2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_FiguraSerie3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup23;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup24;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup25;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Items;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Riepilogo;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_TestoFinale;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup18;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup19;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup26;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup27;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup28;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_CondizioniGenerali;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup29;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup30;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup31;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup36;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup37;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Info;
        private DevExpress.XtraBars.BarStaticItem SoftwareCaller;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Help;
        private DevExpress.XtraRichEdit.UI.PasteItem pasteItem1;
        private DevExpress.XtraRichEdit.UI.CutItem cutItem1;
        private DevExpress.XtraRichEdit.UI.CopyItem copyItem1;
        private DevExpress.XtraRichEdit.UI.PasteSpecialItem pasteSpecialItem1;
        private DevExpress.XtraRichEdit.UI.ChangeTextCaseItem changeTextCaseItem1;
        private DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem makeTextUpperCaseItem1;
        private DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem makeTextLowerCaseItem1;
        private DevExpress.XtraRichEdit.UI.ToggleTextCaseItem toggleTextCaseItem1;
        private DevExpress.XtraRichEdit.UI.ClearFormattingItem clearFormattingItem1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup5;
        private DevExpress.XtraRichEdit.UI.DecreaseIndentItem decreaseIndentItem1;
        private DevExpress.XtraRichEdit.UI.IncreaseIndentItem increaseIndentItem1;
        private DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem toggleShowWhitespaceItem1;
        private DevExpress.XtraRichEdit.UI.GalleryChangeStyleItem galleryChangeStyleItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarButtonItem CoverIniziale_SelectImage;
        private DevExpress.XtraBars.BarEditItem colorEdit_BackColorCoverIniziale;
        private DevExpress.XtraBars.BarButtonItem CoverFinale_SelectImage;
        private DevExpress.XtraBars.BarEditItem colorEdit_BackColorCoverFinale;
        private DevExpress.XtraBars.BarStaticItem Language;
        private DevExpress.XtraBars.BarStaticItem Configurazione;
        private DevExpress.XtraBars.BarStaticItem DescReportType;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Service;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn_DATARILASCIO;
        private DevExpress.XtraBars.BarStaticItem barStaticItem6;
        /// <summary>
        /// Together with barButtonItem_AggiornaDB, its enabled state is handled by
        /// SetEnabled_barButtonItem_AggiornaDB after the list has been loaded.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ForzaAggiornaDB;
        /// <summary>
        /// Runs backgroundWorker1_DoWork on a pool thread and raises
        /// backgroundWorker1_RunWorkerCompleted afterwards. The argument it carries must be a
        /// Dictionary&lt;string, DateTime&gt; of series to fetch.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        public RibbonForm_ValidationUpdatesSeries()
        {
            InitializeComponent();
            // Set after InitializeComponent so this value takes precedence over anything that call
            // assigns.
            this.TopMost = false;
        }

        private void RibbonForm_ValidationUpdatesSeries_Load(object sender, EventArgs e)
        {
            // load() catches its own errors, but its final ChiudiAttesa call sits outside that
            // try, so this outer catch logs anything thrown there instead of letting it escape the
            // Load event.
            try
            {
                load();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Prepares the form and decides between fetching and setup. The wait form is shown, the
        /// form is disabled, and _sw is loaded if needed. Only a successful service test leads to
        /// runCheckUpdate(false). That call runs synchronously and re-enables the form itself. On
        /// the failure branch and in the catch the form is re-enabled here instead, so every path
        /// leaves it usable.
        /// </summary>
        private void load()
        {
            try
            {
                FPOffer.Utility.Utility.GetAttesaFRM().FormTitle = LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
                FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
                FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();

                // Disabled so the user cannot click ribbon commands while the wait form is up; it
                // is re-enabled by runCheckUpdate, by the else branch below or by the catch.
                this.Enabled = false;

                FPOffer.Utility.Utility.msg("START_load()", FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                _isForzaDownload = false;

                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                this.Text = LanguageTranslate.LanguageMessage("ID_AggSerieDisp");

                // Only the first load deserializes; a reload of the form keeps the settings
                // already held in _sw.
                if (_sw == null)
                {
                    _sw = ServiziWeb.deserializeSettingsWEB();
                }
                
                gridView_SerieToCheck.OptionsView.ShowGroupPanel = false;
                barButtonItem_Save.Enabled = false;

                if (_sw != null)
                {
                   barEditItem_AddressHttpWCF.EditValue = _sw.AddressHttpWCF; 
                }
                else
                {
                    barEditItem_AddressHttpWCF.EditValue = _addressHttpWCFCloud;
                }
                // _sw is passed even when it is null, so the test call receives the same object
                // the fetch calls later get.
                if (ServiziWeb.callService_WCF_Test_Active(_sw))
                {
                    // The wait form is shown again with the progress indicator because
                    // runCheckUpdate below runs on the UI thread and can take one service round
                    // trip per series.
                    FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
                    FPOffer.Utility.Utility.GetAttesaFRM().MessageText = LanguageTranslate.LanguageMessage("ID_MSG5");
                    FPOffer.Utility.Utility.GetAttesaFRM().MostraProgress();

                    this.ribbonPage1.Visible = true;
                    this.ribbonPage2.Visible = false;
                    this.ribbonControl1.SelectedPage = this.ribbonPage1;

                    // false asks ServiziWeb.getSerieToCheck for the list, not getAllSerieToCheck.
                    runCheckUpdate(false); 
                }
                else
                {
                    this.ribbonPage1.Visible = false;
                    this.ribbonPage2.Visible = true;
                    this.ribbonControl1.SelectedPage = this.ribbonPage2;
                    this.Enabled = true;
                }
                // This runs after runCheckUpdate has returned and set the plain title, so on the
                // success path the title ends up carrying the wait-download suffix. On the failure
                // path it is appended to the title as well.
                this.Text = LanguageTranslate.LanguageMessage("ID_AggSerieDisp") + " - " + LanguageTranslate.LanguageMessage("ID_WaitDownload");
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                this.Enabled = true;
            }
            // Outside the try, so the wait form is closed whether load finished normally or hit
            // the catch.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Builds the grid's data one series at a time. getAllListaSerie picks between the full
        /// series list and the list to check; both are keyed by series code with a DateTime value.
        /// For each key a one-entry dictionary is sent to callService_GetListaSerie. A reply with
        /// rows is merged into the shared DataSet ds and the grid is refreshed right away, so rows
        /// appear while the loop is still running. A failure on one series is logged and the loop
        /// moves on to the next.
        /// </summary>
        public void runCheckUpdate(bool getAllListaSerie)
        {
            try
            {
                // Accumulates all replies. It starts with no tables; the first non-empty reply
                // creates its only table, and fillGridControl later adds columns to that same
                // table.
                DataSet ds = new DataSet();
                Dictionary<string, DateTime> dic;

                if (getAllListaSerie)
                {
                    dic = ServiziWeb.getAllSerieToCheck();
                }
                else
                {
                    dic = ServiziWeb.getSerieToCheck();
                }

                int i = 0;
                // A null dictionary skips the loop entirely, but the code after it still runs, so
                // the form is still re-enabled and its title restored.
                if (dic != null)
                {
                    foreach (string key in dic.Keys)
                    {
                        // _stop is read at the top of each iteration. When it is set, the loop
                        // ends before the next series and the flag is cleared, so the next run
                        // starts without a pending stop.
                        if (_stop == true)
                        {
                            _stop = false;
                            break;
                        }
                        // i counts series processed so far, starting at 1. For the third of 12
                        // keys the progress text ends with "3 : 12".
                        i++;

                        string msgserie = LanguageTranslate.LanguageMessage("ID_MSG5") + "\r\n" + LanguageTranslate.LanguageMessage("ID_SerieProdotto") + " " + key.ToString() + "\r\n" + i.ToString() + " : " + dic.Count;
                        FPOffer.Utility.Utility.msg("public void runCheckUpdate(bool getAllListaSerie)\r\n" + msgserie, "public partial class RibbonForm_ValidationUpdatesSeries : BaseRibbonForm", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        
                        FPOffer.Utility.Utility.GetAttesaFRM().MessageText = msgserie;
                        FPOffer.Utility.Utility.GetAttesaFRM().MostraStopDownload();

                        // Lets queued window messages run while the loop keeps the UI thread busy,
                        // so the wait form repaints and input on it is handled between service
                        // calls.
                        System.Windows.Forms.Application.DoEvents();

                        try
                        {
                            // Only this key and its date are sent, so each service call returns
                            // the rows of one series.
                            Dictionary<string, DateTime> dcserie = new Dictionary<string, DateTime>();
                            dcserie.Add(key, dic[key]);

                            DataSet newds = ServiziWeb.callService_GetListaSerie(_sw, dcserie);
                            // Empty or table-less replies are skipped: nothing is merged and the
                            // grid is not refreshed for that series.
                            if (newds != null && newds.Tables != null && newds.Tables.Count > 0 && newds.Tables[0].Rows.Count > 0)
                            {
                                using (DataView dv = new DataView(newds.Tables[0]))
                                {
                                    // The first series with rows supplies the table, copied
                                    // through the DataView with its column layout. Every later
                                    // series takes the else branch.
                                    if (ds.Tables != null && ds.Tables.Count == 0)
                                    {
                                        ds.Tables.Add(dv.ToTable());
                                    }
                                    else
                                    {
                                        // For later series every row of the reply is loaded, one
                                        // per language for example. acceptChanges = true leaves
                                        // the rows Unchanged.
                                        foreach (DataRow dr in dv.ToTable().Rows)
                                        {
                                            // LoadDataRow matches values by position, so the
                                            // reply's columns must line up with the leading
                                            // columns of the accumulated table. Columns that
                                            // fillGridControl appended at the end are not in
                                            // ItemArray and start empty.
                                            ds.Tables[0].LoadDataRow(dr.ItemArray, true);
                                        }
                                    }
                                    FPOffer.Utility.Utility.msg("public void runCheckUpdate(bool getAllListaSerie)\r\n" + key.ToString() + "[" + ds.Tables[0].Rows.Count + "]", "public partial class RibbonForm_ValidationUpdatesSeries : BaseRibbonForm", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    // The whole accumulated DataSet is passed each time, not only
                                    // the new rows. fillGridControl therefore rewrites every row's
                                    // selection flag, dates and preview file after each series.
                                    fillGridControl(ds);
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            FPOffer.Utility.Utility.msg("public void runCheckUpdate(bool getAllListaSerie)\r\n" + exc.Message + "\r\n" + exc.Source, "public partial class RibbonForm_ValidationUpdatesSeries : BaseRibbonForm", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                            FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                // Called once the loop has ended, by stop or exhaustion, so it sees the grid as
                // finally filled.
                SetEnabled_barButtonItem_AggiornaDB();
                FPOffer.Utility.Utility.msg("END_load()", FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.Text = LanguageTranslate.LanguageMessage("ID_AggSerieDisp");
                this.Enabled = true;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                FPOffer.Utility.Utility.msg("END_load()", FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.Text = "*** ERRORE *** runCheckUpdate()";
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Worker-thread half of the background fetch. It expects e.Argument to be a
        /// Dictionary&lt;string, DateTime&gt; of series and stores the service reply in e.Result.
        /// If the cast or the call throws, the error is logged and e.Result stays null, which the
        /// completion handler treats as "nothing to show".
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Dictionary<string, DateTime> dcSerie = (Dictionary<string, DateTime>)e.Argument;
                e.Result = ServiziWeb.callService_GetListaSerie(_sw, dcSerie);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Completion half of the background fetch. For a BackgroundWorker started from the UI
        /// thread of a WinForms form, this runs on that thread, so it may touch the grid. The grid
        /// is refilled only when the result's exact runtime type is DataSet, since GetType().Equals
        /// excludes derived types. The title is restored and the form re-enabled whether or not
        /// there was a result. Exceptions here are discarded.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Result != null)
                {
                    if (e.Result.GetType().Equals(typeof(DataSet)))
                    {
                        fillGridControl((DataSet)e.Result);
                        SetEnabled_barButtonItem_AggiornaDB();
                        FPOffer.Utility.Utility.msg("END_load()", FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
                this.Text = LanguageTranslate.LanguageMessage("ID_AggSerieDisp");
                this.Enabled = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Prepares a DataSet for display and binds its first table to the grid. When the table has
        /// rows, it appends any missing helper columns, clears and recreates the preview folder,
        /// and visits every row. Each row gets its selection flag reset, a string copy of the
        /// language id, the last import and last change dates for its series, and its PDF written
        /// as a file. The grid columns are then mapped by name and the table becomes the grid's
        /// data source. A DataSet whose table lacks any of the names looked up below fails on that
        /// lookup and the error is logged.
        /// </summary>
        private void fillGridControl(DataSet ds)
        {
            try
            {
                FPOffer.Utility.Utility.msg("START_fillGridControl()", FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                if (ds != null)
                {
                    // Helper columns are added only when there is at least one row. The name
                    // mapping further down still expects DATAULTMOD, DATAULTIMP, PathFilePDF,
                    // Seleziona and IconaLingua to exist.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each Contains check makes the method repeatable: runCheckUpdate passes
                        // the same table again after every series, and the columns are added only
                        // on the first pass.
                        if (!ds.Tables[0].Columns.Contains("PathFilePDF"))
                        {
                            ds.Tables[0].Columns.Add("PathFilePDF", typeof(System.String));
                        }
                        if (!ds.Tables[0].Columns.Contains("Seleziona"))
                        {
                            ds.Tables[0].Columns.Add("Seleziona", typeof(System.String));
                        }
                        if (!ds.Tables[0].Columns.Contains("IconaLingua"))
                        {
                            ds.Tables[0].Columns.Add("IconaLingua", typeof(System.String));
                        }
                        if (!ds.Tables[0].Columns.Contains("DATAULTIMP"))
                        {
                            ds.Tables[0].Columns.Add("DATAULTIMP", typeof(System.DateTime));
                        }
                        if (!ds.Tables[0].Columns.Contains("DATAULTMOD"))
                        {
                            ds.Tables[0].Columns.Add("DATAULTMOD", typeof(System.DateTime));
                        }

                        // The preview folder sits under BRISATO.Utility.RootPath.
                        string rootpath = BRISATO.Utility.RootPath;
                        string previewFilepdf = rootpath + "\\PreviwPdf";
                        if (!Directory.Exists(previewFilepdf))
                        {
                            Directory.CreateDirectory(previewFilepdf);
                        }
                        else
                        {
                            Directory.Delete(previewFilepdf, true);
                            Directory.CreateDirectory(previewFilepdf);
                        }
                        // Canonical folder path with exactly one trailing separator, used in the
                        // prefix test below. With the separator, a file under a sibling folder
                        // whose name merely begins with "PreviwPdf" does not match.
                        string previewFolderFull = Path.GetFullPath(previewFilepdf).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // "0" marks every row as not selected, so any selection made between
                            // two calls is reset on each refresh.
                            dr["Seleziona"] = "0";
                            // IconaLingua gets a string copy of the language id;
                            // gridColumn_IDLANGUAGEMODEL is bound to this copy, not to
                            // IDLANGUAGEMODEL.
                            dr["IconaLingua"] = dr["IDLANGUAGEMODEL"].ToString();

                            // Date lookups are made per series code. DateTime.MinValue means no
                            // date, and then the cell keeps its current value, which is DBNull in
                            // a freshly added column.
                            DateTime datarilascio = ServiziWeb.getDataUltImpSerie(dr["CODSERIE"].ToString());

                            if (datarilascio != DateTime.MinValue)
                            {
                                dr["DATAULTIMP"] = datarilascio;
                            }
                            DateTime datamod = ServiziWeb.getDataUltModSerie(dr["CODSERIE"].ToString());

                            if (datamod != DateTime.MinValue)
                            {
                                dr["DATAULTMOD"] = datamod;
                            }

                            // Only a byte[] value yields a file; a DBNull or any other type in
                            // FilePDF leaves PathFilePDF empty for that row. The names FilePDF and
                            // CodSerie differ in case from FILEPDF and CODSERIE used below;
                            // DataColumnCollection falls back to a case-insensitive match when
                            // there is no exact one.
                            if (dr["FilePDF"].GetType().Equals(typeof(byte[])))
                            {
                                byte[] filepdf = (byte[])dr["FilePDF"];
                                // File name is series code, underscore, language code from
                                // getLinguaFromId, then ".pdf". Series "S100" with language id "1"
                                // gives "S100_ENG.pdf". Two rows with the same code and language
                                // write the same file, and the later row's bytes win.
                                string pathfielpdf = dr["CodSerie"].ToString() + "_" + getLinguaFromId(dr["IDLANGUAGEMODEL"].ToString()) + ".pdf";
                                pathfielpdf = Path.Combine(previewFilepdf, pathfielpdf);
                                // The series code comes from the service reply. A code containing
                                // separators or ".." segments could make Combine resolve to a path
                                // outside the folder. Such a row is logged and skipped, with no
                                // file and no PathFilePDF.
                                if (Path.GetFullPath(pathfielpdf).StartsWith(previewFolderFull, StringComparison.OrdinalIgnoreCase))
                                {
                                    File.WriteAllBytes(pathfielpdf, filepdf);
                                    dr["PathFilePDF"] = pathfielpdf;
                                }
                                else
                                {
                                    FPDLogError.writeLogMessage("Invalid PDF preview file name: " + dr["CodSerie"].ToString(), "fillGridControl", Log.LogMsgType.ERROR);
                                }
                            }
                        }
                    }
                    // Each grid column is bound to a DataTable column found by name. ColumnName
                    // returns the table's own spelling, so the binding uses the exact name even if
                    // the lookup matched it case-insensitively.
                    this.gridColumn_CODSERIE.FieldName = ds.Tables[0].Columns["CODSERIE"].ColumnName;
                    this.gridColumn_DATARILASCIO.FieldName = ds.Tables[0].Columns["DATARILASCIO"].ColumnName;
                    this.gridColumn_DATAULTMOD.FieldName = ds.Tables[0].Columns["DATAULTMOD"].ColumnName;
                    this.gridColumn_DATAULTIMP.FieldName = ds.Tables[0].Columns["DATAULTIMP"].ColumnName;
                    this.gridColumn_DESCFOR.FieldName = ds.Tables[0].Columns["DESCFOR"].ColumnName;
                    this.gridColumn_FILEPDF.FieldName = ds.Tables[0].Columns["FILEPDF"].ColumnName;
                    this.gridColumn_FKCODFOR.FieldName = ds.Tables[0].Columns["FKCODFOR"].ColumnName;
                    this.gridColumn_FKIDREPORTTYPE.FieldName = ds.Tables[0].Columns["FKIDREPORTTYPE"].ColumnName;
                    // The language grid column shows the string copy made above instead of the raw
                    // id column.
                    this.gridColumn_IDLANGUAGEMODEL.FieldName = ds.Tables[0].Columns["IconaLingua"].ColumnName;
                    this.gridColumn_PathFilePDF.FieldName = ds.Tables[0].Columns["PathFilePDF"].ColumnName;
                    this.gridColumn_Seleziona.FieldName = ds.Tables[0].Columns["Seleziona"].ColumnName;
                    this.gridColumn_DESCREPORTTYPE.FieldName = ds.Tables[0].Columns["DESCREPORTTYPE"].ColumnName;
                    
                    // The table is rebound on every call, which replaces the view's data with the
                    // whole accumulated table.
                    gridControl1.DataSource = ds.Tables[0];
                    this.gridView_SerieToCheck.ExpandAllGroups();
                    this.gridView_SerieToCheck.BestFitColumns(true);
                }
                FPOffer.Utility.Utility.msg("END_fillGridControl()", FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (Exception exc)
            {
                FPOffer.Utility.Utility.msg("ERROR_fillGridControl()", FPOffer.Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                FPDLogError.writeLogMessage(exc.Message, exc.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Turns a language id string into the three-letter code used in preview file names. Ids
        /// "0" to "17" are matched as exact strings, so "1" gives "ENG" while "01" or " 1" match
        /// nothing. An unmatched or null id falls to default and returns the initial empty code.
        /// </summary>
        private string getLinguaFromId(string idLingua)
        {
            string descLingua = "";
            try
            {
                switch (idLingua)
                {
                    case "0":
                        descLingua = "ITA";
                        break;
                    case "1":
                        descLingua = "ENG";
                        break;
                    case "2":
                        descLingua = "BRA";
                        break;
                    case "3":
                        descLingua = "DEU";
                        break;
                    case "4":
                        descLingua = "FRA";
                        break;
                    case "5":
                        descLingua = "ESP";
                        break;
                    case "6":
                        descLingua = "GRE";
                        break;
                    case "7":
                        descLingua = "POR";
                        break;
                    case "8":
                        descLingua = "RUS";
                        break;
                    case "9":
                        descLingua = "POL";
                        break;
                    case "10":
                        descLingua = "CRO";
                        break;
                    case "11":
                        descLingua = "SLO";
                        break;
                    case "12":
                        descLingua = "BUL";
                        break;
                    case "13":
                        descLingua = "TUR";
                        break;
                    case "14":
                        descLingua = "CTN";
                        break;
                    case "15":
                        descLingua = "CZK";
                        break;
                    case "16":
                        descLingua = "CHI";
                        break;
                    case "17":
                        descLingua = "COL";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
            return descLingua;
        }

    }
}
