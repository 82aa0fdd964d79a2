/*
 * Lays out a fixed-size page that previews the general sales conditions of an offer template: a
 * header with the logo and a sample date and proposal label, an editable rich-text body, and a
 * footer with company data and a sample page number. CONDIZIONI_GENERALI_LOAD runs from the Load
 * event and reads every layout value from the TemplateReport given through TEMPLETE_REPORT, so
 * that property must be set before the control loads. Text set through
 * setCondzioniGeneraliDiVenditaRTF, or a key released in the editor, raises the change event and
 * clears IsSaved, except while _isLoading is set. SetEnabledControl and the load both call
 * ShowAllControls, which shows or hides every nested control and swaps the background between the
 * template image and a disabled-page picture.
 */
using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using FPOffer.ConnectionUtility;
using FPOffer.Translator;
using FPOffer.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace FPOffer.UserContol
{
    public class CondizioniGenerali : XtraUserControlBase
    {
        /// <summary>
        /// Conversion constants; millimetri is the pixels-per-millimetre factor that MmToPx
        /// multiplies by.
        /// </summary>
        private struct PixelUnitFactor
        {
            public const double pixel = 1.0;
            public const double millimetri = 3.779527559055; //  1 mm = 3.779528 px at 96 dpi
        }

        /// <summary>
        /// Source of every layout value. If it is null, the first step of CONDIZIONI_GENERALI_LOAD
        /// throws; the exception is logged and nothing is laid out.
        /// </summary>
        private TemplateReport _templateReport;
        public static string NAME = "CondizioniGenerali";

        private System.Windows.Forms.Panel panelControl_HeaderPage;
        private DevExpress.XtraEditors.PictureEdit pictureEditLOGO_SP;
        private DevExpress.XtraEditors.LabelControl labelControlHeaderPageLabe1;
        private System.Windows.Forms.Panel panel1;
        private RTF_Customer rtF_Customer_CondizioniGeneraliDiVendita;
        private System.Windows.Forms.Panel panelControl_FooterPage;
        private DevExpress.XtraEditors.LabelControl labelControl_FooterPageValue2;
        private System.Windows.Forms.RichTextBox xrRichText_DatiDitta;

        private bool _isLoading = false;
        /// <summary>
        /// Only the edit paths in this class set it to false; only the IsSaved setter can set it
        /// back to true.
        /// </summary>
        private bool _isSaved = true;

        private System.ComponentModel.IContainer components = null;

        public CondizioniGenerali()
        {
            // Stays true until CONDIZIONI_GENERALI_LOAD reaches its last step. While it is set,
            // edits do not raise the change event or clear IsSaved. If the load throws, it is
            // cleared when the exception is logged.
            _isLoading = true;
            InitializeComponent();
            // Paints the control into an off-screen buffer, so the full-page background image is
            // drawn in one pass.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Boolean IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }

        /// <summary>
        /// Getter returns the editor's RTF. The setter loads the value into a temporary
        /// RichEditControl, sets the font of the whole range to Arial Narrow while keeping other
        /// formatting, and copies the result into the editor. Unlike
        /// setCondzioniGeneraliDiVenditaRTF, it neither raises the change event nor clears IsSaved.
        /// </summary>
        public string RTF_CONDIZIONI_GENERALI
        {
            get { return rtF_Customer_CondizioniGeneraliDiVendita.RtfText; }
            set
            {
                RichEditControl rtf = new RichEditControl();
                rtf.RtfText = value;
                CharacterProperties cp = rtf.Document.BeginUpdateCharacters(rtf.Document.Range);
                cp.FontName = "Arial Narrow";
                rtf.Document.EndUpdateCharacters(cp);

                rtF_Customer_CondizioniGeneraliDiVendita.RtfText = rtf.RtfText;
            }
        }

        public TemplateReport TEMPLETE_REPORT
        {
            get { return _templateReport; }
            set { _templateReport = value; }
        }

        public IDXMenuManager MenuManager
        {
            get { return rtF_Customer_CondizioniGeneraliDiVendita.MenuManager; }
            set { rtF_Customer_CondizioniGeneraliDiVendita.MenuManager = value; }
        }

        /// <summary>
        /// Exposes the editor itself. This class tracks changes only through its KeyUp handler and
        /// setCondzioniGeneraliDiVenditaRTF.
        /// </summary>
        public RTF_Customer RichEditControl
        {
            get { return rtF_Customer_CondizioniGeneraliDiVendita; }
        }

        /// <summary>
        /// CONDIZIONI_GENERALI_LOAD catches and logs its own exceptions, so this catch is only a
        /// second guard.
        /// </summary>
        private void CondizioniGenerali_Load(object sender, EventArgs e)
        {
            try
            {
                CONDIZIONI_GENERALI_LOAD();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);

            }
        }

        public void CONDIZIONI_GENERALI_LOAD()
        {
            // The background is the template image scaled to A4 in pixels: MmToPx(210) =
            // round(793.70) = 794 and MmToPx(297) = round(1122.52) = 1123.
            try
            {
                // BackgroundImage
                BackgroundImage = Utility.Utility.resizeImage(
                    this.MmToPx(210),
                    this.MmToPx(297),
                     Utility.Utility.getImageFromByteArray(_templateReport.BackgroundImageSP));
                BackgroundImageLayout = ImageLayout.Center;

                // Missing template values become 0 through NZ. Any exception from here to the end
                // skips every later step, including the background, logo and editor setup.
                Font fonthBP1 = new Font(_templateReport.HeaderPageLabelFontSP, float.Parse(ConnectDB.NZ(_templateReport.HeaderPageLabelFontSizeSP, 0).ToString()));
                // Color.FromArgb(int) reads a packed ARGB value, so a stored 0 gives fully
                // transparent black.
                Color colorhBP1 = Color.FromArgb(int.Parse(ConnectDB.NZ(_templateReport.HeaderPageLabelForeColorSP, 0).ToString()));
                Point PointhBP1 = new Point(int.Parse(ConnectDB.NZ(_templateReport.HeaderPageLabelLocationXSP, 0).ToString()),
                                             int.Parse(ConnectDB.NZ(_templateReport.HeaderPageLabelLocationYSP, 0).ToString()));
                labelControlHeaderPageLabe1.BorderStyle = BorderStyles.NoBorder;
                labelControlHeaderPageLabe1.Font = fonthBP1;
                labelControlHeaderPageLabe1.ForeColor = colorhBP1;
                // The stored location becomes left and top padding, which moves the text inside
                // the label rather than moving the label itself.
                labelControlHeaderPageLabe1.Padding = new Padding(PointhBP1.X, PointhBP1.Y, 0, 0);
                // Preview text is today's date plus a fixed sample proposal number. The multiline
                // option puts the number on a second line.
                if (_templateReport.HeaderPageLabelMultilineSP) labelControlHeaderPageLabe1.Text = LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + "\r\n - " + LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                else labelControlHeaderPageLabe1.Text = LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + " - " + LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";

                //========================================================================================
                // FooterPageNumber
                //========================================================================================
                Font fontFBP = new Font(_templateReport.FooterPageNumberFontSP, float.Parse(ConnectDB.NZ(_templateReport.FooterPageNumberFontSizeSP, 0).ToString()));
                Color colorFBP = Color.FromArgb(int.Parse(ConnectDB.NZ(_templateReport.FooterPageNumberForeColorSP, 0).ToString()));
                labelControl_FooterPageValue2.BorderStyle = BorderStyles.NoBorder;
                labelControl_FooterPageValue2.Font = fontFBP;
                labelControl_FooterPageValue2.ForeColor = colorFBP;
                // Sample page number shown only for the preview.
                labelControl_FooterPageValue2.Text = "888";
                //========================================================================================
                // FooterPageCompany
                //========================================================================================
                Font fontFBP2 = new Font(_templateReport.FooterPageCompanyFontSP, float.Parse(ConnectDB.NZ(_templateReport.FooterPageCompanyFontSizeSP, 0).ToString()));
                Color colorFBP2 = Color.FromArgb(int.Parse(ConnectDB.NZ(_templateReport.FooterPageCompanyForeColorSP, 0).ToString()));

                //========================================================================================
                // xrRichText_DatiDitta
                //========================================================================================
                if (_templateReport != null)
                {
                    // The company data RTF is loaded only when the template has one; otherwise the
                    // box keeps its designer contents. BringToFront raises it above the page
                    // number label in the footer panel.
                    if (_templateReport.DatiDittaRTF != null)
                    {
                        xrRichText_DatiDitta.BorderStyle = BorderStyle.None;
                        xrRichText_DatiDitta.Rtf = _templateReport.DatiDittaRTF;
                        xrRichText_DatiDitta.BringToFront();
                    }
                }

                /*== BEGIN UPDATE pictureEditLOGO_SP == */
                pictureEditLOGO_SP.SuspendLayout();
                pictureEditLOGO_SP.BorderStyle = BorderStyles.NoBorder;
                pictureEditLOGO_SP.Properties.SizeMode = PictureSizeMode.Zoom;
                // Zoom scales the image to fit whatever size the template sets below, keeping its
                // aspect ratio.
                pictureEditLOGO_SP.Image = Utility.Utility.getImageFromByteArray(_templateReport.LogoSP);

                Size aSize = new Size();
                double logoWidth;
                // Logo sizes are in millimetres. A value that does not parse leaves 0 and gives a
                // zero-size logo; a width of 40 becomes 40 × 3.7795 = 151.18, rounded to 151 px.
                double.TryParse(_templateReport.LogoWidthSP.ToString(), out logoWidth);
                aSize.Width = MmToPx(logoWidth) ;

                double logoHeight;
                double.TryParse(_templateReport.LogoHeightSP.ToString(), out logoHeight);
                aSize.Height = MmToPx(logoHeight) ;
                pictureEditLOGO_SP.Size = aSize;

                Point aPoint = new Point();
                double logoLocationX;
                double.TryParse(_templateReport.LogoLocationXSP.ToString(), out logoLocationX);
                // The template's margin offset, divided by 10, is subtracted in millimetres before
                // conversion, so the logo is placed relative to the margin and not the page edge.
                logoLocationX -= TemplateReport.OFFSET_MARGIN_X / 10;
                aPoint.X = MmToPx(logoLocationX);
                double logoLocationY;
                double.TryParse(_templateReport.LogoLocationYSP.ToString(), out logoLocationY);
                logoLocationY -= TemplateReport.OFFSET_MARGIN_Y / 10;
                aPoint.Y = MmToPx(logoLocationY);

                pictureEditLOGO_SP.Location = aPoint;

                // Layout was suspended while size and location changed, so the logo is laid out
                // once and then repainted.
                pictureEditLOGO_SP.ResumeLayout();
                pictureEditLOGO_SP.Refresh();
                /*== END UPDATE pictureEditLOGO_SP == */

                rtF_Customer_CondizioniGeneraliDiVendita.BorderStyle = BorderStyles.NoBorder;
                // An empty editor shows a translated prompt. Because _isLoading is still true,
                // this does not count as an edit.
                if (rtF_Customer_CondizioniGeneraliDiVendita.Text.Equals(""))
                {
                    rtF_Customer_CondizioniGeneraliDiVendita.Text = LanguageTranslate.LanguageMessage("ID_Digitare2");
                }

                // Replaces the designer values (one page, 279.4 × 210.0086) with a paged 240 × 190
                // area, in millimetres, since the designer sets the editor Unit to Millimeter.
                rtF_Customer_CondizioniGeneraliDiVendita.AllInOnePage = false;
                rtF_Customer_CondizioniGeneraliDiVendita.HeightRTF = 240f;
                rtF_Customer_CondizioniGeneraliDiVendita.WidthRTF = 190f;

                rtF_Customer_CondizioniGeneraliDiVendita.loadDefaultSetting(_templateReport.FontModel);

                // importante ENBLED DELLO USE CONTROL SENZA QUESTO GLI EVENTI DI 
                // ClickEditor (ClickUp, ClickDown, Change, ecc.) non sono validi
                Enabled = _templateReport.StampaTestoIn;
                // Besides visibility, this recomputes the background: the same scaled template
                // image when StampaTestoIn is true, or the disabled-page picture when it is false.
                ShowAllControls(_templateReport.StampaTestoIn);

                // Only here and in the catch below does loading end, and with it the suppression
                // of change tracking.
                _isLoading = false;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
                _isLoading = false;
            }
        }

        /// <summary>
        /// Programmatic replacement of the body that counts as a user edit once loading has
        /// finished. An error setting the RTF is logged and leaves IsSaved unchanged.
        /// </summary>
        public void setCondzioniGeneraliDiVenditaRTF(string rtfTxt)
        {
            try
            {               
                rtF_Customer_CondizioniGeneraliDiVendita.RtfText = rtfTxt;
                if (!_isLoading)
                {
                    onChangeEvent();
                    _isSaved = false;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);

            }
        }

        /// <summary>
        /// Fires on every key release, including navigation keys such as arrows, so merely moving
        /// the caret also marks the page unsaved.
        /// </summary>
        private void rtF_Customer_CondizioniGeneraliDiVendita_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (!_isLoading)
                {
                    onChangeEvent();
                    _isSaved = false;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);

            }
        }

        /// <summary>
        /// Multiplies by the factor, rounds with Math.Round (a .5 value goes to the even integer),
        /// then parses the text back to int. A result outside the int range fails to parse and
        /// returns 0; negative millimetres give negative pixels. For example, 10 mm gives 37.795
        /// and then 38.
        /// </summary>
        public int MmToPx(double mm)
        {
            int val = 0;
            try
            {
                mm *= PixelUnitFactor.millimetri;
                int.TryParse(Math.Round(mm).ToString(), out val);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return val;
        }

        /// <summary>
        /// Enabled also gates the editor's click and change events, as noted in the load method, so
        /// disabling both hides the page and stops editing.
        /// </summary>
        public void SetEnabledControl(bool IsEnabled)
        {
            try
            {
                this.Enabled = IsEnabled;
                ShowAllControls(IsEnabled);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Walks the direct children here and recurses through the overload below for deeper
        /// levels. An error at the top level is logged; nested errors are swallowed.
        /// </summary>
        private void ShowAllControls(bool visible)
        {
            try
            {
                foreach (Control ctrl in Controls)
                {
                    ctrl.Visible = visible;
                    ShowAllControls(ctrl, visible);
                }

                if (visible == false)
                {
                    // Replaces the page with a fixed disabled-page picture instead of the template
                    // background.
                    BackgroundImage = FPOffer.Properties.Resources.PAGE_DISABLED_1;
                }
                else
                {
                    BackgroundImage = FPOffer.Utility.Utility.resizeImage(
                        this.MmToPx(210),
                        this.MmToPx(297),
                        FPOffer.Utility.Utility.getImageFromByteArray(_templateReport.BackgroundImageSP));
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Each child has its own try, so one failing control does not stop its siblings from being
        /// updated.
        /// </summary>
        private void ShowAllControls(Control ctrl, bool IsEnabled)
        {
            try
            {
                foreach (Control childCtrl in ctrl.Controls)
                {
                    try
                    {
                        childCtrl.Visible = IsEnabled;
                        ShowAllControls(childCtrl, IsEnabled);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// the child controls.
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
        /// Builds the header, body and footer panels and applies localized resources. The page is
        /// pinned to 794 × 1122 by equal minimum and maximum sizes, and the Load and editor KeyUp
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CondizioniGenerali));
            this.panelControl_HeaderPage = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe1 = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rtF_Customer_CondizioniGeneraliDiVendita = new RTF_Customer();
            this.panelControl_FooterPage = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_HeaderPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelControl_FooterPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl_HeaderPage
            // 
            this.panelControl_HeaderPage.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_HeaderPage.Controls.Add(this.pictureEditLOGO_SP);
            this.panelControl_HeaderPage.Controls.Add(this.labelControlHeaderPageLabe1);
            resources.ApplyResources(this.panelControl_HeaderPage, "panelControl_HeaderPage");
            this.panelControl_HeaderPage.Name = "panelControl_HeaderPage";
            // 
            // pictureEditLOGO_SP
            // 
            this.pictureEditLOGO_SP.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pictureEditLOGO_SP, "pictureEditLOGO_SP");
            this.pictureEditLOGO_SP.Name = "pictureEditLOGO_SP";
            this.pictureEditLOGO_SP.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLOGO_SP.Properties.Appearance.BackColor")));
            this.pictureEditLOGO_SP.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEditLOGO_SP.Properties.Appearance.Font")));
            this.pictureEditLOGO_SP.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLOGO_SP.Properties.Appearance.Options.UseFont = true;
            this.pictureEditLOGO_SP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // labelControlHeaderPageLabe1
            // 
            this.labelControlHeaderPageLabe1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlHeaderPageLabe1.Appearance.BackColor")));
            this.labelControlHeaderPageLabe1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlHeaderPageLabe1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControlHeaderPageLabe1, "labelControlHeaderPageLabe1");
            this.labelControlHeaderPageLabe1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlHeaderPageLabe1.Name = "labelControlHeaderPageLabe1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.rtF_Customer_CondizioniGeneraliDiVendita);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // rtF_Customer_CondizioniGeneraliDiVendita
            // 
            this.rtF_Customer_CondizioniGeneraliDiVendita.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.rtF_Customer_CondizioniGeneraliDiVendita.AllInOnePage = true;
            this.rtF_Customer_CondizioniGeneraliDiVendita.Appearance.Text.Font = ((System.Drawing.Font)(resources.GetObject("rtF_Customer_CondizioniGeneraliDiVendita.Appearance.Text.Font")));
            this.rtF_Customer_CondizioniGeneraliDiVendita.Appearance.Text.Options.UseFont = true;
            this.rtF_Customer_CondizioniGeneraliDiVendita.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.rtF_Customer_CondizioniGeneraliDiVendita.DefaultMenuItem = new int[] { 0, 1, 2, 14, 12, 13, 16 };
            this.rtF_Customer_CondizioniGeneraliDiVendita.DisabledAllPopupMenu = false;
            resources.ApplyResources(this.rtF_Customer_CondizioniGeneraliDiVendita, "rtF_Customer_CondizioniGeneraliDiVendita");
            this.rtF_Customer_CondizioniGeneraliDiVendita.HeightRTF = 279.4f;
            this.rtF_Customer_CondizioniGeneraliDiVendita.Name = "rtF_Customer_CondizioniGeneraliDiVendita";
            this.rtF_Customer_CondizioniGeneraliDiVendita.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.rtF_Customer_CondizioniGeneraliDiVendita.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.rtF_Customer_CondizioniGeneraliDiVendita.Options.MailMerge.KeepLastParagraph = false;
            this.rtF_Customer_CondizioniGeneraliDiVendita.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.rtF_Customer_CondizioniGeneraliDiVendita.Unit = DevExpress.Office.DocumentUnit.Millimeter;
            this.rtF_Customer_CondizioniGeneraliDiVendita.WidthRTF = 210.0086f;
            this.rtF_Customer_CondizioniGeneraliDiVendita.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtF_Customer_CondizioniGeneraliDiVendita_KeyUp);
            // 
            // panelControl_FooterPage
            // 
            this.panelControl_FooterPage.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_FooterPage.Controls.Add(this.xrRichText_DatiDitta);
            this.panelControl_FooterPage.Controls.Add(this.labelControl_FooterPageValue2);
            resources.ApplyResources(this.panelControl_FooterPage, "panelControl_FooterPage");
            this.panelControl_FooterPage.Name = "panelControl_FooterPage";
            // 
            // xrRichText_DatiDitta
            // 
            resources.ApplyResources(this.xrRichText_DatiDitta, "xrRichText_DatiDitta");
            this.xrRichText_DatiDitta.Name = "xrRichText_DatiDitta";
            this.xrRichText_DatiDitta.ReadOnly = true;
            // 
            // labelControl_FooterPageValue2
            // 
            this.labelControl_FooterPageValue2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_FooterPageValue2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_FooterPageValue2, "labelControl_FooterPageValue2");
            this.labelControl_FooterPageValue2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_FooterPageValue2.Name = "labelControl_FooterPageValue2";
            // 
            // CondizioniGenerali
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelControl_FooterPage);
            this.Controls.Add(this.panelControl_HeaderPage);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(794, 1122);
            this.MinimumSize = new System.Drawing.Size(794, 1122);
            this.Name = "CondizioniGenerali";
            this.Load += new System.EventHandler(this.CondizioniGenerali_Load);
            this.panelControl_HeaderPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelControl_FooterPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
