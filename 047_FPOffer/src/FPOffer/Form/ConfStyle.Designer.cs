namespace FPOffer.Form
{
    public partial class ConfStyle : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfStyle));
            DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule treeListFormatRule1 = new DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue1 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule treeListFormatRule2 = new DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue2 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule treeListFormatRule3 = new DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue3 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule treeListFormatRule4 = new DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue4 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule treeListFormatRule5 = new DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue5 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            this.RowAddedReportType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowAddedReportStyle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowAddedSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowAddedSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowAddedSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGenerale = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxArgs = new System.Windows.Forms.TextBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.refreshArgs = new System.Windows.Forms.ToolStripButton();
            this.saveArgs = new System.Windows.Forms.ToolStripButton();
            this.xtraTabPageReportType = new DevExpress.XtraTab.XtraTabPage();
            this.treeListReportType = new DevExpress.XtraTreeList.TreeList();
            this.IdReportType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DescReportType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.PrezzoLordo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.IdSwCaller = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowStateReportType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControlReportType = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbxSwCaller = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollectionSwCaller = new DevExpress.Utils.ImageCollection(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditPrezzoLordo = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditDescReportType = new DevExpress.XtraEditors.TextEdit();
            this.textEditIdReportType = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.reloadReportType = new System.Windows.Forms.ToolStripButton();
            this.InsertReportType = new System.Windows.Forms.ToolStripSplitButton();
            this.AddNewRow_DataTable_ReportType = new System.Windows.Forms.ToolStripMenuItem();
            this.Insert_Into_Report_Type = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateReportType = new System.Windows.Forms.ToolStripSplitButton();
            this.Update_Report_Type = new System.Windows.Forms.ToolStripMenuItem();
            this.DELETE_REPORT_TYPE = new System.Windows.Forms.ToolStripButton();
            this.xtraTabPageReportStyle = new DevExpress.XtraTab.XtraTabPage();
            this.treeListReportStyle = new DevExpress.XtraTreeList.TreeList();
            this.IdReportStyle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FKIdReportType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.DescReportStyle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowStateReportStyle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControlReportStyle = new DevExpress.XtraEditors.PanelControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditFKIdReportType = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditDescReportStyle = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.textEditIdReportStyle = new DevExpress.XtraEditors.TextEdit();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.reloadReportStyle = new System.Windows.Forms.ToolStripButton();
            this.InsertReportStyle = new System.Windows.Forms.ToolStripSplitButton();
            this.AddNewRow_DataTable_ReportStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.Insert_Into_Report_Style = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateReportStyle = new System.Windows.Forms.ToolStripSplitButton();
            this.Update_Report_Style = new System.Windows.Forms.ToolStripMenuItem();
            this.DELETE_REPORT_STYLE = new System.Windows.Forms.ToolStripButton();
            this.xtraTabPageStyleCoverFront = new DevExpress.XtraTab.XtraTabPage();
            this.treeListStyleCoverFront = new DevExpress.XtraTreeList.TreeList();
            this.IdSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FKIdReportStyleSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.BackgroundImageSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleFontSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleFontSizeSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleForeColorSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleLocationXSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleLocationYSCF = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowStateSFC = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControlStyleCoverFront = new DevExpress.XtraEditors.PanelControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditTitleFontSizeSCF = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonNULLBackgroundImageSCF = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonBackgroundImageSCF = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditBackgroundImageSCF = new DevExpress.XtraEditors.PictureEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.textEditIdSCF = new DevExpress.XtraEditors.TextEdit();
            this.spinEditTitleLocationYSCF = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditTitleLocationXSCF = new DevExpress.XtraEditors.SpinEdit();
            this.lookUpEditFKIdReportStyleSCF = new DevExpress.XtraEditors.LookUpEdit();
            this.colorEditTitleForeColorSCF = new DevExpress.XtraEditors.ColorEdit();
            this.fontEditTitleFontSCF = new DevExpress.XtraEditors.FontEdit();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.reloadSCF = new System.Windows.Forms.ToolStripButton();
            this.InsertSFC = new System.Windows.Forms.ToolStripSplitButton();
            this.AddNewRow_DataTable_SCF = new System.Windows.Forms.ToolStripMenuItem();
            this.Insert_Into_SCF = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateSCF = new System.Windows.Forms.ToolStripSplitButton();
            this.Update_SCF = new System.Windows.Forms.ToolStripMenuItem();
            this.DELETE_SCF = new System.Windows.Forms.ToolStripButton();
            this.xtraTabPageStyleCoverBack = new DevExpress.XtraTab.XtraTabPage();
            this.treeListStyleCoverBack = new DevExpress.XtraTreeList.TreeList();
            this.IdSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FKIdReportStyleSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.BackgroundImageSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleFontSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleFontSizeSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleForeColorSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleLocationXSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TitleLocationYSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowStateSCB = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControlStyleCoverBack = new DevExpress.XtraEditors.PanelControl();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.spinEditTitleLocationYSCB = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonNULLBackgroundImageSCB = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditTitleFontSizeSCB = new DevExpress.XtraEditors.LookUpEdit();
            this.simpleButtonBackgroundImageSCB = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEditBackgroundImageSCB = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.textEditIdSCB = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.spinEditTitleLocationXSCB = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditTitleForeColorSCB = new DevExpress.XtraEditors.ColorEdit();
            this.lookUpEditFKIdReportStyleSCB = new DevExpress.XtraEditors.LookUpEdit();
            this.fontEditTitleFontSCB = new DevExpress.XtraEditors.FontEdit();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.reloadSCB = new System.Windows.Forms.ToolStripButton();
            this.InsertSCB = new System.Windows.Forms.ToolStripSplitButton();
            this.AddNewRow_DataTable_SCB = new System.Windows.Forms.ToolStripMenuItem();
            this.Insert_Into_SCB = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateSCB = new System.Windows.Forms.ToolStripSplitButton();
            this.Update_SCB = new System.Windows.Forms.ToolStripMenuItem();
            this.DELETE_SCB = new System.Windows.Forms.ToolStripButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.xtraTabPageStylePage = new DevExpress.XtraTab.XtraTabPage();
            this.treeListStylePage = new DevExpress.XtraTreeList.TreeList();
            this.IdSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FKIdReportStyleSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.BackgroundImageSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HeaderPageLabelFontSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HeaderPageLabelFontSizeSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HeaderPageLabelForeColorSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HeaderPageLabelLocationXSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HeaderPageLabelLocationYSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HeaderPageLabelMultilineSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FooterPageNumberFontSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FooterPageNumberFontSizeSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FooterPageNumberForeColorSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FooterPageCompanyFontSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FooterPageCompanyFontSizeSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.FooterPageCompanyForeColorSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ColorIconSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.RowStateSP = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControlStylePage = new DevExpress.XtraEditors.PanelControl();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textEditIdSP = new DevExpress.XtraEditors.TextEdit();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditFooterPageCompanyFontSizeSP = new DevExpress.XtraEditors.LookUpEdit();
            this.simpleButtonNULLBackgroundImageSP = new DevExpress.XtraEditors.SimpleButton();
            this.radioButton_ColorIconSP_MIVEMEX = new System.Windows.Forms.RadioButton();
            this.simpleButtonBackgroundImageSP = new DevExpress.XtraEditors.SimpleButton();
            this.radioButton_ColorIconSP_VIOLA = new System.Windows.Forms.RadioButton();
            this.pictureEditBackgroundImageSP = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.radioButton_ColorIconSP_VERDE = new System.Windows.Forms.RadioButton();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditFooterPageCompanyForeColorSP = new DevExpress.XtraEditors.ColorEdit();
            this.radioButton_ColorIconSP_NERO = new System.Windows.Forms.RadioButton();
            this.fontEditFooterPageCompanyFontSP = new DevExpress.XtraEditors.FontEdit();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.radioButton_ColorIconSP_GRIGIO = new System.Windows.Forms.RadioButton();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
            this.radioButton_ColorIconSP_AZZURRO = new System.Windows.Forms.RadioButton();
            this.labelControl45 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
            this.radioButton_ColorIconSP_ARANCIO = new System.Windows.Forms.RadioButton();
            this.lookUpEditFKIdReportStyleSP = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.fontEditHeaderPageLabelFontSP = new DevExpress.XtraEditors.FontEdit();
            this.colorEditHeaderPageLabelForeColorSP = new DevExpress.XtraEditors.ColorEdit();
            this.checkEditHeaderPageLabelMultilineSP = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditHeaderPageLabelLocationXSP = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditHeaderPageLabelLocationYSP = new DevExpress.XtraEditors.SpinEdit();
            this.lookUpEditFooterPageNumberFontSizeSP = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditHeaderPageLabelFontSizeSP = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.fontEditFooterPageNumberFontSP = new DevExpress.XtraEditors.FontEdit();
            this.colorEditFooterPageNumberForeColorSP = new DevExpress.XtraEditors.ColorEdit();
            this.toolStrip6 = new System.Windows.Forms.ToolStrip();
            this.reloadSP = new System.Windows.Forms.ToolStripButton();
            this.InsertSP = new System.Windows.Forms.ToolStripSplitButton();
            this.AddNewRow_DataTable_SP = new System.Windows.Forms.ToolStripMenuItem();
            this.Insert_Into_SP = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdateSP = new System.Windows.Forms.ToolStripSplitButton();
            this.Update_SP = new System.Windows.Forms.ToolStripMenuItem();
            this.DELETE_SP = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageGenerale.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.xtraTabPageReportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListReportType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlReportType)).BeginInit();
            this.panelControlReportType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSwCaller.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionSwCaller)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrezzoLordo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdReportType.Properties)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.xtraTabPageReportStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListReportStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlReportStyle)).BeginInit();
            this.panelControlReportStyle.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFKIdReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescReportStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdReportStyle.Properties)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.xtraTabPageStyleCoverFront.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListStyleCoverFront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlStyleCoverFront)).BeginInit();
            this.panelControlStyleCoverFront.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTitleFontSizeSCF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundImageSCF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdSCF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTitleLocationYSCF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTitleLocationXSCF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFKIdReportStyleSCF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditTitleForeColorSCF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditTitleFontSCF.Properties)).BeginInit();
            this.toolStrip4.SuspendLayout();
            this.xtraTabPageStyleCoverBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListStyleCoverBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlStyleCoverBack)).BeginInit();
            this.panelControlStyleCoverBack.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTitleLocationYSCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTitleFontSizeSCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundImageSCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdSCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTitleLocationXSCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditTitleForeColorSCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFKIdReportStyleSCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditTitleFontSCB.Properties)).BeginInit();
            this.toolStrip5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.xtraTabPageStylePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListStylePage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlStylePage)).BeginInit();
            this.panelControlStylePage.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFooterPageCompanyFontSizeSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundImageSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditFooterPageCompanyForeColorSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditFooterPageCompanyFontSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFKIdReportStyleSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditHeaderPageLabelFontSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditHeaderPageLabelForeColorSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditHeaderPageLabelMultilineSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHeaderPageLabelLocationXSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHeaderPageLabelLocationYSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFooterPageNumberFontSizeSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditHeaderPageLabelFontSizeSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditFooterPageNumberFontSP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditFooterPageNumberForeColorSP.Properties)).BeginInit();
            this.toolStrip6.SuspendLayout();
            this.SuspendLayout();
            // 
            // RowAddedReportType
            // 
            resources.ApplyResources(this.RowAddedReportType, "RowAddedReportType");
            this.RowAddedReportType.FieldName = "RowAdded";
            this.RowAddedReportType.Name = "RowAddedReportType";
            // 
            // RowAddedReportStyle
            // 
            resources.ApplyResources(this.RowAddedReportStyle, "RowAddedReportStyle");
            this.RowAddedReportStyle.FieldName = "RowAdded";
            this.RowAddedReportStyle.Name = "RowAddedReportStyle";
            // 
            // RowAddedSCF
            // 
            resources.ApplyResources(this.RowAddedSCF, "RowAddedSCF");
            this.RowAddedSCF.FieldName = "RowAdded";
            this.RowAddedSCF.Name = "RowAddedSCF";
            // 
            // RowAddedSCB
            // 
            resources.ApplyResources(this.RowAddedSCB, "RowAddedSCB");
            this.RowAddedSCB.FieldName = "RowAdded";
            this.RowAddedSCB.Name = "RowAddedSCB";
            // 
            // RowAddedSP
            // 
            resources.ApplyResources(this.RowAddedSP, "RowAddedSP");
            this.RowAddedSP.FieldName = "RowAdded";
            this.RowAddedSP.Name = "RowAddedSP";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageGenerale;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGenerale,
            this.xtraTabPageReportType,
            this.xtraTabPageReportStyle,
            this.xtraTabPageStyleCoverFront,
            this.xtraTabPageStyleCoverBack,
            this.xtraTabPageStylePage});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            // 
            // xtraTabPageGenerale
            // 
            this.xtraTabPageGenerale.Controls.Add(this.groupBox3);
            this.xtraTabPageGenerale.Controls.Add(this.toolStrip3);
            this.xtraTabPageGenerale.Name = "xtraTabPageGenerale";
            resources.ApplyResources(this.xtraTabPageGenerale, "xtraTabPageGenerale");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxArgs);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // textBoxArgs
            // 
            resources.ApplyResources(this.textBoxArgs, "textBoxArgs");
            this.textBoxArgs.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.textBoxArgs.Name = "textBoxArgs";
            // 
            // toolStrip3
            // 
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshArgs,
            this.saveArgs});
            resources.ApplyResources(this.toolStrip3, "toolStrip3");
            this.toolStrip3.Name = "toolStrip3";
            // 
            // refreshArgs
            // 
            this.refreshArgs.Image = global::FPOffer.Properties.Resources.Convert_16x16;
            resources.ApplyResources(this.refreshArgs, "refreshArgs");
            this.refreshArgs.Name = "refreshArgs";
            this.refreshArgs.Click += new System.EventHandler(this.refreshArgs_Click);
            // 
            // saveArgs
            // 
            this.saveArgs.Image = global::FPOffer.Properties.Resources.Save_16x16;
            resources.ApplyResources(this.saveArgs, "saveArgs");
            this.saveArgs.Name = "saveArgs";
            this.saveArgs.Click += new System.EventHandler(this.saveArgs_Click);
            // 
            // xtraTabPageReportType
            // 
            this.xtraTabPageReportType.Controls.Add(this.treeListReportType);
            this.xtraTabPageReportType.Controls.Add(this.panelControlReportType);
            this.xtraTabPageReportType.Name = "xtraTabPageReportType";
            resources.ApplyResources(this.xtraTabPageReportType, "xtraTabPageReportType");
            // 
            // treeListReportType
            // 
            this.treeListReportType.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListReportType.Appearance.FocusedCell.BackColor")));
            this.treeListReportType.Appearance.FocusedCell.Font = ((System.Drawing.Font)(resources.GetObject("treeListReportType.Appearance.FocusedCell.Font")));
            this.treeListReportType.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListReportType.Appearance.FocusedCell.Options.UseFont = true;
            this.treeListReportType.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListReportType.Appearance.FocusedRow.BackColor")));
            this.treeListReportType.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListReportType.Appearance.FocusedRow.Font")));
            this.treeListReportType.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListReportType.Appearance.FocusedRow.Options.UseFont = true;
            this.treeListReportType.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListReportType.Appearance.HideSelectionRow.BackColor")));
            this.treeListReportType.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListReportType.Appearance.HideSelectionRow.Font")));
            this.treeListReportType.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListReportType.Appearance.HideSelectionRow.Options.UseFont = true;
            this.treeListReportType.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListReportType.Appearance.SelectedRow.BackColor")));
            this.treeListReportType.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListReportType.Appearance.SelectedRow.Font")));
            this.treeListReportType.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListReportType.Appearance.SelectedRow.Options.UseFont = true;
            this.treeListReportType.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.IdReportType,
            this.DescReportType,
            this.PrezzoLordo,
            this.IdSwCaller,
            this.RowStateReportType,
            this.RowAddedReportType});
            resources.ApplyResources(this.treeListReportType, "treeListReportType");
            treeListFormatRule1.ApplyToRow = true;
            treeListFormatRule1.Column = this.RowAddedReportType;
            treeListFormatRule1.Name = "Format0";
            formatConditionRuleValue1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor1")));
            formatConditionRuleValue1.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue1.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue1.Value1 = ((short)(1));
            treeListFormatRule1.Rule = formatConditionRuleValue1;
            this.treeListReportType.FormatRules.Add(treeListFormatRule1);
            this.treeListReportType.Name = "treeListReportType";
            this.treeListReportType.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListReportType_FocusedNodeChanged);
            // 
            // IdReportType
            // 
            this.IdReportType.AppearanceCell.Options.UseTextOptions = true;
            this.IdReportType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdReportType.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.IdReportType.AppearanceHeader.Options.UseTextOptions = true;
            this.IdReportType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdReportType.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.IdReportType, "IdReportType");
            this.IdReportType.FieldName = "IdReportType";
            this.IdReportType.Name = "IdReportType";
            this.IdReportType.OptionsColumn.AllowEdit = false;
            this.IdReportType.OptionsColumn.AllowFocus = false;
            this.IdReportType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.IdReportType.OptionsColumn.ReadOnly = true;
            this.IdReportType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // DescReportType
            // 
            this.DescReportType.AppearanceCell.Options.UseTextOptions = true;
            this.DescReportType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescReportType.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.DescReportType.AppearanceHeader.Options.UseTextOptions = true;
            this.DescReportType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescReportType.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.DescReportType, "DescReportType");
            this.DescReportType.FieldName = "DescReportType";
            this.DescReportType.Name = "DescReportType";
            this.DescReportType.OptionsColumn.AllowEdit = false;
            this.DescReportType.OptionsColumn.AllowFocus = false;
            this.DescReportType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.DescReportType.OptionsColumn.ReadOnly = true;
            this.DescReportType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // PrezzoLordo
            // 
            this.PrezzoLordo.AppearanceCell.Options.UseTextOptions = true;
            this.PrezzoLordo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PrezzoLordo.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PrezzoLordo.AppearanceHeader.Options.UseTextOptions = true;
            this.PrezzoLordo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PrezzoLordo.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.PrezzoLordo, "PrezzoLordo");
            this.PrezzoLordo.FieldName = "PrezzoLordo";
            this.PrezzoLordo.Name = "PrezzoLordo";
            this.PrezzoLordo.OptionsColumn.AllowEdit = false;
            this.PrezzoLordo.OptionsColumn.AllowFocus = false;
            this.PrezzoLordo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.PrezzoLordo.OptionsColumn.ReadOnly = true;
            this.PrezzoLordo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // IdSwCaller
            // 
            this.IdSwCaller.AppearanceCell.Options.UseTextOptions = true;
            this.IdSwCaller.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdSwCaller.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.IdSwCaller.AppearanceHeader.Options.UseTextOptions = true;
            this.IdSwCaller.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdSwCaller.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.IdSwCaller, "IdSwCaller");
            this.IdSwCaller.FieldName = "IdSwCaller";
            this.IdSwCaller.Name = "IdSwCaller";
            this.IdSwCaller.OptionsColumn.AllowEdit = false;
            this.IdSwCaller.OptionsColumn.AllowFocus = false;
            this.IdSwCaller.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.IdSwCaller.OptionsColumn.ReadOnly = true;
            this.IdSwCaller.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // RowStateReportType
            // 
            resources.ApplyResources(this.RowStateReportType, "RowStateReportType");
            this.RowStateReportType.FieldName = "RowState";
            this.RowStateReportType.Name = "RowStateReportType";
            // 
            // panelControlReportType
            // 
            this.panelControlReportType.Controls.Add(this.groupBox1);
            this.panelControlReportType.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.panelControlReportType, "panelControlReportType");
            this.panelControlReportType.Name = "panelControlReportType";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxSwCaller);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.checkEditPrezzoLordo);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.textEditDescReportType);
            this.groupBox1.Controls.Add(this.textEditIdReportType);
            this.groupBox1.Controls.Add(this.labelControl14);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbxSwCaller
            // 
            resources.ApplyResources(this.cbxSwCaller, "cbxSwCaller");
            this.cbxSwCaller.Name = "cbxSwCaller";
            this.cbxSwCaller.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbxSwCaller.Properties.Buttons"))))});
            this.cbxSwCaller.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("cbxSwCaller.Properties.Items"), resources.GetString("cbxSwCaller.Properties.Items1"), ((int)(resources.GetObject("cbxSwCaller.Properties.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("cbxSwCaller.Properties.Items3"), resources.GetString("cbxSwCaller.Properties.Items4"), ((int)(resources.GetObject("cbxSwCaller.Properties.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("cbxSwCaller.Properties.Items6"), resources.GetString("cbxSwCaller.Properties.Items7"), ((int)(resources.GetObject("cbxSwCaller.Properties.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("cbxSwCaller.Properties.Items9"), resources.GetString("cbxSwCaller.Properties.Items10"), ((int)(resources.GetObject("cbxSwCaller.Properties.Items11"))))});
            this.cbxSwCaller.Properties.LargeImages = this.imageCollectionSwCaller;
            this.cbxSwCaller.Properties.SmallImages = this.imageCollectionSwCaller;
            this.cbxSwCaller.SelectedValueChanged += new System.EventHandler(this.cbxSwCaller_SelectedValueChanged);
            // 
            // imageCollectionSwCaller
            // 
            resources.ApplyResources(this.imageCollectionSwCaller, "imageCollectionSwCaller");
            this.imageCollectionSwCaller.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionSwCaller.ImageStream")));
            this.imageCollectionSwCaller.Images.SetKeyName(0, "fppro32.png");
            this.imageCollectionSwCaller.Images.SetKeyName(1, "fpdealer32.png");
            this.imageCollectionSwCaller.Images.SetKeyName(2, "IconaMivemex32.png");
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl1.Name = "labelControl1";
            // 
            // checkEditPrezzoLordo
            // 
            resources.ApplyResources(this.checkEditPrezzoLordo, "checkEditPrezzoLordo");
            this.checkEditPrezzoLordo.Name = "checkEditPrezzoLordo";
            this.checkEditPrezzoLordo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.checkEditPrezzoLordo.Properties.Caption = resources.GetString("checkEditPrezzoLordo.Properties.Caption");
            this.checkEditPrezzoLordo.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEditPrezzoLordo.Properties.GlyphAlignment")));
            this.checkEditPrezzoLordo.CheckedChanged += new System.EventHandler(this.checkEditPrezzoLordo_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl2.Name = "labelControl2";
            // 
            // textEditDescReportType
            // 
            resources.ApplyResources(this.textEditDescReportType, "textEditDescReportType");
            this.textEditDescReportType.Name = "textEditDescReportType";
            this.textEditDescReportType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEditDescReportType_KeyUp);
            // 
            // textEditIdReportType
            // 
            resources.ApplyResources(this.textEditIdReportType, "textEditIdReportType");
            this.textEditIdReportType.Name = "textEditIdReportType";
            this.textEditIdReportType.Properties.Mask.EditMask = resources.GetString("textEditIdReportType.Properties.Mask.EditMask");
            this.textEditIdReportType.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditIdReportType.Properties.Mask.MaskType")));
            this.textEditIdReportType.Properties.ReadOnly = true;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl14.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl14, "labelControl14");
            this.labelControl14.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl14.Name = "labelControl14";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadReportType,
            this.InsertReportType,
            this.UpdateReportType,
            this.DELETE_REPORT_TYPE});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // reloadReportType
            // 
            this.reloadReportType.Image = global::FPOffer.Properties.Resources.Convert_16x16;
            resources.ApplyResources(this.reloadReportType, "reloadReportType");
            this.reloadReportType.Name = "reloadReportType";
            this.reloadReportType.Click += new System.EventHandler(this.reloadReportType_Click);
            // 
            // InsertReportType
            // 
            this.InsertReportType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewRow_DataTable_ReportType,
            this.Insert_Into_Report_Type});
            this.InsertReportType.Image = global::FPOffer.Properties.Resources.AddFile_16x16;
            resources.ApplyResources(this.InsertReportType, "InsertReportType");
            this.InsertReportType.Name = "InsertReportType";
            // 
            // AddNewRow_DataTable_ReportType
            // 
            this.AddNewRow_DataTable_ReportType.Image = global::FPOffer.Properties.Resources.Add_16x16;
            this.AddNewRow_DataTable_ReportType.Name = "AddNewRow_DataTable_ReportType";
            resources.ApplyResources(this.AddNewRow_DataTable_ReportType, "AddNewRow_DataTable_ReportType");
            this.AddNewRow_DataTable_ReportType.Click += new System.EventHandler(this.AddNewRow_DataTable_ReportType_Click);
            // 
            // Insert_Into_Report_Type
            // 
            this.Insert_Into_Report_Type.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Insert_Into_Report_Type.Name = "Insert_Into_Report_Type";
            resources.ApplyResources(this.Insert_Into_Report_Type, "Insert_Into_Report_Type");
            this.Insert_Into_Report_Type.Click += new System.EventHandler(this.Insert_Into_Report_Type_Click);
            // 
            // UpdateReportType
            // 
            this.UpdateReportType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Update_Report_Type});
            this.UpdateReportType.Image = global::FPOffer.Properties.Resources.Modifica;
            resources.ApplyResources(this.UpdateReportType, "UpdateReportType");
            this.UpdateReportType.Name = "UpdateReportType";
            // 
            // Update_Report_Type
            // 
            this.Update_Report_Type.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Update_Report_Type.Name = "Update_Report_Type";
            resources.ApplyResources(this.Update_Report_Type, "Update_Report_Type");
            this.Update_Report_Type.Click += new System.EventHandler(this.Update_Report_Type_Click);
            // 
            // DELETE_REPORT_TYPE
            // 
            this.DELETE_REPORT_TYPE.Image = global::FPOffer.Properties.Resources.Elimina;
            resources.ApplyResources(this.DELETE_REPORT_TYPE, "DELETE_REPORT_TYPE");
            this.DELETE_REPORT_TYPE.Name = "DELETE_REPORT_TYPE";
            this.DELETE_REPORT_TYPE.Click += new System.EventHandler(this.DELETE_REPORT_TYPE_Click);
            // 
            // xtraTabPageReportStyle
            // 
            this.xtraTabPageReportStyle.Controls.Add(this.treeListReportStyle);
            this.xtraTabPageReportStyle.Controls.Add(this.panelControlReportStyle);
            this.xtraTabPageReportStyle.Name = "xtraTabPageReportStyle";
            resources.ApplyResources(this.xtraTabPageReportStyle, "xtraTabPageReportStyle");
            // 
            // treeListReportStyle
            // 
            this.treeListReportStyle.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListReportStyle.Appearance.FocusedCell.BackColor")));
            this.treeListReportStyle.Appearance.FocusedCell.Font = ((System.Drawing.Font)(resources.GetObject("treeListReportStyle.Appearance.FocusedCell.Font")));
            this.treeListReportStyle.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListReportStyle.Appearance.FocusedCell.Options.UseFont = true;
            this.treeListReportStyle.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListReportStyle.Appearance.FocusedRow.BackColor")));
            this.treeListReportStyle.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListReportStyle.Appearance.FocusedRow.Font")));
            this.treeListReportStyle.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListReportStyle.Appearance.FocusedRow.Options.UseFont = true;
            this.treeListReportStyle.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListReportStyle.Appearance.HideSelectionRow.BackColor")));
            this.treeListReportStyle.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListReportStyle.Appearance.HideSelectionRow.Font")));
            this.treeListReportStyle.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListReportStyle.Appearance.HideSelectionRow.Options.UseFont = true;
            this.treeListReportStyle.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListReportStyle.Appearance.SelectedRow.BackColor")));
            this.treeListReportStyle.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListReportStyle.Appearance.SelectedRow.Font")));
            this.treeListReportStyle.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListReportStyle.Appearance.SelectedRow.Options.UseFont = true;
            this.treeListReportStyle.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.IdReportStyle,
            this.FKIdReportType,
            this.DescReportStyle,
            this.RowStateReportStyle,
            this.RowAddedReportStyle});
            resources.ApplyResources(this.treeListReportStyle, "treeListReportStyle");
            treeListFormatRule2.ApplyToRow = true;
            treeListFormatRule2.Column = this.RowAddedReportStyle;
            treeListFormatRule2.Name = "Format0";
            formatConditionRuleValue2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor2")));
            formatConditionRuleValue2.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue2.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue2.Value1 = ((short)(1));
            treeListFormatRule2.Rule = formatConditionRuleValue2;
            this.treeListReportStyle.FormatRules.Add(treeListFormatRule2);
            this.treeListReportStyle.Name = "treeListReportStyle";
            this.treeListReportStyle.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListReportStyle_FocusedNodeChanged);
            // 
            // IdReportStyle
            // 
            this.IdReportStyle.AppearanceCell.Options.UseTextOptions = true;
            this.IdReportStyle.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdReportStyle.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.IdReportStyle.AppearanceHeader.Options.UseTextOptions = true;
            this.IdReportStyle.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdReportStyle.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.IdReportStyle, "IdReportStyle");
            this.IdReportStyle.FieldName = "IdReportStyle";
            this.IdReportStyle.Name = "IdReportStyle";
            this.IdReportStyle.OptionsColumn.AllowEdit = false;
            this.IdReportStyle.OptionsColumn.AllowFocus = false;
            this.IdReportStyle.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.IdReportStyle.OptionsColumn.ReadOnly = true;
            this.IdReportStyle.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FKIdReportType
            // 
            this.FKIdReportType.AppearanceCell.Options.UseTextOptions = true;
            this.FKIdReportType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FKIdReportType.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FKIdReportType.AppearanceHeader.Options.UseTextOptions = true;
            this.FKIdReportType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FKIdReportType.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.FKIdReportType, "FKIdReportType");
            this.FKIdReportType.FieldName = "FKIdReportType";
            this.FKIdReportType.Name = "FKIdReportType";
            this.FKIdReportType.OptionsColumn.AllowEdit = false;
            this.FKIdReportType.OptionsColumn.AllowFocus = false;
            this.FKIdReportType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FKIdReportType.OptionsColumn.ReadOnly = true;
            this.FKIdReportType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // DescReportStyle
            // 
            this.DescReportStyle.AppearanceCell.Options.UseTextOptions = true;
            this.DescReportStyle.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescReportStyle.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.DescReportStyle.AppearanceHeader.Options.UseTextOptions = true;
            this.DescReportStyle.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescReportStyle.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.DescReportStyle, "DescReportStyle");
            this.DescReportStyle.FieldName = "DescReportStyle";
            this.DescReportStyle.Name = "DescReportStyle";
            this.DescReportStyle.OptionsColumn.AllowEdit = false;
            this.DescReportStyle.OptionsColumn.AllowFocus = false;
            this.DescReportStyle.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.DescReportStyle.OptionsColumn.ReadOnly = true;
            this.DescReportStyle.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // RowStateReportStyle
            // 
            resources.ApplyResources(this.RowStateReportStyle, "RowStateReportStyle");
            this.RowStateReportStyle.FieldName = "RowState";
            this.RowStateReportStyle.Name = "RowStateReportStyle";
            // 
            // panelControlReportStyle
            // 
            this.panelControlReportStyle.Controls.Add(this.groupBox2);
            this.panelControlReportStyle.Controls.Add(this.toolStrip2);
            resources.ApplyResources(this.panelControlReportStyle, "panelControlReportStyle");
            this.panelControlReportStyle.Name = "panelControlReportStyle";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelControl3);
            this.groupBox2.Controls.Add(this.labelControl4);
            this.groupBox2.Controls.Add(this.lookUpEditFKIdReportType);
            this.groupBox2.Controls.Add(this.textEditDescReportStyle);
            this.groupBox2.Controls.Add(this.labelControl5);
            this.groupBox2.Controls.Add(this.textEditIdReportStyle);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl4.Name = "labelControl4";
            // 
            // lookUpEditFKIdReportType
            // 
            resources.ApplyResources(this.lookUpEditFKIdReportType, "lookUpEditFKIdReportType");
            this.lookUpEditFKIdReportType.Name = "lookUpEditFKIdReportType";
            this.lookUpEditFKIdReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFKIdReportType.Properties.Buttons"))))});
            this.lookUpEditFKIdReportType.EditValueChanged += new System.EventHandler(this.lookUpEditFKIdReportType_EditValueChanged);
            // 
            // textEditDescReportStyle
            // 
            resources.ApplyResources(this.textEditDescReportStyle, "textEditDescReportStyle");
            this.textEditDescReportStyle.Name = "textEditDescReportStyle";
            this.textEditDescReportStyle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEditDescReportStyle_KeyUp);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl5.Name = "labelControl5";
            // 
            // textEditIdReportStyle
            // 
            resources.ApplyResources(this.textEditIdReportStyle, "textEditIdReportStyle");
            this.textEditIdReportStyle.Name = "textEditIdReportStyle";
            this.textEditIdReportStyle.Properties.Mask.EditMask = resources.GetString("textEditIdReportStyle.Properties.Mask.EditMask");
            this.textEditIdReportStyle.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditIdReportStyle.Properties.Mask.MaskType")));
            this.textEditIdReportStyle.Properties.ReadOnly = true;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadReportStyle,
            this.InsertReportStyle,
            this.UpdateReportStyle,
            this.DELETE_REPORT_STYLE});
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Name = "toolStrip2";
            // 
            // reloadReportStyle
            // 
            this.reloadReportStyle.Image = global::FPOffer.Properties.Resources.Convert_16x16;
            resources.ApplyResources(this.reloadReportStyle, "reloadReportStyle");
            this.reloadReportStyle.Name = "reloadReportStyle";
            this.reloadReportStyle.Click += new System.EventHandler(this.reloadReportStyle_Click);
            // 
            // InsertReportStyle
            // 
            this.InsertReportStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewRow_DataTable_ReportStyle,
            this.Insert_Into_Report_Style});
            this.InsertReportStyle.Image = global::FPOffer.Properties.Resources.AddFile_16x16;
            resources.ApplyResources(this.InsertReportStyle, "InsertReportStyle");
            this.InsertReportStyle.Name = "InsertReportStyle";
            // 
            // AddNewRow_DataTable_ReportStyle
            // 
            this.AddNewRow_DataTable_ReportStyle.Image = global::FPOffer.Properties.Resources.Add_16x16;
            this.AddNewRow_DataTable_ReportStyle.Name = "AddNewRow_DataTable_ReportStyle";
            resources.ApplyResources(this.AddNewRow_DataTable_ReportStyle, "AddNewRow_DataTable_ReportStyle");
            this.AddNewRow_DataTable_ReportStyle.Click += new System.EventHandler(this.AddNewRow_DataTable_ReportStyle_Click);
            // 
            // Insert_Into_Report_Style
            // 
            this.Insert_Into_Report_Style.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Insert_Into_Report_Style.Name = "Insert_Into_Report_Style";
            resources.ApplyResources(this.Insert_Into_Report_Style, "Insert_Into_Report_Style");
            this.Insert_Into_Report_Style.Click += new System.EventHandler(this.Insert_Into_Report_Style_Click);
            // 
            // UpdateReportStyle
            // 
            this.UpdateReportStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Update_Report_Style});
            this.UpdateReportStyle.Image = global::FPOffer.Properties.Resources.Modifica;
            resources.ApplyResources(this.UpdateReportStyle, "UpdateReportStyle");
            this.UpdateReportStyle.Name = "UpdateReportStyle";
            // 
            // Update_Report_Style
            // 
            this.Update_Report_Style.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Update_Report_Style.Name = "Update_Report_Style";
            resources.ApplyResources(this.Update_Report_Style, "Update_Report_Style");
            this.Update_Report_Style.Click += new System.EventHandler(this.Update_Report_Style_Click);
            // 
            // DELETE_REPORT_STYLE
            // 
            this.DELETE_REPORT_STYLE.Image = global::FPOffer.Properties.Resources.Elimina;
            resources.ApplyResources(this.DELETE_REPORT_STYLE, "DELETE_REPORT_STYLE");
            this.DELETE_REPORT_STYLE.Name = "DELETE_REPORT_STYLE";
            this.DELETE_REPORT_STYLE.Click += new System.EventHandler(this.DELETE_REPORT_STYLE_Click);
            // 
            // xtraTabPageStyleCoverFront
            // 
            this.xtraTabPageStyleCoverFront.Controls.Add(this.treeListStyleCoverFront);
            this.xtraTabPageStyleCoverFront.Controls.Add(this.panelControlStyleCoverFront);
            this.xtraTabPageStyleCoverFront.Name = "xtraTabPageStyleCoverFront";
            resources.ApplyResources(this.xtraTabPageStyleCoverFront, "xtraTabPageStyleCoverFront");
            // 
            // treeListStyleCoverFront
            // 
            this.treeListStyleCoverFront.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverFront.Appearance.FocusedCell.BackColor")));
            this.treeListStyleCoverFront.Appearance.FocusedCell.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverFront.Appearance.FocusedCell.Font")));
            this.treeListStyleCoverFront.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListStyleCoverFront.Appearance.FocusedCell.Options.UseFont = true;
            this.treeListStyleCoverFront.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverFront.Appearance.FocusedRow.BackColor")));
            this.treeListStyleCoverFront.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverFront.Appearance.FocusedRow.Font")));
            this.treeListStyleCoverFront.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListStyleCoverFront.Appearance.FocusedRow.Options.UseFont = true;
            this.treeListStyleCoverFront.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverFront.Appearance.HideSelectionRow.BackColor")));
            this.treeListStyleCoverFront.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverFront.Appearance.HideSelectionRow.Font")));
            this.treeListStyleCoverFront.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListStyleCoverFront.Appearance.HideSelectionRow.Options.UseFont = true;
            this.treeListStyleCoverFront.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverFront.Appearance.SelectedRow.BackColor")));
            this.treeListStyleCoverFront.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverFront.Appearance.SelectedRow.Font")));
            this.treeListStyleCoverFront.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListStyleCoverFront.Appearance.SelectedRow.Options.UseFont = true;
            this.treeListStyleCoverFront.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.IdSCF,
            this.FKIdReportStyleSCF,
            this.BackgroundImageSCF,
            this.TitleFontSCF,
            this.TitleFontSizeSCF,
            this.TitleForeColorSCF,
            this.TitleLocationXSCF,
            this.TitleLocationYSCF,
            this.RowStateSFC,
            this.RowAddedSCF});
            resources.ApplyResources(this.treeListStyleCoverFront, "treeListStyleCoverFront");
            treeListFormatRule3.ApplyToRow = true;
            treeListFormatRule3.Column = this.RowAddedSCF;
            treeListFormatRule3.Name = "Format0";
            formatConditionRuleValue3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor3")));
            formatConditionRuleValue3.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue3.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue3.Value1 = "1";
            treeListFormatRule3.Rule = formatConditionRuleValue3;
            this.treeListStyleCoverFront.FormatRules.Add(treeListFormatRule3);
            this.treeListStyleCoverFront.Name = "treeListStyleCoverFront";
            this.treeListStyleCoverFront.OptionsBehavior.AutoNodeHeight = false;
            this.treeListStyleCoverFront.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListStyleCoverFront_FocusedNodeChanged);
            // 
            // IdSCF
            // 
            this.IdSCF.AppearanceCell.Options.UseTextOptions = true;
            this.IdSCF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdSCF.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.IdSCF.AppearanceHeader.Options.UseTextOptions = true;
            this.IdSCF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdSCF.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.IdSCF, "IdSCF");
            this.IdSCF.FieldName = "IdSCF";
            this.IdSCF.Name = "IdSCF";
            this.IdSCF.OptionsColumn.AllowEdit = false;
            this.IdSCF.OptionsColumn.AllowFocus = false;
            this.IdSCF.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.IdSCF.OptionsColumn.ReadOnly = true;
            this.IdSCF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FKIdReportStyleSCF
            // 
            this.FKIdReportStyleSCF.AppearanceCell.Options.UseTextOptions = true;
            this.FKIdReportStyleSCF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FKIdReportStyleSCF.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FKIdReportStyleSCF.AppearanceHeader.Options.UseTextOptions = true;
            this.FKIdReportStyleSCF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FKIdReportStyleSCF.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.FKIdReportStyleSCF, "FKIdReportStyleSCF");
            this.FKIdReportStyleSCF.FieldName = "FKIdReportStyleSCF";
            this.FKIdReportStyleSCF.Name = "FKIdReportStyleSCF";
            this.FKIdReportStyleSCF.OptionsColumn.AllowEdit = false;
            this.FKIdReportStyleSCF.OptionsColumn.AllowFocus = false;
            this.FKIdReportStyleSCF.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FKIdReportStyleSCF.OptionsColumn.ReadOnly = true;
            this.FKIdReportStyleSCF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // BackgroundImageSCF
            // 
            this.BackgroundImageSCF.AppearanceCell.Options.UseTextOptions = true;
            this.BackgroundImageSCF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.BackgroundImageSCF.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.BackgroundImageSCF.AppearanceHeader.Options.UseTextOptions = true;
            this.BackgroundImageSCF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.BackgroundImageSCF.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.BackgroundImageSCF, "BackgroundImageSCF");
            this.BackgroundImageSCF.FieldName = "BackgroundImageSCF";
            this.BackgroundImageSCF.Name = "BackgroundImageSCF";
            this.BackgroundImageSCF.OptionsColumn.AllowEdit = false;
            this.BackgroundImageSCF.OptionsColumn.AllowFocus = false;
            this.BackgroundImageSCF.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.BackgroundImageSCF.OptionsColumn.AllowSize = false;
            this.BackgroundImageSCF.OptionsColumn.FixedWidth = true;
            this.BackgroundImageSCF.OptionsColumn.ReadOnly = true;
            this.BackgroundImageSCF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleFontSCF
            // 
            this.TitleFontSCF.AppearanceCell.Options.UseTextOptions = true;
            this.TitleFontSCF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleFontSCF.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleFontSCF.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleFontSCF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleFontSCF.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleFontSCF, "TitleFontSCF");
            this.TitleFontSCF.FieldName = "TitleFontSCF";
            this.TitleFontSCF.Name = "TitleFontSCF";
            this.TitleFontSCF.OptionsColumn.AllowEdit = false;
            this.TitleFontSCF.OptionsColumn.AllowFocus = false;
            this.TitleFontSCF.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleFontSCF.OptionsColumn.ReadOnly = true;
            this.TitleFontSCF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleFontSizeSCF
            // 
            this.TitleFontSizeSCF.AppearanceCell.Options.UseTextOptions = true;
            this.TitleFontSizeSCF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleFontSizeSCF.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleFontSizeSCF.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleFontSizeSCF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleFontSizeSCF.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleFontSizeSCF, "TitleFontSizeSCF");
            this.TitleFontSizeSCF.FieldName = "TitleFontSizeSCF";
            this.TitleFontSizeSCF.Name = "TitleFontSizeSCF";
            this.TitleFontSizeSCF.OptionsColumn.AllowEdit = false;
            this.TitleFontSizeSCF.OptionsColumn.AllowFocus = false;
            this.TitleFontSizeSCF.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleFontSizeSCF.OptionsColumn.ReadOnly = true;
            this.TitleFontSizeSCF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleForeColorSCF
            // 
            this.TitleForeColorSCF.AppearanceCell.Options.UseTextOptions = true;
            this.TitleForeColorSCF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleForeColorSCF.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleForeColorSCF.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleForeColorSCF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleForeColorSCF.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleForeColorSCF, "TitleForeColorSCF");
            this.TitleForeColorSCF.FieldName = "TitleForeColorSCF";
            this.TitleForeColorSCF.Name = "TitleForeColorSCF";
            this.TitleForeColorSCF.OptionsColumn.AllowEdit = false;
            this.TitleForeColorSCF.OptionsColumn.AllowFocus = false;
            this.TitleForeColorSCF.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleForeColorSCF.OptionsColumn.ReadOnly = true;
            this.TitleForeColorSCF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleLocationXSCF
            // 
            this.TitleLocationXSCF.AppearanceCell.Options.UseTextOptions = true;
            this.TitleLocationXSCF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleLocationXSCF.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleLocationXSCF.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleLocationXSCF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleLocationXSCF.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleLocationXSCF, "TitleLocationXSCF");
            this.TitleLocationXSCF.FieldName = "TitleLocationXSCF";
            this.TitleLocationXSCF.Name = "TitleLocationXSCF";
            this.TitleLocationXSCF.OptionsColumn.AllowEdit = false;
            this.TitleLocationXSCF.OptionsColumn.AllowFocus = false;
            this.TitleLocationXSCF.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleLocationXSCF.OptionsColumn.ReadOnly = true;
            this.TitleLocationXSCF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleLocationYSCF
            // 
            this.TitleLocationYSCF.AppearanceCell.Options.UseTextOptions = true;
            this.TitleLocationYSCF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleLocationYSCF.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleLocationYSCF.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleLocationYSCF.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleLocationYSCF.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleLocationYSCF, "TitleLocationYSCF");
            this.TitleLocationYSCF.FieldName = "TitleLocationYSCF";
            this.TitleLocationYSCF.Name = "TitleLocationYSCF";
            this.TitleLocationYSCF.OptionsColumn.AllowEdit = false;
            this.TitleLocationYSCF.OptionsColumn.AllowFocus = false;
            this.TitleLocationYSCF.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleLocationYSCF.OptionsColumn.ReadOnly = true;
            this.TitleLocationYSCF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // RowStateSFC
            // 
            resources.ApplyResources(this.RowStateSFC, "RowStateSFC");
            this.RowStateSFC.FieldName = "RowState";
            this.RowStateSFC.Name = "RowStateSFC";
            // 
            // panelControlStyleCoverFront
            // 
            this.panelControlStyleCoverFront.Controls.Add(this.groupBox4);
            this.panelControlStyleCoverFront.Controls.Add(this.toolStrip4);
            resources.ApplyResources(this.panelControlStyleCoverFront, "panelControlStyleCoverFront");
            this.panelControlStyleCoverFront.Name = "panelControlStyleCoverFront";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.labelControl7);
            this.groupBox4.Controls.Add(this.labelControl9);
            this.groupBox4.Controls.Add(this.labelControl10);
            this.groupBox4.Controls.Add(this.lookUpEditTitleFontSizeSCF);
            this.groupBox4.Controls.Add(this.labelControl8);
            this.groupBox4.Controls.Add(this.simpleButtonNULLBackgroundImageSCF);
            this.groupBox4.Controls.Add(this.labelControl12);
            this.groupBox4.Controls.Add(this.simpleButtonBackgroundImageSCF);
            this.groupBox4.Controls.Add(this.labelControl11);
            this.groupBox4.Controls.Add(this.pictureEditBackgroundImageSCF);
            this.groupBox4.Controls.Add(this.textEditIdSCF);
            this.groupBox4.Controls.Add(this.spinEditTitleLocationYSCF);
            this.groupBox4.Controls.Add(this.labelControl15);
            this.groupBox4.Controls.Add(this.labelControl6);
            this.groupBox4.Controls.Add(this.spinEditTitleLocationXSCF);
            this.groupBox4.Controls.Add(this.lookUpEditFKIdReportStyleSCF);
            this.groupBox4.Controls.Add(this.colorEditTitleForeColorSCF);
            this.groupBox4.Controls.Add(this.fontEditTitleFontSCF);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox1);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Image = global::FPOffer.Properties.Resources.ChangeFontStyle_16x16;
            this.labelControl9.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl9.Name = "labelControl9";
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Image = global::FPOffer.Properties.Resources.ColorMixer_16x16;
            this.labelControl10.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl10.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl10.Name = "labelControl10";
            // 
            // lookUpEditTitleFontSizeSCF
            // 
            resources.ApplyResources(this.lookUpEditTitleFontSizeSCF, "lookUpEditTitleFontSizeSCF");
            this.lookUpEditTitleFontSizeSCF.Name = "lookUpEditTitleFontSizeSCF";
            this.lookUpEditTitleFontSizeSCF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTitleFontSizeSCF.Properties.Buttons"))))});
            this.lookUpEditTitleFontSizeSCF.EditValueChanged += new System.EventHandler(this.lookUpEditTitleFontSizeSCF_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Image = global::FPOffer.Properties.Resources.FontSize_16x16;
            this.labelControl8.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl8.Name = "labelControl8";
            // 
            // simpleButtonNULLBackgroundImageSCF
            // 
            this.simpleButtonNULLBackgroundImageSCF.Image = global::FPOffer.Properties.Resources.Close_16x16;
            this.simpleButtonNULLBackgroundImageSCF.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.simpleButtonNULLBackgroundImageSCF, "simpleButtonNULLBackgroundImageSCF");
            this.simpleButtonNULLBackgroundImageSCF.Name = "simpleButtonNULLBackgroundImageSCF";
            this.simpleButtonNULLBackgroundImageSCF.Click += new System.EventHandler(this.simpleButtonNULLBackgroundImageSCF_Click);
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl12.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl12.Name = "labelControl12";
            // 
            // simpleButtonBackgroundImageSCF
            // 
            this.simpleButtonBackgroundImageSCF.Image = global::FPOffer.Properties.Resources.PictureBox_16x16;
            this.simpleButtonBackgroundImageSCF.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.simpleButtonBackgroundImageSCF, "simpleButtonBackgroundImageSCF");
            this.simpleButtonBackgroundImageSCF.Name = "simpleButtonBackgroundImageSCF";
            this.simpleButtonBackgroundImageSCF.Click += new System.EventHandler(this.simpleButtonBackgroundImageSCF_Click);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl11.Name = "labelControl11";
            // 
            // pictureEditBackgroundImageSCF
            // 
            resources.ApplyResources(this.pictureEditBackgroundImageSCF, "pictureEditBackgroundImageSCF");
            this.pictureEditBackgroundImageSCF.Name = "pictureEditBackgroundImageSCF";
            this.pictureEditBackgroundImageSCF.ToolTipController = this.toolTipController1;
            this.pictureEditBackgroundImageSCF.EditValueChanged += new System.EventHandler(this.pictureEditBackgroundImageSCF_EditValueChanged);
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // textEditIdSCF
            // 
            resources.ApplyResources(this.textEditIdSCF, "textEditIdSCF");
            this.textEditIdSCF.Name = "textEditIdSCF";
            this.textEditIdSCF.Properties.Mask.EditMask = resources.GetString("textEditIdSCF.Properties.Mask.EditMask");
            this.textEditIdSCF.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditIdSCF.Properties.Mask.MaskType")));
            this.textEditIdSCF.Properties.ReadOnly = true;
            // 
            // spinEditTitleLocationYSCF
            // 
            resources.ApplyResources(this.spinEditTitleLocationYSCF, "spinEditTitleLocationYSCF");
            this.spinEditTitleLocationYSCF.Name = "spinEditTitleLocationYSCF";
            this.spinEditTitleLocationYSCF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditTitleLocationYSCF.Properties.Mask.EditMask = resources.GetString("spinEditTitleLocationYSCF.Properties.Mask.EditMask");
            this.spinEditTitleLocationYSCF.EditValueChanged += new System.EventHandler(this.spinEditTitleLocationYSCF_EditValueChanged);
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Image = global::FPOffer.Properties.Resources.PictureBox_16x16;
            this.labelControl15.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl15.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl15, "labelControl15");
            this.labelControl15.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl15.Name = "labelControl15";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl6.Name = "labelControl6";
            // 
            // spinEditTitleLocationXSCF
            // 
            resources.ApplyResources(this.spinEditTitleLocationXSCF, "spinEditTitleLocationXSCF");
            this.spinEditTitleLocationXSCF.Name = "spinEditTitleLocationXSCF";
            this.spinEditTitleLocationXSCF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditTitleLocationXSCF.Properties.Mask.EditMask = resources.GetString("spinEditTitleLocationXSCF.Properties.Mask.EditMask");
            this.spinEditTitleLocationXSCF.EditValueChanged += new System.EventHandler(this.spinEditTitleLocationXSCF_EditValueChanged);
            // 
            // lookUpEditFKIdReportStyleSCF
            // 
            resources.ApplyResources(this.lookUpEditFKIdReportStyleSCF, "lookUpEditFKIdReportStyleSCF");
            this.lookUpEditFKIdReportStyleSCF.Name = "lookUpEditFKIdReportStyleSCF";
            this.lookUpEditFKIdReportStyleSCF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFKIdReportStyleSCF.Properties.Buttons"))))});
            this.lookUpEditFKIdReportStyleSCF.EditValueChanged += new System.EventHandler(this.lookUpEditFKIdReportStyleSCF_EditValueChanged);
            // 
            // colorEditTitleForeColorSCF
            // 
            resources.ApplyResources(this.colorEditTitleForeColorSCF, "colorEditTitleForeColorSCF");
            this.colorEditTitleForeColorSCF.Name = "colorEditTitleForeColorSCF";
            this.colorEditTitleForeColorSCF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorEditTitleForeColorSCF.Properties.Buttons"))))});
            this.colorEditTitleForeColorSCF.EditValueChanged += new System.EventHandler(this.colorEditTitleForeColorSCF_EditValueChanged);
            // 
            // fontEditTitleFontSCF
            // 
            resources.ApplyResources(this.fontEditTitleFontSCF, "fontEditTitleFontSCF");
            this.fontEditTitleFontSCF.Name = "fontEditTitleFontSCF";
            this.fontEditTitleFontSCF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("fontEditTitleFontSCF.Properties.Buttons"))))});
            this.fontEditTitleFontSCF.EditValueChanged += new System.EventHandler(this.fontEditTitleFontSCF_EditValueChanged);
            // 
            // toolStrip4
            // 
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadSCF,
            this.InsertSFC,
            this.UpdateSCF,
            this.DELETE_SCF});
            resources.ApplyResources(this.toolStrip4, "toolStrip4");
            this.toolStrip4.Name = "toolStrip4";
            // 
            // reloadSCF
            // 
            this.reloadSCF.Image = global::FPOffer.Properties.Resources.Convert_16x16;
            resources.ApplyResources(this.reloadSCF, "reloadSCF");
            this.reloadSCF.Name = "reloadSCF";
            this.reloadSCF.Click += new System.EventHandler(this.reloadSCF_Click);
            // 
            // InsertSFC
            // 
            this.InsertSFC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewRow_DataTable_SCF,
            this.Insert_Into_SCF});
            this.InsertSFC.Image = global::FPOffer.Properties.Resources.AddFile_16x16;
            resources.ApplyResources(this.InsertSFC, "InsertSFC");
            this.InsertSFC.Name = "InsertSFC";
            // 
            // AddNewRow_DataTable_SCF
            // 
            this.AddNewRow_DataTable_SCF.Image = global::FPOffer.Properties.Resources.Add_16x16;
            this.AddNewRow_DataTable_SCF.Name = "AddNewRow_DataTable_SCF";
            resources.ApplyResources(this.AddNewRow_DataTable_SCF, "AddNewRow_DataTable_SCF");
            this.AddNewRow_DataTable_SCF.Click += new System.EventHandler(this.AddNewRow_DataTable_SCF_Click);
            // 
            // Insert_Into_SCF
            // 
            this.Insert_Into_SCF.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Insert_Into_SCF.Name = "Insert_Into_SCF";
            resources.ApplyResources(this.Insert_Into_SCF, "Insert_Into_SCF");
            this.Insert_Into_SCF.Click += new System.EventHandler(this.Insert_Into_SCF_Click);
            // 
            // UpdateSCF
            // 
            this.UpdateSCF.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Update_SCF});
            this.UpdateSCF.Image = global::FPOffer.Properties.Resources.Modifica;
            resources.ApplyResources(this.UpdateSCF, "UpdateSCF");
            this.UpdateSCF.Name = "UpdateSCF";
            // 
            // Update_SCF
            // 
            this.Update_SCF.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Update_SCF.Name = "Update_SCF";
            resources.ApplyResources(this.Update_SCF, "Update_SCF");
            this.Update_SCF.Click += new System.EventHandler(this.Update_SCF_Click);
            // 
            // DELETE_SCF
            // 
            this.DELETE_SCF.Image = global::FPOffer.Properties.Resources.Elimina;
            resources.ApplyResources(this.DELETE_SCF, "DELETE_SCF");
            this.DELETE_SCF.Name = "DELETE_SCF";
            this.DELETE_SCF.Click += new System.EventHandler(this.DELETE_SCF_Click);
            // 
            // xtraTabPageStyleCoverBack
            // 
            this.xtraTabPageStyleCoverBack.Controls.Add(this.treeListStyleCoverBack);
            this.xtraTabPageStyleCoverBack.Controls.Add(this.panelControlStyleCoverBack);
            this.xtraTabPageStyleCoverBack.Name = "xtraTabPageStyleCoverBack";
            resources.ApplyResources(this.xtraTabPageStyleCoverBack, "xtraTabPageStyleCoverBack");
            // 
            // treeListStyleCoverBack
            // 
            this.treeListStyleCoverBack.Appearance.CustomizationFormHint.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverBack.Appearance.CustomizationFormHint.BackColor")));
            this.treeListStyleCoverBack.Appearance.CustomizationFormHint.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverBack.Appearance.CustomizationFormHint.Font")));
            this.treeListStyleCoverBack.Appearance.CustomizationFormHint.Options.UseBackColor = true;
            this.treeListStyleCoverBack.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.treeListStyleCoverBack.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverBack.Appearance.FocusedCell.BackColor")));
            this.treeListStyleCoverBack.Appearance.FocusedCell.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverBack.Appearance.FocusedCell.Font")));
            this.treeListStyleCoverBack.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListStyleCoverBack.Appearance.FocusedCell.Options.UseFont = true;
            this.treeListStyleCoverBack.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverBack.Appearance.FocusedRow.BackColor")));
            this.treeListStyleCoverBack.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverBack.Appearance.FocusedRow.Font")));
            this.treeListStyleCoverBack.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListStyleCoverBack.Appearance.FocusedRow.Options.UseFont = true;
            this.treeListStyleCoverBack.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverBack.Appearance.HideSelectionRow.BackColor")));
            this.treeListStyleCoverBack.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverBack.Appearance.HideSelectionRow.Font")));
            this.treeListStyleCoverBack.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListStyleCoverBack.Appearance.HideSelectionRow.Options.UseFont = true;
            this.treeListStyleCoverBack.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStyleCoverBack.Appearance.SelectedRow.BackColor")));
            this.treeListStyleCoverBack.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStyleCoverBack.Appearance.SelectedRow.Font")));
            this.treeListStyleCoverBack.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListStyleCoverBack.Appearance.SelectedRow.Options.UseFont = true;
            this.treeListStyleCoverBack.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.IdSCB,
            this.FKIdReportStyleSCB,
            this.BackgroundImageSCB,
            this.TitleFontSCB,
            this.TitleFontSizeSCB,
            this.TitleForeColorSCB,
            this.TitleLocationXSCB,
            this.TitleLocationYSCB,
            this.RowStateSCB,
            this.RowAddedSCB});
            resources.ApplyResources(this.treeListStyleCoverBack, "treeListStyleCoverBack");
            treeListFormatRule4.ApplyToRow = true;
            treeListFormatRule4.Column = this.RowAddedSCB;
            treeListFormatRule4.Name = "Format0";
            formatConditionRuleValue4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor4")));
            formatConditionRuleValue4.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue4.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue4.Value1 = ((short)(1));
            treeListFormatRule4.Rule = formatConditionRuleValue4;
            this.treeListStyleCoverBack.FormatRules.Add(treeListFormatRule4);
            this.treeListStyleCoverBack.Name = "treeListStyleCoverBack";
            this.treeListStyleCoverBack.OptionsBehavior.AutoNodeHeight = false;
            this.treeListStyleCoverBack.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListStyleCoverBack_FocusedNodeChanged);
            // 
            // IdSCB
            // 
            this.IdSCB.AppearanceCell.Options.UseTextOptions = true;
            this.IdSCB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdSCB.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.IdSCB.AppearanceHeader.Options.UseTextOptions = true;
            this.IdSCB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdSCB.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.IdSCB, "IdSCB");
            this.IdSCB.FieldName = "IdSCB";
            this.IdSCB.Name = "IdSCB";
            this.IdSCB.OptionsColumn.AllowEdit = false;
            this.IdSCB.OptionsColumn.AllowFocus = false;
            this.IdSCB.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.IdSCB.OptionsColumn.ReadOnly = true;
            this.IdSCB.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FKIdReportStyleSCB
            // 
            this.FKIdReportStyleSCB.AppearanceCell.Options.UseTextOptions = true;
            this.FKIdReportStyleSCB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FKIdReportStyleSCB.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FKIdReportStyleSCB.AppearanceHeader.Options.UseTextOptions = true;
            this.FKIdReportStyleSCB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FKIdReportStyleSCB.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.FKIdReportStyleSCB, "FKIdReportStyleSCB");
            this.FKIdReportStyleSCB.FieldName = "FKIdReportStyleSCB";
            this.FKIdReportStyleSCB.Name = "FKIdReportStyleSCB";
            this.FKIdReportStyleSCB.OptionsColumn.AllowEdit = false;
            this.FKIdReportStyleSCB.OptionsColumn.AllowFocus = false;
            this.FKIdReportStyleSCB.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FKIdReportStyleSCB.OptionsColumn.ReadOnly = true;
            this.FKIdReportStyleSCB.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // BackgroundImageSCB
            // 
            this.BackgroundImageSCB.AppearanceCell.Options.UseTextOptions = true;
            this.BackgroundImageSCB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.BackgroundImageSCB.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.BackgroundImageSCB.AppearanceHeader.Options.UseTextOptions = true;
            this.BackgroundImageSCB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.BackgroundImageSCB.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.BackgroundImageSCB, "BackgroundImageSCB");
            this.BackgroundImageSCB.FieldName = "BackgroundImageSCB";
            this.BackgroundImageSCB.Name = "BackgroundImageSCB";
            this.BackgroundImageSCB.OptionsColumn.AllowEdit = false;
            this.BackgroundImageSCB.OptionsColumn.AllowFocus = false;
            this.BackgroundImageSCB.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.BackgroundImageSCB.OptionsColumn.AllowSize = false;
            this.BackgroundImageSCB.OptionsColumn.FixedWidth = true;
            this.BackgroundImageSCB.OptionsColumn.ReadOnly = true;
            this.BackgroundImageSCB.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleFontSCB
            // 
            this.TitleFontSCB.AppearanceCell.Options.UseTextOptions = true;
            this.TitleFontSCB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleFontSCB.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleFontSCB.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleFontSCB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleFontSCB.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleFontSCB, "TitleFontSCB");
            this.TitleFontSCB.FieldName = "TitleFontSCB";
            this.TitleFontSCB.Name = "TitleFontSCB";
            this.TitleFontSCB.OptionsColumn.AllowEdit = false;
            this.TitleFontSCB.OptionsColumn.AllowFocus = false;
            this.TitleFontSCB.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleFontSCB.OptionsColumn.ReadOnly = true;
            this.TitleFontSCB.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleFontSizeSCB
            // 
            this.TitleFontSizeSCB.AppearanceCell.Options.UseTextOptions = true;
            this.TitleFontSizeSCB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleFontSizeSCB.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleFontSizeSCB.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleFontSizeSCB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleFontSizeSCB.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleFontSizeSCB, "TitleFontSizeSCB");
            this.TitleFontSizeSCB.FieldName = "TitleFontSizeSCB";
            this.TitleFontSizeSCB.Name = "TitleFontSizeSCB";
            this.TitleFontSizeSCB.OptionsColumn.AllowEdit = false;
            this.TitleFontSizeSCB.OptionsColumn.AllowFocus = false;
            this.TitleFontSizeSCB.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleFontSizeSCB.OptionsColumn.ReadOnly = true;
            this.TitleFontSizeSCB.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleForeColorSCB
            // 
            this.TitleForeColorSCB.AppearanceCell.Options.UseTextOptions = true;
            this.TitleForeColorSCB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleForeColorSCB.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleForeColorSCB.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleForeColorSCB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleForeColorSCB.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleForeColorSCB, "TitleForeColorSCB");
            this.TitleForeColorSCB.FieldName = "TitleForeColorSCB";
            this.TitleForeColorSCB.Name = "TitleForeColorSCB";
            this.TitleForeColorSCB.OptionsColumn.AllowEdit = false;
            this.TitleForeColorSCB.OptionsColumn.AllowFocus = false;
            this.TitleForeColorSCB.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleForeColorSCB.OptionsColumn.ReadOnly = true;
            this.TitleForeColorSCB.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleLocationXSCB
            // 
            this.TitleLocationXSCB.AppearanceCell.Options.UseTextOptions = true;
            this.TitleLocationXSCB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleLocationXSCB.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleLocationXSCB.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleLocationXSCB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleLocationXSCB.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleLocationXSCB, "TitleLocationXSCB");
            this.TitleLocationXSCB.FieldName = "TitleLocationXSCB";
            this.TitleLocationXSCB.Name = "TitleLocationXSCB";
            this.TitleLocationXSCB.OptionsColumn.AllowEdit = false;
            this.TitleLocationXSCB.OptionsColumn.AllowFocus = false;
            this.TitleLocationXSCB.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleLocationXSCB.OptionsColumn.ReadOnly = true;
            this.TitleLocationXSCB.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // TitleLocationYSCB
            // 
            this.TitleLocationYSCB.AppearanceCell.Options.UseTextOptions = true;
            this.TitleLocationYSCB.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleLocationYSCB.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleLocationYSCB.AppearanceHeader.Options.UseTextOptions = true;
            this.TitleLocationYSCB.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TitleLocationYSCB.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.TitleLocationYSCB, "TitleLocationYSCB");
            this.TitleLocationYSCB.FieldName = "TitleLocationYSCB";
            this.TitleLocationYSCB.Name = "TitleLocationYSCB";
            this.TitleLocationYSCB.OptionsColumn.AllowEdit = false;
            this.TitleLocationYSCB.OptionsColumn.AllowFocus = false;
            this.TitleLocationYSCB.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.TitleLocationYSCB.OptionsColumn.ReadOnly = true;
            this.TitleLocationYSCB.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // RowStateSCB
            // 
            resources.ApplyResources(this.RowStateSCB, "RowStateSCB");
            this.RowStateSCB.FieldName = "RowState";
            this.RowStateSCB.Name = "RowStateSCB";
            // 
            // panelControlStyleCoverBack
            // 
            this.panelControlStyleCoverBack.Controls.Add(this.groupBox6);
            this.panelControlStyleCoverBack.Controls.Add(this.toolStrip5);
            resources.ApplyResources(this.panelControlStyleCoverBack, "panelControlStyleCoverBack");
            this.panelControlStyleCoverBack.Name = "panelControlStyleCoverBack";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox8);
            this.groupBox6.Controls.Add(this.spinEditTitleLocationYSCB);
            this.groupBox6.Controls.Add(this.labelControl27);
            this.groupBox6.Controls.Add(this.labelControl26);
            this.groupBox6.Controls.Add(this.simpleButtonNULLBackgroundImageSCB);
            this.groupBox6.Controls.Add(this.lookUpEditTitleFontSizeSCB);
            this.groupBox6.Controls.Add(this.simpleButtonBackgroundImageSCB);
            this.groupBox6.Controls.Add(this.labelControl25);
            this.groupBox6.Controls.Add(this.pictureEditBackgroundImageSCB);
            this.groupBox6.Controls.Add(this.labelControl24);
            this.groupBox6.Controls.Add(this.labelControl23);
            this.groupBox6.Controls.Add(this.textEditIdSCB);
            this.groupBox6.Controls.Add(this.labelControl18);
            this.groupBox6.Controls.Add(this.spinEditTitleLocationXSCB);
            this.groupBox6.Controls.Add(this.labelControl16);
            this.groupBox6.Controls.Add(this.labelControl13);
            this.groupBox6.Controls.Add(this.colorEditTitleForeColorSCB);
            this.groupBox6.Controls.Add(this.lookUpEditFKIdReportStyleSCB);
            this.groupBox6.Controls.Add(this.fontEditTitleFontSCB);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.textBox2);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // spinEditTitleLocationYSCB
            // 
            resources.ApplyResources(this.spinEditTitleLocationYSCB, "spinEditTitleLocationYSCB");
            this.spinEditTitleLocationYSCB.Name = "spinEditTitleLocationYSCB";
            this.spinEditTitleLocationYSCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditTitleLocationYSCB.Properties.Mask.EditMask = resources.GetString("spinEditTitleLocationYSCB.Properties.Mask.EditMask");
            this.spinEditTitleLocationYSCB.EditValueChanged += new System.EventHandler(this.spinEditTitleLocationYSCB_EditValueChanged);
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Image = global::FPOffer.Properties.Resources.ChangeFontStyle_16x16;
            this.labelControl27.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl27.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl27.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl27, "labelControl27");
            this.labelControl27.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl27.Name = "labelControl27";
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Image = global::FPOffer.Properties.Resources.ColorMixer_16x16;
            this.labelControl26.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl26.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl26.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl26, "labelControl26");
            this.labelControl26.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl26.Name = "labelControl26";
            // 
            // simpleButtonNULLBackgroundImageSCB
            // 
            this.simpleButtonNULLBackgroundImageSCB.Image = global::FPOffer.Properties.Resources.Close_16x16;
            this.simpleButtonNULLBackgroundImageSCB.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.simpleButtonNULLBackgroundImageSCB, "simpleButtonNULLBackgroundImageSCB");
            this.simpleButtonNULLBackgroundImageSCB.Name = "simpleButtonNULLBackgroundImageSCB";
            this.simpleButtonNULLBackgroundImageSCB.Click += new System.EventHandler(this.simpleButtonNULLBackgroundImageSCB_Click);
            // 
            // lookUpEditTitleFontSizeSCB
            // 
            resources.ApplyResources(this.lookUpEditTitleFontSizeSCB, "lookUpEditTitleFontSizeSCB");
            this.lookUpEditTitleFontSizeSCB.Name = "lookUpEditTitleFontSizeSCB";
            this.lookUpEditTitleFontSizeSCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTitleFontSizeSCB.Properties.Buttons"))))});
            this.lookUpEditTitleFontSizeSCB.EditValueChanged += new System.EventHandler(this.lookUpEditTitleFontSizeSCB_EditValueChanged);
            // 
            // simpleButtonBackgroundImageSCB
            // 
            this.simpleButtonBackgroundImageSCB.Image = global::FPOffer.Properties.Resources.PictureBox_16x16;
            this.simpleButtonBackgroundImageSCB.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.simpleButtonBackgroundImageSCB, "simpleButtonBackgroundImageSCB");
            this.simpleButtonBackgroundImageSCB.Name = "simpleButtonBackgroundImageSCB";
            this.simpleButtonBackgroundImageSCB.Click += new System.EventHandler(this.simpleButtonBackgroundImageSCB_Click);
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Image = global::FPOffer.Properties.Resources.FontSize_16x16;
            this.labelControl25.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl25.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl25.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl25, "labelControl25");
            this.labelControl25.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl25.Name = "labelControl25";
            // 
            // pictureEditBackgroundImageSCB
            // 
            resources.ApplyResources(this.pictureEditBackgroundImageSCB, "pictureEditBackgroundImageSCB");
            this.pictureEditBackgroundImageSCB.Name = "pictureEditBackgroundImageSCB";
            this.pictureEditBackgroundImageSCB.ToolTipController = this.toolTipController1;
            this.pictureEditBackgroundImageSCB.EditValueChanged += new System.EventHandler(this.pictureEditBackgroundImageSCB_EditValueChanged);
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl24.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl24, "labelControl24");
            this.labelControl24.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl24.Name = "labelControl24";
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl23.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl23, "labelControl23");
            this.labelControl23.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl23.Name = "labelControl23";
            // 
            // textEditIdSCB
            // 
            resources.ApplyResources(this.textEditIdSCB, "textEditIdSCB");
            this.textEditIdSCB.Name = "textEditIdSCB";
            this.textEditIdSCB.Properties.Mask.EditMask = resources.GetString("textEditIdSCB.Properties.Mask.EditMask");
            this.textEditIdSCB.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditIdSCB.Properties.Mask.MaskType")));
            this.textEditIdSCB.Properties.ReadOnly = true;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl18.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl18, "labelControl18");
            this.labelControl18.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl18.Name = "labelControl18";
            // 
            // spinEditTitleLocationXSCB
            // 
            resources.ApplyResources(this.spinEditTitleLocationXSCB, "spinEditTitleLocationXSCB");
            this.spinEditTitleLocationXSCB.Name = "spinEditTitleLocationXSCB";
            this.spinEditTitleLocationXSCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditTitleLocationXSCB.Properties.Mask.EditMask = resources.GetString("spinEditTitleLocationXSCB.Properties.Mask.EditMask");
            this.spinEditTitleLocationXSCB.EditValueChanged += new System.EventHandler(this.spinEditTitleLocationXSCB_EditValueChanged);
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Image = global::FPOffer.Properties.Resources.PictureBox_16x16;
            this.labelControl16.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl16.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl16, "labelControl16");
            this.labelControl16.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl16.Name = "labelControl16";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl13.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl13, "labelControl13");
            this.labelControl13.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl13.Name = "labelControl13";
            // 
            // colorEditTitleForeColorSCB
            // 
            resources.ApplyResources(this.colorEditTitleForeColorSCB, "colorEditTitleForeColorSCB");
            this.colorEditTitleForeColorSCB.Name = "colorEditTitleForeColorSCB";
            this.colorEditTitleForeColorSCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorEditTitleForeColorSCB.Properties.Buttons"))))});
            this.colorEditTitleForeColorSCB.EditValueChanged += new System.EventHandler(this.colorEditTitleForeColorSCB_EditValueChanged);
            // 
            // lookUpEditFKIdReportStyleSCB
            // 
            resources.ApplyResources(this.lookUpEditFKIdReportStyleSCB, "lookUpEditFKIdReportStyleSCB");
            this.lookUpEditFKIdReportStyleSCB.Name = "lookUpEditFKIdReportStyleSCB";
            this.lookUpEditFKIdReportStyleSCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFKIdReportStyleSCB.Properties.Buttons"))))});
            this.lookUpEditFKIdReportStyleSCB.EditValueChanged += new System.EventHandler(this.lookUpEditFKIdReportStyleSCB_EditValueChanged);
            // 
            // fontEditTitleFontSCB
            // 
            resources.ApplyResources(this.fontEditTitleFontSCB, "fontEditTitleFontSCB");
            this.fontEditTitleFontSCB.Name = "fontEditTitleFontSCB";
            this.fontEditTitleFontSCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("fontEditTitleFontSCB.Properties.Buttons"))))});
            this.fontEditTitleFontSCB.EditValueChanged += new System.EventHandler(this.fontEditTitleFontSCB_EditValueChanged);
            // 
            // toolStrip5
            // 
            this.toolStrip5.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadSCB,
            this.InsertSCB,
            this.UpdateSCB,
            this.DELETE_SCB});
            resources.ApplyResources(this.toolStrip5, "toolStrip5");
            this.toolStrip5.Name = "toolStrip5";
            // 
            // reloadSCB
            // 
            this.reloadSCB.Image = global::FPOffer.Properties.Resources.Convert_16x16;
            resources.ApplyResources(this.reloadSCB, "reloadSCB");
            this.reloadSCB.Name = "reloadSCB";
            this.reloadSCB.Click += new System.EventHandler(this.reloadSCB_Click);
            // 
            // InsertSCB
            // 
            this.InsertSCB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewRow_DataTable_SCB,
            this.Insert_Into_SCB});
            this.InsertSCB.Image = global::FPOffer.Properties.Resources.AddFile_16x16;
            resources.ApplyResources(this.InsertSCB, "InsertSCB");
            this.InsertSCB.Name = "InsertSCB";
            // 
            // AddNewRow_DataTable_SCB
            // 
            this.AddNewRow_DataTable_SCB.Image = global::FPOffer.Properties.Resources.Add_16x16;
            this.AddNewRow_DataTable_SCB.Name = "AddNewRow_DataTable_SCB";
            resources.ApplyResources(this.AddNewRow_DataTable_SCB, "AddNewRow_DataTable_SCB");
            this.AddNewRow_DataTable_SCB.Click += new System.EventHandler(this.AddNewRow_DataTable_SCB_Click);
            // 
            // Insert_Into_SCB
            // 
            this.Insert_Into_SCB.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Insert_Into_SCB.Name = "Insert_Into_SCB";
            resources.ApplyResources(this.Insert_Into_SCB, "Insert_Into_SCB");
            this.Insert_Into_SCB.Click += new System.EventHandler(this.Insert_Into_SCB_Click);
            // 
            // UpdateSCB
            // 
            this.UpdateSCB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Update_SCB});
            this.UpdateSCB.Image = global::FPOffer.Properties.Resources.Modifica;
            resources.ApplyResources(this.UpdateSCB, "UpdateSCB");
            this.UpdateSCB.Name = "UpdateSCB";
            // 
            // Update_SCB
            // 
            this.Update_SCB.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Update_SCB.Name = "Update_SCB";
            resources.ApplyResources(this.Update_SCB, "Update_SCB");
            this.Update_SCB.Click += new System.EventHandler(this.Update_SCB_Click);
            // 
            // DELETE_SCB
            // 
            this.DELETE_SCB.Image = global::FPOffer.Properties.Resources.Elimina;
            resources.ApplyResources(this.DELETE_SCB, "DELETE_SCB");
            this.DELETE_SCB.Name = "DELETE_SCB";
            this.DELETE_SCB.Click += new System.EventHandler(this.DELETE_SCB_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "Inserisci.ICO");
            this.imageCollection1.Images.SetKeyName(1, "Modifica.ICO");
            this.imageCollection1.Images.SetKeyName(2, "Elimina.ICO");
            // 
            // xtraTabPageStylePage
            // 
            this.xtraTabPageStylePage.Controls.Add(this.treeListStylePage);
            this.xtraTabPageStylePage.Controls.Add(this.panelControlStylePage);
            this.xtraTabPageStylePage.Name = "xtraTabPageStylePage";
            resources.ApplyResources(this.xtraTabPageStylePage, "xtraTabPageStylePage");
            // 
            // treeListStylePage
            // 
            this.treeListStylePage.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStylePage.Appearance.FocusedCell.BackColor")));
            this.treeListStylePage.Appearance.FocusedCell.Font = ((System.Drawing.Font)(resources.GetObject("treeListStylePage.Appearance.FocusedCell.Font")));
            this.treeListStylePage.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListStylePage.Appearance.FocusedCell.Options.UseFont = true;
            this.treeListStylePage.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStylePage.Appearance.FocusedRow.BackColor")));
            this.treeListStylePage.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStylePage.Appearance.FocusedRow.Font")));
            this.treeListStylePage.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListStylePage.Appearance.FocusedRow.Options.UseFont = true;
            this.treeListStylePage.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStylePage.Appearance.HideSelectionRow.BackColor")));
            this.treeListStylePage.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStylePage.Appearance.HideSelectionRow.Font")));
            this.treeListStylePage.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListStylePage.Appearance.HideSelectionRow.Options.UseFont = true;
            this.treeListStylePage.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListStylePage.Appearance.SelectedRow.BackColor")));
            this.treeListStylePage.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeListStylePage.Appearance.SelectedRow.Font")));
            this.treeListStylePage.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListStylePage.Appearance.SelectedRow.Options.UseFont = true;
            this.treeListStylePage.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.IdSP,
            this.FKIdReportStyleSP,
            this.BackgroundImageSP,
            this.HeaderPageLabelFontSP,
            this.HeaderPageLabelFontSizeSP,
            this.HeaderPageLabelForeColorSP,
            this.HeaderPageLabelLocationXSP,
            this.HeaderPageLabelLocationYSP,
            this.HeaderPageLabelMultilineSP,
            this.FooterPageNumberFontSP,
            this.FooterPageNumberFontSizeSP,
            this.FooterPageNumberForeColorSP,
            this.FooterPageCompanyFontSP,
            this.FooterPageCompanyFontSizeSP,
            this.FooterPageCompanyForeColorSP,
            this.ColorIconSP,
            this.RowStateSP,
            this.RowAddedSP});
            resources.ApplyResources(this.treeListStylePage, "treeListStylePage");
            treeListFormatRule5.ApplyToRow = true;
            treeListFormatRule5.Column = this.RowAddedSP;
            treeListFormatRule5.Name = "Format0";
            formatConditionRuleValue5.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
            formatConditionRuleValue5.Appearance.Options.UseBackColor = true;
            formatConditionRuleValue5.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue5.Value1 = ((short)(1));
            treeListFormatRule5.Rule = formatConditionRuleValue5;
            this.treeListStylePage.FormatRules.Add(treeListFormatRule5);
            this.treeListStylePage.Name = "treeListStylePage";
            this.treeListStylePage.OptionsBehavior.AutoNodeHeight = false;
            this.treeListStylePage.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListStylePage_FocusedNodeChanged);
            // 
            // IdSP
            // 
            this.IdSP.AppearanceCell.Options.UseTextOptions = true;
            this.IdSP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdSP.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.IdSP.AppearanceHeader.Options.UseTextOptions = true;
            this.IdSP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdSP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.IdSP, "IdSP");
            this.IdSP.FieldName = "IdSP";
            this.IdSP.Name = "IdSP";
            this.IdSP.OptionsColumn.AllowEdit = false;
            this.IdSP.OptionsColumn.AllowFocus = false;
            this.IdSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.IdSP.OptionsColumn.ReadOnly = true;
            this.IdSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FKIdReportStyleSP
            // 
            this.FKIdReportStyleSP.AppearanceCell.Options.UseTextOptions = true;
            this.FKIdReportStyleSP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FKIdReportStyleSP.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FKIdReportStyleSP.AppearanceHeader.Options.UseTextOptions = true;
            this.FKIdReportStyleSP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FKIdReportStyleSP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.FKIdReportStyleSP, "FKIdReportStyleSP");
            this.FKIdReportStyleSP.FieldName = "FKIdReportStyleSP";
            this.FKIdReportStyleSP.Name = "FKIdReportStyleSP";
            this.FKIdReportStyleSP.OptionsColumn.AllowEdit = false;
            this.FKIdReportStyleSP.OptionsColumn.AllowFocus = false;
            this.FKIdReportStyleSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FKIdReportStyleSP.OptionsColumn.ReadOnly = true;
            this.FKIdReportStyleSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // BackgroundImageSP
            // 
            this.BackgroundImageSP.AppearanceCell.Options.UseTextOptions = true;
            this.BackgroundImageSP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.BackgroundImageSP.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.BackgroundImageSP.AppearanceHeader.Options.UseTextOptions = true;
            this.BackgroundImageSP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.BackgroundImageSP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.BackgroundImageSP, "BackgroundImageSP");
            this.BackgroundImageSP.FieldName = "BackgroundImageSP";
            this.BackgroundImageSP.Name = "BackgroundImageSP";
            this.BackgroundImageSP.OptionsColumn.AllowEdit = false;
            this.BackgroundImageSP.OptionsColumn.AllowFocus = false;
            this.BackgroundImageSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.BackgroundImageSP.OptionsColumn.AllowSize = false;
            this.BackgroundImageSP.OptionsColumn.FixedWidth = true;
            this.BackgroundImageSP.OptionsColumn.ReadOnly = true;
            this.BackgroundImageSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // HeaderPageLabelFontSP
            // 
            this.HeaderPageLabelFontSP.AppearanceCell.Options.UseTextOptions = true;
            this.HeaderPageLabelFontSP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelFontSP.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.HeaderPageLabelFontSP.AppearanceHeader.Options.UseTextOptions = true;
            this.HeaderPageLabelFontSP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelFontSP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.HeaderPageLabelFontSP, "HeaderPageLabelFontSP");
            this.HeaderPageLabelFontSP.FieldName = "HeaderPageLabelFontSP";
            this.HeaderPageLabelFontSP.Name = "HeaderPageLabelFontSP";
            this.HeaderPageLabelFontSP.OptionsColumn.AllowEdit = false;
            this.HeaderPageLabelFontSP.OptionsColumn.AllowFocus = false;
            this.HeaderPageLabelFontSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.HeaderPageLabelFontSP.OptionsColumn.ReadOnly = true;
            this.HeaderPageLabelFontSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // HeaderPageLabelFontSizeSP
            // 
            this.HeaderPageLabelFontSizeSP.AppearanceCell.Options.UseTextOptions = true;
            this.HeaderPageLabelFontSizeSP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelFontSizeSP.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.HeaderPageLabelFontSizeSP.AppearanceHeader.Options.UseTextOptions = true;
            this.HeaderPageLabelFontSizeSP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelFontSizeSP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.HeaderPageLabelFontSizeSP, "HeaderPageLabelFontSizeSP");
            this.HeaderPageLabelFontSizeSP.FieldName = "HeaderPageLabelFontSizeSP";
            this.HeaderPageLabelFontSizeSP.Name = "HeaderPageLabelFontSizeSP";
            this.HeaderPageLabelFontSizeSP.OptionsColumn.AllowEdit = false;
            this.HeaderPageLabelFontSizeSP.OptionsColumn.AllowFocus = false;
            this.HeaderPageLabelFontSizeSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.HeaderPageLabelFontSizeSP.OptionsColumn.ReadOnly = true;
            this.HeaderPageLabelFontSizeSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // HeaderPageLabelForeColorSP
            // 
            this.HeaderPageLabelForeColorSP.AppearanceCell.Options.UseTextOptions = true;
            this.HeaderPageLabelForeColorSP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelForeColorSP.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.HeaderPageLabelForeColorSP.AppearanceHeader.Options.UseTextOptions = true;
            this.HeaderPageLabelForeColorSP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelForeColorSP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.HeaderPageLabelForeColorSP, "HeaderPageLabelForeColorSP");
            this.HeaderPageLabelForeColorSP.FieldName = "HeaderPageLabelForeColorSP";
            this.HeaderPageLabelForeColorSP.Name = "HeaderPageLabelForeColorSP";
            this.HeaderPageLabelForeColorSP.OptionsColumn.AllowEdit = false;
            this.HeaderPageLabelForeColorSP.OptionsColumn.AllowFocus = false;
            this.HeaderPageLabelForeColorSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.HeaderPageLabelForeColorSP.OptionsColumn.ReadOnly = true;
            this.HeaderPageLabelForeColorSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // HeaderPageLabelLocationXSP
            // 
            this.HeaderPageLabelLocationXSP.AppearanceCell.Options.UseTextOptions = true;
            this.HeaderPageLabelLocationXSP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelLocationXSP.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.HeaderPageLabelLocationXSP.AppearanceHeader.Options.UseTextOptions = true;
            this.HeaderPageLabelLocationXSP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelLocationXSP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.HeaderPageLabelLocationXSP, "HeaderPageLabelLocationXSP");
            this.HeaderPageLabelLocationXSP.FieldName = "HeaderPageLabelLocationXSP";
            this.HeaderPageLabelLocationXSP.Name = "HeaderPageLabelLocationXSP";
            this.HeaderPageLabelLocationXSP.OptionsColumn.AllowEdit = false;
            this.HeaderPageLabelLocationXSP.OptionsColumn.AllowFocus = false;
            this.HeaderPageLabelLocationXSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.HeaderPageLabelLocationXSP.OptionsColumn.ReadOnly = true;
            this.HeaderPageLabelLocationXSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // HeaderPageLabelLocationYSP
            // 
            this.HeaderPageLabelLocationYSP.AppearanceCell.Options.UseTextOptions = true;
            this.HeaderPageLabelLocationYSP.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelLocationYSP.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.HeaderPageLabelLocationYSP.AppearanceHeader.Options.UseTextOptions = true;
            this.HeaderPageLabelLocationYSP.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.HeaderPageLabelLocationYSP.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.HeaderPageLabelLocationYSP, "HeaderPageLabelLocationYSP");
            this.HeaderPageLabelLocationYSP.FieldName = "HeaderPageLabelLocationYSP";
            this.HeaderPageLabelLocationYSP.Name = "HeaderPageLabelLocationYSP";
            this.HeaderPageLabelLocationYSP.OptionsColumn.AllowEdit = false;
            this.HeaderPageLabelLocationYSP.OptionsColumn.AllowFocus = false;
            this.HeaderPageLabelLocationYSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.HeaderPageLabelLocationYSP.OptionsColumn.ReadOnly = true;
            this.HeaderPageLabelLocationYSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // HeaderPageLabelMultilineSP
            // 
            resources.ApplyResources(this.HeaderPageLabelMultilineSP, "HeaderPageLabelMultilineSP");
            this.HeaderPageLabelMultilineSP.FieldName = "HeaderPageLabelMultilineSP";
            this.HeaderPageLabelMultilineSP.Name = "HeaderPageLabelMultilineSP";
            this.HeaderPageLabelMultilineSP.OptionsColumn.AllowEdit = false;
            this.HeaderPageLabelMultilineSP.OptionsColumn.AllowFocus = false;
            this.HeaderPageLabelMultilineSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.HeaderPageLabelMultilineSP.OptionsColumn.ReadOnly = true;
            this.HeaderPageLabelMultilineSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FooterPageNumberFontSP
            // 
            resources.ApplyResources(this.FooterPageNumberFontSP, "FooterPageNumberFontSP");
            this.FooterPageNumberFontSP.FieldName = "FooterPageNumberFontSP";
            this.FooterPageNumberFontSP.Name = "FooterPageNumberFontSP";
            this.FooterPageNumberFontSP.OptionsColumn.AllowEdit = false;
            this.FooterPageNumberFontSP.OptionsColumn.AllowFocus = false;
            this.FooterPageNumberFontSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FooterPageNumberFontSP.OptionsColumn.ReadOnly = true;
            this.FooterPageNumberFontSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FooterPageNumberFontSizeSP
            // 
            resources.ApplyResources(this.FooterPageNumberFontSizeSP, "FooterPageNumberFontSizeSP");
            this.FooterPageNumberFontSizeSP.FieldName = "FooterPageNumberFontSizeSP";
            this.FooterPageNumberFontSizeSP.Name = "FooterPageNumberFontSizeSP";
            this.FooterPageNumberFontSizeSP.OptionsColumn.AllowEdit = false;
            this.FooterPageNumberFontSizeSP.OptionsColumn.AllowFocus = false;
            this.FooterPageNumberFontSizeSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FooterPageNumberFontSizeSP.OptionsColumn.ReadOnly = true;
            this.FooterPageNumberFontSizeSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FooterPageNumberForeColorSP
            // 
            resources.ApplyResources(this.FooterPageNumberForeColorSP, "FooterPageNumberForeColorSP");
            this.FooterPageNumberForeColorSP.FieldName = "FooterPageNumberForeColorSP";
            this.FooterPageNumberForeColorSP.Name = "FooterPageNumberForeColorSP";
            this.FooterPageNumberForeColorSP.OptionsColumn.AllowEdit = false;
            this.FooterPageNumberForeColorSP.OptionsColumn.AllowFocus = false;
            this.FooterPageNumberForeColorSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FooterPageNumberForeColorSP.OptionsColumn.ReadOnly = true;
            this.FooterPageNumberForeColorSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FooterPageCompanyFontSP
            // 
            resources.ApplyResources(this.FooterPageCompanyFontSP, "FooterPageCompanyFontSP");
            this.FooterPageCompanyFontSP.FieldName = "FooterPageCompanyFontSP";
            this.FooterPageCompanyFontSP.Name = "FooterPageCompanyFontSP";
            this.FooterPageCompanyFontSP.OptionsColumn.AllowEdit = false;
            this.FooterPageCompanyFontSP.OptionsColumn.AllowFocus = false;
            this.FooterPageCompanyFontSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FooterPageCompanyFontSP.OptionsColumn.ReadOnly = true;
            this.FooterPageCompanyFontSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FooterPageCompanyFontSizeSP
            // 
            resources.ApplyResources(this.FooterPageCompanyFontSizeSP, "FooterPageCompanyFontSizeSP");
            this.FooterPageCompanyFontSizeSP.FieldName = "FooterPageCompanyFontSizeSP";
            this.FooterPageCompanyFontSizeSP.Name = "FooterPageCompanyFontSizeSP";
            this.FooterPageCompanyFontSizeSP.OptionsColumn.AllowEdit = false;
            this.FooterPageCompanyFontSizeSP.OptionsColumn.AllowFocus = false;
            this.FooterPageCompanyFontSizeSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FooterPageCompanyFontSizeSP.OptionsColumn.ReadOnly = true;
            this.FooterPageCompanyFontSizeSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // FooterPageCompanyForeColorSP
            // 
            resources.ApplyResources(this.FooterPageCompanyForeColorSP, "FooterPageCompanyForeColorSP");
            this.FooterPageCompanyForeColorSP.FieldName = "FooterPageCompanyForeColorSP";
            this.FooterPageCompanyForeColorSP.Name = "FooterPageCompanyForeColorSP";
            this.FooterPageCompanyForeColorSP.OptionsColumn.AllowEdit = false;
            this.FooterPageCompanyForeColorSP.OptionsColumn.AllowFocus = false;
            this.FooterPageCompanyForeColorSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.FooterPageCompanyForeColorSP.OptionsColumn.ReadOnly = true;
            this.FooterPageCompanyForeColorSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // ColorIconSP
            // 
            resources.ApplyResources(this.ColorIconSP, "ColorIconSP");
            this.ColorIconSP.FieldName = "ColorIconSP";
            this.ColorIconSP.Name = "ColorIconSP";
            this.ColorIconSP.OptionsColumn.AllowEdit = false;
            this.ColorIconSP.OptionsColumn.AllowFocus = false;
            this.ColorIconSP.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.ColorIconSP.OptionsColumn.ReadOnly = true;
            this.ColorIconSP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // RowStateSP
            // 
            resources.ApplyResources(this.RowStateSP, "RowStateSP");
            this.RowStateSP.FieldName = "RowState";
            this.RowStateSP.Name = "RowStateSP";
            // 
            // panelControlStylePage
            // 
            this.panelControlStylePage.Controls.Add(this.groupBox7);
            this.panelControlStylePage.Controls.Add(this.toolStrip6);
            resources.ApplyResources(this.panelControlStylePage, "panelControlStylePage");
            this.panelControlStylePage.Name = "panelControlStylePage";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.groupBox9);
            this.groupBox7.Controls.Add(this.textEditIdSP);
            this.groupBox7.Controls.Add(this.labelControl38);
            this.groupBox7.Controls.Add(this.labelControl37);
            this.groupBox7.Controls.Add(this.simpleButtonSave);
            this.groupBox7.Controls.Add(this.lookUpEditFooterPageCompanyFontSizeSP);
            this.groupBox7.Controls.Add(this.simpleButtonNULLBackgroundImageSP);
            this.groupBox7.Controls.Add(this.radioButton_ColorIconSP_MIVEMEX);
            this.groupBox7.Controls.Add(this.simpleButtonBackgroundImageSP);
            this.groupBox7.Controls.Add(this.radioButton_ColorIconSP_VIOLA);
            this.groupBox7.Controls.Add(this.pictureEditBackgroundImageSP);
            this.groupBox7.Controls.Add(this.labelControl36);
            this.groupBox7.Controls.Add(this.radioButton_ColorIconSP_VERDE);
            this.groupBox7.Controls.Add(this.labelControl35);
            this.groupBox7.Controls.Add(this.colorEditFooterPageCompanyForeColorSP);
            this.groupBox7.Controls.Add(this.radioButton_ColorIconSP_NERO);
            this.groupBox7.Controls.Add(this.fontEditFooterPageCompanyFontSP);
            this.groupBox7.Controls.Add(this.labelControl34);
            this.groupBox7.Controls.Add(this.radioButton_ColorIconSP_GRIGIO);
            this.groupBox7.Controls.Add(this.labelControl29);
            this.groupBox7.Controls.Add(this.labelControl46);
            this.groupBox7.Controls.Add(this.radioButton_ColorIconSP_AZZURRO);
            this.groupBox7.Controls.Add(this.labelControl45);
            this.groupBox7.Controls.Add(this.labelControl20);
            this.groupBox7.Controls.Add(this.labelControl28);
            this.groupBox7.Controls.Add(this.labelControl44);
            this.groupBox7.Controls.Add(this.radioButton_ColorIconSP_ARANCIO);
            this.groupBox7.Controls.Add(this.lookUpEditFKIdReportStyleSP);
            this.groupBox7.Controls.Add(this.labelControl19);
            this.groupBox7.Controls.Add(this.fontEditHeaderPageLabelFontSP);
            this.groupBox7.Controls.Add(this.colorEditHeaderPageLabelForeColorSP);
            this.groupBox7.Controls.Add(this.checkEditHeaderPageLabelMultilineSP);
            this.groupBox7.Controls.Add(this.spinEditHeaderPageLabelLocationXSP);
            this.groupBox7.Controls.Add(this.spinEditHeaderPageLabelLocationYSP);
            this.groupBox7.Controls.Add(this.lookUpEditFooterPageNumberFontSizeSP);
            this.groupBox7.Controls.Add(this.lookUpEditHeaderPageLabelFontSizeSP);
            this.groupBox7.Controls.Add(this.labelControl39);
            this.groupBox7.Controls.Add(this.labelControl40);
            this.groupBox7.Controls.Add(this.labelControl41);
            this.groupBox7.Controls.Add(this.fontEditFooterPageNumberFontSP);
            this.groupBox7.Controls.Add(this.colorEditFooterPageNumberForeColorSP);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.textBox3);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            // 
            // textEditIdSP
            // 
            resources.ApplyResources(this.textEditIdSP, "textEditIdSP");
            this.textEditIdSP.Name = "textEditIdSP";
            this.textEditIdSP.Properties.Mask.EditMask = resources.GetString("textEditIdSP.Properties.Mask.EditMask");
            this.textEditIdSP.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditIdSP.Properties.Mask.MaskType")));
            this.textEditIdSP.Properties.ReadOnly = true;
            // 
            // labelControl38
            // 
            this.labelControl38.Appearance.Image = global::FPOffer.Properties.Resources.ChangeFontStyle_16x16;
            this.labelControl38.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl38.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl38.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl38, "labelControl38");
            this.labelControl38.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl38.Name = "labelControl38";
            // 
            // labelControl37
            // 
            this.labelControl37.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl37.Appearance.Image")));
            this.labelControl37.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl37.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl37.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl37, "labelControl37");
            this.labelControl37.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl37.Name = "labelControl37";
            // 
            // simpleButtonSave
            // 
            this.simpleButtonSave.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.simpleButtonSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.simpleButtonSave, "simpleButtonSave");
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            // 
            // lookUpEditFooterPageCompanyFontSizeSP
            // 
            resources.ApplyResources(this.lookUpEditFooterPageCompanyFontSizeSP, "lookUpEditFooterPageCompanyFontSizeSP");
            this.lookUpEditFooterPageCompanyFontSizeSP.Name = "lookUpEditFooterPageCompanyFontSizeSP";
            this.lookUpEditFooterPageCompanyFontSizeSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFooterPageCompanyFontSizeSP.Properties.Buttons"))))});
            this.lookUpEditFooterPageCompanyFontSizeSP.EditValueChanged += new System.EventHandler(this.lookUpEditFooterPageCompanyFontSizeSP_EditValueChanged);
            // 
            // simpleButtonNULLBackgroundImageSP
            // 
            this.simpleButtonNULLBackgroundImageSP.Image = global::FPOffer.Properties.Resources.Close_16x16;
            resources.ApplyResources(this.simpleButtonNULLBackgroundImageSP, "simpleButtonNULLBackgroundImageSP");
            this.simpleButtonNULLBackgroundImageSP.Name = "simpleButtonNULLBackgroundImageSP";
            this.simpleButtonNULLBackgroundImageSP.Click += new System.EventHandler(this.simpleButtonNULLBackgroundImageSP_Click);
            // 
            // radioButton_ColorIconSP_MIVEMEX
            // 
            this.radioButton_ColorIconSP_MIVEMEX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(47)))), ((int)(((byte)(146)))));
            this.radioButton_ColorIconSP_MIVEMEX.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_ColorIconSP_MIVEMEX, "radioButton_ColorIconSP_MIVEMEX");
            this.radioButton_ColorIconSP_MIVEMEX.Name = "radioButton_ColorIconSP_MIVEMEX";
            this.radioButton_ColorIconSP_MIVEMEX.TabStop = true;
            this.radioButton_ColorIconSP_MIVEMEX.UseVisualStyleBackColor = false;
            this.radioButton_ColorIconSP_MIVEMEX.CheckedChanged += new System.EventHandler(this.radioButton_ColorIconSP_MIVEMEX_CheckedChanged);
            // 
            // simpleButtonBackgroundImageSP
            // 
            this.simpleButtonBackgroundImageSP.Image = global::FPOffer.Properties.Resources.PictureBox_16x16;
            this.simpleButtonBackgroundImageSP.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.simpleButtonBackgroundImageSP, "simpleButtonBackgroundImageSP");
            this.simpleButtonBackgroundImageSP.Name = "simpleButtonBackgroundImageSP";
            this.simpleButtonBackgroundImageSP.Click += new System.EventHandler(this.simpleButtonBackgroundImageSP_Click);
            // 
            // radioButton_ColorIconSP_VIOLA
            // 
            this.radioButton_ColorIconSP_VIOLA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(42)))), ((int)(((byte)(128)))));
            this.radioButton_ColorIconSP_VIOLA.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_ColorIconSP_VIOLA, "radioButton_ColorIconSP_VIOLA");
            this.radioButton_ColorIconSP_VIOLA.Name = "radioButton_ColorIconSP_VIOLA";
            this.radioButton_ColorIconSP_VIOLA.TabStop = true;
            this.radioButton_ColorIconSP_VIOLA.UseVisualStyleBackColor = false;
            this.radioButton_ColorIconSP_VIOLA.CheckedChanged += new System.EventHandler(this.radioButton_ColorIconSP_VIOLA_CheckedChanged);
            // 
            // pictureEditBackgroundImageSP
            // 
            resources.ApplyResources(this.pictureEditBackgroundImageSP, "pictureEditBackgroundImageSP");
            this.pictureEditBackgroundImageSP.Name = "pictureEditBackgroundImageSP";
            this.pictureEditBackgroundImageSP.ToolTipController = this.toolTipController1;
            this.pictureEditBackgroundImageSP.EditValueChanged += new System.EventHandler(this.pictureEditBackgroundImageSP_EditValueChanged);
            // 
            // labelControl36
            // 
            this.labelControl36.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl36.Appearance.Image")));
            this.labelControl36.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl36.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl36.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl36, "labelControl36");
            this.labelControl36.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl36.Name = "labelControl36";
            // 
            // radioButton_ColorIconSP_VERDE
            // 
            this.radioButton_ColorIconSP_VERDE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(192)))), ((int)(((byte)(69)))));
            this.radioButton_ColorIconSP_VERDE.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_ColorIconSP_VERDE, "radioButton_ColorIconSP_VERDE");
            this.radioButton_ColorIconSP_VERDE.Name = "radioButton_ColorIconSP_VERDE";
            this.radioButton_ColorIconSP_VERDE.TabStop = true;
            this.radioButton_ColorIconSP_VERDE.UseVisualStyleBackColor = false;
            this.radioButton_ColorIconSP_VERDE.CheckedChanged += new System.EventHandler(this.radioButton_ColorIconSP_VERDE_CheckedChanged);
            // 
            // labelControl35
            // 
            this.labelControl35.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl35.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl35, "labelControl35");
            this.labelControl35.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl35.Name = "labelControl35";
            // 
            // colorEditFooterPageCompanyForeColorSP
            // 
            resources.ApplyResources(this.colorEditFooterPageCompanyForeColorSP, "colorEditFooterPageCompanyForeColorSP");
            this.colorEditFooterPageCompanyForeColorSP.Name = "colorEditFooterPageCompanyForeColorSP";
            this.colorEditFooterPageCompanyForeColorSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorEditFooterPageCompanyForeColorSP.Properties.Buttons"))))});
            this.colorEditFooterPageCompanyForeColorSP.EditValueChanged += new System.EventHandler(this.colorEditFooterPageCompanyForeColorSP_EditValueChanged);
            // 
            // radioButton_ColorIconSP_NERO
            // 
            this.radioButton_ColorIconSP_NERO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(59)))));
            this.radioButton_ColorIconSP_NERO.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_ColorIconSP_NERO, "radioButton_ColorIconSP_NERO");
            this.radioButton_ColorIconSP_NERO.Name = "radioButton_ColorIconSP_NERO";
            this.radioButton_ColorIconSP_NERO.TabStop = true;
            this.radioButton_ColorIconSP_NERO.UseVisualStyleBackColor = false;
            this.radioButton_ColorIconSP_NERO.CheckedChanged += new System.EventHandler(this.radioButton_ColorIconSP_NERO_CheckedChanged);
            // 
            // fontEditFooterPageCompanyFontSP
            // 
            resources.ApplyResources(this.fontEditFooterPageCompanyFontSP, "fontEditFooterPageCompanyFontSP");
            this.fontEditFooterPageCompanyFontSP.Name = "fontEditFooterPageCompanyFontSP";
            this.fontEditFooterPageCompanyFontSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("fontEditFooterPageCompanyFontSP.Properties.Buttons"))))});
            this.fontEditFooterPageCompanyFontSP.EditValueChanged += new System.EventHandler(this.fontEditFooterPageCompanyFontSP_EditValueChanged);
            // 
            // labelControl34
            // 
            this.labelControl34.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl34.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl34, "labelControl34");
            this.labelControl34.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl34.Name = "labelControl34";
            // 
            // radioButton_ColorIconSP_GRIGIO
            // 
            this.radioButton_ColorIconSP_GRIGIO.BackColor = System.Drawing.Color.Gray;
            this.radioButton_ColorIconSP_GRIGIO.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_ColorIconSP_GRIGIO, "radioButton_ColorIconSP_GRIGIO");
            this.radioButton_ColorIconSP_GRIGIO.Name = "radioButton_ColorIconSP_GRIGIO";
            this.radioButton_ColorIconSP_GRIGIO.TabStop = true;
            this.radioButton_ColorIconSP_GRIGIO.UseVisualStyleBackColor = false;
            this.radioButton_ColorIconSP_GRIGIO.CheckedChanged += new System.EventHandler(this.radioButton_ColorIconSP_GRIGIO_CheckedChanged);
            // 
            // labelControl29
            // 
            this.labelControl29.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl29.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl29, "labelControl29");
            this.labelControl29.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl29.Name = "labelControl29";
            // 
            // labelControl46
            // 
            this.labelControl46.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl46.Appearance.Image")));
            this.labelControl46.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl46.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl46.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl46, "labelControl46");
            this.labelControl46.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl46.Name = "labelControl46";
            // 
            // radioButton_ColorIconSP_AZZURRO
            // 
            this.radioButton_ColorIconSP_AZZURRO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(168)))), ((int)(((byte)(194)))));
            this.radioButton_ColorIconSP_AZZURRO.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_ColorIconSP_AZZURRO, "radioButton_ColorIconSP_AZZURRO");
            this.radioButton_ColorIconSP_AZZURRO.Name = "radioButton_ColorIconSP_AZZURRO";
            this.radioButton_ColorIconSP_AZZURRO.TabStop = true;
            this.radioButton_ColorIconSP_AZZURRO.UseVisualStyleBackColor = false;
            this.radioButton_ColorIconSP_AZZURRO.CheckedChanged += new System.EventHandler(this.radioButton_ColorIconSP_AZZURRO_CheckedChanged);
            // 
            // labelControl45
            // 
            this.labelControl45.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl45.Appearance.Image")));
            this.labelControl45.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl45.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl45.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl45, "labelControl45");
            this.labelControl45.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl45.Name = "labelControl45";
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Image = global::FPOffer.Properties.Resources.PictureBox_16x16;
            this.labelControl20.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl20.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl20.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl20, "labelControl20");
            this.labelControl20.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl20.Name = "labelControl20";
            // 
            // labelControl28
            // 
            this.labelControl28.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl28.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl28, "labelControl28");
            this.labelControl28.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl28.Name = "labelControl28";
            // 
            // labelControl44
            // 
            this.labelControl44.Appearance.Image = global::FPOffer.Properties.Resources.ChangeFontStyle_16x16;
            this.labelControl44.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl44.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl44.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl44, "labelControl44");
            this.labelControl44.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl44.Name = "labelControl44";
            // 
            // radioButton_ColorIconSP_ARANCIO
            // 
            this.radioButton_ColorIconSP_ARANCIO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(104)))), ((int)(((byte)(54)))));
            this.radioButton_ColorIconSP_ARANCIO.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.radioButton_ColorIconSP_ARANCIO, "radioButton_ColorIconSP_ARANCIO");
            this.radioButton_ColorIconSP_ARANCIO.Name = "radioButton_ColorIconSP_ARANCIO";
            this.radioButton_ColorIconSP_ARANCIO.TabStop = true;
            this.radioButton_ColorIconSP_ARANCIO.UseVisualStyleBackColor = false;
            this.radioButton_ColorIconSP_ARANCIO.CheckedChanged += new System.EventHandler(this.radioButton_ColorIconSP_ARANCIO_CheckedChanged);
            // 
            // lookUpEditFKIdReportStyleSP
            // 
            resources.ApplyResources(this.lookUpEditFKIdReportStyleSP, "lookUpEditFKIdReportStyleSP");
            this.lookUpEditFKIdReportStyleSP.Name = "lookUpEditFKIdReportStyleSP";
            this.lookUpEditFKIdReportStyleSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFKIdReportStyleSP.Properties.Buttons"))))});
            this.lookUpEditFKIdReportStyleSP.EditValueChanged += new System.EventHandler(this.lookUpEditFKIdReportStyleSP_EditValueChanged);
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl19.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl19, "labelControl19");
            this.labelControl19.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl19.Name = "labelControl19";
            // 
            // fontEditHeaderPageLabelFontSP
            // 
            resources.ApplyResources(this.fontEditHeaderPageLabelFontSP, "fontEditHeaderPageLabelFontSP");
            this.fontEditHeaderPageLabelFontSP.Name = "fontEditHeaderPageLabelFontSP";
            this.fontEditHeaderPageLabelFontSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("fontEditHeaderPageLabelFontSP.Properties.Buttons"))))});
            this.fontEditHeaderPageLabelFontSP.EditValueChanged += new System.EventHandler(this.fontEditHeaderPageLabelFontSP_EditValueChanged);
            // 
            // colorEditHeaderPageLabelForeColorSP
            // 
            resources.ApplyResources(this.colorEditHeaderPageLabelForeColorSP, "colorEditHeaderPageLabelForeColorSP");
            this.colorEditHeaderPageLabelForeColorSP.Name = "colorEditHeaderPageLabelForeColorSP";
            this.colorEditHeaderPageLabelForeColorSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorEditHeaderPageLabelForeColorSP.Properties.Buttons"))))});
            this.colorEditHeaderPageLabelForeColorSP.EditValueChanged += new System.EventHandler(this.colorEditHeaderPageLabelForeColorSP_EditValueChanged);
            // 
            // checkEditHeaderPageLabelMultilineSP
            // 
            resources.ApplyResources(this.checkEditHeaderPageLabelMultilineSP, "checkEditHeaderPageLabelMultilineSP");
            this.checkEditHeaderPageLabelMultilineSP.Name = "checkEditHeaderPageLabelMultilineSP";
            this.checkEditHeaderPageLabelMultilineSP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.checkEditHeaderPageLabelMultilineSP.Properties.Caption = resources.GetString("checkEditHeaderPageLabelMultilineSP.Properties.Caption");
            this.checkEditHeaderPageLabelMultilineSP.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("checkEditHeaderPageLabelMultilineSP.Properties.GlyphAlignment")));
            this.checkEditHeaderPageLabelMultilineSP.CheckedChanged += new System.EventHandler(this.checkEditHeaderPageLabelMultilineSP_CheckedChanged);
            // 
            // spinEditHeaderPageLabelLocationXSP
            // 
            resources.ApplyResources(this.spinEditHeaderPageLabelLocationXSP, "spinEditHeaderPageLabelLocationXSP");
            this.spinEditHeaderPageLabelLocationXSP.Name = "spinEditHeaderPageLabelLocationXSP";
            this.spinEditHeaderPageLabelLocationXSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditHeaderPageLabelLocationXSP.Properties.Mask.EditMask = resources.GetString("spinEditHeaderPageLabelLocationXSP.Properties.Mask.EditMask");
            this.spinEditHeaderPageLabelLocationXSP.EditValueChanged += new System.EventHandler(this.spinEditHeaderPageLabelLocationXSP_EditValueChanged);
            // 
            // spinEditHeaderPageLabelLocationYSP
            // 
            resources.ApplyResources(this.spinEditHeaderPageLabelLocationYSP, "spinEditHeaderPageLabelLocationYSP");
            this.spinEditHeaderPageLabelLocationYSP.Name = "spinEditHeaderPageLabelLocationYSP";
            this.spinEditHeaderPageLabelLocationYSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditHeaderPageLabelLocationYSP.Properties.Mask.EditMask = resources.GetString("spinEditHeaderPageLabelLocationYSP.Properties.Mask.EditMask");
            this.spinEditHeaderPageLabelLocationYSP.EditValueChanged += new System.EventHandler(this.spinEditHeaderPageLabelLocationYSP_EditValueChanged);
            // 
            // lookUpEditFooterPageNumberFontSizeSP
            // 
            resources.ApplyResources(this.lookUpEditFooterPageNumberFontSizeSP, "lookUpEditFooterPageNumberFontSizeSP");
            this.lookUpEditFooterPageNumberFontSizeSP.Name = "lookUpEditFooterPageNumberFontSizeSP";
            this.lookUpEditFooterPageNumberFontSizeSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditFooterPageNumberFontSizeSP.Properties.Buttons"))))});
            this.lookUpEditFooterPageNumberFontSizeSP.EditValueChanged += new System.EventHandler(this.lookUpEditFooterPageNumberFontSizeSP_EditValueChanged);
            // 
            // lookUpEditHeaderPageLabelFontSizeSP
            // 
            resources.ApplyResources(this.lookUpEditHeaderPageLabelFontSizeSP, "lookUpEditHeaderPageLabelFontSizeSP");
            this.lookUpEditHeaderPageLabelFontSizeSP.Name = "lookUpEditHeaderPageLabelFontSizeSP";
            this.lookUpEditHeaderPageLabelFontSizeSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditHeaderPageLabelFontSizeSP.Properties.Buttons"))))});
            this.lookUpEditHeaderPageLabelFontSizeSP.EditValueChanged += new System.EventHandler(this.lookUpEditHeaderPageLabelFontSizeSP_EditValueChanged);
            // 
            // labelControl39
            // 
            this.labelControl39.Appearance.Image = global::FPOffer.Properties.Resources.ChangeFontStyle_16x16;
            this.labelControl39.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl39.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl39.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl39, "labelControl39");
            this.labelControl39.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl39.Name = "labelControl39";
            // 
            // labelControl40
            // 
            this.labelControl40.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl40.Appearance.Image")));
            this.labelControl40.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl40.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl40.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl40, "labelControl40");
            this.labelControl40.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl40.Name = "labelControl40";
            // 
            // labelControl41
            // 
            this.labelControl41.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl41.Appearance.Image")));
            this.labelControl41.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl41.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl41.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl41, "labelControl41");
            this.labelControl41.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl41.Name = "labelControl41";
            // 
            // fontEditFooterPageNumberFontSP
            // 
            resources.ApplyResources(this.fontEditFooterPageNumberFontSP, "fontEditFooterPageNumberFontSP");
            this.fontEditFooterPageNumberFontSP.Name = "fontEditFooterPageNumberFontSP";
            this.fontEditFooterPageNumberFontSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("fontEditFooterPageNumberFontSP.Properties.Buttons"))))});
            this.fontEditFooterPageNumberFontSP.EditValueChanged += new System.EventHandler(this.fontEditFooterPageNumberFontSP_EditValueChanged);
            // 
            // colorEditFooterPageNumberForeColorSP
            // 
            resources.ApplyResources(this.colorEditFooterPageNumberForeColorSP, "colorEditFooterPageNumberForeColorSP");
            this.colorEditFooterPageNumberForeColorSP.Name = "colorEditFooterPageNumberForeColorSP";
            this.colorEditFooterPageNumberForeColorSP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorEditFooterPageNumberForeColorSP.Properties.Buttons"))))});
            this.colorEditFooterPageNumberForeColorSP.EditValueChanged += new System.EventHandler(this.colorEditFooterPageNumberForeColorSP_EditValueChanged);
            // 
            // toolStrip6
            // 
            this.toolStrip6.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadSP,
            this.InsertSP,
            this.UpdateSP,
            this.DELETE_SP});
            resources.ApplyResources(this.toolStrip6, "toolStrip6");
            this.toolStrip6.Name = "toolStrip6";
            // 
            // reloadSP
            // 
            this.reloadSP.Image = global::FPOffer.Properties.Resources.Convert_16x16;
            resources.ApplyResources(this.reloadSP, "reloadSP");
            this.reloadSP.Name = "reloadSP";
            this.reloadSP.Click += new System.EventHandler(this.reloadSP_Click);
            // 
            // InsertSP
            // 
            this.InsertSP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewRow_DataTable_SP,
            this.Insert_Into_SP});
            this.InsertSP.Image = global::FPOffer.Properties.Resources.AddFile_16x16;
            resources.ApplyResources(this.InsertSP, "InsertSP");
            this.InsertSP.Name = "InsertSP";
            // 
            // AddNewRow_DataTable_SP
            // 
            this.AddNewRow_DataTable_SP.Image = global::FPOffer.Properties.Resources.Add_16x16;
            this.AddNewRow_DataTable_SP.Name = "AddNewRow_DataTable_SP";
            resources.ApplyResources(this.AddNewRow_DataTable_SP, "AddNewRow_DataTable_SP");
            this.AddNewRow_DataTable_SP.Click += new System.EventHandler(this.AddNewRow_DataTable_SP_Click);
            // 
            // Insert_Into_SP
            // 
            this.Insert_Into_SP.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Insert_Into_SP.Name = "Insert_Into_SP";
            resources.ApplyResources(this.Insert_Into_SP, "Insert_Into_SP");
            this.Insert_Into_SP.Click += new System.EventHandler(this.Insert_Into_SP_Click);
            // 
            // UpdateSP
            // 
            this.UpdateSP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Update_SP});
            this.UpdateSP.Image = global::FPOffer.Properties.Resources.Modifica;
            resources.ApplyResources(this.UpdateSP, "UpdateSP");
            this.UpdateSP.Name = "UpdateSP";
            // 
            // Update_SP
            // 
            this.Update_SP.Image = global::FPOffer.Properties.Resources.Save_16x16;
            this.Update_SP.Name = "Update_SP";
            resources.ApplyResources(this.Update_SP, "Update_SP");
            this.Update_SP.Click += new System.EventHandler(this.Update_SP_Click);
            // 
            // DELETE_SP
            // 
            this.DELETE_SP.Image = global::FPOffer.Properties.Resources.Elimina;
            resources.ApplyResources(this.DELETE_SP, "DELETE_SP");
            this.DELETE_SP.Name = "DELETE_SP";
            this.DELETE_SP.Click += new System.EventHandler(this.DELETE_SP_Click);
            // 
            // ConfStyle
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ConfStyle";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ConfStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageGenerale.ResumeLayout(false);
            this.xtraTabPageGenerale.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.xtraTabPageReportType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListReportType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlReportType)).EndInit();
            this.panelControlReportType.ResumeLayout(false);
            this.panelControlReportType.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxSwCaller.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionSwCaller)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPrezzoLordo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdReportType.Properties)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.xtraTabPageReportStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListReportStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlReportStyle)).EndInit();
            this.panelControlReportStyle.ResumeLayout(false);
            this.panelControlReportStyle.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFKIdReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescReportStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdReportStyle.Properties)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.xtraTabPageStyleCoverFront.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListStyleCoverFront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlStyleCoverFront)).EndInit();
            this.panelControlStyleCoverFront.ResumeLayout(false);
            this.panelControlStyleCoverFront.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTitleFontSizeSCF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundImageSCF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdSCF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTitleLocationYSCF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTitleLocationXSCF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFKIdReportStyleSCF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditTitleForeColorSCF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditTitleFontSCF.Properties)).EndInit();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.xtraTabPageStyleCoverBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListStyleCoverBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlStyleCoverBack)).EndInit();
            this.panelControlStyleCoverBack.ResumeLayout(false);
            this.panelControlStyleCoverBack.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTitleLocationYSCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTitleFontSizeSCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundImageSCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdSCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditTitleLocationXSCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditTitleForeColorSCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFKIdReportStyleSCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditTitleFontSCB.Properties)).EndInit();
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.xtraTabPageStylePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListStylePage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlStylePage)).EndInit();
            this.panelControlStylePage.ResumeLayout(false);
            this.panelControlStylePage.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIdSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFooterPageCompanyFontSizeSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundImageSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditFooterPageCompanyForeColorSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditFooterPageCompanyFontSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFKIdReportStyleSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditHeaderPageLabelFontSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditHeaderPageLabelForeColorSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditHeaderPageLabelMultilineSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHeaderPageLabelLocationXSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHeaderPageLabelLocationYSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditFooterPageNumberFontSizeSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditHeaderPageLabelFontSizeSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fontEditFooterPageNumberFontSP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditFooterPageNumberForeColorSP.Properties)).EndInit();
            this.toolStrip6.ResumeLayout(false);
            this.toolStrip6.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageGenerale;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageReportType;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageReportStyle;
        private DevExpress.XtraTreeList.TreeList treeListReportStyle;
        private DevExpress.XtraEditors.PanelControl panelControlReportType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton reloadReportType;
        private DevExpress.XtraTreeList.TreeList treeListReportType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdReportType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DescReportType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn PrezzoLordo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdSwCaller;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowStateReportType;
        private DevExpress.XtraEditors.PanelControl panelControlReportStyle;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFKIdReportType;
        private DevExpress.XtraEditors.TextEdit textEditDescReportStyle;
        private DevExpress.XtraEditors.TextEdit textEditIdReportStyle;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton reloadReportStyle;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageStyleCoverFront;
        private DevExpress.XtraTreeList.TreeList treeListStyleCoverFront;
        private DevExpress.XtraEditors.PanelControl panelControlStyleCoverFront;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevExpress.XtraEditors.PictureEdit pictureEditBackgroundImageSCF;
        private DevExpress.XtraEditors.TextEdit textEditIdSCF;
        private DevExpress.XtraEditors.SpinEdit spinEditTitleLocationYSCF;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit spinEditTitleLocationXSCF;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFKIdReportStyleSCF;
        private DevExpress.XtraEditors.ColorEdit colorEditTitleForeColorSCF;
        private DevExpress.XtraEditors.FontEdit fontEditTitleFontSCF;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton reloadSCF;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageStyleCoverBack;
        private DevExpress.XtraTreeList.TreeList treeListStyleCoverBack;
        private DevExpress.XtraEditors.PanelControl panelControlStyleCoverBack;
        private System.Windows.Forms.GroupBox groupBox6;
        private DevExpress.XtraEditors.PictureEdit pictureEditBackgroundImageSCB;
        private DevExpress.XtraEditors.TextEdit textEditIdSCB;
        private DevExpress.XtraEditors.SpinEdit spinEditTitleLocationYSCB;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.SpinEdit spinEditTitleLocationXSCB;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.ColorEdit colorEditTitleForeColorSCB;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFKIdReportStyleSCB;
        private DevExpress.XtraEditors.FontEdit fontEditTitleFontSCB;
        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripButton reloadSCB;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBackgroundImageSCF;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBackgroundImageSCB;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNULLBackgroundImageSCF;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNULLBackgroundImageSCB;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTitleFontSizeSCF;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTitleFontSizeSCB;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.FontEdit fontEditHeaderPageLabelFontSP;
        private DevExpress.XtraEditors.ColorEdit colorEditHeaderPageLabelForeColorSP;
        private DevExpress.XtraEditors.CheckEdit checkEditHeaderPageLabelMultilineSP;
        private DevExpress.XtraEditors.SpinEdit spinEditHeaderPageLabelLocationXSP;
        private DevExpress.XtraEditors.SpinEdit spinEditHeaderPageLabelLocationYSP;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFooterPageNumberFontSizeSP;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditHeaderPageLabelFontSizeSP;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.LabelControl labelControl40;
        private DevExpress.XtraEditors.LabelControl labelControl41;
        private DevExpress.XtraEditors.FontEdit fontEditFooterPageNumberFontSP;
        private DevExpress.XtraEditors.ColorEdit colorEditFooterPageNumberForeColorSP;
        private DevExpress.XtraEditors.ColorEdit colorEditFooterPageCompanyForeColorSP;
        private DevExpress.XtraEditors.FontEdit fontEditFooterPageCompanyFontSP;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFooterPageCompanyFontSizeSP;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditFKIdReportStyleSP;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private System.Windows.Forms.ToolStripMenuItem Insert_Into_Report_Type;
        private System.Windows.Forms.ToolStripButton DELETE_REPORT_TYPE;
        private System.Windows.Forms.ToolStripMenuItem Insert_Into_Report_Style;
        private System.Windows.Forms.ToolStripButton DELETE_REPORT_STYLE;
        private System.Windows.Forms.ToolStripMenuItem Insert_Into_SCF;
        private System.Windows.Forms.ToolStripButton DELETE_SCF;
        private System.Windows.Forms.ToolStripMenuItem Insert_Into_SCB;
        private System.Windows.Forms.ToolStripButton DELETE_SCB;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageStylePage;
        private DevExpress.XtraTreeList.TreeList treeListStylePage;
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FKIdReportStyleSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn BackgroundImageSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn HeaderPageLabelFontSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn HeaderPageLabelFontSizeSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn HeaderPageLabelForeColorSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn HeaderPageLabelLocationXSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn HeaderPageLabelLocationYSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn HeaderPageLabelMultilineSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FooterPageNumberFontSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FooterPageNumberFontSizeSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FooterPageNumberForeColorSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FooterPageCompanyFontSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FooterPageCompanyFontSizeSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FooterPageCompanyForeColorSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColorIconSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowStateSP;
        private System.Windows.Forms.ToolStripMenuItem Insert_Into_SP;
        private System.Windows.Forms.ToolStripMenuItem Update_SP;
        private System.Windows.Forms.ToolStripButton DELETE_SP;
        private DevExpress.XtraEditors.PanelControl panelControlStylePage;
        private System.Windows.Forms.ToolStrip toolStrip6;
        private System.Windows.Forms.ToolStripButton reloadSP;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.LabelControl labelControl44;
        private DevExpress.XtraEditors.LabelControl labelControl45;
        private DevExpress.XtraEditors.LabelControl labelControl46;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
        internal System.Windows.Forms.RadioButton radioButton_ColorIconSP_MIVEMEX;
        internal System.Windows.Forms.RadioButton radioButton_ColorIconSP_VIOLA;
        internal System.Windows.Forms.RadioButton radioButton_ColorIconSP_VERDE;
        internal System.Windows.Forms.RadioButton radioButton_ColorIconSP_NERO;
        internal System.Windows.Forms.RadioButton radioButton_ColorIconSP_GRIGIO;
        internal System.Windows.Forms.RadioButton radioButton_ColorIconSP_AZZURRO;
        internal System.Windows.Forms.RadioButton radioButton_ColorIconSP_ARANCIO;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox textBox3;
        private DevExpress.XtraEditors.TextEdit textEditIdSP;
        private DevExpress.XtraEditors.ImageComboBoxEdit cbxSwCaller;
        private DevExpress.Utils.ImageCollection imageCollectionSwCaller;
        private DevExpress.XtraEditors.CheckEdit checkEditPrezzoLordo;
        private DevExpress.XtraEditors.TextEdit textEditDescReportType;
        private DevExpress.XtraEditors.TextEdit textEditIdReportType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdReportStyle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FKIdReportType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn DescReportStyle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowStateReportStyle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FKIdReportStyleSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn BackgroundImageSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleFontSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleFontSizeSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleForeColorSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleLocationXSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleLocationYSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowStateSFC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn FKIdReportStyleSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn BackgroundImageSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleFontSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleFontSizeSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleForeColorSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleLocationXSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TitleLocationYSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowStateSCB;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton refreshArgs;
        private System.Windows.Forms.ToolStripButton saveArgs;
        private System.Windows.Forms.TextBox textBoxArgs;
        private System.Windows.Forms.ToolStripMenuItem AddNewRow_DataTable_SP;
        private System.Windows.Forms.ToolStripMenuItem AddNewRow_DataTable_SCF;
        private System.Windows.Forms.ToolStripMenuItem AddNewRow_DataTable_SCB;
        private System.Windows.Forms.ToolStripMenuItem AddNewRow_DataTable_ReportStyle;
        private System.Windows.Forms.ToolStripMenuItem AddNewRow_DataTable_ReportType;
        private DevExpress.XtraEditors.SimpleButton simpleButtonNULLBackgroundImageSP;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBackgroundImageSP;
        private DevExpress.XtraEditors.PictureEdit pictureEditBackgroundImageSP;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowAddedReportType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowAddedReportStyle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowAddedSCF;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowAddedSCB;
        private DevExpress.XtraTreeList.Columns.TreeListColumn RowAddedSP;
        private System.Windows.Forms.ToolStripSplitButton InsertReportType;
        private System.Windows.Forms.ToolStripSplitButton UpdateReportType;
        private System.Windows.Forms.ToolStripMenuItem Update_Report_Type;
        private System.Windows.Forms.ToolStripSplitButton InsertReportStyle;
        private System.Windows.Forms.ToolStripSplitButton UpdateReportStyle;
        private System.Windows.Forms.ToolStripMenuItem Update_Report_Style;
        private System.Windows.Forms.ToolStripSplitButton InsertSFC;
        private System.Windows.Forms.ToolStripSplitButton UpdateSCF;
        private System.Windows.Forms.ToolStripMenuItem Update_SCF;
        private System.Windows.Forms.ToolStripSplitButton InsertSCB;
        private System.Windows.Forms.ToolStripSplitButton UpdateSCB;
        private System.Windows.Forms.ToolStripMenuItem Update_SCB;
        private System.Windows.Forms.ToolStripSplitButton InsertSP;
        private System.Windows.Forms.ToolStripSplitButton UpdateSP;
    }
}
