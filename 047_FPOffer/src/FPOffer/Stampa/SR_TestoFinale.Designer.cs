namespace FPOffer.Stampa
{
    partial class SR_TestoFinale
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

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_TestoFinale));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrRichText_TestoFinale = new DevExpress.XtraReports.UI.XRRichText();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestoFinale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_TestoFinale});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrRichText_TestoFinale
            // 
            this.xrRichText_TestoFinale.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrRichText_TestoFinale.CanShrink = true;
            resources.ApplyResources(this.xrRichText_TestoFinale, "xrRichText_TestoFinale");
            this.xrRichText_TestoFinale.Name = "xrRichText_TestoFinale";
            this.xrRichText_TestoFinale.SerializableRtfString = resources.GetString("xrRichText_TestoFinale.SerializableRtfString");
            this.xrRichText_TestoFinale.StylePriority.UseBorders = false;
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
            // ReportHeader
            // 
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.KeepTogether = true;
            this.ReportHeader.Name = "ReportHeader";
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
            // Logo
            // 
            this.Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.Logo, "Logo");
            this.Logo.Name = "Logo";
            this.Logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Logo.StylePriority.UseBorders = false;
            // 
            // HeaderPageLabel
            // 
            resources.ApplyResources(this.HeaderPageLabel, "HeaderPageLabel");
            this.HeaderPageLabel.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.HeaderPageLabel.Name = "HeaderPageLabel";
            this.HeaderPageLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(400, 5, 0, 0, 254F);
            this.HeaderPageLabel.StylePriority.UseBackColor = false;
            this.HeaderPageLabel.StylePriority.UseBorders = false;
            this.HeaderPageLabel.StylePriority.UsePadding = false;
            // 
            // FooterPageNumber
            // 
            this.FooterPageNumber.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.FooterPageNumber.StylePriority.UseBorders = false;
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            this.FooterPageNumber.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.FooterPageNumber_PrintOnPage);
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_DatiDitta,
            this.FooterPageNumber});
            resources.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Name = "PageFooter";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.HeaderPageLabel,
            this.Logo});
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Name = "PageHeader";
            // 
            // ReportFooter
            // 
            resources.ApplyResources(this.ReportFooter, "ReportFooter");
            this.ReportFooter.Name = "ReportFooter";
            this.ReportFooter.PrintAtBottom = true;
            this.ReportFooter.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReportFooter_BeforePrint);
            // 
            // SR_TestoFinale
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.PageFooter,
            this.PageHeader,
            this.ReportFooter});
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_TestoFinale_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestoFinale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_TestoFinale;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
    }
}
