/*
 * Shows an A4-sized page with a template background, header label, footer, logo and an editable
 * rich-text body. The caller assigns TEMPLETE_REPORT before the control loads. The Load handler
 * then runs TESTO_FINALE_LOAD, which styles each part from the template and shows or hides every
 * child according to StampaTestoIn. _isLoading is true from construction until that load ends, so
 * content set in that window does not count as an edit. After the load, key releases in the editor
 * and setTestoFinaleRTF call onChangeEvent and clear IsSaved. Template sizes and positions in
 * millimetres become pixels through MmToPx.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using FPOffer.ConnectionUtility;
using FPOffer.Utility;
using FPOffer.Translator;
using FPOffer.Properties;
using DevExpress.XtraRichEdit;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Utils.Menu;

namespace FPOffer.UserContol
{
    public partial class TestoFinale : XtraUserControlBase
    {
        #region Variabili Form ed Oggetti

        public static string NAME = "TestoFinale";

        /// <summary>
        /// Source of every style, image and position used by TESTO_FINALE_LOAD and ShowAllControls;
        /// it must be assigned before Load runs, because the first load step reads it.
        /// </summary>
        private TemplateReport _templateReport;

        //determina se nel caricare l'UC sono stati presi tutti i dati dal DB
        private bool _isLoading = false;

        //determina se l'uc è stato salvato
        private bool _isSaved = true;

        #endregion Variabili Form ed Oggetti

        #region Data Access
        public TestoFinale()
        {
            // Set before InitializeComponent so that nothing raised while the designer builds the
            // controls, or while a caller fills the editor before Load, is treated as a user edit.
            _isLoading = true;
            InitializeComponent();

            // With UserPaint and AllPaintingInWmPaint, painting happens only in the paint message
            // and is double-buffered, which reduces flicker over the full-page background image.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Only this class sets the flag to false, after an edit. The setter lets callers mark the
        /// page as saved again.
        /// </summary>
        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }

        /// <summary>
        /// Unlike setTestoFinaleRTF, this setter does not call onChangeEvent and does not change
        /// IsSaved, so it suits loading stored content.
        /// </summary>
        public string RTF_TESTO_FINALE
        {
            get { return this.rtF_Customer_TestoFinale.RtfText; }
            set { this.rtF_Customer_TestoFinale.RtfText = value; }
        }

        public TemplateReport TEMPLETE_REPORT
        {
            get { return _templateReport; }
            set { _templateReport = value; }
        }

        public DevExpress.Utils.Menu.IDXMenuManager MenuManager
        {
            get { return rtF_Customer_TestoFinale.MenuManager; }
            set { rtF_Customer_TestoFinale.MenuManager = value; }
        }

        public RTF_Customer RichEditControl
        {
            get { return this.rtF_Customer_TestoFinale; }
        }

        #endregion Data Access

        #region Events

        private void TestoFinale_Load(object sender, System.EventArgs e)
        {
            try
            {
                TESTO_FINALE_LOAD();
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        #endregion Events

        #region Metodi

        /// <summary>
        /// Applies the template to the page. Any exception is logged and skips every later step;
        /// _isLoading is then cleared when the exception is logged.
        /// </summary>
        public void TESTO_FINALE_LOAD()
        {
            try
            {
                #region BackgroundImage

                // The page is 210 by 297 mm; at 3.7795 px per mm that gives 793.70 → 794 and
                // 1122.52 → 1123 pixels, and the resized image is centred in the control.
                this.BackgroundImage = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_templateReport.BackgroundImageSP));
                this.BackgroundImageLayout = ImageLayout.Center;

                #endregion BackgroundImage

                #region headerPageLabel

                // Each numeric setting passes through ConnectDB.NZ with a default of 0, then
                // ToString and Parse. Text that is not a number throws and ends the load at this
                // point.
                Font _fontHeaderPageLabel = new Font(_templateReport.HeaderPageLabelFontSP, float.Parse((ConnectDB.NZ(_templateReport.HeaderPageLabelFontSizeSP, 0)).ToString()));
                // The colour is read as a packed ARGB integer. A stored 0 gives alpha 0, which is
                // fully transparent black.
                Color _foreColorheaderPageLabel = Color.FromArgb(int.Parse((ConnectDB.NZ(_templateReport.HeaderPageLabelForeColorSP, 0)).ToString()));

                Point _locationheaderPageLabel = new Point(int.Parse((ConnectDB.NZ(_templateReport.HeaderPageLabelLocationXSP, 0)).ToString()),
                                                            int.Parse((ConnectDB.NZ(_templateReport.HeaderPageLabelLocationYSP, 0)).ToString()));

                this.labelControlHeaderPageLabe1.BorderStyle = BorderStyles.Default;
                this.labelControlHeaderPageLabe1.Font = _fontHeaderPageLabel;
                this.labelControlHeaderPageLabe1.ForeColor = _foreColorheaderPageLabel;
                // The template X/Y position is applied as left and top padding inside the label,
                // not by moving the label, so the text shifts while the label keeps its designer
                // bounds.
                this.labelControlHeaderPageLabe1.Padding = new System.Windows.Forms.Padding(_locationheaderPageLabel.X,
                                                                                    _locationheaderPageLabel.Y,
                                                                                    0,
                                                                                    0);
                // With the multiline option, a line break goes after the date, so the number part
                // starts a second line with " - ".
                if (_templateReport.HeaderPageLabelMultilineSP)
                {
                    this.labelControlHeaderPageLabe1.Text = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + "\r\n" + " - " + FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " " + "0123456789";
                }
                else
                {
                    this.labelControlHeaderPageLabe1.Text = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() + " - " + FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " " + "0123456789";
                }

                #endregion headerPageLabel

                #region FooterPage

                #region FooterPageNumber

                Font _fontFooterPageNumber = new Font(_templateReport.FooterPageNumberFontSP, float.Parse((ConnectDB.NZ(_templateReport.FooterPageNumberFontSizeSP, 0)).ToString()));
                Color _foreColorFooterPageNumber = Color.FromArgb(int.Parse((ConnectDB.NZ(_templateReport.FooterPageNumberForeColorSP, 0)).ToString()));

                this.labelControl_FooterPageValue2.BorderStyle = BorderStyles.Default;
                this.labelControl_FooterPageValue2.Font = _fontFooterPageNumber;
                this.labelControl_FooterPageValue2.ForeColor = _foreColorFooterPageNumber;

                this.labelControl_FooterPageValue2.Text = "888";

                #endregion FooterPageNumber

                #region FooterPageCompany

                Font _fontFooterPageCompany = new Font(_templateReport.FooterPageCompanyFontSP, float.Parse((ConnectDB.NZ(_templateReport.FooterPageCompanyFontSizeSP, 0)).ToString()));
                Color _foreColorFooterPageCompany = System.Drawing.Color.FromArgb(int.Parse((ConnectDB.NZ(_templateReport.FooterPageCompanyForeColorSP, 0)).ToString()));

                if (this._templateReport != null)
                {
                    if (this._templateReport.DatiDittaRTF != null)
                    {
                        this.xrRichText_DatiDitta.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        this.xrRichText_DatiDitta.Rtf = this._templateReport.DatiDittaRTF;
                        this.xrRichText_DatiDitta.BringToFront();
                    }
                }   

                #endregion FooterPageCompany

                #endregion FooterPage

                #region LogoPic

                // Layout is suspended while zoom mode, image, size and location are set, then
                // resumed and repainted.
                this.pictureEditLOGO_SP.SuspendLayout();

                this.pictureEditLOGO_SP.BorderStyle = BorderStyles.Default;

                this.pictureEditLOGO_SP.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;

                this.pictureEditLOGO_SP.Image = Utility.Utility.getImageFromByteArray(_templateReport.LogoSP);

                Size _size = new Size();
                double _logoWidthSP = 0;
                // TryParse leaves the value at 0 when the text does not parse. A bad width or
                // height therefore gives a 0-pixel logo instead of an exception. A width of 50 mm
                // becomes 188.98 → 189 px.
                double.TryParse(_templateReport.LogoWidthSP.ToString(), out _logoWidthSP);
                _size.Width = MmToPx(_logoWidthSP);
                double _logoHeightSP = 0;
                double.TryParse(_templateReport.LogoHeightSP.ToString(), out _logoHeightSP);
                _size.Height = MmToPx(_logoHeightSP);

                this.pictureEditLOGO_SP.Size = _size;


                Point _location = new Point();
                double _logoLocationXSP = 0;
                double.TryParse(_templateReport.LogoLocationXSP.ToString(), out _logoLocationXSP);
                // The margin offset, divided by 10, is subtracted in millimetres before
                // conversion. A result below the offset gives a negative pixel coordinate, which
                // places part of the logo outside the page.
                _logoLocationXSP -= TemplateReport.OFFSET_MARGIN_X / 10;
                _location.X = MmToPx(_logoLocationXSP);
                double _logoLocationYSP = 0;
                double.TryParse(_templateReport.LogoLocationYSP.ToString(), out _logoLocationYSP);
                _logoLocationYSP -= TemplateReport.OFFSET_MARGIN_Y / 10;
                _location.Y = MmToPx(_logoLocationYSP);

                this.pictureEditLOGO_SP.Location = _location;

                this.pictureEditLOGO_SP.ResumeLayout();
                this.pictureEditLOGO_SP.Refresh();

                #endregion LogoPic

                #region TestoFinale

                this.rtF_Customer_TestoFinale.BorderStyle = BorderStyles.Default;

                // This runs while _isLoading is still true, so the translated prompt put into an
                // empty editor is not counted as an edit.
                if (this.rtF_Customer_TestoFinale.Text.Equals(""))
                {
                    this.rtF_Customer_TestoFinale.Text = FPOffer.Translator.LanguageTranslate.LanguageMessage("ID_Digitare3");
                }

                #endregion TestoFinale

                #region RichTextFont

                // Replaces the designer's 279.4 by 210.0086 editable area with 240 by 190, so the
                // text area fits inside the page background.
                this.rtF_Customer_TestoFinale.AllInOnePage = true;

                // Setto questi due valori per adattare la grandezza della parte editabile all'interno del pix
                rtF_Customer_TestoFinale.HeightRTF = 240f;
                rtF_Customer_TestoFinale.WidthRTF = 190f;

                // This runs after the editable area is resized, and it applies the template's font
                // model to the editor.
                rtF_Customer_TestoFinale.loadDefaultSetting(this._templateReport.FontModel);

                #endregion

                //se false disabilito il controllo
                this.Enabled = _templateReport.StampaTestoIn;

                //show or hide tutti i controlli in base alla proprietà StampaTestoIn
                ShowAllControls(_templateReport.StampaTestoIn);

                // Cleared here when every step above succeeded, and in the catch after a failure.
                _isLoading = false;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
                _isLoading = false;
            }
        }

        /// <summary>
        /// Use this for user-driven replacement of the body. Once loading has finished, it also
        /// calls onChangeEvent and marks the page unsaved.
        /// </summary>
        public void setTestoFinaleRTF(string rtfTxt)
        {
            try
            {
                this.rtF_Customer_TestoFinale.RtfText = rtfTxt;
                
                if (!_isLoading)
                {
                    this.onChangeEvent();
                    _isSaved = false;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        private struct PixelUnitFactor
        {
            public const double pixel = 1d;
            /// <summary>
            /// Pixels per millimetre at 96 DPI, that is 96 / 25.4.
            /// </summary>
            public const double millimetri = 3.779527559055;
        }

        #region Conversione MM in PX
        /// <summary>
        /// Multiplies by the factor and rounds with Math.Round, which rounds halves to the even
        /// number. The result goes through text into int.TryParse, so NaN or a value outside the
        /// int range returns 0. 10 mm → 37.795 → 38.
        /// </summary>
        public int MmToPx(double mm)
        {
            int px = 0;
            try
            {
                mm = mm * PixelUnitFactor.millimetri;
                int.TryParse(Math.Round(mm).ToString(), out px);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }

            return px;
        }
        #endregion Conversione MM in PX

        #endregion Metodi

        /// <summary>
        /// Enables or disables the whole page and, through ShowAllControls, hides or shows every
        /// nested child and swaps the background.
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
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Abilitazione disabilitazione del controllo ricorsivamente
        /// </summary>
        /// <param name="visible"> True se si vuole visibile il contrallo False in caso contrario </param>
        private void ShowAllControls(bool visible)
        {
            try
            {
                // Sets visibility on each direct child, then recurses so that grandchildren inside
                // the panels follow the same state.
                foreach (Control uc in this.Controls)
                {
                    uc.Visible = visible;
                    ShowAllControls(uc, visible);
                }

                // When hidden, the page shows the PAGE_DISABLED_1 resource. When shown, it
                // rebuilds the template background the same way as in TESTO_FINALE_LOAD, so
                // _templateReport must be set.
                if (!visible)
                {
                    this.BackgroundImage = FPOffer.Properties.Resources.PAGE_DISABLED_1;
                }
                else
                {
                    this.BackgroundImage = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_templateReport.BackgroundImageSP));
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }

        /// <summary>
        /// Metodo ricorsivo di abilitazione disabilitazione del controllo
        /// </summary>
        /// <param name="ctrl"> Control da abilitare disabilitare </param>
        /// <param name="IsEnabled"> Booleano stato del controllo (abilitato o no) </param>
        private void ShowAllControls(Control ctrl, bool IsEnabled)
        {
            try
            {
                foreach (Control uc in ctrl.Controls)
                {
                    // Exceptions are swallowed for each child, so one failing control does not
                    // stop its siblings from being updated.
                    try
                    {
                        uc.Visible = IsEnabled;
                        ShowAllControls(uc, IsEnabled);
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
        /// Any key release counts as an edit, including arrow keys and other navigation keys that
        /// do not change the text.
        /// </summary>
        private void rtF_Customer_TestoFinale_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (!_isLoading)
                {
                    this.onChangeEvent();
                    _isSaved = false;
                }
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
            }
        }
    }
}
