namespace FPOffer.Stampa
{
    partial class SR_NoteVoce
    {
        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SR_NoteVoce));
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel_NOTE = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel_NoteVoce = new DevExpress.XtraReports.UI.XRLabel();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.parameter_ItemPrev = new DevExpress.XtraReports.Parameters.Parameter();
            this.dataSet_Report1 = new FPOffer.DATA_EXCHANGE.DataSet_Report();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // topMarginBand1
            // 
            resources.ApplyResources(this.topMarginBand1, "topMarginBand1");
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel_NOTE,
            this.xrLabel_NoteVoce});
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            // 
            // xrLabel_NOTE
            // 
            this.xrLabel_NOTE.AnchorVertical = ((DevExpress.XtraReports.UI.VerticalAnchorStyles)((DevExpress.XtraReports.UI.VerticalAnchorStyles.Top | DevExpress.XtraReports.UI.VerticalAnchorStyles.Bottom)));
            resources.ApplyResources(this.xrLabel_NOTE, "xrLabel_NOTE");
            this.xrLabel_NOTE.CanGrow = false;
            this.xrLabel_NOTE.Name = "xrLabel_NOTE";
            this.xrLabel_NOTE.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_NOTE.StylePriority.UseBackColor = false;
            this.xrLabel_NOTE.StylePriority.UseFont = false;
            this.xrLabel_NOTE.StylePriority.UseForeColor = false;
            this.xrLabel_NOTE.StylePriority.UseTextAlignment = false;
            // 
            // xrLabel_NoteVoce
            // 
            resources.ApplyResources(this.xrLabel_NoteVoce, "xrLabel_NoteVoce");
            this.xrLabel_NoteVoce.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "VociPreventivi.Note")});
            this.xrLabel_NoteVoce.Multiline = true;
            this.xrLabel_NoteVoce.Name = "xrLabel_NoteVoce";
            this.xrLabel_NoteVoce.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel_NoteVoce.StylePriority.UseBackColor = false;
            this.xrLabel_NoteVoce.StylePriority.UseBorderColor = false;
            this.xrLabel_NoteVoce.StylePriority.UseFont = false;
            this.xrLabel_NoteVoce.StylePriority.UseForeColor = false;
            this.xrLabel_NoteVoce.StylePriority.UseTextAlignment = false;
            // 
            // bottomMarginBand1
            // 
            resources.ApplyResources(this.bottomMarginBand1, "bottomMarginBand1");
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // parameter_ItemPrev
            // 
            this.parameter_ItemPrev.Name = "parameter_ItemPrev";
            // 
            // dataSet_Report1
            // 
            this.dataSet_Report1.DataSetName = "DataSet_Report";
            this.dataSet_Report1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SR_NoteVoce
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.topMarginBand1,
            this.Detail,
            this.bottomMarginBand1});
            this.DataMember = "VociPreventivi";
            this.DataSource = this.dataSet_Report1;
            resources.ApplyResources(this, "$this");
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.parameter_ItemPrev});
            this.Version = "15.1";
            this.DataSourceRowChanged += new DevExpress.XtraReports.UI.DataSourceRowEventHandler(this.SR_NoteVoce_DataSourceRowChanged);
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.SR_NoteVoce_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_Report1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_NOTE;
        public DevExpress.XtraReports.Parameters.Parameter parameter_ItemPrev;
        private DevExpress.XtraReports.UI.XRLabel xrLabel_NoteVoce;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private FPOffer.DATA_EXCHANGE.DataSet_Report dataSet_Report1;
    }
}
