/*
 * A topmost wait window that shows a message, an optional marquee bar, a stepped progress bar and
 * an optional stop button while long work keeps the UI thread busy. Callers set MessageText,
 * FormTitle, Passo and Pmaxvalue, call MostraAttesa, advance with IncrementaPrgControl and hide
 * with ChiudiAttesa. Most methods that change controls end with Application.DoEvents so the window
 * repaints between steps of that work. FormClosing cancels a close and hides the window instead.
 * When Program._IS_WEB_APPLICATION is true, MostraAttesa, MostraProgress and MostraStopDownload do
 * nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using FPOffer.Utility;
using DevExpress.XtraPivotGrid;
using MySql.Data.MySqlClient;
using DevExpress.XtraEditors.Repository;
using FPOffer;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraReports.Native;
using System.ComponentModel;
using System.ServiceModel;
using FPOffer.Translator;

namespace FPOffer.Utility
{
    public class waitForm : XtraForm
    {

        /// <summary>
        /// Step size for PerformStep; it reaches the bar only when Pmaxvalue is set.
        /// </summary>
        int passo = 1;
        int _pmaxvalue = 0;
        /// <summary>
        /// Both default texts are translated once, when the form is created.
        /// </summary>
        string title_ = LanguageTranslate.LanguageMessage("ID_ATTENDERE_PREGO");
        string messageText_ = LanguageTranslate.LanguageMessage("ID_Elaborazione_cors");
        bool _PrimoPiano = true;

        public waitForm()
        {
            InitializeComponent();
        }

        #region PROPRIETA'
        public int Passo
        {
            get { return passo; }
            set { passo = value; }
        }

         /// <summary>
         /// Set Passo before this property: the setter resets the bar to 0 and copies passo into
         /// Step, e.g. Passo 5 then Pmaxvalue 200 means 40 IncrementaPrgControl calls fill the bar.
         /// waitForm_Load resets the range on first display, so set it after the form has been
         /// shown once.
         /// </summary>
         public int Pmaxvalue
        {
            get { return _pmaxvalue; }
            set
            {
                _pmaxvalue = value;


                progressBarControl1.Properties.DisplayFormat.FormatString = "n0";
                progressBarControl1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;


                progressBarControl1.Position = 0;
                progressBarControl1.EditValue = 0;
                Application.DoEvents();


                progressBarControl1.Properties.Step = passo;
                progressBarControl1.Properties.Minimum = 0;


                progressBarControl1.Properties.Maximum = value;
            }
        }

        public bool PrimoPiano
        {
            get { return _PrimoPiano; }
            set { _PrimoPiano = value; }
        }
        public string MessageText
        {
            get
            {
                return messageText_;
            }
            set
            {
                messageText_ = value;

                // Also updates the label at once, so an already visible window shows the new text.
                lbl_messaggio.Text = messageText_;
            }
        }
       
        public string FormTitle
        {
            get
            {
                return title_;
            }
            set
            {
                title_ = value;
                this.Text = title_;
            }
        }
        #endregion

        #region METODI

        /// <summary>
        /// Does nothing when the window is already hidden.
        /// </summary>
        public void ChiudiAttesa()
        {
            if (this.Visible == true)
            {
                this.Dispose();
                this.Close();
            }
        }

        public void RefreshAttesa()
        {
            if (this.Visible == true)
            {
                this.MostraAttesa();
            }
        }

         /// <summary>
         /// Returns at once if already visible, so repeated calls do not re-show; otherwise applies
         /// the stored title and message before showing the window topmost.
         /// </summary>
         public void MostraAttesa()
        {
            if (Program._IS_WEB_APPLICATION == false)
            {
                if (this.Visible == true) return;
                this.TopMost = true;
                this.TopLevel = true;

                this.Text = title_;

                lbl_messaggio.Text = messageText_;


                this.Show();
                this.Visible = true;
                this.BringToFront();

                // Lets the window paint before the caller resumes its blocking work.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Same as MostraAttesa, but the window is shown as owned by FormChiamante, so it stays
        /// above that form.
        /// </summary>
        public void MostraAttesa(IWin32Window FormChiamante)
        {
            if (Program._IS_WEB_APPLICATION == false)
            {
                if (this.Visible == true) return;
                this.TopMost = true;
                this.TopLevel = true;

                this.Text = title_;

                lbl_messaggio.Text = messageText_;


                this.Show(FormChiamante);
                this.Visible = true;
                this.BringToFront();

                Application.DoEvents();
            }
        }
        
        
        /// <summary>
        /// Starts the cycling marquee bar, which shows activity without a known total.
        /// </summary>
        public void MostraProgress()
        {
            if (Program._IS_WEB_APPLICATION == false)
            {
                marqueeProgressBarControl1.Visible = true;
                marqueeProgressBarControl1.Properties.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.Cycle;
                marqueeProgressBarControl1.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Unlike MostraProgress, this runs whatever Program._IS_WEB_APPLICATION holds.
        /// </summary>
        public void NascondiProgress()
        {
            marqueeProgressBarControl1.Visible = false;
            Application.DoEvents();
        }


        /// <summary>
        /// Moves the bar back to 0 without changing Minimum, Maximum or Step.
        /// </summary>
        public void AzzeraProgress()
        {
            this.progressBarControl1.Position = 0;
            this.progressBarControl1.EditValue = 0;
            Application.DoEvents();
        }

        

        public void ViewPrgControl()
        {
            
            this.progressBarControl1.EditValue = 0;
            progressBarControl1.Visible = true;
            Application.DoEvents();

        }

        public void HidePrgControl()
        {
            
            this.progressBarControl1.Visible = false;
            Application.DoEvents();

        }

        /// <summary>
        /// Advances by Properties.Step, which Pmaxvalue copies from Passo and waitForm_Load sets to
        /// 1.
        /// </summary>
        public void IncrementaPrgControl()
        {
            this.progressBarControl1.PerformStep();
            Application.DoEvents();
        }


        /// <summary>
        /// The button is hidden again by its own Click handler.
        /// </summary>
        public void MostraStopDownload()
        {
            if (Program._IS_WEB_APPLICATION == false)
            {

                this.simpleButton_StopDownload.Visible = true;
                Application.DoEvents();
            }
        }
#endregion

        /// <summary>
        /// Fires on both show and hide and copies the stored title and message back onto the
        /// window.
        /// </summary>
        private void waitForm_VisibleChanged(object sender, EventArgs e)
        {
            this.Text = title_;
            lbl_messaggio.Text = messageText_;
            Application.DoEvents();
        }

        private void waitForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Cancelling keeps the form and its controls alive; the window is hidden, both
                // bars are hidden and the stepped bar is cleared.
                e.Cancel = true;
                this.Visible = false;
                progressBarControl1.Visible = false;
                this.progressBarControl1.EditValue = 0;
                marqueeProgressBarControl1.Visible = false;
                Application.DoEvents();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs once, before the first display, and sets the bar to 0..100 with step 1, replacing
        /// any earlier Pmaxvalue or Passo.
        /// </summary>
        private void waitForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.progressBarControl1.Position = 0;
                this.progressBarControl1.Properties.Step = 1;
                this.progressBarControl1.Properties.Minimum = 0;
                this.progressBarControl1.Properties.Maximum = 100;
                Application.DoEvents();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// F7 hides the window; KeyPreview lets the key reach the form even when a child control
        /// has focus.
        /// </summary>
        private void waitForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F7)
            
                this.Hide();

        }

        /// <summary>
        /// Shows the bar value followed by a percent sign without scaling, so position 40 of 200
        /// reads 40 %; it matches a percentage when Maximum is 100.
        /// </summary>
        private void progressBarControl1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {

            double position = Convert.ToDouble(e.Value);
            e.DisplayText = position.ToString("n0") + " %";
            Application.DoEvents();

        }

        /// <summary>
        /// Sets the static stop flag on RibbonForm_ValidationUpdatesSeries and hides the button, so
        /// it can be pressed once per MostraStopDownload call.
        /// </summary>
        private void simpleButton_StopDownload_Click(object sender, EventArgs e)
        {
            RibbonForm_ValidationUpdatesSeries._stop = true;
            this.simpleButton_StopDownload.Visible = false;
        }

        #region DESIGNER

        private DevExpress.XtraEditors.LabelControl lbl_messaggio;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_StopDownload;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container that owns imageCollection1, then the form itself.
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
        /// Builds the controls from the form's resources and wires the FormClosing, Load,
        /// VisibleChanged and KeyDown handlers plus the bar's CustomDisplayText and the button's
        /// Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(waitForm));
            this.lbl_messaggio = new DevExpress.XtraEditors.LabelControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.simpleButton_StopDownload = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_messaggio
            // 
            this.lbl_messaggio.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbl_messaggio.Appearance.Font")));
            this.lbl_messaggio.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lbl_messaggio.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbl_messaggio.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.lbl_messaggio, "lbl_messaggio");
            this.lbl_messaggio.Name = "lbl_messaggio";
            // 
            // marqueeProgressBarControl1
            // 
            resources.ApplyResources(this.marqueeProgressBarControl1, "marqueeProgressBarControl1");
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("marqueeProgressBarControl1.Properties.Appearance.BackColor")));
            this.marqueeProgressBarControl1.Properties.ProgressAnimationMode = DevExpress.Utils.Drawing.ProgressAnimationMode.Cycle;
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            // 
            // simpleButton_StopDownload
            // 
            resources.ApplyResources(this.simpleButton_StopDownload, "simpleButton_StopDownload");
            this.simpleButton_StopDownload.ImageIndex = 0;
            this.simpleButton_StopDownload.ImageList = this.imageCollection1;
            this.simpleButton_StopDownload.Name = "simpleButton_StopDownload";
            this.simpleButton_StopDownload.Click += new System.EventHandler(this.simpleButton_StopDownload_Click);
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Stop.png");
            // 
            // waitForm
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("waitForm.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbl_messaggio);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Controls.Add(this.simpleButton_StopDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "waitForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.waitForm_FormClosing);
            this.Load += new System.EventHandler(this.waitForm_Load);
            this.VisibleChanged += new System.EventHandler(this.waitForm_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.waitForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

       
    }
}
