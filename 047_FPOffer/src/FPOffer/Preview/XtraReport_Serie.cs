/*
 * Builds a print preview of a series quotation on a DevExpress report and shows it in a modal
 * preview form. The constructor only stores the series, its sheet flags and the company template.
 * preview() styles the logo, header label and footer from _s.TEMPLETE_REPORT and _tr, fixes the
 * band heights, resets fonts, sets the background watermark and then generates the document.
 * During generation each of the six subreport BeforePrint handlers reads one print flag of _trs
 * and either attaches a fresh sheet report or hides and collapses its subreport, all of them
 * writing the shared Detail.PageBreak. Every method logs and swallows its own exceptions, and the
 * wait form is closed after preview and again after printing.
 */
namespace FPOffer.Preview
{
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.Drawing;
    using DevExpress.XtraReports.UI;
    using Form;
    using FPOffer;
    using FPOffer.ConnectionUtility;
    using FPOffer.Translator;
    using FPOffer.UserContol;
    using FPOffer.Utility;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// A series quotation preview made of a header with logo and date label, a detail band with six
    /// optional sheet subreports, and a footer with page number and company RTF.
    /// </summary>
    public class XtraReport_Serie : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// The series being previewed; preview reads its TEMPLETE_REPORT and Parent, and the CT
        /// sheet handler passes its template on.
        /// </summary>
        private Serie _s;
        /// <summary>
        /// Company template: supplies the footer RTF in preview and the font family applied by
        /// setAllFont.
        /// </summary>
        private TemplateReport _tr;
        /// <summary>
        /// Carries the six Stampa flags read by both the subreport handlers and the sheet count in
        /// preview, and is passed to each sheet report.
        /// </summary>
        private TemplateReportSerie _trs;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        /// <summary>
        /// The six subreports start empty; each gets its sheet report only inside its own
        /// BeforePrint handler.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport2;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport3;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport4;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport5;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport6;
        private IContainer components = null;

