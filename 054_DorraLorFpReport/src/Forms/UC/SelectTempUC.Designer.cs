namespace DorraLor.FpReport.Forms.UC
{
    partial class SelectTempUC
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
            this.c1Doc = new C1.C1Preview.C1PrintDocument();
            this.c1ppMain = new C1.Win.C1Preview.C1PreviewPane();
            this.pnlPrevious = new System.Windows.Forms.Panel();
            this.pnlNext = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.c1ppMain)).BeginInit();
            this.SuspendLayout();
            // 
            // c1Doc
            // 
            this.c1Doc.DocumentInfo.Creator = "C1Reports Engine version 4.6.20111.54307";
            this.c1Doc.EmfType = System.Drawing.Imaging.EmfType.EmfPlusDual;
            this.c1Doc.PageLayouts.Default.PageSettings = new C1.C1Preview.C1PageSettings(false, System.Drawing.Printing.PaperKind.A4, false, "10mm", "10mm", "10mm", "10mm", System.Drawing.Printing.PaperSourceKind.FormSource, 15, null, System.Drawing.Printing.PrinterResolutionKind.Custom, 600, 600);
            this.c1Doc.TagsInputDialogClass = null;
            // 
            // c1ppMain
            // 
            this.c1ppMain.BackColor = System.Drawing.Color.Transparent;
            this.c1ppMain.Cols = 2;
            this.c1ppMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1ppMain.Document = this.c1Doc;
            this.c1ppMain.Location = new System.Drawing.Point(0, 0);
            this.c1ppMain.Name = "c1ppMain";
            this.c1ppMain.PageLayout = C1.Win.C1Preview.PageLayoutEnum.TwoPages;
            this.c1ppMain.PagesPadding = new System.Drawing.Size(8, 9);
            this.c1ppMain.ShowRulers = C1.Win.C1Preview.ShowRulersFlags.None;
            this.c1ppMain.SidesPadding = new System.Drawing.Size(70, 8);
            this.c1ppMain.Size = new System.Drawing.Size(1075, 775);
            this.c1ppMain.TabIndex = 21;
            this.c1ppMain.ZoomSteps = new float[] {
        0.25F,
        0.5F,
        1F,
        1.5F,
        2F};
            // 
            // pnlPrevious
            // 
            this.pnlPrevious.BackgroundImage = global::DorraLor.FpReport.Properties.Resources.previous;
            this.pnlPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlPrevious.Location = new System.Drawing.Point(-2, 388);
            this.pnlPrevious.Name = "pnlPrevious";
            this.pnlPrevious.Size = new System.Drawing.Size(47, 53);
            this.pnlPrevious.TabIndex = 24;
            this.pnlPrevious.Click += new System.EventHandler(this.pnlPrevious_Click);
            // 
            // pnlNext
            // 
            this.pnlNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNext.BackgroundImage = global::DorraLor.FpReport.Properties.Resources.next;
            this.pnlNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlNext.Location = new System.Drawing.Point(1030, 388);
            this.pnlNext.Name = "pnlNext";
            this.pnlNext.Size = new System.Drawing.Size(47, 53);
            this.pnlNext.TabIndex = 25;
            this.pnlNext.Click += new System.EventHandler(this.pnlNext_Click);
            // 
            // SelectTempUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.pnlNext);
            this.Controls.Add(this.pnlPrevious);
            this.Controls.Add(this.c1ppMain);
            this.Name = "SelectTempUC";
            this.Size = new System.Drawing.Size(1075, 775);
            this.Load += new System.EventHandler(this.SelectTempUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1ppMain)).EndInit();
            this.ResumeLayout(false);
        }
        private C1.C1Preview.C1PrintDocument c1Doc;
        private C1.Win.C1Preview.C1PreviewPane c1ppMain;
        private System.Windows.Forms.Panel pnlPrevious;
        private System.Windows.Forms.Panel pnlNext;
        #endregion

    }
}
