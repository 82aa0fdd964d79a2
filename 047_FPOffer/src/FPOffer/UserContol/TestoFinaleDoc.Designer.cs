
namespace FPOffer.UserContol
{
    partial class TestoFinaleDoc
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestoFinaleDoc));
            this.panel1 = new System.Windows.Forms.Panel();
            this.rtF_Customer_TestoFinale = new RTF_Customer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.rtF_Customer_TestoFinale.TextChanged += new System.EventHandler(this.rtF_Customer_TestoFinale_TextChanged);
            // 
            // TestoFinaleDoc
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.MaximumSize = new System.Drawing.Size(792, 930);
            this.MinimumSize = new System.Drawing.Size(792, 930);
            this.Name = "TestoFinaleDoc";
            this.Load += new System.EventHandler(this.TestoFinale_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private RTF_Customer rtF_Customer_TestoFinale;
    }
}
