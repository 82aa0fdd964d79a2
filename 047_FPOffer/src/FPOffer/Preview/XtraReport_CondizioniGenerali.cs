/*
 * Builds and shows a preview of a general-conditions page: a header with a logo and a
 * date/proposal label, a detail band holding the conditions as RTF, and a footer with company RTF
 * and a page number. The constructor stores a CondizioniGenerali and a TemplateReport. preview()
 * lays out the header and footer from _cg.TEMPLETE_REPORT and copies in the RTF texts. It then
 * sets the band heights and applies the watermark and fonts from _tr. Finally it builds the
 * document and shows it modally in RibbonForm_Preview, logging rather than throwing on failures.
 */
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.Form;
using static FPOffer.Log;
using FPOffer.Translator;
using FPOffer.UserContol;
using FPOffer.Utility;
using System;
using System.Drawing;

namespace FPOffer.Preview
{
    public class XtraReport_CondizioniGenerali : DevExpress.XtraReports.UI.XtraReport
    {

        #region VARIABLE
        private CondizioniGenerali _cg = null;
        private TemplateReport     _tr = null; 
        
        #endregion

        #region DESIGNER VARIABLE
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_CondizioniGenerali;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// InitializeComponent must run first because it creates the controls used later; if it
        /// throws, the exception is logged, cg and tr are never stored, and both fields stay null.
        /// </summary>
        public XtraReport_CondizioniGenerali(CondizioniGenerali cg, TemplateReport tr)
        {
            try
            {
                InitializeComponent();

                _cg = cg;
                _tr = tr;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// preview prepara e apre la preview
        /// </summary>
        public void preview()
        {
            try
            {
                // The form is created even when _cg is null, so a preview with only band heights,
                // watermark and fonts can still open.
                RibbonForm_Preview preview = new RibbonForm_Preview();
                if (_cg != null)
                {
                    Logo.Image = Utility.Utility.getImageFromByteArray(_cg.TEMPLETE_REPORT.LogoSP);
                    // Width and height are scaled by ten, and a null value becomes 0 through NZ.
                    // The text from ToString must be a whole number for Convert.ToInt32; otherwise
                    // the exception goes to the catch below and no preview is shown.
                    var size = new Size()
                    {
                        Width = Convert.ToInt32((ConnectDB.NZ(_cg.TEMPLETE_REPORT.LogoWidthSP * 10D, 0)).ToString()),
                        Height = Convert.ToInt32((ConnectDB.NZ(_cg.TEMPLETE_REPORT.LogoHeightSP * 10D, 0)).ToString())
                    };
                    Logo.Size = size;
                    var point = new Point()
                    {
                        X = Convert.ToInt32(ConnectDB.NZ(_cg.TEMPLETE_REPORT.LogoLocationXSP, 0).ToString()),
                        Y = Convert.ToInt32(ConnectDB.NZ(_cg.TEMPLETE_REPORT.LogoLocationYSP, 0).ToString())
                    };
                    // Each coordinate has the offset divided by ten taken off, then is scaled by
                    // ten like the size. For example, a stored X of 30 with an offset of 100 gives
                    // (30 - 10) * 10 = 200.
                    point.X -= (TemplateReport.OFFSET_MARGIN_X / 10);
                    point.X *= 10;
                    point.Y -= (TemplateReport.OFFSET_MARGIN_Y / 10);
                    point.Y *= 10;
                    Logo.LocationF = point;
                    // A zero width or height, as produced by a missing template value, hides the
                    // logo.
                    if (Logo.SizeF.Width == 0 || Logo.SizeF.Height == 0)
                    {
                        Logo.Visible = false;
                    }
                    else
                    {
                        Logo.Visible = true;
                    }

                    Font xrHeaderPageLabelFont = new System.Drawing.Font(_cg.TEMPLETE_REPORT.FontModel, float.Parse(ConnectDB.NZ(_cg.TEMPLETE_REPORT.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // FromArgb reads the stored integer as packed ARGB, so the NZ default of 0
                    // gives fully transparent black.
                    Color xrHeaderPageLabelForeColor = Color.FromArgb(int.Parse(ConnectDB.NZ(_cg.TEMPLETE_REPORT.HeaderPageLabelForeColorSP, 0).ToString()));
                    Point xrHeaderPageLabelLocation = new Point(int.Parse(ConnectDB.NZ(_cg.TEMPLETE_REPORT.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectDB.NZ(_cg.TEMPLETE_REPORT.HeaderPageLabelLocationYSP, 0).ToString()));

                    HeaderPageLabel.Font = xrHeaderPageLabelFont;
                    HeaderPageLabel.ForeColor = xrHeaderPageLabelForeColor;
                    // The stored label location is applied as left and top padding inside the
                    // label, not as the control's position.
                    HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(xrHeaderPageLabelLocation.X, 0, xrHeaderPageLabelLocation.Y, 0);
                    if (_cg.TEMPLETE_REPORT.HeaderPageLabelMultilineSP)
                    {
                        // The date is today's and the proposal number is fixed sample text; the
                        // multiline variant puts a line break before the proposal part.
                        this.HeaderPageLabel.Text = LanguageTranslate.LanguageMessage("ID_Data") + " " + System.DateTime.Today.ToShortDateString() + "\r\n" + " - " + LanguageTranslate.LanguageMessage("ID_PropostaN") + " " + "0123456789";
                        this.HeaderPageLabel.Multiline = true;
                    }
                    else
                    {
                        this.HeaderPageLabel.Text = LanguageTranslate.LanguageMessage("ID_Data") + " " + System.DateTime.Today.ToShortDateString() + " - " + LanguageTranslate.LanguageMessage("ID_PropostaN") + " " + "0123456789";
                    }
                    Font xrFooterPageNumberFont = new System.Drawing.Font(_cg.TEMPLETE_REPORT.FontModel, float.Parse(ConnectDB.NZ(_cg.TEMPLETE_REPORT.FooterPageNumberFontSizeSP, 0).ToString()));
                    Color xrFooterPageNumberForeColor = Color.FromArgb(int.Parse(ConnectDB.NZ(_cg.TEMPLETE_REPORT.FooterPageNumberForeColorSP, 0).ToString()));

                    FooterPageNumber.Font = xrFooterPageNumberFont;
                    FooterPageNumber.ForeColor = xrFooterPageNumberForeColor;
                    // Fixed sample page number shown in the preview.
                    FooterPageNumber.Text = "888";

                    Font xrFooterPageCompanyFont = new System.Drawing.Font(_cg.TEMPLETE_REPORT.FooterPageCompanyFontSP, float.Parse(ConnectDB.NZ(_cg.TEMPLETE_REPORT.FooterPageCompanyFontSizeSP, 0).ToString()));
                    Color xrFooterPageCompanyForeColor = Color.FromArgb(int.Parse(ConnectDB.NZ(_cg.TEMPLETE_REPORT.FooterPageCompanyForeColorSP, 0).ToString()));




                    if (_tr != null)
                    {
                        // The company RTF is copied into the footer only when both _tr and its RTF
                        // exist; otherwise the designer RTF stays.
                        if (_tr.DatiDittaRTF != null)
                        {
                            this.xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                            this.xrRichText_DatiDitta.BringToFront();
                        }
                    }

                    if (_cg.RTF_CONDIZIONI_GENERALI != null)
                    {
                        this.xrRichText_CondizioniGenerali.Rtf = _cg.RTF_CONDIZIONI_GENERALI;
                        this.xrRichText_CondizioniGenerali.BringToFront();
                   }

                }
                // Band heights are set in report units after the content is filled, whether or not
                // _cg was given.
                PageHeader.HeightF = 300;

                Detail.HeightF = 2400;

                PageFooter.HeightF = 200;


                // setAllFont runs after the label fonts above and replaces the header label font
                // with 12 pt in _tr.FontModel, so the stored header font size does not reach the
                // output. The footer number keeps its size but takes the same font family.
                setWATERMARK();
                setAllFont();
                // CreateDocument builds the pages before the form receives the report. ShowDialog
                // blocks until the preview is closed, and the window is owned by _cg.Parent when
                // _cg is present.
                this.CreateDocument();
                preview.reportToPrint(this);
                preview.ShowDialog(_cg != null ? _cg.Parent : null);
                preview.Dispose();
                preview.Close();
                preview=null;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }


            // Runs after both a successful preview and a logged failure, so the waiting form is
            // closed either way.
            Utility.Utility.GetAttesaFRM().ChiudiAttesa();


        }

        /// <summary>
        /// setWATERMARK - prepara il background adattandolo pixel a pixel con la
        /// carta di stampa
        /// </summary>
        private void setWATERMARK() {
            try
            {
                this.Watermark.ShowBehind = true;
                // The background image from _tr is resized to an A4 page of 210 × 297 mm, which
                // MmToPx turns into 794 × 1123 pixels. It is then zoomed, centred and drawn behind
                // the content with empty watermark text.
                this.Watermark.Image = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSP));
                this.Watermark.ImageAlign = ContentAlignment.MiddleCenter;
                this.Watermark.ImageViewMode = DevExpress.XtraPrinting.Drawing.ImageViewMode.Zoom;
                this.Watermark.Text = "";
                this.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                this.Watermark.ForeColor = System.Drawing.Color.Red;
                this.Watermark.Font = new System.Drawing.Font("Verdana", 36F, System.Drawing.FontStyle.Regular);
                this.Watermark.TextTransparency = 50;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        private void xrRichText_CondizioniGenerali_AfterPrint(object sender, EventArgs e)
        {
            // Raised after the conditions text has printed; it raises the header height from 300
            // to 340 and closes the waiting form here as well.
            PageHeader.HeightF = 340;


            Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// mathematical formula for the conversion of millimetres
        /// to pixels on the display
        /// </summary>
        public int MmToPx(double mm)
        {
            // Multiplies by the pixels-per-millimetre factor and rounds; for example, 210 mm gives
            // 793.70, rounded to 794. If parsing fails, ret stays 0.
            int ret = 0;
            try
            {
                mm *= PixelUnitFactor.millimetri;
                int.TryParse(Math.Round(mm).ToString(), out ret);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return ret;
        }
        /// <summary>
        /// struct PixelUnitFactor : unità di misura => pixel , millimetri
        /// </summary>
        struct PixelUnitFactor
        {
            public const double pixel = 1;
            /// <summary>
            /// Equals 96 / 25.4, the number of pixels in one millimetre at 96 pixels per inch.
            /// </summary>
            public const double millimetri = 3.779527559055;
        }


        /// <summary>
        /// setAllFont gestisce il font delle label dell'header e del footer
        /// </summary>
        private void setAllFont()
        {
            try
            {
                // Both labels are forced to Regular style, dropping any bold or italic they had.
                this.HeaderPageLabel.Font = new System.Drawing.Font(_tr.FontModel, 12F, System.Drawing.FontStyle.Regular);
                this.FooterPageNumber.Font = new System.Drawing.Font(_tr.FontModel, this.FooterPageNumber.Font.Size, System.Drawing.FontStyle.Regular);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        #endregion

        #region DESIGNER
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_CondizioniGenerali));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrRichText_CondizioniGenerali = new DevExpress.XtraReports.UI.XRRichText();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_CondizioniGenerali)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_CondizioniGenerali});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrRichText_CondizioniGenerali
            // 
            resources.ApplyResources(this.xrRichText_CondizioniGenerali, "xrRichText_CondizioniGenerali");
            this.xrRichText_CondizioniGenerali.Name = "xrRichText_CondizioniGenerali";
            this.xrRichText_CondizioniGenerali.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrRichText_CondizioniGenerali.SerializableRtfString = resources.GetString("xrRichText_CondizioniGenerali.SerializableRtfString");
            this.xrRichText_CondizioniGenerali.StylePriority.UseFont = false;
            this.xrRichText_CondizioniGenerali.StylePriority.UsePadding = false;
            this.xrRichText_CondizioniGenerali.AfterPrint += new System.EventHandler(this.xrRichText_CondizioniGenerali_AfterPrint);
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
            // PageHeader
            // 
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Logo,
            this.HeaderPageLabel});
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.StylePriority.UseBackColor = false;
            // 
            // Logo
            // 
            resources.ApplyResources(this.Logo, "Logo");
            this.Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Logo.Name = "Logo";
            this.Logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Logo.StylePriority.UseBackColor = false;
            this.Logo.StylePriority.UseBorders = false;
            // 
            // HeaderPageLabel
            // 
            resources.ApplyResources(this.HeaderPageLabel, "HeaderPageLabel");
            this.HeaderPageLabel.Name = "HeaderPageLabel";
            this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(400, 5, 0, 0, 254F);
            this.HeaderPageLabel.StylePriority.UseBackColor = false;
            this.HeaderPageLabel.StylePriority.UsePadding = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_DatiDitta,
            this.FooterPageNumber});
            resources.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Name = "PageFooter";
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
            // FooterPageNumber
            // 
            this.FooterPageNumber.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.FooterPageNumber.StylePriority.UseBorders = false;
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            // 
            // XtraReport_CondizioniGenerali
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter});
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_CondizioniGenerali)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

    }
}
