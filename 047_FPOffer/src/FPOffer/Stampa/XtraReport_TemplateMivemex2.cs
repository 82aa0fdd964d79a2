/*
 * Builds an offer printout from the shared report dataset and either shows it in a modal preview
 * or writes it to a PDF file. STAMPA and ESPORTA_IN_PDF follow the same order: load the
 * TemplateReport settings, fill the dataset if needed, bind it, refresh texts and footer data,
 * attach the subreports, render with CreateDocument, then pad with blank pages when _tr.Fascicola
 * is set. During rendering, the BeforePrint handlers give each subreport the shared _tr and _dsr
 * and the current series code, and AfterPrint puts the page background on every page. The static
 * header helpers build the date and offer-number caption from the current Preventivi row.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraPrinting;

using FPOffer.Properties;

namespace FPOffer.Stampa
{
    public partial class XtraReport_TemplateMivemex2 : DevExpress.XtraReports.UI.XtraReport
    {

        /// <summary>
        /// The dataset the report is bound to, taken from DATA_EXCHANGE.XML_TO_DATASET; BeforePrint
        /// handlers pass this same instance to the subreports they create.
        /// </summary>
        private DATA_EXCHANGE.DataSet_Report _dsr;

        /// <summary>
        /// Created along with the report but holds no settings until loadConfigurazione runs in
        /// STAMPA or ESPORTA_IN_PDF; every subreport receives this instance, so it must be loaded
        /// before CreateDocument.
        /// </summary>
        private TemplateReport _tr = new TemplateReport();

        /// <summary>
        /// The three ids are stored by the constructor and passed on to loadConfigurazione and to
        /// the preview form.
        /// </summary>
        private int _idReportType = 0;
        private int _idLanguageModel = 0;
        private int _idSwCaller = 0;

        /// <summary>
        /// Currency value passed to loadConfigurazione on each print or export.
        /// </summary>
        private string _valuta = "euro";

        public XtraReport_TemplateMivemex2(int idReportType, int idLanguageModel, int idSwCaller)
        {
            // Builds the bands and subreport controls declared in the designer part; the ids set
            // below are not used until STAMPA or ESPORTA_IN_PDF runs.
            InitializeComponent();

            _idReportType = idReportType;
            _idLanguageModel = idLanguageModel;
            _idSwCaller = idSwCaller;
        }

        /// <summary>
        /// Renders the report and shows it in RibbonForm_Preview as a modal dialog, so the call
        /// returns only after the preview is closed.
        /// </summary>
        public void STAMPA()
        {
            // The wait form is shown before any work starts and closed after the try/catch, so an
            // exception is logged and the wait form still closes.
            Utility.Utility.GetAttesaFRM().MostraAttesa();
            try
            {
                // Must come first: setAllSubReports and the BeforePrint handlers read the flags,
                // texts and images this call loads into _tr.
                _tr.loadConfigurazione(_idReportType, _idLanguageModel, _idSwCaller, _valuta, "", true);

                FPOffer.Form.RibbonForm_Preview _RibbonForm_Preview = new Form.RibbonForm_Preview();

                // The shared dataset is read from XML only when it is empty, so a dataset that is
                // already filled is reused as is.
                if (DATA_EXCHANGE.XML_TO_DATASET.isEmpty_DataSet_Report())
                {
                    DATA_EXCHANGE.XML_TO_DATASET.readXmlAndFillDataSet();
                }

                this._dsr = DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report;

                if (_dsr != null)
                {
                    if (_dsr.ConfigReport.Rows.Count == 0)
                    {
                    }

                    this.DataSource = this._dsr;

                    if (_tr != null)
                    {
                        // The offer id comes from the first Preventivi row, which is also the row
                        // the report binds to through DataMember "Preventivi"; NZ gives "" in
                        // place of a null value.
                        String IdPrev = ConnectionUtility.ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString();

                        _tr.upDateTestiRTF(IdPrev, this._idLanguageModel);

                        _tr.upDateFooterPageDatiDitta(this._dsr);

                        // Subreport sources must be set before CreateDocument, because the
                        // BeforePrint handlers cast ReportSource to these types while rendering.
                        setAllSubReports();

                        // Renders the pages now so that setWhitePage can work on the finished
                        // Pages collection.
                        this.CreateDocument();
                        if (_tr.Fascicola)
                        {
                            setWhitePage();
                        }
                    }

                }

                // These values come from the first rows of ConfigReport and Preventivi and are
                // used by the preview form alongside the report.
                _RibbonForm_Preview._DescReport = ConnectionUtility.ConnectDB.NZ(_dsr.ConfigReport.Rows[0]["DecrReport"], "").ToString();
                _RibbonForm_Preview._CodiceDoc = ConnectionUtility.ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString();
                // Parses the numeric language id as a LINGUA_FPPRO value and casts it back to int,
                // passing it on as text.
                _RibbonForm_Preview._IdLanguageModel = ((int)(Utility.Utility.LINGUA_FPPRO)Enum.Parse(typeof(Utility.Utility.LINGUA_FPPRO), _idLanguageModel.ToString())).ToString();
                _RibbonForm_Preview._IdSwCaller = this._idSwCaller.ToString();

                // The preview receives this already rendered report, so it shows the pages built
                // above, blank pages included.
                _RibbonForm_Preview.reportToPrint(this);
                _RibbonForm_Preview.ShowDialog();
            }
            catch (Exception ee)
            {

                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Follows the same steps as STAMPA but writes the rendered pages to pathToExport as PDF
        /// and opens no preview.
        /// </summary>
        public void ESPORTA_IN_PDF(String pathToExport)
        {
            Utility.Utility.GetAttesaFRM().MostraAttesa();
            try
            {
                _tr.loadConfigurazione(_idReportType, _idLanguageModel, _idSwCaller, _valuta, "", true);

                if (DATA_EXCHANGE.XML_TO_DATASET.isEmpty_DataSet_Report())
                {
                    DATA_EXCHANGE.XML_TO_DATASET.readXmlAndFillDataSet();
                }

                this._dsr = DATA_EXCHANGE.XML_TO_DATASET._DataSet_Report;

                if (_dsr != null)
                {
                    if (_dsr.ConfigReport.Rows.Count == 0)
                    {
                    }

                    this.DataSource = this._dsr;

                    if (_tr != null)
                    {
                        String IdPrev = ConnectionUtility.ConnectDB.NZ(_dsr.Preventivi.Rows[0]["IdPrev"], "").ToString();

                        _tr.upDateTestiRTF(IdPrev, this._idLanguageModel);

                        _tr.upDateFooterPageDatiDitta(this._dsr);

                        setAllSubReports();

                        // The document is rendered before setWhitePage and the export, so the PDF
                        // has the inserted blank pages.
                        this.CreateDocument();

                        if (_tr.Fascicola)
                        {
                            setWhitePage();
                        }

                        // Only the folder of pathToExport is checked; if it does not exist, no
                        // file is written and the user sees the path with an error message.
                        if (Directory.Exists(Path.GetDirectoryName(pathToExport)))
                        {
                            this.ExportToPdf(pathToExport);
                        }
                        else
                        {
                            Utility.Utility.msg(pathToExport + "\r\nnon è un percorso valido", Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ee)
            {

                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }

            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Adds blank pages so that the finished document always has an even page count. With 4
        /// pages, a blank page goes in at index 1, giving 5, and a second one at index 5 - 1 = 4,
        /// giving 6, so the last page stays last. With 3 pages, only the blank page at index 1 is
        /// added, giving 4.
        /// </summary>
        private void setWhitePage()
        {
            try
            {
                // An empty document is left unchanged.
                if (this.Pages.Count > 0)
                {
                    if (this.Pages.Count % 2 == 0)
                    {
                        // Each blank page comes from a newly rendered SR_WhitePage; only its first
                        // page is taken.
                        SR_WhitePage subReport = new SR_WhitePage();

                        subReport.CreateDocument();

                        this.Pages.Insert(1, subReport.Pages[0]);

                        SR_WhitePage subReport2 = new SR_WhitePage();

                        subReport2.CreateDocument();

                        // Pages.Count here already includes the page inserted above, so this puts
                        // the blank page just before the last page.
                        this.Pages.Insert(this.Pages.Count - 1, subReport2.Pages[0]);
                    }
                    else
                    {
                        SR_WhitePage subReport = new SR_WhitePage();
                        subReport.CreateDocument();
                        // With a single page, index 1 is the end of the list, so the blank page
                        // becomes the second and last page.
                        this.Pages.Insert(1, subReport.Pages[0]);
                    }
                }
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Gives the three fixed subreports their sources once per print, each sharing _tr; the
        /// series and item subreports are instead built per row in their BeforePrint handlers.
        /// </summary>
        private void setAllSubReports()
        {
            try
            {
                this.xrSubreport_TESTO_INIZIALE.ReportSource = new SR_TestoInizialeJallenix(this._tr);
                this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX.ReportSource = new SR_RiepilogoEconomicoMivemex(this._tr);
                this.xrSubreport_TESTO_FINALE.ReportSource = new SR_TestoFinale(this._tr);
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        #region VARIE
        /// <summary>
        /// Returns a watermark whose image is picked by twi from the background bytes in _tr and
        /// scaled to MmToPx(210) by MmToPx(297), that is 794 by 1123 pixels. The text settings are
        /// always applied, but the only caller passes "", so only the image shows. If loading the
        /// image throws, the error is logged and the watermark is returned with only the settings
        /// made before the failure.
        /// </summary>
        private DevExpress.XtraPrinting.Drawing.Watermark ApplyWatermark(string text, TypeWatermarkImage twi)
        {

            DevExpress.XtraPrinting.Drawing.Watermark watermark = new DevExpress.XtraPrinting.Drawing.Watermark();
            try
            {
                // Specify the watermark's text, font settings and other appearance-related properties.
                watermark.ShowBehind = true;
                switch (twi)
                {
                    case TypeWatermarkImage.CoverFront:
                        watermark.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(this._tr.BackgroundImageSCF));
                        watermark.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        watermark.ImageViewMode = ImageViewMode.Zoom;
                        break;
                    case TypeWatermarkImage.Page:
                        watermark.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(this._tr.BackgroundImageSP));
                        watermark.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        watermark.ImageViewMode = ImageViewMode.Zoom;
                        break;
                    case TypeWatermarkImage.CoverBack:
                        watermark.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(this._tr.BackgroundImageSCB));
                        watermark.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        watermark.ImageViewMode = ImageViewMode.Zoom;
                        break;
                }
                watermark.Text = text;
                watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                watermark.ForeColor = System.Drawing.Color.Red;
                watermark.Font = new Font("Verdana", 36);
                watermark.TextTransparency = 50;
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            return watermark;
        }

        /// <summary>
        /// Runs after printing: it gives every page in Pages its own Page background watermark and
        /// closes the wait form.
        /// </summary>
        private void XtraReport_Template1_AfterPrint(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i <= this.Pages.Count - 1; i++)
                {
                    DevExpress.XtraPrinting.Page pagina = this.Pages[i];
                    pagina.AssignWatermark(this.ApplyWatermark("", TypeWatermarkImage.Page));
                }

                FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region SUB_REPORT_COMPANY

        /// <summary>
        /// Shows or hides the opening text subreport according to the StampaTestoIn flag loaded
        /// into _tr.
        /// </summary>
        private void xrSubreport_TESTO_INIZIALE_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_TESTO_INIZIALE.Visible = _tr.StampaTestoIn;
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        private void xrSubreport_COMPANY_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        #endregion

        #region SUB_REPORT_SERIE

        private void xrSubreport_SERIE_RC_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        /// <summary>
        /// Runs for each group of Serie rows; GroupHeader1 groups by ProgStampa and then CodSerie,
        /// both ascending. A new SR_Serie_ST is made for each group, bound to the shared dataset
        /// and filtered by the CodSerie of the current row.
        /// </summary>
        private void xrSubreport_SERIE_ST_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_SERIE_ST.ReportSource = new SR_Serie_ST(this._tr);

                ((SR_Serie_ST)(sender as XRSubreport).ReportSource).DataSource = _dsr;

                ((SR_Serie_ST)(sender as XRSubreport).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)(this.DetailReport.GetCurrentRow())).Row["CodSerie"].ToString();

                // GetCurrentRow returns the row of the DetailReport band, which is bound to the
                // Serie table, so this is the series of the group now printing.
                String codSerie = ((System.Data.DataRowView)(this.DetailReport.GetCurrentRow())).Row["CodSerie"].ToString();
                if (_tr != null)
                {
                    TemplateReportSerie templateReport_Serie = new TemplateReportSerie();
                    // The series code is passed for both of the first two arguments; the model and
                    // language ids come from the loaded _tr.
                    templateReport_Serie.loadSerie(codSerie, codSerie, this._tr.FKIdReportTypeModel, this._tr.FKIdReportStyleModel, this._tr.IdLanguageModel);
                    if (templateReport_Serie != null)
                    {
                        ((SR_Serie_ST)(sender as XRSubreport).ReportSource).TEMPLETE_REPORT_SERIE = templateReport_Serie;
                        // The subreport is hidden unless the series has StampaST set and a
                        // non-empty ImmagineST, so a series with no image takes no space in the
                        // group header.
                        this.xrSubreport_SERIE_ST.Visible = templateReport_Serie.StampaST && templateReport_Serie.ImmagineST != null && templateReport_Serie.ImmagineST.Length > 0;
                    }
                }
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        private void xrSubreport_SERIE_CT_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void xrSubreport_SERIE_AP1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private void xrSubreport_SERIE_AP2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        #endregion

        #region SUB_REPORT_RIEPLOGO_ECONOMICO

        /// <summary>
        /// The source was already made by setAllSubReports; here it only gets the shared dataset,
        /// just before the report footer prints.
        /// </summary>
        private void xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                ((SR_RiepilogoEconomicoMivemex)(sender as XRSubreport).ReportSource).DataSource = this._dsr;
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs for each Serie detail row: a new SR_DettaglioVoci is made each time, bound to the
        /// shared dataset and filtered by that row's CodSerie.
        /// </summary>
        private void xrSubreport_DETTAGLIO_VOCI_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                // Replacing ReportSource on every row keeps each row's parameter value from
                // carrying over to the next row.
                this.xrSubreport_DETTAGLIO_VOCI.ReportSource = new SR_DettaglioVoci(this._tr);

                ((SR_DettaglioVoci)(sender as XRSubreport).ReportSource).DataSource = _dsr;

                ((SR_DettaglioVoci)(sender as XRSubreport).ReportSource).parameter_CodSerie.Value = ((System.Data.DataRowView)(this.DetailReport.GetCurrentRow())).Row["CodSerie"].ToString();

            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }

        }

        #endregion

        #region SUB_REPORT_CONDIZIONI_GENERALI_VENDITA

        /// <summary>
        /// Shows or hides the closing text subreport according to the StampaTestoFi flag loaded
        /// into _tr.
        /// </summary>
        private void xrSubreport_TESTO_FINALE_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            try
            {
                this.xrSubreport_TESTO_FINALE.Visible = _tr.StampaTestoFi;
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        private void xrSubreport_CONDIZIONI_GENERALI_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }

        #endregion

        #region ENUM
        /// <summary>
        /// Picks which background image from _tr ApplyWatermark uses: BackgroundImageSCF,
        /// BackgroundImageSP or BackgroundImageSCB.
        /// </summary>
        public enum TypeWatermarkImage { CoverFront, Page, CoverBack }

        /// <summary>
        /// Selects the translated caption that the header helpers add;
        /// CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI and RENDERING_COMMERCIALI map to an empty
        /// caption.
        /// </summary>
        public enum DESC_STATIC_LABEL
        {
            CARATTERISTICHE_TECNICHE,
            SPECIFICHE_TECNICHE,
            TOTALE_OFFERTA,
            CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI,
            RENDERING_COMMERCIALI
        }

        #endregion

        #region HEADER_PAGE
        /// <summary>
        /// Builds "date, then order confirmation or proposal caption, then offer id" from the
        /// current Preventivi row, split by a line break when HeaderPageLabelMultilineSP is set and
        /// by " - " otherwise. On an exception it logs and returns "".
        /// </summary>
        public static String getTextTopHeaderPage(TemplateReport tr)
        {
            String TopSecondPageHeader = "";
            try
            {
                String data = DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime dataTime = DateTime.MinValue;
                // If DataPrev does not parse, dataTime stays MinValue and the raw DataPrev text is
                // used unchanged; otherwise it becomes a short date in the current culture.
                DateTime.TryParse(data, out dataTime);
                if (dataTime != DateTime.MinValue)
                {
                    data = dataTime.ToShortDateString();
                }

                if (tr.HeaderPageLabelMultilineSP == true)
                {
                    // An Ordine value of exactly "1" selects ID_ConfermaOrdine; any other value,
                    // including "", selects ID_PropostaN.
                    TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + data + "\r\n" + (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                }
                else
                {
                    TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + data + " - " + (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                }

            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            return TopSecondPageHeader;
        }

        /// <summary>
        /// Gives the same text as the one-argument overload; the serie argument does not change the
        /// result.
        /// </summary>
        public static String getTextTopHeaderPage(TemplateReport tr, String serie)
        {
            String TopSecondPageHeader = "";
            try
            {
                String data = DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime dataTime = DateTime.MinValue;
                DateTime.TryParse(data, out dataTime);
                if (dataTime != DateTime.MinValue)
                {
                    data = dataTime.ToShortDateString();
                }

                if (tr.HeaderPageLabelMultilineSP == true)
                {
                    TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + data + "\r\n" + (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                }
                else
                {
                    TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + data + " - " + (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev");
                }
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            return TopSecondPageHeader;
        }

        /// <summary>
        /// Like the one-argument overload, but adds the caption chosen by dsl at the end, after a
        /// line break or " - ". For the two values with no caption, the text ends with that
        /// separator.
        /// </summary>
        public static String getTextTopHeaderPage(TemplateReport tr, DESC_STATIC_LABEL dsl)
        {
            String TopSecondPageHeader = "";
            try
            {
                String data = DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime dataTime = DateTime.MinValue;
                DateTime.TryParse(data, out dataTime);
                if (dataTime != DateTime.MinValue)
                {
                    data = dataTime.ToShortDateString();
                }

                // The caption is stored in TopSecondPageHeader first and then appended to the
                // header built below, which reuses the same variable.
                switch (dsl)
                {
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_TotaleOfferta");
                        break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI:
                        break;
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI:
                        break;
                }

                if (tr.HeaderPageLabelMultilineSP == true)
                {
                    TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + data + "\r\n" + (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + TopSecondPageHeader;
                }
                else
                {
                    TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + data + " - " + (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + " - " + TopSecondPageHeader;
                }
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            return TopSecondPageHeader;
        }

        /// <summary>
        /// Like the three-argument overload with the label, but the caption always goes on its own
        /// line, even when the header is single-line.
        /// </summary>
        public static String getTextTopHeaderPage(TemplateReport tr, String serie, DESC_STATIC_LABEL dsl)
        {
            String TopSecondPageHeader = "";
            try
            {
                String data = DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("DataPrev");
                DateTime dataTime = DateTime.MinValue;
                DateTime.TryParse(data, out dataTime);
                if (dataTime != DateTime.MinValue)
                {
                    data = dataTime.ToShortDateString();
                }

                switch (dsl)
                {
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_TotaleOfferta");
                        break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI:
                        break;
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI:
                        break;
                }

                if (tr.HeaderPageLabelMultilineSP == true)
                {
                    TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + data + "\r\n" + (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + TopSecondPageHeader;
                }
                else
                {
                    // Unlike the overload without serie, the caption is joined with a line break
                    // here, not " - ".
                    TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_DATA") + " " + data + " - " + (DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("Ordine").Equals("1") ? Translator.LanguageTranslate.LanguageMessage("ID_ConfermaOrdine") : Translator.LanguageTranslate.LanguageMessage("ID_PropostaN")) + " " + DATA_EXCHANGE.XML_TO_DATASET.getCurrentValueFromTablePreventivi("IdPrev") + "\r\n" + TopSecondPageHeader;
                }
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            return TopSecondPageHeader;
        }

        /// <summary>
        /// Returns only the translated caption for dsl, with no date or offer number; the two
        /// values with no caption give "".
        /// </summary>
        public static String getTextTopSeriePage(TemplateReport tr, String serie, DESC_STATIC_LABEL dsl)
        {
            String TopSecondPageHeader = "";
            try
            {
                switch (dsl)
                {
                    case DESC_STATIC_LABEL.CARATTERISTICHE_TECNICHE:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_CARATTERISTICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.SPECIFICHE_TECNICHE:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_SPECIFICHE_TECNICHE");
                        break;
                    case DESC_STATIC_LABEL.TOTALE_OFFERTA:
                        TopSecondPageHeader = Translator.LanguageTranslate.LanguageMessage("ID_TotaleOfferta");
                        break;
                    case DESC_STATIC_LABEL.CONDIZIONI_GENERALI_DI_VENDITA_PER_CONTRATTI:
                        break;
                    case DESC_STATIC_LABEL.RENDERING_COMMERCIALI:
                        break;
                }
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            return TopSecondPageHeader;
        }
        #endregion

        #region UNITA_MISURA

        /// <summary>
        /// Pixels per unit: 1 for pixels and about 3.78 for millimetres, used by MmToPx.
        /// </summary>
        private struct PixelUnitFactor {
            public const double pixel = 1;
            public const double millimetri = 3.779527559055;
        }

        /// <summary>
        /// Converts millimetres to whole pixels by scaling and rounding. For example, 210 mm gives
        /// 793.70, which rounds to 794, and 297 mm gives 1122.52, which rounds to 1123. Math.Round
        /// sends exact halves to the even neighbour, so 2.5 gives 2.
        /// </summary>
        public int MmToPx(double mm)
        {
            int mmConvert = 0;
            try
            {
                mm = mm * PixelUnitFactor.millimetri;
                // Goes through a string and int.TryParse, so a value too large for int gives 0 and
                // no exception.
                int.TryParse(Math.Round(mm).ToString(), out mmConvert);
            }
            catch (Exception ee)
            {
                FPOffer.FPDLogError.writeLogMessage(ee.Message, ee.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
            return mmConvert;
        }
        #endregion

    }
}
