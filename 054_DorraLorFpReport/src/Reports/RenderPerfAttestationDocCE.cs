/*
 * Builds the printable performance declaration documents for one job. Items are grouped by
 * reference standard and conformity system, and each group gets a filled-in RTF template page plus
 * a table of test results. The constructor reads the page settings and runs RenderPage at once.
 * RenderPage calls LoadData to fill _dictCertifCe, gathers each group's distinct tests into
 * TestDict, then renders. Each page renderer appends one C1PrintDocument to PrintDocList, so
 * callers read the finished documents from that list after construction. Most methods catch and
 * log their own exceptions, so a failing step drops its document without stopping the later ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;
using DorraLor.FpReport.Config;
using DorraLor.FpPro.Dal_m;
using FppTranslator;
using DorraLor.FpReport.Utilities;
using DorraLor.Core.FPPro;

namespace DorraLor.FpReport.Reports
{
    class RenderPerfAttestationDocCE : RenderBasePageDocCE
    {
        /// <summary>
        /// Page settings read once in the constructor. They choose vertical or horizontal tables
        /// and give the row heights, font size, CE image height and MaxItemForPage.
        /// </summary>
        private DocCePerfAttCfg _cfgPage;

        /// <summary>
        /// Test-row budget per vertical page, used by GetPagesItems. A new page starts once the
        /// running count of test rows reaches 45.
        /// </summary>
        public const int MAX_TEST_NUM_ITEM = 45;
        /// <summary>
        /// Receives the rendered documents in order: for each group, the RTF page first and then
        /// its table page. It stays null when the parameterless constructor is used.
        /// </summary>
        public List<C1PrintDocument> PrintDocList { get; }

        #region Dictionary
        /// <summary>
        /// Item label to alternate description, as passed in the report parameters. Only the keys
        /// are read, in LoadData, as the job's item labels.
        /// </summary>
        private Dictionary<string, string> _itemsLabels = new Dictionary<string, string>();
        /// <summary>
        /// One NormaObj per group, keyed "standard|system" (see LoadData). It holds every value the
        /// RTF tags and the tables need for that group.
        /// </summary>
        private Dictionary<string, NormaObj> _dictCertifCe = new Dictionary<string, NormaObj>();
        #endregion Dictionary


        /// <summary>
        /// Does not render anything and does not create PrintDocList.
        /// </summary>
        public RenderPerfAttestationDocCE() 
        {
        }

        /// <summary>
        /// Stores the job context, loads the page configuration and renders everything before
        /// returning. The configuration must be set before RenderPage runs, because RenderPage
        /// reads VerticalTable.
        /// </summary>
        public RenderPerfAttestationDocCE(string jobName, FpReportParamObject fprpo, DocumentCePageCfg dcpf)
            : base(1, 1, fprpo.DocCEReference, dcpf)
        {
            this.PrintDocList = new List<C1PrintDocument>();
            this._jobName = jobName;
            this._itemsLabels = fprpo.DictJobItemsLabelAltDescr;
            this._agentName = fprpo.DocCEAgent;
            this._cfgPage = ConfigRead.ReadPerfAttDocCePageCfg();

            // Rendering happens inside the constructor, so PrintDocList is complete as soon as the
            // object exists.
            this.RenderPage();
        }

        /// <summary>
        /// Drives the whole render. It loads the groups, builds each group's test dictionary, then
        /// emits the RTF page and one table page per group.
        /// </summary>
        private void RenderPage()
        {
            try
            {
                this.LoadData();

                // Groups come out in _dictCertifCe enumeration order, and PrintDocList follows
                // that order.
                foreach(var d in this._dictCertifCe.Keys)
                {
                    foreach(var q in this._dictCertifCe[d].ListItemsLabels)
                    {
                        // Gathers the test ids of every structure value of every item in the
                        // group. TestDict becomes the union of tests across the group's items and
                        // sets the columns (horizontal) or rows (vertical) of the tables.
                        foreach(var r in QueryHandler.GetStructValCe(this._jobName, q))
                        {
                            // A test id shared by several items is added only once. Without this
                            // check Dictionary.Add would throw on the duplicate key, and the outer
                            // catch would abort all remaining groups.
                            if(!this._dictCertifCe[d].TestDict.Keys.Contains(r.IdProvaItt))
                            {
                                var test = QueryHandler.GetTestsFromCode(r.IdProvaItt);
                                
                                // The stored value is a translation key for the test name. The
                                // table renderers translate it and also compare it with
                                // "ID_TRASM_TERMICA".
                                this._dictCertifCe[d].TestDict.Add(r.IdProvaItt, test.IdDescr);
                            }
                        }
                    }

                    this.RenderRTFPage(d);

                    // TestDict must be complete before either table renderer runs, because both
                    // lay out one column or row per entry.
                    if (this._cfgPage.VerticalTable)
                        this.RenderTableVerticalPage(d);
                    else
                        this.RenderTableHorizontalPage(d);
                }
            }
            catch(Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) RenderPage - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the declaration page for one group: a three-row, one-column table with the logo
        /// in row 0, the CE image in row 1 and the filled RTF template in row 2.
        /// </summary>
        private void RenderRTFPage(string dKey)
        {
            try
            {
                // A fresh document per page, so each group's declaration is a separate entry in
                // PrintDocList.
                C1PrintDocument doc = new C1PrintDocument();
                doc.Clear();
                doc.DefaultUnit = UnitTypeEnum.Document;
                doc.ResolvedUnit = UnitTypeEnum.Document;
                doc.UseGdiPlusTextRendering = true;
                Template.Default(doc).RenderDefaultPageNoHeader();
                this.SetFooter(doc);

                RenderTableDocCE r = new RenderTableDocCE(3, 1);

                // Config value "YES" selects the custom logo; any other value falls back to the
                // standard logo.
                if (FPDbIni.General.LogoPersonal == "YES")
                    this.DrawLogoPers(r, 0);
                else
                    this.DrawLogo(r, 0);

                // The CE image is read from an embedded resource whose name is ImageNamespace
                // followed by CeImage from the page config.
                System.Drawing.Bitmap bitMap = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(this._dcpf.ImageNamespace + this._dcpf.CeImage));
                RenderImage ri = new RenderImage(bitMap);
                r.Rows[1].Height = this._cfgPage.CeImageH;
                r.Cells[1, 0].RenderObject = ri;
                r.Cells[1, 0].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Left;
                r.Cells[1, 0].Style.ImageAlign.KeepAspectRatio = true;
                r.Cells[1, 0].CellStyle.TextIndent = 5;

                // LoadData appends a comma after every serial id, so this strips the trailing one.
                // For example, "A1,B2," becomes "A1,B2". An empty value is left alone.
                if (!string.IsNullOrEmpty(this._dictCertifCe[dKey].MatMobCE))
                    this._dictCertifCe[dKey].MatMobCE = this._dictCertifCe[dKey].MatMobCE.Remove(this._dictCertifCe[dKey].MatMobCE.Length-1);

                // The template file name comes from the group's RtfFile, resolved against the
                // configured DocCe folder.
                RenderRichText rt = new RenderRichText();
                rt.Load(FPProIni.System.DocCePath + this._dictCertifCe[dKey].RtfFile);
                string text = rt.Rtf;
                // Tags are replaced in the raw RTF text, which is then assigned back so the render
                // object uses the filled text.
                this.ReplaceTagsRtfFile(ref text, dKey);
                rt.Rtf = text;
                
                r.Cells[2, 0].RenderObject = rt;
                doc.Body.Children.Add(r);

                this.PrintDocList.Add(doc);
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) RenderRTFPage - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Renders the group's results as a landscape table with one row per item and one column
        /// per test. A header row holds the rotated test names, and a final column shows the
        /// standard. Every MaxItemForPage items the table breaks to a new page that repeats the
        /// logo and the headers.
        /// </summary>
        private void RenderTableHorizontalPage(string dKey)
        {
            try
            {
                C1PrintDocument doc = new C1PrintDocument();
                doc.Clear();
                doc.DefaultUnit = UnitTypeEnum.Document;
                doc.ResolvedUnit = UnitTypeEnum.Document;
                doc.UseGdiPlusTextRendering = true;
                Template.Default(doc).RenderDefaultPageNoHeader();
                this.SetFooter(doc);
                doc.PageLayout.PageSettings.Landscape = true;

                // Starts with one cell. Rows are added as row1Pag advances, and columns grow as
                // test cells are filled.
                RenderTableDocCE renderingTable = new RenderTableDocCE(1, 1);
                renderingTable.Style.FontSize = this._cfgPage.TabPageFontSize;

                if (FPDbIni.General.LogoPersonal == "YES")
                    this.DrawLogoPers(renderingTable, 0);
                else
                    this.DrawLogo(renderingTable, 0);

                // Row cursor: row 0 holds the logo, so content starts at row 1.
                int row1Pag = 1;

                // Every advance of row1Pag is preceded by growing Rows.Count, so the cursor always
                // points at an existing row.
                renderingTable.Rows.Count += 1;
                renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);

                // True while the current block still needs its header row. It is set again after
                // each page split, so every page repeats the headers.
                bool bFirstTable = true;
                int iHeaderRow = 0;
                int iCounter = 0;
                int iItemForPage = 0;
                int iLastCol = 0;
                bool bMultiPage = false;

                foreach(var itemLab in this._dictCertifCe[dKey].ListItemsLabels)
                {
                    string structId = QueryHandler.GetIdStruct(this._jobName, itemLab);

                    var testsInfo = QueryHandler.GetTestsInfo(structId);

                    int col = 0;

                    // The header row is written only for the first item of a block. Its index is
                    // kept in iHeaderRow so the test loop below can fill the test names into it.
                    if (bFirstTable == true)
                    {
                        renderingTable.Rows[row1Pag].Height = this._cfgPage.TabPageHeaderRowH;
                        iHeaderRow = row1Pag;
                        renderingTable.Cells[row1Pag, col].Text = FppTranslatorMsg.GetValue("ETICHETTA", "");
                        renderingTable.Cells[row1Pag, col].Style.TextAngle = 90;
                        renderingTable.Cells[row1Pag, col].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderingTable.Cells[row1Pag, col].Style.TextAlignVert = AlignVertEnum.Center;
                        renderingTable.Cells[row1Pag, col].CellStyle.Borders.All = LineDef.Default;

                        renderingTable.Rows.Count += 1;
                        row1Pag++;

                    }

                    // Each item gets one data row. Column 0 holds its label, and the test values
                    // follow in TestDict order.
                    renderingTable.Rows[row1Pag].Height = this._cfgPage.TabPageRowH;
                    renderingTable.Cells[row1Pag, col].Text = itemLab;
                    renderingTable.Cells[row1Pag, col].Style.TextAlignHorz = AlignHorzEnum.Center;
                    renderingTable.Cells[row1Pag, col].Style.TextAlignVert = AlignVertEnum.Center;
                    renderingTable.Cells[row1Pag, col].CellStyle.Borders.All = LineDef.Default;

                    col++;

                    // Columns follow TestDict key order, so the header and every item row line up
                    // by position, whether or not the item has a value for that test.
                    foreach(var key in this._dictCertifCe[dKey].TestDict.Keys)
                    {
                        // Test names are written into the header only while the block's first item
                        // is processed, so each header cell is written once per block.
                        if (bFirstTable == true)
                        {
                            renderingTable.Cells[iHeaderRow, col].Text = FppTranslatorMsg.GetValue(this._dictCertifCe[dKey].TestDict[key], "");
                            renderingTable.Cells[iHeaderRow, col].Style.TextAngle = 90;
                            renderingTable.Cells[iHeaderRow, col].CellStyle.Borders.All = LineDef.Default;
                            renderingTable.Cells[iHeaderRow, col].Style.TextAlignHorz = AlignHorzEnum.Center;
                            renderingTable.Cells[iHeaderRow, col].Style.TextAlignVert = AlignVertEnum.Center;
                        }

                        string testValue = string.Empty;
                        bool bFind = false;

                        // Linear search for this test among the item's values. The first match
                        // wins.
                        foreach(var s in testsInfo)
                        {
                            if (key == s.IdProvaItt)
                            {
                                testValue = s.Valore;
                                bFind = true;
                                break;
                            }
                        }

                        if (bFind)
                        {
                            if (this._dictCertifCe[dKey].TestDict[key] == "ID_TRASM_TERMICA")
                            {
                                double val = Convert.ToDouble(testValue);
                                int iDigits = FPProIni.General.TTNumCifre;
                                val = Math.Round(val, iDigits);

                                renderingTable.Cells[row1Pag, col].Text = val.ToString();
                            }
                            else
                            {
                                renderingTable.Cells[row1Pag, col].Text = testValue;
                            }

                        }
                        else
                        {
                            // Tests the item lacks show the translated ID_NPD text instead of a
                            // blank cell.
                            renderingTable.Cells[row1Pag, col].Text = FppTranslatorMsg.GetValue("ID_NPD", "");
                        }

                        renderingTable.Cells[row1Pag, col].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderingTable.Cells[row1Pag, col].Style.TextAlignVert = AlignVertEnum.Center;
                        renderingTable.Cells[row1Pag, col].CellStyle.Borders.All = LineDef.Default;

                        col++;
                    }

                    // Moves to a fresh row for the next item and clears bFirstTable, so later
                    // items in the block write only their data row.
                    renderingTable.Rows.Count += 1;
                    row1Pag++;
                    bFirstTable = false;

                    iCounter++;

                    // Once a block holds MaxItemForPage items and more items follow, it is closed.
                    // Column iLastCol for the standard is added only once, on the first split, because
                    // later blocks reuse the same column count.
                    if (iCounter >= this._cfgPage.MaxItemForPage && itemLab != this._dictCertifCe[dKey].ListItemsLabels.Last())
                    {
                        // Remembered so the final SetEndTable knows a split occurred. It also
                        // suppresses the one-time column addition after the loop.
                        bMultiPage = true;
                        if (iLastCol == 0)
                        {
                            iLastCol = renderingTable.Cols.Count - 1;
                            renderingTable.Cols.Count += 1;
                        }
                        // A closed block always holds MaxItemForPage items, so the standard cell
                        // spans that many rows.
                        iItemForPage = this._cfgPage.MaxItemForPage;

                        this.SetEndTable(renderingTable, iHeaderRow, ref row1Pag, dKey, iLastCol, iItemForPage, bMultiPage);

                        // Sets a page break on the row after the closed block, so the next block
                        // starts on a new page.
                        renderingTable.Rows[row1Pag].PageBreakBehavior = PageBreakBehaviorEnum.Page;
                        renderingTable.Rows.Count += 1;
                        row1Pag++;

                        // Each new page repeats the logo, drawn at the current cursor row.
                        if (FPDbIni.General.LogoPersonal == "YES")
                            this.DrawLogoPers(renderingTable, row1Pag);
                        else
                            this.DrawLogo(renderingTable, row1Pag);

                        renderingTable.Rows.Count += 1;
                        row1Pag++;

                        renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);

                        // Restarts the block state: the next item writes a new header row and the
                        // counter starts again from zero.
                        bFirstTable = true;
                        iCounter = 0;
                    }
                }

                // If no split happened, the standard column is added here. After a split, the flag
                // is cleared so the final block closes without the continuation marker.
                if (!bMultiPage)
                {
                    iLastCol = (renderingTable.Cols.Count) - 1;
                    renderingTable.Cols.Count += 1;
                }
                else
                    bMultiPage = false;

                // iCounter is the number of items in the last block and sets the row span of its
                // standard cell. A block is closed only when more items follow, so the last block
                // always holds at least one item.
                this.SetEndTable(renderingTable, iHeaderRow, ref row1Pag, dKey, iLastCol, iCounter, bMultiPage);

                doc.Body.Children.Add(renderingTable);
                this.PrintDocList.Add(doc);
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) RenderTableHorizontalPage - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Renders the group's results in portrait as a four-column table. For each item it shows
        /// the DoP number and label, then one row per test with value, certificate number and
        /// laboratory. Items are spread over pages by GetPagesItems, and each page ends with a
        /// footer showing standard, system and "page n of m".
        /// </summary>
        private void RenderTableVerticalPage(string dKey)
        {
            try
            {
                C1PrintDocument doc = new C1PrintDocument();
                doc.Clear();
                doc.DefaultUnit = UnitTypeEnum.Document;
                doc.ResolvedUnit = UnitTypeEnum.Document;
                doc.UseGdiPlusTextRendering = true;
                Template.Default(doc).RenderDefaultPageNoHeader();
                this.SetFooter(doc);

                string strPagCounter = string.Empty;

                // Column widths are fixed in document units: characteristic, class, reference and
                // laboratory.
                RenderTableDocCE renderingTable = new RenderTableDocCE(1, 4);
                renderingTable.Style.FontSize = this._cfgPage.TabPageFontSize;
                renderingTable.Cols[0].Width = 270;
                renderingTable.Cols[1].Width = 150;
                renderingTable.Cols[2].Width = 190;
                renderingTable.Cols[3].Width = 200;

                if (FPDbIni.General.LogoPersonal == "YES")
                    this.DrawLogoPers(renderingTable, 0);
                else
                    this.DrawLogo(renderingTable, 0);

                int row1Pag = 1;

                renderingTable.Rows.Count += 1;
                renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);

                // Table title spanning all four columns. It is repeated at the top of every page.
                renderingTable.Cells[row1Pag, 0].Text = FppTranslatorMsg.GetValue("ID_TABELLA", "") + " 1";
                renderingTable.Cells[row1Pag, 0].SpanCols = 4;
                renderingTable.Cells[row1Pag, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                renderingTable.Cells[row1Pag, 0].Style.TextAlignVert = AlignVertEnum.Center;
                renderingTable.Cells[row1Pag, 0].Style.FontBold = true;

                renderingTable.Rows.Count += 1;
                row1Pag++;

                renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);
                renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);

                // Precomputed page assignment, so the footer can show the total page count before
                // the last page is reached.
                Dictionary<int, List<string>> dictPagesItems = this.GetPagesItems(dKey);

                // Items are visited in the same order GetPagesItems used, so a label missing from
                // the current page's list means that page is full.
                int currPage = 1;
                foreach(string itLabel in this._dictCertifCe[dKey].ListItemsLabels)
                {
                    // The page is full: write its footer, break the page, then redraw the logo and
                    // the title. Labels are dictionary keys, so they are unique within a group and
                    // the membership test is unambiguous.
                    if (!dictPagesItems[currPage].Contains(itLabel))
                    {
                        // Builds text like "<page> 2 <of> 3": the translated PAGINA with colons
                        // turned into spaces, the page number, the translated DI, and the total
                        // number of pages.
                        strPagCounter = FppTranslatorMsg.GetValue("PAGINA", "").Replace(":", " ") + currPage + " " + FppTranslatorMsg.GetValue("DI", "") + " " + dictPagesItems.Keys.Count;
                        renderingTable.Cells[row1Pag, 0].RenderObject = this.SetEndTabTest(this._dictCertifCe[dKey].JobNorm, this._dictCertifCe[dKey].Aoc, strPagCounter);
                        renderingTable.Cells[row1Pag, 0].SpanCols = 4;

                        renderingTable.Rows.Count += 1;
                        row1Pag++;

                        currPage++;
                        // The page break sits on the row after the footer, so the footer stays
                        // with the page it closes.
                        renderingTable.Rows[row1Pag].PageBreakBehavior = PageBreakBehaviorEnum.Page;
                        renderingTable.Rows.Count += 1;
                        row1Pag++;

                        if (FPDbIni.General.LogoPersonal == "YES")
                            this.DrawLogoPers(renderingTable, row1Pag);
                        else
                            this.DrawLogo(renderingTable, row1Pag);

                        renderingTable.Rows.Count += 1;
                        row1Pag++;

                        renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);

                        renderingTable.Cells[row1Pag, 0].Text = FppTranslatorMsg.GetValue("ID_TABELLA", "") + " 1";
                        renderingTable.Cells[row1Pag, 0].SpanCols = 4;
                        renderingTable.Cells[row1Pag, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                        renderingTable.Cells[row1Pag, 0].Style.TextAlignVert = AlignVertEnum.Center;
                        renderingTable.Cells[row1Pag, 0].Style.FontBold = true;

                        renderingTable.Rows.Count += 1;
                        row1Pag++;

                        renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);
                        renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);
                    }

                    // Looks up the structure of this item, its test values and its certificate
                    // data. The certificate number and laboratory are the same on every test row
                    // of the item.
                    string structId = QueryHandler.GetIdStruct(this._jobName, itLabel);

                    var testsInfo = QueryHandler.GetTestsInfo(structId);

                    var certigInfo = QueryHandler.GetCertifCeDataPerfAtt(structId);

                    // Caption row, followed by a bold value row with the group's DoP number and
                    // the item label.
                    renderingTable.Cells[row1Pag, 0].Text = FppTranslatorMsg.GetValue("ID_NCERT_CE", "");
                    renderingTable.Cells[row1Pag, 1].Text = FppTranslatorMsg.GetValue("ID_ETICHETTA", "");

                    renderingTable.Rows.Count += 1;
                    row1Pag++;

                    renderingTable.Cells[row1Pag, 0].Text = this._dictCertifCe[dKey].JobDop;
                    renderingTable.Cells[row1Pag, 1].Text = itLabel;

                    renderingTable.Rows[row1Pag].Style.FontBold = true;

                    renderingTable.Rows.Count += 1;
                    row1Pag++;

                    renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);

                    // Column header row. Left borders are removed on columns 1–3 and the bottom
                    // border on the whole row, so the header joins the test rows below it as one
                    // box.
                    renderingTable.Cells[row1Pag, 0].Text = FppTranslatorMsg.GetValue("CARATTERISTICA","");
                    renderingTable.Cells[row1Pag, 1].Text = FppTranslatorMsg.GetValue("CLASSE", "");
                    renderingTable.Cells[row1Pag, 1].CellStyle.Borders.Left = LineDef.Empty;
                    renderingTable.Cells[row1Pag, 2].Text = FppTranslatorMsg.GetValue("ITT_RIFERIMENTO", "");
                    renderingTable.Cells[row1Pag, 2].CellStyle.Borders.Left = LineDef.Empty;
                    renderingTable.Cells[row1Pag, 3].Text = FppTranslatorMsg.GetValue("ID_LABORATORIO", "");
                    renderingTable.Cells[row1Pag, 3].CellStyle.Borders.Left = LineDef.Empty;
                    renderingTable.Rows[row1Pag].CellStyle.Borders.All = LineDef.Default;
                    renderingTable.Rows[row1Pag].CellStyle.Borders.Bottom = LineDef.Empty;
                    renderingTable.Rows[row1Pag].Style.FontBold = true;
                    renderingTable.Rows[row1Pag].CellStyle.TextIndent = 2;

                    renderingTable.Rows.Count += 1;
                    row1Pag++;

                    // Counts from 1 so the row for the last test can be recognized.
                    int curr = 1;

                    foreach(var t in this._dictCertifCe[dKey].TestDict.Keys)
                    {

                        renderingTable.Rows[row1Pag].CellStyle.Borders.All = LineDef.Default;

                        // Every test row except the last has no bottom border, which closes the
                        // box only under the final test. With 3 tests, rows 1 and 2 drop the
                        // bottom border and row 3 keeps it.
                        if (curr < this._dictCertifCe[dKey].TestDict.Keys.Count)
                            renderingTable.Rows[row1Pag].CellStyle.Borders.Bottom = LineDef.Empty;

                        renderingTable.Rows[row1Pag].CellStyle.TextIndent = 2;
                        renderingTable.Cells[row1Pag, 0].Text = FppTranslatorMsg.GetValue(this._dictCertifCe[dKey].TestDict[t],"");

                        string testValue = string.Empty;
                        bool bFind = false;

                        foreach (var s in testsInfo)
                        {
                            if (t == s.IdProvaItt)
                            {
                                testValue = s.Valore;
                                bFind = true;
                                break;
                            }
                        }

                        // Same value lookup and thermal transmittance rounding as the horizontal
                        // table, with ID_NPD for tests the item lacks.
                        if (bFind)
                        {
                            if (this._dictCertifCe[dKey].TestDict[t] == "ID_TRASM_TERMICA")
                            {
                                double val = Convert.ToDouble(testValue);
                                int iDigits = FPProIni.General.TTNumCifre;
                                val = Math.Round(val, iDigits);

                                renderingTable.Cells[row1Pag, 1].Text = val.ToString();
                            }
                            else
                            {
                                renderingTable.Cells[row1Pag, 1].Text = testValue;
                            }

                        }
                        else
                            renderingTable.Cells[row1Pag, 1].Text = FppTranslatorMsg.GetValue("ID_NPD", "");

                        renderingTable.Cells[row1Pag, 1].CellStyle.Borders.Left = LineDef.Empty;
                        renderingTable.Cells[row1Pag, 2].Text = certigInfo.NumCertificato;
                        renderingTable.Cells[row1Pag, 2].CellStyle.Borders.Left = LineDef.Empty;


                        // The laboratory text comes from GetStringLab, so an "(ALL)" laboratory
                        // shows the translated alternative-method text.
                        renderingTable.Cells[row1Pag, 3].Text = this.GetStringLab(certigInfo);
                        renderingTable.Cells[row1Pag, 3].CellStyle.Borders.Left = LineDef.Empty;

                        renderingTable.Rows.Count += 1;
                        row1Pag++;
                        curr++;
                    }


                    // Two spacer rows separate one item's block from the next.
                    renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);
                    renderingTable.AddEmptyRow(ref row1Pag, this._headlogoCfg.HeaderRowH);
                }

                // The last page's footer is written after the loop, using the final value of
                // currPage.
                strPagCounter = FppTranslatorMsg.GetValue("PAGINA", "").Replace(":", " ") + currPage + " " + FppTranslatorMsg.GetValue("DI", "") + " " + dictPagesItems.Keys.Count;
                renderingTable.Cells[row1Pag, 0].RenderObject = this.SetEndTabTest(this._dictCertifCe[dKey].JobNorm, this._dictCertifCe[dKey].Aoc, strPagCounter);
                renderingTable.Cells[row1Pag, 0].SpanCols = 4;

                renderingTable.Rows.Count += 1;
                row1Pag++;

                doc.Body.Children.Add(renderingTable);
                this.PrintDocList.Add(doc);
            }
            catch(Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) RenderTableVerticalPage - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the footer row for vertical pages: standard on the left, system in the centre and
        /// the page counter on the right, all top-aligned. It uses the CE font size from the page
        /// config.
        /// </summary>
        protected RenderTable SetEndTabTest(string norma, string sistema, string pageCounter)
        {
            RenderTable pageTab = new RenderTable(1, 3);
            pageTab.Cells[0, 1].Text = norma;
            pageTab.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Left;
            pageTab.Cells[0, 1].Style.TextAlignVert = AlignVertEnum.Top;
            pageTab.Cells[0, 2].Text = sistema;
            pageTab.Cells[0, 2].Style.TextAlignHorz = AlignHorzEnum.Center;
            pageTab.Cells[0, 2].Style.TextAlignVert = AlignVertEnum.Top;
            pageTab.Cells[0, 3].Text = pageCounter;
            pageTab.Cells[0, 3].Style.TextAlignHorz = AlignHorzEnum.Right;
            pageTab.Cells[0, 3].Style.TextAlignVert = AlignVertEnum.Top;

            pageTab.Rows[0].Style.FontSize = this._dcpf.CeFontSize;

            return pageTab;
        }
        

        /// <summary>
        /// Splits the group's items into numbered pages (1, 2, ...) so that no page passes
        /// MAX_TEST_NUM_ITEM test rows. Every item has the same number of tests (TestDict is shared
        /// by the group), so the split is a running sum.
        /// </summary>
        private Dictionary<int,List<string>> GetPagesItems(string dKey)
        {
            var dPagItem = new Dictionary<int, List<string>>();

            try
            {
                int iTestCount = 0;

                foreach(var il in this._dictCertifCe[dKey].ListItemsLabels)
                {
                    // Adds this item's test rows to the running total before deciding whether it
                    // still fits on the current page.
                    iTestCount += this._dictCertifCe[dKey].TestDict.Keys.Count;

                    // Starts a new page when the total reaches the limit, or for the very first
                    // item. For example, with 10 tests per item, items 1–4 reach 40 and stay on
                    // page 1, while item 5 reaches 50 and opens page 2. With 45 or more tests,
                    // each item gets its own page.
                    if (iTestCount >= MAX_TEST_NUM_ITEM || dPagItem.Count == 0)
                    {
                        List<string> ts = new List<string>();
                        ts.Add(il);
                        dPagItem.Add(dPagItem.Keys.Count + 1, ts);
                        // The new page already holds the current item, so the count restarts at
                        // that item's tests rather than zero.
                        iTestCount = this._dictCertifCe[dKey].TestDict.Keys.Count;
                    }
                    else
                        dPagItem[dPagItem.Keys.Count].Add(il);
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) GetPagesItems - EXCEPTION: " + ex.Message);
            }

            return dPagItem;
        }

        /// <summary>
        /// Closes a horizontal block. It fills the standard column header and the standard cell
        /// spanning the block's item rows, then adds a "Table 1" caption row, marked as continuing
        /// when bMultiPag is set. The caption and the row two above the header are spanned across
        /// all but the last column.
        /// </summary>
        private void SetEndTable(RenderTableDocCE rndTab, int headerRow, ref int currRow, string dKey, int lastCol, int spanRowLast, bool bMultiPag)
        {
            try
            {
                // Header cell for the standard column, rotated like the test names.
                rndTab.Cells[headerRow, lastCol].Text = FppTranslatorMsg.GetValue("ID_SPEC_ARMON", "");
                rndTab.Cells[headerRow, lastCol].Style.TextAngle = 90;
                rndTab.Cells[headerRow, lastCol].Style.TextAlignHorz = AlignHorzEnum.Center;
                rndTab.Cells[headerRow, lastCol].Style.TextAlignVert = AlignVertEnum.Center;
                rndTab.Cells[headerRow, lastCol].CellStyle.Borders.All = LineDef.Default;

                rndTab.Cells[headerRow + 1, lastCol].Text = this._dictCertifCe[dKey].JobNorm;
                rndTab.Cells[headerRow + 1, lastCol].Style.TextAlignHorz = AlignHorzEnum.Center;
                rndTab.Cells[headerRow + 1, lastCol].Style.TextAlignVert = AlignVertEnum.Center;
                rndTab.Cells[headerRow + 1, lastCol].CellStyle.Borders.All = LineDef.Default;
                // Covers all item rows of the block with one merged cell. spanRowLast must equal
                // the number of item rows written since headerRow.
                rndTab.Cells[headerRow + 1, lastCol].SpanRows = spanRowLast;

                // The caption goes on the row after the spacer row, and currRow is left pointing
                // there for the caller.
                rndTab.AddEmptyRow(ref currRow, this._headlogoCfg.HeaderRowH);

                // Continued blocks get a "(continued)" caption and a bold ">>" in the last column,
                // which the caption span leaves free.
                if (bMultiPag)
                {
                    rndTab.Cells[currRow, 0].Text = FppTranslatorMsg.GetValue("ID_TABELLA", "") + " 1 (" + FppTranslatorMsg.GetValue("ID_CONTINUA", "") + ") ";
                    rndTab.Cells[currRow, rndTab.Cols.Count - 1].Text = ">>";
                    rndTab.Cells[currRow, rndTab.Cols.Count - 1].Style.TextAlignHorz = AlignHorzEnum.Center;
                    rndTab.Cells[currRow, rndTab.Cols.Count - 1].Style.FontBold = true;
                    rndTab.Cells[currRow, rndTab.Cols.Count - 1].Style.FontSize = 12;
                }
                else
                    rndTab.Cells[currRow, 0].Text = FppTranslatorMsg.GetValue("ID_TABELLA", "") + " 1";

                rndTab.Cells[currRow, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
                rndTab.Cells[currRow, 0].Style.FontBold = true;
                rndTab.Cells[currRow, 0].SpanCols = rndTab.Cols.Count - 1;

                // Widens cell 0 of the row two above the header row across the same columns as the
                // caption.
                rndTab.Cells[headerRow - 2, 0].SpanCols = rndTab.Cols.Count - 1;
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) SetEndTable - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Groups the job's items by reference standard and conformity system, and fills each
        /// group's NormaObj. The first item of a group sets the shared fields. Every item adds its
        /// laboratory, usage, serial ids, label and certificate data.
        /// </summary>
        private void LoadData()
        {
            try
            {
                foreach(var l in this._itemsLabels.Keys)
                {
                    string idStruct = QueryHandler.GetIdStruct(this._jobName, l);

                    GetCertifCeDataPerfAttObj gcdp = QueryHandler.GetCertifCeDataPerfAtt(idStruct);


                    // Grouping key. For example, items whose standard is "A" and whose system is
                    // "1" share the key "A|1" and therefore one declaration.
                    string dictKey = gcdp.DirettivaRiferimento + "|" + gcdp.AOC1;

                    // Shared fields come from the first item seen for the key. Later items of the
                    // same group do not override them, even where their own data differs.
                    if (!this._dictCertifCe.ContainsKey(dictKey))
                    {
                        this._dictCertifCe[dictKey] = new NormaObj();

                        // The standard and system select the marking rules, which supply the RTF
                        // template file for the group.
                        NormeMarcaturaCeObj nmc = QueryHandler.GetNormeMarcaturaCeObj(gcdp.DirettivaRiferimento, gcdp.AOC1);

                        this._dictCertifCe[dictKey].RtfFile = nmc.ModelloDichiarazioneDop;

                        this._dictCertifCe[dictKey].JobDop = this.GetJobNameDOP();
                        this._dictCertifCe[dictKey].BrandSerieJob = this.GetBrandSerieJob(gcdp, idStruct);

                        this._dictCertifCe[dictKey].FirmInfo = this.GetFirmInfo();
                        this._dictCertifCe[dictKey].InfoEtichettaCe = this.GetInfoEtichettaCE();
                        this._dictCertifCe[dictKey].JobName = _jobName;
                        this._dictCertifCe[dictKey].JobAgent = _agentName;
                        this._dictCertifCe[dictKey].JobAgentComplete = this.GetAgentComplete();
                        // System text is the translated ID_SISTEMA followed by the AOC value.
                        this._dictCertifCe[dictKey].Aoc = FppTranslatorMsg.GetValue("ID_SISTEMA", "") + " " + gcdp.AOC1;

                        // Only system "1" carries a certificate number; every other system shows
                        // "-" for the [NC_AOC] tag.
                        if (gcdp.AOC1 == "1")
                            this._dictCertifCe[dictKey].NumCertCE = gcdp.NumeroCertificatoCe;
                        else
                            this._dictCertifCe[dictKey].NumCertCE = "-";
                        
                        this._dictCertifCe[dictKey].OpeningType = this.GetOpeningType(gcdp);

                        this._dictCertifCe[dictKey].JobNorm = gcdp.DirettivaRiferimento;
                        this._dictCertifCe[dictKey].JobDescr = QueryHandler.GetJobDescr(_jobName);

                        CommessaCustomerSite ccs = QueryHandler.GetJobInfoCustomerSite(_jobName);

                        this._dictCertifCe[dictKey].Customer = ccs.RagioneSociale;
                        this._dictCertifCe[dictKey].Construction = ccs.RagioneSocialeCantiere;
                        this._dictCertifCe[dictKey].Manager = FppTranslatorMsg.GetValue("ID_TITOLARE", "");
                        this._dictCertifCe[dictKey].LegalRepr = FppTranslatorMsg.GetValue("ID_LEGALE_RAPPR", "");
                        // Uses the current date in day/month/year form for the [DATE] tag.
                        this._dictCertifCe[dictKey].Date = DateTime.Now.ToString("dd/MM/yyyy");
                        this._dictCertifCe[dictKey].DeliveryDate = QueryHandler.GetJobDataConsegna(this._jobName);
                    }

                    // Laboratories are de-duplicated by name. The id text and the display text are
                    // stored under the same key, so both dictionaries keep matching entries.
                    if (!this._dictCertifCe[dictKey].DictLabsId.ContainsKey(gcdp.Laboratorio))
                    {
                        string strLabId = GetStringLabId(gcdp);
                        this._dictCertifCe[dictKey].DictLabsId.Add(gcdp.Laboratorio, strLabId);

                        string labStr = GetStringLab(gcdp);
                        this._dictCertifCe[dictKey].DictLabs.Add(gcdp.Laboratorio, labStr);
                    }

                    // Usage descriptions are de-duplicated, keeping the order of first appearance.
                    if (!this._dictCertifCe[dictKey].ListUsage.Contains(gcdp.DescrUso))
                        this._dictCertifCe[dictKey].ListUsage.Add(gcdp.DescrUso);

                    // Serial ids are appended with a trailing comma each. RenderRTFPage strips the
                    // final comma before the text is used.
                    var ids = QueryHandler.GetMatMobCe(this._jobName, l);
                    foreach (var strIds in ids)
                        this._dictCertifCe[dictKey].MatMobCE += strIds + ",";

                    // Labels and certificate data are appended per item, so a group's
                    // ListItemsLabels follows the _itemsLabels key order.
                    this._dictCertifCe[dictKey].ListItemsLabels.Add(l);
                    this._dictCertifCe[dictKey].ListCertifCe.Add(gcdp);
                }
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) LoadData - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the group's RTF template by plain string replacement of bracketed tags. Each tag
        /// is closed by "]", so "[M]" does not touch "[M1]" and the order of replacements does not
        /// matter.
        /// </summary>
        private void ReplaceTagsRtfFile(ref string rtfText, string dictK)
        {
            try
            {
                rtfText = rtfText.Replace("[NDOP]", this._dictCertifCe[dictK].JobDop);
                rtfText = rtfText.Replace("[ID]", this._dictCertifCe[dictK].BrandSerieJob);
                rtfText = rtfText.Replace("[SN]", this._dictCertifCe[dictK].MatMobCE);
                rtfText = rtfText.Replace("[D1]", this._dictCertifCe[dictK].FirmInfo);
                rtfText = rtfText.Replace("[D2]", this._dictCertifCe[dictK].InfoEtichettaCe);
                rtfText = rtfText.Replace("[S2]", this._dictCertifCe[dictK].JobName);

                // Joins the laboratory display texts with commas. LoadData adds one laboratory per
                // item, so a group normally has at least one entry.
                string labstring = string.Empty;
                foreach (string s in this._dictCertifCe[dictK].DictLabs.Keys)
                    labstring += this._dictCertifCe[dictK].DictLabs[s] + ",";
                labstring = labstring.Remove(labstring.Length - 1); //remove last ','
                
                rtfText = rtfText.Replace("[S3]", labstring);

                // Joins the usage descriptions with commas, in insertion order.
                string strUsage = string.Empty;
                foreach (string s in this._dictCertifCe[dictK].ListUsage)
                    strUsage += s + ",";
                strUsage = strUsage.Remove(strUsage.Length - 1);

                rtfText = rtfText.Replace("[U]", strUsage);

                // Joins the laboratory id texts with commas, in the same key order as DictLabs.
                string strLabsId = string.Empty;
                foreach (string s in this._dictCertifCe[dictK].DictLabsId.Keys)
                    strLabsId += this._dictCertifCe[dictK].DictLabsId[s] + ",";
                strLabsId = strLabsId.Remove(strLabsId.Length - 1);

                rtfText = rtfText.Replace("[LABID]", strLabsId);
                rtfText = rtfText.Replace("[M]", this._dictCertifCe[dictK].JobAgent);
                rtfText = rtfText.Replace("[M1]", this._dictCertifCe[dictK].JobAgentComplete);
                rtfText = rtfText.Replace("[AOC]", this._dictCertifCe[dictK].Aoc);
                rtfText = rtfText.Replace("[NC_AOC]", this._dictCertifCe[dictK].NumCertCE);
                rtfText = rtfText.Replace("[S1]", this._dictCertifCe[dictK].OpeningType);
                rtfText = rtfText.Replace("[N1]", this._dictCertifCe[dictK].JobNorm);
                rtfText = rtfText.Replace("[DC]", this._dictCertifCe[dictK].JobDescr);
                rtfText = rtfText.Replace("[CL]", this._dictCertifCe[dictK].Customer);
                rtfText = rtfText.Replace("[CN]", this._dictCertifCe[dictK].Construction);
                rtfText = rtfText.Replace("[TI]", this._dictCertifCe[dictK].Manager);
                rtfText = rtfText.Replace("[LR]", this._dictCertifCe[dictK].LegalRepr);
                rtfText = rtfText.Replace("[DATE]", this._dictCertifCe[dictK].Date);
                rtfText = rtfText.Replace("[DLVRY_DATE]", this._dictCertifCe[dictK].DeliveryDate);
            }
            catch (Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) ReplaceTagsRtfFile - EXCEPTION: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds "name (id)" for a laboratory. NumIdentif is used when present. Otherwise the id
        /// comes from a fixed table matched against substrings of the laboratory name. When both
        /// brand and series are "(ALL)", the translated alternative-method text replaces the name.
        /// </summary>
        private string GetStringLabId(GetCertifCeDataPerfAttObj gcdp)
        {
            string str = string.Empty;

            try
            {
                string codLab = string.Empty;

                if (string.IsNullOrEmpty(gcdp.NumIdentif))
                {
                    // Checks run top to bottom and the first substring found wins. A name matching
                    // none of them leaves codLab empty, giving "name ()".
                    if (gcdp.Laboratorio.Contains("GIORDANO"))
                        codLab = "0407";
                    else if (gcdp.Laboratorio.Contains("CSI"))
                        codLab = "0497";
                    else if (gcdp.Laboratorio.Contains("TREVISO"))
                        codLab = "1600";
                    else if (gcdp.Laboratorio.Contains("EUROFINS"))
                        codLab = "0477";
                    else if (gcdp.Laboratorio.Contains("ISTEDIL"))
                        codLab = "0529";
                    else if (gcdp.Laboratorio.Contains("ITC"))
                        codLab = "0970";
                    else if (gcdp.Laboratorio.Contains("SGM"))
                        codLab = "1676";
                    else if (gcdp.Laboratorio.Contains("IFT"))
                        codLab = "0757";
                    else if (gcdp.Laboratorio.Contains("ICIM"))
                        codLab = "0425";
                    else if (gcdp.Laboratorio.Contains("LEGNO LEGNO"))
                        codLab = "1709";
                    else if (gcdp.Laboratorio.Contains("IRCCOS"))
                        codLab = "1994";
                    
                    // Brand and series are compared case-insensitively with "(ALL)", and both must
                    // match for the translated text to be used.
                    if (gcdp.Marca.ToUpper() == "(ALL)" && gcdp.Serie.ToUpper() == "(ALL)")
                        str = FppTranslatorMsg.GetValue("ID_SECONDO_METODOTAB", "") + " (" + codLab + ")";
                    else
                        str = gcdp.Laboratorio + " (" + codLab + ")";
                }
                else
                {
                    if (gcdp.Marca.ToUpper() == "(ALL)" && gcdp.Serie.ToUpper() == "(ALL)")
                        str = FppTranslatorMsg.GetValue("ID_SECONDO_METODOTAB", "") + " (" + gcdp.NumIdentif + ")";
                    else
                        str = gcdp.Laboratorio + " (" + gcdp.NumIdentif + ")";
                }
            }
            catch(Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) GetStringLabId - EXCEPTION: " + ex.Message);
            }

            return str;
        }

        /// <summary>
        /// Gives the [ID] tag text. When both brand and series are "(ALL)", it queries the
        /// structure's profile series; otherwise it returns "brand series" separated by a space.
        /// </summary>
        private string GetBrandSerieJob(GetCertifCeDataPerfAttObj gcdp, string idstruct)
        {
            string str = string.Empty;

            try
            {
                if (gcdp.Marca.ToUpper() == "(ALL)" && gcdp.Serie.ToUpper() == "(ALL)")
                    str = QueryHandler.GetSerieProfiliItem(idstruct);
                else
                    str = gcdp.Marca + " " + gcdp.Serie;
            }
            catch(Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) GetBrandSerieJob - EXCEPTION: " + ex.Message);
            }

            return str;
        }

        /// <summary>
        /// Gives the laboratory display text. A case-insensitive "(ALL)" is replaced by the
        /// translated alternative-method text; any other name is returned as is.
        /// </summary>
        private string GetStringLab(GetCertifCeDataPerfAttObj gcdp)
        {
            string str = string.Empty;

            try
            {
                if (gcdp.Laboratorio.ToUpper() == "(ALL)")
                    str = FppTranslatorMsg.GetValue("ID_SECONDO_METODOTAB", "");
                else
                    str = gcdp.Laboratorio;
            }
            catch(Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) GetStringLab - EXCEPTION: " + ex.Message);
            }

            return str;
        }

        /// <summary>
        /// Gives the [S1] tag text. When neither brand nor series is "(ALL)", it returns the
        /// opening type followed by the translated SERIE_3, the series and the brand. If either is
        /// "(ALL)", it returns only the opening type.
        /// </summary>
        private string GetOpeningType(GetCertifCeDataPerfAttObj gcdp)
        {
            string str = string.Empty;

            try
            {
                if (gcdp.Marca.ToUpper() != "(ALL)" && gcdp.Serie.ToUpper() != "(ALL)")
                    str = gcdp.TipoApertura + " " + FppTranslatorMsg.GetValue("SERIE_3","") + " " + gcdp.Serie + " " + gcdp.Marca;
                else
                    str = gcdp.TipoApertura;
            }
            catch(Exception ex)
            {
                LogUtils.WriteLogException("(RenderPerfAttestationDocCE) GetOpeningType - EXCEPTION: " + ex.Message);
            }

            return str;
        }


    }
}
