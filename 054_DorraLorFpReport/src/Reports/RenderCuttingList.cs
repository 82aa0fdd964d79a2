/*
 * Builds a print-preview table that lists the pieces to cut, with lengths, angles, quantities and
 * weights, grouped per profile and, for OP and OPAA output, per bar. The PC1 layout and the
 * OP/OPAA layout come from different config sections and menu controls. The constructor copies its
 * options from the menu, has the file manager order its piece dictionaries, renders either by
 * class (RenderByClass) or flat (Render, plus an optional per-class weight summary), and then adds
 * itself to the document body. Every row-writing method shares one row cursor passed by ref: it
 * inserts rows at the cursor and advances it, so each step must receive the value the previous
 * step left. For each profile a row is reserved before its piece rows are written, and the
 * RenderProfile drawing goes into that row once the piece count, length and weight are known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpPro.Dal_m.BL;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.DataSources.Cache;
using DorraLor.FpReport.Reports.Drawings;
using DorraLor.FpReport.Wpf.CC;
using FppFileManager;
using BrareRel;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// A RenderTable that fills itself with rows while it is being constructed and is already in
    /// the document when construction ends. Callers read IsPageEmpty and TitleMessage afterwards;
    /// there is no separate render call.
    /// </summary>
    class RenderCuttingList : RenderTable
    {
        /// <summary>
        /// When false, most lists keep only pieces whose item equals the first job item's item,
        /// several per-item divisions by that item's quantity apply, and the legend, config line
        /// and report title are left out. Render instead writes a total-weight box in that case.
        /// </summary>
        private bool _header = true;
        /// <summary>
        /// Set only by UpdateReportTitle, which runs only when the report has content and _header
        /// is true; in every other case it stays empty.
        /// </summary>
        public string TitleMessage = string.Empty;
        /// <summary>
        /// Font size for every cell this class writes, read from the PAGEOPTIONS entry of the
        /// chosen section; the horizontal piece id uses it minus 2.
        /// </summary>
        private int _currentRegularFontSize;
        /// <summary>
        /// Line width from PAGEOPTIONS, handed to every RenderProfileStructData built here.
        /// </summary>
        private int _currentRegularLineWidth;
        private MainMenuExp _mainMenuExp;
        /// <summary>
        /// After construction only the first element is read: its item to filter pieces when
        /// _header is false, and its quantity as the divisor for per-item quantities and weights.
        /// It must therefore hold at least one item, and that quantity must be non-zero when those
        /// options are on.
        /// </summary>
        private List<JobItemInfo> _jobItems;
        /// <summary>
        /// Class visibility entries loaded once in the constructor; CheckIfClassIsPrintable
        /// searches this list by class name.
        /// </summary>
        private List<GruppiStampaInfo> _printableClass;
        /// <summary>
        /// These flags are copied from the menu controls once, in the constructor, from a different
        /// set of controls for each print type. The rendering methods branch on these copies,
        /// although a few other menu controls are still read directly while rows are written.
        /// </summary>
        bool _sp_PrintProfileByClass = false;
        bool _sp_AccountByClass = false;
        /// <summary>
        /// Read from config rather than the menu; it gates the QT column header cell and the QT
        /// note that AddCurrConfigInfo appends.
        /// </summary>
        bool _sp_QtTroncatrice = false;
        bool _sp_SortAscending = false;
        bool _sp_SortByUtilization = false;
        bool _sp_SortByCode = false;
        /// <summary>
        /// When set, pieces are merged before drawing and the id (for OP and OPAA) and VOCE_2 cells
        /// show "-". The constructor clears it when voceEnable is false.
        /// </summary>
        bool _ignoraVoce = false;
        /// <summary>
        /// Chooses between one row or cell per PieceMolt repetition showing 1, and a single row or
        /// cell showing PieceMolt. Either way the piece totals come out the same. The constructor
        /// forces it on for OP and OPAA when the menu's ignore-item option is set.
        /// </summary>
        bool _divbyQta = false;
        /// <summary>
        /// Starts true and turns false as soon as any profile yields a non-zero piece count. Once
        /// false it never returns to true. The tail sections (optimizer parameters, legend, config
        /// line, title) are written only when it is false.
        /// </summary>
        bool _isPageEmpty = true;
        /// <summary>
        /// True only when printing by class with the separate-page option. RenderByClassInfo then
        /// sets _pgBroken for every class after the first, and the callers put a page break before
        /// that class's header table.
        /// </summary>
        bool _differentPages = false;
        bool _pgBroken = false;
        /// <summary>
        /// Only OP and OPAA can turn this on. When it is on, the pieces of a bar are drawn as
        /// blocks side by side instead of one row per piece.
        /// </summary>
        bool _isHorizontalMode = false;
        /// <summary>
        /// Config section key picked by print type. Every ConfigRead call in this class uses it,
        /// and it stays empty for a print type the constructor's switch does not handle.
        /// </summary>
        string _sp_printPage = string.Empty;
        /// <summary>
        /// Sort keys handed to the file manager's ordering calls. The constructor always sets
        /// _firstOrder and _thirdOrder again; _secondOrder keeps PieceID unless sorting by
        /// utilization.
        /// </summary>
        ItemDataOrderType _firstOrder = ItemDataOrderType.Series;
        ItemDataOrderType _secondOrder = ItemDataOrderType.PieceID;
        ItemDataOrderType _thirdOrder = ItemDataOrderType.Usages;
        FPReaderType _printType = FPReaderType.OP;
        /// <summary>
        /// Body height of the default template: the first-page height while RendererCutList is on
        /// page 0, otherwise the regular page height.
        /// </summary>
        int defaultTempHeight;

        /// <summary>
        /// Holds the piece dictionaries (by class, code and usage, in LSTA and OPTA forms) that the
        /// constructor orders and the render methods walk.
        /// </summary>
        FppFileManagerClass _myFileManag;

        /// <summary>
        /// Lets the caller tell whether any profile produced rows, once the constructor has run.
        /// </summary>
        public bool IsPageEmpty
        {
            get { return _isPageEmpty; }
        }

        /// <summary>
        /// Leaves the table with its default settings and no rows; nothing is read from config and
        /// nothing is added to a document.
        /// </summary>
        public RenderCuttingList()
        {

        }

        /// <summary>
        /// Does all the work: copies options, sets layout and ordering, renders rows and adds this
        /// table to doc.Body. The base table starts with one row and seven columns, and the column
        /// count is replaced from config below. voceEnable false overrides the menu's ignore-item
        /// choice, and header false restricts output to the first job item.
        /// </summary>
        public RenderCuttingList(FppFileManagerClass myFileManag, C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp, FPReaderType printType, bool voceEnable, bool header = true)
            : base(1, 7)
        {
            _header = header;
            _mainMenuExp = mainMenuExp;
            _jobItems = jobItems;

            // The MySQL connection string replaces the default one when the configured DbType is
            // DB_MYSQL. QueryHandler is initialised right before the printable-class list is
            // queried.
            string connStr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                connStr = FPPDbConnIni.FPProMySql.ConnectionString;

            QueryHandler.InitQueryHandler(connStr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            _printableClass = QueryHandler.GetAllPrintableClass();

            _printType = printType;

            // Starts at 0 and is passed by ref as the row cursor to RenderByClass or Render, so
            // rendering begins at row 0. On the flat path the same variable, now advanced, is
            // passed to RenderResocontoTable as its cursor.
            int totMassSumClasses = 0;

            _myFileManag = myFileManag;

            // PC1 reads the plain controls. OP and OPAA read the Opt controls, always sort by code
            // and may print divided quantities. Any other print type leaves every flag false and
            // _sp_printPage empty.
            switch (_printType)
            {
                case FPReaderType.PC1:
                    _sp_printPage = "RENDERUNOPTCUTTINGLIST";
                    _sp_PrintProfileByClass = _mainMenuExp.chkPrintProfilesByClass.IsChecked.Value;
                    // Separate pages also need the by-class option, so page breaks only ever fall
                    // between class sections.
                    _differentPages = _sp_PrintProfileByClass && _mainMenuExp.chkPrintInSeparetePage.IsChecked.Value;
                    _sp_AccountByClass = _mainMenuExp.chkAccountByClass.IsChecked.Value;
                    _sp_QtTroncatrice = ConfigRead.IsQTHiddenCUTL(_sp_printPage, "CUTLISTTABLE");
                    _sp_SortAscending = _mainMenuExp.rdbSortAscending.IsChecked.Value;
                    _sp_SortByUtilization = _mainMenuExp.rdbSortByUilization.IsChecked.Value;
                    _sp_SortByCode = _mainMenuExp.rdbSortByCode.IsChecked.Value;
                    _ignoraVoce = _mainMenuExp.chkIgnoreItem_uno.IsChecked.Value;
                    break;
                case FPReaderType.OP:
                case FPReaderType.OPAA:
                    _sp_printPage = "RENDEROPTCUTTINGLIST";
                    _sp_PrintProfileByClass = _mainMenuExp.chkPrintProfilesByClassOpt.IsChecked.Value;
                    _differentPages = _sp_PrintProfileByClass && _mainMenuExp.chkPrintInSeparetePageOpt.IsChecked.Value;
                    _sp_AccountByClass = _mainMenuExp.chkAccountByClassOpt.IsChecked.Value;
                    _sp_QtTroncatrice = ConfigRead.IsQTHiddenCUTL(_sp_printPage, "CUTLISTTABLE");

                    _sp_SortAscending = _mainMenuExp.rdbSortAscendingOpt.IsChecked.Value;
                    _sp_SortByUtilization = _mainMenuExp.rdbSortByUilizationOpt.IsChecked.Value;

                    // OP and OPAA always set _sp_SortByCode, and Render and RenderByClass test it
                    // before the utilization option. The choice between Series and Code ordering
                    // comes later from rdbSortOptSerieCode.
                    _sp_SortByCode = true;
                    _ignoraVoce = _mainMenuExp.chkIgnoreItem_opt.IsChecked.Value;

                    _divbyQta = _mainMenuExp.chkPrintProfilesDivQta.IsChecked.Value;
                    break;
                default:
                    break;
            }

            // Read before the horizontal-mode decision because its tabColCount becomes the column
            // count whenever horizontal mode is off.
            TableDrawCUTL init_tabDrawCnf = ConfigRead.ReadTabDataCUTL(_sp_printPage, "CUTLISTTABLE");

            // Horizontal mode comes from config and is only honoured for OP and OPAA; PC1 always
            // renders one row per piece.
            if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
            {
                _isHorizontalMode = ConfigRead.GetCutHorizontalMode(_sp_printPage);
            }
            else
            {
                _isHorizontalMode = false;
            }

            // Horizontal mode uses the fixed CUT_OPT_TABLE_COL_COUNT, and
            // GetTabDataCutListByProfHORIZ applies it again on every call.
            if (_isHorizontalMode)
                this.Cols.Count = ConfigRead.CUT_OPT_TABLE_COL_COUNT;
            else
                this.Cols.Count = init_tabDrawCnf.tabColCount;

            // This runs before the voceEnable check below. For OP or OPAA with the menu's ignore
            // option on, _divbyQta therefore stays true even when voceEnable then clears
            // _ignoraVoce.
            if ((_printType == FPReaderType.OP && _ignoraVoce) || (_printType == FPReaderType.OPAA && _ignoraVoce))
                _divbyQta = true;

            // Assigning voceEnable here can only clear the flag, because this line runs only when
            // voceEnable is false.
            if (!voceEnable)
                _ignoraVoce = voceEnable;

            // Font size and line width are read once here and copied into fields, so every later
            // cell and profile drawing uses the same values.
            DrawPageOptions init_pageOptions = ConfigRead.ReadPageDrawOpt(_sp_printPage, "PAGEOPTIONS");
            _currentRegularFontSize = init_pageOptions.pageFontSize;
            _currentRegularLineWidth = init_pageOptions.pageLineDrawWidth;
            // Table-wide style: white grid separators, the full report width and automatic row
            // sizing, so that rows holding nested tables and drawings are sized by their content.
            this.Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;
            this.Width = FppUtility.RepWidth;
            this.RowSizingMode = TableSizingModeEnum.Auto;
            this.Style.Padding.Top = 1;

            // For OP and OPAA, both branches leave the loop at the first job item; for PC1 every
            // item is visited. In every case the sort block that follows sets _firstOrder again
            // before any ordering call reads it.
            foreach (JobItemInfo jobItem in _jobItems)
            {
                if (_sp_PrintProfileByClass)
                {
                    _firstOrder = ItemDataOrderType.ClassType;
                }
                else
                {
                    _firstOrder = ItemDataOrderType.Code;
                }
                if (_ignoraVoce)
                {
                    if (_printType == FPReaderType.OP)
                        break;
                    if (_printType == FPReaderType.OPAA)
                        break;
                }
                else
                {
                    if (_printType == FPReaderType.OP)
                        break;
                    if (_printType == FPReaderType.OPAA)
                        break;
                }
            }

            // Ascending uses Usages as the third key and descending uses ItemLabel; the first key
            // is ClassType when printing by class, otherwise Series. For example, PC1 by class,
            // descending and by utilization orders by ClassType, QuantityOrder, ItemLabel.
            if (_sp_SortAscending)
            {
                if (_sp_PrintProfileByClass)
                {
                    _firstOrder = ItemDataOrderType.ClassType;
                    _thirdOrder = ItemDataOrderType.Usages;
                }
                else
                {
                    _firstOrder = ItemDataOrderType.Series;
                    _thirdOrder = ItemDataOrderType.Usages;
                }
            }
            else
            {
                if (_sp_PrintProfileByClass)
                {
                    _firstOrder = ItemDataOrderType.ClassType;
                    _thirdOrder = ItemDataOrderType.ItemLabel;
                }
                else
                {
                    _firstOrder = ItemDataOrderType.Series;
                    _thirdOrder = ItemDataOrderType.ItemLabel;
                }
            }

            if (_sp_SortByUtilization)
                _secondOrder = ItemDataOrderType.QuantityOrder;

            // Uses the first-page body height while RendererCutList is still on page 0, otherwise
            // the regular page height.
            if (RendererCutList.CurrentRepPageNumber == 0)
                defaultTempHeight = Template.Default(doc).BodyHeightFirstPage;
            else
                defaultTempHeight = Template.Default(doc).BodyHeightDefaultPage;

            // PC1 orders the LSTA pieces with the three keys and the cutting-list length index. It
            // passes CurrentJob.LabelList when header is false and an empty label otherwise.
            if (_printType == FPReaderType.PC1)
            {
                if (!header)
                    _myFileManag.OrderLSTAPieceItems(_firstOrder, _secondOrder, _thirdOrder, _mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList), _printType, CurrentJob.LabelList);
                else
                    _myFileManag.OrderLSTAPieceItems(_firstOrder, _secondOrder, _thirdOrder, _mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList), _printType, "");
                
            }
            else if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
            {
                // OP and OPAA do not use _firstOrder here; the first key is given directly:
                // ClassType when printing by class, otherwise Series or Code depending on
                // rdbSortOptSerieCode.
                if (_sp_PrintProfileByClass)
                    _myFileManag.OrderOPTAPieceItems(ItemDataOrderType.ClassType, _secondOrder, _thirdOrder, _mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList), _printType);
                else
                {
                    if (_mainMenuExp.rdbSortOptSerieCode.IsChecked.Value)
                        _myFileManag.OrderOPTAPieceItems(ItemDataOrderType.Series, _secondOrder, _thirdOrder, _mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList), _printType);
                    else
                        _myFileManag.OrderOPTAPieceItems(ItemDataOrderType.Code, _secondOrder, _thirdOrder, _mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList), _printType);
                }
            }

            // Rendering runs after the ordering calls and reads the same file manager
            // dictionaries. The by-class path writes its own per-class totals; the flat path may
            // add a separate per-class weight summary.
            if (_sp_PrintProfileByClass)
            {
                RenderByClass(doc, ref totMassSumClasses);
            }
            else
            {
                Render(ref totMassSumClasses);
                if (_sp_AccountByClass)
                    RenderResocontoTable(ref totMassSumClasses);
            }

            // Added last, once every row exists; from here on the table belongs to doc's body.
            doc.Body.Children.Add(this);
        }

        /// <summary>
        /// Builds a one-row table heading one optimised bar. Each configured column writes its
        /// translated title, and three titles also fill the cell to their right with a value from
        /// barrafirst, so the config must leave col+1 free for those. currRow is accepted but not
        /// moved.
        /// </summary>
        public RenderTable GetTabHeaderOptCutList(FPProItemData barrafirst, int currentRegularFontSize, ref int currRow)
        {
            List<ColumnDetailBase> listHeaderCD = ConfigRead.ReadColDataCUTL(_sp_printPage, "CUTLISTTABLEHEADER");
            TableDrawBase init_tabDraw = ConfigRead.ReadTabDataBase(_sp_printPage, "CUTLISTTABLEHEADER");
            bool showResidue = true;

            RenderTable table = new RenderTable(1, init_tabDraw.tabColCount);

            // The residue is marked only when it is below the reusable scrap. For example, residue
            // 120 against reusable scrap 300 prints the rounded residue followed by "*", while
            // residue 300 or more prints it without the mark.
            if (barrafirst.Residue == barrafirst.ReusableScrap || barrafirst.Residue > barrafirst.ReusableScrap)
                showResidue = false;
            else
                showResidue = true;

            foreach (ColumnDetailBase cd in listHeaderCD)
            {
                if (cd.isBold)
                    FppUtility.RepStyle.SetBoldCellStyle(table.Cells[0, cd.col], FppTranslator.FppTranslatorMsg.GetValue(cd.title, ""), false, AlignHorzEnum.Left, currentRegularFontSize, true);
                else
                    FppUtility.RepStyle.SetCellStyle(table.Cells[0, cd.col], FppTranslator.FppTranslatorMsg.GetValue(cd.title, ""), false, true, currentRegularFontSize);

                switch (cd.title)
                {
                    case "LUNGH_BARRA":
                        FppUtility.RepStyle.SetCellStyle(table.Cells[0, cd.col + 1], MeasurementUnits.FormatDistance(barrafirst.length, true), false, true, currentRegularFontSize);
                        break;
                    case "NUMERO_BARRE_2":
                        // With MultiBar above 1, the count is shown as bars per group times the
                        // group size. For example, quantity 6 and MultiBar 2 print "3 X 2";
                        // otherwise the plain quantity is printed.
                        if (barrafirst.MultiBar > 1)
                            FppUtility.RepStyle.SetCellStyle(table.Cells[0, cd.col + 1], (barrafirst.quantity / barrafirst.MultiBar).ToString() + " X " + barrafirst.MultiBar.ToString(), false, true, currentRegularFontSize);
                        else
                            FppUtility.RepStyle.SetCellStyle(table.Cells[0, cd.col + 1], barrafirst.quantity.ToString(), false, true, currentRegularFontSize);
                        break;
                    case "RESIDUO_DLG_QUOTEMNTTRV":
                        // The residue is rounded to one decimal before formatting in both cases;
                        // only the trailing "*" differs.
                        if (showResidue)
                            FppUtility.RepStyle.SetCellStyle(table.Cells[0, cd.col + 1], MeasurementUnits.FormatDistance(Math.Round(barrafirst.Residue, 1), true) + "*", false, true, currentRegularFontSize);
                        else
                            FppUtility.RepStyle.SetCellStyle(table.Cells[0, cd.col + 1], MeasurementUnits.FormatDistance(Math.Round(barrafirst.Residue, 1), true), false, true, currentRegularFontSize);
                        break;
                    default:
                        break;
                }
            }
            return table;
        }

        /// <summary>
        /// Writes the rows of one profile in OP/OPAA output. Each bar of dictBarData gets a header
        /// table, then either a grid of drawn piece blocks (horizontal mode) or a column header row
        /// and one row per piece. totLength grows once per bar from the header piece, totPieces
        /// grows through the row writers, and partialTotPieces is reset and then summed here.
        /// totWeight is not changed, and totalTabHeight is only set to 0.
        /// </summary>
        public void GetTabHeaderCutListByProfOPTA(Dictionary<string, List<FPProItemData>> dictBarData, ref bool setBackColor, ref double totWeight, ref int totLength, ref int totPieces,
            ref int totalTabHeight, ref int partialTotPieces, ref int currRows, ref int partBarNum)
        {
            List<ColumnDetailBase> listHeaderCD = ConfigRead.ReadColDataCUTL(_sp_printPage, "CUTLISTTABLE");
            List<ColumnDetailBase_Horiz> listHeaderCD_Hoiz = ConfigRead.ReadColDataCUTL_HORIZ(_sp_printPage, "CUTLISTTABLE_HORIZ");
            TableDrawCUTL init_tabDraw = ConfigRead.ReadTabDataCUTL(_sp_printPage, "CUTLISTTABLE");

            // The table may split across pages both ways while these rows are added; the row
            // writers later set SplitIfNeeded for the vertical split.
            this.SplitVertBehavior = SplitBehaviorEnum.SplitIfLarge;
            this.RowsSplitBehavior = SplitBehaviorEnum.SplitIfLarge;

            totalTabHeight = 0;
            partialTotPieces = 0;

            int currentRegularFontSize = _currentRegularFontSize;

            // Adds a row and inserts one at the cursor before any content; the cursor is not moved
            // by this step.
            this.Rows.Count++;
            this.Rows.Insert(currRows);

            // With _ignoraVoce, equal pieces and equal bars are merged before drawing. Otherwise
            // each bar of dictBarData is drawn as it is.
            if (_ignoraVoce)
            {
                // PrimoAccorpa ends up keyed by BarId as a string. PrimaMulti is reused per bar,
                // MultipieceList gathers the merged pieces of every bar, ListToReturn holds the
                // bars left after equal ones are folded together, and StringInfo holds the
                // "BarId-" marks of bars already handled.
                Dictionary<string, List<FPProItemData>> PrimoAccorpa = new Dictionary<string, List<FPProItemData>>();

                List<FPProItemData> PrimaMulti = new List<FPProItemData>();
                List<FPProItemData> MultipieceList = new List<FPProItemData>();
                List<FPProItemData> ListToReturn = new List<FPProItemData>();
                List<string> StringInfo = new List<string>();

                foreach (KeyValuePair<string, List<FPProItemData>> dicDataItem in dictBarData)
                {
                    // PrimaMulti is cleared for every bar, so this first merge only joins pieces
                    // of the same bar. The pieces are first copied with the copy constructor, and
                    // the merge edits those new objects.
                    PrimaMulti.Clear();
                    List<FPProItemData> clonedDataSource = new List<FPProItemData>();

                    foreach (FPProItemData item in dicDataItem.Value)
                        clonedDataSource.Add(new FPProItemData(item));

                    //Senza Accorpa
                    foreach (FPProItemData barretta in clonedDataSource)
                    {
                        FPProItemData trovato = new FPProItemData();
                        // Two pieces of a bar match when series and code are equal and Values[3],
                        // Values[4] and Values[5] agree within 0.01. A match is moved to the end
                        // with quantity set to the newer piece's quantity and PieceMolt summed.
                        // For example, three equal pieces with PieceMolt 1 become one entry with
                        // PieceMolt 3.
                        trovato = PrimaMulti.Find(x => (x.series == barretta.series) && (x.code == barretta.code) && (BrareRel.MathUtility.Equal(x.Values[3], barretta.Values[3], 0.01)) && (BrareRel.MathUtility.Equal(x.Values[4], barretta.Values[4], 0.01)) && (BrareRel.MathUtility.Equal(x.Values[5], barretta.Values[5], 0.01)));
                        if (trovato == null)
                        {
                            // Appending, taking the last element back out and appending it again
                            // leaves the new piece once at the end, with its own quantity and
                            // PieceMolt.
                            PrimaMulti.Add(barretta);
                            FPProItemData TempAg = PrimaMulti.Last();
                            PrimaMulti.Remove(TempAg);
                            TempAg.quantity = barretta.quantity;
                            TempAg.PieceMolt = barretta.PieceMolt;
                            PrimaMulti.Add(TempAg);
                        }
                        else
                        {
                            PrimaMulti.Remove(trovato);
                            trovato.quantity = barretta.quantity;
                            trovato.PieceMolt += barretta.PieceMolt;
                            PrimaMulti.Add(trovato);
                        }
                    }

                    MultipieceList.AddRange(PrimaMulti);
                }

                //Accorpa con stesso ordine di tagli
                foreach (var lsal in MultipieceList.GroupBy(lsal => lsal.BarId))
                {
                    int TrovaBarra = 0;
                    int numBarra = 1;

                    // The first bar seeds ListToReturn. Setting TrovaBarra to 1 and marking the
                    // bar keeps the loop below from comparing it with itself and stops it from
                    // being added a second time.
                    if (ListToReturn.Count == 0)
                    {
                        ListToReturn.AddRange(lsal);
                        StringInfo.Add(lsal.First().BarId.ToString() + "-");
                        TrovaBarra = 1;
                    }

                    foreach (var lsal2 in ListToReturn.GroupBy(lsal => lsal.BarId))
                    {
                        // Only a bar that seeded ListToReturn is already marked at this point;
                        // every other bar is compared with each kept bar in turn until one
                        // matches.
                        if (!StringInfo.Contains(lsal.First().BarId.ToString() + "-"))
                        {
                            if (lsal.Count() == lsal2.Count())
                            {
                                // Both bars are sorted by the cutting-list length value rounded to
                                // two decimals, so bars holding the same cuts in a different order
                                // still match.
                                var SparateA = lsal.OrderBy(x => Math.Round(x.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList)], 2));
                                var SparateB = lsal2.OrderBy(x => Math.Round(x.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList)], 2));
                                // Any mismatch sets TrovaBarra back to 0 and stops the comparison.
                                // Only when every position matches does TrovaBarra stay 1, with
                                // numBarra naming the kept bar.
                                for (int i = 0; i <= lsal.Count() - 1; i++)
                                {
                                    if (
                                        (SparateB.ElementAt(i).series == SparateA.ElementAt(i).series) &&
                                        (SparateB.ElementAt(i).code == SparateA.ElementAt(i).code) &&
                                        (SparateB.ElementAt(i).PieceMolt == SparateA.ElementAt(i).PieceMolt) &&
                                        ((BrareRel.MathUtility.Equal(SparateB.ElementAt(i).Values[3], SparateA.ElementAt(i).Values[3], 0.01)) &&
                                        (BrareRel.MathUtility.Equal(SparateB.ElementAt(i).Values[4], SparateA.ElementAt(i).Values[4], 0.01)) &&
                                        (BrareRel.MathUtility.Equal(SparateB.ElementAt(i).Values[5], SparateA.ElementAt(i).Values[5], 0.01)))
                                        )
                                    {
                                        TrovaBarra = 1;
                                        numBarra = SparateB.ElementAt(i).BarId;
                                    }
                                    else
                                    {
                                        TrovaBarra = 0;
                                        break;
                                    }
                                }

                                if (TrovaBarra == 1)  // Accorpa 
                                {
                                    // Every kept piece of bar numBarra is replaced by a copy whose
                                    // quantity grows by the new bar's first quantity, and the
                                    // copies are appended at the end of ListToReturn. The break
                                    // then ends the search because the bar has been merged.
                                    foreach (FPProItemData TempToSearch in ListToReturn.FindAll(x => x.BarId == numBarra))
                                    {
                                        if (TempToSearch != null)
                                        {
                                            FPProItemData t = new FPProItemData(TempToSearch);
                                            ListToReturn.Remove(TempToSearch);
                                            t.BarId = numBarra;
                                            t.quantity += lsal.ElementAt(0).quantity;
                                            ListToReturn.Add(t);
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    // A bar that matched no kept bar is kept as an entry of its own.
                    if (TrovaBarra == 0)  // Nessuna corrispondenza 
                    {
                        ListToReturn.AddRange(lsal);
                    }
                    // Marks the bar as handled whether it was seeded, merged or added.
                    StringInfo.Add(lsal.First().BarId.ToString() + "-");
                }

                //Raggruppo 
                foreach (var lsal in (ListToReturn.Where(x => x.ExcludeFromDriverExport == 0)).GroupBy(it => it.series + it.code + it.externalTreatment.name + it.externalTreatment.color + it.internalTreatment.name + it.internalTreatment.color).Take(1).SelectMany(g => g).GroupBy(x => x.BarId))
                {
                    PrimoAccorpa.Add(lsal.ElementAt(0).BarId.ToString(), lsal.ToList());
                }

                foreach (var lsal in PrimoAccorpa.Values)
                {
                    // A bar is drawn only when its first piece is not marked
                    // ExcludeFromDriverExport.
                    if (lsal.First().ExcludeFromDriverExport != 1)
                    {
                        if (_isHorizontalMode)
                        {
                            // first becomes the piece with the highest quantity, the earliest one
                            // in list order on a tie. It sets the bar's length contribution, while
                            // the bar header itself is still built from lsal.First().
                            FPProItemData first = lsal.First();

                            if (_ignoraVoce)
                            {
                                IEnumerable<FPProItemData> lst = null;
                                lst = lsal.OrderByDescending(x => x.quantity);

                                if (lst.Count() > 0)
                                    first = lst.ElementAt(0);
                            }

                            // Before each bar except at row 0, a blank row of height 2 separates
                            // it from the previous bar.
                            if (currRows > 0 && lsal.Count() > 0)
                            {
                                this.Rows.Insert(currRows);
                                this.Cells[currRows, 0].Text = " ";
                                this.Rows[currRows].Height = 2;
                                currRows += 1;
                            }

                            if (lsal.Count() > 0)
                            {
                                // The cast truncates the length before multiplying: length 6000.5
                                // and quantity 3 add 18000.
                                totLength += (int)first.length * first.quantity;

                                // The bar header goes into column 1 and spans all but two columns,
                                // so the first and last columns stay empty beside it.
                                this.Rows.Count++;
                                this.Rows.Insert(++currRows);
                                RenderTable renderHeader = GetTabHeaderOptCutList(lsal.First(), currentRegularFontSize, ref currRows);
                                this.Cells[currRows, 1].RenderObject = renderHeader;
                                this.Cells[currRows, 1].SpanCols = this.Cols.Count - 2;
                                currRows += 1;

                                // This row stays at the cursor while the first piece's newRow step
                                // moves past it, so it ends up between the bar header and the
                                // first row of blocks.
                                this.Rows.Insert(currRows);

                                // i is the first column of the next piece block. It steps by 3 and
                                // goes back to 0 on a new row pair whenever it reaches 8 or more,
                                // so blocks sit at columns 0, 3 and 6, three per row. For example,
                                // 7 blocks fill rows of 3, 3 and 1.
                                int i = 0;
                                bool newRow = true;
                                int firstCompiler = 0;
                                bool firstPiece = false;
                                bool lastPiece = false;

                                foreach (FPProItemData item in lsal)
                                {
                                    int partialPieces = 0;
                                    double partialTotWeight = 0;

                                    // firstPiece and lastPiece draw the outer left and right borders only
                                    // on the first and last piece of the bar.
                                    if (firstCompiler == 0)
                                        firstPiece = true;
                                    else
                                        firstPiece = false;

                                    if (firstCompiler == lsal.Count - 1)
                                        lastPiece = true;
                                    else
                                        lastPiece = false;

                                    // Without _divbyQta, a piece with PieceMolt 3 and quantity 2
                                    // gets three blocks, each adding 2 to partialTotPieces. With
                                    // _divbyQta it gets one block showing "x 3" that adds 2 × 3 =
                                    // 6, so the total is the same.
                                    if (!_divbyQta)
                                    {
                                        // Every repetition of the first or last piece carries the
                                        // same firstPiece or lastPiece flag, so each of those
                                        // repeated blocks gets the outer border.
                                        for (int y = 1; y <= item.PieceMolt; y++)
                                        {
                                            if (i >= 8 || i == 0)
                                            {
                                                i = 0;
                                                newRow = true;
                                            }

                                            // partialTotWeight and partialPieces are per-piece
                                            // scratch values passed in the weight and length
                                            // slots. They are reset for each piece and not read
                                            // afterwards; only totPieces collects across calls.
                                            GetTabDataCutListByProfHORIZ(listHeaderCD_Hoiz, init_tabDraw, item, ref partialTotWeight, ref partialPieces, ref totPieces, ref currRows, i, ref partBarNum, newRow, firstPiece, lastPiece);
                                            i += 3;
                                            newRow = false;
                                            partialTotPieces += item.quantity;
                                        }
                                    }
                                    else
                                    {
                                        if (i >= 8 || i == 0)
                                        {
                                            i = 0;
                                            newRow = true;
                                        }

                                        GetTabDataCutListByProfHORIZ(listHeaderCD_Hoiz, init_tabDraw, item, ref partialTotWeight, ref partialPieces, ref totPieces, ref currRows, i, ref partBarNum, newRow, firstPiece, lastPiece);
                                        i += 3;
                                        newRow = false;
                                        partialTotPieces += item.quantity * item.PieceMolt;
                                    }

                                    // Counts pieces rather than blocks, so lastPiece follows the
                                    // piece's position in the bar.
                                    firstCompiler += 1;

                                }
                                // Moves the cursor below the last row of blocks so the next bar
                                // starts underneath.
                                currRows += 1;
                            }
                        }
                        else
                        {
                            // In the vertical layout each bar opens with an inserted row and a
                            // move down, then a blank spacer row, and only then the bar header.
                            this.Rows.Insert(currRows);
                            currRows += 1;

                            FPProItemData first = lsal.First();

                            if (_ignoraVoce)
                            {
                                IEnumerable<FPProItemData> lst = null;
                                lst = lsal.OrderByDescending(x => x.quantity);

                                if (lst.Count() > 0)
                                    first = lst.ElementAt(0);
                            }


                            if (currRows > 0 && lsal.Count() > 0)
                            {
                                this.Rows.Insert(currRows);
                                this.Cells[currRows, 0].Text = " ";
                                currRows += 1;
                            }

                            if (lsal.Count() > 0)
                            {
                                totLength += (int)first.length * first.quantity;

                                this.Rows.Count++;
                                this.Rows.Insert(++currRows);
                                RenderTable renderHeader = GetTabHeaderOptCutList(lsal.First(), currentRegularFontSize, ref currRows);
                                // In the vertical layout the bar header spans every column,
                                // starting at column 0.
                                this.Cells[currRows, 0].RenderObject = renderHeader;
                                this.Cells[currRows, 0].SpanCols = this.Cols.Count;
                                currRows += 1;

                                this.Rows.Insert(currRows);

                                // Builds the column header row from CUTLISTTABLE. Each known title
                                // gets its translated text; a hidden column gets neither text nor
                                // border.
                                foreach (ColumnDetailBase cd in listHeaderCD)
                                {
                                    string headerText = string.Empty;
                                    bool isVisible = true;
                                    switch (cd.title)
                                    {
                                        case "PEZZO":
                                            // The span is set even when the column is hidden, so a
                                            // hidden id column still takes its configured width.
                                            headerText = FppTranslator.FppTranslatorMsg.GetValue("PEZZO", "") + " ID ";
                                            isVisible = cd.isVisible;
                                            this.Cells[currRows, cd.col].SpanCols = cd.spanCol;
                                            break;
                                        case "NUMERO_3":
                                            headerText = FppTranslator.FppTranslatorMsg.GetValue("NUMERO_3", "");
                                            isVisible = cd.isVisible;
                                            break;
                                        case "MISURA":
                                            // Substring(1) drops the first character of the
                                            // translation before the distance unit is added, so
                                            // the translation must have at least one character.
                                            headerText = string.Format("{0} ({1})", FppTranslator.FppTranslatorMsg.GetValue("MISURA", "").Substring(1), MeasurementUnits.CurrentDistanceUnit(true));
                                            isVisible = cd.isVisible;
                                            break;
                                        case "QT":
                                            headerText = string.Format("{0} ({1})", FppTranslator.FppTranslatorMsg.GetValue("QT", ""), MeasurementUnits.CurrentDistanceUnit(true));
                                            // QT needs both its column setting and the config flag
                                            // read into _sp_QtTroncatrice.
                                            isVisible = cd.isVisible && _sp_QtTroncatrice;
                                            break;
                                        case "ANGOLO":
                                            // The angle header is a nested two-cell table with the
                                            // left and right labels, the right one aligned right.
                                            // isVisible is set to false so the generic bold-text
                                            // step below does not overwrite that cell.
                                            isVisible = false;
                                            RenderTable tabLceftRight = new RenderTable(1, 2);
                                            tabLceftRight.CellStyle.Borders.All = null;
                                            FppUtility.RepStyle.SetBoldCellStyle(tabLceftRight.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("ANGOLO_SX", "").Trim(), false, currentRegularFontSize);
                                            FppUtility.RepStyle.SetBoldCellStyle(tabLceftRight.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("ANGOLO_DX", "").Trim(), false, currentRegularFontSize);
                                            tabLceftRight.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Right;
                                            this.Cells[currRows, cd.col].RenderObject = tabLceftRight;
                                            this.Cells[currRows, cd.col].SpanCols = cd.spanCol;
                                            if (init_tabDraw.tabShowGrid)
                                                this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Default;
                                            else
                                                this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Empty;
                                            break;
                                        case "VOCE_2":
                                            // Drops the last character of the translation.
                                            // isVisible stays true here, so this header is written
                                            // whatever cd.isVisible says.
                                            headerText = FppTranslator.FppTranslatorMsg.GetValue("VOCE_2", "").Substring(0, FppTranslator.FppTranslatorMsg.GetValue("VOCE_2", "").Length - 1);
                                            break;
                                        case "PESO":
                                            // The mass unit follows the translated title in
                                            // parentheses with no space.
                                            headerText = string.Format("{0}({1})", FppTranslator.FppTranslatorMsg.GetValue("PESO", ""), MeasurementUnits.CurrentMassUnit);
                                            isVisible = cd.isVisible;
                                            break;
                                        case "ID_CODICE_MAGAZZINO":
                                            headerText = FppTranslator.FppTranslatorMsg.GetValue("ID_CODICE_MAGAZZINO", "");
                                            isVisible = cd.isVisible;
                                            break;
                                    }

                                    // Borders follow tabShowGrid only for the visible columns in
                                    // this layout.
                                    if (isVisible)
                                    {
                                        FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, cd.col], headerText, false, currentRegularFontSize);
                                        if (init_tabDraw.tabShowGrid)
                                            this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Default;
                                        else
                                            this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Empty;
                                        this.Cells[currRows, cd.col].SpanCols = cd.spanCol;
                                    }
                                }
                                currRows += 1;

                                // Writes the rows of each piece of the bar under its column
                                // header.
                                foreach (FPProItemData item in lsal)
                                {
                                    // POI RIPETERE PER OGNI OCCORRENZA
                                    int partialPieces = 0;
                                    double partialTotWeight = 0;

                                    // Without _divbyQta, one row per PieceMolt repetition, each
                                    // showing 1 and adding the quantity to partialTotPieces; with
                                    // it, one row showing PieceMolt and adding quantity times
                                    // PieceMolt.
                                    if (!_divbyQta)
                                    {
                                        for (int z = 1; z <= item.PieceMolt; z++)
                                        {
                                            // The weight and length slots again receive per-piece
                                            // scratch values, so only totPieces and the cursor
                                            // carry over between rows.
                                            GetTabDataCutListByProf(listHeaderCD, init_tabDraw, item, ref setBackColor, ref partialTotWeight, ref partialPieces, ref totPieces, ref currRows, ref partBarNum);
                                            partialTotPieces += item.quantity;
                                        }
                                    }
                                    else
                                    {
                                        GetTabDataCutListByProf(listHeaderCD, init_tabDraw, item, ref setBackColor, ref partialTotWeight, ref partialPieces, ref totPieces, ref currRows, ref partBarNum);
                                        partialTotPieces += item.quantity * item.PieceMolt;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            else
            {
                // Without _ignoraVoce, each bar of dictBarData is drawn with its own pieces in
                // dictionary order, using the same two layouts as above. Here first stays the
                // bar's first piece, because the quantity sort runs only under _ignoraVoce.
                foreach (List<FPProItemData> listData in dictBarData.Values)
                {
                    // Bars whose first piece is marked ExcludeFromDriverExport are skipped whole.
                    if (listData.First().ExcludeFromDriverExport != 1)
                    {
                        if (_isHorizontalMode)
                        {
                            FPProItemData first = listData.First();

                            if (_ignoraVoce)
                            {
                                IEnumerable<FPProItemData> lst = null;
                                lst = listData.OrderByDescending(x => x.quantity);

                                if (lst.Count() > 0)
                                    first = lst.ElementAt(0);
                            }

                            // Same thin spacer, bar header in column 1 and three-per-row block
                            // grid as in the merged branch.
                            if (currRows > 0 && listData.Count() > 0)
                            {
                                this.Rows.Insert(currRows);
                                this.Cells[currRows, 0].Text = " ";
                                this.Rows[currRows].Height = 2;
                                currRows += 1;
                            }

                            if (listData.Count() > 0)
                            {
                                totLength += (int)first.length * first.quantity;

                                this.Rows.Count++;
                                this.Rows.Insert(++currRows);
                                RenderTable renderHeader = GetTabHeaderOptCutList(listData.First(), currentRegularFontSize, ref currRows);
                                this.Cells[currRows, 1].RenderObject = renderHeader;
                                this.Cells[currRows, 1].SpanCols = this.Cols.Count - 2;
                                currRows += 1;

                                this.Rows.Insert(currRows);

                                // i, newRow and firstCompiler follow the same rules as in the
                                // merged branch: blocks start at columns 0, 3 and 6, and only the
                                // bar's first and last pieces carry outer borders.
                                int i = 0;
                                bool newRow = true;
                                int firstCompiler = 0;
                                bool firstPiece = false;
                                bool lastPiece = false;

                                foreach (FPProItemData item in listData)
                                {
                                    // POI RIPETERE PER OGNI OCCORRENZA
                                    int partialPieces = 0;
                                    double partialTotWeight = 0;

                                    if (firstCompiler == 0)
                                        firstPiece = true;
                                    else
                                        firstPiece = false;

                                    if (firstCompiler == listData.Count - 1)
                                        lastPiece = true;
                                    else
                                        lastPiece = false;

                                    // Repetitions or a single "x PieceMolt" block, chosen as in
                                    // the merged branch; partialTotPieces comes out equal either
                                    // way.
                                    if (!_divbyQta)
                                    {
                                        for (int y = 1; y <= item.PieceMolt; y++)
                                        {
                                            if (i >= 8 || i == 0)
                                            {
                                                i = 0;
                                                newRow = true;
                                            }

                                            GetTabDataCutListByProfHORIZ(listHeaderCD_Hoiz, init_tabDraw, item, ref partialTotWeight, ref partialPieces, ref totPieces, ref currRows, i, ref partBarNum, newRow, firstPiece, lastPiece);
                                            i += 3;
                                            newRow = false;
                                            partialTotPieces += item.quantity;
                                        }
                                    }
                                    else
                                    {
                                        if (i >= 8 || i == 0)
                                        {
                                            i = 0;
                                            newRow = true;
                                        }

                                        GetTabDataCutListByProfHORIZ(listHeaderCD_Hoiz, init_tabDraw, item, ref partialTotWeight, ref partialPieces, ref totPieces, ref currRows, i, ref partBarNum, newRow, firstPiece, lastPiece);
                                        i += 3;
                                        newRow = false;
                                        partialTotPieces += item.quantity * item.PieceMolt;
                                    }

                                    firstCompiler += 1;

                                }
                                currRows += 1;
                            }
                        }
                        else
                        {
                            // The vertical layout: inserted row, spacer, full-width bar header,
                            // column header row, then one row per piece or per repetition.
                            this.Rows.Insert(currRows);
                            currRows += 1;

                            FPProItemData first = listData.First();

                            if (_ignoraVoce)
                            {
                                IEnumerable<FPProItemData> lst = null;
                                lst = listData.OrderByDescending(x => x.quantity);

                                if (lst.Count() > 0)
                                    first = lst.ElementAt(0);
                            }


                            if (currRows > 0 && listData.Count() > 0)
                            {
                                this.Rows.Insert(currRows);
                                this.Cells[currRows, 0].Text = " ";
                                currRows += 1;
                            }

                            if (listData.Count() > 0)
                            {
                                totLength += (int)first.length * first.quantity;

                                this.Rows.Count++;
                                this.Rows.Insert(++currRows);
                                RenderTable renderHeader = GetTabHeaderOptCutList(listData.First(), currentRegularFontSize, ref currRows);
                                this.Cells[currRows, 0].RenderObject = renderHeader;
                                this.Cells[currRows, 0].SpanCols = this.Cols.Count;
                                currRows += 1;

                                this.Rows.Insert(currRows);

                                // Same column header rules as in the merged branch: MISURA drops
                                // its first character, QT also needs _sp_QtTroncatrice, ANGOLO
                                // becomes a left/right table, and VOCE_2 ignores isVisible.
                                foreach (ColumnDetailBase cd in listHeaderCD)
                                {
                                    string headerText = string.Empty;
                                    bool isVisible = true;
                                    switch (cd.title)
                                    {
                                        case "PEZZO":
                                            headerText = FppTranslator.FppTranslatorMsg.GetValue("PEZZO", "") + " ID ";
                                            isVisible = cd.isVisible;
                                            this.Cells[currRows, cd.col].SpanCols = cd.spanCol;
                                            break;
                                        case "NUMERO_3":
                                            headerText = FppTranslator.FppTranslatorMsg.GetValue("NUMERO_3", "");
                                            isVisible = cd.isVisible;
                                            break;
                                        case "MISURA":
                                            headerText = string.Format("{0} ({1})", FppTranslator.FppTranslatorMsg.GetValue("MISURA", "").Substring(1), MeasurementUnits.CurrentDistanceUnit(true));
                                            isVisible = cd.isVisible;
                                            break;
                                        case "QT":
                                            headerText = string.Format("{0} ({1})", FppTranslator.FppTranslatorMsg.GetValue("QT", ""), MeasurementUnits.CurrentDistanceUnit(true));
                                            isVisible = cd.isVisible && _sp_QtTroncatrice;
                                            break;
                                        case "ANGOLO":
                                            isVisible = false;
                                            RenderTable tabLceftRight = new RenderTable(1, 2);
                                            tabLceftRight.CellStyle.Borders.All = null;
                                            FppUtility.RepStyle.SetBoldCellStyle(tabLceftRight.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("ANGOLO_SX", "").Trim(), false, currentRegularFontSize);
                                            FppUtility.RepStyle.SetBoldCellStyle(tabLceftRight.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("ANGOLO_DX", "").Trim(), false, currentRegularFontSize);
                                            tabLceftRight.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Right;
                                            this.Cells[currRows, cd.col].RenderObject = tabLceftRight;
                                            this.Cells[currRows, cd.col].SpanCols = cd.spanCol;
                                            if (init_tabDraw.tabShowGrid)
                                                this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Default;
                                            else
                                                this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Empty;
                                            break;
                                        case "VOCE_2":
                                            headerText = FppTranslator.FppTranslatorMsg.GetValue("VOCE_2", "").Substring(0, FppTranslator.FppTranslatorMsg.GetValue("VOCE_2", "").Length - 1);
                                            break;
                                        case "PESO":
                                            headerText = string.Format("{0}({1})", FppTranslator.FppTranslatorMsg.GetValue("PESO", ""), MeasurementUnits.CurrentMassUnit);
                                            isVisible = cd.isVisible;
                                            break;
                                        case "ID_CODICE_MAGAZZINO":
                                            headerText = FppTranslator.FppTranslatorMsg.GetValue("ID_CODICE_MAGAZZINO", "");
                                            isVisible = cd.isVisible;
                                            break;
                                    }

                                    if (isVisible)
                                    {
                                        FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, cd.col], headerText, false, currentRegularFontSize);
                                        if (init_tabDraw.tabShowGrid)
                                            this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Default;
                                        else
                                            this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Empty;
                                        this.Cells[currRows, cd.col].SpanCols = cd.spanCol;
                                    }
                                }
                                currRows += 1;

                                foreach (FPProItemData item in listData)
                                {
                                    // POI RIPETERE PER OGNI OCCORRENZA
                                    int partialPieces = 0;
                                    double partialTotWeight = 0;

                                    // Row count per piece follows _divbyQta as above; every row
                                    // writer call moves the cursor down one row.
                                    if (!_divbyQta)
                                    {
                                        for (int z = 1; z <= item.PieceMolt; z++)
                                        {
                                            GetTabDataCutListByProf(listHeaderCD, init_tabDraw, item, ref setBackColor, ref partialTotWeight, ref partialPieces, ref totPieces, ref currRows, ref partBarNum);
                                            partialTotPieces += item.quantity;
                                        }
                                    }
                                    else
                                    {
                                        GetTabDataCutListByProf(listHeaderCD, init_tabDraw, item, ref setBackColor, ref partialTotWeight, ref partialPieces, ref totPieces, ref currRows, ref partBarNum);
                                        partialTotPieces += item.quantity * item.PieceMolt;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the rows of one profile in PC1 output: a column header row from CUTLISTTABLE,
        /// then one row per piece. Unlike the OPTA version, totWeight, totLength and totPieces go
        /// straight to the row writer, so they accumulate across calls. totalTabHeight and
        /// partialTotPieces are zeroed on entry, and partialTotPieces then gains each piece's
        /// quantity.
        /// </summary>
        public void GetTabHeaderCutListByProfLSTA(List<FPProItemData> listData, ref bool setBackColor, ref double totWeight, ref int totLength, ref int totPieces, ref int totalTabHeight, ref int partialTotPieces, ref int currRows, ref int partBarNum)
        {
            List<ColumnDetailBase> listHeaderCD = ConfigRead.ReadColDataCUTL(_sp_printPage, "CUTLISTTABLE");
            TableDrawCUTL init_tabDraw = ConfigRead.ReadTabDataCUTL(_sp_printPage, "CUTLISTTABLE");

            this.SplitVertBehavior = SplitBehaviorEnum.SplitIfLarge;
            this.RowsSplitBehavior = SplitBehaviorEnum.SplitIfLarge;

            totalTabHeight = 0;
            partialTotPieces = 0;

            int currentRegularFontSize = _currentRegularFontSize;

            // Adds a row and inserts one at the cursor for the header; the cursor moves only after
            // the header cells are written.
            this.Rows.Count++;
            this.Rows.Insert(currRows);

            foreach (ColumnDetailBase cd in listHeaderCD)
            {
                string headerText = string.Empty;
                bool isVisible = true;
                switch (cd.title)
                {
                    case "PEZZO":
                        headerText = FppTranslator.FppTranslatorMsg.GetValue("PEZZO", "") + " ID ";
                        isVisible = cd.isVisible;
                        // The span is set before visibility is known, so a hidden id column still
                        // spans its configured columns.
                        this.Cells[currRows, cd.col].SpanCols = cd.spanCol;
                        break;
                    case "NUMERO_3":
                        headerText = FppTranslator.FppTranslatorMsg.GetValue("NUMERO_3", "");
                        isVisible = cd.isVisible;
                        break;
                    case "MISURA":
                        headerText = string.Format("{0} ({1})", FppTranslator.FppTranslatorMsg.GetValue("MISURA", "").Substring(1), MeasurementUnits.CurrentDistanceUnit(true));
                        isVisible = cd.isVisible;
                        break;
                    case "QT":
                        headerText = string.Format("{0} ({1})", FppTranslator.FppTranslatorMsg.GetValue("QT", ""), MeasurementUnits.CurrentDistanceUnit(true));
                        isVisible = cd.isVisible && _sp_QtTroncatrice;
                        break;
                    case "ANGOLO":
                        isVisible = false;
                        RenderTable tabLceftRight = new RenderTable(1, 2);
                        // The left/right angle labels sit in their own borderless two-cell table;
                        // isVisible false keeps the generic step from writing over it.
                        tabLceftRight.CellStyle.Borders.All = null;
                        FppUtility.RepStyle.SetBoldCellStyle(tabLceftRight.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("ANGOLO_SX", "").Trim(), false, currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(tabLceftRight.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("ANGOLO_DX", "").Trim(), false, currentRegularFontSize);
                        tabLceftRight.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Right;
                        this.Cells[currRows, cd.col].RenderObject = tabLceftRight;
                        this.Cells[currRows, cd.col].SpanCols = cd.spanCol;
                        break;
                    case "VOCE_2":
                        // Unlike the OPTA header, VOCE_2 here follows cd.isVisible.
                        headerText = FppTranslator.FppTranslatorMsg.GetValue("VOCE_2", "").Substring(0, FppTranslator.FppTranslatorMsg.GetValue("VOCE_2", "").Length - 1);
                        isVisible = cd.isVisible;
                        break;
                    case "PESO":
                        headerText = string.Format("{0}({1})", FppTranslator.FppTranslatorMsg.GetValue("PESO", ""), MeasurementUnits.CurrentMassUnit);
                        isVisible = cd.isVisible;
                        break;
                    case "ID_CODICE_MAGAZZINO":
                        headerText = FppTranslator.FppTranslatorMsg.GetValue("ID_CODICE_MAGAZZINO", "");
                        isVisible = cd.isVisible;
                        break;
                }

                // Only the text depends on visibility; borders below follow tabShowGrid for every
                // configured column, hidden or not.
                if (isVisible == true)
                {
                    FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, cd.col], headerText, false, currentRegularFontSize);
                }

                if (init_tabDraw.tabShowGrid)
                    this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Default;
                else
                    this.Cells[currRows, cd.col].Style.Borders.All = LineDef.Empty;
            }
            currRows += 1;

            // One row per piece with no PieceMolt repetition; the PC1 quantity cell shows the
            // piece quantity, divided per item in a single-item print with rdbMPIRs.
            foreach (FPProItemData item in listData)
            {
                GetTabDataCutListByProf(listHeaderCD, init_tabDraw, item, ref setBackColor, ref totWeight, ref totLength, ref totPieces, ref currRows, ref partBarNum);

                partialTotPieces += item.quantity;
            }
        }

        /// <summary>
        /// Writes one piece row at the cursor, one cell per configured column, then adds the piece
        /// to totPieces and totLength and its weight to totWeight, and moves the cursor down one
        /// row. setBackColor flips on each row when tabAlternateColor is on and is forced false
        /// otherwise, and every cell's background follows it.
        /// </summary>
        private void GetTabDataCutListByProf(List<ColumnDetailBase> listheader, TableDrawCUTL tabDraw, FPProItemData itemData, ref bool setBackColor, ref double totWeight, ref int totLength, ref int totPieces, ref int currRows, ref int barPartNum)
        {
            this.Rows.Insert(currRows);
            this.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

            if (tabDraw.tabAlternateColor)
                setBackColor = !setBackColor;
            else
                setBackColor = false;

            int currentRegularFontSize = _currentRegularFontSize;
            double partialWeight = 0;
            // Weight is density times length times quantity over 1000, rounded to three decimals:
            // density 1.2, length 1500 and quantity 2 give 3.6. A density of 0 or less leaves the
            // weight at 0 and adds nothing to totWeight.
            double density = ProfileCache.GetDensity(itemData.code);

            if (density > 0)
            {
                partialWeight = Math.Round((density * (itemData.length * itemData.quantity)) / 1000, 3);
                totWeight += partialWeight;
            }

            foreach (ColumnDetailBase header in listheader)
            {
                switch (header.title)
                {
                    case "PEZZO":
                        if (!header.isVisible)
                            break;

                        string id = string.Empty;
                        // PC1 rows show the converted barCode; OP and OPAA rows show the converted
                        // PieceID.
                        if (_printType == FPReaderType.PC1)
                            id = FppUtility.ConvertNewId(itemData.barCode);
                        else
                            id = FppUtility.ConvertNewId(itemData.PieceID);

                        bool compactCondition;

                        // For PC1 the id is also shortened when _ignoraVoce is on and _header is
                        // true; for the other print types only the config's compact setting
                        // counts.
                        if (_printType == FPReaderType.PC1)
                            compactCondition = (_ignoraVoce && _header) || tabDraw.tabColIdCompact;
                        else
                            compactCondition = tabDraw.tabColIdCompact;

                        if (compactCondition)
                        {
                            // A compact id keeps only its last five characters, so the converted
                            // id must be at least five characters long.
                            int start = id.Length - 5;
                            id = id.Substring(start, 5);
                        }

                        // Under _ignoraVoce, OP and OPAA replace the id with "-", while PC1 keeps
                        // the possibly shortened id with no label prefix.
                        if (_ignoraVoce)
                        {
                            if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
                            {
                                id = "-";
                            }
                        }
                        else
                        {
                            // Without _ignoraVoce the id gets ItemLabel, from its sixth character
                            // on, as a prefix. For example, label "ITEM-12" and id "00345" give
                            // "12-00345". The label must have at least five characters.
                            id = (itemData.ItemLabel.ToString().Substring(5) + "-" + id);
                        }

                        if (header.isBold)
                        {
                            FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], id, true, AlignHorzEnum.Left, currentRegularFontSize, setBackColor);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], id, true, setBackColor, currentRegularFontSize);
                        }
                        this.Cells[currRows, header.col].SpanCols = header.spanCol;
                        break;
                    case "NUMERO_3":
                        {
                            if (!header.isVisible)
                                break;

                            string qta = string.Empty;

                            if (_printType == FPReaderType.PC1)
                            {
                                // In a single-item print with rdbMPIRs, the quantity is shown per
                                // item by dividing it by the first job item's quantity; 12 over 4
                                // shows 3. That quantity must be non-zero.
                                if (_mainMenuExp.rdbMPIRs.IsChecked.Value && !_header)
                                    qta = (itemData.quantity / _jobItems[0].quantity).ToString();
                                else
                                    qta = itemData.quantity.ToString();

                                if (header.isBold)
                                {
                                    FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], qta, true, AlignHorzEnum.Left, currentRegularFontSize, setBackColor);
                                }
                                else
                                {
                                    FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], qta, true, setBackColor, currentRegularFontSize);
                                }
                            }
                            else
                            {
                                // OP and OPAA rows show PieceMolt when the quantity is divided,
                                // otherwise 1, because each repetition then has its own row.
                                if (_divbyQta)
                                    qta = itemData.PieceMolt.ToString();
                                else
                                    qta = "1";

                                if (header.isBold)
                                {
                                    FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], qta, true, AlignHorzEnum.Left, currentRegularFontSize, setBackColor);
                                }
                                else
                                {
                                    FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], qta, true, setBackColor, currentRegularFontSize);
                                }
                            }                              
                        }
                        break;
                    case "MISURA":
                        {
                            if (!header.isVisible)
                                break;

                            double length = 0;
                            // OPAA reads the arc length index; the other print types read the
                            // cutting-list index. The value is rounded to two decimals.
                            if (_printType == FPReaderType.OPAA)
                                length = Math.Round(itemData.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingListArc)], 2);
                            else
                                length = Math.Round(itemData.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList)], 2);
                            // A negative length prints the NO_DATA translation instead of a
                            // distance.
                            if (length < 0)
                            {
                                if (header.isBold)
                                {
                                    FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], FppTranslator.FppTranslatorMsg.GetValue("NO_DATA", ""), true, AlignHorzEnum.Left, currentRegularFontSize, setBackColor);
                                }
                                else
                                {
                                    FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], FppTranslator.FppTranslatorMsg.GetValue("NO_DATA", ""), true, setBackColor, currentRegularFontSize);
                                }
                            }
                            else
                            {
                                if (header.isBold)
                                {
                                    FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], MeasurementUnits.FormatDistance(length, true), true, AlignHorzEnum.Left, currentRegularFontSize, setBackColor);
                                }
                                else
                                {
                                    FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], MeasurementUnits.FormatDistance(length, true), true, setBackColor, currentRegularFontSize);
                                }
                            }
                        }
                        break;
                    case "QT":
                        {
                            if (!header.isVisible)
                                break;

                            double qta = 0;
                            // The QT value comes from its own index, arc or cutting-list as for
                            // the length, and is rounded to two decimals with no negative check.
                            if (_printType == FPReaderType.OPAA)
                                qta = Math.Round(itemData.Values[_mainMenuExp.GetValuesIdx_QuotaTroncatrice(MainMenuExp.ValuesIdxType.CuttingListArc)], 2);
                            else
                                qta = Math.Round(itemData.Values[_mainMenuExp.GetValuesIdx_QuotaTroncatrice(MainMenuExp.ValuesIdxType.CuttingList)], 2);

                            if (header.isBold)
                            {
                                FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], MeasurementUnits.FormatDistance(qta, true), true, AlignHorzEnum.Left, currentRegularFontSize, setBackColor);
                            }
                            else
                            {
                                FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], MeasurementUnits.FormatDistance(qta, true), true, setBackColor, currentRegularFontSize);
                            }
                        }
                        break;
                    case "ANGOLO":
                        {
                            if (!header.isVisible)
                                break;

                            double left = 0;
                            double right = 0;
                            // OPAA arc angles are shown as 180 minus the value rounded to two
                            // decimals, so 45 becomes 135. Both index lookups also take the
                            // piece's ProfileMirroring.
                            if (_printType == FPReaderType.OPAA)
                            {
                                left = itemData.Values[_mainMenuExp.GetValuesIdx_AngoloSxArc(MainMenuExp.ValuesIdxType.CuttingListArc, itemData.ProfileMirroring)];
                                right = itemData.Values[_mainMenuExp.GetValuesIdx_AngoloDxArc(MainMenuExp.ValuesIdxType.CuttingListArc, itemData.ProfileMirroring)];
                                left = 180 - Math.Round(left, 2);
                                right = 180 - Math.Round(right, 2);
                            }
                            else
                            {
                                left = itemData.Values[_mainMenuExp.GetValuesIdx_AngoloSx(MainMenuExp.ValuesIdxType.CuttingList, itemData.ProfileMirroring)];
                                right = itemData.Values[_mainMenuExp.GetValuesIdx_AngoloDx(MainMenuExp.ValuesIdxType.CuttingList, itemData.ProfileMirroring)];
                            }

                            RenderTable innerDrawAngHorizon = new RenderTable(1, 3);

                            // The column width is set to 40 before the angle drawing is built, and
                            // the drawing receives that width.
                            this.Cols[header.col].Width = 40;

                            DrawingUtils.RenderAngTemplate(ref innerDrawAngHorizon, (int)this.Cols[header.col].Width, 0, currentRegularFontSize,
                                left, right, true, setBackColor, this._mainMenuExp.chkManualMachine.IsChecked.Value);

                            this.Cells[currRows, header.col].SpanCols = header.spanCol;
                            this.Cells[currRows, header.col].RenderObject = innerDrawAngHorizon;
                            this.Cells[currRows, header.col].CellStyle.FontBold = header.isBold;
                        }
                        break;
                    case "VOCE_2":
                        // Both print types read header.isVisible. The text is the piece's item, or
                        // "-" under _ignoraVoce.
                        bool isVisible = false;

                        if (_printType == FPReaderType.PC1)
                            isVisible = header.isVisible;
                        else
                            isVisible = header.isVisible;

                        string dataToDisplay;

                        if (!_ignoraVoce)
                        {
                            dataToDisplay = (itemData.item).ToString();
                        }
                        else
                        {
                            dataToDisplay = "-";
                        }

                        if (!isVisible)
                            break;

                        if (header.isBold)
                        {
                            FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], dataToDisplay, true, AlignHorzEnum.Left, currentRegularFontSize, setBackColor);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], dataToDisplay, true, setBackColor, currentRegularFontSize);
                        }
                        break;
                    case "PESO":
                        if (!header.isVisible)
                            break;

                        if (density > 0)
                        {
                            // In a single-item print with the per-item option, the weight cell is
                            // divided by the quantity of the first job item, so it shows per-item
                            // weight. A quantity of 0 would divide by zero.
                            double weightShown = partialWeight;
                            if (_mainMenuExp.rdbMPIRs.IsChecked.Value && !_header)
                                weightShown = partialWeight / _jobItems[0].quantity;

                            if (header.isBold)
                                FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], MeasurementUnits.FormatMass(weightShown), true, AlignHorzEnum.Left, currentRegularFontSize,
                                    setBackColor);
                            else
                                FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], MeasurementUnits.FormatMass(weightShown), true, setBackColor, currentRegularFontSize);
                        }
                        else
                        {
                            // Without a density the weight cell shows 0.
                            if (header.isBold)
                                FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, header.col], "0", true, AlignHorzEnum.Left, currentRegularFontSize, setBackColor);
                            else
                                FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], "0", true, setBackColor, currentRegularFontSize);
                        }
                        break;
                    case "ID_CODICE_MAGAZZINO":
                        if (header.isVisible)
                        {
                            // The stock code is always written in regular style, whatever isBold
                            // says.
                            string stockCode = itemData.stock_code;
                            FppUtility.RepStyle.SetCellStyle(this.Cells[currRows, header.col], stockCode, true, setBackColor, currentRegularFontSize);
                        }
                        break;
                }
                // Borders and span are applied to every configured column after the switch,
                // including hidden columns whose cases wrote nothing.
                if (tabDraw.tabShowGrid)
                    this.Cells[currRows, header.col].Style.Borders.All = LineDef.Default;
                else
                    this.Cells[currRows, header.col].Style.Borders.All = LineDef.Empty;

                this.Cells[currRows, header.col].SpanCols = header.spanCol;
            }

            // With _divbyQta a row stands for PieceMolt times quantity pieces. The length cast
            // truncates before multiplying: length 1234.7 with quantity 2 adds 2468.
            if (_divbyQta)
                totPieces += ((itemData.PieceMolt) * itemData.quantity);
            else
                totPieces += itemData.quantity;

            totLength += (int)(itemData.length) * itemData.quantity;
            currRows += 1;
        }

        /// <summary>
        /// Writes one piece as a block in horizontal mode. The id and multiplier go on the row
        /// above the cursor, and a three-column cell on the cursor row holds a drawing of the
        /// angles with the length and QT text. currCols is the block's first column and newRow
        /// opens a fresh row pair first. Totals follow the vertical row writer, but the cursor is
        /// not moved at the end, so neighbouring blocks share a row pair.
        /// </summary>
        private void GetTabDataCutListByProfHORIZ(List<ColumnDetailBase_Horiz> listheader, TableDrawCUTL tabDraw, FPProItemData itemData, ref double totWeight, ref int totLength, ref int totPieces, ref int currRows, int currCols, ref int barPartNum, bool newRow, bool firstPiece, bool lastPiece)
        {
            // Moves down twice, inserting a row at each step: the first new row holds the id and
            // multiplier, the second the drawings.
            if (newRow)
            {
                currRows += 1;
                this.Rows.Insert(currRows);

                currRows += 1;
                this.Rows.Insert(currRows);
            }

            this.SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded;

            int currentRegularFontSize = _currentRegularFontSize;
            double partialWeight = 0;
            double density = ProfileCache.GetDensity(itemData.code);

            if (density > 0)
            {
                partialWeight = Math.Round((density * (itemData.length * itemData.quantity)) / 1000, 3);
                totWeight += partialWeight;
            }

            // Resets the column count on every call, so the block columns always match the fixed
            // horizontal layout.
            this.Cols.Count = ConfigRead.CUT_OPT_TABLE_COL_COUNT;

            string text = string.Empty;
            string qtText = string.Empty;
            bool isBold = false;
            bool isQtBold = false;
            double left = 0;
            double right = 0;

            // Collects values in the loop below and builds the drawing only after it, so the order
            // of the configured columns does not matter.
            RenderTable innerDrawAngHorizon = new RenderTable(1, 6);

            foreach (ColumnDetailBase_Horiz header in listheader)
            {
                switch (header.title)
                {
                    case "PEZZO":
                        if (!header.isVisible)
                            break;

                        string id = string.Empty;
                        id = FppUtility.ConvertNewId(itemData.PieceID);

                        // Compact ids keep their last five characters, so the converted PieceID
                        // must be at least five long.
                        if (tabDraw.tabColIdCompact)
                        {
                            int start = id.Length - 5;
                            id = id.Substring(start, 5);
                        }

                        if (_ignoraVoce)
                        {
                            id = "-";
                        }
                        else
                        {
                            id = (itemData.ItemLabel.ToString().Substring(5) + "-" + id);
                        }

                        if (header.isBold)
                        {
                            // The id uses a font two points smaller and spans the block's first
                            // two columns; the multiplier goes into the third.
                            FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows - 1, currCols], id, true, AlignHorzEnum.Left, currentRegularFontSize - 2, false);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(this.Cells[currRows - 1, currCols], id, true, false, currentRegularFontSize - 2);
                        }

                        this.Cells[currRows - 1, currCols].SpanCols = 2;
                        break;
                    case "NUMERO_3":
                        if (!header.isVisible)
                            break;

                        string qta = string.Empty;

                        // "x 1" appears on each repeated block when quantities are not divided,
                        // and "x PieceMolt" on a single block when they are.
                        if (_divbyQta)
                            qta = itemData.PieceMolt.ToString();
                        else
                            qta = "1";

                        if (header.isBold)
                        {
                            FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows - 1, currCols + 2], "x " + qta, true, AlignHorzEnum.Left, currentRegularFontSize, false);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(this.Cells[currRows - 1, currCols + 2], "x " + qta, true, false, currentRegularFontSize);
                        }

                        break;
                    case "MISURA":
                        if (!header.isVisible)
                            break;

                        double length = 0;
                        if (_printType == FPReaderType.OPAA)
                            length = Math.Round(itemData.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingListArc)], 2);
                        else
                            length = Math.Round(itemData.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList)], 2);

                        // Length, QT and angles are only stored here; RenderAngTemplateHORIZ draws
                        // them all into the block after the loop.
                        text = MeasurementUnits.FormatDistance(length, true);
                        isBold = header.isBold;
                      
                        break;
                    case "QT":
                        if (!header.isVisible)
                            break;

                        double qtTroncatrice = 0;
                        if (_printType == FPReaderType.OPAA)
                            qtTroncatrice = Math.Round(itemData.Values[_mainMenuExp.GetValuesIdx_QuotaTroncatrice(MainMenuExp.ValuesIdxType.CuttingListArc)], 2);
                        else
                            qtTroncatrice = Math.Round(itemData.Values[_mainMenuExp.GetValuesIdx_QuotaTroncatrice(MainMenuExp.ValuesIdxType.CuttingList)], 2);

                        // The QT value is wrapped in parentheses so it reads apart from the length
                        // in the same block.
                        qtText = "(" + MeasurementUnits.FormatDistance(qtTroncatrice, true) + ")";
                        isQtBold = header.isBold;

                        break;
                    case "ANGOLO":
                        if (!header.isVisible)
                            break;

                        if (_printType == FPReaderType.OPAA)
                        {
                            left = itemData.Values[_mainMenuExp.GetValuesIdx_AngoloSxArc(MainMenuExp.ValuesIdxType.CuttingListArc, itemData.ProfileMirroring)];
                            right = itemData.Values[_mainMenuExp.GetValuesIdx_AngoloDxArc(MainMenuExp.ValuesIdxType.CuttingListArc, itemData.ProfileMirroring)];
                            // OPAA angles are shown as 180 minus the rounded value here too, so 30
                            // becomes 150.
                            left = 180 - Math.Round(left, 2);
                            right = 180 - Math.Round(right, 2);
                        }
                        else
                        {
                            left = itemData.Values[_mainMenuExp.GetValuesIdx_AngoloSx(MainMenuExp.ValuesIdxType.CuttingList, itemData.ProfileMirroring)];
                            right = itemData.Values[_mainMenuExp.GetValuesIdx_AngoloDx(MainMenuExp.ValuesIdxType.CuttingList, itemData.ProfileMirroring)];
                        }
                        break;
                }
            }

            // The drawing cell spans the block's three columns with top and bottom rules on every
            // block.
            this.Cells[currRows, currCols].SpanCols = 3;
            this.Cells[currRows, currCols].RenderObject = innerDrawAngHorizon;
            this.Cells[currRows, currCols].Style.Borders.Bottom = LineDef.Default;
            this.Cells[currRows, currCols].Style.Borders.Top = LineDef.Default;

            // Only the bar's first piece gets a left rule and only its last a right rule, so
            // neighbouring blocks of one bar form a single strip.
            if (firstPiece)
                this.Cells[currRows, currCols].Style.Borders.Left = LineDef.Default;
            else
                this.Cells[currRows, currCols].Style.Borders.Left = LineDef.Empty;

            if (lastPiece)
                this.Cells[currRows, currCols].Style.Borders.Right = LineDef.Default;
            else
                this.Cells[currRows, currCols].Style.Borders.Right = LineDef.Empty;

            // The first block column is set to width 14, and this width is passed to the drawing.
            this.Cols[currCols].Width = 14;

            DrawingUtils.RenderAngTemplateHORIZ(ref innerDrawAngHorizon, (int)this.Cols[currCols].Width, currentRegularFontSize,
                left, right, this._mainMenuExp.chkManualMachine.IsChecked.Value, text, isBold, qtText, isQtBold);

            // Totals follow the same rule as the vertical row writer, so both layouts count pieces
            // and length alike.
            if (_divbyQta)
                totPieces += ((itemData.PieceMolt) * itemData.quantity);
            else
                totPieces += (itemData.quantity);

            totLength += (int)(itemData.length) * itemData.quantity;

        }

        /// <summary>
        /// Writes the menu's current config text in a row spanning all columns, with a QT note
        /// appended when QT is shown. It then inserts a row after it and returns the advanced
        /// cursor for the next section.
        /// </summary>
        private int AddCurrConfigInfo(int currRows)
        {
            string testoConfig = _mainMenuExp.CurrentUnoptCuttingListConfig;

            if (_sp_QtTroncatrice)
            {
                testoConfig = string.Format("{0} , {1}={2}", testoConfig,
                    FppTranslator.FppTranslatorMsg.GetValue("QT", ""),
                    FppTranslator.FppTranslatorMsg.GetValue("QUOTA_TRONCATR_SENZA_CS", ""));
            }

            this.Cells[currRows, 0].SpanCols = this.Cols.Count;
            FppUtility.RepStyle.SetCellInfoStyle(this.Cells[currRows, 0], testoConfig, _currentRegularFontSize);
            this.Rows.Insert(++currRows);

            return currRows;
        }

        /// <summary>
        /// Writes the ID_LEGENDA_RESIDUO text across all columns and returns the cursor moved to a
        /// newly inserted row. It is called only for OP and OPAA output, whose bar headers may show
        /// residues marked with "*".
        /// </summary>
        private int AddLeggend(int currRows)
        {
            string testoLeg = string.Format("{0}", FppTranslator.FppTranslatorMsg.GetValue("ID_LEGENDA_RESIDUO", ""));

            this.Cells[currRows, 0].SpanCols = this.Cols.Count;
            FppUtility.RepStyle.SetCellInfoStyle(this.Cells[currRows, 0], testoLeg, _currentRegularFontSize);
            this.Rows.Insert(++currRows);

            return currRows;
        }

        /// <summary>
        /// Writes the report grouped by profile class. Each printable class gets a spacer, a class
        /// header row, one reserved profile row plus piece rows for each profile, and finally a
        /// piece count and weight in the class header row. Code sorting walks the by-class-code
        /// dictionaries and utilization sorting walks the by-class-usage ones. When any rows were
        /// written, the shared tail follows.
        /// </summary>
        private void RenderByClass(C1PrintDocument doc, ref int currRows)
        {
            // Counts the class sections written so far; RenderByClassInfo uses it to decide page
            // breaks.
            int rowTotClasses = 0;
            double massSum_job = 0;
            int totCodClasses = 0;
            int totUseClasses = 0;

            if (_printType == FPReaderType.PC1)
            {
                // PC1 reads the LSTA dictionaries and OP/OPAA the OPTA ones; with neither
                // non-empty nothing is written.
                totCodClasses = _myFileManag.DictByClassCodeLSTA.Count;
                totUseClasses = _myFileManag.DictByClassUseLSTA.Count;
            }
            else if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
            {
                totCodClasses = _myFileManag.DictByClassCodeOPTA.Count;
                totUseClasses = _myFileManag.DictByClassUseOPTA.Count;
            }


            if (totCodClasses > 0 || totUseClasses > 0)
            {
                // totPieces sums every class's count for the title. For each class,
                // RenderByClassInfo sets totalPieces to the class header row and resets
                // totMassSumClasses to 0, and the list writers then add that class's pieces to
                // totMassSumClasses.
                int totPieces = 0;
                int totMassSumClasses = 0;
                int totalPieces = 0;

                if (_sp_SortByCode)
                {
                    // In a full PC1 print with _ignoraVoce, equal pieces from every printable
                    // class are merged first, and each profile then lists the merged pieces that
                    // match it.
                    if (_ignoraVoce && _header && _printType == FPReaderType.PC1)
                    {
                        List<FPProItemData> MultipieceList = new List<FPProItemData>();

                        foreach (var key in _myFileManag.DictByClassCodeLSTA)
                        {
                            if (CheckIfClassIsPrintable(key.Key))
                            {
                                foreach (var key2 in key.Value)
                                {
                                    foreach (FPProItemData item in key2.Value)
                                    {
                                        FPProItemData trovato = new FPProItemData();
                                        // Unlike the list merges that use a 0.01 tolerance, this
                                        // one needs Values[3], Values[4] and Values[5] to be
                                        // exactly equal, along with series and code.
                                        trovato = MultipieceList.Find(x => (x.series == item.series) && (x.code == item.code) && (x.Values[3] == item.Values[3]) && (x.Values[4] == item.Values[4]) && (x.Values[5] == item.Values[5]));
                                        if (trovato == null)
                                        {
                                            // A piece seen for the first time is kept as the
                                            // dictionary's own object. A later match replaces the
                                            // kept entry with a copy holding the summed quantity;
                                            // quantities 2 and 3 give 5.
                                            MultipieceList.Add(item);
                                            FPProItemData TempAg = MultipieceList.Last();
                                            MultipieceList.Remove(TempAg);
                                            TempAg.quantity = item.quantity;
                                            MultipieceList.Add(TempAg);
                                        }
                                        else
                                        {
                                            FPProItemData TempE = new FPProItemData(trovato);
                                            MultipieceList.Remove(trovato);
                                            TempE.quantity = TempE.quantity + item.quantity;
                                            MultipieceList.Add(TempE);
                                        }
                                    }
                                }
                            }
                        }

                        foreach (var key in _myFileManag.DictByClassCodeLSTA)
                        {
                            if (CheckIfClassIsPrintable(key.Key))
                            {
                                // Class keys are the class names; only the part before any
                                // '|' is printed and checked.
                                string classType = key.Key.Split(new char[] { '|' })[0];
                                // massSum_job restarts for each class, so the weight shown in a
                                // class header covers only that class.
                                massSum_job = 0;
                                ((RenderTable)this).Rows.Insert(currRows);
                                ((RenderTable)this).Cells[currRows, 0].Text = " ";
                                // Writes a blank spacer row, then moves to a newly inserted row
                                // for the class header table.
                                ++currRows;
                                ((RenderTable)this).Rows.Count++;
                                ((RenderTable)this).Rows.Insert(++currRows);

                                RenderTable tabClasses = RenderByClassInfo(ref currRows, ref rowTotClasses, classType, out totalPieces, out totMassSumClasses);
                                // _pgBroken is set only for classes after the first when separate
                                // pages are on, so every later class starts on a new page.
                                if (this._pgBroken && rowTotClasses > 0)
                                    ((RenderObject)tabClasses).BreakBefore = BreakEnum.Page;
                                ((RenderTable)this).Cells[currRows, 0].RenderObject = (RenderObject)tabClasses;
                                ((RenderTable)this).Cells[currRows, 0].SpanCols = 4;

                                foreach (var key2 in key.Value)
                                {
                                    int pieceSum = 0;
                                    double pieceWeightSum = 0;
                                    int realTotalPieces = 0;
                                    int realTotLength = 0;
                                    bool setBackColor = false;
                                    int tableRowCountSum = 0;

                                    // Inserts the row that becomes this profile's drawing row.
                                    this.Rows.Insert(++currRows);

                                    List<FPProItemData> listaprogetto = new List<FPProItemData>();

                                    // A merged piece belongs to this profile when its code and
                                    // both treatments' names and colours match the profile's first
                                    // piece; series is not part of this key. Without _header, only
                                    // pieces of the first job item are taken.
                                    foreach (FPProItemData item in MultipieceList)
                                    {
                                        if (key2.Value[0].code + key2.Value[0].externalTreatment.name + key2.Value[0].externalTreatment.color + key2.Value[0].internalTreatment.name + key2.Value[0].internalTreatment.color ==
                                            item.code + item.externalTreatment.name + item.externalTreatment.color + item.internalTreatment.name + item.internalTreatment.color)
                                        {
                                            if (!_header)
                                            {
                                                if (item.item == _jobItems.ElementAt(0).item)
                                                {
                                                    listaprogetto.Add(item);
                                                }
                                            }
                                            else
                                            {
                                                listaprogetto.Add(item);
                                            }
                                        }
                                    }

                                    if (listaprogetto.Count != 0)
                                    {
                                        // The row before the list is remembered so the profile
                                        // drawing can go above the piece rows once their totals
                                        // are known.
                                        int tableRowCountStorage = currRows;

                                        this.Rows.Count++;
                                        this.Rows.Insert(++currRows);
                                        // The list writer's parameters map as follows:
                                        // pieceWeightSum as weight, realTotLength as length,
                                        // totMassSumClasses as the running class piece total,
                                        // realTotalPieces as the height value it zeroes, and
                                        // pieceSum as this profile's own piece count.
                                        if (listaprogetto.Count > 0)
                                            GetTabHeaderCutListByProfLSTA(listaprogetto, ref setBackColor, ref pieceWeightSum, ref realTotLength, ref totMassSumClasses, ref realTotalPieces, ref pieceSum, ref currRows, ref tableRowCountSum);


                                        // _isPageEmpty stays true only while every profile so far
                                        // had no pieces.
                                        if (pieceSum == 0 && _isPageEmpty)
                                            _isPageEmpty = true;
                                        else
                                            _isPageEmpty = false;

                                        // Profiles that wrote no pieces get no drawing; their
                                        // reserved row stays empty.
                                        if (pieceSum != 0)
                                        {
                                            RenderProfileStructData data = new RenderProfileStructData();
                                            data.currentRegularLineWidth = _currentRegularLineWidth;
                                            data.totNumbPieces = pieceSum;
                                            data.totLength = realTotLength;
                                            data.dxfFile = key2.Value[0].dxfFile;
                                            data.ProfileMirroring = key2.Value[0].ProfileMirroring;
                                            data.usage = key2.Value[0].usage;
                                            data.series = key2.Value[0].series;
                                            data.code = key2.Value[0].code;
                                            data.externalTreatment = key2.Value[0].externalTreatment;
                                            data.internalTreatment = key2.Value[0].internalTreatment;
                                            // When a TreatmentCode exists, it replaces the code
                                            // shown in the profile drawing.
                                            if (string.IsNullOrEmpty(key2.Value[0].TreatmentCode))
                                                data.code = key2.Value[0].code;
                                            else
                                                data.code = key2.Value[0].TreatmentCode;
                                            data.totWeight = pieceWeightSum;
                                            data.Description = key2.Value[0].Description;

                                            RenderProfile profile = null;

                                            // In a single-item print with the separate-item
                                            // option, Singola carries the item quantity and only
                                            // the class total is divided by it; data.totWeight
                                            // keeps the full sum.
                                            if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header)
                                            {
                                                data.Singola = _jobItems[0].quantity;
                                                profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                                massSum_job += (pieceWeightSum / _jobItems[0].quantity);
                                            }
                                            else
                                            {
                                                profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                                massSum_job += pieceWeightSum;
                                            }

                                            ((RenderTable)this).Cells[tableRowCountStorage, 0].RenderObject = (RenderObject)profile;
                                            ((RenderTable)this).Cells[tableRowCountStorage, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;
                                        }
                                    }
                                }

                                // totalPieces is the class header row from RenderByClassInfo and
                                // totMassSumClasses the class piece count. The piece and weight
                                // table goes into that row once all of the class's profiles are
                                // written.
                                UpdatePiecesCountAnWeightInfo(totalPieces, totMassSumClasses, MeasurementUnits.FormatMass(massSum_job, true, 1, 1));
                                totPieces += totMassSumClasses;
                            }
                        }
                    }
                    else
                    {
                        // A full OPAA print starts with a section title occupying two rows.
                        if (_printType == FPReaderType.OPAA)
                        {
                            if (_header)
                            {
                                FppUtility.RepStyle.SetSectionHeaderTitleStyle(this, currRows, true);
                                currRows += 2;
                            }
                        }

                        if (_printType == FPReaderType.PC1)
                        {
                            foreach (var key in _myFileManag.DictByClassCodeLSTA)
                            {
                                if (CheckIfClassIsPrintable(key.Key))
                                {
                                    // Copies each profile's pieces, keeping only the first job
                                    // item's pieces when _header is false, and drops profiles left
                                    // empty; a class with no copies is not written at all.
                                    Dictionary<string, List<FPProItemData>> ClonedkeyValue = new Dictionary<string, List<FPProItemData>>();

                                    foreach (var key2 in key.Value)
                                    {
                                        List<FPProItemData> ClonedkeyValue_ByItem = new List<FPProItemData>();

                                        foreach (FPProItemData item in key2.Value)
                                        {
                                            if (!_header)
                                            {
                                                if (item.item == _jobItems.ElementAt(0).item)
                                                {
                                                    ClonedkeyValue_ByItem.Add(new FPProItemData(item));
                                                }
                                            }
                                            else
                                            {
                                                ClonedkeyValue_ByItem.Add(new FPProItemData(item));
                                            }
                                        }

                                        if (ClonedkeyValue_ByItem.Count > 0)
                                            ClonedkeyValue.Add(key2.Key, ClonedkeyValue_ByItem);
                                    }

                                    if (ClonedkeyValue.Count > 0)
                                    {
                                        string classType = key.Key.Split(new char[] { '|' })[0];
                                        massSum_job = 0;
                                        ((RenderTable)this).Rows.Insert(currRows);
                                        ((RenderTable)this).Cells[currRows, 0].Text = " ";
                                        ++currRows;
                                        ((RenderTable)this).Rows.Count++;
                                        ((RenderTable)this).Rows.Insert(++currRows);
                                        
                                        // Same class header, page break and span handling as the
                                        // merged branch above.
                                        RenderTable tabClasses = RenderByClassInfo(ref currRows, ref rowTotClasses, classType, out totalPieces, out totMassSumClasses);

                                        if (this._pgBroken && rowTotClasses > 0)
                                            ((RenderObject)tabClasses).BreakBefore = BreakEnum.Page;

                                        ((RenderTable)this).Cells[currRows, 0].RenderObject = (RenderObject)tabClasses;
                                        ((RenderTable)this).Cells[currRows, 0].SpanCols = 4;

                                        foreach (var key2 in ClonedkeyValue)
                                        {
                                            int pieceSum = 0;
                                            double pieceWeightSum = 0;
                                            int realTotalPieces = 0;
                                            int realTotLength = 0;
                                            bool setBackColor = false;
                                            int tableRowCountSum = 0;

                                            this.Rows.Insert(++currRows);

                                            // The inserted row before the list is reserved for the
                                            // profile drawing.
                                            int tableRowCountStorage = currRows;

                                            this.Rows.Count++;
                                            this.Rows.Insert(++currRows);

                                            if (key2.Value.Count > 0)
                                                GetTabHeaderCutListByProfLSTA(key2.Value, ref setBackColor, ref pieceWeightSum, ref realTotLength, ref totMassSumClasses, ref realTotalPieces, ref pieceSum, ref currRows, ref tableRowCountSum);

                                            if (pieceSum == 0 && _isPageEmpty)
                                                _isPageEmpty = true;
                                            else
                                                _isPageEmpty = false;

                                            if (pieceSum != 0)
                                            {
                                                // The weight is recomputed from the profile's total
                                                // length instead of summing the row weights: density
                                                // 1.5 and realTotLength 4000 give 6.0. Rounding
                                                // happens once, so this can differ slightly from the
                                                // sum of rounded row weights.
                                                double density = ProfileCache.GetDensity(key2.Value[0].code);
                                                pieceWeightSum = 0;

                                                if (density > 0)
                                                {
                                                    pieceWeightSum += Math.Round((density * realTotLength) / 1000, 3);
                                                }

                                                RenderProfileStructData data = new RenderProfileStructData();
                                                data.currentRegularLineWidth = _currentRegularLineWidth;
                                                data.totNumbPieces = pieceSum;
                                                data.totLength = realTotLength;
                                                data.dxfFile = key2.Value[0].dxfFile;
                                                data.ProfileMirroring = key2.Value[0].ProfileMirroring;
                                                data.usage = key2.Value[0].usage;
                                                data.series = key2.Value[0].series;
                                                data.code = key2.Value[0].code;
                                                data.externalTreatment = key2.Value[0].externalTreatment;
                                                data.internalTreatment = key2.Value[0].internalTreatment;
                                                if (string.IsNullOrEmpty(key2.Value[0].TreatmentCode))
                                                    data.code = key2.Value[0].code;
                                                else
                                                    data.code = key2.Value[0].TreatmentCode;

                                                data.totWeight = pieceWeightSum;
                                                data.Description = key2.Value[0].Description;

                                                RenderProfile profile = null;

                                                // Here Singola and the division by the item quantity
                                                // apply only in a single-item print with the
                                                // single-item option set.
                                                bool perItem = _mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header;
                                                if (perItem)
                                                    data.Singola = _jobItems[0].quantity;
                                                profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                                massSum_job += perItem ? pieceWeightSum / _jobItems[0].quantity : pieceWeightSum;

                                                ((RenderTable)this).Cells[tableRowCountStorage, 0].RenderObject = (RenderObject)profile;
                                                ((RenderTable)this).Cells[tableRowCountStorage, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;
                                            }
                                        }
                                        UpdatePiecesCountAnWeightInfo(totalPieces, totMassSumClasses, MeasurementUnits.FormatMass(massSum_job, true, 1, 1));
                                        totPieces += totMassSumClasses;
                                    }
                                }
                            }
                        }                        
                        else if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
                        {
                            // OP and OPAA by class: each profile entry is a dictionary of bars,
                            // drawn through the OPTA list writer.
                            foreach (var key in _myFileManag.DictByClassCodeOPTA)
                            {
                                if (CheckIfClassIsPrintable(key.Key))
                                {
                                    string classType = key.Key.Split(new char[] { '|' })[0];
                                    massSum_job = 0;
                                    ((RenderTable)this).Rows.Insert(currRows);
                                    ((RenderTable)this).Cells[currRows, 0].Text = " ";
                                    ++currRows;
                                    ((RenderTable)this).Rows.Count++;
                                    ((RenderTable)this).Rows.Insert(++currRows);

                                    RenderTable tabClasses = RenderByClassInfo(ref currRows, ref rowTotClasses, classType, out totalPieces, out totMassSumClasses);

                                    if (this._pgBroken && rowTotClasses > 0)
                                        ((RenderObject)tabClasses).BreakBefore = BreakEnum.Page;

                                    ((RenderTable)this).Cells[currRows, 0].RenderObject = (RenderObject)tabClasses;
                                    ((RenderTable)this).Cells[currRows, 0].SpanCols = 4;

                                    foreach (var key2 in key.Value)
                                    {
                                        int pieceSum = 0;
                                        double pieceWeightSum = 0;
                                        int realTotalPieces = 0;
                                        int realTotLength = 0;
                                        bool setBackColor = false;
                                        int tableRowCountSum = 0;

                                        this.Rows.Insert(++currRows);

                                        int tableRowCountStorage = currRows;

                                        this.Rows.Count++;
                                        this.Rows.Insert(++currRows);

                                        // The OPTA writer adds each bar's header length to
                                        // realTotLength and the pieces to totMassSumClasses and
                                        // pieceSum; pieceWeightSum is not changed by it.
                                        GetTabHeaderCutListByProfOPTA(key2.Value, ref setBackColor, ref pieceWeightSum, ref realTotLength, ref totMassSumClasses, ref realTotalPieces, ref pieceSum, ref currRows, ref tableRowCountSum);

                                        if (pieceSum == 0 && _isPageEmpty)
                                            _isPageEmpty = true;
                                        else
                                            _isPageEmpty = false;

                                        if (pieceSum != 0)
                                        {
                                            // The profile details come from the first piece of the
                                            // first bar.
                                            FPProItemData first = key2.Value.Values.ElementAt(0)[0];

                                            double density = ProfileCache.GetDensity(first.code);
                                            pieceWeightSum = 0;

                                            if (density > 0)
                                            {
                                                pieceWeightSum += Math.Round((density * realTotLength) / 1000, 3);
                                            }

                                            RenderProfileStructData data = new RenderProfileStructData();
                                            data.currentRegularLineWidth = _currentRegularLineWidth;
                                            data.totNumbPieces = pieceSum;
                                            data.totLength = realTotLength;
                                            data.dxfFile = first.dxfFile;
                                            data.ProfileMirroring = first.ProfileMirroring;
                                            data.usage = first.usage;
                                            data.series = first.series;

                                            if (string.IsNullOrEmpty(first.TreatmentCode))
                                                data.code = first.code;
                                            else
                                                data.code = first.TreatmentCode;


                                            data.externalTreatment = first.externalTreatment;
                                            data.internalTreatment = first.internalTreatment;
                                            data.Description = first.Description;
                                            data.totWeight = pieceWeightSum;

                                            // Counts the bars used for this profile over all
                                            // optimised bars of the job, grouped by BarId. A bar
                                            // counts when its first piece has the same series and
                                            // treatments and its code or TreatmentCode equals
                                            // data.code. With MultiBar above 1 it adds quantity
                                            // over MultiBar: bars with quantity 4 MultiBar 2 and
                                            // quantity 3 MultiBar 1 add 2 and 3, giving 5.
                                            IEnumerable<IGrouping<int, FPProItemData>> AllList = CurrentJob.OPTItems.GroupBy(lsal => lsal.BarId);

                                            if (_printType == FPReaderType.OPAA)
                                                AllList = CurrentJob.OPAItems.GroupBy(lsal => lsal.BarId);                                            


                                            foreach (var lsal in AllList)
                                            {
                                                var OPTFirst = lsal.First();

                                                if (OPTFirst.code == data.code || OPTFirst.TreatmentCode == data.code)
                                                {
                                                    if ((OPTFirst.series == data.series) && (OPTFirst.internalTreatment.color == data.internalTreatment.color)
                                                     && (OPTFirst.internalTreatment.name == data.internalTreatment.name) && (OPTFirst.externalTreatment.name == data.externalTreatment.name)
                                                     && (OPTFirst.externalTreatment.color == data.externalTreatment.color))
                                                    {
                                                        if (OPTFirst.MultiBar > 1)
                                                        {
                                                            data.NumBarre = data.NumBarre + (OPTFirst.quantity / OPTFirst.MultiBar);
                                                            // data.length takes BarLengthHeader from each
                                                            // matching bar in turn, so the last matching bar's
                                                            // value remains.
                                                            data.length = OPTFirst.BarLengthHeader;
                                                        }
                                                        else
                                                        {
                                                            data.NumBarre = data.NumBarre + OPTFirst.quantity;
                                                            data.length = OPTFirst.BarLengthHeader;
                                                        }
                                                    }
                                                }
                                            }

                                            RenderProfile profile = null;
                                            profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                            // No per-item division applies to OP and OPAA; the
                                            // whole recomputed weight goes into the class total.
                                            massSum_job += pieceWeightSum;

                                            ((RenderTable)this).Cells[tableRowCountStorage, 0].RenderObject = (RenderObject)profile;
                                            ((RenderTable)this).Cells[tableRowCountStorage, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;
                                            
                                        }
                                    }

                                    UpdatePiecesCountAnWeightInfo(totalPieces, totMassSumClasses, MeasurementUnits.FormatMass(massSum_job, true, 1, 1));
                                    totPieces += totMassSumClasses;
                                }
                            }
                        }
                    }
                }
                else if (_sp_SortByUtilization)
                {
                    // Utilization sort for a full PC1 print with _ignoraVoce: the same exact-value
                    // merge across all printable classes, but over the class, usage and profile
                    // nesting.
                    if (_ignoraVoce && _header && _printType == FPReaderType.PC1)
                    {
                        //Cerco uguali
                        List<FPProItemData> MultipieceList = new List<FPProItemData>();

                        foreach (var key in _myFileManag.DictByClassUseLSTA)
                        {
                            if (CheckIfClassIsPrintable(key.Key))
                            {
                                foreach (var key_usage in key.Value)
                                {
                                    foreach (var key2 in key_usage.Value)
                                    {
                                        foreach (FPProItemData item in key2.Value)
                                        {
                                            FPProItemData trovato = new FPProItemData();
                                            trovato = MultipieceList.Find(x => (x.series == item.series) && (x.code == item.code) && (x.Values[3] == item.Values[3]) && (x.Values[4] == item.Values[4]) && (x.Values[5] == item.Values[5]));
                                            if (trovato == null)
                                            {
                                                MultipieceList.Add(item);
                                                FPProItemData TempAg = MultipieceList.Last();
                                                MultipieceList.Remove(TempAg);
                                                TempAg.quantity = item.quantity;
                                                MultipieceList.Add(TempAg);
                                            }
                                            else
                                            {
                                                FPProItemData TempE = new FPProItemData(trovato);
                                                MultipieceList.Remove(trovato);
                                                TempE.quantity = TempE.quantity + item.quantity;
                                                MultipieceList.Add(TempE);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        foreach (var key in _myFileManag.DictByClassUseLSTA)
                        {
                            if (CheckIfClassIsPrintable(key.Key))
                            {
                                // Here the whole key is printed as the class name, while
                                // CheckIfClassIsPrintable still looks up only the part before any
                                // '|'.
                                string classType = key.Key;
                                massSum_job = 0;
                                ((RenderTable)this).Rows.Insert(currRows);
                                ((RenderTable)this).Cells[currRows, 0].Text = " ";
                                ++currRows;
                                ((RenderTable)this).Rows.Count++;
                                ((RenderTable)this).Rows.Insert(++currRows);

                                RenderTable tabClasses = RenderByClassInfo(ref currRows, ref rowTotClasses, classType, out totalPieces, out totMassSumClasses);

                                if (this._pgBroken && rowTotClasses > 0)
                                    ((RenderObject)tabClasses).BreakBefore = BreakEnum.Page;

                                ((RenderTable)this).Cells[currRows, 0].RenderObject = (RenderObject)tabClasses;
                                ((RenderTable)this).Cells[currRows, 0].SpanCols = 4;

                                foreach (var key_usage in key.Value)
                                {
                                    foreach (var key2 in key_usage.Value)
                                    {
                                        int pieceSum = 0;
                                        double pieceWeightSum = 0;
                                        int realTotalPieces = 0;
                                        int realTotLength = 0;
                                        bool setBackColor = false;
                                        int tableRowCountSum = 0;

                                        this.Rows.Insert(++currRows);

                                        List<FPProItemData> listaprogetto = new List<FPProItemData>();

                                        foreach (FPProItemData item in MultipieceList)
                                        {
                                            // The match key here also starts with the usage, so a
                                            // merged piece is listed only under profiles of the
                                            // same usage.
                                            if (key2.Value[0].usage + key2.Value[0].code + key2.Value[0].externalTreatment.name + key2.Value[0].externalTreatment.color + key2.Value[0].internalTreatment.name + key2.Value[0].internalTreatment.color ==
                                                item.usage + item.code + item.externalTreatment.name + item.externalTreatment.color + item.internalTreatment.name + item.internalTreatment.color)
                                            {
                                                listaprogetto.Add(item);
                                            }
                                        }

                                        int tableRowCountStorage = currRows;

                                        this.Rows.Count++;
                                        this.Rows.Insert(++currRows);

                                        if (listaprogetto.Count > 0)
                                            GetTabHeaderCutListByProfLSTA(listaprogetto, ref setBackColor, ref pieceWeightSum, ref realTotLength, ref totMassSumClasses, ref realTotalPieces, ref pieceSum, ref currRows, ref tableRowCountSum);

                                        if (pieceSum == 0 && _isPageEmpty)
                                            _isPageEmpty = true;
                                        else
                                            _isPageEmpty = false;

                                        if (pieceSum != 0)
                                        {
                                            RenderProfileStructData data = new RenderProfileStructData();
                                            data.currentRegularLineWidth = _currentRegularLineWidth;
                                            data.totNumbPieces = pieceSum;
                                            data.totLength = realTotLength;
                                            data.dxfFile = key2.Value[0].dxfFile;
                                            data.ProfileMirroring = key2.Value[0].ProfileMirroring;
                                            data.usage = key2.Value[0].usage;
                                            data.series = key2.Value[0].series;
                                            data.code = key2.Value[0].code;
                                            data.externalTreatment = key2.Value[0].externalTreatment;
                                            data.internalTreatment = key2.Value[0].internalTreatment;
                                            if (string.IsNullOrEmpty(key2.Value[0].TreatmentCode))
                                                data.code = key2.Value[0].code;
                                            else
                                                data.code = key2.Value[0].TreatmentCode;

                                            data.Description = key2.Value[0].Description;

                                            RenderProfile profile = null;

                                            // With the separate-item option in a single-item PC1
                                            // print, Singola carries the item quantity and only
                                            // the class total is divided; otherwise the profile's
                                            // weight is rounded to three decimals.
                                            if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header && _printType == FPReaderType.PC1)
                                            {
                                                data.totWeight = pieceWeightSum;
                                                data.Singola = _jobItems[0].quantity;
                                                profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                                massSum_job += (pieceWeightSum / _jobItems[0].quantity);
                                            }
                                            else
                                            {
                                                data.totWeight = Math.Round(pieceWeightSum, 3);
                                                profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                                massSum_job += pieceWeightSum;
                                            }

                                            ((RenderTable)this).Cells[tableRowCountStorage, 0].RenderObject = (RenderObject)profile;
                                            ((RenderTable)this).Cells[tableRowCountStorage, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;
                                        }
                                    }
                                }

                                UpdatePiecesCountAnWeightInfo(totalPieces, totMassSumClasses, MeasurementUnits.FormatMass(massSum_job, true, 1, 1));
                                totPieces += totMassSumClasses;
                            }
                        }
                    }
                    else if (_printType == FPReaderType.PC1)
                    {
                        // PC1 by utilization without merging: pieces are copied per usage and
                        // profile, filtered to the first job item when _header is false, and empty
                        // usages and classes are dropped.
                        foreach (var key in _myFileManag.DictByClassUseLSTA)
                        {
                            if (CheckIfClassIsPrintable(key.Key))
                            {
                                string classType = key.Key;
                                Dictionary<string, Dictionary<string, List<FPProItemData>>> ClonedkeyValue = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();

                                foreach (var key_usage in key.Value)
                                {
                                    Dictionary<string, List<FPProItemData>> ClonedkeyValue_ByUsage = new Dictionary<string, List<FPProItemData>>();

                                    foreach (var key2 in key_usage.Value)
                                    {
                                        List<FPProItemData> ClonedkeyValue_ByItem = new List<FPProItemData>();

                                        foreach (FPProItemData item in key2.Value)
                                        {
                                            if (!_header)
                                            {
                                                if (item.item == _jobItems.ElementAt(0).item)
                                                {
                                                    ClonedkeyValue_ByItem.Add(new FPProItemData(item));
                                                }
                                            }
                                            else
                                            {
                                                ClonedkeyValue_ByItem.Add(new FPProItemData(item));
                                            }
                                        }

                                        if (ClonedkeyValue_ByItem.Count > 0)
                                            ClonedkeyValue_ByUsage.Add(key2.Key, ClonedkeyValue_ByItem);
                                    }

                                    if (ClonedkeyValue_ByUsage.Count > 0)
                                        ClonedkeyValue.Add(key_usage.Key, ClonedkeyValue_ByUsage);
                                }

                                // A class is written only when at least one usage kept pieces
                                // after filtering.
                                if (ClonedkeyValue.Count > 0)
                                {
                                    massSum_job = 0;
                                    ((RenderTable)this).Rows.Insert(currRows);
                                    ((RenderTable)this).Cells[currRows, 0].Text = " ";
                                    ++currRows;
                                    ((RenderTable)this).Rows.Count++;
                                    ((RenderTable)this).Rows.Insert(++currRows);
                                    RenderTable tabClasses = RenderByClassInfo(ref currRows, ref rowTotClasses, classType, out totalPieces, out totMassSumClasses);

                                    if (this._pgBroken && rowTotClasses > 0)
                                        ((RenderObject)tabClasses).BreakBefore = BreakEnum.Page;

                                    ((RenderTable)this).Cells[currRows, 0].RenderObject = (RenderObject)tabClasses;
                                    ((RenderTable)this).Cells[currRows, 0].SpanCols = 4;

                                    foreach (var key_usage in ClonedkeyValue)
                                    {
                                        foreach (var key2 in key_usage.Value)
                                        {
                                            int pieceSum = 0;
                                            double pieceWeightSum = 0;
                                            int realTotalPieces = 0;
                                            int realTotLength = 0;
                                            bool setBackColor = false;
                                            int tableRowCountSum = 0;

                                            this.Rows.Insert(++currRows);

                                            int tableRowCountStorage = currRows;

                                            this.Rows.Count++;
                                            this.Rows.Insert(++currRows);

                                            if (key2.Value.Count > 0)
                                                GetTabHeaderCutListByProfLSTA(key2.Value, ref setBackColor, ref pieceWeightSum, ref realTotLength, ref totMassSumClasses, ref realTotalPieces, ref pieceSum, ref currRows, ref tableRowCountSum);

                                            if (pieceSum == 0 && _isPageEmpty)
                                                _isPageEmpty = true;
                                            else
                                                _isPageEmpty = false;

                                            if (pieceSum != 0)
                                            {
                                                RenderProfileStructData data = new RenderProfileStructData();
                                                data.currentRegularLineWidth = _currentRegularLineWidth;
                                                data.totNumbPieces = pieceSum;
                                                data.totLength = realTotLength;
                                                data.dxfFile = key2.Value[0].dxfFile;
                                                data.ProfileMirroring = key2.Value[0].ProfileMirroring;
                                                data.usage = key2.Value[0].usage;
                                                data.series = key2.Value[0].series;
                                                data.code = key2.Value[0].code;
                                                data.externalTreatment = key2.Value[0].externalTreatment;
                                                data.internalTreatment = key2.Value[0].internalTreatment;
                                                if (string.IsNullOrEmpty(key2.Value[0].TreatmentCode))
                                                    data.code = key2.Value[0].code;
                                                else
                                                    data.code = key2.Value[0].TreatmentCode;

                                                data.Description = key2.Value[0].Description;

                                                RenderProfile profile = null;

                                                if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header && _printType == FPReaderType.PC1)
                                                {
                                                    data.totWeight = pieceWeightSum;
                                                    data.Singola = _jobItems[0].quantity;
                                                    profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                                    massSum_job += (pieceWeightSum / _jobItems[0].quantity);
                                                }
                                                else
                                                {
                                                    // Here the weight is the sum of the rounded row
                                                    // weights, rounded again to three decimals, not a
                                                    // value recomputed from length.
                                                    data.totWeight = Math.Round(pieceWeightSum, 3);
                                                    profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                                    massSum_job += pieceWeightSum;
                                                }

                                                ((RenderTable)this).Cells[tableRowCountStorage, 0].RenderObject = (RenderObject)profile;
                                                ((RenderTable)this).Cells[tableRowCountStorage, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;
                                            }
                                        }
                                    }

                                    UpdatePiecesCountAnWeightInfo(totalPieces, totMassSumClasses, MeasurementUnits.FormatMass(massSum_job, true, 1, 1));
                                    totPieces += totMassSumClasses;
                                }
                            }
                        }
                    }
                    else if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
                    {
                        // By-utilization walk of the OPTA dictionaries, with one OPTA list per
                        // profile under each usage.
                        foreach (var key in _myFileManag.DictByClassUseOPTA)
                        {
                            if (CheckIfClassIsPrintable(key.Key))
                            {
                                string classType = key.Key;
                                massSum_job = 0;
                                ((RenderTable)this).Rows.Insert(currRows);
                                ((RenderTable)this).Cells[currRows, 0].Text = " ";
                                ++currRows;
                                ((RenderTable)this).Rows.Count++;
                                ((RenderTable)this).Rows.Insert(++currRows);

                                RenderTable tabClasses = RenderByClassInfo(ref currRows, ref rowTotClasses, classType, out totalPieces, out totMassSumClasses);

                                if (this._pgBroken && rowTotClasses > 0)
                                    ((RenderObject)tabClasses).BreakBefore = BreakEnum.Page;

                                ((RenderTable)this).Cells[currRows, 0].RenderObject = (RenderObject)tabClasses;
                                ((RenderTable)this).Cells[currRows, 0].SpanCols = 4;

                                foreach (var key_usage in key.Value)
                                {
                                    foreach (var key2 in key_usage.Value)
                                    {
                                        int pieceSum = 0;
                                        bool setBackColor = false;
                                        double pieceWeightSum = 0;
                                        int realTotalPieces = 0;
                                        int realTotLength = 0;
                                        int tableRowCountSum = 0;

                                        this.Rows.Insert(++currRows);

                                        int tableRowCountStorage = currRows;

                                        this.Rows.Count++;
                                        this.Rows.Insert(++currRows);

                                        GetTabHeaderCutListByProfOPTA(key2.Value, ref setBackColor, ref pieceWeightSum, ref realTotLength, ref totMassSumClasses, ref realTotalPieces, ref pieceSum, ref currRows, ref tableRowCountSum);

                                        if (pieceSum == 0 && _isPageEmpty)
                                            _isPageEmpty = true;
                                        else
                                            _isPageEmpty = false;

                                        if (pieceSum != 0)
                                        {
                                            // Profile details come from the first piece of the
                                            // first bar; the weight is the writer's
                                            // pieceWeightSum, which the OPTA writer does not
                                            // increase.
                                            FPProItemData item = key2.Value.Values.ElementAt(0)[0];

                                            RenderProfileStructData data = new RenderProfileStructData();
                                            data.currentRegularLineWidth = _currentRegularLineWidth;
                                            data.totNumbPieces = pieceSum;
                                            data.totLength = realTotLength;
                                            data.dxfFile = item.dxfFile;
                                            data.ProfileMirroring = item.ProfileMirroring;
                                            data.usage = item.usage;
                                            data.series = item.series;
                                            data.code = item.code;
                                            data.externalTreatment = item.externalTreatment;
                                            data.internalTreatment = item.internalTreatment;
                                            if (string.IsNullOrEmpty(item.TreatmentCode))
                                                data.code = item.code;
                                            else
                                                data.code = item.TreatmentCode;
                                            data.Description = item.Description;

                                            RenderProfile profile = null;

                                            data.totWeight = Math.Round(pieceWeightSum, 3);
                                            profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                            massSum_job += pieceWeightSum;

                                            ((RenderTable)this).Cells[tableRowCountStorage, 0].RenderObject = (RenderObject)profile;
                                            ((RenderTable)this).Cells[tableRowCountStorage, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;
                                        }
                                    }
                                }
                                UpdatePiecesCountAnWeightInfo(totalPieces, totMassSumClasses, MeasurementUnits.FormatMass(massSum_job, true, 1, 1));
                                totPieces += totMassSumClasses;
                            }
                        }
                    }
                }

                // The tail is written only when some profile produced pieces.
                if (!_isPageEmpty)
                {
                    if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
                    {
                        // OP and OPAA output gets the optimizer parameter box below the lists.
                        this.Rows.Count++;
                        ((TableVectorCollection)this.Rows).Insert(++currRows);
                        DrawOptParTable(ref currRows);
                    }

                    // A full print adds the legend (OP and OPAA only), the config line and then
                    // the title with the total piece count.
                    if (_header)
                    {
                        ((TableVectorCollection)this.Rows).Insert(++currRows);
                        if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
                            currRows = AddLeggend(currRows);

                        currRows = AddCurrConfigInfo(currRows);

                        UpdateReportTitle(totPieces);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the optimizer parameter box and places it in a new row under a blank spacer, in
        /// column 1 spanning all but two columns. Row 0 is a title across both columns with a bold
        /// bottom rule; rows 1 to 4 pair a waste label with its formatted distance.
        /// </summary>
        private void DrawOptParTable(ref int currRows)
        {
            RenderTable tabOptPar = new RenderTable(4, 2);
            tabOptPar.CellStyle.Borders.All = null;
            tabOptPar.Cols[0].Width = 150;
            tabOptPar.Cols[1].Width = 50;

            tabOptPar.Cells[0, 0].SpanCols = 2;
            tabOptPar.Cells[0, 0].CellStyle.Borders.Bottom = LineDef.DefaultBold;

            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("PARAMETRI_OTTIMIZZATORE", ""), false, AlignVertEnum.Center, AlignHorzEnum.Center, _currentRegularFontSize, true);
            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[1, 0], FppTranslator.FppTranslatorMsg.GetValue("SCARTO_TESTA_3", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[2, 0], FppTranslator.FppTranslatorMsg.GetValue("SCARTO_CODA_3", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, true);
            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[3, 0], FppTranslator.FppTranslatorMsg.GetValue("SCARTO_LAMA_3", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[4, 0], FppTranslator.FppTranslatorMsg.GetValue("SCARTO_POSIZIONAMENTO_3", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, true);

            string header = string.Empty;
            string trailer = string.Empty;
            string blade = string.Empty;
            string position = string.Empty;

            // OPAA reads the waste values from the OPA header data and the other print types from
            // the OPT header data, both through RendererBase's shared file manager data.
            if (_printType == FPReaderType.OPAA)
            {
                header = MeasurementUnits.FormatDistance(RendererBase._fppFileManagerData.OPAHeaderData.FrontWaste, true);
                trailer = MeasurementUnits.FormatDistance(RendererBase._fppFileManagerData.OPAHeaderData.EndWaste, true);
                blade = MeasurementUnits.FormatDistance(RendererBase._fppFileManagerData.OPAHeaderData.BladeWaste, true);
                position = MeasurementUnits.FormatDistance(RendererBase._fppFileManagerData.OPAHeaderData.PositioningWaste, true);
            }
            else
            {
                header = MeasurementUnits.FormatDistance(RendererBase._fppFileManagerData.OPTHeaderData.FrontWaste, true);
                trailer = MeasurementUnits.FormatDistance(RendererBase._fppFileManagerData.OPTHeaderData.EndWaste, true);
                blade = MeasurementUnits.FormatDistance(RendererBase._fppFileManagerData.OPTHeaderData.BladeWaste, true);
                position = MeasurementUnits.FormatDistance(RendererBase._fppFileManagerData.OPTHeaderData.PositioningWaste, true);
            }

            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[1, 1], header, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[2, 1], trailer, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, true);
            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[3, 1], blade, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
            FppUtility.RepStyle.SetBoldCellStyle(tabOptPar.Cells[4, 1], position, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, true);

            ((TableVectorCollection)this.Rows).Insert(currRows);
            // A blank row separates the box from the last list before it is placed.
            this.Cells[currRows, 0].Text = " ";
            currRows += 1;
            ((TableVectorCollection)this.Rows).Insert(currRows);
            this.Cells[currRows, 1].SpanCols = ((TableVectorCollection)this.Cols).Count - 2;
            this.Cells[currRows, 1].RenderObject = tabOptPar;
            this.Cells[currRows, 1].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
            this.Cells[currRows, 1].CellStyle.Borders.All = LineDef.Default;
        }

        /// <summary>
        /// Checks only the part of the name before the first '|': "A|B" is looked up as "A". A
        /// class missing from _printableClass counts as printable, so only a found entry with
        /// IsPrintable false hides a class. _mainMenuExp.ListPrintableClasses is called with that
        /// name on every check.
        /// </summary>
        private bool CheckIfClassIsPrintable(string profileClassName)
        {
            string[] liststring = profileClassName.Split(new char[] { '|' });
            _mainMenuExp.ListPrintableClasses(liststring[0]);

            GruppiStampaInfo defElement = _printableClass.Find(grpStmpInfo => grpStmpInfo.ClassName == liststring[0]);
            if (defElement == null || defElement.IsPrintable)
                return true;
            return false;
        }

        /// <summary>
        /// Starts a class section. It sets _pgBroken when separate pages are on and this is not the
        /// first class, counts the class, and builds a one-row table with the CLASSE label and the
        /// name spanning five cells. curRowTotPiece returns the current row for the later piece and
        /// weight table, and totPieces is reset to 0. For example, the first class sees totClasses
        /// 0 and gets no break; the second sees 1 and does.
        /// </summary>
        private RenderTable RenderByClassInfo(ref int currRows, ref int totClasses, string classTypeName, out int curRowTotPiece, out int totPieces)
        {
            RenderTable tabClasses = new RenderTable(1, 6);

            if (_differentPages && totClasses > 0)
                _pgBroken = true;
            else
                _pgBroken = false;

            totClasses++;

            FppUtility.RepStyle.SetBoldCellStyle(tabClasses.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("CLASSE", ":"), false, _currentRegularFontSize);

            tabClasses.Cells[0, 1].SpanCols = 5;

            FppUtility.RepStyle.SetCellStyle(tabClasses.Cells[0, 1], classTypeName, false, true, _currentRegularFontSize);

            curRowTotPiece = currRows;
            totPieces = 0;

            return tabClasses;
        }

        /// <summary>
        /// Puts the class's piece count and weight table into column 4 of the class header row,
        /// spanning to the last column beside the class name table.
        /// </summary>
        private void UpdatePiecesCountAnWeightInfo(int curRowTotPiece, int totPieces, string totWeight)
        {
            RenderTable tabClasses = GetTabPieceWeightInfo(totPieces, totWeight);
            this.Cells[curRowTotPiece, 4].SpanCols = this.Cols.Count - 4;
            this.Cells[curRowTotPiece, 4].RenderObject = tabClasses;
        }

        /// <summary>
        /// Returns a new list holding a copy constructor result for each item, in the same order.
        /// </summary>
        private static List<FPProItemData> CloneList(List<FPProItemData> oldList)
        {
            return oldList.Select(item => new FPProItemData(item)).ToList();
        }

        /// <summary>
        /// Sets TitleMessage for the print type. OP and OPAA use the optimised title with the job's
        /// cycle count; OPAA adds the ARCHI text. PC1 uses its own title, with the piece count
        /// appended unless this is a single-item print with the separate-item option.
        /// </summary>
        private void UpdateReportTitle(int totPieces)
        {
            string mainTitle = string.Empty;

            if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
            {
                mainTitle = FppTranslator.FppTranslatorMsg.GetValue("DISTINTA_DI_TAGLIO_OTTIMIZZ_CICLI_TAGLIO", "");
                // Drops the last two characters of the translation and appends
                // CurrentJob.NumCyclesOpt, so the translation must have at least two characters.
                mainTitle = mainTitle.Substring(0, mainTitle.Length - 2);
                mainTitle = mainTitle + CurrentJob.NumCyclesOpt;
            }
            else if (_printType == FPReaderType.PC1)
            {
                mainTitle = FppTranslator.FppTranslatorMsg.GetValue("DISTINTA_DI_TAGLIO_NON_OTTIMIZZATA", "");
            }

            if (_printType == FPReaderType.PC1)
            {
                // In a full print the PC1 title reads "title - 42" followed by the PEZZI_2
                // translation when 42 pieces were listed.
                if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header)
                    TitleMessage = mainTitle;
                else
                    TitleMessage = string.Format("{0} - {1} {2}", mainTitle, totPieces.ToString(), FppTranslator.FppTranslatorMsg.GetValue("PEZZI_2", ""));
            }
            else if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
            {
                if (_printType == FPReaderType.OPAA)
                    TitleMessage = string.Format("{0} - {1} ", mainTitle, FppTranslator.FppTranslatorMsg.GetValue("ARCHI", ""));
                else
                    TitleMessage = mainTitle;
            }
        }

        /// <summary>
        /// Writes the report without class sections. PC1 walks the by-code dictionary or each
        /// by-usage dictionary; OP and OPAA walk the by-code OPTA dictionary. Then, if anything was
        /// written, the tail follows: a full print ends with the title, and a single-item print
        /// gets a total-weight box.
        /// </summary>
        private void Render(ref int currRows)
        {
            int totMassSumClasses = 0;
            double massSum_job = 0;

            if (_printType == FPReaderType.PC1)
            {
                // Code sort is tested first, and utilization is used only when code sort is off
                // and its dictionary has entries.
                if (_myFileManag.DictByCodeLSTA.Count > 0 && _sp_SortByCode)
                {
                    RenderProfInfoByCodeOrByUseLSTA(_myFileManag.DictByCodeLSTA, ref totMassSumClasses, ref currRows, ref massSum_job);
                }
                else if (_myFileManag.DictByUseLSTA.Count > 0 && _sp_SortByUtilization)
                {
                    // Each usage's dictionary is written in turn, sharing the cursor, the piece
                    // total and the job weight.
                    foreach (var key in _myFileManag.DictByUseLSTA)
                    {
                        RenderProfInfoByCodeOrByUseLSTA(key.Value, ref totMassSumClasses, ref currRows, ref massSum_job);
                    }
                }
            }
            else if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
            {
                // OP and OPAA always sort by code, so only the OPTA by-code dictionary is walked
                // here.
                if (_myFileManag.DictByCodeOPTA.Count > 0 && _sp_SortByCode)
                {
                    RenderProfInfoByCodeOrByUseOPTA(_myFileManag.DictByCodeOPTA, ref totMassSumClasses, ref currRows, ref massSum_job);
                }
            }

            if (!_isPageEmpty)
            {
                if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
                {
                    ((TableVectorCollection)this.Rows).Insert(++currRows);
                    DrawOptParTable(ref currRows);
                }

                if (_header)
                {
                    this.Rows.Insert(++currRows);

                    if (_printType == FPReaderType.OP || _printType == FPReaderType.OPAA)
                        currRows = AddLeggend(currRows);

                    currRows = AddCurrConfigInfo(currRows);

                    UpdateReportTitle(totMassSumClasses);
                }
                else
                {
                    ((TableVectorCollection)this.Rows).Insert(currRows);
                    this.Cells[currRows, 0].Text = " ";
                    currRows += 1;
                    ((TableVectorCollection)this.Rows).Insert(currRows);

                    this.Cells[currRows, 3].SpanCols = 3;
                    RenderTable tabTotWeight = new RenderTable(1, 2);
                    tabTotWeight.CellStyle.Borders.All = null;
                    tabTotWeight.Cols[0].Width = 150;
                    tabTotWeight.Cols[1].Width = 50;
                    FppUtility.RepStyle.SetBoldCellStyle(tabTotWeight.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("PESO_TOTALE_2", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);

                    // With rdbMPIRs the job weight is divided by the first job item's quantity,
                    // which must be non-zero, so the box shows weight per item.
                    if (_mainMenuExp.rdbMPIRs.IsChecked.Value && !_header)
                        FppUtility.RepStyle.SetBoldCellStyle(tabTotWeight.Cells[0, 1], MeasurementUnits.FormatMass(massSum_job / _jobItems[0].quantity, true, 1, 1), false,
                            AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
                    else
                        FppUtility.RepStyle.SetBoldCellStyle(tabTotWeight.Cells[0, 1], MeasurementUnits.FormatMass(massSum_job, true, 1, 1), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);

                    this.Cells[currRows, 3].RenderObject = tabTotWeight;
                    this.Cells[currRows, 3].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
                    this.Cells[currRows, 3].CellStyle.Borders.All = LineDef.Default;
                }
            }
        }

        /// <summary>
        /// Writes PC1 profiles from one code- or usage-keyed dictionary, reserving a drawing row
        /// above each list and adding each profile's weight to jobTotWeightSum. In a full print
        /// with _ignoraVoce, equal pieces of the whole dictionary are merged first and each profile
        /// lists the merged pieces matching it. Otherwise each profile lists copies of its own
        /// pieces.
        /// </summary>
        private void RenderProfInfoByCodeOrByUseLSTA(Dictionary<string, List<FPProItemData>> dctLstProf, ref int totPieces, ref int currRows, ref double jobTotWeightSum)
        {
            // This merge uses a 0.01 tolerance on Values[3..5] and also requires equal Direction
            // and treatments.
            if (_ignoraVoce && _header)
            {
                //Cerco uguali
                List<FPProItemData> MultipieceList = new List<FPProItemData>();

                foreach (var key in dctLstProf)
                {
                    foreach (FPProItemData item in key.Value)
                    {
                        FPProItemData trovato = new FPProItemData();

                        // Sorting by utilization adds ElementType to the match. Treatments are
                        // compared by their string form; concatenating with "" turns a null
                        // treatment into an empty string instead of failing.
                        if (_sp_SortByUtilization)
                        {
                            //Se ordino per utilizzo uso utilizzo
                            trovato = MultipieceList.Find(x => (x.ElementType == item.ElementType) && (x.series == item.series) && (x.code == item.code) && (x.Direction == item.Direction) && (x.externalTreatment + "" == item.externalTreatment + "") && (x.internalTreatment + "" == item.internalTreatment + "") && (BrareRel.MathUtility.Equal(x.Values[3], item.Values[3], 0.01)) && (BrareRel.MathUtility.Equal(x.Values[4], item.Values[4], 0.01)) && (BrareRel.MathUtility.Equal(x.Values[5], item.Values[5], 0.01)));
                        }
                        else
                        {
                            //se ordino per codice uso codice
                            trovato = MultipieceList.Find(x => (x.series == item.series) && (x.code == item.code) && (x.Direction == item.Direction) && (x.externalTreatment + "" == item.externalTreatment + "") && (x.internalTreatment + "" == item.internalTreatment + "") && (BrareRel.MathUtility.Equal(x.Values[3], item.Values[3], 0.01)) && (BrareRel.MathUtility.Equal(x.Values[4], item.Values[4], 0.01)) && (BrareRel.MathUtility.Equal(x.Values[5], item.Values[5], 0.01)));
                        }

                        // The first piece is kept as the dictionary's own object; a later match is
                        // replaced by a copy with the summed quantity, so the dictionary's pieces
                        // keep their quantities.
                        if (trovato == null)
                        {
                            MultipieceList.Add(item);
                            FPProItemData TempAg = MultipieceList.Last();
                            MultipieceList.Remove(TempAg);
                            TempAg.quantity = item.quantity;
                            MultipieceList.Add(TempAg);
                        }
                        else
                        {
                            FPProItemData TempE = new FPProItemData(trovato);
                            MultipieceList.Remove(trovato);
                            TempE.quantity = TempE.quantity + item.quantity;
                            MultipieceList.Add(TempE);
                        }
                    }
                }

                if (_sp_SortByUtilization)
                {
                    bool setBackColor = false;
                    foreach (var key in dctLstProf)
                    {
                        // The class to check comes from the profile's first piece, not from a
                        // dictionary key.
                        string classType = key.Value[0].classType;
                        FPProItemData keyValue = key.Value[0];

                        if (CheckIfClassIsPrintable(classType))
                        {
                            int pieceSum = 0;
                            double pieceWeightSum = 0;
                            int realTotalPieces = 0;
                            int totLength = 0;
                            int tab = 0;

                            this.Rows.Count++;
                            this.Rows.Insert(++currRows);

                            List<FPProItemData> listaprogetto = new List<FPProItemData>();

                            foreach (FPProItemData item in MultipieceList)
                            {
                                // The match uses series, code and both treatments' names and
                                // colours; each profile lists every merged piece with that
                                // combination.
                                if (keyValue.series + keyValue.code + keyValue.externalTreatment.name + keyValue.externalTreatment.color + keyValue.internalTreatment.name + keyValue.internalTreatment.color ==
                                    item.series + item.code + item.externalTreatment.name + item.externalTreatment.color + item.internalTreatment.name + item.internalTreatment.color)
                                {
                                    listaprogetto.Add(item);
                                }
                            }

                            // Remembers the row above the list for the profile drawing.
                            int tableRowCount = currRows;

                            this.Rows.Count++;
                            this.Rows.Insert(++currRows);

                            if (listaprogetto.Count > 0)
                                GetTabHeaderCutListByProfLSTA(listaprogetto, ref setBackColor, ref pieceWeightSum, ref totLength, ref totPieces, ref realTotalPieces, ref pieceSum, ref currRows, ref tab);

                            if (pieceSum == 0 && _isPageEmpty)
                                _isPageEmpty = true;
                            else
                                _isPageEmpty = false;

                            // The drawing's weight is the sum of the row weights that the list
                            // writer added to pieceWeightSum.
                            if (pieceSum != 0)
                            {
                                RenderProfileStructData data = new RenderProfileStructData();
                                data.currentRegularLineWidth = _currentRegularLineWidth;
                                data.totNumbPieces = pieceSum;
                                data.totLength = totLength;
                                data.dxfFile = key.Value[0].dxfFile;
                                data.ProfileMirroring = key.Value[0].ProfileMirroring;
                                data.usage = key.Value[0].usage;
                                data.series = key.Value[0].series;
                                data.code = key.Value[0].code;
                                data.totWeight = pieceWeightSum;
                                data.externalTreatment = key.Value[0].externalTreatment;
                                data.internalTreatment = key.Value[0].internalTreatment;
                                if (string.IsNullOrEmpty(key.Value[0].TreatmentCode))
                                    data.code = key.Value[0].code;
                                else
                                    data.code = key.Value[0].TreatmentCode;

                                data.Description = key.Value[0].Description;

                                // With _header true in this branch, the per-item division only
                                // applies if this condition is met, which also needs _header to be
                                // false.
                                if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header && _printType == FPReaderType.PC1)
                                {
                                    data.Singola = _jobItems[0].quantity;
                                    data.totWeight = pieceWeightSum / _jobItems[0].quantity;
                                }

                                RenderProfile profile = new RenderProfile(data, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                ((RenderTable)this).Cells[tableRowCount, 0].RenderObject = (RenderObject)profile;
                                ((RenderTable)this).Cells[tableRowCount, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;

                                // jobTotWeightSum takes the undivided weight in every case.
                                jobTotWeightSum = jobTotWeightSum + pieceWeightSum;
                            }
                        }
                    }
                }
                else
                {
                    // Code sort: the same merged matching as the utilization branch, and the
                    // drawing data comes from the profile's first piece.
                    bool setBackColor = false;
                    foreach (var data in dctLstProf)
                    {
                        FPProItemData tempItemData = data.Value[0];
                        if (CheckIfClassIsPrintable(tempItemData.classType))
                        {
                            FPProItemData keyValue = data.Value[0];
                            int pieceSum = 0;
                            double pieceWeightSum = 0;
                            int realTotalPieces = 0;
                            int totLength = 0;

                            this.Rows.Count++;
                            this.Rows.Insert(++currRows);

                            int tab = 0;

                            List<FPProItemData> listaprogetto = new List<FPProItemData>();

                            foreach (FPProItemData item in MultipieceList)
                            {
                                if (keyValue.series + keyValue.code + keyValue.externalTreatment.name + keyValue.externalTreatment.color + keyValue.internalTreatment.name + keyValue.internalTreatment.color ==
                                    item.series + item.code + item.externalTreatment.name + item.externalTreatment.color + item.internalTreatment.name + item.internalTreatment.color)
                                {
                                    listaprogetto.Add(item);
                                }
                            }

                            int tableRowCount = currRows;

                            this.Rows.Count++;
                            this.Rows.Insert(++currRows);

                            if (listaprogetto.Count > 0)
                                GetTabHeaderCutListByProfLSTA(listaprogetto, ref setBackColor, ref pieceWeightSum, ref totLength, ref totPieces, ref realTotalPieces, ref pieceSum, ref currRows, ref tab);

                            if (pieceSum == 0 && _isPageEmpty)
                                _isPageEmpty = true;
                            else
                                _isPageEmpty = false;

                            if (pieceSum != 0)
                            {
                                RenderProfileStructData profData = new RenderProfileStructData();
                                profData.currentRegularLineWidth = _currentRegularLineWidth;
                                profData.totNumbPieces = pieceSum;
                                profData.totLength = totLength;
                                profData.dxfFile = data.Value[0].dxfFile;
                                profData.ProfileMirroring = data.Value[0].ProfileMirroring;
                                profData.usage = data.Value[0].usage;
                                profData.series = data.Value[0].series;
                                profData.code = data.Value[0].code;
                                profData.totWeight = pieceWeightSum;
                                profData.externalTreatment = data.Value[0].externalTreatment;
                                profData.internalTreatment = data.Value[0].internalTreatment;
                                if (string.IsNullOrEmpty(data.Value[0].TreatmentCode))
                                    profData.code = data.Value[0].code;
                                else
                                    profData.code = data.Value[0].TreatmentCode;

                                if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header && _printType == FPReaderType.PC1)
                                    profData.Singola = _jobItems[0].quantity;

                                profData.Description = data.Value[0].Description;

                                RenderProfile profile = new RenderProfile(profData, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                                ((RenderTable)this).Cells[tableRowCount, 0].RenderObject = (RenderObject)profile;
                                ((RenderTable)this).Cells[tableRowCount, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;

                                jobTotWeightSum = jobTotWeightSum + pieceWeightSum;
                            }
                        }
                    }
                }
            }
            else
            {
                // No merge: each profile's pieces are copied, and only the first job item's pieces
                // are kept when _header is false. Profiles left empty write nothing.
                foreach (var data in dctLstProf)
                {
                    List<FPProItemData> ClonedkeyValue_ByItem = new List<FPProItemData>();

                    foreach (FPProItemData item in data.Value)
                    {
                        if (!_header)
                        {
                            if (item.item == _jobItems.ElementAt(0).item)
                            {
                                ClonedkeyValue_ByItem.Add(new FPProItemData(item));
                            }
                        }
                        else
                        {
                            ClonedkeyValue_ByItem.Add(new FPProItemData(item));
                        }
                    }

                    if (ClonedkeyValue_ByItem.Count > 0)
                    {
                        FPProItemData first = ClonedkeyValue_ByItem.ElementAt(0);

                        if (CheckIfClassIsPrintable(first.classType))
                        {
                            int pieceSum = 0;
                            double pieceWeightSum = 0;
                            int realTotalPieces = 0;
                            int totLength = 0;
                            int tab = 0;
                            bool setBackColor = false;

                            // Unlike the merged branches, the drawing row is inserted at the
                            // cursor without moving it first.
                            this.Rows.Insert(currRows);

                            int tableRowCount = currRows;

                            this.Rows.Count++;
                            this.Rows.Insert(++currRows);

                            if (ClonedkeyValue_ByItem.Count > 0)
                                GetTabHeaderCutListByProfLSTA(ClonedkeyValue_ByItem, ref setBackColor, ref pieceWeightSum, ref totLength, ref totPieces, ref realTotalPieces, ref pieceSum, ref currRows, ref tab);

                            if (pieceSum == 0 && _isPageEmpty)
                                _isPageEmpty = true;
                            else
                                _isPageEmpty = false;

                            if (pieceSum != 0)
                            {
                                // A row is inserted after the list as well, before the drawing is
                                // placed in the reserved row.
                                this.Rows.Insert(++currRows);

                                // The weight is recomputed from density and the profile's total
                                // length, replacing the sum of row weights; density 0 or less
                                // gives 0.
                                double density = ProfileCache.GetDensity(ClonedkeyValue_ByItem[0].code);
                                pieceWeightSum = 0;

                                if (density > 0)
                                {
                                    pieceWeightSum += Math.Round((density * totLength) / 1000, 3);
                                }

                                RenderProfileStructData data2 = new RenderProfileStructData();
                                data2.currentRegularLineWidth = _currentRegularLineWidth;
                                data2.totNumbPieces = pieceSum;
                                data2.totLength = totLength;
                                data2.dxfFile = ClonedkeyValue_ByItem[0].dxfFile;
                                data2.ProfileMirroring = ClonedkeyValue_ByItem[0].ProfileMirroring;
                                data2.usage = ClonedkeyValue_ByItem[0].usage;
                                data2.series = ClonedkeyValue_ByItem[0].series;
                                data2.code = ClonedkeyValue_ByItem[0].code;
                                data2.externalTreatment = ClonedkeyValue_ByItem[0].externalTreatment;
                                data2.internalTreatment = ClonedkeyValue_ByItem[0].internalTreatment;
                                if (string.IsNullOrEmpty(ClonedkeyValue_ByItem[0].TreatmentCode))
                                    data2.code = ClonedkeyValue_ByItem[0].code;
                                else
                                    data2.code = ClonedkeyValue_ByItem[0].TreatmentCode;

                                data2.totWeight = pieceWeightSum;

                                // Singola is set only for a single-item PC1 print with the
                                // separate-item option; the weight itself is not divided here.
                                if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header && _printType == FPReaderType.PC1)
                                    data2.Singola = _jobItems[0].quantity;

                                data2.Description = ClonedkeyValue_ByItem[0].Description;

                                RenderProfile profile = new RenderProfile(data2, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);

                                ((RenderTable)this).Cells[tableRowCount, 0].RenderObject = (RenderObject)profile;
                                ((RenderTable)this).Cells[tableRowCount, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;

                                jobTotWeightSum = jobTotWeightSum + pieceWeightSum;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes OP/OPAA profiles from the by-code dictionary, where each profile holds a
        /// dictionary of bars. Each printable profile gets a reserved drawing row, its bar lists, a
        /// weight from density and total length, and a bar count from the job's optimised bars.
        /// </summary>
        private void RenderProfInfoByCodeOrByUseOPTA(Dictionary<string, Dictionary<string, List<FPProItemData>>> dctLstProf, ref int totPieces, ref int currRows, ref double jobTotWeightSum)
        {
            foreach (var data in dctLstProf)
            {
                // The class check and drawing data use the first piece of the first bar, so every
                // profile entry must have at least one bar with one piece.
                var first = data.Value.ElementAt(0).Value.ElementAt(0);

                if (CheckIfClassIsPrintable(first.classType))
                {
                    int pieceSum = 0;
                    double pieceWeightSum = 0;
                    int realTotalPieces = 0;
                    int totLength = 0;
                    int tab = 0;
                    bool setBackColor = false;

                    // In horizontal mode no row is inserted before the drawing row or after the
                    // lists; the vertical layout gets both.
                    if (!_isHorizontalMode)
                    {
                        this.Rows.Insert(currRows);
                    }

                    int tableRowCount = currRows;

                    this.Rows.Count++;
                    this.Rows.Insert(++currRows);

                    GetTabHeaderCutListByProfOPTA(data.Value, ref setBackColor, ref pieceWeightSum, ref totLength, ref totPieces, ref realTotalPieces, ref pieceSum, ref currRows, ref tab);

                    if (pieceSum == 0 && _isPageEmpty)
                        _isPageEmpty = true;
                    else
                        _isPageEmpty = false;

                    if (pieceSum != 0)
                    {
                        if (!_isHorizontalMode)
                        {
                            this.Rows.Insert(++currRows);
                        }

                        first = data.Value.ElementAt(0).Value.ElementAt(0);

                        double density = ProfileCache.GetDensity(first.code);
                        pieceWeightSum = 0;

                        if (density > 0)
                        {
                            pieceWeightSum += Math.Round((density * totLength) / 1000, 3);
                        }

                        RenderProfileStructData data2 = new RenderProfileStructData();
                        data2.currentRegularLineWidth = _currentRegularLineWidth;
                        data2.totNumbPieces = pieceSum;
                        data2.totLength = totLength;
                        data2.dxfFile = first.dxfFile;
                        data2.ProfileMirroring = first.ProfileMirroring;
                        data2.usage = first.usage;
                        data2.series = first.series;
                        if (string.IsNullOrEmpty(first.TreatmentCode))
                            data2.code = first.code;
                        else
                            data2.code = first.TreatmentCode;
                        data2.externalTreatment = first.externalTreatment;
                        data2.internalTreatment = first.internalTreatment;
                        data2.Description = first.Description;
                        data2.totWeight = pieceWeightSum;

                        // Counts the bars of this profile over all optimised bars of the job,
                        // grouped by BarId, by matching code or TreatmentCode with series and
                        // treatments. Bars with MultiBar above 1 add quantity over MultiBar:
                        // quantity 6 with MultiBar 3 adds 2.
                        IEnumerable<IGrouping<int, FPProItemData>> AllList = CurrentJob.OPTItems.GroupBy(lsal => lsal.BarId);

                        if (_printType == FPReaderType.OPAA)
                            AllList = CurrentJob.OPAItems.GroupBy(lsal => lsal.BarId);

                        foreach (var lsal in AllList)
                        {
                            var OPTFirst = lsal.First();

                            if (OPTFirst.code == data2.code || OPTFirst.TreatmentCode == data2.code)
                            {
                                if ((OPTFirst.series == data2.series) && (OPTFirst.internalTreatment.color == data2.internalTreatment.color)
                                 && (OPTFirst.internalTreatment.name == data2.internalTreatment.name) && (OPTFirst.externalTreatment.name == data2.externalTreatment.name)
                                 && (OPTFirst.externalTreatment.color == data2.externalTreatment.color))
                                {
                                    if (OPTFirst.MultiBar > 1)
                                    {
                                        data2.NumBarre = data2.NumBarre + (OPTFirst.quantity / OPTFirst.MultiBar);
                                        // data2.length ends as the BarLengthHeader of the last
                                        // matching bar.
                                        data2.length = OPTFirst.BarLengthHeader;
                                    }
                                    else
                                    {
                                        data2.NumBarre = data2.NumBarre + OPTFirst.quantity;
                                        data2.length = OPTFirst.BarLengthHeader;
                                    }
                                }
                            }
                        }

                        RenderProfile profile = new RenderProfile(data2, _sp_printPage, "RENDERPROFILE", null, realTotalPieces);
                        ((RenderTable)this).Cells[tableRowCount, 0].RenderObject = (RenderObject)profile;
                        ((RenderTable)this).Cells[tableRowCount, 0].SpanCols = ((TableVectorCollection)this.Cols).Count;

                        // The recomputed weight is added to the job total.
                        jobTotWeightSum = jobTotWeightSum + pieceWeightSum;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a per-class weight table. Pieces of this print type not marked
        /// ExcludeFromDriverExport are grouped by class, then by bar, and each bar contributes only
        /// its first piece's length × quantity × density / 1000, rounded to three decimals. For
        /// example, length 6000, quantity 2 and density 1.1 give 13.2. The table goes into a new
        /// row in column 2.
        /// </summary>
        private void RenderResocontoTable(ref int currRow)
        {
            var Dict_GroupByClass = new Dictionary<string, double>();

            foreach (var key in _myFileManag.FpProDataList.Where(x => x.readerType == _printType && x.ExcludeFromDriverExport == 0).GroupBy(x => x.classType).ToList())
            {
                double massSum = 0;
                double partialMassSum = 0;

                foreach (var key2 in key.GroupBy(x => x.BarId).ToList())
                {
                    FPProItemData firstItem = key2.First();
                    partialMassSum = 0;
                    // Only the first piece of each BarId group is counted.
                    partialMassSum += firstItem.length * firstItem.quantity;
                    massSum += Math.Round((partialMassSum * ProfileCache.GetDensity(firstItem.code)) / 1000, 3);
                }

                // In a single-item PC1 print with the separate-item option, each class weight is
                // divided by the first job item's quantity.
                if (_mainMenuExp.chkSeparateFromItemLstOne.IsChecked.Value && !_header && _printType == FPReaderType.PC1)
                    Dict_GroupByClass.Add(key.Key, (massSum / _jobItems[0].quantity));
                else
                    Dict_GroupByClass.Add(key.Key, (massSum));
            }
            if (Dict_GroupByClass.Count > 0)
            {
                // Rows 0 and 1 hold the title and the column headings, so the class rows start at
                // row 2 and the table needs two more rows than there are classes.
                RenderTable accountByClass = new RenderTable(Dict_GroupByClass.Count + 2, 2);
                accountByClass.Width = 100;
                accountByClass.Cols[1].Width = 15;
                var counter = 0;

                foreach (var key in Dict_GroupByClass)
                {
                    FppUtility.RepStyle.SetCellStyle(accountByClass.Cells[counter + 2, 0], key.Key, false, false, _currentRegularFontSize);
                    FppUtility.RepStyle.SetCellStyle(accountByClass.Cells[counter + 2, 1], MeasurementUnits.FormatMass(key.Value), false, false, _currentRegularFontSize);
                    accountByClass.Style.GridLines.All = FppUtility.RepStyle.GridLineStyle;
                    counter += 1;
                }

                accountByClass.Cells[0, 0].SpanCols = 2;
                FppUtility.RepStyle.SetBoldCellStyle(accountByClass.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("RESOCONTO_PESI_PER_CLASSE_2", ""), false, AlignVertEnum.Center, AlignHorzEnum.Center, _currentRegularFontSize, true);
                FppUtility.RepStyle.SetBoldCellStyle(accountByClass.Cells[1, 0], FppTranslator.FppTranslatorMsg.GetValue("CLASSE", ""), false, AlignHorzEnum.Left, _currentRegularFontSize, true);
                FppUtility.RepStyle.SetBoldCellStyle(accountByClass.Cells[1, 1], string.Format("{0}({1})", FppTranslator.FppTranslatorMsg.GetValue("PESO", ""), MeasurementUnits.CurrentMassUnit), false, AlignHorzEnum.Left, _currentRegularFontSize, true);
                // The table is 100 wide, so this X offset centres it on the page width.
                accountByClass.X = FppUtility.GetA4Width / 2 - 50;

                this.Rows.Count++;
                this.Rows.Insert(++currRow);
                // The summary sits in column 2 and spans all but five columns.
                this.Cells[currRow, 2].SpanCols = this.Cols.Count - 5;
                this.Cells[currRow, 2].RenderObject = accountByClass;
            }
        }

        /// <summary>
        /// Builds the one-row piece count and weight table for a class header from the
        /// PIECEWEIGHTINFO config. Each visible column writes its translated title with a trailing
        /// ":" added if missing, and its value in the cell to the right, so the config must leave
        /// col+1 free.
        /// </summary>
        public RenderTable GetTabPieceWeightInfo(int totPieces, string totWeight)
        {
            List<ColumnDetailBase> listHeaderCD = ConfigRead.ReadColDataCUTL(_sp_printPage, "PIECEWEIGHTINFO");
            TableDrawBase init_tabDraw = ConfigRead.ReadTabDataBase(_sp_printPage, "PIECEWEIGHTINFO");

            RenderTable tableTotalWeight = new RenderTable(1, init_tabDraw.tabColCount);
            tableTotalWeight.Cols.Count = init_tabDraw.tabColCount;

            foreach (ColumnDetailBase cd in listHeaderCD)
            {
                string data = string.Empty;
                bool isvisible = cd.isVisible;

                switch (cd.title)
                {
                    case "NUMERO_PEZZI":
                        data = totPieces.ToString();
                        // When printing by class the piece count is shown even if the config hides
                        // that column.
                        if (_sp_PrintProfileByClass)
                            isvisible = true;
                        break;
                    case "PESO_TOTALE_2":
                        data = totWeight;
                        break;
                }

                if (isvisible)
                {
                    string title = FppTranslator.FppTranslatorMsg.GetValue(cd.title, "");
                    // A colon is added only when the translation has none anywhere, so a title
                    // that already has one is left unchanged.
                    if (!title.Contains(":"))
                        title += ":";

                    if (cd.isBold)
                        FppUtility.RepStyle.SetBoldCellStyle(tableTotalWeight.Cells[0, cd.col], title, false, AlignHorzEnum.Left, _currentRegularFontSize, false);
                    else
                        FppUtility.RepStyle.SetCellStyle(tableTotalWeight.Cells[0, cd.col], title, false, false, _currentRegularFontSize);

                    // The value cell is always written in regular style with the background flag
                    // set, whatever the title's bold setting.
                    FppUtility.RepStyle.SetCellStyle(tableTotalWeight.Cells[0, cd.col + 1], data, false, true, _currentRegularFontSize);
                }
            }

            return tableTotalWeight;
        }
    }
}
