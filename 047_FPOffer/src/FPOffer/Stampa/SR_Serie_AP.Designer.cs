namespace FPOffer.Stampa
{
    using System;
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;
    
    public partial class SR_Serie_AP
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_ImmagineAP;
        public DevExpress.XtraReports.Parameters.Parameter parameter_CodSerie;
        private FPOffer.DATA_EXCHANGE.DataSet_Report dataSet_Report1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_Serie_AP));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrPictureBox_ImmagineAP = new DevExpress.XtraReports.UI.XRPictureBox();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter_CodSerie = new DevExpress.XtraReports.Parameters.Parameter();
            this.dataSet_Report1 = new FPOffer.DATA_EXCHANGE.DataSet_Report();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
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
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPictureBox_ImmagineAP,
            this.FooterPageNumber,
            this.xrRichText_DatiDitta,
            this.Logo,
            this.HeaderPageLabel});
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrPictureBox_ImmagineAP
            // 
            resources.ApplyResources(this.xrPictureBox_ImmagineAP, "xrPictureBox_ImmagineAP");
            this.xrPictureBox_ImmagineAP.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrPictureBox_ImmagineAP.Name = "xrPictureBox_ImmagineAP";
            this.xrPictureBox_ImmagineAP.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.xrPictureBox_ImmagineAP.StylePriority.UseBackColor = false;
            this.xrPictureBox_ImmagineAP.StylePriority.UseBorders = false;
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
            // parameter_CodSerie
            // 
            resources.ApplyResources(this.parameter_CodSerie, "parameter_CodSerie");
            this.parameter_CodSerie.Name = "parameter_CodSerie";
            this.parameter_CodSerie.Visible = false;
            // 
            // dataSet_Report1
            // 
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SR_Serie_AP
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader});
            this.DataMember = "ConfigReport";
            this.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this, "$this");
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter_CodSerie});
            this.Version = "15.1";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_SERIE_AP_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
