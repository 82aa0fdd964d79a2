using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
namespace FPOffer.UserContol
{
    public class TestoIniziale : XtraUserControlBase
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestoIniziale));
            this.panelControl_HeaderPage = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_FooterPage = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2 = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.rtF_Customer_TestoIniziale = new FPOffer.RTF_Customer();
            this.panelBody = new System.Windows.Forms.Panel();
            this.panelControl_HeaderPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP.Properties)).BeginInit();
            this.panelControl_FooterPage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelBody.SuspendLayout();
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
            this.pictureEditLOGO_SP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // labelControlHeaderPageLabe1
            // 
            this.labelControlHeaderPageLabe1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlHeaderPageLabe1.Appearance.BackColor")));
            this.labelControlHeaderPageLabe1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlHeaderPageLabe1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControlHeaderPageLabe1, "labelControlHeaderPageLabe1");
            this.labelControlHeaderPageLabe1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControlHeaderPageLabe1.Name = "labelControlHeaderPageLabe1";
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
            this.labelControl_FooterPageValue2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl_FooterPageValue2.Name = "labelControl_FooterPageValue2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.labelControl7);
            this.panel1.Controls.Add(this.labelControl5);
            this.panel1.Controls.Add(this.labelControl6);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Name = "panel1";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl7.Appearance.Font")));
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl5.Appearance.Font")));
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // rtF_Customer_TestoIniziale
            // 
            this.rtF_Customer_TestoIniziale.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
            this.rtF_Customer_TestoIniziale.AllInOnePage = true;
            this.rtF_Customer_TestoIniziale.Appearance.Text.Font = ((System.Drawing.Font)(resources.GetObject("rtF_Customer_TestoIniziale.Appearance.Text.Font")));
            this.rtF_Customer_TestoIniziale.Appearance.Text.Options.UseFont = true;
            this.rtF_Customer_TestoIniziale.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rtF_Customer_TestoIniziale.DefaultMenuItem = new int[] {
                0,
                1,
                2,
                14,
                12,
                13,
                16};
            this.rtF_Customer_TestoIniziale.DisabledAllPopupMenu = false;
            resources.ApplyResources(this.rtF_Customer_TestoIniziale, "rtF_Customer_TestoIniziale");
            this.rtF_Customer_TestoIniziale.EnableToolTips = true;
            this.rtF_Customer_TestoIniziale.HeightRTF = 279.4F;
            this.rtF_Customer_TestoIniziale.Name = "rtF_Customer_TestoIniziale";
            this.rtF_Customer_TestoIniziale.Options.Export.PlainText.ExportFinalParagraphMark = DevExpress.XtraRichEdit.Export.PlainText.ExportFinalParagraphMark.Never;
            this.rtF_Customer_TestoIniziale.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.rtF_Customer_TestoIniziale.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.rtF_Customer_TestoIniziale.Unit = DevExpress.Office.DocumentUnit.Millimeter;
            this.rtF_Customer_TestoIniziale.WidthRTF = 210.0086F;
            this.rtF_Customer_TestoIniziale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtF_Customer_TestoIniziale_KeyUp);
            // 
            // panelBody
            // 
            this.panelBody.BackColor = System.Drawing.Color.Transparent;
            this.panelBody.Controls.Add(this.panel1);
            this.panelBody.Controls.Add(this.rtF_Customer_TestoIniziale);
            resources.ApplyResources(this.panelBody, "panelBody");
            this.panelBody.Name = "panelBody";
            // 
            // TestoIniziale
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.panelControl_FooterPage);
            this.Controls.Add(this.panelControl_HeaderPage);
            this.MaximumSize = new System.Drawing.Size(794, 1122);
            this.MinimumSize = new System.Drawing.Size(794, 1122);
            this.Name = "TestoIniziale";
            this.Load += new System.EventHandler(this.TestoIniziale_Load);
            this.panelControl_HeaderPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP.Properties)).EndInit();
            this.panelControl_FooterPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



        #endregion

        private bool _isLoading = false;
        private bool _isSaved = true;
        private TemplateReport _templateReport;
        public static string NAME = "TestoIniziale";
        private struct PixelUnitFactor //1mm == valore dato in pixel
        {
            public const double pixel = 1.0;
            public const double millimetri = 3.779527559055;
        }
        #region properties

        public TestoIniziale()
        {
            _isLoading = true;
            InitializeComponent();

            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }
        #endregion
        #region Property
        public string RTF_TESTO_INIZIALE
        {
            get
            {
                return rtF_Customer_TestoIniziale.RtfText;
            }
            set { rtF_Customer_TestoIniziale.RtfText = value; }
        }

        public TemplateReport TEMPLETE_REPORT
        {
            get { return _templateReport; }
            set { _templateReport = value; }
        }

        public DevExpress.Utils.Menu.IDXMenuManager MenuManager
        {
            get { return rtF_Customer_TestoIniziale.MenuManager; }
            set { rtF_Customer_TestoIniziale.MenuManager = value; }
        }

        public RTF_Customer RichEditControl { get { return rtF_Customer_TestoIniziale; } }

        #endregion

        #region Handler

        private void TestoIniziale_Load(object sender, System.EventArgs e)
        {
            try
            {

                TESTO_INIZIALE_LOAD();



            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }

        #endregion

        #region Methods

        private PictureEdit pictureEditLOGO_SP;
        private LabelControl labelControlHeaderPageLabe1;

        private Panel panelControl_FooterPage;

        private LabelControl labelControl_FooterPageValue2;
        private Panel panel1;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private LabelControl labelControl7;

        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl4;
        private LabelControl labelControl1;

        private RTF_Customer rtF_Customer_TestoIniziale;
        private RichTextBox xrRichText_DatiDitta;
        private Panel panelControl_HeaderPage;
        private Panel panelBody;

        public void TESTO_INIZIALE_LOAD()
        {
            try
            {
                //HEADER PAGE
                this.BackgroundImage = Utility.Utility.resizeImage(MmToPx(210), MmToPx(297), Utility.Utility.getImageFromByteArray(_templateReport.BackgroundImageSP));
                this.BackgroundImageLayout = ImageLayout.Center;
                labelControlHeaderPageLabe1.BorderStyle = BorderStyles.Default;
                Font fontHeaderPageLabel = new Font(_templateReport.HeaderPageLabelFontSP, float.Parse(ConnectionUtility.ConnectDB.NZ(_templateReport.HeaderPageLabelFontSizeSP, 0).ToString()));
                Color colHeaderPageLabe = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_templateReport.HeaderPageLabelForeColorSP, 0).ToString()));
                Point pntHeaderPageLabel = new Point(int.Parse(ConnectionUtility.ConnectDB.NZ(_templateReport.HeaderPageLabelLocationXSP, 0).ToString()), int.Parse(ConnectionUtility.ConnectDB.NZ(_templateReport.HeaderPageLabelLocationYSP, 0).ToString()));
                labelControlHeaderPageLabe1.Font = fontHeaderPageLabel;
                labelControlHeaderPageLabe1.ForeColor = colHeaderPageLabe;
                labelControlHeaderPageLabe1.Padding = new Padding(pntHeaderPageLabel.X, pntHeaderPageLabel.Y, 0, 0);
                if (_templateReport.HeaderPageLabelMultilineSP)
                {
                    labelControlHeaderPageLabe1.Text = Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() +
                                          "\r\n - " + Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                }
                else
                {
                    labelControlHeaderPageLabe1.Text = Translator.LanguageTranslate.LanguageMessage("ID_Data") + " " + DateTime.Today.ToShortDateString() +
                                         " - " + Translator.LanguageTranslate.LanguageMessage("ID_PropostaN") + " 0123456789";
                }

                //FOOTER PAGE
                Font fontFooterPageValue2 = new Font(_templateReport.FooterPageNumberFontSP, float.Parse(ConnectionUtility.ConnectDB.NZ(_templateReport.FooterPageNumberFontSizeSP, 0).ToString()));
                Color colFooterPageValue2 = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_templateReport.FooterPageNumberForeColorSP, 0).ToString()));
                labelControl_FooterPageValue2.BorderStyle = BorderStyles.Default;
                labelControl_FooterPageValue2.Font = fontFooterPageValue2;
                labelControl_FooterPageValue2.ForeColor = colFooterPageValue2;
                labelControl_FooterPageValue2.Text = "888";
                Font fontFooterPageValue1 = new Font(_templateReport.FooterPageCompanyFontSP, float.Parse(ConnectionUtility.ConnectDB.NZ(_templateReport.FooterPageCompanyFontSizeSP, 0).ToString()));
                Color colFooterPageValue1 = Color.FromArgb(int.Parse(ConnectionUtility.ConnectDB.NZ(_templateReport.FooterPageCompanyForeColorSP, 0).ToString()));
                if (_templateReport != null)
                {
                    if (_templateReport.DatiDittaRTF != null)
                    {
                        this.xrRichText_DatiDitta.BorderStyle = BorderStyle.None;
                        this.xrRichText_DatiDitta.Rtf = _templateReport.DatiDittaRTF;
                        this.xrRichText_DatiDitta.BringToFront();
                    }
                }
                //REPEAT USER PICTURE-LOGO
                pictureEditLOGO_SP.SuspendLayout();
                pictureEditLOGO_SP.BorderStyle = BorderStyles.Default;
                pictureEditLOGO_SP.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
                pictureEditLOGO_SP.Image = Utility.Utility.getImageFromByteArray(_templateReport.LogoSP);
                pictureEditLOGO_SP.Properties.ShowScrollBars = false;
                pictureEditLOGO_SP.Properties.ZoomingOperationMode = DevExpress.XtraEditors.Repository.ZoomingOperationMode.Default;
                Size sizePictureLOGO = new Size();
                double LogoWidthConvertedSP = 0;
                double.TryParse(_templateReport.LogoWidthSP.ToString(), out LogoWidthConvertedSP);
                sizePictureLOGO.Width = MmToPx(LogoWidthConvertedSP);
                double LogoHeightConvertedSP = 0;
                double.TryParse(_templateReport.LogoHeightSP.ToString(), out LogoHeightConvertedSP);
                sizePictureLOGO.Height = MmToPx(LogoHeightConvertedSP);
                pictureEditLOGO_SP.Size = sizePictureLOGO;
                Point pntPictureLOGO = new Point();
                double LogoLocationXConvertedSP = 0;
                double.TryParse(_templateReport.LogoLocationXSP.ToString(), out LogoLocationXConvertedSP);
                LogoLocationXConvertedSP = LogoLocationXConvertedSP - TemplateReport.OFFSET_MARGIN_X / 10;
                pntPictureLOGO.X = MmToPx(LogoLocationXConvertedSP);
                double LogoLocationYConvertedSP = 0;
                double.TryParse(_templateReport.LogoLocationYSP.ToString(), out LogoLocationYConvertedSP);
                LogoLocationYConvertedSP = LogoLocationYConvertedSP - TemplateReport.OFFSET_MARGIN_Y / 10;
                pntPictureLOGO.Y = MmToPx(LogoLocationYConvertedSP);
                pictureEditLOGO_SP.Location = pntPictureLOGO;
                pictureEditLOGO_SP.ResumeLayout();
                pictureEditLOGO_SP.Refresh();

                this.rtF_Customer_TestoIniziale.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

                if (this.rtF_Customer_TestoIniziale.Text.Equals(""))
                {
                    this.rtF_Customer_TestoIniziale.Text = Translator.LanguageTranslate.LanguageMessage("ID_Digitare4");
                }
                this.rtF_Customer_TestoIniziale.AllInOnePage = true;
                this.rtF_Customer_TestoIniziale.HeightRTF = 180f;
                this.rtF_Customer_TestoIniziale.WidthRTF = 190f;

                this.rtF_Customer_TestoIniziale.loadDefaultSetting(_templateReport.FontModel);
                this.Enabled = _templateReport.StampaTestoIn;

                ShowAllControls(_templateReport.StampaTestoIn);
                _isLoading = false;
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message + "", ex.StackTrace, Log.LogMsgType.ERROR);
                _isLoading = false;
            }
        }

        public void setTestoInizialeRTF(string rtfTxt)
        {

            try
            {
                rtF_Customer_TestoIniziale.RtfText = rtfTxt;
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
        private void ShowAllControls(bool visible)
        {
            try
            {
                foreach (var control in (Controls))
                {
                    (control as Control).Visible = visible;
                    ShowAllControls((control as Control), visible);
                }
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
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
        }
        private void ShowAllControls(Control ctrl, bool IsEnabled)
        {
            try
            {
                foreach (var objControl in (ctrl.Controls))
                {
                    try
                    {
                        (objControl as Control).Visible = IsEnabled;
                        ShowAllControls((objControl as Control), IsEnabled);
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                }
            }
            catch (Exception)
            {


            }
        }

        private void rtF_Customer_TestoIniziale_KeyUp(object sender, KeyEventArgs e)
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


        public int MmToPx(double mm)
        {
            int retVal = 0;
            try
            {
                mm = mm * PixelUnitFactor.millimetri;
                int.TryParse(Math.Round(mm).ToString(), out retVal);
            }
            catch (Exception ex)
            {
                FPDLogError.writeLogMessage(ex.Message, ex.StackTrace, Log.LogMsgType.ERROR);
            }
            return retVal;
        }

        #endregion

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
    }
}
