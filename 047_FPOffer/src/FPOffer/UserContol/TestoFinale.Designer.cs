
namespace FPOffer.UserContol
{
    partial class TestoFinale
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestoFinale));
            this.panelControl_HeaderPage = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_FooterPage = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2 = new DevExpress.XtraEditors.LabelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rtF_Customer_TestoFinale = new RTF_Customer();
            this.panelControl_HeaderPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP.Properties)).BeginInit();
            this.panelControl_FooterPage.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.panel1.Controls.Add(this.rtF_Customer_TestoFinale);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // rtF_Customer_TestoFinale
            // 
            this.rtF_Customer_TestoFinale.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.rtF_Customer_TestoFinale.AllInOnePage = true;
            this.rtF_Customer_TestoFinale.Appearance.Text.Font = ((System.Drawing.Font)(resources.GetObject("rtF_Customer_TestoFinale.Appearance.Text.Font")));
            this.rtF_Customer_TestoFinale.Appearance.Text.Options.UseFont = true;
            this.rtF_Customer_TestoFinale.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rtF_Customer_TestoFinale.DefaultMenuItem = new int[] {
        0,
        1,
        2,
        14,
        12,
        13,
        16};
            this.rtF_Customer_TestoFinale.DisabledAllPopupMenu = false;
            resources.ApplyResources(this.rtF_Customer_TestoFinale, "rtF_Customer_TestoFinale");
            this.rtF_Customer_TestoFinale.HeightRTF = 279.4F;
            this.rtF_Customer_TestoFinale.Name = "rtF_Customer_TestoFinale";
            this.rtF_Customer_TestoFinale.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.rtF_Customer_TestoFinale.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.rtF_Customer_TestoFinale.Options.MailMerge.KeepLastParagraph = false;
            this.rtF_Customer_TestoFinale.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.rtF_Customer_TestoFinale.Unit = DevExpress.Office.DocumentUnit.Millimeter;
            this.rtF_Customer_TestoFinale.WidthRTF = 210.0086F;
            this.rtF_Customer_TestoFinale.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtF_Customer_TestoFinale_KeyUp);
            // 
            // TestoFinale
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
            this.Name = "TestoFinale";
            this.Load += new System.EventHandler(this.TestoFinale_Load);
            this.panelControl_HeaderPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP.Properties)).EndInit();
            this.panelControl_FooterPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelControl_HeaderPage;
        private DevExpress.XtraEditors.PictureEdit pictureEditLOGO_SP;
        private DevExpress.XtraEditors.LabelControl labelControlHeaderPageLabe1;
        private System.Windows.Forms.Panel panelControl_FooterPage;
        private DevExpress.XtraEditors.LabelControl labelControl_FooterPageValue2;
        private System.Windows.Forms.Panel panel1;
        private RTF_Customer rtF_Customer_TestoFinale;
        private System.Windows.Forms.RichTextBox xrRichText_DatiDitta;
    }
}
