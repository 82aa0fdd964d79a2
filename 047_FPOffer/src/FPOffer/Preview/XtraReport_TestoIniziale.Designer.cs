namespace FPOffer.Preview
{
    partial class XtraReport_TestoIniziale
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_TestoIniziale;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CantCitta;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_DenCon;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TipoDoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_IdPrev;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_DataPrev;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_Spettle;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_DatiContatto;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_TestoIniziale));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel_CantCitta = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TipoDoc = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IdPrev = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_DataPrev = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_Spettle = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_DatiContatto = new DevExpress.XtraReports.UI.XRLabel();
            this.xrRichText_TestoIniziale = new DevExpress.XtraReports.UI.XRRichText();
            this.xrLabel_DenCon = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestoIniziale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel_CantCitta,
            this.xrLabel_TipoDoc,
            this.xrLabel_IdPrev,
            this.xrLabel_DataPrev,
            this.xrLabel_Spettle,
            this.xrLabel_DatiContatto,
            this.xrRichText_TestoIniziale,
            this.xrLabel_DenCon});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrLabel_CantCitta
            // 
            resources.ApplyResources(this.xrLabel_CantCitta, "xrLabel_CantCitta");
            this.xrLabel_CantCitta.Name = "xrLabel_CantCitta";
            this.xrLabel_CantCitta.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CantCitta.StylePriority.UseFont = false;
            this.xrLabel_CantCitta.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_TipoDoc
            // 
            resources.ApplyResources(this.xrLabel_TipoDoc, "xrLabel_TipoDoc");
            this.xrLabel_TipoDoc.Name = "xrLabel_TipoDoc";
            this.xrLabel_TipoDoc.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_TipoDoc.StylePriority.UseFont = false;
            this.xrLabel_TipoDoc.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_IdPrev
            // 
            resources.ApplyResources(this.xrLabel_IdPrev, "xrLabel_IdPrev");
            this.xrLabel_IdPrev.Multiline = true;
            this.xrLabel_IdPrev.Name = "xrLabel_IdPrev";
            this.xrLabel_IdPrev.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_IdPrev.StylePriority.UseFont = false;
            this.xrLabel_IdPrev.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_DataPrev
            // 
            resources.ApplyResources(this.xrLabel_DataPrev, "xrLabel_DataPrev");
            this.xrLabel_DataPrev.Name = "xrLabel_DataPrev";
            this.xrLabel_DataPrev.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_DataPrev.StylePriority.UseFont = false;
            this.xrLabel_DataPrev.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_Spettle
            // 
            resources.ApplyResources(this.xrLabel_Spettle, "xrLabel_Spettle");
            this.xrLabel_Spettle.Name = "xrLabel_Spettle";
            this.xrLabel_Spettle.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_Spettle.StylePriority.UseFont = false;
            this.xrLabel_Spettle.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_DatiContatto
            // 
            resources.ApplyResources(this.xrLabel_DatiContatto, "xrLabel_DatiContatto");
            this.xrLabel_DatiContatto.Multiline = true;
            this.xrLabel_DatiContatto.Name = "xrLabel_DatiContatto";
            this.xrLabel_DatiContatto.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_DatiContatto.StylePriority.UseFont = false;
            // 
            // xrRichText_TestoIniziale
            // 
            resources.ApplyResources(this.xrRichText_TestoIniziale, "xrRichText_TestoIniziale");
            this.xrRichText_TestoIniziale.Name = "xrRichText_TestoIniziale";
            this.xrRichText_TestoIniziale.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 254F);
            this.xrRichText_TestoIniziale.SerializableRtfString = resources.GetString("xrRichText_TestoIniziale.SerializableRtfString");
            this.xrRichText_TestoIniziale.StylePriority.UseFont = false;
            this.xrRichText_TestoIniziale.StylePriority.UsePadding = false;
            // 
            // xrLabel_DenCon
            // 
            resources.ApplyResources(this.xrLabel_DenCon, "xrLabel_DenCon");
            this.xrLabel_DenCon.Name = "xrLabel_DenCon";
            this.xrLabel_DenCon.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_DenCon.StylePriority.UseFont = false;
            this.xrLabel_DenCon.StylePriority.UseTextAlignment = false;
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
            // XtraReport_TestoIniziale
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter});
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.AfterPrint += new System.EventHandler(this.XtraReport_TestoIniziale_AfterPrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestoIniziale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
