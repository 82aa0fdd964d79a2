namespace FPOffer.Stampa
{
    partial class SR_TestoIniziale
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_TestoIniziale));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.xrLabel_DatiContatto = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_CantCitta = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_DataPrev = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_IdPrev = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_TipoDoc = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_DenCon = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_Spettle = new DevExpress.XtraReports.UI.XRLabel();
            this.xrRichText_TestoIniziale = new DevExpress.XtraReports.UI.XRRichText();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestoIniziale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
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
            // Logo
            // 
            resources.ApplyResources(this.Logo, "Logo");
            this.Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.Logo.Name = "Logo";
            this.Logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Logo.StylePriority.UseBackColor = false;
            this.Logo.StylePriority.UseBorders = false;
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
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_DatiDitta,
            this.xrLabel_DatiContatto,
            this.xrLabel_CantCitta,
            this.xrLabel_DataPrev,
            this.xrLabel_IdPrev,
            this.xrLabel_TipoDoc,
            this.xrLabel_DenCon,
            this.xrLabel_Spettle,
            this.xrRichText_TestoIniziale,
            this.HeaderPageLabel,
            this.Logo,
            this.FooterPageNumber});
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
            // xrLabel_DatiContatto
            // 
            resources.ApplyResources(this.xrLabel_DatiContatto, "xrLabel_DatiContatto");
            this.xrLabel_DatiContatto.Multiline = true;
            this.xrLabel_DatiContatto.Name = "xrLabel_DatiContatto";
            this.xrLabel_DatiContatto.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_DatiContatto.StylePriority.UseFont = false;
            // 
            // xrLabel_CantCitta
            // 
            resources.ApplyResources(this.xrLabel_CantCitta, "xrLabel_CantCitta");
            this.xrLabel_CantCitta.Name = "xrLabel_CantCitta";
            this.xrLabel_CantCitta.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_CantCitta.StylePriority.UseFont = false;
            this.xrLabel_CantCitta.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_DataPrev
            // 
            resources.ApplyResources(this.xrLabel_DataPrev, "xrLabel_DataPrev");
            this.xrLabel_DataPrev.Name = "xrLabel_DataPrev";
            this.xrLabel_DataPrev.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_DataPrev.StylePriority.UseFont = false;
            this.xrLabel_DataPrev.StylePriority.UseTextAlignment = false;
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
            // xrLabel_TipoDoc
            // 
            resources.ApplyResources(this.xrLabel_TipoDoc, "xrLabel_TipoDoc");
            this.xrLabel_TipoDoc.Name = "xrLabel_TipoDoc";
            this.xrLabel_TipoDoc.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_TipoDoc.StylePriority.UseFont = false;
            this.xrLabel_TipoDoc.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_DenCon
            // 
            resources.ApplyResources(this.xrLabel_DenCon, "xrLabel_DenCon");
            this.xrLabel_DenCon.Name = "xrLabel_DenCon";
            this.xrLabel_DenCon.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_DenCon.StylePriority.UseFont = false;
            this.xrLabel_DenCon.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_Spettle
            // 
            resources.ApplyResources(this.xrLabel_Spettle, "xrLabel_Spettle");
            this.xrLabel_Spettle.Name = "xrLabel_Spettle";
            this.xrLabel_Spettle.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_Spettle.StylePriority.UseFont = false;
            this.xrLabel_Spettle.StylePriority.UseTextAlignment = false;
            // 
            // xrRichText_TestoIniziale
            // 
            this.xrRichText_TestoIniziale.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrRichText_TestoIniziale.CanGrow = false;
            resources.ApplyResources(this.xrRichText_TestoIniziale, "xrRichText_TestoIniziale");
            this.xrRichText_TestoIniziale.Name = "xrRichText_TestoIniziale";
            this.xrRichText_TestoIniziale.SerializableRtfString = resources.GetString("xrRichText_TestoIniziale.SerializableRtfString");
            this.xrRichText_TestoIniziale.StylePriority.UseBorders = false;
            // 
            // SR_TestoIniziale
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader});
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_TestoIniziale_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_TestoIniziale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_TestoIniziale;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_DatiContatto;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_CantCitta;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_DataPrev;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_IdPrev;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_TipoDoc;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_DenCon;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_Spettle;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
    }
}
