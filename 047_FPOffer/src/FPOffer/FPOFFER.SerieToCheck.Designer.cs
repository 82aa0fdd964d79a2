using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.LookAndFeel;
using System.Runtime.InteropServices;
using DevExpress.XtraSplashScreen;
using System.Data;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraRichEdit.Printing;
using DevExpress.XtraRichEdit.Export;
using BRISATO;
using DevExpress.XtraPrintingLinks;
using MySql.Data.MySqlClient;
using DevExpress.XtraRichEdit.Layout.Export;
using DevExpress.XtraPrinting.Links;
using DevExpress.XtraRichEdit.Export.Html;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;

namespace FPOffer
{
    public partial class RibbonForm_ValidationUpdatesSeries : BaseRibbonForm
    {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonForm_ValidationUpdatesSeries));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            this.gridColumn_DATAULTMOD = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_DATAULTIMP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItem_Chiudi = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_SelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_AddressHttpWCF = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItem_Test = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Save = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_DeselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_AggiornaDB = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem6 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem_ForzaAggiornaDB = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView_SerieToCheck = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_FKIDREPORTTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_DESCREPORTTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_IDLANGUAGEMODEL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollectionLanguage = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColumn_FKCODFOR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_DESCFOR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_CODSERIE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_DATARILASCIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_FILEPDF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_PathFilePDF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_Seleziona = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollectionColumns = new DevExpress.Utils.ImageCollection(this.components);
            this.SoftwareName = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPage_Home = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.Chiudi = new DevExpress.XtraBars.BarButtonItem();
            this.Back = new DevExpress.XtraBars.BarButtonItem();
            this.Modifica = new DevExpress.XtraBars.BarButtonItem();
            this.Import = new DevExpress.XtraBars.BarButtonItem();
            this.Export = new DevExpress.XtraBars.BarButtonItem();
            this.Salva = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage_Lingua = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Styles = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.Preview = new DevExpress.XtraBars.BarButtonItem();
            this.lookUpEditFKIdReportStyleModel = new DevExpress.XtraBars.BarEditItem();
            this.ribbonPageGroup32 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.changeFontNameItem1 = new DevExpress.XtraRichEdit.UI.ChangeFontNameItem();
            this.changeFontSizeItem1 = new DevExpress.XtraRichEdit.UI.ChangeFontSizeItem();
            this.fontSizeIncreaseItem1 = new DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem();
            this.fontSizeDecreaseItem1 = new DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem();
            this.barButtonGroup2 = new DevExpress.XtraBars.BarButtonGroup();
            this.toggleFontBoldItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
            this.toggleFontItalicItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
            this.toggleFontUnderlineItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem();
            this.toggleFontDoubleUnderlineItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem();
            this.toggleFontStrikeoutItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem();
            this.toggleFontDoubleStrikeoutItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem();
            this.toggleFontSuperscriptItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem();
            this.toggleFontSubscriptItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem();
            this.barButtonGroup3 = new DevExpress.XtraBars.BarButtonGroup();
            this.changeFontColorItem1 = new DevExpress.XtraRichEdit.UI.ChangeFontColorItem();
            this.changeFontBackColorItem1 = new DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem();
            this.ribbonPageGroup33 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonGroup4 = new DevExpress.XtraBars.BarButtonGroup();
            this.toggleBulletedListItem1 = new DevExpress.XtraRichEdit.UI.ToggleBulletedListItem();
            this.toggleNumberingListItem1 = new DevExpress.XtraRichEdit.UI.ToggleNumberingListItem();
            this.toggleMultiLevelListItem1 = new DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem();
            this.barButtonGroup6 = new DevExpress.XtraBars.BarButtonGroup();
            this.toggleParagraphAlignmentLeftItem1 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem();
            this.toggleParagraphAlignmentCenterItem1 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem();
            this.toggleParagraphAlignmentRightItem1 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem();
            this.toggleParagraphAlignmentJustifyItem1 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem();
            this.barButtonGroup7 = new DevExpress.XtraBars.BarButtonGroup();
            this.changeParagraphLineSpacingItem1 = new DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem();
            this.setSingleParagraphSpacingItem1 = new DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem();
            this.setSesquialteralParagraphSpacingItem1 = new DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem();
            this.setDoubleParagraphSpacingItem1 = new DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem();
            this.showLineSpacingFormItem1 = new DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem();
            this.addSpacingBeforeParagraphItem1 = new DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem();
            this.removeSpacingBeforeParagraphItem1 = new DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem();
            this.addSpacingAfterParagraphItem1 = new DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem();
            this.removeSpacingAfterParagraphItem1 = new DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem();
            this.changeParagraphBackColorItem1 = new DevExpress.XtraRichEdit.UI.ChangeParagraphBackColorItem();
            this.ribbonPageGroup34 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.findItem1 = new DevExpress.XtraRichEdit.UI.FindItem();
            this.replaceItem1 = new DevExpress.XtraRichEdit.UI.ReplaceItem();
            this.ribbonPageGroup35 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem_ShowBorders = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage_TestoIniziale = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Company = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.imageCbxEdit_CompanyLayoutPage = new DevExpress.XtraBars.BarEditItem();
            this.ribbonPageGroupImage = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.Company_SelectImage = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup17 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Serie = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup20 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup21 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.imageCbxEdit_STLayoutPage = new DevExpress.XtraBars.BarEditItem();
            this.ribbonPageGroup22 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_FiguraSerie1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_FiguraSerie2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_FiguraSerie3 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup23 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup24 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup25 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Items = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPage_Riepilogo = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPage_TestoFinale = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup18 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup19 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup26 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup27 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup28 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_CondizioniGenerali = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup29 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup30 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup31 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup36 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup37 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem_Info = new DevExpress.XtraBars.BarButtonItem();
            this.SoftwareCaller = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem_Help = new DevExpress.XtraBars.BarButtonItem();
            this.pasteItem1 = new DevExpress.XtraRichEdit.UI.PasteItem();
            this.cutItem1 = new DevExpress.XtraRichEdit.UI.CutItem();
            this.copyItem1 = new DevExpress.XtraRichEdit.UI.CopyItem();
            this.pasteSpecialItem1 = new DevExpress.XtraRichEdit.UI.PasteSpecialItem();
            this.changeTextCaseItem1 = new DevExpress.XtraRichEdit.UI.ChangeTextCaseItem();
            this.makeTextUpperCaseItem1 = new DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem();
            this.makeTextLowerCaseItem1 = new DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem();
            this.toggleTextCaseItem1 = new DevExpress.XtraRichEdit.UI.ToggleTextCaseItem();
            this.clearFormattingItem1 = new DevExpress.XtraRichEdit.UI.ClearFormattingItem();
            this.barButtonGroup5 = new DevExpress.XtraBars.BarButtonGroup();
            this.decreaseIndentItem1 = new DevExpress.XtraRichEdit.UI.DecreaseIndentItem();
            this.increaseIndentItem1 = new DevExpress.XtraRichEdit.UI.IncreaseIndentItem();
            this.toggleShowWhitespaceItem1 = new DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem();
            this.galleryChangeStyleItem1 = new DevExpress.XtraRichEdit.UI.GalleryChangeStyleItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.CoverIniziale_SelectImage = new DevExpress.XtraBars.BarButtonItem();
            this.colorEdit_BackColorCoverIniziale = new DevExpress.XtraBars.BarEditItem();
            this.CoverFinale_SelectImage = new DevExpress.XtraBars.BarButtonItem();
            this.colorEdit_BackColorCoverFinale = new DevExpress.XtraBars.BarEditItem();
            this.Language = new DevExpress.XtraBars.BarStaticItem();
            this.Configurazione = new DevExpress.XtraBars.BarStaticItem();
            this.DescReportType = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem_Service = new DevExpress.XtraBars.BarButtonItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SerieToCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionColumns)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumn_DATAULTMOD
            // 
            this.gridColumn_DATAULTMOD.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DATAULTMOD.AppearanceCell.Font")));
            this.gridColumn_DATAULTMOD.AppearanceCell.Options.UseFont = true;
            this.gridColumn_DATAULTMOD.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DATAULTMOD.AppearanceHeader.Font")));
            this.gridColumn_DATAULTMOD.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_DATAULTMOD, "gridColumn_DATAULTMOD");
            this.gridColumn_DATAULTMOD.DisplayFormat.FormatString = "G";
            this.gridColumn_DATAULTMOD.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn_DATAULTMOD.Name = "gridColumn_DATAULTMOD";
            this.gridColumn_DATAULTMOD.OptionsColumn.AllowEdit = false;
            this.gridColumn_DATAULTMOD.OptionsColumn.AllowFocus = false;
            this.gridColumn_DATAULTMOD.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_DATAULTMOD.OptionsColumn.AllowMove = false;
            this.gridColumn_DATAULTMOD.OptionsColumn.ReadOnly = true;
            this.gridColumn_DATAULTMOD.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_DATAULTIMP
            // 
            this.gridColumn_DATAULTIMP.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DATAULTIMP.AppearanceCell.Font")));
            this.gridColumn_DATAULTIMP.AppearanceCell.Options.UseFont = true;
            this.gridColumn_DATAULTIMP.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DATAULTIMP.AppearanceHeader.Font")));
            this.gridColumn_DATAULTIMP.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_DATAULTIMP, "gridColumn_DATAULTIMP");
            this.gridColumn_DATAULTIMP.DisplayFormat.FormatString = "G";
            this.gridColumn_DATAULTIMP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn_DATAULTIMP.Name = "gridColumn_DATAULTIMP";
            this.gridColumn_DATAULTIMP.OptionsColumn.AllowEdit = false;
            this.gridColumn_DATAULTIMP.OptionsColumn.AllowFocus = false;
            this.gridColumn_DATAULTIMP.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_DATAULTIMP.OptionsColumn.AllowMove = false;
            this.gridColumn_DATAULTIMP.OptionsColumn.ReadOnly = true;
            this.gridColumn_DATAULTIMP.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barButtonItem_Chiudi,
            this.barButtonItem_SelectAll,
            this.barEditItem_AddressHttpWCF,
            this.barButtonItem_Test,
            this.barButtonItem_Save,
            this.barButtonItem_DeselectAll,
            this.barButtonItem_AggiornaDB,
            this.barStaticItem1,
            this.barStaticItem5,
            this.barStaticItem6,
            this.barButtonItem_ForzaAggiornaDB});
            this.ribbonControl1.LargeImages = this.imageCollection1;
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.MaxItemId = 13;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPage2});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            // 
            // barButtonItem_Chiudi
            // 
            resources.ApplyResources(this.barButtonItem_Chiudi, "barButtonItem_Chiudi");
            this.barButtonItem_Chiudi.Id = 1;
            this.barButtonItem_Chiudi.LargeImageIndex = 5;
            this.barButtonItem_Chiudi.Name = "barButtonItem_Chiudi";
            this.barButtonItem_Chiudi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Chiudi_ItemClick);
            // 
            // barButtonItem_SelectAll
            // 
            resources.ApplyResources(this.barButtonItem_SelectAll, "barButtonItem_SelectAll");
            this.barButtonItem_SelectAll.Id = 2;
            this.barButtonItem_SelectAll.LargeImageIndex = 3;
            this.barButtonItem_SelectAll.Name = "barButtonItem_SelectAll";
            this.barButtonItem_SelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_SelectAll_ItemClick);
            // 
            // barEditItem_AddressHttpWCF
            // 
            resources.ApplyResources(this.barEditItem_AddressHttpWCF, "barEditItem_AddressHttpWCF");
            this.barEditItem_AddressHttpWCF.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barEditItem_AddressHttpWCF.Edit = this.repositoryItemTextEdit1;
            this.barEditItem_AddressHttpWCF.Id = 4;
            this.barEditItem_AddressHttpWCF.LargeImageIndex = 0;
            this.barEditItem_AddressHttpWCF.Name = "barEditItem_AddressHttpWCF";
            this.barEditItem_AddressHttpWCF.EditValueChanged += new System.EventHandler(this.barEditItem_AddressHttpWCF_EditValueChanged);
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barButtonItem_Test
            // 
            resources.ApplyResources(this.barButtonItem_Test, "barButtonItem_Test");
            this.barButtonItem_Test.Id = 5;
            this.barButtonItem_Test.LargeImageIndex = 1;
            this.barButtonItem_Test.Name = "barButtonItem_Test";
            this.barButtonItem_Test.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Test_ItemClick);
            // 
            // barButtonItem_Save
            // 
            resources.ApplyResources(this.barButtonItem_Save, "barButtonItem_Save");
            this.barButtonItem_Save.Id = 6;
            this.barButtonItem_Save.LargeImageIndex = 2;
            this.barButtonItem_Save.Name = "barButtonItem_Save";
            this.barButtonItem_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Save_ItemClick);
            // 
            // barButtonItem_DeselectAll
            // 
            resources.ApplyResources(this.barButtonItem_DeselectAll, "barButtonItem_DeselectAll");
            this.barButtonItem_DeselectAll.Id = 7;
            this.barButtonItem_DeselectAll.LargeImageIndex = 4;
            this.barButtonItem_DeselectAll.Name = "barButtonItem_DeselectAll";
            this.barButtonItem_DeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_DeselectAll_ItemClick);
            // 
            // barButtonItem_AggiornaDB
            // 
            resources.ApplyResources(this.barButtonItem_AggiornaDB, "barButtonItem_AggiornaDB");
            this.barButtonItem_AggiornaDB.Id = 8;
            this.barButtonItem_AggiornaDB.LargeImageIndex = 7;
            this.barButtonItem_AggiornaDB.Name = "barButtonItem_AggiornaDB";
            this.barButtonItem_AggiornaDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_AggiornaDB_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 9;
            this.barStaticItem1.ItemAppearance.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("barStaticItem1.ItemAppearance.Normal.BackColor")));
            this.barStaticItem1.ItemAppearance.Normal.Options.UseBackColor = true;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem5
            // 
            this.barStaticItem5.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            resources.ApplyResources(this.barStaticItem5, "barStaticItem5");
            this.barStaticItem5.Id = 10;
            this.barStaticItem5.ItemAppearance.Normal.BackColor = ((System.Drawing.Color)(resources.GetObject("barStaticItem5.ItemAppearance.Normal.BackColor")));
            this.barStaticItem5.ItemAppearance.Normal.Options.UseBackColor = true;
            this.barStaticItem5.Name = "barStaticItem5";
            this.barStaticItem5.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem6
            // 
            this.barStaticItem6.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            resources.ApplyResources(this.barStaticItem6, "barStaticItem6");
            this.barStaticItem6.Id = 11;
            this.barStaticItem6.Name = "barStaticItem6";
            this.barStaticItem6.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem_ForzaAggiornaDB
            // 
            resources.ApplyResources(this.barButtonItem_ForzaAggiornaDB, "barButtonItem_ForzaAggiornaDB");
            this.barButtonItem_ForzaAggiornaDB.Id = 12;
            this.barButtonItem_ForzaAggiornaDB.LargeImageIndex = 8;
            this.barButtonItem_ForzaAggiornaDB.Name = "barButtonItem_ForzaAggiornaDB";
            this.barButtonItem_ForzaAggiornaDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ForzaAggiornaDB_ItemClick);
            // 
            // imageCollection1
            // 
            resources.ApplyResources(this.imageCollection1, "imageCollection1");
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "HTTP_2.ico");
            this.imageCollection1.Images.SetKeyName(1, "Conf1.ICO");
            this.imageCollection1.Images.SetKeyName(2, "Salva.ICO");
            this.imageCollection1.Images.SetKeyName(3, "box_checked_all.ico");
            this.imageCollection1.Images.SetKeyName(4, "box_unchecked_all.ico");
            this.imageCollection1.Images.SetKeyName(5, "Esci.ICO");
            this.imageCollection1.Images.SetKeyName(6, "Downloads128.png");
            this.imageCollection1.Images.SetKeyName(7, "Downloads.ico");
            this.imageCollection1.Images.SetKeyName(8, "Reset128.png");
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_Chiudi);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_SelectAll);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_DeselectAll);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_ForzaAggiornaDB, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_AggiornaDB);
            this.ribbonPageGroup1.ItemLinks.Add(this.barStaticItem6, true);
            this.ribbonPageGroup1.ItemLinks.Add(this.barStaticItem5);
            this.ribbonPageGroup1.ItemLinks.Add(this.barStaticItem1);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2});
            this.ribbonPage2.Name = "ribbonPage2";
            resources.ApplyResources(this.ribbonPage2, "ribbonPage2");
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barEditItem_AddressHttpWCF);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem_Test);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem_Save);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView_SerieToCheck;
            this.gridControl1.MenuManager = this.ribbonControl1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1,
            this.repositoryItemImageComboBox2});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_SerieToCheck});
            // 
            // gridView_SerieToCheck
            // 
            this.gridView_SerieToCheck.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView_SerieToCheck.Appearance.FocusedCell.BackColor")));
            this.gridView_SerieToCheck.Appearance.FocusedCell.Font = ((System.Drawing.Font)(resources.GetObject("gridView_SerieToCheck.Appearance.FocusedCell.Font")));
            this.gridView_SerieToCheck.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView_SerieToCheck.Appearance.FocusedCell.ForeColor")));
            this.gridView_SerieToCheck.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView_SerieToCheck.Appearance.FocusedCell.Options.UseFont = true;
            this.gridView_SerieToCheck.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView_SerieToCheck.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView_SerieToCheck.Appearance.FocusedRow.BackColor")));
            this.gridView_SerieToCheck.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("gridView_SerieToCheck.Appearance.FocusedRow.Font")));
            this.gridView_SerieToCheck.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView_SerieToCheck.Appearance.FocusedRow.ForeColor")));
            this.gridView_SerieToCheck.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView_SerieToCheck.Appearance.FocusedRow.Options.UseFont = true;
            this.gridView_SerieToCheck.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView_SerieToCheck.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView_SerieToCheck.Appearance.HideSelectionRow.BackColor")));
            this.gridView_SerieToCheck.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("gridView_SerieToCheck.Appearance.HideSelectionRow.Font")));
            this.gridView_SerieToCheck.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView_SerieToCheck.Appearance.HideSelectionRow.ForeColor")));
            this.gridView_SerieToCheck.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView_SerieToCheck.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gridView_SerieToCheck.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView_SerieToCheck.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView_SerieToCheck.Appearance.SelectedRow.BackColor")));
            this.gridView_SerieToCheck.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("gridView_SerieToCheck.Appearance.SelectedRow.Font")));
            this.gridView_SerieToCheck.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView_SerieToCheck.Appearance.SelectedRow.ForeColor")));
            this.gridView_SerieToCheck.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView_SerieToCheck.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView_SerieToCheck.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView_SerieToCheck.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_FKIDREPORTTYPE,
            this.gridColumn_DESCREPORTTYPE,
            this.gridColumn_IDLANGUAGEMODEL,
            this.gridColumn_FKCODFOR,
            this.gridColumn_DESCFOR,
            this.gridColumn_CODSERIE,
            this.gridColumn_DATARILASCIO,
            this.gridColumn_DATAULTMOD,
            this.gridColumn_DATAULTIMP,
            this.gridColumn_FILEPDF,
            this.gridColumn_PathFilePDF,
            this.gridColumn_Seleziona});
            styleFormatCondition1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
            styleFormatCondition1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.gridColumn_DATAULTMOD;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatCondition1.Value1 = new System.DateTime(1753, 1, 1, 15, 59, 19, 0);
            styleFormatCondition2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor1")));
            styleFormatCondition2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseFont = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.gridColumn_DATAULTMOD;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatCondition2.Value1 = new System.DateTime(1755, 1, 1, 16, 1, 5, 0);
            this.gridView_SerieToCheck.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.gridView_SerieToCheck.GridControl = this.gridControl1;
            this.gridView_SerieToCheck.GroupCount = 3;
            this.gridView_SerieToCheck.Images = this.imageCollectionColumns;
            this.gridView_SerieToCheck.Name = "gridView_SerieToCheck";
            this.gridView_SerieToCheck.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn_DESCREPORTTYPE, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn_IDLANGUAGEMODEL, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn_DESCFOR, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView_SerieToCheck.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_SerieToCheck_MouseUp);
            this.gridView_SerieToCheck.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridView_SerieToCheck_MouseMove);
            // 
            // gridColumn_FKIDREPORTTYPE
            // 
            this.gridColumn_FKIDREPORTTYPE.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_FKIDREPORTTYPE.AppearanceCell.Font")));
            this.gridColumn_FKIDREPORTTYPE.AppearanceCell.Options.UseFont = true;
            this.gridColumn_FKIDREPORTTYPE.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_FKIDREPORTTYPE.AppearanceHeader.Font")));
            this.gridColumn_FKIDREPORTTYPE.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_FKIDREPORTTYPE, "gridColumn_FKIDREPORTTYPE");
            this.gridColumn_FKIDREPORTTYPE.Name = "gridColumn_FKIDREPORTTYPE";
            this.gridColumn_FKIDREPORTTYPE.OptionsColumn.AllowEdit = false;
            this.gridColumn_FKIDREPORTTYPE.OptionsColumn.AllowFocus = false;
            this.gridColumn_FKIDREPORTTYPE.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_FKIDREPORTTYPE.OptionsColumn.AllowMove = false;
            this.gridColumn_FKIDREPORTTYPE.OptionsColumn.ReadOnly = true;
            this.gridColumn_FKIDREPORTTYPE.OptionsColumn.ShowCaption = false;
            this.gridColumn_FKIDREPORTTYPE.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_DESCREPORTTYPE
            // 
            this.gridColumn_DESCREPORTTYPE.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DESCREPORTTYPE.AppearanceCell.Font")));
            this.gridColumn_DESCREPORTTYPE.AppearanceCell.Options.UseFont = true;
            this.gridColumn_DESCREPORTTYPE.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DESCREPORTTYPE.AppearanceHeader.Font")));
            this.gridColumn_DESCREPORTTYPE.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_DESCREPORTTYPE, "gridColumn_DESCREPORTTYPE");
            this.gridColumn_DESCREPORTTYPE.Name = "gridColumn_DESCREPORTTYPE";
            this.gridColumn_DESCREPORTTYPE.OptionsColumn.AllowEdit = false;
            this.gridColumn_DESCREPORTTYPE.OptionsColumn.AllowFocus = false;
            this.gridColumn_DESCREPORTTYPE.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_DESCREPORTTYPE.OptionsColumn.AllowMove = false;
            this.gridColumn_DESCREPORTTYPE.OptionsColumn.ReadOnly = true;
            this.gridColumn_DESCREPORTTYPE.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_IDLANGUAGEMODEL
            // 
            this.gridColumn_IDLANGUAGEMODEL.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_IDLANGUAGEMODEL.AppearanceCell.Font")));
            this.gridColumn_IDLANGUAGEMODEL.AppearanceCell.Options.UseFont = true;
            this.gridColumn_IDLANGUAGEMODEL.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_IDLANGUAGEMODEL.AppearanceHeader.Font")));
            this.gridColumn_IDLANGUAGEMODEL.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_IDLANGUAGEMODEL, "gridColumn_IDLANGUAGEMODEL");
            this.gridColumn_IDLANGUAGEMODEL.ColumnEdit = this.repositoryItemImageComboBox2;
            this.gridColumn_IDLANGUAGEMODEL.Name = "gridColumn_IDLANGUAGEMODEL";
            this.gridColumn_IDLANGUAGEMODEL.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_IDLANGUAGEMODEL.OptionsColumn.AllowMove = false;
            this.gridColumn_IDLANGUAGEMODEL.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemImageComboBox2
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox2, "repositoryItemImageComboBox2");
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox2.Buttons"))))});
            this.repositoryItemImageComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items"), resources.GetString("repositoryItemImageComboBox2.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items3"), resources.GetString("repositoryItemImageComboBox2.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items6"), resources.GetString("repositoryItemImageComboBox2.Items7"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items9"), resources.GetString("repositoryItemImageComboBox2.Items10"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items12"), resources.GetString("repositoryItemImageComboBox2.Items13"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items15"), resources.GetString("repositoryItemImageComboBox2.Items16"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items18"), resources.GetString("repositoryItemImageComboBox2.Items19"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items20")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items21"), resources.GetString("repositoryItemImageComboBox2.Items22"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items23")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items24"), resources.GetString("repositoryItemImageComboBox2.Items25"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items26")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items27"), resources.GetString("repositoryItemImageComboBox2.Items28"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items29")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items30"), resources.GetString("repositoryItemImageComboBox2.Items31"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items32")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items33"), resources.GetString("repositoryItemImageComboBox2.Items34"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items35")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items36"), resources.GetString("repositoryItemImageComboBox2.Items37"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items38")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items39"), resources.GetString("repositoryItemImageComboBox2.Items40"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items41")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items42"), resources.GetString("repositoryItemImageComboBox2.Items43"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items44")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items45"), resources.GetString("repositoryItemImageComboBox2.Items46"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items47")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items48"), resources.GetString("repositoryItemImageComboBox2.Items49"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items50")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox2.Items51"), resources.GetString("repositoryItemImageComboBox2.Items52"), ((int)(resources.GetObject("repositoryItemImageComboBox2.Items53"))))});
            this.repositoryItemImageComboBox2.LargeImages = this.imageCollectionLanguage;
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            this.repositoryItemImageComboBox2.SmallImages = this.imageCollectionLanguage;
            // 
            // imageCollectionLanguage
            // 
            resources.ApplyResources(this.imageCollectionLanguage, "imageCollectionLanguage");
            this.imageCollectionLanguage.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionLanguage.ImageStream")));
            this.imageCollectionLanguage.Images.SetKeyName(0, "it.png");
            this.imageCollectionLanguage.Images.SetKeyName(1, "gb.png");
            this.imageCollectionLanguage.Images.SetKeyName(2, "br.png");
            this.imageCollectionLanguage.Images.SetKeyName(3, "de.png");
            this.imageCollectionLanguage.Images.SetKeyName(4, "fr.png");
            this.imageCollectionLanguage.Images.SetKeyName(5, "es.png");
            this.imageCollectionLanguage.Images.SetKeyName(6, "gr.png");
            this.imageCollectionLanguage.Images.SetKeyName(7, "pt.png");
            this.imageCollectionLanguage.Images.SetKeyName(8, "ru.png");
            this.imageCollectionLanguage.Images.SetKeyName(9, "pl.png");
            this.imageCollectionLanguage.Images.SetKeyName(10, "hr.png");
            this.imageCollectionLanguage.Images.SetKeyName(11, "si.png");
            this.imageCollectionLanguage.Images.SetKeyName(12, "bg.png");
            this.imageCollectionLanguage.Images.SetKeyName(13, "tr.png");
            this.imageCollectionLanguage.Images.SetKeyName(14, "ct.png");
            this.imageCollectionLanguage.Images.SetKeyName(15, "cz.png");
            this.imageCollectionLanguage.Images.SetKeyName(16, "cn.png");
            this.imageCollectionLanguage.Images.SetKeyName(17, "co.png");
            // 
            // gridColumn_FKCODFOR
            // 
            this.gridColumn_FKCODFOR.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_FKCODFOR.AppearanceCell.Font")));
            this.gridColumn_FKCODFOR.AppearanceCell.Options.UseFont = true;
            this.gridColumn_FKCODFOR.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_FKCODFOR.AppearanceHeader.Font")));
            this.gridColumn_FKCODFOR.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_FKCODFOR, "gridColumn_FKCODFOR");
            this.gridColumn_FKCODFOR.Name = "gridColumn_FKCODFOR";
            this.gridColumn_FKCODFOR.OptionsColumn.AllowEdit = false;
            this.gridColumn_FKCODFOR.OptionsColumn.AllowFocus = false;
            this.gridColumn_FKCODFOR.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_FKCODFOR.OptionsColumn.AllowMove = false;
            this.gridColumn_FKCODFOR.OptionsColumn.ReadOnly = true;
            this.gridColumn_FKCODFOR.OptionsColumn.ShowCaption = false;
            this.gridColumn_FKCODFOR.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_DESCFOR
            // 
            this.gridColumn_DESCFOR.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DESCFOR.AppearanceCell.Font")));
            this.gridColumn_DESCFOR.AppearanceCell.Options.UseFont = true;
            this.gridColumn_DESCFOR.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DESCFOR.AppearanceHeader.Font")));
            this.gridColumn_DESCFOR.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_DESCFOR, "gridColumn_DESCFOR");
            this.gridColumn_DESCFOR.Name = "gridColumn_DESCFOR";
            this.gridColumn_DESCFOR.OptionsColumn.AllowEdit = false;
            this.gridColumn_DESCFOR.OptionsColumn.AllowFocus = false;
            this.gridColumn_DESCFOR.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_DESCFOR.OptionsColumn.AllowMove = false;
            this.gridColumn_DESCFOR.OptionsColumn.ReadOnly = true;
            this.gridColumn_DESCFOR.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_CODSERIE
            // 
            this.gridColumn_CODSERIE.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_CODSERIE.AppearanceCell.Font")));
            this.gridColumn_CODSERIE.AppearanceCell.Options.UseFont = true;
            this.gridColumn_CODSERIE.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_CODSERIE.AppearanceHeader.Font")));
            this.gridColumn_CODSERIE.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_CODSERIE, "gridColumn_CODSERIE");
            this.gridColumn_CODSERIE.Name = "gridColumn_CODSERIE";
            this.gridColumn_CODSERIE.OptionsColumn.AllowEdit = false;
            this.gridColumn_CODSERIE.OptionsColumn.AllowFocus = false;
            this.gridColumn_CODSERIE.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_CODSERIE.OptionsColumn.AllowMove = false;
            this.gridColumn_CODSERIE.OptionsColumn.ReadOnly = true;
            this.gridColumn_CODSERIE.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_DATARILASCIO
            // 
            this.gridColumn_DATARILASCIO.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DATARILASCIO.AppearanceCell.Font")));
            this.gridColumn_DATARILASCIO.AppearanceCell.Options.UseFont = true;
            this.gridColumn_DATARILASCIO.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_DATARILASCIO.AppearanceHeader.Font")));
            this.gridColumn_DATARILASCIO.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_DATARILASCIO, "gridColumn_DATARILASCIO");
            this.gridColumn_DATARILASCIO.DisplayFormat.FormatString = "G";
            this.gridColumn_DATARILASCIO.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn_DATARILASCIO.Name = "gridColumn_DATARILASCIO";
            this.gridColumn_DATARILASCIO.OptionsColumn.AllowEdit = false;
            this.gridColumn_DATARILASCIO.OptionsColumn.AllowFocus = false;
            this.gridColumn_DATARILASCIO.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_DATARILASCIO.OptionsColumn.AllowMove = false;
            this.gridColumn_DATARILASCIO.OptionsColumn.ReadOnly = true;
            this.gridColumn_DATARILASCIO.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_FILEPDF
            // 
            this.gridColumn_FILEPDF.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_FILEPDF.AppearanceCell.Font")));
            this.gridColumn_FILEPDF.AppearanceCell.Options.UseFont = true;
            this.gridColumn_FILEPDF.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_FILEPDF.AppearanceHeader.Font")));
            this.gridColumn_FILEPDF.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_FILEPDF, "gridColumn_FILEPDF");
            this.gridColumn_FILEPDF.Name = "gridColumn_FILEPDF";
            this.gridColumn_FILEPDF.OptionsColumn.AllowEdit = false;
            this.gridColumn_FILEPDF.OptionsColumn.AllowFocus = false;
            this.gridColumn_FILEPDF.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_FILEPDF.OptionsColumn.AllowMove = false;
            this.gridColumn_FILEPDF.OptionsColumn.ReadOnly = true;
            this.gridColumn_FILEPDF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_PathFilePDF
            // 
            this.gridColumn_PathFilePDF.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_PathFilePDF.AppearanceCell.Font")));
            this.gridColumn_PathFilePDF.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumn_PathFilePDF.AppearanceCell.ForeColor")));
            this.gridColumn_PathFilePDF.AppearanceCell.Options.UseFont = true;
            this.gridColumn_PathFilePDF.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn_PathFilePDF.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_PathFilePDF.AppearanceHeader.Font")));
            this.gridColumn_PathFilePDF.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_PathFilePDF, "gridColumn_PathFilePDF");
            this.gridColumn_PathFilePDF.Name = "gridColumn_PathFilePDF";
            this.gridColumn_PathFilePDF.OptionsColumn.AllowEdit = false;
            this.gridColumn_PathFilePDF.OptionsColumn.AllowFocus = false;
            this.gridColumn_PathFilePDF.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_PathFilePDF.OptionsColumn.AllowMove = false;
            this.gridColumn_PathFilePDF.OptionsColumn.ReadOnly = true;
            this.gridColumn_PathFilePDF.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumn_Seleziona
            // 
            this.gridColumn_Seleziona.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_Seleziona.AppearanceCell.Font")));
            this.gridColumn_Seleziona.AppearanceCell.Options.UseFont = true;
            this.gridColumn_Seleziona.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn_Seleziona.AppearanceHeader.Font")));
            this.gridColumn_Seleziona.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn_Seleziona, "gridColumn_Seleziona");
            this.gridColumn_Seleziona.ColumnEdit = this.repositoryItemImageComboBox1;
            this.gridColumn_Seleziona.MinWidth = 100;
            this.gridColumn_Seleziona.Name = "gridColumn_Seleziona";
            this.gridColumn_Seleziona.OptionsColumn.AllowEdit = false;
            this.gridColumn_Seleziona.OptionsColumn.AllowFocus = false;
            this.gridColumn_Seleziona.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn_Seleziona.OptionsColumn.AllowMove = false;
            this.gridColumn_Seleziona.OptionsColumn.ReadOnly = true;
            this.gridColumn_Seleziona.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemImageComboBox1
            // 
            resources.ApplyResources(this.repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox1.Buttons"))))});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items"), resources.GetString("repositoryItemImageComboBox1.Items1"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("repositoryItemImageComboBox1.Items3"), resources.GetString("repositoryItemImageComboBox1.Items4"), ((int)(resources.GetObject("repositoryItemImageComboBox1.Items5"))))});
            this.repositoryItemImageComboBox1.LargeImages = this.imageCollection2;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageCollection2;
            // 
            // imageCollection2
            // 
            resources.ApplyResources(this.imageCollection2, "imageCollection2");
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(0, "box_unchecked.ico");
            this.imageCollection2.Images.SetKeyName(1, "box_checked.ico");
            // 
            // imageCollectionColumns
            // 
            resources.ApplyResources(this.imageCollectionColumns, "imageCollectionColumns");
            this.imageCollectionColumns.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionColumns.ImageStream")));
            this.imageCollectionColumns.Images.SetKeyName(0, "Calendario.ico");
            this.imageCollectionColumns.Images.SetKeyName(1, "PDF.ico");
            this.imageCollectionColumns.Images.SetKeyName(2, "import-icon_64.png");
            this.imageCollectionColumns.Images.SetKeyName(3, "Pdf2.ico");
            this.imageCollectionColumns.Images.SetKeyName(4, "suppliers.png");
            this.imageCollectionColumns.Images.SetKeyName(5, "Stampa.ico");
            this.imageCollectionColumns.Images.SetKeyName(6, "CartellaAperta.ico");
            // 
            // SoftwareName
            // 
            resources.ApplyResources(this.SoftwareName, "SoftwareName");
            this.SoftwareName.Id = 83;
            this.SoftwareName.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("SoftwareName.ItemAppearance.Normal.Font")));
            this.SoftwareName.ItemAppearance.Normal.ForeColor = ((System.Drawing.Color)(resources.GetObject("SoftwareName.ItemAppearance.Normal.ForeColor")));
            this.SoftwareName.ItemAppearance.Normal.Options.UseFont = true;
            this.SoftwareName.ItemAppearance.Normal.Options.UseForeColor = true;
            this.SoftwareName.Name = "SoftwareName";
            this.SoftwareName.ShowImageInToolbar = false;
            this.SoftwareName.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ribbonPage_Home
            // 
            this.ribbonPage_Home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup4});
            this.ribbonPage_Home.Name = "ribbonPage_Home";
            resources.ApplyResources(this.ribbonPage_Home, "ribbonPage_Home");
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.Chiudi);
            this.ribbonPageGroup4.ItemLinks.Add(this.Back, true);
            this.ribbonPageGroup4.ItemLinks.Add(this.Modifica, true);
            this.ribbonPageGroup4.ItemLinks.Add(this.Import);
            this.ribbonPageGroup4.ItemLinks.Add(this.Export);
            this.ribbonPageGroup4.ItemLinks.Add(this.Salva, true);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            resources.ApplyResources(this.ribbonPageGroup4, "ribbonPageGroup4");
            // 
            // Chiudi
            // 
            resources.ApplyResources(this.Chiudi, "Chiudi");
            this.Chiudi.Id = 67;
            this.Chiudi.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("Chiudi.ItemAppearance.Normal.Font")));
            this.Chiudi.ItemAppearance.Normal.Options.UseFont = true;
            this.Chiudi.LargeImageIndex = 0;
            this.Chiudi.Name = "Chiudi";
            // 
            // Back
            // 
            resources.ApplyResources(this.Back, "Back");
            this.Back.Id = 90;
            this.Back.LargeImageIndex = 8;
            this.Back.Name = "Back";
            // 
            // Modifica
            // 
            resources.ApplyResources(this.Modifica, "Modifica");
            this.Modifica.Id = 66;
            this.Modifica.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("Modifica.ItemAppearance.Normal.Font")));
            this.Modifica.ItemAppearance.Normal.Options.UseFont = true;
            this.Modifica.LargeImageIndex = 2;
            this.Modifica.Name = "Modifica";
            // 
            // Import
            // 
            resources.ApplyResources(this.Import, "Import");
            this.Import.Id = 88;
            this.Import.LargeImageIndex = 7;
            this.Import.Name = "Import";
            this.Import.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // Export
            // 
            resources.ApplyResources(this.Export, "Export");
            this.Export.Id = 89;
            this.Export.LargeImageIndex = 6;
            this.Export.Name = "Export";
            this.Export.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // Salva
            // 
            resources.ApplyResources(this.Salva, "Salva");
            this.Salva.Id = 6;
            this.Salva.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("Salva.ItemAppearance.Normal.Font")));
            this.Salva.ItemAppearance.Normal.Options.UseFont = true;
            this.Salva.LargeImageIndex = 1;
            this.Salva.Name = "Salva";
            this.Salva.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // ribbonPage_Lingua
            // 
            this.ribbonPage_Lingua.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup10,
            this.ribbonPageGroup11});
            this.ribbonPage_Lingua.Name = "ribbonPage_Lingua";
            resources.ApplyResources(this.ribbonPage_Lingua, "ribbonPage_Lingua");
            this.ribbonPage_Lingua.Visible = false;
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.ItemLinks.Add(this.Chiudi);
            this.ribbonPageGroup10.ItemLinks.Add(this.Back, true);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            resources.ApplyResources(this.ribbonPageGroup10, "ribbonPageGroup10");
            // 
            // ribbonPageGroup11
            // 
            this.ribbonPageGroup11.ItemLinks.Add(this.Salva);
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            resources.ApplyResources(this.ribbonPageGroup11, "ribbonPageGroup11");
            // 
            // ribbonPage_Styles
            // 
            this.ribbonPage_Styles.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup7,
            this.ribbonPageGroup8,
            this.ribbonPageGroup32,
            this.ribbonPageGroup33,
            this.ribbonPageGroup34,
            this.ribbonPageGroup35});
            this.ribbonPage_Styles.Name = "ribbonPage_Styles";
            resources.ApplyResources(this.ribbonPage_Styles, "ribbonPage_Styles");
            this.ribbonPage_Styles.Visible = false;
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.Chiudi);
            this.ribbonPageGroup7.ItemLinks.Add(this.Back, true);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            resources.ApplyResources(this.ribbonPageGroup7, "ribbonPageGroup7");
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.Salva);
            this.ribbonPageGroup8.ItemLinks.Add(this.Preview);
            this.ribbonPageGroup8.ItemLinks.Add(this.lookUpEditFKIdReportStyleModel, true);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            resources.ApplyResources(this.ribbonPageGroup8, "ribbonPageGroup8");
            // 
            // Preview
            // 
            resources.ApplyResources(this.Preview, "Preview");
            this.Preview.Id = 8;
            this.Preview.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("Preview.ItemAppearance.Normal.Font")));
            this.Preview.ItemAppearance.Normal.Options.UseFont = true;
            this.Preview.LargeImageIndex = 3;
            this.Preview.Name = "Preview";
            // 
            // lookUpEditFKIdReportStyleModel
            // 
            resources.ApplyResources(this.lookUpEditFKIdReportStyleModel, "lookUpEditFKIdReportStyleModel");
            this.lookUpEditFKIdReportStyleModel.Edit = null;
            this.lookUpEditFKIdReportStyleModel.Id = 110;
            this.lookUpEditFKIdReportStyleModel.ImageIndex = 12;
            this.lookUpEditFKIdReportStyleModel.Name = "lookUpEditFKIdReportStyleModel";
            // 
            // ribbonPageGroup32
            // 
            this.ribbonPageGroup32.ItemLinks.Add(this.barButtonGroup1);
            this.ribbonPageGroup32.ItemLinks.Add(this.barButtonGroup2);
            this.ribbonPageGroup32.ItemLinks.Add(this.barButtonGroup3);
            this.ribbonPageGroup32.Name = "ribbonPageGroup32";
            resources.ApplyResources(this.ribbonPageGroup32, "ribbonPageGroup32");
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Id = 9;
            this.barButtonGroup1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonGroup1.ItemAppearance.Normal.Font")));
            this.barButtonGroup1.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonGroup1.ItemLinks.Add(this.changeFontNameItem1);
            this.barButtonGroup1.ItemLinks.Add(this.changeFontSizeItem1);
            this.barButtonGroup1.ItemLinks.Add(this.fontSizeIncreaseItem1);
            this.barButtonGroup1.ItemLinks.Add(this.fontSizeDecreaseItem1);
            this.barButtonGroup1.Name = "barButtonGroup1";
            this.barButtonGroup1.Tag = "{97BBE334-159B-44d9-A168-0411957565E8}";
            // 
            // changeFontNameItem1
            // 
            this.changeFontNameItem1.Edit = null;
            this.changeFontNameItem1.Enabled = false;
            this.changeFontNameItem1.Id = 20;
            this.changeFontNameItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("changeFontNameItem1.ItemAppearance.Normal.Font")));
            this.changeFontNameItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.changeFontNameItem1.Name = "changeFontNameItem1";
            // 
            // changeFontSizeItem1
            // 
            this.changeFontSizeItem1.Edit = null;
            this.changeFontSizeItem1.Enabled = false;
            this.changeFontSizeItem1.Id = 21;
            this.changeFontSizeItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("changeFontSizeItem1.ItemAppearance.Normal.Font")));
            this.changeFontSizeItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.changeFontSizeItem1.Name = "changeFontSizeItem1";
            // 
            // fontSizeIncreaseItem1
            // 
            resources.ApplyResources(this.fontSizeIncreaseItem1, "fontSizeIncreaseItem1");
            this.fontSizeIncreaseItem1.Enabled = false;
            this.fontSizeIncreaseItem1.Id = 22;
            this.fontSizeIncreaseItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("fontSizeIncreaseItem1.ItemAppearance.Normal.Font")));
            this.fontSizeIncreaseItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.fontSizeIncreaseItem1.Name = "fontSizeIncreaseItem1";
            // 
            // fontSizeDecreaseItem1
            // 
            resources.ApplyResources(this.fontSizeDecreaseItem1, "fontSizeDecreaseItem1");
            this.fontSizeDecreaseItem1.Enabled = false;
            this.fontSizeDecreaseItem1.Id = 23;
            this.fontSizeDecreaseItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("fontSizeDecreaseItem1.ItemAppearance.Normal.Font")));
            this.fontSizeDecreaseItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.fontSizeDecreaseItem1.Name = "fontSizeDecreaseItem1";
            // 
            // barButtonGroup2
            // 
            this.barButtonGroup2.Id = 10;
            this.barButtonGroup2.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonGroup2.ItemAppearance.Normal.Font")));
            this.barButtonGroup2.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonGroup2.ItemLinks.Add(this.toggleFontBoldItem1);
            this.barButtonGroup2.ItemLinks.Add(this.toggleFontItalicItem1);
            this.barButtonGroup2.ItemLinks.Add(this.toggleFontUnderlineItem1);
            this.barButtonGroup2.ItemLinks.Add(this.toggleFontDoubleUnderlineItem1);
            this.barButtonGroup2.ItemLinks.Add(this.toggleFontStrikeoutItem1);
            this.barButtonGroup2.ItemLinks.Add(this.toggleFontDoubleStrikeoutItem1);
            this.barButtonGroup2.ItemLinks.Add(this.toggleFontSuperscriptItem1);
            this.barButtonGroup2.ItemLinks.Add(this.toggleFontSubscriptItem1);
            this.barButtonGroup2.Name = "barButtonGroup2";
            this.barButtonGroup2.Tag = "{433DA7F0-03E2-4650-9DB5-66DD92D16E39}";
            // 
            // toggleFontBoldItem1
            // 
            resources.ApplyResources(this.toggleFontBoldItem1, "toggleFontBoldItem1");
            this.toggleFontBoldItem1.Enabled = false;
            this.toggleFontBoldItem1.Id = 24;
            this.toggleFontBoldItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleFontBoldItem1.ItemAppearance.Normal.Font")));
            this.toggleFontBoldItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleFontBoldItem1.Name = "toggleFontBoldItem1";
            // 
            // toggleFontItalicItem1
            // 
            resources.ApplyResources(this.toggleFontItalicItem1, "toggleFontItalicItem1");
            this.toggleFontItalicItem1.Enabled = false;
            this.toggleFontItalicItem1.Id = 25;
            this.toggleFontItalicItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleFontItalicItem1.ItemAppearance.Normal.Font")));
            this.toggleFontItalicItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleFontItalicItem1.Name = "toggleFontItalicItem1";
            // 
            // toggleFontUnderlineItem1
            // 
            resources.ApplyResources(this.toggleFontUnderlineItem1, "toggleFontUnderlineItem1");
            this.toggleFontUnderlineItem1.Enabled = false;
            this.toggleFontUnderlineItem1.Id = 26;
            this.toggleFontUnderlineItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleFontUnderlineItem1.ItemAppearance.Normal.Font")));
            this.toggleFontUnderlineItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleFontUnderlineItem1.Name = "toggleFontUnderlineItem1";
            // 
            // toggleFontDoubleUnderlineItem1
            // 
            resources.ApplyResources(this.toggleFontDoubleUnderlineItem1, "toggleFontDoubleUnderlineItem1");
            this.toggleFontDoubleUnderlineItem1.Enabled = false;
            this.toggleFontDoubleUnderlineItem1.Id = 27;
            this.toggleFontDoubleUnderlineItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleFontDoubleUnderlineItem1.ItemAppearance.Normal.Font")));
            this.toggleFontDoubleUnderlineItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleFontDoubleUnderlineItem1.Name = "toggleFontDoubleUnderlineItem1";
            // 
            // toggleFontStrikeoutItem1
            // 
            resources.ApplyResources(this.toggleFontStrikeoutItem1, "toggleFontStrikeoutItem1");
            this.toggleFontStrikeoutItem1.Enabled = false;
            this.toggleFontStrikeoutItem1.Id = 28;
            this.toggleFontStrikeoutItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleFontStrikeoutItem1.ItemAppearance.Normal.Font")));
            this.toggleFontStrikeoutItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleFontStrikeoutItem1.Name = "toggleFontStrikeoutItem1";
            // 
            // toggleFontDoubleStrikeoutItem1
            // 
            resources.ApplyResources(this.toggleFontDoubleStrikeoutItem1, "toggleFontDoubleStrikeoutItem1");
            this.toggleFontDoubleStrikeoutItem1.Enabled = false;
            this.toggleFontDoubleStrikeoutItem1.Id = 29;
            this.toggleFontDoubleStrikeoutItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleFontDoubleStrikeoutItem1.ItemAppearance.Normal.Font")));
            this.toggleFontDoubleStrikeoutItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleFontDoubleStrikeoutItem1.Name = "toggleFontDoubleStrikeoutItem1";
            // 
            // toggleFontSuperscriptItem1
            // 
            resources.ApplyResources(this.toggleFontSuperscriptItem1, "toggleFontSuperscriptItem1");
            this.toggleFontSuperscriptItem1.Enabled = false;
            this.toggleFontSuperscriptItem1.Id = 30;
            this.toggleFontSuperscriptItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleFontSuperscriptItem1.ItemAppearance.Normal.Font")));
            this.toggleFontSuperscriptItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleFontSuperscriptItem1.Name = "toggleFontSuperscriptItem1";
            // 
            // toggleFontSubscriptItem1
            // 
            resources.ApplyResources(this.toggleFontSubscriptItem1, "toggleFontSubscriptItem1");
            this.toggleFontSubscriptItem1.Enabled = false;
            this.toggleFontSubscriptItem1.Id = 31;
            this.toggleFontSubscriptItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleFontSubscriptItem1.ItemAppearance.Normal.Font")));
            this.toggleFontSubscriptItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleFontSubscriptItem1.Name = "toggleFontSubscriptItem1";
            // 
            // barButtonGroup3
            // 
            this.barButtonGroup3.Id = 11;
            this.barButtonGroup3.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonGroup3.ItemAppearance.Normal.Font")));
            this.barButtonGroup3.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonGroup3.ItemLinks.Add(this.changeFontColorItem1);
            this.barButtonGroup3.ItemLinks.Add(this.changeFontBackColorItem1);
            this.barButtonGroup3.Name = "barButtonGroup3";
            this.barButtonGroup3.Tag = "{DF8C5334-EDE3-47c9-A42C-FE9A9247E180}";
            // 
            // changeFontColorItem1
            // 
            resources.ApplyResources(this.changeFontColorItem1, "changeFontColorItem1");
            this.changeFontColorItem1.Enabled = false;
            this.changeFontColorItem1.Id = 32;
            this.changeFontColorItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("changeFontColorItem1.ItemAppearance.Normal.Font")));
            this.changeFontColorItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.changeFontColorItem1.Name = "changeFontColorItem1";
            // 
            // changeFontBackColorItem1
            // 
            resources.ApplyResources(this.changeFontBackColorItem1, "changeFontBackColorItem1");
            this.changeFontBackColorItem1.Enabled = false;
            this.changeFontBackColorItem1.Id = 33;
            this.changeFontBackColorItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("changeFontBackColorItem1.ItemAppearance.Normal.Font")));
            this.changeFontBackColorItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.changeFontBackColorItem1.Name = "changeFontBackColorItem1";
            // 
            // ribbonPageGroup33
            // 
            this.ribbonPageGroup33.ItemLinks.Add(this.barButtonGroup4);
            this.ribbonPageGroup33.ItemLinks.Add(this.barButtonGroup6);
            this.ribbonPageGroup33.ItemLinks.Add(this.barButtonGroup7);
            this.ribbonPageGroup33.Name = "ribbonPageGroup33";
            resources.ApplyResources(this.ribbonPageGroup33, "ribbonPageGroup33");
            // 
            // barButtonGroup4
            // 
            this.barButtonGroup4.Id = 12;
            this.barButtonGroup4.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonGroup4.ItemAppearance.Normal.Font")));
            this.barButtonGroup4.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonGroup4.ItemLinks.Add(this.toggleBulletedListItem1);
            this.barButtonGroup4.ItemLinks.Add(this.toggleNumberingListItem1);
            this.barButtonGroup4.ItemLinks.Add(this.toggleMultiLevelListItem1);
            this.barButtonGroup4.Name = "barButtonGroup4";
            this.barButtonGroup4.Tag = "{0B3A7A43-3079-4ce0-83A8-3789F5F6DC9F}";
            // 
            // toggleBulletedListItem1
            // 
            resources.ApplyResources(this.toggleBulletedListItem1, "toggleBulletedListItem1");
            this.toggleBulletedListItem1.Enabled = false;
            this.toggleBulletedListItem1.Id = 39;
            this.toggleBulletedListItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleBulletedListItem1.ItemAppearance.Normal.Font")));
            this.toggleBulletedListItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleBulletedListItem1.Name = "toggleBulletedListItem1";
            // 
            // toggleNumberingListItem1
            // 
            resources.ApplyResources(this.toggleNumberingListItem1, "toggleNumberingListItem1");
            this.toggleNumberingListItem1.Enabled = false;
            this.toggleNumberingListItem1.Id = 40;
            this.toggleNumberingListItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleNumberingListItem1.ItemAppearance.Normal.Font")));
            this.toggleNumberingListItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleNumberingListItem1.Name = "toggleNumberingListItem1";
            // 
            // toggleMultiLevelListItem1
            // 
            resources.ApplyResources(this.toggleMultiLevelListItem1, "toggleMultiLevelListItem1");
            this.toggleMultiLevelListItem1.Enabled = false;
            this.toggleMultiLevelListItem1.Id = 41;
            this.toggleMultiLevelListItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleMultiLevelListItem1.ItemAppearance.Normal.Font")));
            this.toggleMultiLevelListItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleMultiLevelListItem1.Name = "toggleMultiLevelListItem1";
            // 
            // barButtonGroup6
            // 
            this.barButtonGroup6.Id = 14;
            this.barButtonGroup6.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonGroup6.ItemAppearance.Normal.Font")));
            this.barButtonGroup6.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonGroup6.ItemLinks.Add(this.toggleParagraphAlignmentLeftItem1);
            this.barButtonGroup6.ItemLinks.Add(this.toggleParagraphAlignmentCenterItem1);
            this.barButtonGroup6.ItemLinks.Add(this.toggleParagraphAlignmentRightItem1);
            this.barButtonGroup6.ItemLinks.Add(this.toggleParagraphAlignmentJustifyItem1);
            this.barButtonGroup6.Name = "barButtonGroup6";
            this.barButtonGroup6.Tag = "{8E89E775-996E-49a0-AADA-DE338E34732E}";
            // 
            // toggleParagraphAlignmentLeftItem1
            // 
            resources.ApplyResources(this.toggleParagraphAlignmentLeftItem1, "toggleParagraphAlignmentLeftItem1");
            this.toggleParagraphAlignmentLeftItem1.Enabled = false;
            this.toggleParagraphAlignmentLeftItem1.Id = 45;
            this.toggleParagraphAlignmentLeftItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleParagraphAlignmentLeftItem1.ItemAppearance.Normal.Font")));
            this.toggleParagraphAlignmentLeftItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleParagraphAlignmentLeftItem1.Name = "toggleParagraphAlignmentLeftItem1";
            // 
            // toggleParagraphAlignmentCenterItem1
            // 
            resources.ApplyResources(this.toggleParagraphAlignmentCenterItem1, "toggleParagraphAlignmentCenterItem1");
            this.toggleParagraphAlignmentCenterItem1.Enabled = false;
            this.toggleParagraphAlignmentCenterItem1.Id = 46;
            this.toggleParagraphAlignmentCenterItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleParagraphAlignmentCenterItem1.ItemAppearance.Normal.Font")));
            this.toggleParagraphAlignmentCenterItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleParagraphAlignmentCenterItem1.Name = "toggleParagraphAlignmentCenterItem1";
            // 
            // toggleParagraphAlignmentRightItem1
            // 
            resources.ApplyResources(this.toggleParagraphAlignmentRightItem1, "toggleParagraphAlignmentRightItem1");
            this.toggleParagraphAlignmentRightItem1.Enabled = false;
            this.toggleParagraphAlignmentRightItem1.Id = 47;
            this.toggleParagraphAlignmentRightItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleParagraphAlignmentRightItem1.ItemAppearance.Normal.Font")));
            this.toggleParagraphAlignmentRightItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleParagraphAlignmentRightItem1.Name = "toggleParagraphAlignmentRightItem1";
            // 
            // toggleParagraphAlignmentJustifyItem1
            // 
            resources.ApplyResources(this.toggleParagraphAlignmentJustifyItem1, "toggleParagraphAlignmentJustifyItem1");
            this.toggleParagraphAlignmentJustifyItem1.Enabled = false;
            this.toggleParagraphAlignmentJustifyItem1.Id = 48;
            this.toggleParagraphAlignmentJustifyItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleParagraphAlignmentJustifyItem1.ItemAppearance.Normal.Font")));
            this.toggleParagraphAlignmentJustifyItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleParagraphAlignmentJustifyItem1.Name = "toggleParagraphAlignmentJustifyItem1";
            // 
            // barButtonGroup7
            // 
            this.barButtonGroup7.Id = 15;
            this.barButtonGroup7.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonGroup7.ItemAppearance.Normal.Font")));
            this.barButtonGroup7.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonGroup7.ItemLinks.Add(this.changeParagraphLineSpacingItem1);
            this.barButtonGroup7.ItemLinks.Add(this.changeParagraphBackColorItem1);
            this.barButtonGroup7.Name = "barButtonGroup7";
            this.barButtonGroup7.Tag = "{9A8DEAD8-3890-4857-A395-EC625FD02217}";
            // 
            // changeParagraphLineSpacingItem1
            // 
            resources.ApplyResources(this.changeParagraphLineSpacingItem1, "changeParagraphLineSpacingItem1");
            this.changeParagraphLineSpacingItem1.Enabled = false;
            this.changeParagraphLineSpacingItem1.Id = 49;
            this.changeParagraphLineSpacingItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("changeParagraphLineSpacingItem1.ItemAppearance.Normal.Font")));
            this.changeParagraphLineSpacingItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.changeParagraphLineSpacingItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.setSingleParagraphSpacingItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.setSesquialteralParagraphSpacingItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.setDoubleParagraphSpacingItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.showLineSpacingFormItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSpacingBeforeParagraphItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeSpacingBeforeParagraphItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.addSpacingAfterParagraphItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeSpacingAfterParagraphItem1)});
            this.changeParagraphLineSpacingItem1.Name = "changeParagraphLineSpacingItem1";
            // 
            // setSingleParagraphSpacingItem1
            // 
            resources.ApplyResources(this.setSingleParagraphSpacingItem1, "setSingleParagraphSpacingItem1");
            this.setSingleParagraphSpacingItem1.Enabled = false;
            this.setSingleParagraphSpacingItem1.Id = 50;
            this.setSingleParagraphSpacingItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("setSingleParagraphSpacingItem1.ItemAppearance.Normal.Font")));
            this.setSingleParagraphSpacingItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.setSingleParagraphSpacingItem1.Name = "setSingleParagraphSpacingItem1";
            // 
            // setSesquialteralParagraphSpacingItem1
            // 
            resources.ApplyResources(this.setSesquialteralParagraphSpacingItem1, "setSesquialteralParagraphSpacingItem1");
            this.setSesquialteralParagraphSpacingItem1.Enabled = false;
            this.setSesquialteralParagraphSpacingItem1.Id = 51;
            this.setSesquialteralParagraphSpacingItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("setSesquialteralParagraphSpacingItem1.ItemAppearance.Normal.Font")));
            this.setSesquialteralParagraphSpacingItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.setSesquialteralParagraphSpacingItem1.Name = "setSesquialteralParagraphSpacingItem1";
            // 
            // setDoubleParagraphSpacingItem1
            // 
            resources.ApplyResources(this.setDoubleParagraphSpacingItem1, "setDoubleParagraphSpacingItem1");
            this.setDoubleParagraphSpacingItem1.Enabled = false;
            this.setDoubleParagraphSpacingItem1.Id = 52;
            this.setDoubleParagraphSpacingItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("setDoubleParagraphSpacingItem1.ItemAppearance.Normal.Font")));
            this.setDoubleParagraphSpacingItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.setDoubleParagraphSpacingItem1.Name = "setDoubleParagraphSpacingItem1";
            // 
            // showLineSpacingFormItem1
            // 
            resources.ApplyResources(this.showLineSpacingFormItem1, "showLineSpacingFormItem1");
            this.showLineSpacingFormItem1.Enabled = false;
            this.showLineSpacingFormItem1.Id = 53;
            this.showLineSpacingFormItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("showLineSpacingFormItem1.ItemAppearance.Normal.Font")));
            this.showLineSpacingFormItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.showLineSpacingFormItem1.Name = "showLineSpacingFormItem1";
            // 
            // addSpacingBeforeParagraphItem1
            // 
            resources.ApplyResources(this.addSpacingBeforeParagraphItem1, "addSpacingBeforeParagraphItem1");
            this.addSpacingBeforeParagraphItem1.Enabled = false;
            this.addSpacingBeforeParagraphItem1.Id = 54;
            this.addSpacingBeforeParagraphItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("addSpacingBeforeParagraphItem1.ItemAppearance.Normal.Font")));
            this.addSpacingBeforeParagraphItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.addSpacingBeforeParagraphItem1.Name = "addSpacingBeforeParagraphItem1";
            // 
            // removeSpacingBeforeParagraphItem1
            // 
            resources.ApplyResources(this.removeSpacingBeforeParagraphItem1, "removeSpacingBeforeParagraphItem1");
            this.removeSpacingBeforeParagraphItem1.Enabled = false;
            this.removeSpacingBeforeParagraphItem1.Id = 55;
            this.removeSpacingBeforeParagraphItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("removeSpacingBeforeParagraphItem1.ItemAppearance.Normal.Font")));
            this.removeSpacingBeforeParagraphItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.removeSpacingBeforeParagraphItem1.Name = "removeSpacingBeforeParagraphItem1";
            // 
            // addSpacingAfterParagraphItem1
            // 
            resources.ApplyResources(this.addSpacingAfterParagraphItem1, "addSpacingAfterParagraphItem1");
            this.addSpacingAfterParagraphItem1.Enabled = false;
            this.addSpacingAfterParagraphItem1.Id = 56;
            this.addSpacingAfterParagraphItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("addSpacingAfterParagraphItem1.ItemAppearance.Normal.Font")));
            this.addSpacingAfterParagraphItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.addSpacingAfterParagraphItem1.Name = "addSpacingAfterParagraphItem1";
            // 
            // removeSpacingAfterParagraphItem1
            // 
            resources.ApplyResources(this.removeSpacingAfterParagraphItem1, "removeSpacingAfterParagraphItem1");
            this.removeSpacingAfterParagraphItem1.Enabled = false;
            this.removeSpacingAfterParagraphItem1.Id = 57;
            this.removeSpacingAfterParagraphItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("removeSpacingAfterParagraphItem1.ItemAppearance.Normal.Font")));
            this.removeSpacingAfterParagraphItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.removeSpacingAfterParagraphItem1.Name = "removeSpacingAfterParagraphItem1";
            // 
            // changeParagraphBackColorItem1
            // 
            resources.ApplyResources(this.changeParagraphBackColorItem1, "changeParagraphBackColorItem1");
            this.changeParagraphBackColorItem1.Enabled = false;
            this.changeParagraphBackColorItem1.Id = 58;
            this.changeParagraphBackColorItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("changeParagraphBackColorItem1.ItemAppearance.Normal.Font")));
            this.changeParagraphBackColorItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.changeParagraphBackColorItem1.Name = "changeParagraphBackColorItem1";
            // 
            // ribbonPageGroup34
            // 
            this.ribbonPageGroup34.ItemLinks.Add(this.findItem1);
            this.ribbonPageGroup34.ItemLinks.Add(this.replaceItem1);
            this.ribbonPageGroup34.Name = "ribbonPageGroup34";
            resources.ApplyResources(this.ribbonPageGroup34, "ribbonPageGroup34");
            // 
            // findItem1
            // 
            resources.ApplyResources(this.findItem1, "findItem1");
            this.findItem1.Enabled = false;
            this.findItem1.Id = 60;
            this.findItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("findItem1.ItemAppearance.Normal.Font")));
            this.findItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.findItem1.Name = "findItem1";
            // 
            // replaceItem1
            // 
            resources.ApplyResources(this.replaceItem1, "replaceItem1");
            this.replaceItem1.Enabled = false;
            this.replaceItem1.Id = 61;
            this.replaceItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("replaceItem1.ItemAppearance.Normal.Font")));
            this.replaceItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.replaceItem1.Name = "replaceItem1";
            // 
            // ribbonPageGroup35
            // 
            this.ribbonPageGroup35.ItemLinks.Add(this.barButtonItem_ShowBorders);
            this.ribbonPageGroup35.Name = "ribbonPageGroup35";
            resources.ApplyResources(this.ribbonPageGroup35, "ribbonPageGroup35");
            // 
            // barButtonItem_ShowBorders
            // 
            this.barButtonItem_ShowBorders.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonItem_ShowBorders, "barButtonItem_ShowBorders");
            this.barButtonItem_ShowBorders.Id = 115;
            this.barButtonItem_ShowBorders.LargeImageIndex = 16;
            this.barButtonItem_ShowBorders.Name = "barButtonItem_ShowBorders";
            // 
            // ribbonPage_TestoIniziale
            // 
            this.ribbonPage_TestoIniziale.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup9,
            this.ribbonPageGroup12,
            this.ribbonPageGroup13,
            this.ribbonPageGroup14,
            this.ribbonPageGroup15});
            this.ribbonPage_TestoIniziale.Name = "ribbonPage_TestoIniziale";
            resources.ApplyResources(this.ribbonPage_TestoIniziale, "ribbonPage_TestoIniziale");
            this.ribbonPage_TestoIniziale.Visible = false;
            // 
            // ribbonPageGroup9
            // 
            this.ribbonPageGroup9.ItemLinks.Add(this.Chiudi);
            this.ribbonPageGroup9.ItemLinks.Add(this.Back, true);
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            resources.ApplyResources(this.ribbonPageGroup9, "ribbonPageGroup9");
            // 
            // ribbonPageGroup12
            // 
            this.ribbonPageGroup12.ItemLinks.Add(this.Salva);
            this.ribbonPageGroup12.ItemLinks.Add(this.Preview);
            this.ribbonPageGroup12.Name = "ribbonPageGroup12";
            resources.ApplyResources(this.ribbonPageGroup12, "ribbonPageGroup12");
            // 
            // ribbonPageGroup13
            // 
            this.ribbonPageGroup13.ItemLinks.Add(this.barButtonGroup1);
            this.ribbonPageGroup13.ItemLinks.Add(this.barButtonGroup2);
            this.ribbonPageGroup13.ItemLinks.Add(this.barButtonGroup3);
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            resources.ApplyResources(this.ribbonPageGroup13, "ribbonPageGroup13");
            // 
            // ribbonPageGroup14
            // 
            this.ribbonPageGroup14.ItemLinks.Add(this.barButtonGroup4);
            this.ribbonPageGroup14.ItemLinks.Add(this.barButtonGroup6);
            this.ribbonPageGroup14.ItemLinks.Add(this.barButtonGroup7);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            resources.ApplyResources(this.ribbonPageGroup14, "ribbonPageGroup14");
            // 
            // ribbonPageGroup15
            // 
            this.ribbonPageGroup15.ItemLinks.Add(this.findItem1);
            this.ribbonPageGroup15.ItemLinks.Add(this.replaceItem1);
            this.ribbonPageGroup15.Name = "ribbonPageGroup15";
            resources.ApplyResources(this.ribbonPageGroup15, "ribbonPageGroup15");
            // 
            // ribbonPage_Company
            // 
            this.ribbonPage_Company.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup6,
            this.ribbonPageGroup3,
            this.ribbonPageGroupImage,
            this.ribbonPageGroup5,
            this.ribbonPageGroup16,
            this.ribbonPageGroup17});
            this.ribbonPage_Company.Name = "ribbonPage_Company";
            resources.ApplyResources(this.ribbonPage_Company, "ribbonPage_Company");
            this.ribbonPage_Company.Visible = false;
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.Chiudi);
            this.ribbonPageGroup6.ItemLinks.Add(this.Back, true);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            resources.ApplyResources(this.ribbonPageGroup6, "ribbonPageGroup6");
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.Salva);
            this.ribbonPageGroup3.ItemLinks.Add(this.Preview);
            this.ribbonPageGroup3.ItemLinks.Add(this.imageCbxEdit_CompanyLayoutPage);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            resources.ApplyResources(this.ribbonPageGroup3, "ribbonPageGroup3");
            // 
            // imageCbxEdit_CompanyLayoutPage
            // 
            resources.ApplyResources(this.imageCbxEdit_CompanyLayoutPage, "imageCbxEdit_CompanyLayoutPage");
            this.imageCbxEdit_CompanyLayoutPage.Edit = this.repositoryItemImageComboBox2;
            this.imageCbxEdit_CompanyLayoutPage.Id = 118;
            this.imageCbxEdit_CompanyLayoutPage.Name = "imageCbxEdit_CompanyLayoutPage";
            // 
            // ribbonPageGroupImage
            // 
            this.ribbonPageGroupImage.ItemLinks.Add(this.Company_SelectImage);
            this.ribbonPageGroupImage.Name = "ribbonPageGroupImage";
            resources.ApplyResources(this.ribbonPageGroupImage, "ribbonPageGroupImage");
            // 
            // Company_SelectImage
            // 
            resources.ApplyResources(this.Company_SelectImage, "Company_SelectImage");
            this.Company_SelectImage.Id = 65;
            this.Company_SelectImage.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("Company_SelectImage.ItemAppearance.Normal.Font")));
            this.Company_SelectImage.ItemAppearance.Normal.Options.UseFont = true;
            this.Company_SelectImage.LargeImageIndex = 5;
            this.Company_SelectImage.Name = "Company_SelectImage";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonGroup1);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonGroup2);
            this.ribbonPageGroup5.ItemLinks.Add(this.barButtonGroup3);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            resources.ApplyResources(this.ribbonPageGroup5, "ribbonPageGroup5");
            // 
            // ribbonPageGroup16
            // 
            this.ribbonPageGroup16.ItemLinks.Add(this.barButtonGroup4);
            this.ribbonPageGroup16.ItemLinks.Add(this.barButtonGroup6);
            this.ribbonPageGroup16.ItemLinks.Add(this.barButtonGroup7);
            this.ribbonPageGroup16.Name = "ribbonPageGroup16";
            resources.ApplyResources(this.ribbonPageGroup16, "ribbonPageGroup16");
            // 
            // ribbonPageGroup17
            // 
            this.ribbonPageGroup17.ItemLinks.Add(this.findItem1);
            this.ribbonPageGroup17.ItemLinks.Add(this.replaceItem1);
            this.ribbonPageGroup17.Name = "ribbonPageGroup17";
            resources.ApplyResources(this.ribbonPageGroup17, "ribbonPageGroup17");
            // 
            // ribbonPage_Serie
            // 
            this.ribbonPage_Serie.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup20,
            this.ribbonPageGroup21,
            this.ribbonPageGroup22,
            this.ribbonPageGroup23,
            this.ribbonPageGroup24,
            this.ribbonPageGroup25});
            this.ribbonPage_Serie.Name = "ribbonPage_Serie";
            resources.ApplyResources(this.ribbonPage_Serie, "ribbonPage_Serie");
            this.ribbonPage_Serie.Visible = false;
            // 
            // ribbonPageGroup20
            // 
            this.ribbonPageGroup20.ItemLinks.Add(this.Chiudi);
            this.ribbonPageGroup20.ItemLinks.Add(this.Back, true);
            this.ribbonPageGroup20.Name = "ribbonPageGroup20";
            resources.ApplyResources(this.ribbonPageGroup20, "ribbonPageGroup20");
            // 
            // ribbonPageGroup21
            // 
            this.ribbonPageGroup21.ItemLinks.Add(this.Salva);
            this.ribbonPageGroup21.ItemLinks.Add(this.Preview);
            this.ribbonPageGroup21.ItemLinks.Add(this.imageCbxEdit_STLayoutPage);
            this.ribbonPageGroup21.Name = "ribbonPageGroup21";
            resources.ApplyResources(this.ribbonPageGroup21, "ribbonPageGroup21");
            // 
            // imageCbxEdit_STLayoutPage
            // 
            resources.ApplyResources(this.imageCbxEdit_STLayoutPage, "imageCbxEdit_STLayoutPage");
            this.imageCbxEdit_STLayoutPage.Edit = null;
            this.imageCbxEdit_STLayoutPage.Id = 119;
            this.imageCbxEdit_STLayoutPage.Name = "imageCbxEdit_STLayoutPage";
            // 
            // ribbonPageGroup22
            // 
            this.ribbonPageGroup22.ItemLinks.Add(this.barSubItem1);
            this.ribbonPageGroup22.Name = "ribbonPageGroup22";
            resources.ApplyResources(this.ribbonPageGroup22, "ribbonPageGroup22");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 99;
            this.barSubItem1.LargeImageIndex = 5;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_FiguraSerie1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_FiguraSerie2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_FiguraSerie3)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem_FiguraSerie1
            // 
            resources.ApplyResources(this.barButtonItem_FiguraSerie1, "barButtonItem_FiguraSerie1");
            this.barButtonItem_FiguraSerie1.Id = 100;
            this.barButtonItem_FiguraSerie1.ImageIndex = 5;
            this.barButtonItem_FiguraSerie1.Name = "barButtonItem_FiguraSerie1";
            // 
            // barButtonItem_FiguraSerie2
            // 
            resources.ApplyResources(this.barButtonItem_FiguraSerie2, "barButtonItem_FiguraSerie2");
            this.barButtonItem_FiguraSerie2.Id = 101;
            this.barButtonItem_FiguraSerie2.ImageIndex = 5;
            this.barButtonItem_FiguraSerie2.Name = "barButtonItem_FiguraSerie2";
            // 
            // barButtonItem_FiguraSerie3
            // 
            resources.ApplyResources(this.barButtonItem_FiguraSerie3, "barButtonItem_FiguraSerie3");
            this.barButtonItem_FiguraSerie3.Id = 102;
            this.barButtonItem_FiguraSerie3.ImageIndex = 5;
            this.barButtonItem_FiguraSerie3.Name = "barButtonItem_FiguraSerie3";
            // 
            // ribbonPageGroup23
            // 
            this.ribbonPageGroup23.ItemLinks.Add(this.barButtonGroup1);
            this.ribbonPageGroup23.ItemLinks.Add(this.barButtonGroup2);
            this.ribbonPageGroup23.ItemLinks.Add(this.barButtonGroup3);
            this.ribbonPageGroup23.Name = "ribbonPageGroup23";
            resources.ApplyResources(this.ribbonPageGroup23, "ribbonPageGroup23");
            // 
            // ribbonPageGroup24
            // 
            this.ribbonPageGroup24.ItemLinks.Add(this.barButtonGroup4);
            this.ribbonPageGroup24.ItemLinks.Add(this.barButtonGroup6);
            this.ribbonPageGroup24.ItemLinks.Add(this.barButtonGroup7);
            this.ribbonPageGroup24.Name = "ribbonPageGroup24";
            resources.ApplyResources(this.ribbonPageGroup24, "ribbonPageGroup24");
            // 
            // ribbonPageGroup25
            // 
            this.ribbonPageGroup25.ItemLinks.Add(this.findItem1);
            this.ribbonPageGroup25.ItemLinks.Add(this.replaceItem1);
            this.ribbonPageGroup25.Name = "ribbonPageGroup25";
            resources.ApplyResources(this.ribbonPageGroup25, "ribbonPageGroup25");
            // 
            // ribbonPage_Items
            // 
            this.ribbonPage_Items.Name = "ribbonPage_Items";
            resources.ApplyResources(this.ribbonPage_Items, "ribbonPage_Items");
            this.ribbonPage_Items.Visible = false;
            // 
            // ribbonPage_Riepilogo
            // 
            this.ribbonPage_Riepilogo.Name = "ribbonPage_Riepilogo";
            resources.ApplyResources(this.ribbonPage_Riepilogo, "ribbonPage_Riepilogo");
            this.ribbonPage_Riepilogo.Visible = false;
            // 
            // ribbonPage_TestoFinale
            // 
            this.ribbonPage_TestoFinale.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup18,
            this.ribbonPageGroup19,
            this.ribbonPageGroup26,
            this.ribbonPageGroup27,
            this.ribbonPageGroup28});
            this.ribbonPage_TestoFinale.Name = "ribbonPage_TestoFinale";
            resources.ApplyResources(this.ribbonPage_TestoFinale, "ribbonPage_TestoFinale");
            this.ribbonPage_TestoFinale.Visible = false;
            // 
            // ribbonPageGroup18
            // 
            this.ribbonPageGroup18.ItemLinks.Add(this.Chiudi);
            this.ribbonPageGroup18.ItemLinks.Add(this.Back, true);
            this.ribbonPageGroup18.Name = "ribbonPageGroup18";
            resources.ApplyResources(this.ribbonPageGroup18, "ribbonPageGroup18");
            // 
            // ribbonPageGroup19
            // 
            this.ribbonPageGroup19.ItemLinks.Add(this.Salva);
            this.ribbonPageGroup19.ItemLinks.Add(this.Preview);
            this.ribbonPageGroup19.Name = "ribbonPageGroup19";
            resources.ApplyResources(this.ribbonPageGroup19, "ribbonPageGroup19");
            // 
            // ribbonPageGroup26
            // 
            this.ribbonPageGroup26.ItemLinks.Add(this.barButtonGroup1);
            this.ribbonPageGroup26.ItemLinks.Add(this.barButtonGroup2);
            this.ribbonPageGroup26.ItemLinks.Add(this.barButtonGroup3);
            this.ribbonPageGroup26.Name = "ribbonPageGroup26";
            resources.ApplyResources(this.ribbonPageGroup26, "ribbonPageGroup26");
            // 
            // ribbonPageGroup27
            // 
            this.ribbonPageGroup27.ItemLinks.Add(this.barButtonGroup4);
            this.ribbonPageGroup27.ItemLinks.Add(this.barButtonGroup6);
            this.ribbonPageGroup27.ItemLinks.Add(this.barButtonGroup7);
            this.ribbonPageGroup27.Name = "ribbonPageGroup27";
            resources.ApplyResources(this.ribbonPageGroup27, "ribbonPageGroup27");
            // 
            // ribbonPageGroup28
            // 
            this.ribbonPageGroup28.ItemLinks.Add(this.findItem1);
            this.ribbonPageGroup28.ItemLinks.Add(this.replaceItem1);
            this.ribbonPageGroup28.Name = "ribbonPageGroup28";
            resources.ApplyResources(this.ribbonPageGroup28, "ribbonPageGroup28");
            // 
            // ribbonPage_CondizioniGenerali
            // 
            this.ribbonPage_CondizioniGenerali.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup29,
            this.ribbonPageGroup30,
            this.ribbonPageGroup31,
            this.ribbonPageGroup36,
            this.ribbonPageGroup37});
            this.ribbonPage_CondizioniGenerali.Name = "ribbonPage_CondizioniGenerali";
            resources.ApplyResources(this.ribbonPage_CondizioniGenerali, "ribbonPage_CondizioniGenerali");
            this.ribbonPage_CondizioniGenerali.Visible = false;
            // 
            // ribbonPageGroup29
            // 
            this.ribbonPageGroup29.ItemLinks.Add(this.Chiudi);
            this.ribbonPageGroup29.ItemLinks.Add(this.Back, true);
            this.ribbonPageGroup29.Name = "ribbonPageGroup29";
            resources.ApplyResources(this.ribbonPageGroup29, "ribbonPageGroup29");
            // 
            // ribbonPageGroup30
            // 
            this.ribbonPageGroup30.ItemLinks.Add(this.Salva);
            this.ribbonPageGroup30.ItemLinks.Add(this.Preview);
            this.ribbonPageGroup30.Name = "ribbonPageGroup30";
            resources.ApplyResources(this.ribbonPageGroup30, "ribbonPageGroup30");
            // 
            // ribbonPageGroup31
            // 
            this.ribbonPageGroup31.ItemLinks.Add(this.barButtonGroup1);
            this.ribbonPageGroup31.ItemLinks.Add(this.barButtonGroup2);
            this.ribbonPageGroup31.ItemLinks.Add(this.barButtonGroup3);
            this.ribbonPageGroup31.Name = "ribbonPageGroup31";
            resources.ApplyResources(this.ribbonPageGroup31, "ribbonPageGroup31");
            // 
            // ribbonPageGroup36
            // 
            this.ribbonPageGroup36.ItemLinks.Add(this.barButtonGroup4);
            this.ribbonPageGroup36.ItemLinks.Add(this.barButtonGroup6);
            this.ribbonPageGroup36.ItemLinks.Add(this.barButtonGroup7);
            this.ribbonPageGroup36.Name = "ribbonPageGroup36";
            resources.ApplyResources(this.ribbonPageGroup36, "ribbonPageGroup36");
            // 
            // ribbonPageGroup37
            // 
            this.ribbonPageGroup37.ItemLinks.Add(this.findItem1);
            this.ribbonPageGroup37.ItemLinks.Add(this.replaceItem1);
            this.ribbonPageGroup37.Name = "ribbonPageGroup37";
            resources.ApplyResources(this.ribbonPageGroup37, "ribbonPageGroup37");
            // 
            // barButtonItem_Info
            // 
            resources.ApplyResources(this.barButtonItem_Info, "barButtonItem_Info");
            this.barButtonItem_Info.Id = 1;
            this.barButtonItem_Info.ImageIndex = 2;
            this.barButtonItem_Info.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonItem_Info.ItemAppearance.Normal.Font")));
            this.barButtonItem_Info.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem_Info.Name = "barButtonItem_Info";
            // 
            // SoftwareCaller
            // 
            resources.ApplyResources(this.SoftwareCaller, "SoftwareCaller");
            this.SoftwareCaller.Id = 3;
            this.SoftwareCaller.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("SoftwareCaller.ItemAppearance.Normal.Font")));
            this.SoftwareCaller.ItemAppearance.Normal.Options.UseFont = true;
            this.SoftwareCaller.Name = "SoftwareCaller";
            this.SoftwareCaller.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem_Help
            // 
            resources.ApplyResources(this.barButtonItem_Help, "barButtonItem_Help");
            this.barButtonItem_Help.Id = 4;
            this.barButtonItem_Help.ImageIndex = 4;
            this.barButtonItem_Help.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonItem_Help.ItemAppearance.Normal.Font")));
            this.barButtonItem_Help.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonItem_Help.Name = "barButtonItem_Help";
            // 
            // pasteItem1
            // 
            resources.ApplyResources(this.pasteItem1, "pasteItem1");
            this.pasteItem1.Enabled = false;
            this.pasteItem1.Id = 16;
            this.pasteItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("pasteItem1.ItemAppearance.Normal.Font")));
            this.pasteItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.pasteItem1.Name = "pasteItem1";
            // 
            // cutItem1
            // 
            resources.ApplyResources(this.cutItem1, "cutItem1");
            this.cutItem1.Enabled = false;
            this.cutItem1.Id = 17;
            this.cutItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("cutItem1.ItemAppearance.Normal.Font")));
            this.cutItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.cutItem1.Name = "cutItem1";
            // 
            // copyItem1
            // 
            resources.ApplyResources(this.copyItem1, "copyItem1");
            this.copyItem1.Enabled = false;
            this.copyItem1.Id = 18;
            this.copyItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("copyItem1.ItemAppearance.Normal.Font")));
            this.copyItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.copyItem1.Name = "copyItem1";
            // 
            // pasteSpecialItem1
            // 
            resources.ApplyResources(this.pasteSpecialItem1, "pasteSpecialItem1");
            this.pasteSpecialItem1.Enabled = false;
            this.pasteSpecialItem1.Id = 19;
            this.pasteSpecialItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("pasteSpecialItem1.ItemAppearance.Normal.Font")));
            this.pasteSpecialItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.pasteSpecialItem1.Name = "pasteSpecialItem1";
            // 
            // changeTextCaseItem1
            // 
            resources.ApplyResources(this.changeTextCaseItem1, "changeTextCaseItem1");
            this.changeTextCaseItem1.Enabled = false;
            this.changeTextCaseItem1.Id = 34;
            this.changeTextCaseItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("changeTextCaseItem1.ItemAppearance.Normal.Font")));
            this.changeTextCaseItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.changeTextCaseItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.makeTextUpperCaseItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.makeTextLowerCaseItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleTextCaseItem1)});
            this.changeTextCaseItem1.Name = "changeTextCaseItem1";
            // 
            // makeTextUpperCaseItem1
            // 
            resources.ApplyResources(this.makeTextUpperCaseItem1, "makeTextUpperCaseItem1");
            this.makeTextUpperCaseItem1.Enabled = false;
            this.makeTextUpperCaseItem1.Id = 35;
            this.makeTextUpperCaseItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("makeTextUpperCaseItem1.ItemAppearance.Normal.Font")));
            this.makeTextUpperCaseItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.makeTextUpperCaseItem1.Name = "makeTextUpperCaseItem1";
            // 
            // makeTextLowerCaseItem1
            // 
            resources.ApplyResources(this.makeTextLowerCaseItem1, "makeTextLowerCaseItem1");
            this.makeTextLowerCaseItem1.Enabled = false;
            this.makeTextLowerCaseItem1.Id = 36;
            this.makeTextLowerCaseItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("makeTextLowerCaseItem1.ItemAppearance.Normal.Font")));
            this.makeTextLowerCaseItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.makeTextLowerCaseItem1.Name = "makeTextLowerCaseItem1";
            // 
            // toggleTextCaseItem1
            // 
            resources.ApplyResources(this.toggleTextCaseItem1, "toggleTextCaseItem1");
            this.toggleTextCaseItem1.Enabled = false;
            this.toggleTextCaseItem1.Id = 37;
            this.toggleTextCaseItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleTextCaseItem1.ItemAppearance.Normal.Font")));
            this.toggleTextCaseItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleTextCaseItem1.Name = "toggleTextCaseItem1";
            // 
            // clearFormattingItem1
            // 
            resources.ApplyResources(this.clearFormattingItem1, "clearFormattingItem1");
            this.clearFormattingItem1.Enabled = false;
            this.clearFormattingItem1.Id = 38;
            this.clearFormattingItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("clearFormattingItem1.ItemAppearance.Normal.Font")));
            this.clearFormattingItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.clearFormattingItem1.Name = "clearFormattingItem1";
            // 
            // barButtonGroup5
            // 
            this.barButtonGroup5.Id = 13;
            this.barButtonGroup5.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barButtonGroup5.ItemAppearance.Normal.Font")));
            this.barButtonGroup5.ItemAppearance.Normal.Options.UseFont = true;
            this.barButtonGroup5.ItemLinks.Add(this.decreaseIndentItem1);
            this.barButtonGroup5.ItemLinks.Add(this.increaseIndentItem1);
            this.barButtonGroup5.ItemLinks.Add(this.toggleShowWhitespaceItem1);
            this.barButtonGroup5.Name = "barButtonGroup5";
            this.barButtonGroup5.Tag = "{4747D5AB-2BEB-4ea6-9A1D-8E4FB36F1B40}";
            // 
            // decreaseIndentItem1
            // 
            resources.ApplyResources(this.decreaseIndentItem1, "decreaseIndentItem1");
            this.decreaseIndentItem1.Enabled = false;
            this.decreaseIndentItem1.Id = 42;
            this.decreaseIndentItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("decreaseIndentItem1.ItemAppearance.Normal.Font")));
            this.decreaseIndentItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.decreaseIndentItem1.Name = "decreaseIndentItem1";
            // 
            // increaseIndentItem1
            // 
            resources.ApplyResources(this.increaseIndentItem1, "increaseIndentItem1");
            this.increaseIndentItem1.Enabled = false;
            this.increaseIndentItem1.Id = 43;
            this.increaseIndentItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("increaseIndentItem1.ItemAppearance.Normal.Font")));
            this.increaseIndentItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.increaseIndentItem1.Name = "increaseIndentItem1";
            // 
            // toggleShowWhitespaceItem1
            // 
            resources.ApplyResources(this.toggleShowWhitespaceItem1, "toggleShowWhitespaceItem1");
            this.toggleShowWhitespaceItem1.Enabled = false;
            this.toggleShowWhitespaceItem1.Id = 44;
            this.toggleShowWhitespaceItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("toggleShowWhitespaceItem1.ItemAppearance.Normal.Font")));
            this.toggleShowWhitespaceItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.toggleShowWhitespaceItem1.Name = "toggleShowWhitespaceItem1";
            // 
            // galleryChangeStyleItem1
            // 
            resources.ApplyResources(this.galleryChangeStyleItem1, "galleryChangeStyleItem1");
            this.galleryChangeStyleItem1.Enabled = false;
            this.galleryChangeStyleItem1.Gallery.ColumnCount = 10;
            this.galleryChangeStyleItem1.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.galleryChangeStyleItem1.Gallery.ImageSize = new System.Drawing.Size(65, 46);
            this.galleryChangeStyleItem1.Id = 59;
            this.galleryChangeStyleItem1.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("galleryChangeStyleItem1.ItemAppearance.Normal.Font")));
            this.galleryChangeStyleItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.galleryChangeStyleItem1.Name = "galleryChangeStyleItem1";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            resources.ApplyResources(this.barStaticItem2, "barStaticItem2");
            this.barStaticItem2.Glyph = ((System.Drawing.Image)(resources.GetObject("barStaticItem2.Glyph")));
            this.barStaticItem2.Id = 78;
            this.barStaticItem2.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItem2.ItemAppearance.Normal.Font")));
            this.barStaticItem2.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem2.ItemAppearance.Normal.Options.UseImage = true;
            this.barStaticItem2.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.barStaticItem2.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barStaticItem2.LargeGlyph")));
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barStaticItem2.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem3
            // 
            resources.ApplyResources(this.barStaticItem3, "barStaticItem3");
            this.barStaticItem3.Id = 79;
            this.barStaticItem3.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItem3.ItemAppearance.Normal.Font")));
            this.barStaticItem3.ItemAppearance.Normal.ForeColor = ((System.Drawing.Color)(resources.GetObject("barStaticItem3.ItemAppearance.Normal.ForeColor")));
            this.barStaticItem3.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem3.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem4
            // 
            resources.ApplyResources(this.barStaticItem4, "barStaticItem4");
            this.barStaticItem4.Id = 80;
            this.barStaticItem4.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barStaticItem4.ItemAppearance.Normal.Font")));
            this.barStaticItem4.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // CoverIniziale_SelectImage
            // 
            resources.ApplyResources(this.CoverIniziale_SelectImage, "CoverIniziale_SelectImage");
            this.CoverIniziale_SelectImage.Id = 91;
            this.CoverIniziale_SelectImage.LargeImageIndex = 5;
            this.CoverIniziale_SelectImage.Name = "CoverIniziale_SelectImage";
            // 
            // colorEdit_BackColorCoverIniziale
            // 
            resources.ApplyResources(this.colorEdit_BackColorCoverIniziale, "colorEdit_BackColorCoverIniziale");
            this.colorEdit_BackColorCoverIniziale.Edit = null;
            this.colorEdit_BackColorCoverIniziale.Id = 92;
            this.colorEdit_BackColorCoverIniziale.ImageIndex = 13;
            this.colorEdit_BackColorCoverIniziale.Name = "colorEdit_BackColorCoverIniziale";
            // 
            // CoverFinale_SelectImage
            // 
            resources.ApplyResources(this.CoverFinale_SelectImage, "CoverFinale_SelectImage");
            this.CoverFinale_SelectImage.Id = 93;
            this.CoverFinale_SelectImage.LargeImageIndex = 5;
            this.CoverFinale_SelectImage.Name = "CoverFinale_SelectImage";
            // 
            // colorEdit_BackColorCoverFinale
            // 
            resources.ApplyResources(this.colorEdit_BackColorCoverFinale, "colorEdit_BackColorCoverFinale");
            this.colorEdit_BackColorCoverFinale.Edit = null;
            this.colorEdit_BackColorCoverFinale.Id = 94;
            this.colorEdit_BackColorCoverFinale.Name = "colorEdit_BackColorCoverFinale";
            // 
            // Language
            // 
            resources.ApplyResources(this.Language, "Language");
            this.Language.Id = 109;
            this.Language.Name = "Language";
            this.Language.TextAlignment = System.Drawing.StringAlignment.Near;
            this.Language.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // Configurazione
            // 
            resources.ApplyResources(this.Configurazione, "Configurazione");
            this.Configurazione.Id = 111;
            this.Configurazione.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("Configurazione.ItemAppearance.Normal.Font")));
            this.Configurazione.ItemAppearance.Normal.Options.UseFont = true;
            this.Configurazione.Name = "Configurazione";
            this.Configurazione.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // DescReportType
            // 
            this.DescReportType.Id = 112;
            this.DescReportType.Name = "DescReportType";
            this.DescReportType.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem_Service
            // 
            resources.ApplyResources(this.barButtonItem_Service, "barButtonItem_Service");
            this.barButtonItem_Service.Id = 120;
            this.barButtonItem_Service.ImageIndex = 17;
            this.barButtonItem_Service.Name = "barButtonItem_Service";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // RibbonForm_ValidationUpdatesSeries
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.ribbonControl1);
            this.KeyPreview = true;
            this.Name = "RibbonForm_ValidationUpdatesSeries";
            this.Ribbon = this.ribbonControl1;
            this.Load += new System.EventHandler(this.RibbonForm_ValidationUpdatesSeries_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RibbonForm_ValidationUpdatesSeries_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_SerieToCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionColumns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
