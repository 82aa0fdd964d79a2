/*
 * Builds a DevExpress report section that prints a series cover page, with a logo, header text,
 * company RTF and two optional images. Layout comes from a TemplateReport given to the constructor
 * and from an optional TemplateReportSerie set through the TEMPLETE_REPORT_SERIE property before
 * printing. On BeforePrint the header band is sized, then setPageHeader, setPageFooter and
 * setAllFont run in that order, and the series images are loaded. Page numbers are filled in
 * later, per page, by the FooterPageNumber PrintOnPage handler, which picks a numbering scheme
 * from the calling software recorded in the template. Every step logs its exceptions and swallows
 * them, so a failure leaves that step's controls with their designer values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using DevExpress.XtraRichEdit;
using FPOffer.DATA_EXCHANGE;

namespace FPOffer.Stampa
{
    /// <summary>
    /// Report whose only visible content sits in ReportHeader; the Detail and margin bands carry no
    /// controls.
    /// </summary>
    public class SR_Serie_RC : XtraReport
    {
        /// <summary>
        /// Main template; most of the layout is skipped when it is null.
        /// </summary>
        private TemplateReport _tr = null;
        /// <summary>
        /// Series template; stays null unless the property is set, and then the header band
        /// collapses to zero height.
        /// </summary>
        private TemplateReportSerie _trs = null;

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private FPOffer.DATA_EXCHANGE.DataSet_Report dataSet_Report1;
        public DevExpress.XtraReports.Parameters.Parameter parameter_CodSerie;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_ImmagineSupRC;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_ImmagineInfRC;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The template is stored after InitializeComponent, so designer values exist first and are
        /// overwritten only at BeforePrint.
        /// </summary>
        public SR_Serie_RC( TemplateReport tr)
        {
            InitializeComponent();
            _tr = tr;
        }

        public TemplateReportSerie TEMPLETE_REPORT_SERIE
        {
            get { return _trs; }
            set { _trs = value; }
        }

        /// <summary>
        /// Runs before the report prints; any exception stops the remaining steps, e.g. a failing
        /// upper image also leaves the lower image unset.
        /// </summary>
        private void SR_Serie_RC_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (_tr != null)
                {
                    if (_trs != null && _trs.StampaRC)
                    {
                        // When the series asks for this page, the header gets a fixed height and
                        // forces a page break after itself, so it fills its own page.
                        this.ReportHeader.HeightF = 2750F;
                        this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
                    }
                    else
                    {
                        // Otherwise the header takes no space and adds no break, so nothing from
                        // it prints.
                        this.ReportHeader.HeightF = 0F;
                        this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.None;
                    }
                    setPageHeader();
                    setPageFooter();
                    setAllFont();
                }
                // Images are applied even when _tr is null; a null array keeps the designer image.
                if ( _trs != null)
                {
                    if ( _trs.ImmagineSupRC != null)
                    {
                        xrPictureBox_ImmagineSupRC.Image = Utility.Utility.getImageFromByteArray(_trs.ImmagineSupRC);
                        xrPictureBox_ImmagineSupRC.BringToFront();
                    }
                    if (_trs.ImmagineInfRC != null)
                    {
                        xrPictureBox_ImmagineInfRC.Image = Utility.Utility.getImageFromByteArray(_trs.ImmagineInfRC);
                        xrPictureBox_ImmagineInfRC.BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Positions the logo and header label from the template; the header font set here is later
        /// replaced by setAllFont.
        /// </summary>
        private void setPageHeader()
        {
            try
            {
                if (_tr != null)
                {
                    System.Drawing.Size size = new Size();
                    Point point = new Point();
                    //copertina

                    //imposto logo
                    Logo.Image = Utility.Utility.getImageFromByteArray(_tr.LogoSP);
                    Logo.BringToFront();
                    // Template sizes are scaled by 10 into report units, e.g. LogoWidthSP 25 gives
                    // 250.
                    size.Width = Convert.ToInt32((ConnectDB.NZ(_tr.LogoWidthSP * 10, "0")).ToString());
                    size.Height = Convert.ToInt32((ConnectDB.NZ(_tr.LogoHeightSP * 10, "0")).ToString());
                    Logo.Size = size;

                    point.X = Convert.ToInt32((ConnectDB.NZ(_tr.LogoLocationXSP*10, "0")).ToString());
                    point.Y = Convert.ToInt32((ConnectDB.NZ(_tr.LogoLocationYSP * 10 , "0")).ToString());

                    // Positions are then shifted by the template's margin offsets, e.g. X 30
                    // becomes 300 - OFFSET_MARGIN_X.
                    point.X = point.X - TemplateReport.OFFSET_MARGIN_X;
                    point.Y = point.Y - TemplateReport.OFFSET_MARGIN_Y;

                    Logo.LocationF = point;
                    // A zero width or height from the template hides the logo instead of drawing
                    // an empty box.
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                    {
                        Logo.Visible = false;
                    }
                    else
                    {
                        Logo.Visible = true;
                    }

                    System.Drawing.Font f_header = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, "0").ToString()));
                    // The stored colour is a single ARGB integer.
                    System.Drawing.Color fc_header = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP, "0").ToString()));
                    System.Drawing.Point lc_header = new System.Drawing.Point(int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, "0").ToString()), int.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, "0").ToString()));

                    HeaderPageLabel.Font = f_header;
                    HeaderPageLabel.ForeColor = fc_header;
                    // The template location is applied as left and top padding, not as the
                    // control's location.
                    HeaderPageLabel.Padding = new PaddingInfo(lc_header.X, 0, lc_header.Y, 0);
                    // The header text depends on the series code parameter, with an empty string
                    // passed when it has no value.
                    HeaderPageLabel.Text = XtraReport_Template1.getTextTopHeaderPage(_tr, ConnectDB.NZ(parameter_CodSerie.Value, "").ToString(), XtraReport_Template1.DESC_STATIC_LABEL.RENDERING_COMMERCIALI);
                    this.HeaderPageLabel.Multiline = true;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Sets the page-number style and loads the company RTF.
        /// </summary>
        private void setPageFooter()
        {
            try
            {
                System.Drawing.Font f_foter = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, "0").ToString()));
                System.Drawing.Color fc_foter = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP, "0").ToString()));

                FooterPageNumber.Font = f_foter;
                FooterPageNumber.ForeColor = fc_foter;
                // Placeholder only; PrintOnPage writes the real text on each page.
                FooterPageNumber.Text = "0";

                System.Drawing.Font f_foterC = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, "0").ToString()));
                System.Drawing.Color fc_foterC = System.Drawing.Color.FromArgb(int.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, "0").ToString()));

                if (_tr != null)
                {
                    // Without template RTF the rich text keeps the RTF loaded from resources.
                    if (_tr.DatiDittaRTF != null)
                    {
                        xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                        xrRichText_DatiDitta.BringToFront();
                    }
                }

            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Writes the page number for each page, chosen by the calling software; if IdSwCaller
        /// names no enum member, Enum.Parse throws, the error is logged and the text is left as it
        /// was.
        /// </summary>
        private void FooterPageNumber_PrintOnPage(object sender, PrintOnPageEventArgs e)
        {
            try
            {
                switch ((FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE)Enum.Parse(typeof(FPOffer.Utility.Utility.SOFTWARE_CHIAMANTE),
                    _tr.IdSwCaller.ToString()))
                {
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_PRO:
                        // A hidden cover counts every page, 1-based: index 0 of 5 prints "1 / 5".
                        if (_tr.nascondiCover)
                        {
                            int pagina = e.PageIndex + 1;
                            FooterPageNumber.Text = pagina + " / " + e.PageCount.ToString();
                        }
                        else
                            FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();

                        break;
                    case Utility.Utility.SOFTWARE_CHIAMANTE.MIVEMEX:
                    case Utility.Utility.SOFTWARE_CHIAMANTE.FP_DEALER_NET:
                        if (_tr != null)
                        {
                            // Odd report type models use the shared getPageNumber helper; even
                            // ones use plain 1-based numbering.
                            if (_tr.FKIdReportTypeModel % 2 != 0)
                            {
                                FooterPageNumber.Text = FPOffer.Utility.Utility.getPageNumber(e.PageIndex, e.PageCount);
                            }
                            else
                            {
                                int pagina = e.PageIndex + 1;
                                FooterPageNumber.Text = pagina + " / " + e.PageCount.ToString();
                            }
                        }

                        break;

                    default:
                        // Any other caller uses the same numbering as FP_PRO with the cover shown.
                        FooterPageNumber.Text = e.PageIndex.ToString() + " / " + (e.PageCount - 2).ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Runs last, so the header is always 12 pt regular whatever size the template gave; the
        /// footer keeps its template size but loses any style.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                HeaderPageLabel.Font = new System.Drawing.Font(_tr.FontModel,
                    12, FontStyle.Regular);
                FooterPageNumber.Font = new Font(_tr.FontModel,
                    FooterPageNumber.Font.Size, FontStyle.Regular);                                    
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: bounds, fonts and the default RTF come from the resource file, and this
        /// is where the BeforePrint and PrintOnPage handlers are attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_Serie_RC));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.dataSet_Report1 = new FPOffer.DATA_EXCHANGE.DataSet_Report();
            this.parameter_CodSerie = new DevExpress.XtraReports.Parameters.Parameter();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.xrPictureBox_ImmagineInfRC = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrPictureBox_ImmagineSupRC = new DevExpress.XtraReports.UI.XRPictureBox();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // TopMargin
            // 
            resources.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // BottomMargin
            // 
            resources.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // dataSet_Report1
            // 
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // parameter_CodSerie
            // 
            resources.ApplyResources(this.parameter_CodSerie, "parameter_CodSerie");
            this.parameter_CodSerie.Name = "parameter_CodSerie";
            this.parameter_CodSerie.Visible = false;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_DatiDitta,
            this.xrPictureBox_ImmagineInfRC,
            this.xrPictureBox_ImmagineSupRC,
            this.Logo,
            this.HeaderPageLabel,
            this.FooterPageNumber});
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrRichText_DatiDitta
            // 
            this.xrRichText_DatiDitta.CanGrow = false;
            resources.ApplyResources(this.xrRichText_DatiDitta, "xrRichText_DatiDitta");
            this.xrRichText_DatiDitta.Name = "xrRichText_DatiDitta";
            this.xrRichText_DatiDitta.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 30, 0, 254F);
            this.xrRichText_DatiDitta.SerializableRtfString = resources.GetString("xrRichText_DatiDitta.SerializableRtfString");
            this.xrRichText_DatiDitta.StylePriority.UseFont = false;
            this.xrRichText_DatiDitta.StylePriority.UsePadding = false;
            // 
            // xrPictureBox_ImmagineInfRC
            // 
            resources.ApplyResources(this.xrPictureBox_ImmagineInfRC, "xrPictureBox_ImmagineInfRC");
            this.xrPictureBox_ImmagineInfRC.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_ImmagineInfRC.Name = "xrPictureBox_ImmagineInfRC";
            this.xrPictureBox_ImmagineInfRC.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_ImmagineInfRC.StylePriority.UseBackColor = false;
            this.xrPictureBox_ImmagineInfRC.StylePriority.UseBorders = false;
            // 
            // xrPictureBox_ImmagineSupRC
            // 
            resources.ApplyResources(this.xrPictureBox_ImmagineSupRC, "xrPictureBox_ImmagineSupRC");
            this.xrPictureBox_ImmagineSupRC.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_ImmagineSupRC.Name = "xrPictureBox_ImmagineSupRC";
            this.xrPictureBox_ImmagineSupRC.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_ImmagineSupRC.StylePriority.UseBackColor = false;
            this.xrPictureBox_ImmagineSupRC.StylePriority.UseBorders = false;
            // 
            // Logo
            // 
            this.Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.Logo, "Logo");
            this.Logo.Name = "Logo";
            this.Logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Logo.StylePriority.UseBorders = false;
            // 
            // HeaderPageLabel
            // 
            resources.ApplyResources(this.HeaderPageLabel, "HeaderPageLabel");
            this.HeaderPageLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.HeaderPageLabel.Name = "HeaderPageLabel";
            this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(400, 5, 0, 0, 254F);
            this.HeaderPageLabel.StylePriority.UseBackColor = false;
            this.HeaderPageLabel.StylePriority.UseBorders = false;
            this.HeaderPageLabel.StylePriority.UsePadding = false;
            // 
            // FooterPageNumber
            // 
            this.FooterPageNumber.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.FooterPageNumber.StylePriority.UseBorders = false;
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            this.FooterPageNumber.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.FooterPageNumber_PrintOnPage);
            // 
            // SR_Serie_RC
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader});
            resources.ApplyResources(this, "$this");
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter_CodSerie});
            this.Version = "15.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_Serie_RC_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
