/*
 * Builds and shows a DevExpress preview of one of three page styles (front cover, back cover, or
 * ordinary page), using layout values from a Styles object and a TemplateReport. The constructor
 * creates the bands and controls and stores both inputs. preview() then hides every optional
 * element and switches on the style kind to show, size and place the right logo, title and
 * background watermark. It fills the page header and footer with sample text, renders the
 * document, and shows it modally in a preview form. Every step logs exceptions instead of throwing
 * them, and the wait form is closed at the end whether or not an error occurred.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using FPOffer.ConnectionUtility;
using FPOffer.Form;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FPOffer.Preview
{
    /// <summary>
    /// Report whose content is driven by two objects handed to the constructor, so preview must be
    /// called after construction for anything but the designer layout to appear.
    /// </summary>
    public class XtraReport_Style : DevExpress.XtraReports.UI.XtraReport
    {
        #region DICHIARAZIONI
        /// <summary>
        /// Style values being previewed. When it is null, preview skips the whole layout block and
        /// goes straight to watermark, fonts and rendering.
        /// </summary>
        private UserContol.Styles _s;
        /// <summary>
        /// Compared with _s.TYPE_OF_STYLE_TO_SHOW to pick the branch in preview. A value outside
        /// these three matches no case, so only the shared header and footer settings are applied.
        /// </summary>
        public enum TypeOfStyleToShow
        {
            StyleCoverFront = 0,
            StyleCoverBack = 1,
            StyleCoverPage = 2
        }
        /// <summary>
        /// Template supplying fonts, colours, title offsets, background images and company RTF. It
        /// is read inside every branch and again by setWATERMARK and setAllFont.
        /// </summary>
        private TemplateReport _tr;
        /// <summary>
        /// Translated caption handed to the preview form. It is assigned only inside the switch, so
        /// it stays unset when no case matches.
        /// </summary>
        private string _Titolo;
        /// <summary>
        /// Conversion constants for MmToPx. millimetri is 96 / 25.4, the pixel count of one
        /// millimetre at 96 dpi.
        /// </summary>
        private struct PixelUnitFactor
        {
            public const double pixel = 1.000; //pixel
            public const double millimetri = 3.779527559055; //pixel/mm
        }
        /// <summary>
        /// Bands and controls created by InitializeComponent. Detail holds the cover elements,
        /// PageHeader holds the page logo and header label, and PageFooter holds the company text
        /// and page number.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRLabel Title;
        private DevExpress.XtraReports.UI.XRPictureBox LogoCover;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private System.ComponentModel.IContainer components = null;
        #endregion DICHIARAZIONI
        /// <summary>
        /// Builds the designer layout first, then keeps both inputs. If InitializeComponent throws,
        /// the error is logged and the inputs are never stored.
        /// </summary>
        public XtraReport_Style(FPOffer.UserContol.Styles s, TemplateReport tr)
        {
            try
            {
                InitializeComponent();
                this._s = s;
                this._tr = tr;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }            
            
        }
        /// <summary>
        /// Lays out the report for the chosen style, renders it, and shows it in a modal preview
        /// window that is disposed as soon as the dialog returns.
        /// </summary>
        public void preview()
        {
            try
            {
                FPOffer.Form.RibbonForm_Preview PP = new Form.RibbonForm_Preview();
                if (_s != null)
                {
                    // Starts from a state where every optional element is hidden, so only what the
                    // matching branch switches back on gets printed.
                    this.LogoCover.Visible = false;
                    this.Logo.Visible = false;
                    this.PageHeader.Visible = false;
                    this.PageFooter.Visible = false;
                    Size sz = new Size();
                    Point po = new Point();
                    switch (_s.TYPE_OF_STYLE_TO_SHOW)
                    {
                        // Front cover: a tall detail band carries the cover logo and title, while
                        // the page header and footer stay hidden.
                        case TypeOfStyleToShow.StyleCoverFront:
                            this.Detail.HeightF = 2400F;
                            this.LogoCover.Visible = true;
                            this.LogoCover.BackColor = Color.Transparent;
                            this.LogoCover.Borders = DevExpress.XtraPrinting.BorderSide.None;
                            this.LogoCover.Sizing = ImageSizeMode.ZoomImage;
                            this.LogoCover.Image = FPOffer.Utility.Utility.getImageFromByteArray(_s.LOGO_SCF);
                            // Stored sizes are scaled by ten, passed through ConnectDB.NZ with a
                            // default of 0, and converted to int via their string form. For
                            // example, a stored width of 45 becomes 450.
                            sz.Width = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_WIDTH_SCF * 10,0).ToString());
                            sz.Height = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_HEIGHT_SCF * 10, 0).ToString());
                            this.LogoCover.Size = sz;
                            // A zero width or height hides the cover logo, so a style with no
                            // stored logo size prints no logo even when an image exists.
                            if (this.LogoCover.SizeF.Width == 0 || this.LogoCover.SizeF.Height == 0)
                            {
                                this.LogoCover.Visible = false;
                            }
                            else
                            {
                                this.LogoCover.Visible = true;
                            }
                            po.X = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_LOCATION_X_SCF * 10,0).ToString());
                            // The scaled position is shifted back by the template's margin offset.
                            // For example, a stored X of 30 gives 300 − OFFSET_MARGIN_X.
                            po.X = po.X - TemplateReport.OFFSET_MARGIN_X;
                            po.Y = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_LOCATION_Y_SCF * 10, 0).ToString());
                            po.Y = po.Y - TemplateReport.OFFSET_MARGIN_Y;
                            this.LogoCover.LocationF = po;
                            _Titolo = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_PreviewCF");
                            // Background is resized to an A4 sheet in pixels: MmToPx(210) = 794
                            // and MmToPx(297) = 1123.
                            this.Watermark.Image = FPOffer.Utility.Utility.resizeImage((int)MmToPx(210), (int)MmToPx(297), FPOffer.Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSCF));
                            Title.Text = _s.TITLE_SCF;
                            // The colour is a stored ARGB integer. The title's position is applied
                            // as left and top padding (X, then Y, as PaddingInfo's left and top),
                            // not by moving the label.
                            Font title_font = new Font(_tr.TitleFontSCF, float.Parse(ConnectDB.NZ(_tr.TitleFontSizeSCF, 0).ToString()));
                            Color title_color = System.Drawing.Color.FromArgb(Int32.Parse(ConnectDB.NZ(_tr.TitleForeColorSCF,0).ToString()));
                            Point title_loc = new Point(Int32.Parse(ConnectDB.NZ(_tr.TitleLocationXSCF, 0).ToString()), Int32.Parse(ConnectDB.NZ(_tr.TitleLocationYSCF, 0).ToString()));
                            Title.Font = title_font;
                            Title.ForeColor = title_color;
                            Title.Padding = new PaddingInfo(title_loc.X, 0, title_loc.Y, 0);
                            break;
                        // Back cover mirrors the front cover using the SCB fields, except that the
                        // title font family is taken from FontModel.
                        case TypeOfStyleToShow.StyleCoverBack:
                            this.Detail.HeightF = 2400F;
                            this.LogoCover.Visible = true;
                            this.LogoCover.BackColor = Color.Transparent;
                            this.LogoCover.Borders = DevExpress.XtraPrinting.BorderSide.None;
                            this.LogoCover.Sizing = ImageSizeMode.ZoomImage;
                            this.LogoCover.Image = FPOffer.Utility.Utility.getImageFromByteArray(_s.LOGO_SCB);
                            sz.Width = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_WIDTH_SCB * 10,0).ToString());
                            sz.Height = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_HEIGHT_SCB * 10, 0).ToString());
                            this.LogoCover.Size = sz;
                            if (this.LogoCover.SizeF.Width == 0 || this.LogoCover.SizeF.Height == 0)
                            {
                                this.LogoCover.Visible = false;
                            }
                            else
                            {
                                this.LogoCover.Visible = true;
                            }
                            po.X = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_LOCATION_X_SCB * 10,0).ToString());
                            po.X = po.X - TemplateReport.OFFSET_MARGIN_X;
                            po.Y = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_LOCATION_Y_SCB * 10, 0).ToString());
                            po.Y = po.Y - TemplateReport.OFFSET_MARGIN_Y;
                            this.LogoCover.LocationF = po;
                            _Titolo = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_PreviewCB");
                            this.Watermark.Image = FPOffer.Utility.Utility.resizeImage((int)MmToPx(210), (int)MmToPx(297), FPOffer.Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSCB));
                            Title.Text = _s.TITLE_SCB;
                            // The font size goes through NZ and float.Parse, so a missing size
                            // becomes 0 before reaching the Font constructor.
                            Font title_font_2 = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.TitleFontSizeSCB, 0).ToString()));
                            Color title_color_2 = System.Drawing.Color.FromArgb(Int32.Parse(ConnectDB.NZ(_tr.TitleForeColorSCB, 0).ToString()));
                            Point title_loc_2 = new Point(Int32.Parse(ConnectDB.NZ(_tr.TitleLocationXSCB, 0).ToString()), Int32.Parse(ConnectDB.NZ(_tr.TitleLocationYSCB, 0).ToString()));
                            Title.Font = title_font_2;
                            Title.ForeColor = title_color_2;
                            Title.Padding = new PaddingInfo(title_loc_2.X, 0, title_loc_2.Y, 0);
                            
                            break;
                        // Ordinary page: header and footer are shown and the detail band is
                        // hidden. The header Logo replaces LogoCover, and no title is set.
                        case TypeOfStyleToShow.StyleCoverPage:
                            this.PageHeader.Visible = true;
                            this.PageHeader.HeightF = 300F;
                            this.PageFooter.Visible = true;
                            this.PageFooter.HeightF = 200F;
                            this.Detail.Visible = false;
                            this.Logo.Visible = true;
                            this.Logo.BackColor = Color.Transparent;
                            this.Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
                            this.Logo.Sizing = ImageSizeMode.ZoomImage;
                            this.Logo.Image = FPOffer.Utility.Utility.getImageFromByteArray(_s.LOGO_SP);
                            sz.Width = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_WIDTH_SP * 10, 0).ToString());
                            sz.Height = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_HEIGHT_SP * 10, 0).ToString());
                            this.Logo.Size = sz;
                            if (this.Logo.SizeF.Width == 0 || this.Logo.SizeF.Height == 0)
                            {
                                this.Logo.Visible = false;
                            }
                            else
                            {
                                this.Logo.Visible = true;
                            }
                            po.X = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_LOCATION_X_SP * 10, 0).ToString());
                            po.X = po.X - TemplateReport.OFFSET_MARGIN_X;
                            po.Y = Convert.ToInt32(ConnectDB.NZ(_s.LOGO_LOCATION_Y_SP * 10, 0).ToString());
                            po.Y = po.Y - TemplateReport.OFFSET_MARGIN_Y;
                            this.Logo.LocationF = po;
                            _Titolo = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_PreviewPB");
                            this.Watermark.Image = FPOffer.Utility.Utility.resizeImage((int)MmToPx(210), (int)MmToPx(297), FPOffer.Utility.Utility.getImageFromByteArray(_tr.BackgroundImageSP));
                            break;
                    }
                    // The font family is FontModel unless FKIdReportStyleModel equals 100, in
                    // which case the header's own font is used. setAllFont later replaces this
                    // font with FontModel at 12 pt.
                    Font pageHeaderLabel_font;
                    if (_tr.FKIdReportStyleModel != 100)
                        pageHeaderLabel_font = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));
                    else
                        pageHeaderLabel_font = new Font(_tr.HeaderPageLabelFontSP, float.Parse(ConnectDB.NZ(_tr.HeaderPageLabelFontSizeSP, 0).ToString()));

                    Color pageHeaderLabel_color = System.Drawing.Color.FromArgb(Int32.Parse(ConnectDB.NZ(_tr.HeaderPageLabelForeColorSP,0).ToString()));
                    Point pageHeaderLabel_loc = new Point(Int32.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationXSP, 0).ToString()), Int32.Parse(ConnectDB.NZ(_tr.HeaderPageLabelLocationYSP, 0).ToString()));
                    this.HeaderPageLabel.Font = pageHeaderLabel_font;
                    this.HeaderPageLabel.ForeColor = pageHeaderLabel_color;
                    this.HeaderPageLabel.Padding = new PaddingInfo(pageHeaderLabel_loc.X, 0, pageHeaderLabel_loc.Y, 0);
                    // Sample header text combines today's short date with the fixed digits
                    // 0123456789. The multiline form puts a line break before the dash.
                    if (_tr.HeaderPageLabelMultilineSP)
                    {
                        this.HeaderPageLabel.Text = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + System.DateTime.Today.ToShortDateString() + "\r\n - " + FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                        this.HeaderPageLabel.Multiline = true;
                    }
                    else
                    {
                        this.HeaderPageLabel.Text = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + System.DateTime.Today.ToShortDateString() + " - " + FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                    }
                   
                    // Same family rule as the header. setAllFont later keeps this size but resets
                    // the family to FontModel and the style to Regular. The number text is the
                    // fixed "888".
                    Font pageFooterNumber_font;
                    if (_tr.FKIdReportStyleModel != 100)
                        pageFooterNumber_font = new Font(_tr.FontModel, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                    else
                        pageFooterNumber_font = new Font(_tr.FooterPageNumberFontSP, float.Parse(ConnectDB.NZ(_tr.FooterPageNumberFontSizeSP, 0).ToString()));
                    Color pageFooterNumber_color = System.Drawing.Color.FromArgb(Int32.Parse(ConnectDB.NZ(_tr.FooterPageNumberForeColorSP,0).ToString()));
                    this.FooterPageNumber.Font = pageFooterNumber_font;
                    this.FooterPageNumber.ForeColor = pageFooterNumber_color;
                    this.FooterPageNumber.Text = "888";
                    
                    Font pageFooterPageCompany_font = new Font(_tr.FooterPageCompanyFontSP, float.Parse(ConnectDB.NZ(_tr.FooterPageCompanyFontSizeSP, 0).ToString()));
                    Color pageFooterPageCompany_color = System.Drawing.Color.FromArgb(Int32.Parse(ConnectDB.NZ(_tr.FooterPageCompanyForeColorSP, 0).ToString()));
                    
                    // Company RTF from the template replaces the designer's RTF only when one is
                    // present. BringToFront keeps it above the page number in the footer.
                    if (_tr != null)
                    {
                          if (_tr.DatiDittaRTF != null)
                          {
                              this.xrRichText_DatiDitta.Rtf = _tr.DatiDittaRTF;
                              this.xrRichText_DatiDitta.BringToFront();
                          }
                    }
                }
                
                // Watermark and font overrides run after the layout so they take precedence.
                // CreateDocument builds the pages before the report reaches the preview form.
                this.setWATERMARK();
                this.setAllFont();
                CreateDocument();
                PP._DescReport = _Titolo;
                PP.reportToPrint(this);
                // Blocks until the user closes the window, owned by the Styles control's parent.
                // The form is then disposed.
                PP.ShowDialog(_s.Parent);
                PP.Dispose();
                PP.Close();
                PP = null;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            // Runs after the try/catch, so the wait form closes even when preview failed.
            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }
        /// <summary>
        /// Sets how the watermark image and text are drawn: zoomed, centred, behind content,
        /// diagonal red text at half transparency. The image itself comes from preview, and the
        /// font family comes from _tr.FontModel.
        /// </summary>
        private void setWATERMARK()
        {
            try
            {
                this.Watermark.ImageViewMode = DevExpress.XtraPrinting.Drawing.ImageViewMode.Zoom;
                this.Watermark.ImageAlign = ContentAlignment.MiddleCenter;
                this.Watermark.ShowBehind = true; 
                this.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                this.Watermark.ForeColor = Color.Red;
                this.Watermark.Font = new Font(_tr.FontModel, 36F, FontStyle.Regular);
                this.Watermark.TextTransparency = 50;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        /// <summary>
        /// Attached to AfterPrint in InitializeComponent. Closes the wait form once printing
        /// finishes.
        /// </summary>
        private void XtraReport_Style_AfterPrint(object sender, EventArgs e)
        {

            FPOffer.Utility.Utility.GetAttesaFRM().ChiudiAttesa();
        }        
        /// <summary>
        /// Multiplies by pixels per millimetre, rounds, and parses the rounded text back to int.
        /// For example, 210 mm gives 793.70, which rounds to 794. If the parse fails, the result
        /// stays 0.
        /// </summary>
        public int MmToPx(double mm)
        {
            int retPix = 0;
            try
            {
                mm *= PixelUnitFactor.millimetri;
                int.TryParse(Math.Round(mm).ToString(), out retPix);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return retPix;
        }
       
        /// <summary>
        /// Forces FontModel onto the header label at 12 pt and onto the page number at its current
        /// size, both Regular. It must run after preview's font choices to override them.
        /// </summary>
        private void setAllFont()
        {
            try
            {
                this.HeaderPageLabel.Font = new Font(_tr.FontModel, 12F, FontStyle.Regular);
                this.FooterPageNumber.Font = new Font(_tr.FontModel, this.FooterPageNumber.Font.Size, FontStyle.Regular);                
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Disposes designer components before the base report.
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
        /// Designer layout: most sizes and positions come from the resource file. Paddings use 254
        /// dpi units, and the five bands and the AfterPrint handler are registered here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_Style));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.LogoCover = new DevExpress.XtraReports.UI.XRPictureBox();
            this.Title = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.LogoCover,
            this.Title});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // LogoCover
            // 
            resources.ApplyResources(this.LogoCover, "LogoCover");
            this.LogoCover.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.LogoCover.Name = "LogoCover";
            this.LogoCover.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.LogoCover.StylePriority.UseBackColor = false;
            this.LogoCover.StylePriority.UseBorders = false;
            // 
            // Title
            // 
            this.Title.CanGrow = false;
            resources.ApplyResources(this.Title, "Title");
            this.Title.Multiline = true;
            this.Title.Name = "Title";
            this.Title.Padding = new DevExpress.XtraPrinting.PaddingInfo(400, 5, 0, 0, 254F);
            this.Title.StylePriority.UsePadding = false;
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
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Logo,
            this.HeaderPageLabel});
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Name = "PageHeader";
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
            resources.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            // 
            // XtraReport_Style
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter});
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.AfterPrint += new System.EventHandler(this.XtraReport_Style_AfterPrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
}
}
