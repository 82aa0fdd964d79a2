/*
 * Builds a multi-section offer document as a DevExpress report and either shows it in a preview
 * form or exports it to PDF. STAMPA and ESPORTA_IN_PDF load the shared report DataSet from
 * XML_TO_DATASET and load a TemplateReport configuration with the ids given to the constructor.
 * They then attach the fixed section subreports through setAllSubReports and call CreateDocument.
 * The public Check* flags must be set before that, because the BeforePrint handlers read them
 * while the document is generated. The series subreports are rebuilt in BeforePrint for each group
 * of the Serie table, and after generation blank pages may be inserted and AfterPrint assigns
 * background watermarks by page position. The static getTextTop* helpers compose page header texts
 * from the current Preventivi and Contatti values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using DevExpress.Skins;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;
using FPOffer.Form;
using System.Data.OleDb;
using FPOffer.ConnectionUtility;
using FPOffer.DATA_EXCHANGE;
using FPOffer.Utility;
using DevExpress.XtraPrinting.Drawing;

namespace FPOffer.Stampa
{
    /// <summary>
    /// Main offer report. The constructor ids and the public Check* properties are its inputs, and
    /// STAMPA or ESPORTA_IN_PDF is the entry point; the other instance methods run during document
    /// generation. The handlers and helpers catch exceptions, log them through FPDLogError and
    /// return normally, so failures appear in the log rather than at the caller.
    /// </summary>
    public class XtraReport_Template1 : XtraReport
    {
        /// <summary>
        /// Report DataSet taken from XML_TO_DATASET by STAMPA or ESPORTA_IN_PDF. It becomes the
        /// report's DataSource and is also handed to the series, detail and summary subreports in
        /// their BeforePrint handlers, so it must be assigned before CreateDocument runs.
        /// </summary>
        private DataSet_Report _dsr;
        /// <summary>
        /// Configuration shared by every section. It is filled by loadConfigurazione, passed into
        /// each subreport constructor, and read for watermark images, series loading and the header
        /// text helpers. It is created with the instance and is not reassigned in this class.
        /// </summary>
        private TemplateReport _tr = new TemplateReport();
        /// <summary>
        /// Ids received by the constructor and forwarded unchanged to loadConfigurazione.
        /// _idLanguageModel also selects the RTF translations and is passed on to the preview form.
        /// </summary>
        private int _idReportType = 0;
        private int _idLanguageModel = 0;
        private int _idSwCaller = 0;
        /// <summary>
        /// Currency read from the Valuta column of the first ConfigReport row and passed to
        /// loadConfigurazione; it stays empty when that table is missing or has no rows.
        /// </summary>
        private string _valuta = "";

        #region "--- TypeWatermarkImage ---"

        /// <summary>
        /// Chooses which TemplateReport background image ApplyWatermark uses: the front cover, an
        /// inner page or the back cover.
        /// </summary>
        public enum TypeWatermarkImage
        {
            CoverFront,
            Page,
            CoverBack
        }

        #endregion

        #region "--- PixelUnitFactor ---"

        /// <summary>
        /// Multipliers used by MmToPx to turn a length into pixels.
        /// </summary>
        private struct PixelUnitFactor
        {
            public const double pixel = 1;
            /// <summary>
            /// Factor applied by MmToPx: for example, 210 becomes 210 × 3.7795 ≈ 793.7, which
            /// rounds to 794.
            /// </summary>
            public const double millimetri = 3.779527559055;
        }

        #endregion

        #region "--- XtraReport_Template1 ---"

        /// <summary>
        /// Stores the three ids for the later configuration load. InitializeComponent builds the
        /// bands and wires every BeforePrint handler and AfterPrint, so no data is read at
        /// construction.
        /// </summary>
        public XtraReport_Template1(int idReportType, int idLanguageModel, int idSwCaller)
        {
            InitializeComponent();
            _idReportType = idReportType;
            _idLanguageModel = idLanguageModel;
            _idSwCaller = idSwCaller;
        }

        #endregion

        #region "--- Properties ---"

        /// <summary>
        /// Section switches read by the BeforePrint handlers and AfterPrint during document
        /// generation. At their default of false, the initial text, company, series, final text and
        /// general conditions sections are hidden, while the covers are shown.
        /// </summary>
        private bool _checkStampaTestoIn, _checkStampaCompany, _checkStampaSerie, _checkStampaTestoFi, _checkStampaCondizioniGeneraliDiVendita, _checkFascicolaDocumento, _checkHideCovers;
        /// <summary>
        /// Controls the visibility of the initial text subreport. When covers are hidden, it also
        /// decides whether the first page gets the front cover watermark.
        /// </summary>
        public bool CheckStampaTestoIn
        {
            get
            {
                return _checkStampaTestoIn;
            }
            set
            {
                _checkStampaTestoIn = value;
            }
        }

        /// <summary>
        /// Read by the company subreport's BeforePrint handler to set its visibility.
        /// </summary>
        public bool CheckStampaCompany
        {
            get
            {
                return _checkStampaCompany;
            }
            set
            {
                _checkStampaCompany = value;
            }
        }

        /// <summary>
        /// When false, all six series subreports are hidden. When true, each one follows its own
        /// Stampa flag from the TemplateReportSerie loaded for the current series.
        /// </summary>
        public bool CheckStampaSerie
        {
            get
            {
                return _checkStampaSerie;
            }
            set
            {
                _checkStampaSerie = value;
            }
        }

        /// <summary>
        /// Read by the final text subreport's BeforePrint handler to set its visibility.
        /// </summary>
        public bool CheckStampaTestoFi
        {
            get
            {
                return _checkStampaTestoFi;
            }
            set
            {
                _checkStampaTestoFi = value;
            }
        }

        /// <summary>
        /// Read by the general conditions subreport's BeforePrint handler to set its visibility.
        /// </summary>
        public bool CheckStampaCondizioniGeneraliDiVendita
        {
            get
            {
                return _checkStampaCondizioniGeneraliDiVendita;
            }
            set
            {
                _checkStampaCondizioniGeneraliDiVendita = value;
            }
        }

        /// <summary>
        /// Read only by STAMPA to decide whether blank pages are inserted; ESPORTA_IN_PDF uses
        /// _tr.Fascicola instead.
        /// </summary>
        public bool CheckFascicolaDocumento
        {
            get
            {
                return _checkFascicolaDocumento;
            }
            set
            {
                _checkFascicolaDocumento = value;
            }
        }

        /// <summary>
        /// Hides both cover subreports and collapses their height. STAMPA also copies it into
        /// _tr.nascondiCover, and it switches AfterPrint to the watermark rules for documents
        /// without covers.
        /// </summary>
        public bool CheckHideCovers
        {
            get
            {
                return _checkHideCovers;
            }
            set
            {
                _checkHideCovers = value;
            }
        }
        #endregion

        #region "--- STAMPA ---"

        /// <summary>
        /// Builds the document and shows it modally in the preview form, with a wait form open for
        /// the whole run. The wait form is closed at the end even when an exception was logged. The
        /// order of steps matters: data and currency come first, then the configuration, RTF and
        /// footer updates, the subreports, CreateDocument and the optional blank pages. Only after
        /// all of these does the preview form receive the finished report.
        /// </summary>
        public void STAMPA()
        {
            FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
            try
            {
                #region "--- RIBBONFORM ---"

                // Created before the data load; its descriptive fields are filled only after the
                // document exists.
                RibbonForm_Preview rfp = new RibbonForm_Preview();

                #endregion

                #region "--- DATA ---"

                // Reads the XML into the shared DataSet only when it is still empty, so repeated
                // calls reuse data that is already loaded.
                if (XML_TO_DATASET.isEmpty_DataSet_Report())
                    XML_TO_DATASET.readXmlAndFillDataSet();

                _dsr = XML_TO_DATASET._DataSet_Report;
                #endregion

                if (_dsr != null)
                {
                    #region "--- LOAD VALUTA ---"
                    // The currency stays empty when ConfigReport is missing or has no rows.
                    if (_dsr.ConfigReport != null && _dsr.ConfigReport.Rows.Count > 0)
                        _valuta = ConnectDB.NZ(_dsr.ConfigReport.Rows[0]["Valuta"], "").ToString();
                    #endregion

                    #region "--- DEFINIZIONE DATA SOURCE DEL REPORT ---"

                    // Binds the main report, whose DataMember is Preventivi, to the loaded DataSet
                    // instead of the designer's dataSet_Report1.
                    this.DataSource = _dsr;

                    #endregion

                    #region "--- IMPOSTO CONFIGURAZIONE COVER E PAGINE INTERNE ---"

                    // loadConfigurazione fills _tr with the styles, images and flags that every
                    // subreport reads; the last argument is passed as an empty string.
                    _tr.loadConfigurazione(_idReportType, _idLanguageModel, _idSwCaller, _valuta, "");

                    #region "--- SPECIFICO STILE COVER FRONT FOR WEB UTILIZZO STILE ZERO PER PERSONALIZZARLO IN BASE ALLE IMMAGINI PRESENTI O MENO SULLA CARTELLA CHE CARICA DINAMICAMENTE LE ICONE ---"

                    // A front cover style id of 0 sets the shared flag _usePersonalSCF to "1",
                    // which AfterPrint checks when covers are hidden. The flag is not reset here
                    // when the id differs.
                    if (_tr.FKIdStyleCoverFront.ToString().Equals("0"))
                        XML_TO_DATASET._usePersonalSCF = "1";

                    #endregion

                    // Copies the hide-covers switch into the configuration, so the subreports
                    // built from _tr see the same setting.
                    _tr.nascondiCover = _checkHideCovers;
                    #endregion

                    #region "--- AGGIORNO VARIABILI IN BASE ALLA TRADUZIONE ---"

                    // IdPrev comes from the first Preventivi row. An empty Preventivi table throws
                    // here, and the outer catch logs the error and skips the preview.
                    if (_tr != null)
                    {
                        String IdPrev = ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString();

                        // Translates the RTF texts for this proposal into the chosen language
                        // before the subreports are created from _tr.
                        _tr.upDateTestiRTF(IdPrev, _idLanguageModel);
                        // Fills the footer company data held by _tr from the DataSet.
                        _tr.upDateFooterPageDatiDitta(_dsr);
                    }
                    #endregion

                    #region "--- SETTO I SINGOLI SUBREPORT ---"
                    // The subreports must be attached before CreateDocument, because the economic
                    // summary handler casts the ReportSource that is set here.
                    this.setAllSubReports();
                    // Generating the document runs the BeforePrint handlers. setWhitePage must
                    // come after this step, because it works on the generated Pages collection.
                    base.CreateDocument();

                    // Blank pages are added only when binding was requested through
                    // CheckFascicolaDocumento.
                    if (_checkFascicolaDocumento)
                        setWhitePage();
                    #endregion
                }

                #region "--- CARICAMENTO COMPLETATO, SET ATTRIBUTI A RIBBONFORM ---"

                // DecrReport from the first ConfigReport row and IdPrev from the first Preventivi
                // row are handed to the preview form as its description and document code.
                rfp._DescReport = ConnectDB.NZ(_dsr.ConfigReport.Rows[0]["DecrReport"], "").ToString();
                rfp._CodiceDoc = ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString(); // idProposta
                // Parses the numeric language id into LINGUA_FPPRO and converts it back to its
                // integer value as text. Enum.Parse accepts numeric strings, so for example 2
                // yields "2".
                rfp._IdLanguageModel = ((int)(Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(Utility.Utility.LINGUA_FPPRO), _idLanguageModel.ToString())).ToString();
                rfp._IdSwCaller = _idSwCaller.ToString();

                // Hands the generated report to the form; ShowDialog then blocks until the preview
                // is closed.
                rfp.reportToPrint(this);
                rfp.ShowDialog();

                #endregion
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the wait form below is still closed.
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        #endregion

        #region "--- ESPORTA_IN_PDF ---"

        /// <summary>
        /// Generates the report and writes it as a PDF to the given file path. The configuration is
        /// loaded with the currency read from the first ConfigReport row, as in STAMPA. When the
        /// target directory does not exist, a message is shown instead of exporting.
        /// Exceptions are logged.
        /// </summary>
        public void ESPORTA_IN_PDF(String pathToExport)
        {
            // The wait form stays open across configuration, generation and export, and is closed
            // after the catch.
            FPOffer.Utility.Utility.GetAttesaFRM().MostraAttesa();
            try
            {
                #region "--- IMPOSTO CONFIGURAZIONE COVER E PAGINE INTERNE ---"

                // The data is read first so that the currency can be passed to the configuration,
                // as in STAMPA.
                if (XML_TO_DATASET.isEmpty_DataSet_Report())
                    XML_TO_DATASET.readXmlAndFillDataSet();
                // The currency is read from XML_TO_DATASET directly because _dsr is assigned only
                // further down. A missing or empty ConfigReport leaves _valuta with the value it
                // already had.
                if (XML_TO_DATASET._DataSet_Report != null && XML_TO_DATASET._DataSet_Report.ConfigReport != null && XML_TO_DATASET._DataSet_Report.ConfigReport.Rows.Count > 0)
                    _valuta = ConnectDB.NZ(XML_TO_DATASET._DataSet_Report.ConfigReport.Rows[0]["Valuta"], "").ToString();
                // Unlike STAMPA, neither the front cover style check nor nascondiCover is applied
                // here. Those values in _tr come from loadConfigurazione, and _usePersonalSCF
                // keeps whatever it already holds.
                _tr.loadConfigurazione(_idReportType, _idLanguageModel, _idSwCaller, _valuta, "");
                #endregion

                #region "--- DATA ---"

                // The second emptiness check finds the data loaded above unless that load left it
                // empty.
                if (XML_TO_DATASET.isEmpty_DataSet_Report())
                    XML_TO_DATASET.readXmlAndFillDataSet();

                _dsr = XML_TO_DATASET._DataSet_Report;
                #endregion

                if (_dsr != null)
                {
                    #region "--- CONTROLLO ESISTENZA DATI ---"

                    if (_dsr.ConfigReport.Rows.Count == 0)
                    {
                        ;
                    }
                    #endregion

                    #region "--- DEFINIZIONE DATA SOURCE DEL REPORT ---"

                    // Same binding as in STAMPA. From here on, the steps match STAMPA except for
                    // the blank page switch and the output.
                    this.DataSource = _dsr;
                    #endregion

                    #region "--- AGGIORNO VARIABILI IN BASE ALLA TRADUZIONE ---"
                    if (_tr != null)
                    {
                        // As in STAMPA, an empty Preventivi table throws here and the error is
                        // logged.
                        String IdPrev = ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString();

                        _tr.upDateTestiRTF(IdPrev, _idLanguageModel);
                        _tr.upDateFooterPageDatiDitta(_dsr);
                    }
                    #endregion

                    #region "--- SETTO I SINGOLI SUBREPORT ---"

                    this.setAllSubReports();
                    // Generates the pages, so that setWhitePage and ExportToPdf work on a finished
                    // document.
                    this.CreateDocument();

                    // Binding is driven here by the configuration flag _tr.Fascicola, not by
                    // CheckFascicolaDocumento.
                    if (_tr.Fascicola)
                        setWhitePage();

                    // Only the directory part of pathToExport is checked. For a bare file name,
                    // Path.GetDirectoryName returns an empty string, for which Directory.Exists is
                    // false, so the message is shown and nothing is exported.
                    if (System.IO.Directory.Exists(Path.GetDirectoryName(pathToExport)))
                        base.ExportToPdf(pathToExport);
                    else
                        FPOffer.Utility.Utility.msg(pathToExport + "\r\nnon è un percorso valido", Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            // Closed after the catch, so it is also closed when generation or export failed.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        #endregion

        #region "--- SETWHITEPAGE ---"

        /// <summary>
        /// Inserts blank pages so that the total page count becomes even. With an even count n, one
        /// blank goes after the first page and one before the last, giving n + 2; with an odd
        /// count, a single blank after the first page gives n + 1. A report with no pages is left
        /// unchanged, and exceptions are logged.
        /// </summary>
        private void setWhitePage()
        {
            try
            {
                if (this.Pages.Count > 0)
                {
                    if (this.Pages.Count % 2 == 0)
                    {
                        #region "--- PAGINA PRIMA DI INIZIO REPORT ---"

                        // Each blank page comes from a separately generated SR_WhitePage document,
                        // whose first page is inserted into this report.
                        SR_WhitePage sr_wp_st = new SR_WhitePage();
                        sr_wp_st.CreateDocument();
                        this.Pages.Insert(1, sr_wp_st.Pages[0]);

                        #endregion

                        #region "--- PAGINA DI FINE ---"

                        SR_WhitePage sr_wp_fi = new SR_WhitePage();
                        sr_wp_fi.CreateDocument();
                        // Count already includes the page inserted above, so Count - 1 is the last
                        // page's index and the blank lands just before it. For example, 4 pages
                        // become 5 after the first insert, and inserting at index 4 gives 6 pages,
                        // with blanks in second and second-to-last position.
                        this.Pages.Insert(this.Pages.Count - 1, sr_wp_fi.Pages[0]);

                        #endregion
                    }
                    else
                    {
                        #region "--- PAGINA PRIMA DI INIZIO REPORT ---"

                        SR_WhitePage sr_wp_st = new SR_WhitePage();
                        sr_wp_st.CreateDocument();
                        // With an odd count, only the page after the first is added; for example,
                        // 5 pages become 6.
                        this.Pages.Insert(1, sr_wp_st.Pages[0]);

                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- SETALLSUBREPORTS ---"

        /// <summary>
        /// Creates a fresh instance of each fixed section subreport on the same _tr, so every
        /// section reflects the configuration loaded just before. The series and item detail
        /// subreports are created in their own BeforePrint handlers instead. If one constructor
        /// throws, the sections after it get no new source and the error is logged.
        /// </summary>
        private void setAllSubReports()
        {
            try
            {
                xrSubreport_COVER_FRONTALE.ReportSource = new SR_CoverFront(this._tr);
                xrSubreport_TESTO_INIZIALE.ReportSource = new SR_TestoIniziale(this._tr);
                xrSubreport_COMPANY.ReportSource = new SR_Company(this._tr);
                xrSubreport_RIEPILOGO_ECONOMICO.ReportSource = new SR_RiepilogoEconomico(this._tr);
                xrSubreport_TESTO_FINALE.ReportSource = new SR_TestoFinale(this._tr);
                xrSubreport_CONDIZIONI_GENERALI.ReportSource = new SR_CondizioniGenerali(this._tr);
                xrSubreport_COVER_BACK.ReportSource = new SR_CoverBack(this._tr);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- ApplyWatermark ---"

        /// <summary>
        /// Builds a page watermark from the _tr background image chosen by twi. The image is scaled
        /// to MmToPx(210) × MmToPx(297), which is 794 × 1123 pixels, and shown centered in zoom
        /// mode, with the given text drawn diagonally in red. If loading the image throws, the
        /// error is logged and the watermark is returned with only the settings applied so far.
        /// </summary>
        private Watermark ApplyWatermark(String text, TypeWatermarkImage twi)
        {
            Watermark watermark1 = new Watermark();
            try
            {
                // ShowBehind places the watermark beneath the page content.
                watermark1.ShowBehind = true;

                switch (twi)
                {
                    case TypeWatermarkImage.CoverFront:
                        watermark1.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSCF));
                        watermark1.ImageAlign = ContentAlignment.MiddleCenter;
                        watermark1.ImageViewMode = DevExpress.XtraPrinting.Drawing.ImageViewMode.Zoom;
                        break;
                    case TypeWatermarkImage.Page:
                        watermark1.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSP));
                        watermark1.ImageAlign = ContentAlignment.MiddleCenter;
                        watermark1.ImageViewMode = DevExpress.XtraPrinting.Drawing.ImageViewMode.Zoom;
                        break;
                    case TypeWatermarkImage.CoverBack:
                        watermark1.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSCB));
                        watermark1.ImageAlign = ContentAlignment.MiddleCenter;
                        watermark1.ImageViewMode = DevExpress.XtraPrinting.Drawing.ImageViewMode.Zoom;
                        break;
                }

                // ApplyWatermark is private, and every call in this class passes an empty text, so
                // only the image shows; the text settings take effect only if a non-empty text is
                // passed.
                watermark1.Text = text;
                watermark1.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                watermark1.ForeColor = Color.Red;
                watermark1.Font = new Font("Verdana", 36, FontStyle.Regular);
                watermark1.TextTransparency = 50;

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return watermark1;
        }
        #endregion

        #region "--- AfterPrint ---"

        /// <summary>
        /// Assigns a watermark to each generated page according to its position. With covers shown,
        /// page 0 gets the front cover image, the last page gets the back cover image, and the
        /// pages in between get the inner page image. With a single page only the front cover
        /// applies, and with two pages the first gets the front and the second the back.
        /// </summary>
        private void XtraReport_Template1_AfterPrint(object sender, EventArgs e)
        {
            try
            {
                // The loop reads Pages.Count on each iteration, but no pages are added or removed
                // inside it, so the page positions stay stable.
                for (int i = 0; i <= this.Pages.Count - 1; i++)
                {
                    DevExpress.XtraPrinting.Page page = this.Pages[i];
                    if (!_checkHideCovers)
                    {
                        if (i == 0)
                            page.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.CoverFront));
                        else if (i >= 1 && i <= this.Pages.Count - 2)
                            page.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.Page));
                        else if (i == this.Pages.Count - 1)
                            page.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.CoverBack));
                    }
                    else
                    {
                        // With covers hidden, the inner page image is used everywhere, except that
                        // page 0 gets the front cover image when the initial text is printed and
                        // the shared _usePersonalSCF flag set by STAMPA is "1".
                        if (_checkStampaTestoIn && XML_TO_DATASET._usePersonalSCF.Equals("1"))
                        {
                            if (i == 0)
                                page.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.CoverFront));
                            else
                                page.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.Page));
                        }
                        else
                            page.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.Page));
                    }
                }
                // The wait form is also closed here, after watermarking, besides the close at the
                // end of STAMPA and ESPORTA_IN_PDF.
                FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_COVER_FRONTALE_BeforePrint ---"

        /// <summary>
        /// When covers are hidden, the control is made invisible and its height is also set to 0.
        /// Unlike the text and company subreports next to it, this control has no CanShrink setting
        /// in InitializeComponent.
        /// </summary>
        private void xrSubreport_COVER_FRONTALE_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                xrSubreport_COVER_FRONTALE.Visible = !_checkHideCovers;

                if (_checkHideCovers)
                    xrSubreport_COVER_FRONTALE.HeightF = 0;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_TESTO_INIZIALE_BeforePrint ---"

        /// <summary>
        /// The handler runs each time the control prints, so the flag is read at generation time
        /// rather than when the property is assigned.
        /// </summary>
        private void xrSubreport_TESTO_INIZIALE_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                xrSubreport_TESTO_INIZIALE.Visible = _checkStampaTestoIn;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_COMPANY_BeforePrint ---"

        private void xrSubreport_COMPANY_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                xrSubreport_COMPANY.Visible = _checkStampaCompany;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_SERIE_RC_BeforePrint ---"

        /// <summary>
        /// Rebuilds the RC series subreport each time the group header prints for the current Serie
        /// row. It creates a new SR_Serie_RC on the shared _tr, binds it to _dsr, filters it
        /// through parameter_CodSerie, and gives it a TemplateReportSerie loaded for that series
        /// code. The ST, AP1, AP2, AP3 and CT handlers repeat this sequence; only the subreport
        /// type, the image kind and the Stampa flag differ.
        /// </summary>
        private void xrSubreport_SERIE_RC_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                #region "--- SETTO REPORTSOURCE ---"

                ((XRSubreport)sender).ReportSource = new SR_Serie_RC(_tr);

                #endregion

                #region "--- PARAMETRIZZO REPORT ---"

                ((SR_Serie_RC)((XRSubreport)sender).ReportSource).DataSource = _dsr;
                ((SR_Serie_RC)((XRSubreport)sender).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                #endregion

                #region "--- IMPOSTO CONFIGURAZIONE SERIE ---"

                // CodSerie of the current row of DetailReport, which is bound to the Serie table
                // and grouped by ProgStampa, then by CodSerie.
                String serie = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    // The series code is passed as both of the first two arguments, together with
                    // the type, style and language from the loaded configuration.
                    trs.loadSerie(serie, serie, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);

                    if (trs != null)
                    {
                        ((SR_Serie_RC)((XRSubreport)sender).ReportSource).TEMPLETE_REPORT_SERIE = trs;

                        #region "--- CHECK FIRST PAGE ---"

                        // Visibility is decided per group. With CheckStampaSerie false the
                        // subreport is hidden whatever the series says; otherwise this series'
                        // StampaRC decides. The designer field set here is the same control as
                        // sender, because only this control is wired to the handler.
                        if (_checkStampaSerie)
                            xrSubreport_SERIE_RC.Visible = trs.StampaRC;
                        else
                            xrSubreport_SERIE_RC.Visible = _checkStampaSerie;

                        #endregion
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_SERIE_ST_BeforePrint ---"

        /// <summary>
        /// Same sequence as the RC handler, using SR_Serie_ST and the StampaST flag.
        /// </summary>
        private void xrSubreport_SERIE_ST_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                #region "--- SETTO REPORTSOURCE ---"

                ((XRSubreport)sender).ReportSource = new SR_Serie_ST(_tr);

                #endregion

                #region "--- PARAMETRIZZO REPORT ---"

                ((SR_Serie_ST)((XRSubreport)sender).ReportSource).DataSource = _dsr;
                ((SR_Serie_ST)((XRSubreport)sender).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                #endregion

                #region "--- IMPOSTO CONFIGURAZIONE SERIE ---"

                String serie = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serie, serie, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);

                    if (trs != null)
                    {
                        ((SR_Serie_ST)((XRSubreport)sender).ReportSource).TEMPLETE_REPORT_SERIE = trs;

                        #region "--- CHECK FIRST PAGE ---"

                        // Visible only when series printing is on and this series has StampaST
                        // set.
                        if (_checkStampaSerie)
                            xrSubreport_SERIE_ST.Visible = trs.StampaST;
                        else
                            xrSubreport_SERIE_ST.Visible = _checkStampaSerie;

                        #endregion
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_SERIE_AP1_BeforePrint ---"

        /// <summary>
        /// Same sequence as the RC handler, with SR_Serie_AP built for the ImageAP1 image kind.
        /// </summary>
        private void xrSubreport_SERIE_AP1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                #region "--- SETTO REPORTSOURCE ---"

                ((XRSubreport)sender).ReportSource = new SR_Serie_AP(_tr, SR_Serie_AP.TypeImage.ImageAP1);

                #endregion

                #region "--- PARAMETRIZZO REPORT ---"

                ((SR_Serie_AP)((XRSubreport)sender).ReportSource).DataSource = _dsr;
                ((SR_Serie_AP)((XRSubreport)sender).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                #endregion

                #region "--- IMPOSTO CONFIGURAZIONE SERIE ---"

                String serie = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serie, serie, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);

                    if (trs != null)
                    {
                        ((SR_Serie_AP)((XRSubreport)sender).ReportSource).TEMPLETE_REPORT_SERIE = trs;

                        #region "--- CHECK FIRST PAGE ---"

                        // Visible only when series printing is on and this series has StampaAP1
                        // set.
                        if (_checkStampaSerie)
                            xrSubreport_SERIE_AP1.Visible = trs.StampaAP1;
                        else
                            xrSubreport_SERIE_AP1.Visible = _checkStampaSerie;

                        #endregion
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_SERIE_AP2_BeforePrint ---"

        /// <summary>
        /// Same sequence as the RC handler, with SR_Serie_AP built for the ImageAP2 image kind.
        /// </summary>
        private void xrSubreport_SERIE_AP2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                #region "--- SETTO REPORTSOURCE ---"

                ((XRSubreport)sender).ReportSource = new SR_Serie_AP(_tr, SR_Serie_AP.TypeImage.ImageAP2);

                #endregion

                #region "--- PARAMETRIZZO REPORT ---"

                ((SR_Serie_AP)((XRSubreport)sender).ReportSource).DataSource = _dsr;
                ((SR_Serie_AP)((XRSubreport)sender).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                #endregion

                #region "--- IMPOSTO CONFIGURAZIONE SERIE ---"

                String serie = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serie, serie, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);

                    if (trs != null)
                    {
                        ((SR_Serie_AP)((XRSubreport)sender).ReportSource).TEMPLETE_REPORT_SERIE = trs;

                        #region "--- CHECK FIRST PAGE ---"

                        // Visible only when series printing is on and this series has StampaAP2
                        // set.
                        if (_checkStampaSerie)
                            xrSubreport_SERIE_AP2.Visible = trs.StampaAP2;
                        else
                            xrSubreport_SERIE_AP2.Visible = _checkStampaSerie;

                        #endregion
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_SERIE_AP3_BeforePrint ---"

        /// <summary>
        /// Same sequence as the RC handler, with SR_Serie_AP built for the ImageAP3 image kind.
        /// </summary>
        private void xrSubreport_SERIE_AP3_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                #region "--- SETTO REPORTSOURCE ---"

                ((XRSubreport)sender).ReportSource = new SR_Serie_AP(_tr, SR_Serie_AP.TypeImage.ImageAP3);

                #endregion

                #region "--- PARAMETRIZZO REPORT ---"

                ((SR_Serie_AP)((XRSubreport)sender).ReportSource).DataSource = _dsr;
                ((SR_Serie_AP)((XRSubreport)sender).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                #endregion

                #region "--- IMPOSTO CONFIGURAZIONE SERIE ---"

                String serie = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serie, serie, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);

                    if (trs != null)
                    {
                        ((SR_Serie_AP)((XRSubreport)sender).ReportSource).TEMPLETE_REPORT_SERIE = trs;

                        #region "--- CHECK FIRST PAGE ---"

                        // Visible only when series printing is on and this series has StampaAP3
                        // set.
                        if (_checkStampaSerie)
                            xrSubreport_SERIE_AP3.Visible = trs.StampaAP3;
                        else
                            xrSubreport_SERIE_AP3.Visible = _checkStampaSerie;

                        #endregion
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_SERIE_CT_BeforePrint ---"

        /// <summary>
        /// Same sequence as the RC handler, using SR_Serie_CT and the StampaCT flag.
        /// </summary>
        private void xrSubreport_SERIE_CT_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                #region "--- SETTO REPORTSOURCE ---"

                ((XRSubreport)sender).ReportSource = new SR_Serie_CT(_tr);

                #endregion

                #region "--- PARAMETRIZZO REPORT ---"

                ((SR_Serie_CT)((XRSubreport)sender).ReportSource).DataSource = _dsr;
                ((SR_Serie_CT)((XRSubreport)sender).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                #endregion

                #region "--- IMPOSTO CONFIGURAZIONE SERIE ---"

                String serie = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serie, serie, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);

                    if (trs != null)
                    {
                        ((SR_Serie_CT)((XRSubreport)sender).ReportSource).TEMPLETE_REPORT_SERIE = trs;

                        #region "--- CHECK FIRST PAGE ---"

                        // Visible only when series printing is on and this series has StampaCT
                        // set.
                        if (_checkStampaSerie)
                            xrSubreport_SERIE_CT.Visible = trs.StampaCT;
                        else
                            xrSubreport_SERIE_CT.Visible = _checkStampaSerie;

                        #endregion
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_RIEPILOGO_ECONOMICO_BeforePrint ---"

        /// <summary>
        /// Only rebinds the summary subreport created by setAllSubReports to _dsr. If ReportSource
        /// was not set to an SR_RiepilogoEconomico, this access fails and the error is logged.
        /// </summary>
        private void xrSubreport_RIEPILOGO_ECONOMICO_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                ((SR_RiepilogoEconomico)((XRSubreport)sender).ReportSource).DataSource = _dsr;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_DETTAGLIO_VOCI_BeforePrint ---"

        /// <summary>
        /// Runs for each detail row of the Serie band. It first sets GroupHeader1's height to 0,
        /// then creates a fresh SR_DettaglioVoci on _tr, bound to _dsr and filtered by the current
        /// CodSerie. The first group header prints with its designer height, while group headers
        /// printed after the first detail row start from height 0.
        /// </summary>
        private void xrSubreport_DETTAGLIO_VOCI_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                #region "--- IMPOSTO IL GROUPHEADER SENZA HEIGHT (PER UTILIZZO SOLO DI FIRST PAGE) ---"

                this.GroupHeader1.HeightF = 0;

                #endregion

                #region "--- SETTO REPORTSOURCE ---"

                ((XRSubreport)sender).ReportSource = new SR_DettaglioVoci(_tr);

                #endregion

                #region "--- PARAMETRIZZO REPORT ---"

                ((SR_DettaglioVoci)((XRSubreport)sender).ReportSource).DataSource = _dsr;
                ((SR_DettaglioVoci)((XRSubreport)sender).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                #endregion
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_TESTO_FINALE_BeforePrint ---"

        /// <summary>
        /// Visibility follows CheckStampaTestoFi, read at print time.
        /// </summary>
        private void xrSubreport_TESTO_FINALE_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                xrSubreport_TESTO_FINALE.Visible = _checkStampaTestoFi;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_CONDIZIONI_GENERALI_BeforePrint ---"

        /// <summary>
        /// Visibility follows CheckStampaCondizioniGeneraliDiVendita, read at print time.
        /// </summary>
        private void xrSubreport_CONDIZIONI_GENERALI_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                xrSubreport_CONDIZIONI_GENERALI.Visible = _checkStampaCondizioniGeneraliDiVendita;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- xrSubreport_COVER_BACK_BeforePrint ---"

        /// <summary>
        /// Mirrors the front cover handler: the back cover is hidden and collapsed to height 0 when
        /// covers are hidden.
        /// </summary>
        private void xrSubreport_COVER_BACK_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                xrSubreport_COVER_BACK.Visible = !_checkHideCovers;

                if (_checkHideCovers)
                    xrSubreport_COVER_BACK.HeightF = 0;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region "--- GetTextTop ---"

        /// <summary>
        /// Selects the static label that the header helpers add. SPECIFICHE_TECNICHE,
        /// CARATTERISTICHE_TECNICHE and TOTALE_OFFERTA map to translated messages, while
        /// RENDERING_COMMERCIALI and CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI give an empty
        /// label.
        /// </summary>
        public enum DESC_STATIC_LABEL
        {
            CARATTERISTICHE_TECNICHE,
            SPECIFICHE_TECNICHE,
            TOTALE_OFFERTA,
            CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI,
            RENDERING_COMMERCIALI
        }

        /// <summary>
        /// Composes the page header from the current Preventivi values: the translated date label
        /// and DataPrev, then ID_ConfermaOrdine when Ordine is "1" or ID_PropostaN otherwise,
        /// followed by IdPrev. In multiline mode (HeaderPageLabelMultilineSP) the two parts are
        /// separated by a line break, otherwise by " - ", for example "&lt;ID_DATA&gt; &lt;date&gt;
        /// - &lt;ID_PropostaN&gt; &lt;IdPrev&gt;". On error, the exception is logged and the text
        /// built so far is returned, which may be empty.
        /// </summary>
        public static String getTextTopHeaderPage(TemplateReport tr)
        {
            String message = "";

            try
            {
                // DataPrev is reformatted as a short date in the current culture only when it
                // parses. An unparsable value, or one that parses to DateTime.MinValue, is shown
                // as the raw string.
                String DataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime outDate = DateTime.MinValue;
                DateTime.TryParse(DataPrev, out outDate);

                if (outDate != DateTime.MinValue)
                    DataPrev = outDate.ToShortDateString();

                if (tr.HeaderPageLabelMultilineSP)
                {
                    message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + "\r\n" + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");

                    // The contact name DenCon is appended, with the same separator, only in the
                    // web application and only when it is not empty; it is fetched once for the
                    // test and again for use.
                    if (Program._IS_WEB_APPLICATION)
                    {
                        if (!XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
                        {
                            String DenCon = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");
                            message = message + "\r\n" + DenCon;
                        }
                    }
                }
                else
                {
                    message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + " - " + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");

                    if (Program._IS_WEB_APPLICATION)
                    {
                        if (!XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
                        {
                            String DenCon = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");
                            message = message + " - " + DenCon;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return message;
        }

        /// <summary>
        /// Builds the same header as the overload that takes only tr: the date, the order or
        /// proposal label with IdPrev, and DenCon in the web application.
        /// </summary>
        public static String getTextTopHeaderPage(TemplateReport tr, String serie)
        {
            String message = "";

            try
            {
                String DataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime outDate = DateTime.MinValue;
                DateTime.TryParse(DataPrev, out outDate);

                if (outDate != DateTime.MinValue)
                    DataPrev = outDate.ToShortDateString();

                if (tr.HeaderPageLabelMultilineSP)
                {
                    message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + "\r\n" + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");

                    if (Program._IS_WEB_APPLICATION)
                    {
                        if (!XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
                        {
                            String DenCon = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");
                            message = message + "\r\n" + DenCon;
                        }
                    }
                }
                else
                {
                    message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + " - " + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");

                    if (Program._IS_WEB_APPLICATION)
                    {
                        if (!XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
                        {
                            String DenCon = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");
                            message = message + " - " + DenCon;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return message;
        }


        /// <summary>
        /// Adds the static label chosen by dsl to the header. In multiline mode, the label goes on
        /// a third line after the date and proposal lines; in single-line mode, the three parts are
        /// joined by " - ".
        /// </summary>
        public static String getTextTopHeaderPage(TemplateReport tr, DESC_STATIC_LABEL dsl)
        {
            String message = "";

            try
            {
                String staticLabel = "";

                String DataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime outDate = DateTime.MinValue;
                DateTime.TryParse(DataPrev, out outDate);

                if (outDate != DateTime.MinValue)
                    DataPrev = outDate.ToShortDateString();

                switch (dsl)
                {
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI:
                        break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE:
                        staticLabel = Translator.LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE:
                        staticLabel = Translator.LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA:
                        staticLabel = Translator.LanguageTranslate.LanguageMessage("ID_TotaleOfferta");
                        break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI:
                        break;
                }

                if (tr.HeaderPageLabelMultilineSP)
                {
                    message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + "\r\n" + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + staticLabel;

                    // In the web application with a non-empty DenCon, the text is rebuilt. With an
                    // empty label it gives date, proposal and DenCon on three lines. With a label,
                    // date and proposal share the first line joined by " - ", and DenCon and the
                    // label follow on their own lines.
                    if (Program._IS_WEB_APPLICATION)
                    {
                        if (!XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
                        {
                            String DenCon = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");

                            if (staticLabel.Equals(""))
                                message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + "\r\n" + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + DenCon;
                            else
                                message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + " - " + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + DenCon + "\r\n" + staticLabel;
                        }
                    }
                }
                else
                {
                    // Single-line form, which also ends with " - " followed by the label when the
                    // label is empty.
                    message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + " - " + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + " - " + staticLabel;

                    if (Program._IS_WEB_APPLICATION)
                    {
                        if (!XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
                        {
                            String DenCon = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");
                            // With a contact name, the single-line form joins date, proposal,
                            // DenCon and label with " - ".
                            message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + " - " + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + " - " + DenCon + " - " + staticLabel;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return message;
        }

        /// <summary>
        /// Same construction as the overload with only tr and dsl, except in single-line mode
        /// without DenCon. There the label goes on a new line after a line break instead of after "
        /// - ".
        /// </summary>
        public static String getTextTopHeaderPage(TemplateReport tr, String serie, DESC_STATIC_LABEL dsl)
        {
            String message = "";

            try
            {
                String staticLabel = "";

                String DataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime outDate = DateTime.MinValue;
                DateTime.TryParse(DataPrev, out outDate);

                if (outDate != DateTime.MinValue)
                    DataPrev = outDate.ToShortDateString();

                switch (dsl)
                {
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI:
                        break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE:
                        staticLabel = Translator.LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE:
                        staticLabel = Translator.LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA:
                        staticLabel = Translator.LanguageTranslate.LanguageMessage("ID_TotaleOfferta");
                        break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI:
                        break;
                }

                if (tr.HeaderPageLabelMultilineSP)
                {
                    message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + "\r\n" + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + staticLabel;

                    if (Program._IS_WEB_APPLICATION)
                    {
                        if (!XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
                        {
                            String DenCon = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");

                            if (staticLabel.Equals(""))
                                message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + "\r\n" + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + DenCon;
                            else
                                message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + " - " + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + DenCon + "\r\n" + staticLabel;
                        }
                    }
                }
                else
                {
                    message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + " - " + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + staticLabel;

                    if (Program._IS_WEB_APPLICATION)
                    {
                        if (!XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon").Equals(""))
                        {
                            String DenCon = XML_TO_DATASET.getCurrentValueFromTableContatti("DenCon");
                            message = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + DataPrev + " - " + ((XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1")) ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + " - " + DenCon + " - " + staticLabel;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return message;
        }

        /// <summary>
        /// Returns only the translated static label for dsl, with no date or proposal data.
        /// RENDERING_COMMERCIALI and CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI return an empty
        /// string, and so does an exception after it is logged.
        /// </summary>
        public static String getTextTopSeriePage(TemplateReport tr, String serie, DESC_STATIC_LABEL dsl)
        {
            String message = "";

            try
            {
                switch (dsl)
                {
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI:
                        break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE:
                        message = Translator.LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE:
                        message = Translator.LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA:
                        message = Translator.LanguageTranslate.LanguageMessage("ID_TotaleOfferta");
                        break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI:
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return message;
        }
        #endregion

        #region "--- MmToPx ---"

        /// <summary>
        /// Converts millimetres to whole pixels: the value is scaled by PixelUnitFactor.millimetri,
        /// rounded with Math.Round (ties go to the even number) and cast to long. The long is
        /// reparsed into an int, so a result outside the int range leaves pix at 0 rather than
        /// overflowing. For example, 297 gives 1122.52, which rounds to 1123.
        /// </summary>
        public int MmToPx(double mm)
        {
            int pix = 0;
            try
            {
                mm *= XtraReport_Template1.PixelUnitFactor.millimetri;
                Int32.TryParse(((long)Math.Round(mm)).ToString(), out pix);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return pix;
        }
        #endregion

        #region "--- Designer ---"

        /// <summary>
        /// Designer fields; the subreport controls among them are the ones whose ReportSource and
        /// visibility the handlers above set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DataSet_Report dataSet_Report1;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_COVER_FRONTALE;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_CONDIZIONI_GENERALI;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_TESTO_FINALE;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_TESTO_INIZIALE;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_COVER_BACK;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_COMPANY;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_SERIE_RC;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_SERIE_ST;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_SERIE_CT;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_DETTAGLIO_VOCI;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_RIEPILOGO_ECONOMICO;
        private DevExpress.XtraReports.UI.XRPageBreak xrPageBreak1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_SERIE_AP1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_SERIE_AP2;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_SERIE_AP3;

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base report
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the band layout. The main report is bound to Preventivi, and ReportHeader holds
        /// the front cover, initial text and company subreports. ReportFooter, which breaks the
        /// page before it, holds a page break, the economic summary, back cover, general conditions
        /// and final text. DetailReport is bound to Serie: GroupHeader1 groups by ProgStampa, then
        /// by CodSerie, and holds the six series subreports, while Detail1 holds the item detail
        /// subreport. Every BeforePrint handler and AfterPrint is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_Template1));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubreport_COMPANY = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_TESTO_INIZIALE = new DevExpress.XtraReports.UI.XRSubreport();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.dataSet_Report1 = new DataSet_Report();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrSubreport_COVER_FRONTALE = new DevExpress.XtraReports.UI.XRSubreport();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.xrPageBreak1 = new DevExpress.XtraReports.UI.XRPageBreak();
            this.xrSubreport_RIEPILOGO_ECONOMICO = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_COVER_BACK = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_CONDIZIONI_GENERALI = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_TESTO_FINALE = new DevExpress.XtraReports.UI.XRSubreport();
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubreport_DETTAGLIO_VOCI = new DevExpress.XtraReports.UI.XRSubreport();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrSubreport_SERIE_AP3 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_SERIE_AP2 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_SERIE_AP1 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_SERIE_CT = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_SERIE_ST = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport_SERIE_RC = new DevExpress.XtraReports.UI.XRSubreport();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);

            this.xrSubreport_COMPANY.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_COMPANY, "xrSubreport_COMPANY");
            this.xrSubreport_COMPANY.Name = "xrSubreport_COMPANY";
            this.xrSubreport_COMPANY.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_COMPANY_BeforePrint);

            this.xrSubreport_TESTO_INIZIALE.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_TESTO_INIZIALE, "xrSubreport_TESTO_INIZIALE");
            this.xrSubreport_TESTO_INIZIALE.Name = "xrSubreport_TESTO_INIZIALE";
            this.xrSubreport_TESTO_INIZIALE.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_TESTO_INIZIALE_BeforePrint);

            resources.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);

            resources.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);

            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport_COVER_FRONTALE,
            this.xrSubreport_TESTO_INIZIALE,
            this.xrSubreport_COMPANY});
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;

            resources.ApplyResources(this.xrSubreport_COVER_FRONTALE, "xrSubreport_COVER_FRONTALE");
            this.xrSubreport_COVER_FRONTALE.Name = "xrSubreport_COVER_FRONTALE";
            this.xrSubreport_COVER_FRONTALE.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_COVER_FRONTALE_BeforePrint);

            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPageBreak1,
            this.xrSubreport_RIEPILOGO_ECONOMICO,
            this.xrSubreport_COVER_BACK,
            this.xrSubreport_CONDIZIONI_GENERALI,
            this.xrSubreport_TESTO_FINALE});
            resources.ApplyResources(this.ReportFooter, "ReportFooter");
            this.ReportFooter.Name = "ReportFooter";
            this.ReportFooter.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;

            resources.ApplyResources(this.xrPageBreak1, "xrPageBreak1");
            this.xrPageBreak1.Name = "xrPageBreak1";

            resources.ApplyResources(this.xrSubreport_RIEPILOGO_ECONOMICO, "xrSubreport_RIEPILOGO_ECONOMICO");
            this.xrSubreport_RIEPILOGO_ECONOMICO.Name = "xrSubreport_RIEPILOGO_ECONOMICO";
            this.xrSubreport_RIEPILOGO_ECONOMICO.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_RIEPILOGO_ECONOMICO_BeforePrint);

            resources.ApplyResources(this.xrSubreport_COVER_BACK, "xrSubreport_COVER_BACK");
            this.xrSubreport_COVER_BACK.Name = "xrSubreport_COVER_BACK";
            this.xrSubreport_COVER_BACK.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_COVER_BACK_BeforePrint);

            resources.ApplyResources(this.xrSubreport_CONDIZIONI_GENERALI, "xrSubreport_CONDIZIONI_GENERALI");
            this.xrSubreport_CONDIZIONI_GENERALI.Name = "xrSubreport_CONDIZIONI_GENERALI";
            this.xrSubreport_CONDIZIONI_GENERALI.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_CONDIZIONI_GENERALI_BeforePrint);

            resources.ApplyResources(this.xrSubreport_TESTO_FINALE, "xrSubreport_TESTO_FINALE");
            this.xrSubreport_TESTO_FINALE.Name = "xrSubreport_TESTO_FINALE";
            this.xrSubreport_TESTO_FINALE.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_TESTO_FINALE_BeforePrint);

            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1,
            this.GroupHeader1,
            this.GroupFooter1});
            this.DetailReport.DataMember = "Serie";
            this.DetailReport.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this.DetailReport, "DetailReport");
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";

            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport_DETTAGLIO_VOCI});
            resources.ApplyResources(this.Detail1, "Detail1");
            this.Detail1.Name = "Detail1";

            resources.ApplyResources(this.xrSubreport_DETTAGLIO_VOCI, "xrSubreport_DETTAGLIO_VOCI");
            this.xrSubreport_DETTAGLIO_VOCI.Name = "xrSubreport_DETTAGLIO_VOCI";
            this.xrSubreport_DETTAGLIO_VOCI.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_DETTAGLIO_VOCI_BeforePrint);

            resources.ApplyResources(this.GroupHeader1, "GroupHeader1");
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport_SERIE_AP3,
            this.xrSubreport_SERIE_AP2,
            this.xrSubreport_SERIE_AP1,
            this.xrSubreport_SERIE_CT,
            this.xrSubreport_SERIE_ST,
            this.xrSubreport_SERIE_RC});
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("ProgStampa", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("CodSerie", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.StylePriority.UseBackColor = false;

            this.xrSubreport_SERIE_AP3.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_SERIE_AP3, "xrSubreport_SERIE_AP3");
            this.xrSubreport_SERIE_AP3.Name = "xrSubreport_SERIE_AP3";
            this.xrSubreport_SERIE_AP3.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_SERIE_AP3_BeforePrint);

            this.xrSubreport_SERIE_AP2.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_SERIE_AP2, "xrSubreport_SERIE_AP2");
            this.xrSubreport_SERIE_AP2.Name = "xrSubreport_SERIE_AP2";
            this.xrSubreport_SERIE_AP2.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_SERIE_AP2_BeforePrint);

            this.xrSubreport_SERIE_AP1.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_SERIE_AP1, "xrSubreport_SERIE_AP1");
            this.xrSubreport_SERIE_AP1.Name = "xrSubreport_SERIE_AP1";
            this.xrSubreport_SERIE_AP1.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_SERIE_AP1_BeforePrint);

            this.xrSubreport_SERIE_CT.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_SERIE_CT, "xrSubreport_SERIE_CT");
            this.xrSubreport_SERIE_CT.Name = "xrSubreport_SERIE_CT";
            this.xrSubreport_SERIE_CT.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_SERIE_CT_BeforePrint);

            this.xrSubreport_SERIE_ST.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_SERIE_ST, "xrSubreport_SERIE_ST");
            this.xrSubreport_SERIE_ST.Name = "xrSubreport_SERIE_ST";
            this.xrSubreport_SERIE_ST.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_SERIE_ST_BeforePrint);

            this.xrSubreport_SERIE_RC.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_SERIE_RC, "xrSubreport_SERIE_RC");
            this.xrSubreport_SERIE_RC.Name = "xrSubreport_SERIE_RC";
            this.xrSubreport_SERIE_RC.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_SERIE_RC_BeforePrint);

            resources.ApplyResources(this.GroupFooter1, "GroupFooter1");
            this.GroupFooter1.Name = "GroupFooter1";
            this.GroupFooter1.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;

            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.ReportFooter,
            this.DetailReport});
            this.DataMember = "Preventivi";
            this.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.AfterPrint += new System.EventHandler(this.XtraReport_Template1_AfterPrint);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
