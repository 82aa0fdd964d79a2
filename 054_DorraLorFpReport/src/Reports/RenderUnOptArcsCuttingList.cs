/*
 * Builds an arc cutting list as a C1 print table of twelve columns and adds it to the document
 * body once all of its rows exist. The constructor collects every arc item from the job items and
 * groups them by profile code. It can also group them by profile class and by element type, and it
 * sorts each code list by the configured length value. It then picks one render path. Each profile
 * block is a header row holding a RenderProfile summary, followed by bands of four rows, each band
 * holding up to three arc cuts. The render helpers pass one row index by ref, so they must run in
 * order on the same index. When class accounting is checked, a table of weights per class is added
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;
using DorraLor.FpReport.Reports.Drawings;
using System.Drawing;
using BrareRel;
using DorraLor.FpReport.DataSources.Cache;
using DorraLor.FpReport.DataSources;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using FppTranslator;
using DorraLor.FpPro.Dal_m.BL;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Wpf.CC;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// The class is itself the table placed in the document, so every helper writes straight into
    /// its own Rows and Cells rather than building a separate table.
    /// </summary>
    public class RenderUnOptArcsCuttingList : RenderTable
    {
        #region Atributi

        /// <summary>
        /// Font size read from the page options in the constructor; every cell and nested table in
        /// this report uses it.
        /// </summary>
        private int _currentRegularFontSize;
        /// <summary>
        /// Line width from the same page options, copied into each RenderProfile data block.
        /// </summary>
        private int _currentRegularLineWidth;
        /// <summary>
        /// Print groups loaded once in the constructor; CheckIfClassIsPrintable searches this list
        /// by class name.
        /// </summary>
        private List<GruppiStampaInfo> _lstPrintableClass;
        /// <summary>
        /// The twelve columns form three slots of four. TOTCOLNUMB / 4 = 3 is the number of arc
        /// cuts per band, and slot k starts at column 4k (0, 4 or 8).
        /// </summary>
        const int TOTCOLNUMB = 12;

        /// <summary>
        /// Source of the arc items. Its entries are also searched by item to divide quantities and
        /// totals when a single item's list is printed without header.
        /// </summary>
        private List<JobItemInfo> _jobItems;

        /// <summary>
        /// Menu whose checkboxes choose class grouping, class accounting and per-item division; it
        /// is read both in the constructor and while rendering.
        /// </summary>
        private MainMenuExp _mainMenuExp;
        /// <summary>
        /// Written by RenderByClassInfo and read right after each call to decide whether that class
        /// table starts on a new page.
        /// </summary>
        private bool _pgBroken;

        /// <summary>
        /// Code → sorted arc list, filled only when not printing by class; RenderLsa reads it when
        /// sorting by code.
        /// </summary>
        Dictionary<string, List<FPProItemData>> _dctLsaGroupedByCode = new Dictionary<string, List<FPProItemData>>();
        /// <summary>
        /// Class → code → sorted arc list, filled only when printing by class; RenderLsaByClass
        /// reads it when sorting by code.
        /// </summary>
        Dictionary<string, Dictionary<string, List<FPProItemData>>> _dctLsaGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
        /// <summary>
        /// Class → element type → code → arc list, filled only when printing by class with the
        /// utilization sort chosen.
        /// </summary>
        Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> _dctLsaGroupedByClassTypeByUse = new Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>>();
        /// <summary>
        /// Element type → code → arc list, filled only when printing flat with the utilization sort
        /// chosen.
        /// </summary>
        Dictionary<int, Dictionary<string, List<FPProItemData>>> _dctLsaGroupedByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();

        /// <summary>
        /// When false, RenderLsa adds a total weight row instead of setting the title. Together
        /// with the separate-list checkboxes it also makes quantities, lengths and weights be
        /// divided by the job item quantity.
        /// </summary>
        bool _header = true;

        //Default page body height
        private int _bodyHDefaultPage;

        /// <summary>
        /// Stays empty until UpdateReportTitle runs. That happens only on a render path that
        /// reaches it, so it stays empty when there is nothing to print.
        /// </summary>
        public string TitleMessage = string.Empty;

        #endregion

        #region Costruttori

        /// <summary>
        /// Leaves every field at its default: no columns are sized, no data is grouped and nothing
        /// is added to a document.
        /// </summary>
        public RenderUnOptArcsCuttingList()
        {
        }

        /// <summary>
        /// Does all the work in order: read configuration, size columns, group, sort, optionally
        /// regroup by use, render rows, optionally add the class summary, then attach itself to
        /// doc.Body. Constructing it therefore changes the document.
        /// </summary>
        public RenderUnOptArcsCuttingList(C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp, bool header = true)
            : base(1, TOTCOLNUMB)
        {
            _header = header;

            _mainMenuExp = mainMenuExp;

            _jobItems = jobItems;

            // recupero parametri di stampa
            DrawPageOptions _currentDrawPageOptions = ConfigRead.ReadPageDrawOpt("RENDERUNOPTARCCUTTINGLIST", "PAGEOPTIONS");

            // Font size and line width come from the RENDERUNOPTARCCUTTINGLIST section so this
            // report can be styled apart from others.
            _currentRegularFontSize = _currentDrawPageOptions.pageFontSize;
            _currentRegularLineWidth = _currentDrawPageOptions.pageLineDrawWidth;
            // default org/altezza
            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;

            // The default FPPro connection string is used unless the system database type equals
            // the MySQL value, in which case the MySQL string replaces it.
            string ConnectionString = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
            {
                ConnectionString = FPPDbConnIni.FPProMySql.ConnectionString;
            }

            // Runs on every construction, before the printable class query below, with the chosen
            // connection string and the system MDB path, database type and SQL path.
            QueryHandler.InitQueryHandler(ConnectionString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            _lstPrintableClass = QueryHandler.GetAllPrintableClass();

            this.Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;

            this.Width = FppUtility.RepWidth;

            // Nine narrow columns of 10 take 90 units, so each of the three wide columns gets
            // (RepWidth − 90) / 3. With RepWidth 270, for example, each wide column is 60 and the
            // twelve widths add up to 270.
            Cols[0].Width = Cols[4].Width = Cols[8].Width = 10;
            Cols[1].Width = Cols[5].Width = Cols[9].Width = ((FppUtility.RepWidth - 90d) / 3d);
            Cols[2].Width = Cols[6].Width = Cols[10].Width = 10;
            Cols[3].Width = Cols[7].Width = Cols[11].Width = 10;
            // Auto sizing lets rows grow to fit the nested tables and images placed in them.
            this.RowSizingMode = TableSizingModeEnum.Auto;

            #region raggruppamento commesse multipli per codice

            // Local rather than a field because, beyond the render dictionaries, only the class
            // weight summary at the end needs it; it keeps the unsorted lists.
            Dictionary<string, Dictionary<string, List<FPProItemData>>> dcLsaGroupedByClassByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
            Dictionary<string, List<FPProItemData>> dcLsaGroupedByCode = new Dictionary<string, List<FPProItemData>>();

            foreach (JobItemInfo jobItemInfo in _jobItems)
            {
                // Grouping happens per job item, so the same code can appear once per job item;
                // the branches below merge those groups.
                var groupedByProfCode = from lsa in jobItemInfo.LSAList
                                        group lsa by lsa.code;

                // With class printing, items go only into the class → code dictionary; the flat
                // dictionary stays empty.
                if (_mainMenuExp.chkPrintArcsByClass.IsChecked == true)
                {
                    GroupByProfClass(dcLsaGroupedByClassByCode, groupedByProfCode);
                }
                else
                {
                    // The first group seen for a code is stored as a new list; groups from later
                    // job items with the same code are appended to it, so each code appears once.
                    foreach (var LsaList in groupedByProfCode)
                    {
                        if (dcLsaGroupedByCode.ContainsKey(LsaList.Key))
                        {
                            dcLsaGroupedByCode[LsaList.Key].AddRange(LsaList);
                        }
                        else
                            dcLsaGroupedByCode.Add(LsaList.Key, LsaList.ToList());
                    }

                    // The class summary needs the class grouping even when the list itself is
                    // printed flat, so the same groups are filed twice in this case.
                    if (_mainMenuExp.chkArcsAccountByClass.IsChecked == true)
                    {
                        GroupByProfClass(dcLsaGroupedByClassByCode, groupedByProfCode);
                    }
                }
            }
            #endregion

            #region applicazione eventuali ordinamenti
            // ASC
            if (RendererCutList.CurrentMainMenuConfig.rdbSortAscending.IsChecked == true)
            {
                // Sorting copies each list into a new one (OrderBy with ToList), so
                // dcLsaGroupedByClassByCode keeps the unsorted order. Only the summary reads that
                // dictionary, and it only adds up values.
                if (_mainMenuExp.chkPrintArcsByClass.IsChecked == true)
                {
                    foreach (var grp in dcLsaGroupedByClassByCode)
                    {
                        Dictionary<string, List<FPProItemData>> sortedLstByCode = new Dictionary<string, List<FPProItemData>>();
                        foreach (var item in grp.Value)
                        {
                            // The sort key is the Values entry at the length index that the main
                            // menu config gives for the arc cutting list. Items with equal keys
                            // keep their merged order because OrderBy is stable.
                            sortedLstByCode.Add(item.Key, item.Value.OrderBy(lngth => lngth.Values[RendererCutList.CurrentMainMenuConfig.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingListArc)]).ToList());
                        }

                        _dctLsaGroupedByClassTypeByCode.Add(grp.Key, sortedLstByCode);
                    }
                }
                else
                {
                    // Flat mode fills _dctLsaGroupedByCode in the same way, one sorted list per
                    // code.
                    foreach (var item in dcLsaGroupedByCode)
                    {
                        _dctLsaGroupedByCode.Add(item.Key, item.Value.OrderBy(lsa => lsa.Values[RendererCutList.CurrentMainMenuConfig.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingListArc)]).ToList());
                    }
                }
            }
            // DESC
            else
            {
                // Mirror of the ascending branch with OrderByDescending; any sort choice other
                // than ascending ends up here.
                if (_mainMenuExp.chkPrintArcsByClass.IsChecked == true)
                {
                    foreach (var grp in dcLsaGroupedByClassByCode)
                    {
                        Dictionary<string, List<FPProItemData>> sortedLstByCode = new Dictionary<string, List<FPProItemData>>();
                        foreach (var item in grp.Value)
                        {
                            sortedLstByCode.Add(item.Key, item.Value.OrderByDescending(lngth => lngth.Values[RendererCutList.CurrentMainMenuConfig.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingListArc)]).ToList());
                        }

                        _dctLsaGroupedByClassTypeByCode.Add(grp.Key, sortedLstByCode);
                    }
                }
                else
                {
                    foreach (var item in dcLsaGroupedByCode)
                    {
                        _dctLsaGroupedByCode.Add(item.Key, item.Value.OrderByDescending(lsa => lsa.Values[RendererCutList.CurrentMainMenuConfig.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingListArc)]).ToList());
                    }
                }
            }


            //////////////////////////////////////////
            // raggruppamento per utilizzo
            //////////////////////////////////////////
            if (RendererCutList.CurrentMainMenuConfig.rdbSortByUilization.IsChecked == true)
            {
                // Works on the already sorted class dictionaries, so lists inside each element
                // type keep the length order chosen above.
                if (_mainMenuExp.chkPrintArcsByClass.IsChecked == true) //classe PROFILO
                {
                    foreach (var grp in _dctLsaGroupedByClassTypeByCode)
                    {
                        // A fresh element type dictionary per class keeps element types of
                        // different classes apart.
                        Dictionary<int, Dictionary<string, List<FPProItemData>>> dctLsaGroupedByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();

                        foreach (var item in grp.Value) //quelli sopra ordinati
                        {
                            // The same code never reaches GroupByUse twice for one target
                            // dictionary, because codes are unique keys inside each class
                            // dictionary.
                            GroupByUse(item.Key, dctLsaGroupedByUse, item.Value);
                        }

                        _dctLsaGroupedByClassTypeByUse.Add(grp.Key, dctLsaGroupedByUse);
                    }
                }
                #region code
                else
                {
                    // Codes are unique in _dctLsaGroupedByCode, so each one adds at most one entry
                    // per element type to the shared dictionary.
                    foreach (var item in _dctLsaGroupedByCode)
                    {
                        GroupByUse(item.Key, _dctLsaGroupedByUse, item.Value);
                    }
                }
                #endregion
            }

            #endregion

            // Exactly one render path runs, chosen by the same checkbox that chose which
            // dictionaries were filled.
            if (_mainMenuExp.chkPrintArcsByClass.IsChecked == true)
            {
                RenderLsaByClass();
            }
            else
            {
                RenderLsa();
            }

            if (_mainMenuExp.chkArcsAccountByClass.IsChecked == true)
            {
                // Computed after rendering, so the summary is placed relative to the rows the
                // render path produced.
                int currRow = this.Rows.Count - 2;
                // Passes the unsorted class grouping, which is filled whenever class printing or
                // class accounting is checked.
                RenderResocontoTable(doc, dcLsaGroupedByClassByCode, currRow);
            }
            // Added only at the end, so the document receives the table with all rows, spans and
            // nested objects already set.
            doc.Body.Children.Add(this);
        }

        /// <summary>
        /// Renders the flat layout: one block per code, either straight from the code dictionary or
        /// per element type. It then adds either the title or a total weight row, and finally the
        /// footnote.
        /// </summary>
        private void RenderLsa()
        {
            int defaultTempHeight = _bodyHDefaultPage;

            // Running sum of profile weights already divided by 1000; only the total weight row
            // shown when _header is false uses it.
            double totWeight_distinct = 0;

            // With both dictionaries empty nothing is written, not even the footnote, and
            // TitleMessage stays empty.
            if (_dctLsaGroupedByCode.Count > 0 || _dctLsaGroupedByUse.Count > 0)
            {
                // With the table still holding only the single row from the base constructor, this
                // is −1, so the first pre-increment insert lands at row 0.
                int indexCurrRow = this.Rows.Count - 2;

                int totRepLstPieces = 0;
                double totClassWeight = 0;
                int totClassPieces = 0;

                // The element type dictionary is filled only when the utilization sort was chosen
                // in the constructor, so the else branch prints nothing otherwise.
                if (RendererCutList.CurrentMainMenuConfig.rdbSortByCode.IsChecked == true)
                {
                    foreach (var group in _dctLsaGroupedByCode)
                    {
                        List<FPProItemData> Lstlsa = group.Value;
                        RenderByCodeOrUse(defaultTempHeight, ref indexCurrRow, ref totRepLstPieces, ref totClassWeight, ref totClassPieces, Lstlsa, ref totWeight_distinct);
                    }
                }
                else
                {
                    // Element types come in the order they were first met, and codes inside each
                    // in the order GroupByUse added them.
                    foreach (var uses in _dctLsaGroupedByUse)
                    {
                        foreach (var group in uses.Value)
                        {
                            List<FPProItemData> Lstlsa = group.Value;
                            RenderByCodeOrUse(defaultTempHeight, ref indexCurrRow, ref totRepLstPieces, ref totClassWeight, ref totClassPieces, Lstlsa, ref totWeight_distinct);
                        }
                    }
                }


                // With a header the piece count goes into the title; without one the weight is
                // printed inside the table instead.
                if (_header)
                {
                    UpdateReportTitle(totRepLstPieces);
                }
                else
                {
                    // A row holding only a space acts as a spacer before the total weight row.
                    indexCurrRow++;
                    Rows.Insert(indexCurrRow);
                    Cells[indexCurrRow, 0].Text = " ";

                    indexCurrRow++;
                    Rows.Insert(indexCurrRow);

                    // The nested two-column table (label 150, value 50) sits in column 3 spanning
                    // three columns, with bold label and value.
                    Cells[indexCurrRow, 3].SpanCols = 3;
                    RenderTable totalWeightTable = new RenderTable(1, 2);
                    totalWeightTable.CellStyle.Borders.All = null;
                    totalWeightTable.Cols[0].Width = 150;
                    totalWeightTable.Cols[1].Width = 50;
                    FppUtility.RepStyle.SetBoldCellStyle(totalWeightTable.Cells[0, 0], FppTranslatorMsg.GetValue("PESO_TOTALE_2"), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
                    // Formatted with one decimal place from the sum gathered by RenderByCodeOrUse.
                    FppUtility.RepStyle.SetBoldCellStyle(totalWeightTable.Cells[0, 1], MeasurementUnits.FormatMass(totWeight_distinct, true, 1, 1), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
                    Cells[indexCurrRow, 3].RenderObject = totalWeightTable;
                    //imposto allineamento
                    Cells[indexCurrRow, 3].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
                    Cells[indexCurrRow, 3].CellStyle.Borders.All = LineDef.Default;
                }

                // Adds the "(*)" note that explains the asterisk after each development length.
                AddCurrConfigInfo(indexCurrRow);
            }
        }

        /// <summary>
        /// Renders one profile block: a header row with the profile summary, then the bands of arc
        /// cuts. It adds this profile's piece count, weight and weight / 1000 to the caller's
        /// totals through the ref parameters.
        /// </summary>
        void RenderByCodeOrUse(int defaultTempHeight, ref int indexCurrRow, ref int totRepLstPieces, ref double totClassWeight, ref int totClassPieces, List<FPProItemData> Lstlsa, ref double jobTotWeightSum)
        {
            // Only the first item's class is checked. LINQ groups are never empty, so Lstlsa[0]
            // exists; a skipped class adds no rows and no totals.
            if (CheckIfClassIsPrintable(Lstlsa[0].classType))
            {
                bool setBackColor = false;
                double weight = 0;
                int totLength = 0;

                int indexCurrRowEntry;
                // This row is reserved before the cuts are written and receives the RenderProfile
                // once the totals are known.
                Rows.Insert(++indexCurrRow);
                indexCurrRowEntry = indexCurrRow;
                Cells[indexCurrRow, 0].SpanCols = TOTCOLNUMB;
                // Reset per profile; RenderLsaInfo sets it on the first item (i = 0), because 0 %
                // 3 == 0 starts a new band.
                int indexCurrRowItem = 0;

                #region inserimento campioni
                // Each item increments totRepLstPieces once through RenderLsaInfo, so the count is
                // items, not summed quantities.
                for (int i = 0; i < Lstlsa.Count; i++)
                {
                    FPProItemData lsa = Lstlsa[i];

                    RenderLsaInfo(defaultTempHeight, ref indexCurrRow, ref totRepLstPieces, ref totClassPieces, lsa, ref setBackColor, ref weight, ref totLength, ref indexCurrRowItem, i);
                }
                #endregion
                #region render total weight
                // Example: two items 1500 × 2 and 800 × 1 give totLength 3800; with density 1.2
                // for the code, weight is 4560 and totWeight is 4.56.
                weight = totLength * ProfileCache.GetDensity(Lstlsa[0].code);

                RenderProfileStructData rpStrtData = new RenderProfileStructData();
                rpStrtData.currentRegularLineWidth = _currentRegularLineWidth;
                rpStrtData.totNumbPieces = Lstlsa.Count();
                rpStrtData.dxfFile = Lstlsa[0].dxfFile;
                rpStrtData.ProfileMirroring = Lstlsa[0].ProfileMirroring;
                rpStrtData.usage = Lstlsa[0].usage;
                rpStrtData.series = Lstlsa[0].series;
                rpStrtData.code = Lstlsa[0].code;
                rpStrtData.externalTreatment = Lstlsa[0].externalTreatment;
                rpStrtData.internalTreatment = Lstlsa[0].internalTreatment;
                rpStrtData.Description = Lstlsa[0].Description;
                // A single item's list printed without header shows figures per unit of the job
                // item, found by matching the first arc's item.
                if (_mainMenuExp.chkArcSeparateFromItemLstOne.IsChecked.Value && !_header)
                {
                    // Find returns the first job item whose item matches; the quantity divides
                    // both length and weight.
                    var quantity = _jobItems.Find(x => x.item == Lstlsa[0].item).quantity;
                    rpStrtData.totLength = totLength / quantity;
                    rpStrtData.totWeight = weight / quantity / 1000;
                }
                else
                {
                    rpStrtData.totLength = totLength;
                    rpStrtData.totWeight = weight / 1000;
                }

                // Uses the RENDERPROFILE section of this report's configuration for the profile
                // drawing and text.
                RenderProfile rp = new RenderProfile(rpStrtData, "RENDERUNOPTARCCUTTINGLIST", "RENDERPROFILE", null, 0);

                /// Merge tutte le celle della riga
                Cells[indexCurrRowEntry, 0].RenderObject = rp;
                // Spans all twelve columns, so the profile summary occupies the whole reserved
                // header row.
                Cells[indexCurrRowEntry, 0].SpanCols = Cols.Count;
                #endregion

                totClassWeight += weight;
                // Adds weight / 1000 before any per-item division; RenderLsa prints this sum in
                // its total weight row.
                jobTotWeightSum += weight / 1000;
            }
        }

        /// <summary>
        /// Renders the class layout. Each printable class gets spacer rows, a class label table and
        /// its profile blocks, and then its piece count and weight go into the class row. The title
        /// gets the total piece count of all classes.
        /// </summary>
        private void RenderLsaByClass()
        {
            if (_dctLsaGroupedByClassTypeByCode.Count > 0 || _dctLsaGroupedByClassTypeByUse.Count > 0)
            {
                int defaultTempHeight = _bodyHDefaultPage;

                // Starts at 0, unlike RenderLsa, so the first class begins with an insert at row
                // 0.
                int indexCurrRow = 0;

                // numero di profili totali nella distinta
                int totClasses = 0;
                int totWeight = 0;

                // The by-use class dictionary is filled only with the utilization sort, so the
                // else branch prints nothing when neither option was taken.
                if (RendererCutList.CurrentMainMenuConfig.rdbSortByCode.IsChecked == true)
                {
                    int i = 0;
                    foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> dctLsaByClassByCode in _dctLsaGroupedByClassTypeByCode)
                    {
                        // A skipped class adds no rows and does not count toward totClasses, so
                        // page breaks depend only on printed classes.
                        if (CheckIfClassIsPrintable(dctLsaByClassByCode.Key))
                        {
                            string className = dctLsaByClassByCode.Key;

                            int totClassPieces = 0;
                            double totClassWeight = 0;

                            // The row inserted at the current index is given a single space as its
                            // text.
                            Rows.Insert(indexCurrRow);
                            Cells[indexCurrRow, 0].Text = " ";

                            indexCurrRow++;
                            // Rows.Count is raised by one and another row is inserted two places
                            // past the spacer, so the class label row gets a fresh index.
                            Rows.Count++;
                            Rows.Insert(++indexCurrRow);

                            // Also increments totClasses and sets _pgBroken, which must be read
                            // right after this call.
                            RenderTable RendByClassInfo = RenderByClassInfo(ref indexCurrRow, ref totClasses, className);

                            //spezza pagina
                            if (_pgBroken && totClasses > 0)
                            {
                                // _pgBroken is true only from the second printed class on, and
                                // only when separate pages are chosen, so the first class never
                                // breaks.
                                RendByClassInfo.BreakBefore = BreakEnum.Page;
                            }
                            Cells[indexCurrRow, 0].RenderObject = RendByClassInfo;
                            Cells[indexCurrRow, 0].SpanCols = Cols.Count; //indico quante celle deve unire
                            // The same row later receives the piece and weight table, once every
                            // profile of the class has been counted.
                            int indexCurrRowPezziPeso = indexCurrRow;

                            foreach (KeyValuePair<string, List<FPProItemData>> dctLsaByProfile in dctLsaByClassByCode.Value)
                            {
                                List<FPProItemData> Lstlsa = dctLsaByProfile.Value;

                                #region solo una specifica tipologia di profilo
                                bool setBackColor = false;
                                double weight = 0;
                                int totLength = 0;

                                // One header row per code, filled with its RenderProfile after the
                                // cut loop.
                                Rows.Insert(++indexCurrRow);
                                int indexCurrRowEntry = indexCurrRow;
                                Cells[indexCurrRow, 0].SpanCols = TOTCOLNUMB;
                                int indexCurrRowItem = 0;

                                #region inserimento campioni

                                for (int j = 0; j < Lstlsa.Count; j++)
                                {
                                    FPProItemData lsa = Lstlsa[j];

                                    // totClassPieces is passed in the totRepLstPieces slot. It
                                    // therefore counts pieces, one per call, and is added per
                                    // class to totWeight, later passed to UpdateReportTitle as the piece count.
                                    RenderLsaInfo(defaultTempHeight, ref indexCurrRow, ref totClassPieces, ref totClassPieces, lsa, ref setBackColor, ref weight, ref totLength, ref indexCurrRowItem, j);
                                }
                                #endregion

                                #region render total weight
                                // weight starts at 0 for each code, so this equals assignment. The
                                // density comes from the dictionary key, which is the code of
                                // every item in the list.
                                weight += totLength * ProfileCache.GetDensity(dctLsaByProfile.Key);
                                // Collected before dividing by 1000 so the class total is divided
                                // only once, after the loop.
                                totClassWeight += weight;

                                // Unlike RenderByCodeOrUse, no per-item division is applied here,
                                // whatever the header or checkbox state.
                                RenderProfile rp = new RenderProfile(new RenderProfileStructData()
                                {
                                    currentRegularLineWidth = _currentRegularLineWidth,
                                    totNumbPieces = Lstlsa.Count(),
                                    dxfFile = Lstlsa[0].dxfFile,
                                    ProfileMirroring = Lstlsa[0].ProfileMirroring,
                                    usage = Lstlsa[0].usage,
                                    series = Lstlsa[0].series,
                                    code = Lstlsa[0].code,
                                    externalTreatment = Lstlsa[0].externalTreatment,
                                    internalTreatment = Lstlsa[0].internalTreatment,
                                    Description = Lstlsa[0].Description,
                                    totLength = totLength,
                                    totWeight = weight / 1000
                                }, "RENDERUNOPTARCCUTTINGLIST", "RENDERPROFILE", null, 0);

                                Cells[indexCurrRowEntry, 0].RenderObject = rp;
                                Cells[indexCurrRowEntry, 0].SpanCols = Cols.Count; //indico quante celle deve unire
                                #endregion
                                #endregion
                            }

                            // This adds the class piece count, gathered through RenderLsaInfo,
                            // to the report total.
                            totWeight += totClassPieces;

                            // Example: code weights 4560 and 2400 add up to 6960, shown as 6.96
                            // after this division.
                            totClassWeight = totClassWeight / 1000;

                            //aggiorna informazioni totale pezzi e peso
                            UpdatePiecesCountAnWeightInfo(indexCurrRowPezziPeso, totClassPieces, MeasurementUnits.FormatMass(totClassWeight, true, 1, 1));

                            // Counts printed classes.
                            i++;
                        }
                    }
                    // Added once after all classes, below the last rendered row.
                    AddCurrConfigInfo(indexCurrRow);
                }
                else
                {
                    int i = 0;
                    // Same layout as the code branch, with one more loop level over element types
                    // inside each class.
                    foreach (KeyValuePair<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> dctLsaByClassByUse in _dctLsaGroupedByClassTypeByUse)
                    {
                        if (CheckIfClassIsPrintable(dctLsaByClassByUse.Key))
                        {
                            string className = dctLsaByClassByUse.Key;

                            int totClassPieces = 0;
                            double totClassWeight = 0;

                            Rows.Insert(indexCurrRow);
                            Cells[indexCurrRow, 0].Text = " ";

                            indexCurrRow++;
                            Rows.Count++;
                            Rows.Insert(++indexCurrRow);

                            RenderTable RendByClassInfo = RenderByClassInfo(ref indexCurrRow, ref totClasses, className);

                            //spezza pagina
                            if (_pgBroken && totClasses > 0)
                            {
                                RendByClassInfo.BreakBefore = BreakEnum.Page;
                            }
                            Cells[indexCurrRow, 0].RenderObject = RendByClassInfo;
                            Cells[indexCurrRow, 0].SpanCols = Cols.Count; //indico quante celle deve unire
                            int indexCurrRowPezziPeso = indexCurrRow;

                            // Element types of one class; profile blocks of different codes in one
                            // element type follow one another under the same class row.
                            foreach (KeyValuePair<int, Dictionary<string, List<FPProItemData>>> useByProfiles in dctLsaByClassByUse.Value)
                            {
                                // Codes inside this element type, each rendered as its own profile
                                // block.
                                foreach (KeyValuePair<string, List<FPProItemData>> dctLsaByProfile in useByProfiles.Value)
                                {
                                    List<FPProItemData> Lstlsa = dctLsaByProfile.Value;

                                    #region solo una specifica tipologia di profilo
                                    bool setBackColor = false;
                                    double weight = 0;
                                    int totLength = 0;

                                    Rows.Insert(++indexCurrRow);
                                    int indexCurrRowEntry = indexCurrRow;
                                    Cells[indexCurrRow, 0].SpanCols = TOTCOLNUMB;
                                    int indexCurrRowItem = 0;

                                    #region inserimento campioni

                                    for (int j = 0; j < Lstlsa.Count; j++)
                                    {
                                        FPProItemData lsa = Lstlsa[j];

                                        // The same variable fills both ref slots, so the class
                                        // piece count grows by one per arc item.
                                        RenderLsaInfo(defaultTempHeight, ref indexCurrRow, ref totClassPieces, ref totClassPieces, lsa, ref setBackColor, ref weight, ref totLength, ref indexCurrRowItem, j);
                                    }
                                    #endregion

                                    #region render total weight
                                    // Same weight rule as the code branch: density by code times
                                    // the summed truncated length.
                                    weight += totLength * ProfileCache.GetDensity(dctLsaByProfile.Key);
                                    totClassWeight += weight;

                                    RenderProfile rp = new RenderProfile(new RenderProfileStructData()
                                    {
                                        currentRegularLineWidth = _currentRegularLineWidth,
                                        totNumbPieces = Lstlsa.Count(),
                                        dxfFile = Lstlsa[0].dxfFile,
                                        ProfileMirroring = Lstlsa[0].ProfileMirroring,
                                        usage = Lstlsa[0].usage,
                                        series = Lstlsa[0].series,
                                        code = Lstlsa[0].code,
                                        externalTreatment = Lstlsa[0].externalTreatment,
                                        internalTreatment = Lstlsa[0].internalTreatment,
                                        Description = Lstlsa[0].Description,
                                        totLength = totLength,
                                        totWeight = weight / 1000
                                    }, "RENDERUNOPTARCCUTTINGLIST", "RENDERPROFILE", null, 0);

                                    Cells[indexCurrRowEntry, 0].RenderObject = rp;
                                    Cells[indexCurrRowEntry, 0].SpanCols = Cols.Count; //indico quante celle deve unire
                                    #endregion
                                    #endregion
                                }
                            }

                            // Adds this class's piece count to the total that goes into the title.
                            totWeight += totClassPieces;

                            // Divided by 1000 once per class, after all its profiles were summed.
                            totClassWeight = totClassWeight / 1000;

                            //aggiorna informazioni totale pezzi e peso
                            UpdatePiecesCountAnWeightInfo(indexCurrRowPezziPeso, totClassPieces, MeasurementUnits.FormatMass(totClassWeight, true, 1, 1));

                            // Counts printed classes in this branch too.
                            i++;
                        }
                    }
                    // Footnote added below the last rendered row of the last class.
                    AddCurrConfigInfo(indexCurrRow);
                }
                // Runs whatever the value of _header, unlike RenderLsa; the count covers printed
                // classes only.
                UpdateReportTitle(totWeight);
            }
        }

        /// <summary>
        /// Builds a small one-row table with the piece count and, optionally, the weight, and
        /// places it in the given row from column 5.
        /// </summary>
        private void UpdatePiecesCountAnWeightInfo(int curRowTotPiece, int totPieces, string totWeight)
        {
            // Columns 1, 3 and 5 are 3-unit spacers between the label and value cells.
            RenderTable rTablePerzziConfig = new RenderTable(1, 7);
            rTablePerzziConfig.Cols[1].Width = 3;
            rTablePerzziConfig.Cols[3].Width = 3;
            rTablePerzziConfig.Cols[5].Width = 3;

            rTablePerzziConfig.Cols[0].Width = 20;
            rTablePerzziConfig.Cols[2].Width = 10;
            rTablePerzziConfig.Cols[6].Width = 30;

            // The weight label and value appear only when the profiles-by-class checkbox of the
            // current main menu config is checked; the piece count is always shown.
            if (RendererCutList.CurrentMainMenuConfig.chkPrintProfilesByClass.IsChecked == true)
            {
                // Peso totale
                FppUtility.RepStyle.SetBoldCellStyle(rTablePerzziConfig.Cells[0, 4], FppTranslatorMsg.GetValue("PESO_TOTALE_2", ":"), false, _currentRegularFontSize);

                FppUtility.RepStyle.SetCellStyle(rTablePerzziConfig.Cells[0, 6], totWeight, false, true, _currentRegularFontSize);
            }

            // Numero pezzi
            FppUtility.RepStyle.SetBoldCellStyle(rTablePerzziConfig.Cells[0, 0], FppTranslatorMsg.GetValue("NUMERO_PEZZI"), false, AlignHorzEnum.Right, _currentRegularFontSize);

            // The count passed in is the number of arc items, one per RenderLsaInfo call.
            FppUtility.RepStyle.SetCellStyle(rTablePerzziConfig.Cells[0, 2], totPieces.ToString(), false, true, _currentRegularFontSize);

            // Spanning 7 columns from column 5 covers columns 5 through 11, the right side of the
            // table.
            Cells[curRowTotPiece, 5].SpanCols = 7;
            Cells[curRowTotPiece, 5].RenderObject = rTablePerzziConfig;
        }

        /// <summary>
        /// Places one arc cut into its slot. Every third item (i = 0, 3, 6 …) first inserts a
        /// four-row band, and indexCurrRowEntry keeps pointing at that band's first row for the
        /// next two items.
        /// </summary>
        private void RenderLsaInfo(int defaultTempHeight, ref int indexCurrRow, ref int totRepLstPieces, ref int totClassPieces, FPProItemData lsa, ref bool setBackColor, ref double weight, ref int totLength, ref int indexCurrRowEntry, int i)
        {
            //riga ogni 3 campioni inserisco 4 righe altrimenti non verrebbero visualizzati i valori
            if (i % (TOTCOLNUMB / 4) == 0)
            {
                //se pari creo una riga, oppure se alla prima cella aggiungo una riga
                Rows.Insert(++indexCurrRow);
                // Band layout: the entry row (ID and quantity) is height 4, the image row 40, and
                // the dimension and tag rows 4 each.
                Rows[indexCurrRow].Height = 4;

                // Kept in the caller's variable through ref so items 1 and 2 of the band write
                // into the same rows without inserting new ones.
                indexCurrRowEntry = indexCurrRow;
                Rows.Insert(++indexCurrRow);
                // 40 matches the height of the 63 × 40 rectangle the arc is drawn into.
                Rows[indexCurrRow].Height = 40;

                Rows.Insert(++indexCurrRow);
                Rows[indexCurrRow].Height = 4;

                Rows.Insert(++indexCurrRow);
                Rows[indexCurrRow].Height = 4;
            }

            // One increment per item, whatever the item's quantity.
            totRepLstPieces++;
            //Informazioni profilato campione singolo
            RenderArcCutInfo(lsa, defaultTempHeight, indexCurrRowEntry, i, ref setBackColor, ref weight, ref totLength, ref totClassPieces);

            // Truncates each product separately, e.g. 1234.7 × 2 = 2469.4 adds 2469, so fractions
            // never add up across items.
            totLength += (int)(lsa.length * lsa.quantity);
        }

        /// <summary>
        /// Aggiorna titolo e/o stampa peso totale
        /// </summary>
        /// <param name="totPieces"></param>
        private void UpdateReportTitle(int totPieces)
        {
            // A single item's list without header gets only the translated title; every other case
            // adds the arcs label and the piece count.
            if (_mainMenuExp.chkArcSeparateFromItemLstOne.IsChecked.Value && !_header)
            {
                TitleMessage = FppTranslatorMsg.GetValue("DISTINTA_DI_TAGLIO_NON_OTTIMIZZATA");
            }
            else
            {
                // Gives the title, the arcs word, the count and the pieces word, separated by " -
                // ", as placed in the format string.
                TitleMessage = string.Format(@"{0} - {1} - {2} {3}", FppTranslatorMsg.GetValue("DISTINTA_DI_TAGLIO_NON_OTTIMIZZATA"), FppTranslatorMsg.GetValue("ARCHI"), totPieces.ToString(), FppTranslatorMsg.GetValue("PEZZI_2"));

            }
        }

        #endregion

        #region metodi vari

        /// <summary>
        /// Ritorna informazioni ed immagine del taglio
        /// </summary>
        private void RenderArcCutInfo(FPProItemData lsa, int defaultTempHeight, int indexCurrRowEntry, int curLsaNumber, ref bool setBackColor, ref double totWeight,
            ref int totLength, ref int totClassPieces)
        {
            // Slot column = (n mod 3) × 4. For example n = 5 gives 5 mod 3 = 2, so column 8; n = 3
            // gives column 0 of a new band.
            int currColRowItem = curLsaNumber % (TOTCOLNUMB / 4) == 0 ? 0 : (curLsaNumber % (TOTCOLNUMB / 4)) * 4;

            // separazione if >0 && &3==0 ...
            if (curLsaNumber >= TOTCOLNUMB / 4)
            {
                // From the second band on, the four cells of the slot's entry row get a section
                // border on top, separating it from the band above.
                for (int borderCell = currColRowItem; borderCell < (currColRowItem + 4); borderCell++)
                {
                    Cells[indexCurrRowEntry, borderCell].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;
                }
            }

            // The entry row layout is: ID label at the slot column, ID value next to it, then the
            // quantity label and value.
            FppUtility.RepStyle.SetBoldCellStyle(Cells[indexCurrRowEntry, currColRowItem], FppTranslatorMsg.GetValue("ID"), true, AlignHorzEnum.Left, _currentRegularFontSize);

            string barCode = FppUtility.ConvertNewId(lsa.barCode);

            // The label's string must have at least five characters, since Substring(5) throws
            // otherwise; the shown ID drops the first five characters and appends the converted
            // bar code.
            FppUtility.RepStyle.SetCellStyle(Cells[indexCurrRowEntry, currColRowItem + 1], lsa.ItemLabel.ToString().Substring(5) + @"-" + barCode, true, true, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(Cells[indexCurrRowEntry, currColRowItem + 2], FppTranslatorMsg.GetValue("NUMERO_ABR"), true, AlignHorzEnum.Left, _currentRegularFontSize);

            // Same condition as the title and the profile totals: per-unit quantities for a single
            // item's list without header.
            if (_mainMenuExp.chkArcSeparateFromItemLstOne.IsChecked.Value && !_header)
            {
                var quantity = _jobItems.Find(x => x.item == lsa.item).quantity;
                FppUtility.RepStyle.SetCellStyle(Cells[indexCurrRowEntry, currColRowItem + 3], (lsa.quantity / quantity).ToString(), true, true, _currentRegularFontSize);
            }
            else
            {
                FppUtility.RepStyle.SetCellStyle(Cells[indexCurrRowEntry, currColRowItem + 3], lsa.quantity.ToString(), true, true, _currentRegularFontSize);
            }
            // Formats the image row cell of this slot (span 4, centered image) before the drawing
            // is placed in it.
            FormatCellArcCutInfo(indexCurrRowEntry, currColRowItem);

            RenderGraphics rgProfileImg = new RenderGraphics();

            List<double> values = lsa.Values;
            // The default development is Values[4] with the maximum dimension reference. Each
            // radio button below replaces both, using Values[0] to Values[3]; the first checked
            // one wins.
            float length = (float)Math.Round(lsa.Values[4], 1);
            CuttingListMeasureReference enumMeasureView = CuttingListMeasureReference.Max_Dimension;

            if (RendererCutList.CurrentMainMenuConfig.rdbAlettaInternaArc.IsChecked.Value)
            {
                enumMeasureView = CuttingListMeasureReference.Inner_Side;
                length = (float)Math.Round(lsa.Values[0], 1);
            }
            else if (RendererCutList.CurrentMainMenuConfig.rdbCameraInternaArc.IsChecked.Value)
            {
                enumMeasureView = CuttingListMeasureReference.Inner_Middle;
                length = (float)Math.Round(lsa.Values[1], 1);
            }
            else if (RendererCutList.CurrentMainMenuConfig.rdbCameraEsternaArc.IsChecked.Value)
            {
                enumMeasureView = CuttingListMeasureReference.Outer_Middle;
                length = (float)Math.Round(lsa.Values[2], 1);
            }
            else if (RendererCutList.CurrentMainMenuConfig.rdbAlettaEsternaArc.IsChecked.Value)
            {
                enumMeasureView = CuttingListMeasureReference.Outer_Side;
                length = (float)Math.Round(lsa.Values[3], 1);
            }

            //quotatura immagine profilo
            List<ArcInfo> lstArcsTags = DrawArc.DrawArcCut(values, (int)lsa.ValuesNumber, rgProfileImg.Graphics, new RectangleF(0, 0, 63, 40), enumMeasureView, (int)lsa.ProfileMirroring);
            // The drawing goes into the image row, which FormatCellArcCutInfo already spanned over
            // the slot's four columns.
            Cells[indexCurrRowEntry + 1, currColRowItem].RenderObject = rgProfileImg;
            Cells[indexCurrRowEntry + 1, currColRowItem].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
            Cells[indexCurrRowEntry + 1, currColRowItem].Style.ImageAlign.KeepAspectRatio = true;


            // The dashed bottom border separates the drawing from the dimension line below it.
            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.Borders.Bottom = FppUtility.RepStyle.GridLineDashedStyle;

            //riga informazioni con dimensioni e sviluppo da assegnare alla riga fissa
            Cells[indexCurrRowEntry + 2, currColRowItem].SpanCols = 4;
            // Width × height, then the development followed by "(*)". The asterisk refers to the
            // note that AddCurrConfigInfo adds at the end of the list.
            Cells[indexCurrRowEntry + 2, currColRowItem].RenderObject = RenderIngombroSviluppoArcInfo(FppTranslatorMsg.GetValue("LXH_ABR", "="), string.Format("{0} x {1}", lsa.width, lsa.height), FppTranslatorMsg.GetValue("SVILUPPO_ABR", "="), string.Format("{0} ({1})", MeasurementUnits.FormatDistance(length, true, false, -1, -1, false, false), '*'));

            Cells[indexCurrRowEntry + 3, currColRowItem].SpanCols = 4;

            //riga informazioni con il contenuto di tagli (meozione a fianco dell'immagine profilo)
            Cells[indexCurrRowEntry + 3, currColRowItem].SpanCols = 4;
            // With no tags returned by DrawArcCut, the tag row stays empty.
            if (lstArcsTags.Count > 0)
            {
                string currTags = string.Empty;

                int currTag = 0;
                foreach (ArcInfo tag in lstArcsTags)
                {
                    // Straight segments show only their length; arcs show radius and chord.
                    if (tag.IsStraight)
                    {
                        currTags += String.Format("{0} {1}={2}", tag.EnumArc, FppTranslatorMsg.GetValue("IDL_L_6"), MeasurementUnits.FormatDistance(System.Math.Round(tag.Length, 1), true, false, -1, -1, false, false));
                    }
                    else
                    {
                        currTags += String.Format("{0} {1}={2} {3}={4}", tag.EnumArc, FppTranslatorMsg.GetValue("RGGIO_ARC_ABR"), MeasurementUnits.FormatDistance(tag.RadiusInMm, true, false, -1, -1, false, false), FppTranslatorMsg.GetValue("CORDA_ARC_ABR"), MeasurementUnits.FormatDistance(tag.Chord, true, false, -1, -1, false, false));
                    }

                    currTag++;
                    // The separator is added only between tags, so three tags give two "  |  "
                    // separators and none at the end.
                    if (currTag < lstArcsTags.Count)
                    {
                        currTags += "  |  ";
                    }
                }

                FppUtility.RepStyle.SetCellStyle(Cells[indexCurrRowEntry + 3, currColRowItem], currTags, true, false, _currentRegularFontSize);
            }

            //Il bordo delle celle cambia se il taglio non è il primo della colonna.
            if (currColRowItem == 0 || currColRowItem == 4)
            {
                // Slots 0 and 4 get a right border as a divider; slot 8 is the last one and gets
                // none. The spanned cells of rows +1 to +3 carry the border for the whole slot,
                // while the entry row uses its fourth cell.
                Cells[indexCurrRowEntry, currColRowItem + 3].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;
                Cells[indexCurrRowEntry + 1, currColRowItem].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;
                Cells[indexCurrRowEntry + 2, currColRowItem].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;
                Cells[indexCurrRowEntry + 3, currColRowItem].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;
            }
        }

        /// <summary>
        /// Formatta la cella con l'immagine del taglio dei profilato campione
        /// </summary>
        /// <param name="indexCurrRowEntry"></param>
        private void FormatCellArcCutInfo(int indexCurrRowEntry, int currColRowItem)
        {
            // Spans the image cell over all four columns of the slot and centers the drawing
            // without stretching, tiling or best-fit scaling, keeping its aspect ratio.
            Cells[indexCurrRowEntry + 1, currColRowItem].SpanCols = 4;

            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.ImageAlign.KeepAspectRatio = true;
            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.ImageAlign.StretchHorz = false;
            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.ImageAlign.StretchVert = false;
            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.ImageAlign.TileVert = false;
            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.ImageAlign.TileHorz = false;
            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.ImageAlign.BestFit = false;

            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
            Cells[indexCurrRowEntry + 1, currColRowItem].CellStyle.ImageAlign.AlignVert = ImageAlignVertEnum.Center;
        }

        /// <summary>
        /// Returns a one-row table with label, value, label, value in columns 0 to 3, labels in
        /// bold.
        /// </summary>
        private RenderTable RenderIngombroSviluppoArcInfo(string cell1Lbl, string cell1Content, string cell2Lbl, string cell2Content)
        {
            RenderTable rTable = new RenderTable(1, 4);
            FppUtility.RepStyle.SetBoldCellStyle(rTable.Cells[0, 0], cell1Lbl, true, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(rTable.Cells[0, 2], cell2Lbl, true, _currentRegularFontSize);

            FppUtility.RepStyle.SetCellStyle(rTable.Cells[0, 1], cell1Content, true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(rTable.Cells[0, 3], cell2Content, true, false, _currentRegularFontSize);
            return rTable;
        }

        /// <summary>
        /// Aggiunge informazioni calcolo ingombro massimo
        /// </summary>
        /// <param name="currRowIndex"></param>
        /// <returns></returns>
        private int AddCurrConfigInfo(int currRowIndex)
        {
            //inserisco riga vuota precedente
            Rows.Insert(++currRowIndex);

            // The "(*)" prefix matches the asterisk shown after each development length.
            string rowStrnig = @"(*)" + FppTranslatorMsg.GetValue("INGOMBRO_MASSIMO");

            // Spans seven columns from column 0 and uses the info cell style.
            Cells[currRowIndex, 0].SpanCols = 7;
            FppUtility.RepStyle.SetCellInfoStyle(Cells[currRowIndex, 0], rowStrnig, _currentRegularFontSize);
            // Returns the index of the inserted note row; the callers shown here do not use it.
            return currRowIndex;
        }

        /// <summary>
        /// Totals weight per class from the unsorted class grouping and adds a centered two-column
        /// table with a title row, a header row and one row per class.
        /// </summary>
        private void RenderResocontoTable(C1PrintDocument doc, Dictionary<string, Dictionary<string, List<FPProItemData>>> dcLstGroupedByClassByCode, int currRow)
        {
            Dictionary<string, double> dctClassTypeByWeight = new Dictionary<string, double>();

            foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> dclsaByCode in dcLstGroupedByClassByCode)
            {
                double weight = 0;

                foreach (KeyValuePair<string, List<FPProItemData>> lsaList in dclsaByCode.Value)
                {
                    double length = 0;
                    foreach (FPProItemData lsa in lsaList.Value)
                    {
                        length += lsa.length * lsa.quantity;
                    }
                    // Per code: the sum of length × quantity, times density, divided by 1000 and
                    // rounded to three decimals. Example: 2000 × 2 + 1000 × 1 = 5000; with density
                    // 1.5 that is 7.5.
                    weight += Math.Round(length * ProfileCache.GetDensity(lsaList.Value[0].code) / 1000, 3);
                }

                // This uses the general separate-list checkbox rather than the arc one, and
                // divides by the first job item's quantity only.
                if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header)
                {
                    // Class keys come from a dictionary, so Add never meets a duplicate here.
                    dctClassTypeByWeight.Add(dclsaByCode.Key, weight / _jobItems[0].quantity);
                }
                else
                {
                    dctClassTypeByWeight.Add(dclsaByCode.Key, weight);
                }

            }

            #region Riepilogo pesi per tipo di Profilo
            // With no classes the summary table is not built and no row is added.
            if (dctClassTypeByWeight.Count > 0)
            {
                // Two rows more than the classes: row 0 holds the title and row 1 the column
                // headers, so class i goes to row i + 2.
                RenderTable rTWeightTable = new RenderTable(dctClassTypeByWeight.Count + 2, 2);
                rTWeightTable.Width = 100;
                rTWeightTable.Cols[1].Width = 15;

                int i = 0;
                foreach (KeyValuePair<string, double> dctClassWeight in dctClassTypeByWeight)
                {
                    FppUtility.RepStyle.SetCellStyle(rTWeightTable.Cells[i + 2, 0], dctClassWeight.Key, false, false, _currentRegularFontSize);
                    FppUtility.RepStyle.SetCellStyle(rTWeightTable.Cells[i + 2, 1], MeasurementUnits.FormatMass(dctClassWeight.Value, false, -1, -1), false, false, _currentRegularFontSize);
                    rTWeightTable.Style.GridLines.All = FppUtility.RepStyle.GridLineStyle;
                    i++;
                }

                // The title spans both columns; the header row names the class and the weight with
                // the current mass unit.
                rTWeightTable.Cells[0, 0].SpanCols = 2;
                FppUtility.RepStyle.SetBoldCellStyle(rTWeightTable.Cells[0, 0], FppTranslatorMsg.GetValue("RESOCONTO_PESI_PER_CLASSE_2"), false, AlignVertEnum.Center, AlignHorzEnum.Center, _currentRegularFontSize, true);


                FppUtility.RepStyle.SetBoldCellStyle(rTWeightTable.Cells[1, 0], FppTranslatorMsg.GetValue("CLASSE"), false, AlignHorzEnum.Left, _currentRegularFontSize, true);
                FppUtility.RepStyle.SetBoldCellStyle(rTWeightTable.Cells[1, 1], string.Format("{0}({1})", FppTranslatorMsg.GetValue("PESO"), MeasurementUnits.CurrentMassUnit), false, AlignHorzEnum.Left, _currentRegularFontSize, true);

                // Half the A4 width minus half of the table's width of 100 centers the table on
                // the page.
                rTWeightTable.X = (FppUtility.GetA4Width / 2) - 50; //in modo da inserirla in centro alla pagina

                Rows.Count++;
                Rows.Insert(++currRow);
                // Spans Cols.Count − 5 = 7 columns starting at column 2.
                Cells[currRow, 2].SpanCols = Cols.Count - 5;
                Cells[currRow, 2].RenderObject = rTWeightTable;

            }
            #endregion
        }

        /// <summary>
        /// Crea label e dati di lavorazione dei profili
        /// </summary>
        /// <returns></returns>
        private RenderTable RenderByClassInfo(ref int indexCurrRow, ref int totClasses, string classTypeName)
        {
            // Builds the class label table and, as a side effect, sets _pgBroken and increments
            // totClasses; indexCurrRow is not touched.
            RenderTable rt = new RenderTable(1, 6);

            // totClasses is tested before the increment, so the first class printed never sets the
            // page break flag.
            if (RendererCutList.CurrentMainMenuConfig.chkPrintArcsInSeparetePage.IsChecked.Value && totClasses > 0)
            {
                _pgBroken = true;
            }
            else
            {
                _pgBroken = false;
            }

            // Counts classes that reached this method, i.e. printable ones.
            totClasses++;

            #region Classe
            FppUtility.RepStyle.SetBoldCellStyle(rt.Cells[0, 0], FppTranslatorMsg.GetValue("CLASSE", ":"), false, _currentRegularFontSize);

            rt.Cells[0, 1].SpanCols = 2;
            FppUtility.RepStyle.SetCellStyle(rt.Cells[0, 1], classTypeName, false, true, _currentRegularFontSize);
            #endregion
            return rt;
        }

        #endregion

        #region Funzioni di utilità

        /// <summary>
        /// Verifica che il tipo di profilo sia stampabile
        /// </summary>
        ///<param name="profileClassName">Classe del profilo</param>
        /// <returns></returns>
        private bool CheckIfClassIsPrintable(string profileClassName)
        {
            // Asks the main menu config about the class, then decides only from the print groups
            // loaded in the constructor.
            RendererCutList.CurrentMainMenuConfig.ListPrintableClasses(profileClassName);
            DorraLor.FpPro.Dal_m.BL.GruppiStampaInfo gs = _lstPrintableClass.Find(grpStmpInfo => grpStmpInfo.ClassName == profileClassName);
            // A class missing from the print groups counts as printable; only a listed class with
            // IsPrintable false is skipped.
            if (gs == null || gs.IsPrintable)
                return true;
            return false;
        }

        /// <summary>
        /// Splits one code's list by element type and files it under type → code in the given
        /// dictionary; LINQ GroupBy keeps each group in the sorted input order.
        /// </summary>
        private void GroupByUse(string profCode, Dictionary<int, Dictionary<string, List<FPProItemData>>> dctLsaGroupedByUse, List<FPProItemData> lsaProf)
        {
            var groupedByElemTypeID = from use in lsaProf
                                      group use by use.ElementType;

            foreach (var useList in groupedByElemTypeID)
            {
                Dictionary<string, List<FPProItemData>> lstLsaByCode = new Dictionary<string, List<FPProItemData>>();

                // TryGetValue overwrites the empty dictionary created above; when the type is new,
                // a dictionary holding this code is added.
                if (!dctLsaGroupedByUse.TryGetValue((int)useList.Key, out lstLsaByCode))
                {
                    Dictionary<string, List<FPProItemData>> currValue = new Dictionary<string, List<FPProItemData>>();
                    currValue.Add(profCode, useList.ToList());
                    dctLsaGroupedByUse.Add((int)useList.Key, currValue);
                }
                else
                {
                    // Dictionary.Add would throw if the code were already present for this type;
                    // the callers pass each code once per target dictionary.
                    lstLsaByCode.Add(profCode, useList.ToList());
                }
            }

        }

        /// <summary>
        /// Files each code group under the class of its first item, merging with earlier groups of
        /// the same class and code.
        /// </summary>
        private void GroupByProfClass(Dictionary<string, Dictionary<string, List<FPProItemData>>> dcLsaGroupedByClassByCode, IEnumerable<IGrouping<string, FPProItemData>> groupedByProfCode)
        {
            foreach (var LsaList in groupedByProfCode)
            {
                Dictionary<string, List<FPProItemData>> dctLisaByProfCode = new Dictionary<string, List<FPProItemData>>();
                // The whole code group goes to its first item's class, even if later items have a
                // different classType.
                if (dcLsaGroupedByClassByCode.TryGetValue(LsaList.ToList()[0].classType, out dctLisaByProfCode))
                {
                    List<FPProItemData> currValue = new List<FPProItemData>();
                    // Appending to an existing list is how the same code coming from several job
                    // items ends up in one list.
                    if (dctLisaByProfCode.TryGetValue(LsaList.Key, out currValue))
                    {
                        currValue.AddRange(LsaList);
                    }
                    else
                    {
                        currValue = new List<FPProItemData>();
                        currValue.AddRange(LsaList);
                        dctLisaByProfCode.Add(LsaList.Key, currValue);
                    }

                }
                else
                {
                    // First time this class is seen: a new code dictionary is created with this
                    // group as its first entry.
                    dctLisaByProfCode = new Dictionary<string, List<FPProItemData>>();
                    dctLisaByProfCode.Add(LsaList.Key, LsaList.ToList());
                    dcLsaGroupedByClassByCode.Add(LsaList.ToList()[0].classType, dctLisaByProfCode);
                }
            }
        }

        #endregion
    }
}
