namespace FPOffer.Stampa
{
	partial class SR_CoverFront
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_CoverFront));
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
			this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
			this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
			this.LogoCover = new DevExpress.XtraReports.UI.XRPictureBox();
			this.TitleSCF = new DevExpress.XtraReports.UI.XRLabel();
			this.xrPictureBox_BackgroundImageSCF = new DevExpress.XtraReports.UI.XRPictureBox();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			resources.ApplyResources(this.Detail, "Detail");
			this.Detail.Expanded = false;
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
			this.LogoCover,
			this.TitleSCF,
			this.xrPictureBox_BackgroundImageSCF});
			resources.ApplyResources(this.ReportHeader, "ReportHeader");
			this.ReportHeader.KeepTogether = true;
			this.ReportHeader.Name = "ReportHeader";
			// 
			// LogoCover
			// 
			this.LogoCover.Borders = DevExpress.XtraPrinting.BorderSide.None;
			resources.ApplyResources(this.LogoCover, "LogoCover");
			this.LogoCover.Name = "LogoCover";
			this.LogoCover.StylePriority.UseBorders = false;
			// 
			// TitleSCF
			// 
			this.TitleSCF.CanGrow = false;
			resources.ApplyResources(this.TitleSCF, "TitleSCF");
			this.TitleSCF.Multiline = true;
			this.TitleSCF.Name = "TitleSCF";
			this.TitleSCF.Padding = new DevExpress.XtraPrinting.PaddingInfo(400, 5, 0, 0, 254F);
			this.TitleSCF.StylePriority.UsePadding = false;
			// 
			// xrPictureBox_BackgroundImageSCF
			// 
			this.xrPictureBox_BackgroundImageSCF.Borders = DevExpress.XtraPrinting.BorderSide.None;
			resources.ApplyResources(this.xrPictureBox_BackgroundImageSCF, "xrPictureBox_BackgroundImageSCF");
			this.xrPictureBox_BackgroundImageSCF.Name = "xrPictureBox_BackgroundImageSCF";
			this.xrPictureBox_BackgroundImageSCF.StylePriority.UseBorders = false;
			// 
			// SR_CoverFront
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
			this.Detail,
			this.TopMargin,
			this.BottomMargin,
			this.ReportHeader});
			resources.ApplyResources(this, "$this");
			this.Version = "13.2";
			this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_CoverFront_BeforePrint);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
		private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
		private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
		private DevExpress.XtraReports.UI.XRLabel TitleSCF;
		private DevExpress.XtraReports.UI.XRPictureBox LogoCover;
		private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox_BackgroundImageSCF;
	}
}
