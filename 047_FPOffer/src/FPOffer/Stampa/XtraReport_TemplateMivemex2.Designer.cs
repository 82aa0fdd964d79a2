namespace FPOffer.Stampa
{
    partial class XtraReport_TemplateMivemex2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReport_TemplateMivemex2));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubreport_TESTO_INIZIALE = new DevExpress.XtraReports.UI.XRSubreport();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.dataSet_Report1 = new FPOffer.DATA_EXCHANGE.DataSet_Report();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.ReportFooter = new DevExpress.XtraReports.UI.ReportFooterBand();
            this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrPageBreak1 = new DevExpress.XtraReports.UI.XRPageBreak();
            this.xrSubreport_TESTO_FINALE = new DevExpress.XtraReports.UI.XRSubreport();
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrSubreport_DETTAGLIO_VOCI = new DevExpress.XtraReports.UI.XRSubreport();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrSubreport_SERIE_ST = new DevExpress.XtraReports.UI.XRSubreport();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport_TESTO_INIZIALE});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrSubreport_TESTO_INIZIALE
            // 
            resources.ApplyResources(this.xrSubreport_TESTO_INIZIALE, "xrSubreport_TESTO_INIZIALE");
            this.xrSubreport_TESTO_INIZIALE.Name = "xrSubreport_TESTO_INIZIALE";
            this.xrSubreport_TESTO_INIZIALE.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_TESTO_INIZIALE_BeforePrint);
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
            // dataSet_Report1
            // 
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ReportHeader
            // 
            resources.ApplyResources(this.ReportHeader, "ReportHeader");
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            // 
            // ReportFooter
            // 
            this.ReportFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX,
            this.xrPageBreak1,
            this.xrSubreport_TESTO_FINALE});
            resources.ApplyResources(this.ReportFooter, "ReportFooter");
            this.ReportFooter.Name = "ReportFooter";
            this.ReportFooter.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            // 
            // xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX
            // 
            resources.ApplyResources(this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX, "xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX");
            this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX.Name = "xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX";
            this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX_BeforePrint);
            // 
            // xrPageBreak1
            // 
            resources.ApplyResources(this.xrPageBreak1, "xrPageBreak1");
            this.xrPageBreak1.Name = "xrPageBreak1";
            // 
            // xrSubreport_TESTO_FINALE
            // 
            resources.ApplyResources(this.xrSubreport_TESTO_FINALE, "xrSubreport_TESTO_FINALE");
            this.xrSubreport_TESTO_FINALE.Name = "xrSubreport_TESTO_FINALE";
            this.xrSubreport_TESTO_FINALE.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_TESTO_FINALE_BeforePrint);
            // 
            // DetailReport
            // 
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1,
            this.GroupHeader1,
            this.GroupFooter1});
            this.DetailReport.DataMember = "Serie";
            this.DetailReport.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this.DetailReport, "DetailReport");
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport_DETTAGLIO_VOCI});
            resources.ApplyResources(this.Detail1, "Detail1");
            this.Detail1.Name = "Detail1";
            // 
            // xrSubreport_DETTAGLIO_VOCI
            // 
            resources.ApplyResources(this.xrSubreport_DETTAGLIO_VOCI, "xrSubreport_DETTAGLIO_VOCI");
            this.xrSubreport_DETTAGLIO_VOCI.Name = "xrSubreport_DETTAGLIO_VOCI";
            this.xrSubreport_DETTAGLIO_VOCI.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_DETTAGLIO_VOCI_BeforePrint);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrSubreport_SERIE_ST});
            resources.ApplyResources(this.GroupHeader1, "GroupHeader1");
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("ProgStampa", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending),
            new DevExpress.XtraReports.UI.GroupField("CodSerie", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // xrSubreport_SERIE_ST
            // 
            this.xrSubreport_SERIE_ST.CanShrink = true;
            resources.ApplyResources(this.xrSubreport_SERIE_ST, "xrSubreport_SERIE_ST");
            this.xrSubreport_SERIE_ST.Name = "xrSubreport_SERIE_ST";
            this.xrSubreport_SERIE_ST.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_SERIE_ST_BeforePrint);
            // 
            // GroupFooter1
            // 
            resources.ApplyResources(this.GroupFooter1, "GroupFooter1");
            this.GroupFooter1.Name = "GroupFooter1";
            this.GroupFooter1.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
            // 
            // XtraReport_TemplateMivemex2
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.ReportFooter,
            this.DetailReport});
            this.DataMember = "Preventivi";
            this.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this, "$this");
            this.Version = "15.1";
            this.AfterPrint += new System.EventHandler(this.XtraReport_Template1_AfterPrint);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private FPOffer.DATA_EXCHANGE.DataSet_Report dataSet_Report1;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_TESTO_FINALE;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_TESTO_INIZIALE;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_SERIE_ST;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_DETTAGLIO_VOCI;
        private DevExpress.XtraReports.UI.XRPageBreak xrPageBreak1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_RIEPILOGO_ECONOMICO_MIVEMEX;
    }
}
