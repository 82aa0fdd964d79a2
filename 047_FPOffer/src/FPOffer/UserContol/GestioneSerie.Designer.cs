namespace FPOffer.UserContol
{
    partial class GestioneSerie
    {
        #region Component Designer generated code

        ////  <summary> 
        ////  Required method for Designer support - do not modify 
        ////  the contents of this method with the code editor.
        ////  </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPOffer.UserContol.GestioneSerie));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.rtF_Customer_TestRtfST = new FPOffer.RTF_Customer();
            this.pictureEdit_ImmagineST = new DevExpress.XtraEditors.PictureEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_CaratteristicheTecniche = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl_CT = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_PERMEABILITA_ARIA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl_PERMEABILITA_ARIA = new DevExpress.XtraEditors.LabelControl();
            this.checkButton_MATERIALI = new DevExpress.XtraEditors.CheckButton();
            this.checkButton_SICUREZZA = new DevExpress.XtraEditors.CheckButton();
            this.labelControl_MATERIALI = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_SICUREZZA = new DevExpress.XtraEditors.TextEdit();
            this.checkButton_RESISTENZA_VENTO = new DevExpress.XtraEditors.CheckButton();
            this.labelControl_SICUREZZA = new DevExpress.XtraEditors.LabelControl();
            this.checkButton_TENUTA_ACQUA = new DevExpress.XtraEditors.CheckButton();
            this.labelControl_TENUTA_ACQUA = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_TENUTA_ACQUA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl_ESTETICA = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_ISOLAMENTO_TERMICO = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_MATERIALI = new DevExpress.XtraEditors.TextEdit();
            this.checkButton_ESTETICA = new DevExpress.XtraEditors.CheckButton();
            this.textEdit_ISOLAMENTO_TERMICO = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ESTETICA = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_RESISTENZA_VENTO = new DevExpress.XtraEditors.TextEdit();
            this.checkButton_PERMEABILITA_ARIA = new DevExpress.XtraEditors.CheckButton();
            this.labelControl_RESISTENZA_VENTO = new DevExpress.XtraEditors.LabelControl();
            this.checkButton_NORMATIVE = new DevExpress.XtraEditors.CheckButton();
            this.labelControl_NORMATIVE = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_NORMATIVE = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ISOLAMENTO_ACUSTICO = new DevExpress.XtraEditors.TextEdit();
            this.labelControl_ISOLAMENTO_ACUSTICO = new DevExpress.XtraEditors.LabelControl();
            this.checkButton_ISOLAMENTO_TERMICO = new DevExpress.XtraEditors.CheckButton();
            this.checkButton_ISOLAMENTO_ACUSTICO = new DevExpress.XtraEditors.CheckButton();
            this.labelControlInfoST = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_HeaderPage_CTCC = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP_CTCC = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe_CTCC = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_FooterPage_CTCC = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta_CT = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2_CTCC = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_SpecificheTecniche = new DevExpress.XtraEditors.PanelControl();
            this.panelBody_ST = new System.Windows.Forms.Panel();
            this.panelControl_HeaderPage_ST = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP_ST = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe_ST = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_FooterPage_ST = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta_ST = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2_ST = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_RenderigCommerciali = new DevExpress.XtraEditors.PanelControl();
            this.panelBody_RC = new System.Windows.Forms.Panel();
            this.pictureEdit_ImmagineInfRC = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit_ImmagineSupRC = new DevExpress.XtraEditors.PictureEdit();
            this.panelControl_HeaderPage_RC = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP_RC = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe_RC = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_FooterPage_RC = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta_RC = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2_RC = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabGS = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_AltrePrestazioni1 = new DevExpress.XtraEditors.PanelControl();
            this.panelBody_AP1 = new System.Windows.Forms.Panel();
            this.pictureEdit_ImmagineAP1 = new DevExpress.XtraEditors.PictureEdit();
            this.panelControl_HeaderPage_AP1 = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP_AP1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe_AP1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_FooterPage_AP1 = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta_AP1 = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2_AP1 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_AltrePrestazioni2 = new DevExpress.XtraEditors.PanelControl();
            this.panelBody_AP2 = new System.Windows.Forms.Panel();
            this.pictureEdit_ImmagineAP2 = new DevExpress.XtraEditors.PictureEdit();
            this.panelControl_HeaderPage_AP2 = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP_AP2 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe_AP2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_FooterPage_AP2 = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta_AP2 = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2_AP2 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl_AltrePrestazioni3 = new DevExpress.XtraEditors.PanelControl();
            this.panelBody_AP3 = new System.Windows.Forms.Panel();
            this.pictureEdit_ImmagineAP3 = new DevExpress.XtraEditors.PictureEdit();
            this.panelControl_HeaderPage_AP3 = new System.Windows.Forms.Panel();
            this.pictureEditLOGO_SP_AP3 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControlHeaderPageLabe_AP3 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl_FooterPage_AP3 = new System.Windows.Forms.Panel();
            this.xrRichText_DatiDitta_AP3 = new System.Windows.Forms.RichTextBox();
            this.labelControl_FooterPageValue2_AP3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_SERIE_CURRENT = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_CaratteristicheTecniche)).BeginInit();
            this.panelControl_CaratteristicheTecniche.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PERMEABILITA_ARIA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_SICUREZZA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_TENUTA_ACQUA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_MATERIALI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ISOLAMENTO_TERMICO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ESTETICA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_RESISTENZA_VENTO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_NORMATIVE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ISOLAMENTO_ACUSTICO.Properties)).BeginInit();
            this.panelControl_HeaderPage_CTCC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_CTCC.Properties)).BeginInit();
            this.panelControl_FooterPage_CTCC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_SpecificheTecniche)).BeginInit();
            this.panelControl_SpecificheTecniche.SuspendLayout();
            this.panelBody_ST.SuspendLayout();
            this.panelControl_HeaderPage_ST.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_ST.Properties)).BeginInit();
            this.panelControl_FooterPage_ST.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_RenderigCommerciali)).BeginInit();
            this.panelControl_RenderigCommerciali.SuspendLayout();
            this.panelBody_RC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineInfRC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineSupRC.Properties)).BeginInit();
            this.panelControl_HeaderPage_RC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_RC.Properties)).BeginInit();
            this.panelControl_FooterPage_RC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabGS)).BeginInit();
            this.xtraTabGS.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_AltrePrestazioni1)).BeginInit();
            this.panelControl_AltrePrestazioni1.SuspendLayout();
            this.panelBody_AP1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineAP1.Properties)).BeginInit();
            this.panelControl_HeaderPage_AP1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_AP1.Properties)).BeginInit();
            this.panelControl_FooterPage_AP1.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_AltrePrestazioni2)).BeginInit();
            this.panelControl_AltrePrestazioni2.SuspendLayout();
            this.panelBody_AP2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineAP2.Properties)).BeginInit();
            this.panelControl_HeaderPage_AP2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_AP2.Properties)).BeginInit();
            this.panelControl_FooterPage_AP2.SuspendLayout();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_AltrePrestazioni3)).BeginInit();
            this.panelControl_AltrePrestazioni3.SuspendLayout();
            this.panelBody_AP3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineAP3.Properties)).BeginInit();
            this.panelControl_HeaderPage_AP3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_AP3.Properties)).BeginInit();
            this.panelControl_FooterPage_AP3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.rtF_Customer_TestRtfST);
            this.splitContainerControl1.Panel1.MinSize = 250;
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.pictureEdit_ImmagineST);
            this.splitContainerControl1.Panel2.MinSize = 285;
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 535;
            this.splitContainerControl1.SplitterMoved += new System.EventHandler(this.splitContainerControl1_SplitterMoved);
            // 
            // rtF_Customer_TestRtfST
            // 
            this.rtF_Customer_TestRtfST.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.rtF_Customer_TestRtfST.AllInOnePage = true;
            this.rtF_Customer_TestRtfST.Appearance.Text.Font = ((System.Drawing.Font)(resources.GetObject("rtF_Customer_TestRtfST.Appearance.Text.Font")));
            this.rtF_Customer_TestRtfST.Appearance.Text.Options.UseFont = true;
            this.rtF_Customer_TestRtfST.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.rtF_Customer_TestRtfST.DefaultMenuItem = new int[] {
        0,
        1,
        2,
        14,
        12,
        13,
        16};
            this.rtF_Customer_TestRtfST.DisabledAllPopupMenu = false;
            resources.ApplyResources(this.rtF_Customer_TestRtfST, "rtF_Customer_TestRtfST");
            this.rtF_Customer_TestRtfST.EnableToolTips = true;
            this.rtF_Customer_TestRtfST.HeightRTF = 270F;
            this.rtF_Customer_TestRtfST.Name = "rtF_Customer_TestRtfST";
            this.rtF_Customer_TestRtfST.Options.Export.PlainText.ExportFinalParagraphMark = DevExpress.XtraRichEdit.Export.PlainText.ExportFinalParagraphMark.Never;
            this.rtF_Customer_TestRtfST.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.rtF_Customer_TestRtfST.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.rtF_Customer_TestRtfST.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.rtF_Customer_TestRtfST.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
            this.rtF_Customer_TestRtfST.Unit = DevExpress.Office.DocumentUnit.Millimeter;
            this.rtF_Customer_TestRtfST.WidthRTF = 210.0086F;
            this.rtF_Customer_TestRtfST.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtF_Customer_TestRtfST_KeyUp);
            // 
            // pictureEdit_ImmagineST
            // 
            resources.ApplyResources(this.pictureEdit_ImmagineST, "pictureEdit_ImmagineST");
            this.pictureEdit_ImmagineST.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureEdit_ImmagineST.Name = "pictureEdit_ImmagineST";
            this.pictureEdit_ImmagineST.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_ImmagineST.Properties.Appearance.BackColor")));
            this.pictureEdit_ImmagineST.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit_ImmagineST.Properties.Appearance.Font")));
            this.pictureEdit_ImmagineST.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_ImmagineST.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit_ImmagineST.Properties.NullText = resources.GetString("pictureEdit_ImmagineST.Properties.NullText");
            this.pictureEdit_ImmagineST.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit_ImmagineST.ToolTipController = this.toolTipController1;
            this.pictureEdit_ImmagineST.EditValueChanged += new System.EventHandler(this.pictureEdit_ImmagineST_EditValueChanged);
            this.pictureEdit_ImmagineST.Click += new System.EventHandler(this.pictureEdit_FiguraSerie3_Click);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "vis_lista.ico");
            this.imageCollection1.Images.SetKeyName(1, "Conf1.ICO");
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.panelControl_CaratteristicheTecniche);
            this.xtraTabPage3.Name = "xtraTabPage3";
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            // 
            // panelControl_CaratteristicheTecniche
            // 
            this.panelControl_CaratteristicheTecniche.Controls.Add(this.tableLayoutPanel1);
            this.panelControl_CaratteristicheTecniche.Controls.Add(this.panelControl_HeaderPage_CTCC);
            this.panelControl_CaratteristicheTecniche.Controls.Add(this.panelControl_FooterPage_CTCC);
            resources.ApplyResources(this.panelControl_CaratteristicheTecniche, "panelControl_CaratteristicheTecniche");
            this.panelControl_CaratteristicheTecniche.Name = "panelControl_CaratteristicheTecniche";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelControl_CT, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_PERMEABILITA_ARIA, 1, 20);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_PERMEABILITA_ARIA, 1, 19);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_MATERIALI, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_SICUREZZA, 0, 28);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_MATERIALI, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_SICUREZZA, 1, 29);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_RESISTENZA_VENTO, 0, 22);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_SICUREZZA, 1, 28);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_TENUTA_ACQUA, 0, 25);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_TENUTA_ACQUA, 1, 25);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_TENUTA_ACQUA, 1, 26);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_ESTETICA, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_ISOLAMENTO_TERMICO, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_MATERIALI, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_ESTETICA, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_ISOLAMENTO_TERMICO, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_ESTETICA, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_RESISTENZA_VENTO, 1, 23);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_PERMEABILITA_ARIA, 0, 19);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_RESISTENZA_VENTO, 1, 22);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_NORMATIVE, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_NORMATIVE, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_NORMATIVE, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.textEdit_ISOLAMENTO_ACUSTICO, 1, 17);
            this.tableLayoutPanel1.Controls.Add(this.labelControl_ISOLAMENTO_ACUSTICO, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_ISOLAMENTO_TERMICO, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.checkButton_ISOLAMENTO_ACUSTICO, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.labelControlInfoST, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelControl_CT
            // 
            this.labelControl_CT.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_CT.Appearance.BackColor")));
            this.labelControl_CT.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_CT.Appearance.Font")));
            this.labelControl_CT.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_CT.Appearance.ImageList = this.imageCollection1;
            this.labelControl_CT.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl_CT.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_CT, "labelControl_CT");
            this.tableLayoutPanel1.SetColumnSpan(this.labelControl_CT, 2);
            this.labelControl_CT.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_CT.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_CT.Name = "labelControl_CT";
            // 
            // textEdit_PERMEABILITA_ARIA
            // 
            this.textEdit_PERMEABILITA_ARIA.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_PERMEABILITA_ARIA, "textEdit_PERMEABILITA_ARIA");
            this.textEdit_PERMEABILITA_ARIA.Name = "textEdit_PERMEABILITA_ARIA";
            this.textEdit_PERMEABILITA_ARIA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_PERMEABILITA_ARIA.Properties.MaxLength = 80;
            this.textEdit_PERMEABILITA_ARIA.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_PERMEABILITA_ARIA_KeyUp);
            // 
            // labelControl_PERMEABILITA_ARIA
            // 
            this.labelControl_PERMEABILITA_ARIA.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_PERMEABILITA_ARIA.Appearance.BackColor")));
            this.labelControl_PERMEABILITA_ARIA.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_PERMEABILITA_ARIA.Appearance.Font")));
            this.labelControl_PERMEABILITA_ARIA.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_PERMEABILITA_ARIA.Appearance.ImageList = this.imageCollection1;
            this.labelControl_PERMEABILITA_ARIA.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_PERMEABILITA_ARIA.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_PERMEABILITA_ARIA, "labelControl_PERMEABILITA_ARIA");
            this.labelControl_PERMEABILITA_ARIA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_PERMEABILITA_ARIA.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_PERMEABILITA_ARIA.Name = "labelControl_PERMEABILITA_ARIA";
            // 
            // checkButton_MATERIALI
            // 
            this.checkButton_MATERIALI.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_MATERIALI.Appearance.BackColor")));
            this.checkButton_MATERIALI.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_MATERIALI.Appearance.BackColor2")));
            this.checkButton_MATERIALI.Appearance.Options.UseBackColor = true;
            this.checkButton_MATERIALI.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_MATERIALI.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_MATERIALI, "checkButton_MATERIALI");
            this.checkButton_MATERIALI.ImageIndex = 0;
            this.checkButton_MATERIALI.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_MATERIALI.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_MATERIALI.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_MATERIALI.Name = "checkButton_MATERIALI";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_MATERIALI, 2);
            this.checkButton_MATERIALI.CheckedChanged += new System.EventHandler(this.checkButton_MATERIALI_CheckedChanged);
            // 
            // checkButton_SICUREZZA
            // 
            this.checkButton_SICUREZZA.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_SICUREZZA.Appearance.BackColor")));
            this.checkButton_SICUREZZA.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_SICUREZZA.Appearance.BackColor2")));
            this.checkButton_SICUREZZA.Appearance.Options.UseBackColor = true;
            this.checkButton_SICUREZZA.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_SICUREZZA.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_SICUREZZA, "checkButton_SICUREZZA");
            this.checkButton_SICUREZZA.ImageIndex = 9;
            this.checkButton_SICUREZZA.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_SICUREZZA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_SICUREZZA.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_SICUREZZA.Name = "checkButton_SICUREZZA";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_SICUREZZA, 2);
            this.checkButton_SICUREZZA.CheckedChanged += new System.EventHandler(this.checkButton_SICUREZZA_CheckedChanged);
            // 
            // labelControl_MATERIALI
            // 
            this.labelControl_MATERIALI.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_MATERIALI.Appearance.BackColor")));
            this.labelControl_MATERIALI.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_MATERIALI.Appearance.Font")));
            this.labelControl_MATERIALI.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_MATERIALI.Appearance.ImageList = this.imageCollection1;
            this.labelControl_MATERIALI.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_MATERIALI.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_MATERIALI, "labelControl_MATERIALI");
            this.labelControl_MATERIALI.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelControl_MATERIALI.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_MATERIALI.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_MATERIALI.Name = "labelControl_MATERIALI";
            // 
            // textEdit_SICUREZZA
            // 
            this.textEdit_SICUREZZA.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_SICUREZZA, "textEdit_SICUREZZA");
            this.textEdit_SICUREZZA.Name = "textEdit_SICUREZZA";
            this.textEdit_SICUREZZA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_SICUREZZA.Properties.MaxLength = 80;
            this.textEdit_SICUREZZA.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_SICUREZZA_KeyUp);
            // 
            // checkButton_RESISTENZA_VENTO
            // 
            this.checkButton_RESISTENZA_VENTO.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_RESISTENZA_VENTO.Appearance.BackColor")));
            this.checkButton_RESISTENZA_VENTO.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_RESISTENZA_VENTO.Appearance.BackColor2")));
            this.checkButton_RESISTENZA_VENTO.Appearance.Options.UseBackColor = true;
            this.checkButton_RESISTENZA_VENTO.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_RESISTENZA_VENTO.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_RESISTENZA_VENTO, "checkButton_RESISTENZA_VENTO");
            this.checkButton_RESISTENZA_VENTO.ImageIndex = 9;
            this.checkButton_RESISTENZA_VENTO.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_RESISTENZA_VENTO.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_RESISTENZA_VENTO.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_RESISTENZA_VENTO.Name = "checkButton_RESISTENZA_VENTO";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_RESISTENZA_VENTO, 2);
            this.checkButton_RESISTENZA_VENTO.CheckedChanged += new System.EventHandler(this.checkButton_RESISTENZA_VENTO_CheckedChanged);
            // 
            // labelControl_SICUREZZA
            // 
            this.labelControl_SICUREZZA.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_SICUREZZA.Appearance.BackColor")));
            this.labelControl_SICUREZZA.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_SICUREZZA.Appearance.Font")));
            this.labelControl_SICUREZZA.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_SICUREZZA.Appearance.ImageList = this.imageCollection1;
            this.labelControl_SICUREZZA.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_SICUREZZA.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_SICUREZZA, "labelControl_SICUREZZA");
            this.labelControl_SICUREZZA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_SICUREZZA.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_SICUREZZA.Name = "labelControl_SICUREZZA";
            // 
            // checkButton_TENUTA_ACQUA
            // 
            this.checkButton_TENUTA_ACQUA.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_TENUTA_ACQUA.Appearance.BackColor")));
            this.checkButton_TENUTA_ACQUA.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_TENUTA_ACQUA.Appearance.BackColor2")));
            this.checkButton_TENUTA_ACQUA.Appearance.Options.UseBackColor = true;
            this.checkButton_TENUTA_ACQUA.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_TENUTA_ACQUA.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_TENUTA_ACQUA, "checkButton_TENUTA_ACQUA");
            this.checkButton_TENUTA_ACQUA.ImageIndex = 9;
            this.checkButton_TENUTA_ACQUA.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_TENUTA_ACQUA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_TENUTA_ACQUA.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_TENUTA_ACQUA.Name = "checkButton_TENUTA_ACQUA";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_TENUTA_ACQUA, 2);
            this.checkButton_TENUTA_ACQUA.CheckedChanged += new System.EventHandler(this.checkButton_TENUTA_ACQUA_CheckedChanged);
            // 
            // labelControl_TENUTA_ACQUA
            // 
            this.labelControl_TENUTA_ACQUA.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_TENUTA_ACQUA.Appearance.BackColor")));
            this.labelControl_TENUTA_ACQUA.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_TENUTA_ACQUA.Appearance.Font")));
            this.labelControl_TENUTA_ACQUA.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_TENUTA_ACQUA.Appearance.ImageList = this.imageCollection1;
            this.labelControl_TENUTA_ACQUA.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_TENUTA_ACQUA.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_TENUTA_ACQUA, "labelControl_TENUTA_ACQUA");
            this.labelControl_TENUTA_ACQUA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_TENUTA_ACQUA.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_TENUTA_ACQUA.Name = "labelControl_TENUTA_ACQUA";
            // 
            // textEdit_TENUTA_ACQUA
            // 
            this.textEdit_TENUTA_ACQUA.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_TENUTA_ACQUA, "textEdit_TENUTA_ACQUA");
            this.textEdit_TENUTA_ACQUA.Name = "textEdit_TENUTA_ACQUA";
            this.textEdit_TENUTA_ACQUA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_TENUTA_ACQUA.Properties.MaxLength = 80;
            this.textEdit_TENUTA_ACQUA.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_TENUTA_ACQUA_KeyUp);
            // 
            // labelControl_ESTETICA
            // 
            this.labelControl_ESTETICA.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_ESTETICA.Appearance.BackColor")));
            this.labelControl_ESTETICA.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_ESTETICA.Appearance.Font")));
            this.labelControl_ESTETICA.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_ESTETICA.Appearance.ImageList = this.imageCollection1;
            this.labelControl_ESTETICA.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_ESTETICA.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_ESTETICA, "labelControl_ESTETICA");
            this.labelControl_ESTETICA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_ESTETICA.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_ESTETICA.Name = "labelControl_ESTETICA";
            // 
            // labelControl_ISOLAMENTO_TERMICO
            // 
            this.labelControl_ISOLAMENTO_TERMICO.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_ISOLAMENTO_TERMICO.Appearance.BackColor")));
            this.labelControl_ISOLAMENTO_TERMICO.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_ISOLAMENTO_TERMICO.Appearance.Font")));
            this.labelControl_ISOLAMENTO_TERMICO.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_ISOLAMENTO_TERMICO.Appearance.ImageList = this.imageCollection1;
            this.labelControl_ISOLAMENTO_TERMICO.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_ISOLAMENTO_TERMICO.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_ISOLAMENTO_TERMICO, "labelControl_ISOLAMENTO_TERMICO");
            this.labelControl_ISOLAMENTO_TERMICO.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_ISOLAMENTO_TERMICO.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_ISOLAMENTO_TERMICO.Name = "labelControl_ISOLAMENTO_TERMICO";
            // 
            // textEdit_MATERIALI
            // 
            this.textEdit_MATERIALI.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_MATERIALI, "textEdit_MATERIALI");
            this.textEdit_MATERIALI.Name = "textEdit_MATERIALI";
            this.textEdit_MATERIALI.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_MATERIALI.Properties.MaxLength = 80;
            this.textEdit_MATERIALI.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_MATERIALI_KeyUp);
            // 
            // checkButton_ESTETICA
            // 
            this.checkButton_ESTETICA.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_ESTETICA.Appearance.BackColor")));
            this.checkButton_ESTETICA.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_ESTETICA.Appearance.BackColor2")));
            this.checkButton_ESTETICA.Appearance.Options.UseBackColor = true;
            this.checkButton_ESTETICA.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_ESTETICA.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_ESTETICA, "checkButton_ESTETICA");
            this.checkButton_ESTETICA.ImageIndex = 9;
            this.checkButton_ESTETICA.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_ESTETICA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_ESTETICA.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_ESTETICA.Name = "checkButton_ESTETICA";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_ESTETICA, 2);
            this.checkButton_ESTETICA.CheckedChanged += new System.EventHandler(this.checkButton_ESTETICA_CheckedChanged);
            // 
            // textEdit_ISOLAMENTO_TERMICO
            // 
            this.textEdit_ISOLAMENTO_TERMICO.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_ISOLAMENTO_TERMICO, "textEdit_ISOLAMENTO_TERMICO");
            this.textEdit_ISOLAMENTO_TERMICO.Name = "textEdit_ISOLAMENTO_TERMICO";
            this.textEdit_ISOLAMENTO_TERMICO.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_ISOLAMENTO_TERMICO.Properties.MaxLength = 80;
            this.textEdit_ISOLAMENTO_TERMICO.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_ISOLAMENTO_TERMICO_KeyUp);
            // 
            // textEdit_ESTETICA
            // 
            this.textEdit_ESTETICA.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_ESTETICA, "textEdit_ESTETICA");
            this.textEdit_ESTETICA.Name = "textEdit_ESTETICA";
            this.textEdit_ESTETICA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_ESTETICA.Properties.MaxLength = 80;
            this.textEdit_ESTETICA.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_ESTETICA_KeyUp);
            // 
            // textEdit_RESISTENZA_VENTO
            // 
            this.textEdit_RESISTENZA_VENTO.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_RESISTENZA_VENTO, "textEdit_RESISTENZA_VENTO");
            this.textEdit_RESISTENZA_VENTO.Name = "textEdit_RESISTENZA_VENTO";
            this.textEdit_RESISTENZA_VENTO.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_RESISTENZA_VENTO.Properties.MaxLength = 80;
            this.textEdit_RESISTENZA_VENTO.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_RESISTENZA_VENTO_KeyUp);
            // 
            // checkButton_PERMEABILITA_ARIA
            // 
            this.checkButton_PERMEABILITA_ARIA.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_PERMEABILITA_ARIA.Appearance.BackColor")));
            this.checkButton_PERMEABILITA_ARIA.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_PERMEABILITA_ARIA.Appearance.BackColor2")));
            this.checkButton_PERMEABILITA_ARIA.Appearance.Options.UseBackColor = true;
            this.checkButton_PERMEABILITA_ARIA.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_PERMEABILITA_ARIA.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_PERMEABILITA_ARIA, "checkButton_PERMEABILITA_ARIA");
            this.checkButton_PERMEABILITA_ARIA.ImageIndex = 9;
            this.checkButton_PERMEABILITA_ARIA.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_PERMEABILITA_ARIA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_PERMEABILITA_ARIA.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_PERMEABILITA_ARIA.Name = "checkButton_PERMEABILITA_ARIA";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_PERMEABILITA_ARIA, 2);
            this.checkButton_PERMEABILITA_ARIA.CheckedChanged += new System.EventHandler(this.checkButton_PERMEABILITA_ARIA_CheckedChanged);
            // 
            // labelControl_RESISTENZA_VENTO
            // 
            this.labelControl_RESISTENZA_VENTO.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_RESISTENZA_VENTO.Appearance.BackColor")));
            this.labelControl_RESISTENZA_VENTO.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_RESISTENZA_VENTO.Appearance.Font")));
            this.labelControl_RESISTENZA_VENTO.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_RESISTENZA_VENTO.Appearance.ImageList = this.imageCollection1;
            this.labelControl_RESISTENZA_VENTO.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_RESISTENZA_VENTO.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_RESISTENZA_VENTO, "labelControl_RESISTENZA_VENTO");
            this.labelControl_RESISTENZA_VENTO.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_RESISTENZA_VENTO.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_RESISTENZA_VENTO.Name = "labelControl_RESISTENZA_VENTO";
            // 
            // checkButton_NORMATIVE
            // 
            this.checkButton_NORMATIVE.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_NORMATIVE.Appearance.BackColor")));
            this.checkButton_NORMATIVE.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_NORMATIVE.Appearance.BackColor2")));
            this.checkButton_NORMATIVE.Appearance.Options.UseBackColor = true;
            this.checkButton_NORMATIVE.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_NORMATIVE.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_NORMATIVE, "checkButton_NORMATIVE");
            this.checkButton_NORMATIVE.ImageIndex = 9;
            this.checkButton_NORMATIVE.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_NORMATIVE.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_NORMATIVE.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_NORMATIVE.Name = "checkButton_NORMATIVE";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_NORMATIVE, 2);
            this.checkButton_NORMATIVE.CheckedChanged += new System.EventHandler(this.checkButton_NORMATIVE_CheckedChanged);
            // 
            // labelControl_NORMATIVE
            // 
            this.labelControl_NORMATIVE.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_NORMATIVE.Appearance.BackColor")));
            this.labelControl_NORMATIVE.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_NORMATIVE.Appearance.Font")));
            this.labelControl_NORMATIVE.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_NORMATIVE.Appearance.ImageList = this.imageCollection1;
            this.labelControl_NORMATIVE.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_NORMATIVE.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_NORMATIVE, "labelControl_NORMATIVE");
            this.labelControl_NORMATIVE.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_NORMATIVE.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_NORMATIVE.Name = "labelControl_NORMATIVE";
            // 
            // textEdit_NORMATIVE
            // 
            this.textEdit_NORMATIVE.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_NORMATIVE, "textEdit_NORMATIVE");
            this.textEdit_NORMATIVE.Name = "textEdit_NORMATIVE";
            this.textEdit_NORMATIVE.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_NORMATIVE.Properties.MaxLength = 80;
            this.textEdit_NORMATIVE.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_NORMATIVE_KeyUp);
            // 
            // textEdit_ISOLAMENTO_ACUSTICO
            // 
            this.textEdit_ISOLAMENTO_ACUSTICO.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.textEdit_ISOLAMENTO_ACUSTICO, "textEdit_ISOLAMENTO_ACUSTICO");
            this.textEdit_ISOLAMENTO_ACUSTICO.Name = "textEdit_ISOLAMENTO_ACUSTICO";
            this.textEdit_ISOLAMENTO_ACUSTICO.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.textEdit_ISOLAMENTO_ACUSTICO.Properties.MaxLength = 80;
            this.textEdit_ISOLAMENTO_ACUSTICO.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textEdit_ISOLAMENTO_ACUSTICO_KeyUp);
            // 
            // labelControl_ISOLAMENTO_ACUSTICO
            // 
            this.labelControl_ISOLAMENTO_ACUSTICO.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControl_ISOLAMENTO_ACUSTICO.Appearance.BackColor")));
            this.labelControl_ISOLAMENTO_ACUSTICO.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_ISOLAMENTO_ACUSTICO.Appearance.Font")));
            this.labelControl_ISOLAMENTO_ACUSTICO.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelControl_ISOLAMENTO_ACUSTICO.Appearance.ImageList = this.imageCollection1;
            this.labelControl_ISOLAMENTO_ACUSTICO.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_ISOLAMENTO_ACUSTICO.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_ISOLAMENTO_ACUSTICO, "labelControl_ISOLAMENTO_ACUSTICO");
            this.labelControl_ISOLAMENTO_ACUSTICO.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelControl_ISOLAMENTO_ACUSTICO.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControl_ISOLAMENTO_ACUSTICO.Name = "labelControl_ISOLAMENTO_ACUSTICO";
            // 
            // checkButton_ISOLAMENTO_TERMICO
            // 
            this.checkButton_ISOLAMENTO_TERMICO.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_ISOLAMENTO_TERMICO.Appearance.BackColor")));
            this.checkButton_ISOLAMENTO_TERMICO.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_ISOLAMENTO_TERMICO.Appearance.BackColor2")));
            this.checkButton_ISOLAMENTO_TERMICO.Appearance.Options.UseBackColor = true;
            this.checkButton_ISOLAMENTO_TERMICO.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_ISOLAMENTO_TERMICO.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_ISOLAMENTO_TERMICO, "checkButton_ISOLAMENTO_TERMICO");
            this.checkButton_ISOLAMENTO_TERMICO.ImageIndex = 9;
            this.checkButton_ISOLAMENTO_TERMICO.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_ISOLAMENTO_TERMICO.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_ISOLAMENTO_TERMICO.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_ISOLAMENTO_TERMICO.Name = "checkButton_ISOLAMENTO_TERMICO";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_ISOLAMENTO_TERMICO, 2);
            this.checkButton_ISOLAMENTO_TERMICO.CheckedChanged += new System.EventHandler(this.checkButton_ISOLAMENTO_TERMICO_CheckedChanged);
            // 
            // checkButton_ISOLAMENTO_ACUSTICO
            // 
            this.checkButton_ISOLAMENTO_ACUSTICO.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkButton_ISOLAMENTO_ACUSTICO.Appearance.BackColor")));
            this.checkButton_ISOLAMENTO_ACUSTICO.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("checkButton_ISOLAMENTO_ACUSTICO.Appearance.BackColor2")));
            this.checkButton_ISOLAMENTO_ACUSTICO.Appearance.Options.UseBackColor = true;
            this.checkButton_ISOLAMENTO_ACUSTICO.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.checkButton_ISOLAMENTO_ACUSTICO.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.checkButton_ISOLAMENTO_ACUSTICO, "checkButton_ISOLAMENTO_ACUSTICO");
            this.checkButton_ISOLAMENTO_ACUSTICO.ImageIndex = 9;
            this.checkButton_ISOLAMENTO_ACUSTICO.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.checkButton_ISOLAMENTO_ACUSTICO.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.checkButton_ISOLAMENTO_ACUSTICO.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkButton_ISOLAMENTO_ACUSTICO.Name = "checkButton_ISOLAMENTO_ACUSTICO";
            this.tableLayoutPanel1.SetRowSpan(this.checkButton_ISOLAMENTO_ACUSTICO, 2);
            this.checkButton_ISOLAMENTO_ACUSTICO.CheckedChanged += new System.EventHandler(this.checkButton_ISOLAMENTO_ACUSTICO_CheckedChanged);
            // 
            // labelControlInfoST
            // 
            resources.ApplyResources(this.labelControlInfoST, "labelControlInfoST");
            this.tableLayoutPanel1.SetColumnSpan(this.labelControlInfoST, 2);
            this.labelControlInfoST.Name = "labelControlInfoST";
            // 
            // panelControl_HeaderPage_CTCC
            // 
            this.panelControl_HeaderPage_CTCC.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_HeaderPage_CTCC.Controls.Add(this.pictureEditLOGO_SP_CTCC);
            this.panelControl_HeaderPage_CTCC.Controls.Add(this.labelControlHeaderPageLabe_CTCC);
            resources.ApplyResources(this.panelControl_HeaderPage_CTCC, "panelControl_HeaderPage_CTCC");
            this.panelControl_HeaderPage_CTCC.Name = "panelControl_HeaderPage_CTCC";
            // 
            // pictureEditLOGO_SP_CTCC
            // 
            this.pictureEditLOGO_SP_CTCC.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pictureEditLOGO_SP_CTCC, "pictureEditLOGO_SP_CTCC");
            this.pictureEditLOGO_SP_CTCC.Name = "pictureEditLOGO_SP_CTCC";
            this.pictureEditLOGO_SP_CTCC.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLOGO_SP_CTCC.Properties.Appearance.BackColor")));
            this.pictureEditLOGO_SP_CTCC.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEditLOGO_SP_CTCC.Properties.Appearance.Font")));
            this.pictureEditLOGO_SP_CTCC.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLOGO_SP_CTCC.Properties.Appearance.Options.UseFont = true;
            this.pictureEditLOGO_SP_CTCC.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // labelControlHeaderPageLabe_CTCC
            // 
            this.labelControlHeaderPageLabe_CTCC.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlHeaderPageLabe_CTCC.Appearance.BackColor")));
            this.labelControlHeaderPageLabe_CTCC.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlHeaderPageLabe_CTCC.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControlHeaderPageLabe_CTCC, "labelControlHeaderPageLabe_CTCC");
            this.labelControlHeaderPageLabe_CTCC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlHeaderPageLabe_CTCC.Name = "labelControlHeaderPageLabe_CTCC";
            // 
            // panelControl_FooterPage_CTCC
            // 
            this.panelControl_FooterPage_CTCC.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_FooterPage_CTCC.Controls.Add(this.xrRichText_DatiDitta_CT);
            this.panelControl_FooterPage_CTCC.Controls.Add(this.labelControl_FooterPageValue2_CTCC);
            resources.ApplyResources(this.panelControl_FooterPage_CTCC, "panelControl_FooterPage_CTCC");
            this.panelControl_FooterPage_CTCC.Name = "panelControl_FooterPage_CTCC";
            // 
            // xrRichText_DatiDitta_CT
            // 
            resources.ApplyResources(this.xrRichText_DatiDitta_CT, "xrRichText_DatiDitta_CT");
            this.xrRichText_DatiDitta_CT.Name = "xrRichText_DatiDitta_CT";
            this.xrRichText_DatiDitta_CT.ReadOnly = true;
            // 
            // labelControl_FooterPageValue2_CTCC
            // 
            this.labelControl_FooterPageValue2_CTCC.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_FooterPageValue2_CTCC.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_FooterPageValue2_CTCC, "labelControl_FooterPageValue2_CTCC");
            this.labelControl_FooterPageValue2_CTCC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_FooterPageValue2_CTCC.Name = "labelControl_FooterPageValue2_CTCC";
            // 
            // imageCollection2
            // 
            resources.ApplyResources(this.imageCollection2, "imageCollection2");
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(0, "Stampante.ico");
            this.imageCollection2.Images.SetKeyName(1, "Info128.png");
            this.imageCollection2.Images.SetKeyName(2, "CartellaAperta.ico");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl_SpecificheTecniche);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // panelControl_SpecificheTecniche
            // 
            this.panelControl_SpecificheTecniche.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl_SpecificheTecniche.Appearance.BackColor")));
            this.panelControl_SpecificheTecniche.Appearance.Options.UseBackColor = true;
            this.panelControl_SpecificheTecniche.Controls.Add(this.panelBody_ST);
            this.panelControl_SpecificheTecniche.Controls.Add(this.panelControl_HeaderPage_ST);
            this.panelControl_SpecificheTecniche.Controls.Add(this.panelControl_FooterPage_ST);
            resources.ApplyResources(this.panelControl_SpecificheTecniche, "panelControl_SpecificheTecniche");
            this.panelControl_SpecificheTecniche.Name = "panelControl_SpecificheTecniche";
            // 
            // panelBody_ST
            // 
            this.panelBody_ST.Controls.Add(this.splitContainerControl1);
            resources.ApplyResources(this.panelBody_ST, "panelBody_ST");
            this.panelBody_ST.Name = "panelBody_ST";
            // 
            // panelControl_HeaderPage_ST
            // 
            this.panelControl_HeaderPage_ST.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_HeaderPage_ST.Controls.Add(this.pictureEditLOGO_SP_ST);
            this.panelControl_HeaderPage_ST.Controls.Add(this.labelControlHeaderPageLabe_ST);
            resources.ApplyResources(this.panelControl_HeaderPage_ST, "panelControl_HeaderPage_ST");
            this.panelControl_HeaderPage_ST.Name = "panelControl_HeaderPage_ST";
            // 
            // pictureEditLOGO_SP_ST
            // 
            this.pictureEditLOGO_SP_ST.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pictureEditLOGO_SP_ST, "pictureEditLOGO_SP_ST");
            this.pictureEditLOGO_SP_ST.Name = "pictureEditLOGO_SP_ST";
            this.pictureEditLOGO_SP_ST.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLOGO_SP_ST.Properties.Appearance.BackColor")));
            this.pictureEditLOGO_SP_ST.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEditLOGO_SP_ST.Properties.Appearance.Font")));
            this.pictureEditLOGO_SP_ST.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLOGO_SP_ST.Properties.Appearance.Options.UseFont = true;
            this.pictureEditLOGO_SP_ST.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // labelControlHeaderPageLabe_ST
            // 
            this.labelControlHeaderPageLabe_ST.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlHeaderPageLabe_ST.Appearance.BackColor")));
            this.labelControlHeaderPageLabe_ST.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlHeaderPageLabe_ST.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControlHeaderPageLabe_ST, "labelControlHeaderPageLabe_ST");
            this.labelControlHeaderPageLabe_ST.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlHeaderPageLabe_ST.Name = "labelControlHeaderPageLabe_ST";
            // 
            // panelControl_FooterPage_ST
            // 
            this.panelControl_FooterPage_ST.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_FooterPage_ST.Controls.Add(this.xrRichText_DatiDitta_ST);
            this.panelControl_FooterPage_ST.Controls.Add(this.labelControl_FooterPageValue2_ST);
            resources.ApplyResources(this.panelControl_FooterPage_ST, "panelControl_FooterPage_ST");
            this.panelControl_FooterPage_ST.Name = "panelControl_FooterPage_ST";
            // 
            // xrRichText_DatiDitta_ST
            // 
            resources.ApplyResources(this.xrRichText_DatiDitta_ST, "xrRichText_DatiDitta_ST");
            this.xrRichText_DatiDitta_ST.Name = "xrRichText_DatiDitta_ST";
            this.xrRichText_DatiDitta_ST.ReadOnly = true;
            // 
            // labelControl_FooterPageValue2_ST
            // 
            this.labelControl_FooterPageValue2_ST.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_FooterPageValue2_ST.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_FooterPageValue2_ST, "labelControl_FooterPageValue2_ST");
            this.labelControl_FooterPageValue2_ST.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_FooterPageValue2_ST.Name = "labelControl_FooterPageValue2_ST";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panelControl_RenderigCommerciali);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // panelControl_RenderigCommerciali
            // 
            this.panelControl_RenderigCommerciali.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl_RenderigCommerciali.Appearance.BackColor")));
            this.panelControl_RenderigCommerciali.Appearance.Options.UseBackColor = true;
            this.panelControl_RenderigCommerciali.Controls.Add(this.panelBody_RC);
            this.panelControl_RenderigCommerciali.Controls.Add(this.panelControl_HeaderPage_RC);
            this.panelControl_RenderigCommerciali.Controls.Add(this.panelControl_FooterPage_RC);
            resources.ApplyResources(this.panelControl_RenderigCommerciali, "panelControl_RenderigCommerciali");
            this.panelControl_RenderigCommerciali.Name = "panelControl_RenderigCommerciali";
            // 
            // panelBody_RC
            // 
            this.panelBody_RC.Controls.Add(this.pictureEdit_ImmagineInfRC);
            this.panelBody_RC.Controls.Add(this.pictureEdit_ImmagineSupRC);
            resources.ApplyResources(this.panelBody_RC, "panelBody_RC");
            this.panelBody_RC.Name = "panelBody_RC";
            // 
            // pictureEdit_ImmagineInfRC
            // 
            resources.ApplyResources(this.pictureEdit_ImmagineInfRC, "pictureEdit_ImmagineInfRC");
            this.pictureEdit_ImmagineInfRC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureEdit_ImmagineInfRC.Name = "pictureEdit_ImmagineInfRC";
            this.pictureEdit_ImmagineInfRC.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_ImmagineInfRC.Properties.Appearance.BackColor")));
            this.pictureEdit_ImmagineInfRC.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit_ImmagineInfRC.Properties.Appearance.Font")));
            this.pictureEdit_ImmagineInfRC.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_ImmagineInfRC.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit_ImmagineInfRC.Properties.NullText = resources.GetString("pictureEdit_ImmagineInfRC.Properties.NullText");
            this.pictureEdit_ImmagineInfRC.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit_ImmagineInfRC.ToolTipController = this.toolTipController1;
            this.pictureEdit_ImmagineInfRC.EditValueChanged += new System.EventHandler(this.pictureEdit_ImmagineInfRC_EditValueChanged);
            this.pictureEdit_ImmagineInfRC.Click += new System.EventHandler(this.pictureEdit_FiguraSerie2_Click);
            // 
            // pictureEdit_ImmagineSupRC
            // 
            resources.ApplyResources(this.pictureEdit_ImmagineSupRC, "pictureEdit_ImmagineSupRC");
            this.pictureEdit_ImmagineSupRC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureEdit_ImmagineSupRC.Name = "pictureEdit_ImmagineSupRC";
            this.pictureEdit_ImmagineSupRC.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_ImmagineSupRC.Properties.Appearance.BackColor")));
            this.pictureEdit_ImmagineSupRC.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit_ImmagineSupRC.Properties.Appearance.Font")));
            this.pictureEdit_ImmagineSupRC.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_ImmagineSupRC.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit_ImmagineSupRC.Properties.NullText = resources.GetString("pictureEdit_ImmagineSupRC.Properties.NullText");
            this.pictureEdit_ImmagineSupRC.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit_ImmagineSupRC.ToolTipController = this.toolTipController1;
            this.pictureEdit_ImmagineSupRC.EditValueChanged += new System.EventHandler(this.pictureEdit_ImmagineSupRC_EditValueChanged);
            this.pictureEdit_ImmagineSupRC.Click += new System.EventHandler(this.pictureEdit_FiguraSerie1_Click);
            // 
            // panelControl_HeaderPage_RC
            // 
            this.panelControl_HeaderPage_RC.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_HeaderPage_RC.Controls.Add(this.pictureEditLOGO_SP_RC);
            this.panelControl_HeaderPage_RC.Controls.Add(this.labelControlHeaderPageLabe_RC);
            resources.ApplyResources(this.panelControl_HeaderPage_RC, "panelControl_HeaderPage_RC");
            this.panelControl_HeaderPage_RC.Name = "panelControl_HeaderPage_RC";
            // 
            // pictureEditLOGO_SP_RC
            // 
            this.pictureEditLOGO_SP_RC.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pictureEditLOGO_SP_RC, "pictureEditLOGO_SP_RC");
            this.pictureEditLOGO_SP_RC.Name = "pictureEditLOGO_SP_RC";
            this.pictureEditLOGO_SP_RC.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLOGO_SP_RC.Properties.Appearance.BackColor")));
            this.pictureEditLOGO_SP_RC.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEditLOGO_SP_RC.Properties.Appearance.Font")));
            this.pictureEditLOGO_SP_RC.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLOGO_SP_RC.Properties.Appearance.Options.UseFont = true;
            this.pictureEditLOGO_SP_RC.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // labelControlHeaderPageLabe_RC
            // 
            this.labelControlHeaderPageLabe_RC.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlHeaderPageLabe_RC.Appearance.BackColor")));
            this.labelControlHeaderPageLabe_RC.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlHeaderPageLabe_RC.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControlHeaderPageLabe_RC, "labelControlHeaderPageLabe_RC");
            this.labelControlHeaderPageLabe_RC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlHeaderPageLabe_RC.Name = "labelControlHeaderPageLabe_RC";
            // 
            // panelControl_FooterPage_RC
            // 
            this.panelControl_FooterPage_RC.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_FooterPage_RC.Controls.Add(this.xrRichText_DatiDitta_RC);
            this.panelControl_FooterPage_RC.Controls.Add(this.labelControl_FooterPageValue2_RC);
            resources.ApplyResources(this.panelControl_FooterPage_RC, "panelControl_FooterPage_RC");
            this.panelControl_FooterPage_RC.Name = "panelControl_FooterPage_RC";
            // 
            // xrRichText_DatiDitta_RC
            // 
            resources.ApplyResources(this.xrRichText_DatiDitta_RC, "xrRichText_DatiDitta_RC");
            this.xrRichText_DatiDitta_RC.Name = "xrRichText_DatiDitta_RC";
            this.xrRichText_DatiDitta_RC.ReadOnly = true;
            // 
            // labelControl_FooterPageValue2_RC
            // 
            this.labelControl_FooterPageValue2_RC.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_FooterPageValue2_RC.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_FooterPageValue2_RC, "labelControl_FooterPageValue2_RC");
            this.labelControl_FooterPageValue2_RC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_FooterPageValue2_RC.Name = "labelControl_FooterPageValue2_RC";
            // 
            // xtraTabGS
            // 
            this.xtraTabGS.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("xtraTabGS.CustomHeaderButtons"))), resources.GetString("xtraTabGS.CustomHeaderButtons1"), ((int)(resources.GetObject("xtraTabGS.CustomHeaderButtons2"))), ((bool)(resources.GetObject("xtraTabGS.CustomHeaderButtons3"))), ((bool)(resources.GetObject("xtraTabGS.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("xtraTabGS.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("xtraTabGS.CustomHeaderButtons6"))), serializableAppearanceObject1, resources.GetString("xtraTabGS.CustomHeaderButtons7"), resources.GetObject("xtraTabGS.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("xtraTabGS.CustomHeaderButtons9"))), ((bool)(resources.GetObject("xtraTabGS.CustomHeaderButtons10")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("xtraTabGS.CustomHeaderButtons11"))), resources.GetString("xtraTabGS.CustomHeaderButtons12"), ((int)(resources.GetObject("xtraTabGS.CustomHeaderButtons13"))), ((bool)(resources.GetObject("xtraTabGS.CustomHeaderButtons14"))), ((bool)(resources.GetObject("xtraTabGS.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("xtraTabGS.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("xtraTabGS.CustomHeaderButtons17"))), serializableAppearanceObject2, resources.GetString("xtraTabGS.CustomHeaderButtons18"), resources.GetObject("xtraTabGS.CustomHeaderButtons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("xtraTabGS.CustomHeaderButtons20"))), ((bool)(resources.GetObject("xtraTabGS.CustomHeaderButtons21"))))});
            resources.ApplyResources(this.xtraTabGS, "xtraTabGS");
            this.xtraTabGS.Name = "xtraTabGS";
            this.xtraTabGS.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabGS.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage4,
            this.xtraTabPage5,
            this.xtraTabPage6,
            this.xtraTabPage3});
            this.xtraTabGS.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabGS_SelectedPageChanged);
            this.xtraTabGS.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.xtraTabGS_CustomHeaderButtonClick);
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.panelControl_AltrePrestazioni1);
            this.xtraTabPage4.Name = "xtraTabPage4";
            resources.ApplyResources(this.xtraTabPage4, "xtraTabPage4");
            // 
            // panelControl_AltrePrestazioni1
            // 
            this.panelControl_AltrePrestazioni1.Controls.Add(this.panelBody_AP1);
            this.panelControl_AltrePrestazioni1.Controls.Add(this.panelControl_HeaderPage_AP1);
            this.panelControl_AltrePrestazioni1.Controls.Add(this.panelControl_FooterPage_AP1);
            resources.ApplyResources(this.panelControl_AltrePrestazioni1, "panelControl_AltrePrestazioni1");
            this.panelControl_AltrePrestazioni1.Name = "panelControl_AltrePrestazioni1";
            // 
            // panelBody_AP1
            // 
            this.panelBody_AP1.Controls.Add(this.pictureEdit_ImmagineAP1);
            resources.ApplyResources(this.panelBody_AP1, "panelBody_AP1");
            this.panelBody_AP1.Name = "panelBody_AP1";
            // 
            // pictureEdit_ImmagineAP1
            // 
            resources.ApplyResources(this.pictureEdit_ImmagineAP1, "pictureEdit_ImmagineAP1");
            this.pictureEdit_ImmagineAP1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureEdit_ImmagineAP1.Name = "pictureEdit_ImmagineAP1";
            this.pictureEdit_ImmagineAP1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_ImmagineAP1.Properties.Appearance.BackColor")));
            this.pictureEdit_ImmagineAP1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit_ImmagineAP1.Properties.Appearance.Font")));
            this.pictureEdit_ImmagineAP1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_ImmagineAP1.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit_ImmagineAP1.Properties.NullText = resources.GetString("pictureEdit_ImmagineAP1.Properties.NullText");
            this.pictureEdit_ImmagineAP1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit_ImmagineAP1.ToolTipController = this.toolTipController1;
            this.pictureEdit_ImmagineAP1.EditValueChanged += new System.EventHandler(this.pictureEdit_ImmagineAP1_EditValueChanged);
            this.pictureEdit_ImmagineAP1.Click += new System.EventHandler(this.pictureEdit_ImmagineAP1_Click);
            // 
            // panelControl_HeaderPage_AP1
            // 
            this.panelControl_HeaderPage_AP1.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_HeaderPage_AP1.Controls.Add(this.pictureEditLOGO_SP_AP1);
            this.panelControl_HeaderPage_AP1.Controls.Add(this.labelControlHeaderPageLabe_AP1);
            resources.ApplyResources(this.panelControl_HeaderPage_AP1, "panelControl_HeaderPage_AP1");
            this.panelControl_HeaderPage_AP1.Name = "panelControl_HeaderPage_AP1";
            // 
            // pictureEditLOGO_SP_AP1
            // 
            this.pictureEditLOGO_SP_AP1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pictureEditLOGO_SP_AP1, "pictureEditLOGO_SP_AP1");
            this.pictureEditLOGO_SP_AP1.Name = "pictureEditLOGO_SP_AP1";
            this.pictureEditLOGO_SP_AP1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLOGO_SP_AP1.Properties.Appearance.BackColor")));
            this.pictureEditLOGO_SP_AP1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEditLOGO_SP_AP1.Properties.Appearance.Font")));
            this.pictureEditLOGO_SP_AP1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLOGO_SP_AP1.Properties.Appearance.Options.UseFont = true;
            this.pictureEditLOGO_SP_AP1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // labelControlHeaderPageLabe_AP1
            // 
            this.labelControlHeaderPageLabe_AP1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlHeaderPageLabe_AP1.Appearance.BackColor")));
            this.labelControlHeaderPageLabe_AP1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlHeaderPageLabe_AP1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControlHeaderPageLabe_AP1, "labelControlHeaderPageLabe_AP1");
            this.labelControlHeaderPageLabe_AP1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlHeaderPageLabe_AP1.Name = "labelControlHeaderPageLabe_AP1";
            // 
            // panelControl_FooterPage_AP1
            // 
            this.panelControl_FooterPage_AP1.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_FooterPage_AP1.Controls.Add(this.xrRichText_DatiDitta_AP1);
            this.panelControl_FooterPage_AP1.Controls.Add(this.labelControl_FooterPageValue2_AP1);
            resources.ApplyResources(this.panelControl_FooterPage_AP1, "panelControl_FooterPage_AP1");
            this.panelControl_FooterPage_AP1.Name = "panelControl_FooterPage_AP1";
            // 
            // xrRichText_DatiDitta_AP1
            // 
            resources.ApplyResources(this.xrRichText_DatiDitta_AP1, "xrRichText_DatiDitta_AP1");
            this.xrRichText_DatiDitta_AP1.Name = "xrRichText_DatiDitta_AP1";
            this.xrRichText_DatiDitta_AP1.ReadOnly = true;
            // 
            // labelControl_FooterPageValue2_AP1
            // 
            this.labelControl_FooterPageValue2_AP1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_FooterPageValue2_AP1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_FooterPageValue2_AP1, "labelControl_FooterPageValue2_AP1");
            this.labelControl_FooterPageValue2_AP1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_FooterPageValue2_AP1.Name = "labelControl_FooterPageValue2_AP1";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.panelControl_AltrePrestazioni2);
            this.xtraTabPage5.Name = "xtraTabPage5";
            resources.ApplyResources(this.xtraTabPage5, "xtraTabPage5");
            // 
            // panelControl_AltrePrestazioni2
            // 
            this.panelControl_AltrePrestazioni2.Controls.Add(this.panelBody_AP2);
            this.panelControl_AltrePrestazioni2.Controls.Add(this.panelControl_HeaderPage_AP2);
            this.panelControl_AltrePrestazioni2.Controls.Add(this.panelControl_FooterPage_AP2);
            resources.ApplyResources(this.panelControl_AltrePrestazioni2, "panelControl_AltrePrestazioni2");
            this.panelControl_AltrePrestazioni2.Name = "panelControl_AltrePrestazioni2";
            // 
            // panelBody_AP2
            // 
            this.panelBody_AP2.Controls.Add(this.pictureEdit_ImmagineAP2);
            resources.ApplyResources(this.panelBody_AP2, "panelBody_AP2");
            this.panelBody_AP2.Name = "panelBody_AP2";
            // 
            // pictureEdit_ImmagineAP2
            // 
            resources.ApplyResources(this.pictureEdit_ImmagineAP2, "pictureEdit_ImmagineAP2");
            this.pictureEdit_ImmagineAP2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureEdit_ImmagineAP2.Name = "pictureEdit_ImmagineAP2";
            this.pictureEdit_ImmagineAP2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_ImmagineAP2.Properties.Appearance.BackColor")));
            this.pictureEdit_ImmagineAP2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit_ImmagineAP2.Properties.Appearance.Font")));
            this.pictureEdit_ImmagineAP2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_ImmagineAP2.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit_ImmagineAP2.Properties.NullText = resources.GetString("pictureEdit_ImmagineAP2.Properties.NullText");
            this.pictureEdit_ImmagineAP2.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit_ImmagineAP2.ToolTipController = this.toolTipController1;
            this.pictureEdit_ImmagineAP2.EditValueChanged += new System.EventHandler(this.pictureEdit_ImmagineAP2_EditValueChanged);
            this.pictureEdit_ImmagineAP2.Click += new System.EventHandler(this.pictureEdit_ImmagineAP2_Click);
            // 
            // panelControl_HeaderPage_AP2
            // 
            this.panelControl_HeaderPage_AP2.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_HeaderPage_AP2.Controls.Add(this.pictureEditLOGO_SP_AP2);
            this.panelControl_HeaderPage_AP2.Controls.Add(this.labelControlHeaderPageLabe_AP2);
            resources.ApplyResources(this.panelControl_HeaderPage_AP2, "panelControl_HeaderPage_AP2");
            this.panelControl_HeaderPage_AP2.Name = "panelControl_HeaderPage_AP2";
            // 
            // pictureEditLOGO_SP_AP2
            // 
            this.pictureEditLOGO_SP_AP2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pictureEditLOGO_SP_AP2, "pictureEditLOGO_SP_AP2");
            this.pictureEditLOGO_SP_AP2.Name = "pictureEditLOGO_SP_AP2";
            this.pictureEditLOGO_SP_AP2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLOGO_SP_AP2.Properties.Appearance.BackColor")));
            this.pictureEditLOGO_SP_AP2.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEditLOGO_SP_AP2.Properties.Appearance.Font")));
            this.pictureEditLOGO_SP_AP2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLOGO_SP_AP2.Properties.Appearance.Options.UseFont = true;
            this.pictureEditLOGO_SP_AP2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // labelControlHeaderPageLabe_AP2
            // 
            this.labelControlHeaderPageLabe_AP2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlHeaderPageLabe_AP2.Appearance.BackColor")));
            this.labelControlHeaderPageLabe_AP2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlHeaderPageLabe_AP2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControlHeaderPageLabe_AP2, "labelControlHeaderPageLabe_AP2");
            this.labelControlHeaderPageLabe_AP2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlHeaderPageLabe_AP2.Name = "labelControlHeaderPageLabe_AP2";
            // 
            // panelControl_FooterPage_AP2
            // 
            this.panelControl_FooterPage_AP2.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_FooterPage_AP2.Controls.Add(this.xrRichText_DatiDitta_AP2);
            this.panelControl_FooterPage_AP2.Controls.Add(this.labelControl_FooterPageValue2_AP2);
            resources.ApplyResources(this.panelControl_FooterPage_AP2, "panelControl_FooterPage_AP2");
            this.panelControl_FooterPage_AP2.Name = "panelControl_FooterPage_AP2";
            // 
            // xrRichText_DatiDitta_AP2
            // 
            resources.ApplyResources(this.xrRichText_DatiDitta_AP2, "xrRichText_DatiDitta_AP2");
            this.xrRichText_DatiDitta_AP2.Name = "xrRichText_DatiDitta_AP2";
            this.xrRichText_DatiDitta_AP2.ReadOnly = true;
            // 
            // labelControl_FooterPageValue2_AP2
            // 
            this.labelControl_FooterPageValue2_AP2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_FooterPageValue2_AP2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_FooterPageValue2_AP2, "labelControl_FooterPageValue2_AP2");
            this.labelControl_FooterPageValue2_AP2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_FooterPageValue2_AP2.Name = "labelControl_FooterPageValue2_AP2";
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.panelControl_AltrePrestazioni3);
            this.xtraTabPage6.Name = "xtraTabPage6";
            resources.ApplyResources(this.xtraTabPage6, "xtraTabPage6");
            // 
            // panelControl_AltrePrestazioni3
            // 
            this.panelControl_AltrePrestazioni3.Controls.Add(this.panelBody_AP3);
            this.panelControl_AltrePrestazioni3.Controls.Add(this.panelControl_HeaderPage_AP3);
            this.panelControl_AltrePrestazioni3.Controls.Add(this.panelControl_FooterPage_AP3);
            resources.ApplyResources(this.panelControl_AltrePrestazioni3, "panelControl_AltrePrestazioni3");
            this.panelControl_AltrePrestazioni3.Name = "panelControl_AltrePrestazioni3";
            // 
            // panelBody_AP3
            // 
            this.panelBody_AP3.Controls.Add(this.pictureEdit_ImmagineAP3);
            resources.ApplyResources(this.panelBody_AP3, "panelBody_AP3");
            this.panelBody_AP3.Name = "panelBody_AP3";
            // 
            // pictureEdit_ImmagineAP3
            // 
            resources.ApplyResources(this.pictureEdit_ImmagineAP3, "pictureEdit_ImmagineAP3");
            this.pictureEdit_ImmagineAP3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureEdit_ImmagineAP3.Name = "pictureEdit_ImmagineAP3";
            this.pictureEdit_ImmagineAP3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_ImmagineAP3.Properties.Appearance.BackColor")));
            this.pictureEdit_ImmagineAP3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEdit_ImmagineAP3.Properties.Appearance.Font")));
            this.pictureEdit_ImmagineAP3.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_ImmagineAP3.Properties.Appearance.Options.UseFont = true;
            this.pictureEdit_ImmagineAP3.Properties.NullText = resources.GetString("pictureEdit_ImmagineAP3.Properties.NullText");
            this.pictureEdit_ImmagineAP3.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit_ImmagineAP3.ToolTipController = this.toolTipController1;
            this.pictureEdit_ImmagineAP3.EditValueChanged += new System.EventHandler(this.pictureEdit_ImmagineAP3_EditValueChanged);
            this.pictureEdit_ImmagineAP3.Click += new System.EventHandler(this.pictureEdit_ImmagineAP3_Click);
            // 
            // panelControl_HeaderPage_AP3
            // 
            this.panelControl_HeaderPage_AP3.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_HeaderPage_AP3.Controls.Add(this.pictureEditLOGO_SP_AP3);
            this.panelControl_HeaderPage_AP3.Controls.Add(this.labelControlHeaderPageLabe_AP3);
            resources.ApplyResources(this.panelControl_HeaderPage_AP3, "panelControl_HeaderPage_AP3");
            this.panelControl_HeaderPage_AP3.Name = "panelControl_HeaderPage_AP3";
            // 
            // pictureEditLOGO_SP_AP3
            // 
            this.pictureEditLOGO_SP_AP3.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pictureEditLOGO_SP_AP3, "pictureEditLOGO_SP_AP3");
            this.pictureEditLOGO_SP_AP3.Name = "pictureEditLOGO_SP_AP3";
            this.pictureEditLOGO_SP_AP3.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEditLOGO_SP_AP3.Properties.Appearance.BackColor")));
            this.pictureEditLOGO_SP_AP3.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pictureEditLOGO_SP_AP3.Properties.Appearance.Font")));
            this.pictureEditLOGO_SP_AP3.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditLOGO_SP_AP3.Properties.Appearance.Options.UseFont = true;
            this.pictureEditLOGO_SP_AP3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // labelControlHeaderPageLabe_AP3
            // 
            this.labelControlHeaderPageLabe_AP3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlHeaderPageLabe_AP3.Appearance.BackColor")));
            this.labelControlHeaderPageLabe_AP3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControlHeaderPageLabe_AP3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            resources.ApplyResources(this.labelControlHeaderPageLabe_AP3, "labelControlHeaderPageLabe_AP3");
            this.labelControlHeaderPageLabe_AP3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControlHeaderPageLabe_AP3.Name = "labelControlHeaderPageLabe_AP3";
            // 
            // panelControl_FooterPage_AP3
            // 
            this.panelControl_FooterPage_AP3.BackColor = System.Drawing.Color.Transparent;
            this.panelControl_FooterPage_AP3.Controls.Add(this.xrRichText_DatiDitta_AP3);
            this.panelControl_FooterPage_AP3.Controls.Add(this.labelControl_FooterPageValue2_AP3);
            resources.ApplyResources(this.panelControl_FooterPage_AP3, "panelControl_FooterPage_AP3");
            this.panelControl_FooterPage_AP3.Name = "panelControl_FooterPage_AP3";
            // 
            // xrRichText_DatiDitta_AP3
            // 
            resources.ApplyResources(this.xrRichText_DatiDitta_AP3, "xrRichText_DatiDitta_AP3");
            this.xrRichText_DatiDitta_AP3.Name = "xrRichText_DatiDitta_AP3";
            this.xrRichText_DatiDitta_AP3.ReadOnly = true;
            // 
            // labelControl_FooterPageValue2_AP3
            // 
            this.labelControl_FooterPageValue2_AP3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl_FooterPageValue2_AP3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_FooterPageValue2_AP3, "labelControl_FooterPageValue2_AP3");
            this.labelControl_FooterPageValue2_AP3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_FooterPageValue2_AP3.Name = "labelControl_FooterPageValue2_AP3";
            // 
            // labelControl_SERIE_CURRENT
            // 
            this.labelControl_SERIE_CURRENT.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl_SERIE_CURRENT.Appearance.Font")));
            this.labelControl_SERIE_CURRENT.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelControl_SERIE_CURRENT.Appearance.ImageIndex = 2;
            this.labelControl_SERIE_CURRENT.Appearance.ImageList = this.imageCollection2;
            this.labelControl_SERIE_CURRENT.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.labelControl_SERIE_CURRENT.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelControl_SERIE_CURRENT, "labelControl_SERIE_CURRENT");
            this.labelControl_SERIE_CURRENT.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl_SERIE_CURRENT.Name = "labelControl_SERIE_CURRENT";
            // 
            // GestioneSerie
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl_SERIE_CURRENT);
            this.Controls.Add(this.xtraTabGS);
            this.MaximumSize = new System.Drawing.Size(800, 1194);
            this.MinimumSize = new System.Drawing.Size(800, 1194);
            this.Name = "GestioneSerie";
            this.Load += new System.EventHandler(this.GestioneSerie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_CaratteristicheTecniche)).EndInit();
            this.panelControl_CaratteristicheTecniche.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PERMEABILITA_ARIA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_SICUREZZA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_TENUTA_ACQUA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_MATERIALI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ISOLAMENTO_TERMICO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ESTETICA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_RESISTENZA_VENTO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_NORMATIVE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ISOLAMENTO_ACUSTICO.Properties)).EndInit();
            this.panelControl_HeaderPage_CTCC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_CTCC.Properties)).EndInit();
            this.panelControl_FooterPage_CTCC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_SpecificheTecniche)).EndInit();
            this.panelControl_SpecificheTecniche.ResumeLayout(false);
            this.panelBody_ST.ResumeLayout(false);
            this.panelControl_HeaderPage_ST.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_ST.Properties)).EndInit();
            this.panelControl_FooterPage_ST.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_RenderigCommerciali)).EndInit();
            this.panelControl_RenderigCommerciali.ResumeLayout(false);
            this.panelBody_RC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineInfRC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineSupRC.Properties)).EndInit();
            this.panelControl_HeaderPage_RC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_RC.Properties)).EndInit();
            this.panelControl_FooterPage_RC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabGS)).EndInit();
            this.xtraTabGS.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_AltrePrestazioni1)).EndInit();
            this.panelControl_AltrePrestazioni1.ResumeLayout(false);
            this.panelBody_AP1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineAP1.Properties)).EndInit();
            this.panelControl_HeaderPage_AP1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_AP1.Properties)).EndInit();
            this.panelControl_FooterPage_AP1.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_AltrePrestazioni2)).EndInit();
            this.panelControl_AltrePrestazioni2.ResumeLayout(false);
            this.panelBody_AP2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineAP2.Properties)).EndInit();
            this.panelControl_HeaderPage_AP2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_AP2.Properties)).EndInit();
            this.panelControl_FooterPage_AP2.ResumeLayout(false);
            this.xtraTabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl_AltrePrestazioni3)).EndInit();
            this.panelControl_AltrePrestazioni3.ResumeLayout(false);
            this.panelBody_AP3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ImmagineAP3.Properties)).EndInit();
            this.panelControl_HeaderPage_AP3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLOGO_SP_AP3.Properties)).EndInit();
            this.panelControl_FooterPage_AP3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
