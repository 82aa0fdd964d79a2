/*
 * Shows a page with an editable rich-text body over a template background, without the header,
 * footer and logo. The caller assigns TEMPLETE_REPORT before Load. TESTO_FINALE_LOAD then sets the
 * background, resizes the editable area and applies the template font. _isLoading stays true from
 * construction until that load ends. After that, content changes call onChangeEvent and clear
 * IsSaved.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using FPOffer.Utility;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;
using DevExpress.Office.Utils;
using FPOffer.ConnectionUtility;
using FPOffer.Properties;
using FPOffer.Translator;


namespace FPOffer.UserContol
{
    public partial class TestoFinaleDoc : XtraUserControlBase
    {
        #region Variabili Form ed Oggetti

        public static string NAME = "TestoFinaleDoc";

        private TemplateReport _templateReport;

        //determina se nel caricare l'UC sono stati presi tutti i dati dal DB
        private bool _isLoading = false;

        //determina se l'uc è stato salvato
        private bool _isSaved = true;

        public string TestoFiRTF= "";

        #endregion Variabili Form ed Oggetti

        #region Data Access
        public TestoFinaleDoc()
        {
            // Set before InitializeComponent, so any content set before Load, for example through
            // RTF_TESTO_FINALE, does not mark the page unsaved.
            _isLoading = true;
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }

        /// <summary>
        /// Reads and writes the editor's RTF directly. A write after loading raises TextChanged,
        /// which marks the page unsaved.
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
        /// Assumes TEMPLETE_REPORT is set. A missing template or an image failure throws, is
        /// logged, and skips the remaining steps.
        /// </summary>
        public void TESTO_FINALE_LOAD()
        {
            try
            {
                #region BackgroundImage

                // The image is used at its own size and centred, without resizing it to the page.
                this.BackgroundImage = Utility.Utility.getImageFromByteArray(_templateReport.BackgroundImageSP);
                this.BackgroundImageLayout = ImageLayout.Center;

                #endregion BackgroundImage

                #region RichTextFont

                // Replaces the designer's 279.4 by 210.0086 editable area with 240 by 190. The
                // template font model is then applied to the editor.
                this.rtF_Customer_TestoFinale.AllInOnePage = true;

                // Setto questi due valori per adattare la grandezza della parte editabile all'interno del pix
                rtF_Customer_TestoFinale.HeightRTF = 240f;
                rtF_Customer_TestoFinale.WidthRTF = 190f;

                rtF_Customer_TestoFinale.loadDefaultSetting(this._templateReport.FontModel);

                #endregion

                // Cleared here when every step succeeded, and in the catch after a failure, so
                // later edits still mark the page unsaved.
                _isLoading = false;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, FPOffer.Log.LogMsgType.ERROR);
                _isLoading = false;
            }
        }

        /// <summary>
        /// Wired to TextChanged rather than KeyUp, so key presses that leave the content unchanged
        /// do not mark the page as edited.
        /// </summary>
        private void rtF_Customer_TestoFinale_TextChanged(object sender, EventArgs e)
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

        private struct PixelUnitFactor
        {
            public const double pixel = 1d;
            public const double millimetri = 3.779527559055;
        }

        #region Conversione MM in PX
        /// <summary>
        /// Multiplies by 96 / 25.4 and rounds halves to the even number. NaN or a value outside the
        /// int range returns 0. 190 mm → 718.11 → 718 px.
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
    }
}
