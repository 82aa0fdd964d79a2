/*
 * Builds one report from a shared DataSet_Report and shows it in a preview form or writes it to a
 * PDF file. STAMPA and ESPORTA_IN_PDF follow the same path: load the TemplateReport settings into
 * _tr, fill the dataset from XML if it is empty, bind it, build the header and footer subreports,
 * then call CreateDocument. During generation, BeforePrint handlers rebuild each per-series
 * subreport for the current Serie row and set its visibility from flags on _tr or a
 * TemplateReportSerie. AfterPrint assigns a background image to each page by its position. _tr and
 * _dsr are the shared state, so they must be set before CreateDocument runs. The static getTextTop
 * helpers build header captions from the current Preventivi values.
 */
using System;
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;
using static FPOffer.Log;
using FPOffer.Utility;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;
using FPOffer.DATA_EXCHANGE;
using FPOffer.Translator;
using FPOffer.ConnectionUtility;


namespace FPOffer.Stampa
{
    public partial class XtraReport_TemplateMivemex : DevExpress.XtraReports.UI.XtraReport
    {
        #region STRUTTURA E ENUMERATORI INTERNI ALLA CLASSE
        /// <summary>
        /// Chooses which of the three background images on _tr ApplyWatermark uses: front cover,
        /// normal page or back cover.
        /// </summary>
        public enum TypeWatermarkImage { CoverFront, Page, CoverBack };

        /// <summary>
        /// Chooses the translated caption that the getTextTop helpers add. RENDERING_COMMERCIALI
        /// and CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI produce an empty caption.
        /// </summary>
        public enum DESC_STATIC_LABEL
        {
            CARATTERISTICHE_TECNICHE,
            SPECIFICHE_TECNICHE,
            TOTALE_OFFERTA,
            CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI,
            RENDERING_COMMERCIALI
        }

        private struct PixelUnitFactor
        {
            public const double pixel = 1d;
            /// <summary>
            /// Equals 96 / 25.4, the number of pixels in one millimetre at 96 dots per inch. MmToPx
            /// multiplies by this factor, so 210 mm becomes 794 px.
            /// </summary>
            public const double millimetri = 3.779527559055d;
        }
        #endregion



        /// <summary>
        /// Set from XML_TO_DATASET._DataSet_Report in STAMPA or ESPORTA_IN_PDF and then given to
        /// every subreport as its DataSource. It stays null until one of those methods runs.
        /// </summary>
        private DataSet_Report _dsr = null;

        /// <summary>
        /// Passed to every subreport constructor. Its flags, image bytes and model ids drive
        /// subreport visibility, watermarks and series loading, so loadConfigurazione must run on
        /// it before any subreport is built.
        /// </summary>
        TemplateReport _tr = new TemplateReport();
        private int _idReportType = 0; ///idTipoReport PREVENTIVO, OFFERTA
        private int _idLanguageModel = 0; ///lingua ITA, ENG
        private int _idSwCaller = 0; //idSW ADMIN, VENDEDORE
        /// <summary>
        /// Passed as the default currency to loadConfigurazione. The ConfigReport row can later
        /// override _tr.Valuta.
        /// </summary>
        private string _valuta = "euro";


        /// <summary>
        /// Only stores the three ids. No data or configuration is loaded until STAMPA or
        /// ESPORTA_IN_PDF is called.
        /// </summary>
        public XtraReport_TemplateMivemex(int idReportType, int idLanguageModel, int idSwCaller)
        {
            // Creates the bands and subreport controls and attaches the BeforePrint and AfterPrint
            // handlers that generation depends on.
            InitializeComponent();
            _idReportType = idReportType;
            _idLanguageModel = idLanguageModel;
            _idSwCaller = idSwCaller;
        }

        #region metodi interni


