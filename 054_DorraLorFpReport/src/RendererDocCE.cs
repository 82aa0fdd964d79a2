/*
 * Builds a multi-part print preview of accompanying documents for the current job.
 * InitializeRenderDocCE must run first: it sets up the query handler's connection, creates the one
 * static instance, loads the job state and description, splits the reader data by reader type and
 * attaches each reading to the matching job items. GenerateReport then calls Generate, which
 * builds one C1PrintDocument per option checked on the menu through a dedicated renderer class.
 * Each document is passed to SingleDocumentGenerate, which adds a title row carrying a running
 * page offset, and is then appended to the shared multi-document. The static instance,
 * _countPagesNum, _doc and _fpParams are the state these steps share.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;

using System.ComponentModel;

using DorraLor.Core.FPPro;

using DorraLor.FpReport.Utilities;
using DorraLor.FpReport.DataSources;

using C1.C1Preview;

using DorraLor.FpReport.Wpf.CC;
using DorraLor.FpReport.Reports;


using DorraLor.FpReport.Config;

using DorraLor.FpPro.Dal_m;
using FppTranslator;

namespace DorraLor.FpReport
{
    public class RendererDocCE : RendererBase
    {
        /// <summary>
        /// Set by InitializeRenderDocCE; GenerateReport dereferences it, so calling GenerateReport
        /// before initialization throws a NullReferenceException.
        /// </summary>
        public static RendererDocCE _rendererDocCe;

        /// <summary>
        /// Menu whose check boxes choose which documents Generate builds; its text box and combo
        /// box also supply the reference and language written into _fpParams.
        /// </summary>
        MainMenuDocCE _mainMenuExp;

        /// <summary>
        /// Private so that instances come only from InitializeRenderDocCE; the base constructor
        /// reports success through bresult, and the caller must check it.
        /// </summary>
        private RendererDocCE(C1.C1Preview.C1MultiDocument doc, MainMenuDocCE mainMenuExp, out bool bresult, FpReportParamObject fpParams = null)
            : base(doc, out bresult, fpParams, "")
        {
            _mainMenuExp = mainMenuExp;
        }

        public static void InitializeRenderDocCE(C1.C1Preview.C1MultiDocument doc, MainMenuDocCE mainMenuExp, out bool bResult, FpReportParamObject fpParams = null)
        {
            try
            {
                //Inizializzazione DLL 'fpDal.m'
                string connstring = FPPDbConnIni.FPPro.ConnectionString;
                // A DbType of 1 switches to the MySQL connection string; any other value keeps the
                // FPPro connection string read just above.
                switch (FPProIni.System.DbType)
                {
                    case 1:
                        connstring = FPPDbConnIni.FPProMySql.ConnectionString;
                        break;
                    default:
                        break;
                }

                // Must precede GetJobState below, which queries through this handler.
                QueryHandler.InitQueryHandler(connstring, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

                CurrentJob.Details.Name = CurrentJob.JobName;

                _rendererDocCe = new RendererDocCE(doc, mainMenuExp, out bResult, fpParams);
                // On failure the new instance is still stored in the static field, but
                // DefaultSettings and all job and item loading are skipped.
                if (!bResult)
                    return;

                _rendererDocCe.DefaultSettings();

                LogUtils.WriteLogDebug("InitializeRenderDocCE - Inizio fase 'GET delle liste di items'");

                CurrentJob.JobState = QueryHandler.GetJobState(CurrentJob.JobName);    //recuperare StateAttuale Job
                // Reads the first entry of JobItemsList, so an empty list throws here, and the
                // catch block rethrows it.
                CurrentJob.Description = _fppFileManagerData.JobItemsList[0].jobDescription;

                // Readings of any reader type other than LSA or LST end up in neither list.
                CurrentJob.LSAItems = _fppFileManagerData.FpProDataList.Where(x => x.readerType == FPReaderType.FP_READER_LSA).ToList();  //definire tutte le letture fatte da LSA
                CurrentJob.LSTItems = _fppFileManagerData.FpProDataList.Where(x => x.readerType == FPReaderType.FP_READER_LST).ToList();  //definire tutte le letture fatte da LST

                LogUtils.WriteLogDebug("InitializeRenderDocCE - Fine fase 'GET delle liste di items'");
                
                CurrentJob.JobIsOrder = 0;
                // The job counts as an order only when at least one LST reading exists and the
                // first one's barCode is not the empty string; an empty LST list leaves the value
                // at 0.
                if (CurrentJob.LSTItems != null && CurrentJob.LSTItems.Count != 0 && CurrentJob.LSTItems.First().barCode != "")
                    CurrentJob.JobIsOrder = 1;

                //Riempimento liste items
                LogUtils.WriteLogDebug("InitializeRenderDocCE - Inizio fase 'Riempio le liste di items correnti'");
                // Each job item scans both reading lists in full, so 3 items and 10 LST readings
                // cost 30 comparisons. An item with no matching readings receives none.
                foreach (JobItemInfo jIitemInfo in _rendererDocCe._itemsTotal)
                {
                    foreach (var lstData in CurrentJob.LSTItems)
                    {
                        if (jIitemInfo.item == lstData.item)
                        {
                            jIitemInfo.AddLst(lstData);
                        }
                    }

                    foreach (var lsaData in CurrentJob.LSAItems)
                    {
                        if (jIitemInfo.item == lsaData.item)
                        {
                            jIitemInfo.AddLsaItemData(lsaData);
                        }
                    }

                }
                LogUtils.WriteLogDebug("InitializeRenderDocCE - Fine fase 'Riempio le liste di items correnti'");

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Alcune inizializzazioni su 'doc'
        /// </summary>
        public void DefaultSettings()
        {
            // The loop below sets each item document to point units, and the body height is
            // overwritten on each pass, so the last item's value is the one kept.
            _doc.Clear();
            foreach (C1.C1Preview.C1MultiDocumentItem item in _doc.Items)
            {
                ((C1.C1Preview.C1PrintDocument)item.GetDocument()).DefaultUnit = C1.C1Preview.UnitTypeEnum.Point;
                ((C1.C1Preview.C1PrintDocument)item.GetDocument()).ResolvedUnit = C1.C1Preview.UnitTypeEnum.Point;
                _rendererDocCe._currentPageBodyHeight = Template.Default((C1.C1Preview.C1PrintDocument)item.GetDocument()).BodyHeightFirstPage;
            }
            _doc.UseGdiPlusTextRendering = true;
            // Resets the report page counter together with the document settings.
            _curRepPgNumber = 0;
        }
        /// <summary>
        /// Prepares a fresh document before a renderer writes into it; because it calls Clear, it
        /// must run before any content is rendered.
        /// </summary>
        public void DefaultSettingsSingle(C1.C1Preview.C1PrintDocument prDoc)
        {
            prDoc.Clear();
            prDoc.DefaultUnit = C1.C1Preview.UnitTypeEnum.Point;
            prDoc.ResolvedUnit = C1.C1Preview.UnitTypeEnum.Point;
            prDoc.UseGdiPlusTextRendering = true;
            _curRepPgNumber = 0;
            _rendererDocCe._currentPageBodyHeight = Template.Default(prDoc).BodyHeightFirstPage;
        }

        /// <summary>
        /// Richiama la generazione dei documenti CE selezionati
        /// </summary>
        public static void GenerateReport(FpReportParamObject.FpReportMode fprepMode)
        {
            // Works only after InitializeRenderDocCE has stored the instance.
            _rendererDocCe.Generate(fprepMode);
        }

        /// <summary>
        /// Costruisce i documenti di stampa selezionati nel Menu, ognuno con la propria riga 'Titlebar'
        /// sul Header, e li aggiunge al documento multiplo...
        /// Se nessun documento viene costruito, aggiunge una pagina di default.
        /// </summary>
        private void Generate(FpReportParamObject.FpReportMode fprepMode)
        {
            // Resets the running page total so the first document's title row starts its offset at
            // 0.
            _countPagesNum = 0;
            // With null parameters nothing is built or added here, and control falls through to
            // the item count check at the end.
            if (_fpParams == null)
            {
                LogUtils.WriteLogException("Generate - ERROR: NULL parameters for Doc CE!");
            }
            else
            {
                // Read once and passed unchanged to every renderer below.
                DocumentCePageCfg documentCePageCfg = ConfigRead.ReadDocCePageCfg();

                //Setto i parametri di stampa...
                _fpParams.DocCEReference = _mainMenuExp.txtRefDocCE.Text;
                // The language is set only when the configuration allows choosing it and the mode
                // is DOC_CE; otherwise _fpParams keeps its previous value.
                if (FPDbIni.CertificatiCE.ChooseCeLang == true && fprepMode == FpReportParamObject.FpReportMode.DOC_CE)
                    _fpParams.DocCELang = _mainMenuExp.cmboxLanguageDocCE.SelectedValue.ToString();

                // Each block follows the same steps: prepare the document, render a default page
                // without header, let the renderer's constructor fill prDoc, discard the renderer
                // object, then add a title row and append. The order of these blocks sets the
                // order of parts in the multi-document.
                if (_mainMenuExp.chDocAccompagnamento.IsChecked.Value == true && fprepMode == FpReportParamObject.FpReportMode.DOC_CE)
                {
                    C1.C1Preview.C1PrintDocument prDoc = new C1PrintDocument();
                    DefaultSettingsSingle(prDoc);
                    Template.Default(prDoc).RenderDefaultPageNoHeader();   
                    string message = string.Empty;
                    new RenderItemsDocCE(prDoc, _itemsTotal, CurrentJob.JobName, _fpParams, _mainMenuExp, documentCePageCfg);
                    message = string.Empty;
                    SingleDocumentGenerate(prDoc, message);
                    _doc.Items.Add(prDoc);
                }

                if (_mainMenuExp.chEticMinima.IsChecked.Value == true && fprepMode == FpReportParamObject.FpReportMode.DOC_CE)
                {
                    C1.C1Preview.C1PrintDocument prDoc = new C1PrintDocument();
                    DefaultSettingsSingle(prDoc);
                    Template.Default(prDoc).RenderDefaultPageNoHeader();    
                    string message = string.Empty;
                    new RenderCompactItemsDocCE(prDoc, CurrentJob.JobName, _fpParams, documentCePageCfg);
                    message = string.Empty;
                    SingleDocumentGenerate(prDoc, message);
                    _doc.Items.Add(prDoc);
                }

                if (_mainMenuExp.chDicPrestazione.IsChecked.Value == true && fprepMode == FpReportParamObject.FpReportMode.DOC_CE)
                {
                    string message = string.Empty;
                    // This renderer builds its own list of documents, possibly several; they are
                    // not passed through DefaultSettingsSingle here, and each one is appended in
                    // list order.
                    RenderPerfAttestationDocCE renderPerfAttestationDocCE = new RenderPerfAttestationDocCE(CurrentJob.JobName, _fpParams, documentCePageCfg);
                    message = string.Empty;
                    foreach (C1.C1Preview.C1PrintDocument prDoc in renderPerfAttestationDocCE.PrintDocList)
                    {
                        SingleDocumentGenerate(prDoc, message);
                        _doc.Items.Add(prDoc);
                    }
                }

                if (_mainMenuExp.chIstrUsoMan.IsChecked.Value == true && fprepMode == FpReportParamObject.FpReportMode.DOC_CE)
                {
                    C1.C1Preview.C1PrintDocument prDoc = new C1PrintDocument();
                    DefaultSettingsSingle(prDoc);
                    Template.Default(prDoc).RenderDefaultPageNoHeader();   
                    string message = string.Empty;
                    new RenderInstructionManualDocCE(prDoc, CurrentJob.JobName, _fpParams, documentCePageCfg);
                    message = string.Empty;
                    SingleDocumentGenerate(prDoc, message);
                    _doc.Items.Add(prDoc);
                }

                // Unlike the other options, this one does not check the mode, so the numbers
                // document is built in any mode when the box is checked.
                if (_mainMenuExp.chMatricole.IsChecked.Value == true)
                {
                    C1.C1Preview.C1PrintDocument prDoc = new C1PrintDocument();
                    DefaultSettingsSingle(prDoc);
                    Template.Default(prDoc).RenderDefaultPageNoHeader();
                    string message = string.Empty;
                    new RenderNumbersDocCE(prDoc, _itemsTotal, CurrentJob.JobName, _fpParams, documentCePageCfg);
                    message = string.Empty;
                    SingleDocumentGenerate(prDoc, message);
                    _doc.Items.Add(prDoc);
                }

                if (_mainMenuExp.chDicAssSostPer.IsChecked.Value == true && fprepMode == FpReportParamObject.FpReportMode.DOC_CE)
                {
                    C1.C1Preview.C1PrintDocument prDoc = new C1PrintDocument();
                    DefaultSettingsSingle(prDoc);
                    Template.Default(prDoc).RenderDefaultPageNoHeader();    
                    string message = string.Empty;
                    new RenderDangerSubDocCE(prDoc, CurrentJob.JobName, _fpParams, documentCePageCfg);
                    message = string.Empty;
                    SingleDocumentGenerate(prDoc, message);
                    _doc.Items.Add(prDoc);
                }
            }

            // The whole multi-document is generated only when at least one part exists. Otherwise
            // a single placeholder first page is added, and _doc.Generate is not called here.
            if (_doc.Items.Count > 0)
            {
                _doc.Generate();
                return;
            }

            C1.C1Preview.C1PrintDocument prDocNothing = new C1PrintDocument();
            DefaultSettingsSingle(prDocNothing);
            Template.Default(prDocNothing).RenderFisrtPage();
            _doc.Items.Add(prDocNothing);
        }

        /// <summary>
        /// The document is generated first so that its page count is known; the title row, with the
        /// part's starting page offset and its length, is then written into the page header table
        /// or tables, and the document is laid out again.
        /// </summary>
        private void SingleDocumentGenerate(C1PrintDocument prDoc, string message)
        {
            prDoc.Generate();

            //MARK:---Aggiunta nuova riga Titolo sul Header
            message = message + " ([PageNo - " + _countPagesNum.ToString() + "] " +
                        FppTranslatorMsg.GetValue("di", "") + " " + prDoc.Pages.Count.ToString() + ")";
            // Worked example: if the first part has 3 pages, its title reads "([PageNo - 0] di
            // 3)", with "di" shown as translated, and the total becomes 3. A second part of 2
            // pages then gets offset 3, and the total becomes 5.
            _countPagesNum += prDoc.Pages.Count;
            //Prendo il valore del 'PageHeader'
            if (prDoc.PageLayout.PageHeader != null)
            {
                //Setto la nuova 'Titlebar'...
                int zRow = 0;
                // Assumes the header is a RenderTable; any other header type makes this cast
                // throw. The new row's index equals the old row count, and its cell spans from
                // column 1 across all columns but one.
                zRow = ((RenderTable)prDoc.PageLayout.PageHeader).Rows.Count;
                ((RenderTable)prDoc.PageLayout.PageHeader).Rows.Count += 1;

                ((RenderTable)prDoc.PageLayout.PageHeader).Cells[zRow, 1].Text = message;
                ((RenderTable)prDoc.PageLayout.PageHeader).Cells[zRow, 1].SpanCols = ((RenderTable)prDoc.PageLayout.PageHeader).Cols.Count - 1;
                ((RenderTable)prDoc.PageLayout.PageHeader).Cells[zRow, 1].Style.FontBold = true;
                ((RenderTable)prDoc.PageLayout.PageHeader).Cells[zRow, 1].Style.BackColor = System.Drawing.Color.LightGray;
                ((RenderTable)prDoc.PageLayout.PageHeader).Cells[zRow, 1].Style.TextAlignHorz = AlignHorzEnum.Center;
            }

            //Prendo il valore del 'PageHeader Prima Pagina'
            if (prDoc.PageLayouts.FirstPage != null && prDoc.PageLayouts.FirstPage.PageHeader != null)
            {
                //Setto la nuova 'Titlebar'...
                int zRow = 0;

                // The first-page header gets the same bold, centred title but no grey background.
                zRow = ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Rows.Count;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Rows.Count += 1;

                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cells[zRow, 1].Text = message;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cells[zRow, 1].SpanCols = ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cols.Count - 1;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cells[zRow, 1].Style.FontBold = true;
                ((RenderTable)prDoc.PageLayouts.FirstPage.PageHeader).Cells[zRow, 1].Style.TextAlignHorz = AlignHorzEnum.Center;
            }

            // Lays the already generated document out again so that the header rows added above
            // appear on its pages.
            prDoc.Reflow();
        }

    }
}
