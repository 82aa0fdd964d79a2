namespace FPOffer.Stampa
{
    partial class SR_DettaglioVoci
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_DettaglioVoci));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.DESCETICHETTA = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreport_TechData = new DevExpress.XtraReports.UI.XRSubreport();
            this.PrezzoUn = new DevExpress.XtraReports.UI.XRLabel();
            this.DTip = new DevExpress.XtraReports.UI.XRLabel();
            this.Figura = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrSubreport_VARIANTI = new DevExpress.XtraReports.UI.XRSubreport();
            this.UM = new DevExpress.XtraReports.UI.XRLabel();
            this.xrSubreport_NOTE_VOCE = new DevExpress.XtraReports.UI.XRSubreport();
            this.xrLabel_PrezzoTot = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_PREZZO_TOTALE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_PREZZO_UNITARIO = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_QUANTITA = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_DESCRIZIONE_TIPOLOGIA = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_ITEM = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_Item1 = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.HeaderPageLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.Logo = new DevExpress.XtraReports.UI.XRPictureBox();
            this.FooterPageNumber = new DevExpress.XtraReports.UI.XRLabel();
            this.parameter_CodSerie = new DevExpress.XtraReports.Parameters.Parameter();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrRichText_DatiDitta = new DevExpress.XtraReports.UI.XRRichText();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.dataSet_Report1 = new FPOffer.DATA_EXCHANGE.DataSet_Report();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_3 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_SIMBOLO_VALUTA_2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_PrezzoTotUn = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_PREZZO_TOTALE_UNITARIO = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.calculatedField_Um_Quant = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.DESCETICHETTA,
            this.xrSubreport_TechData,
            this.PrezzoUn,
            this.DTip,
            this.Figura,
            this.xrSubreport_VARIANTI,
            this.UM,
            this.xrSubreport_NOTE_VOCE});
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.StylePriority.UseBackColor = false;
            // 
            // DESCETICHETTA
            // 
            this.DESCETICHETTA.Angle = 90F;
            resources.ApplyResources(this.DESCETICHETTA, "DESCETICHETTA");
            this.DESCETICHETTA.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.DESCETICHETTA.CanGrow = false;
            this.DESCETICHETTA.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociPreventivi.DescEtichetta")});
            this.DESCETICHETTA.Name = "DESCETICHETTA";
            this.DESCETICHETTA.Padding = new DevExpress.XtraPrinting.PaddingInfo(11, 20, 0, 0, 254F);
            this.DESCETICHETTA.StylePriority.UseBackColor = false;
            this.DESCETICHETTA.StylePriority.UseBorders = false;
            this.DESCETICHETTA.StylePriority.UseFont = false;
            this.DESCETICHETTA.StylePriority.UseForeColor = false;
            this.DESCETICHETTA.StylePriority.UsePadding = false;
            this.DESCETICHETTA.StylePriority.UseTextAlignment = false;
            // 
            // xrSubreport_TechData
            // 
            resources.ApplyResources(this.xrSubreport_TechData, "xrSubreport_TechData");
            this.xrSubreport_TechData.CanShrink = true;
            this.xrSubreport_TechData.Name = "xrSubreport_TechData";
            this.xrSubreport_TechData.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_TechData_BeforePrint);
            // 
            // PrezzoUn
            // 
            resources.ApplyResources(this.PrezzoUn, "PrezzoUn");
            this.PrezzoUn.CanShrink = true;
            this.PrezzoUn.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociPreventivi.PrezzoUn")});
            this.PrezzoUn.Multiline = true;
            this.PrezzoUn.Name = "PrezzoUn";
            this.PrezzoUn.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.PrezzoUn.StylePriority.UseBackColor = false;
            this.PrezzoUn.StylePriority.UseFont = false;
            this.PrezzoUn.StylePriority.UseTextAlignment = false;
            // 
            // DTip
            // 
            resources.ApplyResources(this.DTip, "DTip");
            this.DTip.CanShrink = true;
            this.DTip.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociPreventivi.DTip")});
            this.DTip.Multiline = true;
            this.DTip.Name = "DTip";
            this.DTip.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.DTip.StylePriority.UseBackColor = false;
            this.DTip.StylePriority.UseFont = false;
            // 
            // Figura
            // 
            resources.ApplyResources(this.Figura, "Figura");
            this.Figura.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "VociPreventivi.Img")});
            this.Figura.Name = "Figura";
            this.Figura.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Figura.StylePriority.UseBackColor = false;
            // 
            // xrSubreport_VARIANTI
            // 
            resources.ApplyResources(this.xrSubreport_VARIANTI, "xrSubreport_VARIANTI");
            this.xrSubreport_VARIANTI.CanShrink = true;
            this.xrSubreport_VARIANTI.Name = "xrSubreport_VARIANTI";
            this.xrSubreport_VARIANTI.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_VARIANTI_BeforePrint);
            // 
            // UM
            // 
            resources.ApplyResources(this.UM, "UM");
            this.UM.CanShrink = true;
            this.UM.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociPreventivi.calculatedField_Um_Quant")});
            this.UM.Multiline = true;
            this.UM.Name = "UM";
            this.UM.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.UM.StylePriority.UseBackColor = false;
            this.UM.StylePriority.UseFont = false;
            this.UM.StylePriority.UseTextAlignment = false;
            // 
            // xrSubreport_NOTE_VOCE
            // 
            resources.ApplyResources(this.xrSubreport_NOTE_VOCE, "xrSubreport_NOTE_VOCE");
            this.xrSubreport_NOTE_VOCE.CanShrink = true;
            this.xrSubreport_NOTE_VOCE.Name = "xrSubreport_NOTE_VOCE";
            this.xrSubreport_NOTE_VOCE.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrSubreport_NOTE_VOCE_BeforePrint);
            // 
            // xrLabel_PrezzoTot
            // 
            resources.ApplyResources(this.xrLabel_PrezzoTot, "xrLabel_PrezzoTot");
            this.xrLabel_PrezzoTot.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel_PrezzoTot.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociPreventivi.PrezzoTot")});
            this.xrLabel_PrezzoTot.Name = "xrLabel_PrezzoTot";
            this.xrLabel_PrezzoTot.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_PrezzoTot.StylePriority.UseBackColor = false;
            this.xrLabel_PrezzoTot.StylePriority.UseBorders = false;
            this.xrLabel_PrezzoTot.StylePriority.UseFont = false;
            this.xrLabel_PrezzoTot.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_PREZZO_TOTALE
            // 
            resources.ApplyResources(this.xrLabel_PREZZO_TOTALE, "xrLabel_PREZZO_TOTALE");
            this.xrLabel_PREZZO_TOTALE.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel_PREZZO_TOTALE.Name = "xrLabel_PREZZO_TOTALE";
            this.xrLabel_PREZZO_TOTALE.Padding = new DevExpress.XtraPrinting.PaddingInfo(11, 20, 0, 0, 254F);
            this.xrLabel_PREZZO_TOTALE.StylePriority.UseBackColor = false;
            this.xrLabel_PREZZO_TOTALE.StylePriority.UseBorders = false;
            this.xrLabel_PREZZO_TOTALE.StylePriority.UseFont = false;
            this.xrLabel_PREZZO_TOTALE.StylePriority.UseForeColor = false;
            this.xrLabel_PREZZO_TOTALE.StylePriority.UsePadding = false;
            this.xrLabel_PREZZO_TOTALE.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_PREZZO_UNITARIO
            // 
            resources.ApplyResources(this.xrLabel_PREZZO_UNITARIO, "xrLabel_PREZZO_UNITARIO");
            this.xrLabel_PREZZO_UNITARIO.Name = "xrLabel_PREZZO_UNITARIO";
            this.xrLabel_PREZZO_UNITARIO.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_PREZZO_UNITARIO.StylePriority.UseBackColor = false;
            this.xrLabel_PREZZO_UNITARIO.StylePriority.UseFont = false;
            this.xrLabel_PREZZO_UNITARIO.StylePriority.UseForeColor = false;
            this.xrLabel_PREZZO_UNITARIO.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_QUANTITA
            // 
            resources.ApplyResources(this.xrLabel_QUANTITA, "xrLabel_QUANTITA");
            this.xrLabel_QUANTITA.Name = "xrLabel_QUANTITA";
            this.xrLabel_QUANTITA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_QUANTITA.StylePriority.UseBackColor = false;
            this.xrLabel_QUANTITA.StylePriority.UseFont = false;
            this.xrLabel_QUANTITA.StylePriority.UseForeColor = false;
            this.xrLabel_QUANTITA.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_DESCRIZIONE_TIPOLOGIA
            // 
            resources.ApplyResources(this.xrLabel_DESCRIZIONE_TIPOLOGIA, "xrLabel_DESCRIZIONE_TIPOLOGIA");
            this.xrLabel_DESCRIZIONE_TIPOLOGIA.Name = "xrLabel_DESCRIZIONE_TIPOLOGIA";
            this.xrLabel_DESCRIZIONE_TIPOLOGIA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_DESCRIZIONE_TIPOLOGIA.StylePriority.UseBackColor = false;
            this.xrLabel_DESCRIZIONE_TIPOLOGIA.StylePriority.UseFont = false;
            this.xrLabel_DESCRIZIONE_TIPOLOGIA.StylePriority.UseForeColor = false;
            this.xrLabel_DESCRIZIONE_TIPOLOGIA.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_ITEM
            // 
            resources.ApplyResources(this.xrLabel_ITEM, "xrLabel_ITEM");
            this.xrLabel_ITEM.Name = "xrLabel_ITEM";
            this.xrLabel_ITEM.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_ITEM.StylePriority.UseBackColor = false;
            this.xrLabel_ITEM.StylePriority.UseFont = false;
            this.xrLabel_ITEM.StylePriority.UseForeColor = false;
            this.xrLabel_ITEM.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_Item1
            // 
            resources.ApplyResources(this.xrLabel_Item1, "xrLabel_Item1");
            this.xrLabel_Item1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociPreventivi.Item")});
            this.xrLabel_Item1.Name = "xrLabel_Item1";
            this.xrLabel_Item1.Padding = new DevExpress.XtraPrinting.PaddingInfo(30, 5, 0, 0, 254F);
            this.xrLabel_Item1.StylePriority.UseBackColor = false;
            this.xrLabel_Item1.StylePriority.UseFont = false;
            this.xrLabel_Item1.StylePriority.UseForeColor = false;
            this.xrLabel_Item1.StylePriority.UsePadding = false;
            this.xrLabel_Item1.StylePriority.UseTextAlignment = false;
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
            this.ReportHeader.Name = "ReportHeader";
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
            this.Logo.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.Logo, "Logo");
            this.Logo.Name = "Logo";
            this.Logo.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            this.Logo.StylePriority.UseBorders = false;
            // 
            // FooterPageNumber
            // 
            this.FooterPageNumber.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.FooterPageNumber, "FooterPageNumber");
            this.FooterPageNumber.Name = "FooterPageNumber";
            this.FooterPageNumber.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.FooterPageNumber.PrintOnPage += new DevExpress.XtraReports.UI.PrintOnPageEventHandler(this.FooterPageNumber_PrintOnPage);
            this.FooterPageNumber.StylePriority.UseBorders = false;
            this.FooterPageNumber.StylePriority.UseTextAlignment = false;
            // 
            // parameter_CodSerie
            // 
            resources.ApplyResources(this.parameter_CodSerie, "parameter_CodSerie");
            this.parameter_CodSerie.Name = "parameter_CodSerie";
            this.parameter_CodSerie.Visible = false;
            // 
            // PageHeader
            // 
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel13,
            this.HeaderPageLabel,
            this.Logo});
            this.PageHeader.Name = "PageHeader";
            // 
            // xrLabel13
            // 
            resources.ApplyResources(this.xrLabel13, "xrLabel13");
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // PageFooter
            // 
            resources.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrRichText_DatiDitta,
            this.FooterPageNumber,
            this.xrLabel11});
            this.PageFooter.Name = "PageFooter";
            // 
            // xrRichText_DatiDitta
            // 
            this.xrRichText_DatiDitta.CanGrow = false;
            resources.ApplyResources(this.xrRichText_DatiDitta, "xrRichText_DatiDitta");
            this.xrRichText_DatiDitta.Name = "xrRichText_DatiDitta";
            this.xrRichText_DatiDitta.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 30, 0, 254F);
            this.xrRichText_DatiDitta.SerializableRtfString = ((string)(resources.GetObject("xrRichText_DatiDitta.SerializableRtfString")));
            this.xrRichText_DatiDitta.StylePriority.UseFont = false;
            this.xrRichText_DatiDitta.StylePriority.UsePadding = false;
            // 
            // xrLabel11
            // 
            resources.ApplyResources(this.xrLabel11, "xrLabel11");
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // dataSet_Report1
            // 
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // GroupHeader1
            // 
            resources.ApplyResources(this.GroupHeader1, "GroupHeader1");
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel1,
            this.xrLabel_SIMBOLO_VALUTA_1,
            this.xrLabel4,
            this.xrLabel7,
            this.xrLabel2,
            this.xrLabel_ITEM,
            this.xrLabel_Item1,
            this.xrLabel_DESCRIZIONE_TIPOLOGIA,
            this.xrLabel_PREZZO_UNITARIO,
            this.xrLabel_QUANTITA});
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Item", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.GroupUnion = DevExpress.XtraReports.UI.GroupUnion.WholePage;
            this.GroupHeader1.KeepTogether = true;
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // xrLabel1
            // 
            resources.ApplyResources(this.xrLabel1, "xrLabel1");
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel1.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_SIMBOLO_VALUTA_1
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_1, "xrLabel_SIMBOLO_VALUTA_1");
            this.xrLabel_SIMBOLO_VALUTA_1.Name = "xrLabel_SIMBOLO_VALUTA_1";
            this.xrLabel_SIMBOLO_VALUTA_1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA_1.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel4
            // 
            resources.ApplyResources(this.xrLabel4, "xrLabel4");
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel4.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel7
            // 
            resources.ApplyResources(this.xrLabel7, "xrLabel7");
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel7.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel2
            // 
            resources.ApplyResources(this.xrLabel2, "xrLabel2");
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // GroupFooter1
            // 
            resources.ApplyResources(this.GroupFooter1, "GroupFooter1");
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel6,
            this.xrLabel5,
            this.xrLabel_SIMBOLO_VALUTA_3,
            this.xrLabel_SIMBOLO_VALUTA_2,
            this.xrLabel_PrezzoTotUn,
            this.xrLabel_PREZZO_TOTALE_UNITARIO,
            this.xrLabel_PREZZO_TOTALE,
            this.xrLabel_PrezzoTot,
            this.xrLabel3});
            this.GroupFooter1.GroupUnion = DevExpress.XtraReports.UI.GroupFooterUnion.WithLastDetail;
            this.GroupFooter1.KeepTogether = true;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // xrLabel6
            // 
            resources.ApplyResources(this.xrLabel6, "xrLabel6");
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel5
            // 
            resources.ApplyResources(this.xrLabel5, "xrLabel5");
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // xrLabel_SIMBOLO_VALUTA_3
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_3, "xrLabel_SIMBOLO_VALUTA_3");
            this.xrLabel_SIMBOLO_VALUTA_3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel_SIMBOLO_VALUTA_3.Name = "xrLabel_SIMBOLO_VALUTA_3";
            this.xrLabel_SIMBOLO_VALUTA_3.Padding = new DevExpress.XtraPrinting.PaddingInfo(11, 20, 0, 0, 254F);
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseBorders = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UsePadding = false;
            this.xrLabel_SIMBOLO_VALUTA_3.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_SIMBOLO_VALUTA_2
            // 
            resources.ApplyResources(this.xrLabel_SIMBOLO_VALUTA_2, "xrLabel_SIMBOLO_VALUTA_2");
            this.xrLabel_SIMBOLO_VALUTA_2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel_SIMBOLO_VALUTA_2.Name = "xrLabel_SIMBOLO_VALUTA_2";
            this.xrLabel_SIMBOLO_VALUTA_2.Padding = new DevExpress.XtraPrinting.PaddingInfo(11, 20, 0, 0, 254F);
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseBackColor = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseBorders = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseFont = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseForeColor = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UsePadding = false;
            this.xrLabel_SIMBOLO_VALUTA_2.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_PrezzoTotUn
            // 
            resources.ApplyResources(this.xrLabel_PrezzoTotUn, "xrLabel_PrezzoTotUn");
            this.xrLabel_PrezzoTotUn.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel_PrezzoTotUn.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociPreventivi.PrezzoTotUn")});
            this.xrLabel_PrezzoTotUn.Name = "xrLabel_PrezzoTotUn";
            this.xrLabel_PrezzoTotUn.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_PrezzoTotUn.StylePriority.UseBackColor = false;
            this.xrLabel_PrezzoTotUn.StylePriority.UseBorders = false;
            this.xrLabel_PrezzoTotUn.StylePriority.UseFont = false;
            this.xrLabel_PrezzoTotUn.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_PREZZO_TOTALE_UNITARIO
            // 
            resources.ApplyResources(this.xrLabel_PREZZO_TOTALE_UNITARIO, "xrLabel_PREZZO_TOTALE_UNITARIO");
            this.xrLabel_PREZZO_TOTALE_UNITARIO.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.xrLabel_PREZZO_TOTALE_UNITARIO.Name = "xrLabel_PREZZO_TOTALE_UNITARIO";
            this.xrLabel_PREZZO_TOTALE_UNITARIO.Padding = new DevExpress.XtraPrinting.PaddingInfo(11, 20, 0, 0, 254F);
            this.xrLabel_PREZZO_TOTALE_UNITARIO.StylePriority.UseBackColor = false;
            this.xrLabel_PREZZO_TOTALE_UNITARIO.StylePriority.UseBorders = false;
            this.xrLabel_PREZZO_TOTALE_UNITARIO.StylePriority.UseFont = false;
            this.xrLabel_PREZZO_TOTALE_UNITARIO.StylePriority.UseForeColor = false;
            this.xrLabel_PREZZO_TOTALE_UNITARIO.StylePriority.UsePadding = false;
            this.xrLabel_PREZZO_TOTALE_UNITARIO.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel3
            // 
            resources.ApplyResources(this.xrLabel3, "xrLabel3");
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            // 
            // calculatedField_Um_Quant
            // 
            this.calculatedField_Um_Quant.DataMember = "VociPreventivi";
            this.calculatedField_Um_Quant.Expression = "Concat([UM],\' \',[Quant])";
            this.calculatedField_Um_Quant.Name = "calculatedField_Um_Quant";
            // 
            // SR_DettaglioVoci
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.PageHeader,
            this.PageFooter,
            this.GroupHeader1,
            this.GroupFooter1});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField_Um_Quant});
            this.DataMember = "VociPreventivi";
            this.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this, "$this");
            this.FilterString = "[Parent] = ?parameter_CodSerie";
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter_CodSerie});
            this.Version = "15.1";
            this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.SR_DettaglioVoci_DataSourceRowChanged);
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_DettaglioVoci_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrRichText_DatiDitta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel HeaderPageLabel;
        private DevExpress.XtraReports.UI.XRPictureBox Logo;
        private DevExpress.XtraReports.UI.XRLabel FooterPageNumber;
        public DevExpress.XtraReports.Parameters.Parameter parameter_CodSerie;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_Item1;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private FPOffer.DATA_EXCHANGE.DataSet_Report dataSet_Report1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_PrezzoTot;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_PREZZO_TOTALE;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_PREZZO_UNITARIO;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_QUANTITA;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_DESCRIZIONE_TIPOLOGIA;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_ITEM;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_VARIANTI;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRLabel PrezzoUn;
        private DevExpress.XtraReports.UI.XRLabel DTip;
        private DevExpress.XtraReports.UI.XRPictureBox Figura;
        private DevExpress.XtraReports.UI.XRRichText xrRichText_DatiDitta;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_PrezzoTotUn;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_PREZZO_TOTALE_UNITARIO;
        private DevExpress.XtraReports.UI.XRLabel UM;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField_Um_Quant;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_SIMBOLO_VALUTA_3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_NOTE_VOCE;
        private DevExpress.XtraReports.UI.XRSubreport xrSubreport_TechData;
        private DevExpress.XtraReports.UI.XRLabel DESCETICHETTA;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;


    }
}