        #region STAMPA,PDF,ALTRE FUNZIONI
        /// <summary>
        /// Prepares and generates the report, then shows it modally in a RibbonForm_Preview. Any
        /// exception is logged and swallowed, so the caller gets no failure signal.
        /// </summary>
        public void STAMPA()
        {
            Utility.Utility.GetAttesaFRM().MostraAttesa();
            try
            {
                // Must come first, because the subreport constructors and BeforePrint handlers
                // read _tr while the document is generated.
                _tr.loadConfigurazione(_idReportType, _idLanguageModel, _idSwCaller, _valuta, "", true);

                FPOffer.Form.RibbonForm_Preview REP = new FPOffer.Form.RibbonForm_Preview();

                // Reads the XML only when the shared dataset is empty, so repeated calls reuse the
                // data that is already loaded.
                if (XML_TO_DATASET.isEmpty_DataSet_Report())
                {
                    XML_TO_DATASET.readXmlAndFillDataSet();
                }
                _dsr = XML_TO_DATASET._DataSet_Report;

                if (_dsr != null)
                {
                    // Maps the currency symbol in the first ConfigReport row, after trimming: "$"
                    // gives DOLLAR and "R$" gives REAL. For example, " R$ " trims to "R$" and
                    // becomes REAL. Any other symbol keeps the value from loadConfigurazione. An
                    // empty ConfigReport table skips this step.
                    if (_dsr.ConfigReport.Rows.Count > 0)
                    {
                        //qui metto la valuta locale del preventivo
                        if (_dsr.ConfigReport.Rows[0]["Valuta"].ToString().Trim().Equals("$"))
                        {
                            _tr.Valuta = "DOLLAR";
                        }
                        else if (_dsr.ConfigReport.Rows[0]["Valuta"].ToString().Trim().Equals("R$"))
                        {
                            _tr.Valuta = "REAL";
                        }
                    }

                    // The main report iterates Preventivi and DetailReport iterates Serie from
                    // this dataset. The binding must be in place before CreateDocument.
                    this.DataSource = _dsr;

                    if (_tr != null)
                    {
                        // Takes IdPrev from the first Preventivi row. An empty Preventivi table
                        // makes Rows[0] throw, and control jumps to the catch block with no
                        // preview.
                        string idPrev = FPOffer.ConnectionUtility.ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString();
                        _tr.upDateTestiRTF(idPrev, _idLanguageModel);
                        _tr.upDateFooterPageDatiDitta(_dsr);
                        // Header and footer subreport sources must exist before generation. The
                        // handler for the first footer subreport casts its existing ReportSource
                        // rather than creating one.
                        setAllSubReports();
                        // Generates the pages. The BeforePrint handlers and the AfterPrint
                        // watermark pass all run during this call.
                        CreateDocument();
                        // setWhitePage works on the generated Pages collection, so it can only run
                        // after CreateDocument.
                        if (_tr.Fascicola)
                        {
                            setWhitePage();
                        }
                    }

                }
                // These lines read _dsr outside the null check above. A null dataset or an empty
                // ConfigReport table therefore ends in the catch block, and no dialog is shown.
                REP._DescReport = FPOffer.ConnectionUtility.ConnectDB.NZ(_dsr.ConfigReport.Rows[0]["DecrReport"], "").ToString();
                REP._CodiceDoc = FPOffer.ConnectionUtility.ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString();
                // Enum.Parse accepts a numeric string even if it matches no defined member, so
                // this round trip returns the same digits. For example, 2 gives "2".
                REP._IdLanguageModel = ((int)((FPOffer.Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(FPOffer.Utility.Utility.LINGUA_FPPRO), _idLanguageModel.ToString()))).ToString();
                REP._IdSwCaller = _idSwCaller.ToString();
                // Hands over the document already generated above. ShowDialog blocks until the
                // preview is closed.
                REP.reportToPrint(this);
                REP.ShowDialog();

            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            // Sits outside the try block, so the wait form closes on both the success path and the
            // error path.
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Runs the same preparation and generation as STAMPA, then writes a PDF to pathToExport
        /// instead of opening a preview. Errors are logged and not rethrown.
        /// </summary>
        public void ESPORTA_IN_PDF(string pathToExport)
        {
            Utility.Utility.GetAttesaFRM().MostraAttesa();
            try
            {
                _tr.loadConfigurazione(_idReportType, _idLanguageModel, _idSwCaller, _valuta, "", true);

                if (XML_TO_DATASET.isEmpty_DataSet_Report())
                {
                    XML_TO_DATASET.readXmlAndFillDataSet();
                }
                _dsr = XML_TO_DATASET._DataSet_Report;

                if (_dsr != null)
                {
                    if (_dsr.ConfigReport.Rows.Count > 0)
                    {
                        //qui metto la valuta locale del preventivo
                        if (_dsr.ConfigReport.Rows[0]["Valuta"].ToString().Trim().Equals("$"))
                        {
                            _tr.Valuta = "DOLLAR";
                        }
                        else if (_dsr.ConfigReport.Rows[0]["Valuta"].ToString().Trim().Equals("R$"))
                        {
                            _tr.Valuta = "REAL";
                        }
                    }

                    this.DataSource = _dsr;

                    if (_tr != null)
                    {
                        string idPrev = FPOffer.ConnectionUtility.ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString();
                        _tr.upDateTestiRTF(idPrev, _idLanguageModel);
                        _tr.upDateFooterPageDatiDitta(_dsr);
                        setAllSubReports();
                        CreateDocument();
                        if (_tr.Fascicola)
                        {
                            setWhitePage();
                        }

                        // Checks only the folder part of the path. For example, "C:\out\a.pdf"
                        // checks "C:\out". A bare file name gives an empty folder string, which
                        // Directory.Exists reports as missing, so the error message is shown.
                        if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(pathToExport)))
                        {
                            //se un altro report è aperto darà errore...
                            FPOffer.Utility.Utility.clearFolder(System.IO.Path.GetDirectoryName(pathToExport));
                            // Writes the PDF only after clearFolder has run on the same target
                            // folder.
                            this.ExportToPdf(pathToExport);
                        }
                        else
                        {
                            // An invalid folder produces only a message box. Nothing is exported
                            // and no exception reaches the caller.
                            FPOffer.Utility.Utility.msg(pathToExport + "\r\nnon è un percorso valido", Properties.Resources.NOME_APPLICAZIONE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Makes the page count even by inserting pages taken from freshly generated SR_WhitePage
        /// documents. Six pages get one insert at index 1 and one just before the last page, giving
        /// eight. Five pages get only the insert at index 1, giving six.
        /// </summary>
        private void setWhitePage()
        {
            try
            {
                // A document with no pages is left untouched.
                if (Pages.Count > 0)
                {
                    if (Pages.Count % 2 == 0)
                    {
                        SR_WhitePage SR_WP_START = new SR_WhitePage();
                        SR_WP_START.CreateDocument();
                        this.Pages.Insert(1, SR_WP_START.Pages[0]);

                        SR_WhitePage SR_WP_END = new SR_WhitePage();
                        SR_WP_END.CreateDocument();
                        // Count is read after the first insert, so Count - 1 places this page just
                        // before the last page.
                        this.Pages.Insert((this.Pages.Count - 1), SR_WP_END.Pages[0]);
                    }
                    else
                    {
                        SR_WhitePage SR_WP_START = new SR_WhitePage();
                        SR_WP_START.CreateDocument();
                        this.Pages.Insert(1, SR_WP_START.Pages[0]);
                    }
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Assigns new sources to the header and footer subreports, all sharing _tr. The per-series
        /// subreports are not set here, because their handlers rebuild them for each Serie row
        /// during generation.
        /// </summary>
        private void setAllSubReports()
        {
            try
            {
                this.xrSubreport_COVER_FRONTALE.ReportSource = new SR_CoverFront(_tr);
                this.xrSubreport_TESTO_INIZIALE.ReportSource = new SR_TestoInizialeJallenix(_tr);
                this.xrSubreport_COMPANY.ReportSource = new SR_Company(_tr);
                this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX.ReportSource = new SR_RiepilogoEconomicoMivemex(_tr);
                this.xrSubreport_TESTO_FINALE.ReportSource = new SR_TestoFinale(_tr);
                this.xrSubreport_CONDIZIONI_GENERALI.ReportSource = new SR_CondizioniGenerali(_tr);
                this.xrSubreport_COVER_BACK.ReportSource = new SR_CoverBack(_tr);
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Returns a watermark drawn behind the page content. Its image is the _tr background that
        /// twi selects, scaled to 210 by 297 mm, which is 794 by 1123 px after MmToPx. It also
        /// carries an optional red diagonal text.
        /// </summary>
        private Watermark ApplyWatermark(string text, TypeWatermarkImage twi)
        {
            DevExpress.XtraPrinting.Drawing.Watermark _wmk = new Watermark();
            try
            {
                //sfondo forzato in realta
                _wmk.ShowBehind = true;
                // There is no default branch. A value outside the three cases leaves the watermark
                // with no image.
                switch (twi)
                {
                    case TypeWatermarkImage.CoverFront: _wmk.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSCF)); _wmk.ImageAlign = ContentAlignment.MiddleCenter; _wmk.ImageViewMode = ImageViewMode.Zoom; break;
                    case TypeWatermarkImage.Page: _wmk.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSP)); _wmk.ImageAlign = ContentAlignment.MiddleCenter; _wmk.ImageViewMode = ImageViewMode.Zoom; break;
                    case TypeWatermarkImage.CoverBack: _wmk.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSCB)); _wmk.ImageAlign = ContentAlignment.MiddleCenter; _wmk.ImageViewMode = ImageViewMode.Zoom; break;
                }
                // Every call in this class passes an empty string, so only the image shows on the
                // pages.
                _wmk.Text = text;
                _wmk.TextDirection = DirectionMode.ForwardDiagonal;
                _wmk.ForeColor = Color.Red;
                _wmk.Font = new System.Drawing.Font("Verdana", 36, FontStyle.Regular);
                _wmk.TextTransparency = 50;
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            // Returned even after a logged exception, so the caller may receive a partly
            // configured watermark.
            return _wmk;
        }
        #endregion

        #region EVENTI DA GESTIRE in STAMPE, COVER, SUBREPORT

        /// <summary>
        /// Sets page backgrounds by position: the first page gets the front-cover image, the middle
        /// pages the page image and the last page the back-cover image. With one page, only the
        /// first-page branch runs. When FKIdReportTypeModel is odd, a two-character _showCover can
        /// replace a cover with the page image: a first character of 0 replaces the front cover and
        /// a second character of 0 replaces the back cover. For example, "01" replaces only the
        /// front cover.
        /// </summary>
        private void XtraReport_Template1_AfterPrint(object sender, EventArgs e)
        {
            try
            {
                for(int i=0; i<=(Pages.Count-1); i++)
                {
                    DevExpress.XtraPrinting.Page currPage = (DevExpress.XtraPrinting.Page)Pages[i];
                    if (i == 0) //cover frontale
                    {
                        // Assigned before the parity check, so the first page still gets the
                        // front-cover image when _tr is null or FKIdReportTypeModel is even.
                        currPage.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.CoverFront));
                        if (_tr != null)
                        {
                            if (_tr.FKIdReportTypeModel % 2 == 0)
                            {
                                //forzo da documentazione coverFront e CoverBack pari
                            }
                            else
                            {
                                // For odd models, the front cover is set again and then replaced
                                // by the page image only when _showCover is "00" or "01". An empty
                                // value or one shorter than two characters keeps the cover.
                                currPage.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.CoverFront));

                                if (!(XML_TO_DATASET._showCover.Equals("") || XML_TO_DATASET._showCover.Length< 2)) //filtro a runtime
                                {
                                    if (XML_TO_DATASET._showCover.Equals("00") || XML_TO_DATASET._showCover.Equals("01")) //filtro a runtime
                                    {
                                        currPage.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.Page));
                                    }
                                }
                            }
                        }
                    }
                    else if (i >= 1 && i <= (Pages.Count-2)) //sfondo base pagine centrali
                    {
                        // Covers pages 1 to Count - 2. With two pages there are no middle pages.
                        currPage.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.Page));
                    }
                    else if(i == (Pages.Count - 1)) //cover finale
                    {
                        if (_tr != null)
                        {
                            if (_tr.FKIdReportTypeModel % 2 == 0) //pari ... forzo da documentazione la cover back
                            {
                                // For even models, the back-cover image is applied whatever
                                // _showCover holds.
                                currPage.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.CoverBack));
                            }
                            else
                            {
                                // For odd models, the back cover is set first and then replaced by
                                // the page image only when _showCover is "00" or "10".
                                currPage.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.CoverBack));

