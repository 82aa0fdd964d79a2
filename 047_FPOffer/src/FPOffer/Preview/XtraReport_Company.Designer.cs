namespace FPOffer.Preview
{
    partial class XtraReport_Company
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_Company));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrRichText_Company = new DevExpress.XtraReports.UI.XRRichText();
            this.xrPictureBox_LogoCompany = new DevExpress.XtraReports.UI.XRPictureBox();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_Company)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_Company,
            this.xrPictureBox_LogoCompany});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrRichText_Company
            // 
            resources.ApplyResources(this.xrRichText_Company, "xrRichText_Company");
            this.xrRichText_Company.Name = "xrRichText_Company";
            this.xrRichText_Company.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrRichText_Company.SerializableRtfString = resources.GetString("xrRichText_Company.SerializableRtfString");
            this.xrRichText_Company.StylePriority.UseFont = false;
            this.xrRichText_Company.StylePriority.UsePadding = false;
            // 
            // xrPictureBox_LogoCompany
            // 
            resources.ApplyResources(this.xrPictureBox_LogoCompany, "xrPictureBox_LogoCompany");
            this.xrPictureBox_LogoCompany.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_LogoCompany.Name = "xrPictureBox_LogoCompany";
            this.xrPictureBox_LogoCompany.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_LogoCompany.StylePriority.UseBackColor = false;
            this.xrPictureBox_LogoCompany.StylePriority.UseBorders = false;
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
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.Logo,
            this.HeaderPageLabel});
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.StylePriority.UseBackColor = false;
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
            this.HeaderPageLabel.StylePriority.UseBackColor = false;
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
            this.FooterPageNumber.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.FooterPageNumber.StylePriority.UseBorders = false;
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            // 
            // XtraReport_Company
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter});
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.AfterPrint += new System.EventHandler(this.XtraReport_Company_AfterPrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_Company)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_Company;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_LogoCompany;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
    }
}