        /// <summary>
        /// If InitializeComponent throws, the error is only logged and the fields below stay unset.
        /// </summary>
        public XtraReport_Serie(Serie s, TemplateReportSerie trs, TemplateReport tr)
        {
            try
            {
                // Runs before the fields are stored, so the controls exist before anything else
                // touches them; no rendering happens until preview is called.
                this.InitializeComponent();
                this._s = s;
                this._trs = trs;
                this._tr = tr;
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Standard dispose pattern: the designer container is released only on an explicit
        /// dispose, then the base report frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public int MmToPx(double mm)
        {
            // Stays 0 unless the parse succeeds, so a logged exception also yields 0.
            int result = 0;
            try
            {
                // 3.7795275590551 px per mm is 96 dpi / 25.4 mm per inch. For example, 210 mm
                // gives 794 px and 297 mm gives 1123 px.
                mm *= 3.7795275590550001;
                // Values that do not fit in an int fail to parse, and the method returns 0.
                int.TryParse(Math.Round(mm).ToString(), out result);
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
            return result;
        }

        /// <summary>
        /// Order matters: template styling, band heights, setAllFont, watermark, CreateDocument,
        /// sheet count, then the dialog; later steps overwrite or depend on earlier ones.
        /// </summary>
        public void preview()
        {
            try
            {
                // Created first but shown only after the document has been generated and the sheet
                // count is known.
                RibbonForm_Preview form = new RibbonForm_Preview();
                // With no series the logo, header, footer and RTF keep the values loaded from
                // resources and the designer.
                if (this._s != null)
                {
                    Size size = new Size();
                    Point logoLocation = new Point();
                    // The logo bytes come from the series template; the image is set before its
                    // size and position so visibility can then be decided from the size alone.
                    this.Logo.Image = Utility.getImageFromByteArray(this._s.TEMPLETE_REPORT.LogoSP);
                    // Template sizes are scaled by 10 into report units, the same 254-dpi units
                    // the paddings in InitializeComponent use. A null value becomes 0, which hides
                    // the logo below.
                    size.Width = Convert.ToInt32(ConnectDB.NZ(this._s.TEMPLETE_REPORT.LogoWidthSP * 10d, 0).ToString());
                    size.Height = Convert.ToInt32(ConnectDB.NZ(this._s.TEMPLETE_REPORT.LogoHeightSP * 10d, 0).ToString());
                    this.Logo.Size = size;
                    // Raw template coordinates, still in template units; the offset and scaling
                    // follow.
                    logoLocation.X = Convert.ToInt32(ConnectDB.NZ(this._s.TEMPLETE_REPORT.LogoLocationXSP, 0).ToString());
                    logoLocation.Y = Convert.ToInt32(ConnectDB.NZ(this._s.TEMPLETE_REPORT.LogoLocationYSP, 0).ToString());
                    // The margin offset is subtracted in template units before scaling by 10.
                    // Integer division drops its last digit: with location 30 and offset 155, X =
                    // (30 - 15) * 10 = 150.
                    logoLocation.X -= TemplateReport.OFFSET_MARGIN_X / 10;
                    logoLocation.X *= 10;
                    logoLocation.Y -= TemplateReport.OFFSET_MARGIN_Y / 10;
                    logoLocation.Y *= 10;
                    this.Logo.LocationF = logoLocation;
                    // A zero width or height, including a missing one, hides the logo instead of
                    // drawing an empty frame.
                    if ((this.Logo.SizeF.Width == 0f) || (this.Logo.SizeF.Height == 0f))
                    {
                        this.Logo.Visible = false;
                    }
                    else
                    {
                        this.Logo.Visible = true;
                    }
                    // A missing size becomes 0, and Font rejects sizes of 0 or less. Such a
                    // template goes to the catch block, and no preview is shown.
                    Font font = new Font(this._s.TEMPLETE_REPORT.FontModel, float.Parse(ConnectDB.NZ(this._s.TEMPLETE_REPORT.HeaderPageLabelFontSizeSP, 0).ToString()));
                    // The stored integer is a packed ARGB value. A missing one becomes 0, which is
                    // fully transparent.
                    Color color = Color.FromArgb(int.Parse(ConnectDB.NZ(this._s.TEMPLETE_REPORT.HeaderPageLabelForeColorSP, 0).ToString()));
                    // Read as whole numbers and used below as padding rather than as a position.
                    Point labelLocation = new Point(int.Parse(ConnectDB.NZ(this._s.TEMPLETE_REPORT.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectDB.NZ(this._s.TEMPLETE_REPORT.HeaderPageLabelLocationYSP, 0).ToString()));
                    this.HeaderPageLabel.Font = font;
                    this.HeaderPageLabel.ForeColor = color;
                    // The template X/Y are applied as left and top padding, not as a location.
                    // This replaces the designer padding of 400 on the left.
                    this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(labelLocation.X, 0, labelLocation.Y, 0);
                    // Only the separator differs between the two branches: a line break before the
                    // dash here, a plain space in the other, where Multiline keeps its designer
                    // value.
                    if (this._s.TEMPLETE_REPORT.HeaderPageLabelMultilineSP)
                    {
                        this.HeaderPageLabel.Text = LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + "\r\n - " + LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                        this.HeaderPageLabel.Multiline = true;
                    }
                    else
                    {
                        this.HeaderPageLabel.Text = LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + " - " + LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                    }
                    // Same pattern as the header label, using the footer's own size and colour
                    // fields with the shared FontModel family.
                    Font pageNumberFont = new Font(this._s.TEMPLETE_REPORT.FontModel, float.Parse(ConnectDB.NZ(this._s.TEMPLETE_REPORT.FooterPageNumberFontSizeSP, 0).ToString()));
                    Color pageNumberColor = Color.FromArgb(int.Parse(ConnectDB.NZ(this._s.TEMPLETE_REPORT.FooterPageNumberForeColorSP, 0).ToString()));
                    this.FooterPageNumber.Font = pageNumberFont;
                    this.FooterPageNumber.ForeColor = pageNumberColor;
                    this.FooterPageNumber.Text = "888";
                    Font companyFont = new Font(this._s.TEMPLETE_REPORT.FooterPageCompanyFontSP, float.Parse(ConnectDB.NZ(this._s.TEMPLETE_REPORT.FooterPageCompanyFontSizeSP, 0).ToString()));
                    Color companyColor = Color.FromArgb(int.Parse(ConnectDB.NZ(this._s.TEMPLETE_REPORT.FooterPageCompanyForeColorSP, 0).ToString()));
                    // Without a company template the footer RTF from resources stays as loaded.
                    if (this._tr != null)
                    {
                        // Without RTF on _tr, the footer keeps the RTF loaded from resources.
                        // BringToFront keeps it above FooterPageNumber where they overlap.
                        if (this._tr.DatiDittaRTF != null)
                        {
                            this.xrRichText_DatiDitta.Rtf = this._tr.DatiDittaRTF;
                            this.xrRichText_DatiDitta.BringToFront();
                        }
                    }
                }
                // Fixed heights in report units: 300 + 2400 + 200 = 2900.
                this.PageHeader.HeightF = 300f;
                this.Detail.HeightF = 2400f;
                this.PageFooter.HeightF = 200f;
                // Runs after the template fonts are applied, so the header label always ends at 12
                // pt whatever HeaderPageLabelFontSizeSP holds. The footer number keeps its size
                // but takes _tr.FontModel as its family.
                this.setAllFont();
                // Reads _s inside its own try, so a failure here only loses the background and the
                // preview still opens.
                this.setWATERMARK();
                // Generating the document raises the subreports' BeforePrint handlers, which
                // decide which optional sheets appear. The watermark and band heights must be set
                // before this.
                base.CreateDocument();
                // Counts the same six flags the subreport handlers test, from 0 to 6. The two must
                // stay in step or the preview form gets a wrong sheet count.
                int numOfSheets = 0;
                // Example: with only StampaRC and StampaCT set, the count is 2.
                if (this._trs.StampaRC)
                {
                    numOfSheets++;
                }
                if (this._trs.StampaST)
                {
                    numOfSheets++;
                }
                if (this._trs.StampaCT)
                {
                    numOfSheets++;
                }
                if (this._trs.StampaAP1)
                {
                    numOfSheets++;
                }
                if (this._trs.StampaAP2)
                {
                    numOfSheets++;
                }
                if (this._trs.StampaAP3)
                {
                    numOfSheets++;
                }
                // Passes the generated report and its sheet count to the form before it is shown.
                form.reportToPrint(this, numOfSheets, 1);
                // Modal, owned by the series' parent window; execution waits here until the user
                // closes the preview.
                form.ShowDialog(this._s.Parent);
                form.Dispose();
                form.Close();
                form = null;
            }
            catch (Exception exception)
            {
                // The exception is only logged, not rethrown, so the caller gets no sign that the
                // preview failed.
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
            // Runs after the try/catch, so the wait form is closed whether the preview succeeded
            // or failed.
            Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Normalises the header and footer number fonts to the company template's family in
        /// regular style.
        /// </summary>
        private void setAllFont()
        {
            // An exception on either line is logged; if it comes from the second, the header font
            // has already been changed.
            try
            {
                // FontStyle.Regular also drops any bold or italic the header font had.
                this.HeaderPageLabel.Font = new Font(this._tr.FontModel, 12f, FontStyle.Regular);
                this.FooterPageNumber.Font = new Font(this._tr.FontModel, this.FooterPageNumber.Font.Size, FontStyle.Regular);
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Sets the page background: the template's background image, drawn behind the report
        /// content.
        /// </summary>
        private void setWATERMARK()
        {
            try
            {
                // ShowBehind places the watermark under the band contents instead of over them.
                base.Watermark.ShowBehind = true;
                // The background is scaled to an A4 page size in pixels (794 x 1123) before being
                // drawn behind the content.
                base.Watermark.Image = Utility.resizeImage(this.MmToPx(210.0), this.MmToPx(297.0), Utility.getImageFromByteArray(this._s.TEMPLETE_REPORT.BackgroundImageSP));
                // Centred and zoomed, so the image keeps its aspect ratio while filling as much of
                // the page as it can.
                base.Watermark.ImageAlign = ContentAlignment.MiddleCenter;
                base.Watermark.ImageViewMode = ImageViewMode.Zoom;
                // With empty text only the image is drawn; the colour, font, direction and
                // transparency below affect watermark text only.
                base.Watermark.Text = "";
                base.Watermark.TextDirection = DirectionMode.Horizontal;
                base.Watermark.ForeColor = Color.Red;
                base.Watermark.Font = new Font("Verdana", 36f);
                base.Watermark.TextTransparency = 50;
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Also closes the wait form once printing ends.
        /// </summary>
        private void XtraReport_Serie_AfterPrint(object sender, EventArgs e)
        {
            Utility.GetAttesaFRM().ChiudiAttesa();
        }

        /// <summary>
        /// Raised during CreateDocument before the first sheet prints; a new XtraReport_RC is built
        /// from _trs on every run.
        /// </summary>
        private void xrSubreport1_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                // With no _trs the subreport keeps its designer state and the page break is left
                // unchanged.
                if (this._trs != null)
                {
                    if (this._trs.StampaRC)
                    {
                        this.xrSubreport1.ReportSource = new XtraReport_RC(this._trs);
                        this.xrSubreport1.Visible = true;
                        // All six handlers write the same Detail.PageBreak, so the last handler to
                        // run decides the break.
                        this.Detail.PageBreak = PageBreak.AfterBand;
                    }
                    else
                    {
                        this.xrSubreport1.Visible = false;
                        // Zero height lets the Detail band close up where this sheet would be,
                        // since this subreport can shrink.
                        this.xrSubreport1.HeightF = 0f;
                        this.Detail.PageBreak = PageBreak.None;
                    }
                }
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Handles the ST sheet like the RC one, and also sets the sheet's own Stampa_ST value.
        /// </summary>
        private void xrSubreport2_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (this._trs != null)
                {
                    if (this._trs.StampaST)
                    {
                        this.xrSubreport2.ReportSource = new XtraReport_ST(this._trs);
                        this.xrSubreport2.Visible = true;
                        ((XtraReport_ST) ((XRSubreport) sender).ReportSource).Stampa_ST.Value = true;
                        this.Detail.PageBreak = PageBreak.AfterBand;
                    }
                    else
                    {
                        this.xrSubreport2.Visible = false;
                        this.xrSubreport2.HeightF = 0f;
                        // Resets the flag only when a sheet report is already attached, so the
                        // cast has an object to work on.
                        if (((XRSubreport) sender).ReportSource != null)
                        {
                            ((XtraReport_ST) ((XRSubreport) sender).ReportSource).Stampa_ST.Value = false;
                        }
                        this.Detail.PageBreak = PageBreak.None;
                    }
                }
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Handles the CT sheet; besides _trs it needs the series template, and it sets the sheet's
        /// Stampa_CT value.
        /// </summary>
        private void xrSubreport3_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (this._trs != null)
                {
                    if (this._trs.StampaCT)
                    {
                        // The CT sheet also needs the series template, so _s must be set here.
                        this.xrSubreport3.ReportSource = new XtraReport_CT(this._trs, this._s.TEMPLETE_REPORT);
                        this.xrSubreport3.Visible = true;
                        ((XtraReport_CT) ((XRSubreport) sender).ReportSource).Stampa_CT.Value = true;
                        this.Detail.PageBreak = PageBreak.AfterBand;
                    }
                    else
                    {
                        this.xrSubreport3.Visible = false;
                        this.xrSubreport3.HeightF = 0f;
                        // Resets Stampa_CT only when a CT report is attached from an earlier run.
                        if (((XRSubreport) sender).ReportSource != null)
                        {
                            ((XtraReport_CT) ((XRSubreport) sender).ReportSource).Stampa_CT.Value = false;
                        }
                        this.Detail.PageBreak = PageBreak.None;
                    }
                }
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// First of three handlers sharing XtraReport_AP for the StampaAP1, StampaAP2 and StampaAP3
        /// sheets.
        /// </summary>
        private void xrSubreport4_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (this._trs != null)
                {
                    if (this._trs.StampaAP1)
                    {
                        // TypeImage picks which stored image the sheet shows: ImageAP1 here,
                        // ImageAP2 and ImageAP3 in the next two handlers.
                        this.xrSubreport4.ReportSource = new XtraReport_AP(this._trs, XtraReport_AP.TypeImage.ImageAP1);
                        this.xrSubreport4.Visible = true;
                        this.Detail.PageBreak = PageBreak.AfterBand;
                    }
                    else
                    {
                        this.xrSubreport4.Visible = false;
                        this.xrSubreport4.HeightF = 0f;
                        this.Detail.PageBreak = PageBreak.None;
                    }
                }
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same as the AP1 handler, driven by StampaAP2 and showing ImageAP2.
        /// </summary>
        private void xrSubreport5_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (this._trs != null)
                {
                    if (this._trs.StampaAP2)
                    {
                        this.xrSubreport5.ReportSource = new XtraReport_AP(this._trs, XtraReport_AP.TypeImage.ImageAP2);
                        this.xrSubreport5.Visible = true;
                        this.Detail.PageBreak = PageBreak.AfterBand;
                    }
                    else
                    {
                        this.xrSubreport5.Visible = false;
                        this.xrSubreport5.HeightF = 0f;
                        this.Detail.PageBreak = PageBreak.None;
                    }
                }
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Same as the AP1 handler, driven by StampaAP3 and showing ImageAP3.
        /// </summary>
        private void xrSubreport6_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (this._trs != null)
                {
                    if (this._trs.StampaAP3)
                    {
                        this.xrSubreport6.ReportSource = new XtraReport_AP(this._trs, XtraReport_AP.TypeImage.ImageAP3);
                        this.xrSubreport6.Visible = true;
                        this.Detail.PageBreak = PageBreak.AfterBand;
                    }
                    else
                    {
                        this.xrSubreport6.Visible = false;
                        this.xrSubreport6.HeightF = 0f;
                        this.Detail.PageBreak = PageBreak.None;
                    }
                }
            }
            catch (Exception exception)
            {
                FPDLogError.writeLogMessage(exception.Message, exception.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Builds the bands and controls, loads their sizes, positions and the default footer RTF
        /// from the class resources, and wires each subreport to its BeforePrint handler and the
        /// report to AfterPrint. BeginInit and EndInit bracket the setup so the rich text and the
        /// report apply their properties together. Paddings use 254 units per inch, one tenth of a
        /// millimetre, so the header label's left padding of 400 is 40 mm. The constructor must
        /// call this before any field is used.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(XtraReport_Serie));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubreport6 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport5 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport4 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport3 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport2 = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrSubreport1 = new DevExpress.XtraReports.UI.XRSubreport();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize) this.xrRichText_DatiDitta).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this).BeginInit();
            this.Detail.Controls.AddRange(new XRControl[] { this.xrSubreport6, this.xrSubreport5, this.xrSubreport4, this.xrSubreport3, this.xrSubreport2, this.xrSubreport1 });
            manager.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
            manager.ApplyResources(this.xrSubreport6, "xrSubreport6");
            this.xrSubreport6.Name = "xrSubreport6";
            this.xrSubreport6.BeforePrint += new PrintEventHandler(this.xrSubreport6_BeforePrint);
            manager.ApplyResources(this.xrSubreport5, "xrSubreport5");
            this.xrSubreport5.Name = "xrSubreport5";
            this.xrSubreport5.BeforePrint += new PrintEventHandler(this.xrSubreport5_BeforePrint);
            this.xrSubreport4.CanShrink = true;
            manager.ApplyResources(this.xrSubreport4, "xrSubreport4");
            this.xrSubreport4.Name = "xrSubreport4";
            this.xrSubreport4.BeforePrint += new PrintEventHandler(this.xrSubreport4_BeforePrint);
            this.xrSubreport3.CanShrink = true;
            manager.ApplyResources(this.xrSubreport3, "xrSubreport3");
            this.xrSubreport3.Name = "xrSubreport3";
            this.xrSubreport3.BeforePrint += new PrintEventHandler(this.xrSubreport3_BeforePrint);
            this.xrSubreport2.CanShrink = true;
            manager.ApplyResources(this.xrSubreport2, "xrSubreport2");
            this.xrSubreport2.Name = "xrSubreport2";
            this.xrSubreport2.BeforePrint += new PrintEventHandler(this.xrSubreport2_BeforePrint);
            this.xrSubreport1.CanShrink = true;
            manager.ApplyResources(this.xrSubreport1, "xrSubreport1");
            this.xrSubreport1.Name = "xrSubreport1";
            this.xrSubreport1.BeforePrint += new PrintEventHandler(this.xrSubreport1_BeforePrint);
            manager.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
            manager.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
            this.PageHeader.Controls.AddRange(new XRControl[] { this.HeaderPageLabel, this.Logo });
            manager.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Name = "PageHeader";
            manager.ApplyResources(this.HeaderPageLabel, "HeaderPageLabel");
            this.HeaderPageLabel.Name = "HeaderPageLabel";
            this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(400, 5, 0, 0, 254f);
            this.HeaderPageLabel.StylePriority.UseBackColor = false;
            this.HeaderPageLabel.StylePriority.UsePadding = false;
            this.Logo.Borders = BorderSide.None;
            manager.ApplyResources(this.Logo, "Logo");
            this.Logo.Name = "Logo";
            this.Logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Logo.StylePriority.UseBorders = false;
            this.PageFooter.Controls.AddRange(new XRControl[] { this.xrRichText_DatiDitta, this.FooterPageNumber });
            manager.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Name = "PageFooter";
            this.xrRichText_DatiDitta.CanGrow = false;
            manager.ApplyResources(this.xrRichText_DatiDitta, "xrRichText_DatiDitta");
            this.xrRichText_DatiDitta.Name = "xrRichText_DatiDitta";
            this.xrRichText_DatiDitta.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 30, 0, 254f);
            this.xrRichText_DatiDitta.SerializableRtfString = manager.GetString("xrRichText_DatiDitta.SerializableRtfString");
            this.xrRichText_DatiDitta.StylePriority.UseFont = false;
            this.xrRichText_DatiDitta.StylePriority.UsePadding = false;
            this.FooterPageNumber.Borders = BorderSide.None;
            manager.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
            this.FooterPageNumber.StylePriority.UseBorders = false;
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            base.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin, this.PageHeader, this.PageFooter });
            manager.ApplyResources(this, "$this");
            base.Version = "15.1";
            base.AfterPrint += new EventHandler(this.XtraReport_Serie_AfterPrint);
            ((System.ComponentModel.ISupportInitialize) this.xrRichText_DatiDitta).EndInit();
            ((System.ComponentModel.ISupportInitialize) this).EndInit();
        }

        /// <summary>
        /// Same factor as MmToPx: pixels per millimetre at 96 dpi, with a pixel as the unit.
        /// </summary>
        private struct PixelUnitFactor
        {
            /// <summary>
            /// Multiplying millimetres by this gives pixels: 10 mm is about 37.8 px.
            /// </summary>
            public const double millimetri = 3.7795275590550001;
            public const double pixel = 1.0;
        }
    }
}