                                if (!(XML_TO_DATASET._showCover.Equals("") || XML_TO_DATASET._showCover.Length< 2)) //filtro a runtime
                                {
                                    if (XML_TO_DATASET._showCover.Equals("00") || XML_TO_DATASET._showCover.Equals("10")) //filtro a runtime
                                    {
                                        currPage.AssignWatermark(ApplyWatermark("", TypeWatermarkImage.Page));
                                    }
                                }
                            }
                        }
                    }
                }

                // Closes the wait form once generation finishes, before the preview appears.
                // STAMPA and ESPORTA_IN_PDF call ChiudiAttesa again later.
                Utility.Utility.GetAttesaFRM().ChiudiAttesa();

            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }




        /// <summary>
        /// Shows this header subreport only when _tr.StampaTestoIn is set. A null _tr throws, and
        /// the error is logged with the visibility left as it was.
        /// </summary>
        private void xrSubreport_TESTO_INIZIALE_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_TESTO_INIZIALE.Visible = _tr.StampaTestoIn;
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Shows this header subreport only when _tr.StampaCompany is set.
        /// </summary>
        private void xrSubreport_COMPANY_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_COMPANY.Visible = _tr.StampaCompany;
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs on every GroupHeader1 print, which is once per distinct ProgStampa and CodSerie
        /// pair. It builds a new SR_Serie_RC, binds it to _dsr and filters it with the CodSerie of
        /// DetailReport's current row. The cast assumes the current row is a DataRowView.
        /// </summary>
        private void xrSubreport_SERIE_RC_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_SERIE_RC.ReportSource = new SR_Serie_RC(_tr);
                ((SR_Serie_RC)this.xrSubreport_SERIE_RC.ReportSource).DataSource = _dsr;
                ((SR_Serie_RC)this.xrSubreport_SERIE_RC.ReportSource).parameter_CodSerie.Value = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();

                // Reads the same CodSerie again to use as the key for loading the series settings.
                string serieSelected = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();

                if (_tr != null)
                {
                    // A new TemplateReportSerie is loaded for each handler. Each group header
                    // therefore loads the same series six times, once for each of its subreports.
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serieSelected, serieSelected, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);
                    if (trs != null)
                    {
                        ((SR_Serie_RC)this.xrSubreport_SERIE_RC.ReportSource).TEMPLETE_REPORT_SERIE = trs;
                        // Hides this subreport for series whose StampaRC flag is not set.
                        this.xrSubreport_SERIE_RC.Visible = trs.StampaRC;
                    }
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same per-group rebuild as the RC handler, but for SR_Serie_ST.
        /// </summary>
        private void xrSubreport_SERIE_ST_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_SERIE_ST.ReportSource = new SR_Serie_ST(_tr);
                ((SR_Serie_ST)this.xrSubreport_SERIE_ST.ReportSource).DataSource = _dsr;
                ((SR_Serie_ST)this.xrSubreport_SERIE_ST.ReportSource).parameter_CodSerie.Value = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();

                string serieSelected = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serieSelected, serieSelected, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);
                    if (trs != null)
                    {
                        ((SR_Serie_ST)this.xrSubreport_SERIE_ST.ReportSource).TEMPLETE_REPORT_SERIE = trs;
                        // Visible only when StampaST is set and the series has a non-empty
                        // ImmagineST or a non-empty TestRtfST. For example, StampaST true with no
                        // image but some RTF shows the subreport. StampaST false hides it in every
                        // case.
                        this.xrSubreport_SERIE_ST.Visible = (trs.StampaST && (!((trs.ImmagineST == null) || (trs.ImmagineST.Length == 0)) || (trs.TestRtfST != null && trs.TestRtfST.Length > 0)));
                    }
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same per-group rebuild, but for SR_Serie_CT, with visibility taken only from StampaCT.
        /// </summary>
        private void xrSubreport_SERIE_CT_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_SERIE_CT.ReportSource = new SR_Serie_CT(_tr);
                ((SR_Serie_CT)this.xrSubreport_SERIE_CT.ReportSource).DataSource = _dsr;
                ((SR_Serie_CT)this.xrSubreport_SERIE_CT.ReportSource).parameter_CodSerie.Value = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();

                string serieSelected = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serieSelected, serieSelected, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);
                    if (trs != null)
                    {
                        ((SR_Serie_CT)this.xrSubreport_SERIE_CT.ReportSource).TEMPLETE_REPORT_SERIE = trs;
                        this.xrSubreport_SERIE_CT.Visible = trs.StampaCT;
                    }
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Builds SR_Serie_AP in its ImageAP1 mode for the current series. The three AP handlers
        /// differ only in the image slot and the flag they check.
        /// </summary>
        private void xrSubreport_SERIE_AP1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_SERIE_AP1.ReportSource = new SR_Serie_AP(_tr, SR_Serie_AP.TypeImage.ImageAP1);
                ((SR_Serie_AP)this.xrSubreport_SERIE_AP1.ReportSource).DataSource = _dsr;
                ((SR_Serie_AP)this.xrSubreport_SERIE_AP1.ReportSource).parameter_CodSerie.Value = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();

                string serieSelected = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serieSelected, serieSelected, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);
                    if (trs != null)
                    {
                        ((SR_Serie_AP)this.xrSubreport_SERIE_AP1.ReportSource).TEMPLETE_REPORT_SERIE = trs;
                        // Hidden when StampaAP1 is off or ImmagineAP1 is null or has zero length,
                        // so no empty image block is printed.
                        this.xrSubreport_SERIE_AP1.Visible = (trs.StampaAP1 && !(trs.ImmagineAP1 == null || trs.ImmagineAP1.Length == 0));
                    }
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same as the AP1 handler, using ImageAP2, StampaAP2 and ImmagineAP2.
        /// </summary>
        private void xrSubreport_SERIE_AP2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_SERIE_AP2.ReportSource = new SR_Serie_AP(_tr, SR_Serie_AP.TypeImage.ImageAP2);
                ((SR_Serie_AP)this.xrSubreport_SERIE_AP2.ReportSource).DataSource = _dsr;
                ((SR_Serie_AP)this.xrSubreport_SERIE_AP2.ReportSource).parameter_CodSerie.Value = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();

                string serieSelected = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serieSelected, serieSelected, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);
                    if (trs != null)
                    {
                        ((SR_Serie_AP)this.xrSubreport_SERIE_AP2.ReportSource).TEMPLETE_REPORT_SERIE = trs;
                        this.xrSubreport_SERIE_AP2.Visible = (trs.StampaAP2 && !(trs.ImmagineAP2 == null || trs.ImmagineAP2.Length == 0));
                    }
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same as the AP1 handler, using ImageAP3, StampaAP3 and ImmagineAP3.
        /// </summary>
        private void xrSubreport_SERIE_AP3_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_SERIE_AP3.ReportSource = new SR_Serie_AP(_tr, SR_Serie_AP.TypeImage.ImageAP3);
                ((SR_Serie_AP)this.xrSubreport_SERIE_AP3.ReportSource).DataSource = _dsr;
                ((SR_Serie_AP)this.xrSubreport_SERIE_AP3.ReportSource).parameter_CodSerie.Value = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();

                string serieSelected = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie trs = new TemplateReportSerie();
                    trs.loadSerie(serieSelected, serieSelected, _tr.FKIdReportTypeModel, _tr.FKIdReportStyleModel, _tr.IdLanguageModel);
                    if (trs != null)
                    {
                        ((SR_Serie_AP)this.xrSubreport_SERIE_AP3.ReportSource).TEMPLETE_REPORT_SERIE = trs;
                        this.xrSubreport_SERIE_AP3.Visible = (trs.StampaAP3 && !(trs.ImmagineAP3 == null || trs.ImmagineAP3.Length == 0));
                    }
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Binds _dsr to the source that setAllSubReports created. If that method did not run
        /// first, the cast fails and the error is logged.
        /// </summary>
        private void xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                ((SR_RiepilogoEconomicoMivemex)this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX.ReportSource).DataSource = _dsr;
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Lives in Detail1, so it runs once per Serie row rather than once per group. Each run
        /// creates a new SR_DettaglioVoci filtered by that row's CodSerie.
        /// </summary>
        private void xrSubreport_DETTAGLIO_VOCI_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_DETTAGLIO_VOCI.ReportSource = new SR_DettaglioVoci(_tr);
                ((SR_DettaglioVoci)this.xrSubreport_DETTAGLIO_VOCI.ReportSource).DataSource = _dsr;
                ((SR_DettaglioVoci)this.xrSubreport_DETTAGLIO_VOCI.ReportSource).parameter_CodSerie.Value = ((DataRowView)DetailReport.GetCurrentRow()).Row["CodSerie"].ToString();
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Shows this footer subreport only when _tr.StampaTestoFi is set.
        /// </summary>
        private void xrSubreport_TESTO_FINALE_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_TESTO_FINALE.Visible = _tr.StampaTestoFi;
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Shows this footer subreport only when _tr.StampaCondizioniGeneraliDiVendita is set.
        /// </summary>
        private void xrSubreport_CONDIZIONI_GENERALI_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_CONDIZIONI_GENERALI.Visible = _tr.StampaCondizioniGeneraliDiVendita;
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
        }


        #endregion


        /// <summary>
        /// Builds the text "ID_DATA text, date, separator, order or proposal text, IdPrev" from the
        /// current Preventivi values. The order text is ID_ConfermaOrdine when Ordine is "1" and
        /// ID_PropostaN otherwise. The separator is a line break when HeaderPageLabelMultilineSP is
        /// set and " - " when it is not.
        /// </summary>
        public static string getTextTopHeaderPage(TemplateReport tr)
        {
            string labelTxt = "";
            try
            {
                string dataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime dt = DateTime.MinValue;
                // A DataPrev value that fails to parse leaves dt at MinValue, so the raw string is
                // kept. A parsed value is reformatted as a short date in the current culture.
                DateTime.TryParse(dataPrev, out dt);
                if (dt != DateTime.MinValue)
                {
                    dataPrev = dt.ToShortDateString();
                }
                if (tr.HeaderPageLabelMultilineSP)
                {
                    labelTxt = LanguageTranslate.LanguageMessage("ID_DATA") + " " + dataPrev + "\r\n" + (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                }
                else
                {
                    labelTxt = LanguageTranslate.LanguageMessage("ID_DATA") + " " + dataPrev + " - " + (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            return labelTxt;
        }

        /// <summary>
        /// Builds the same label as the one-argument overload.
        /// </summary>
        public static string getTextTopHeaderPage(TemplateReport tr, string serie)
        {
            string labelTxt = "";
            try
            {
                string dataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime dt = DateTime.MinValue;
                DateTime.TryParse(dataPrev, out dt);
                if (dt != DateTime.MinValue)
                {
                    dataPrev = dt.ToShortDateString();
                }
                if (tr.HeaderPageLabelMultilineSP)
                {
                    labelTxt = LanguageTranslate.LanguageMessage("ID_DATA") + " " + dataPrev + "\r\n" + (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                }
                else
                {
                    labelTxt = LanguageTranslate.LanguageMessage("ID_DATA") + " " + dataPrev + " - " + (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            return labelTxt;
        }

        /// <summary>
        /// Builds the same base label and then appends the caption chosen by dsl, joined with a
        /// line break or " - " depending on HeaderPageLabelMultilineSP. A case with an empty
        /// caption still leaves the trailing separator.
        /// </summary>
        public static string getTextTopHeaderPage(TemplateReport tr, DESC_STATIC_LABEL dsl)
        {
            string labelTxt = "";
            try
            {
                string dataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime dt = DateTime.MinValue;
                DateTime.TryParse(dataPrev, out dt);
                if (dt != DateTime.MinValue)
                {
                    dataPrev = dt.ToShortDateString();
                }
                switch (dsl)
                {
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI: break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE: labelTxt = LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE"); break;
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE: labelTxt = LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE"); break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA: labelTxt = LanguageTranslate.LanguageMessage("ID_TotaleOfferta"); break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI: break;
                }
                if (tr.HeaderPageLabelMultilineSP)
                {
                    labelTxt = LanguageTranslate.LanguageMessage("ID_DATA") + " " + dataPrev + "\r\n" + (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + labelTxt;
                }
                else
                {
                    labelTxt = LanguageTranslate.LanguageMessage("ID_DATA") + " " + dataPrev + " - " + (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + " - " + labelTxt;
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            return labelTxt;
        }

        /// <summary>
        /// Like the overload above, except that the caption always follows a line break, even when
        /// HeaderPageLabelMultilineSP is off.
        /// </summary>
        public static string getTextTopHeaderPage(TemplateReport tr, string serie, DESC_STATIC_LABEL dsl)
        {
            string labelTxt = "";
            try
            {
                string dataPrev = XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime dt = DateTime.MinValue;
                DateTime.TryParse(dataPrev, out dt);
                if (dt != DateTime.MinValue)
                {
                    dataPrev = dt.ToShortDateString();
                }

                switch (dsl)
                {
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI: break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE: labelTxt = LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE"); break;
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE: labelTxt = LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE"); break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA: labelTxt = LanguageTranslate.LanguageMessage("ID_TotaleOfferta"); break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI: break;
                }
                if (tr.HeaderPageLabelMultilineSP)
                {
                    labelTxt = LanguageTranslate.LanguageMessage("ID_DATA") + " " + dataPrev + "\r\n" + (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + labelTxt;
                }
                else
                {
                    labelTxt = LanguageTranslate.LanguageMessage("ID_DATA") + " " + dataPrev + " - " + (XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + labelTxt;
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            return labelTxt;
        }

        /// <summary>
        /// Returns only the translated caption chosen by dsl, with no date or document number.
        /// Cases with no caption return an empty string.
        /// </summary>
        public static string getTextTopSeriePage(TemplateReport tr, string serie, DESC_STATIC_LABEL dsl)
        {
            string labelTxt = "";
            try
            {
                switch (dsl)
                {
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI: break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE: labelTxt = LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE"); break;
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE: labelTxt = LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE"); break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA: labelTxt = LanguageTranslate.LanguageMessage("ID_TotaleOfferta"); break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI: break;
                }
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            return labelTxt;
        }

        /// <summary>
        /// Converts millimetres to whole pixels at 96 dpi. Math.Round rounds halves to the nearest
        /// even number. For example, 297 mm is 1122.52 px, which becomes 1123. A result that does
        /// not fit in an int fails TryParse and returns 0.
        /// </summary>
        public int MmToPx(double mm)
        {
            int ret = 0;
            try
            {
                mm = mm * PixelUnitFactor.millimetri;
                int.TryParse(Math.Round(mm).ToString(), out ret);
            }
            catch (Exception msg)
            {
                FPDLogError.writeLogMessage(msg.Message, msg.StackTrace, LogMsgType.ERROR);
            }
            return ret;

        }
        #endregion
    }
}
