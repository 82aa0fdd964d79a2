/*
 * Builds a C1 print-document table of profiles that have components, each followed by one row per
 * component piece, from the current job's optimized items. The constructor does all the work. It
 * reads the page drawing options and opens the query handler on the default or the MySQL
 * connection string. It then walks the items grouped by code and series, then by finish, then by
 * length, totals pieces, length and weight per length group, and writes a parent row and its
 * component rows. Last, it sets the title, appends a configuration info row and attaches itself to
 * the document body. The private helpers check class printability, bucket items by element type
 * and build a small class header table.
 */
namespace DorraLor.FpReport.Reports
{
    using C1.C1Preview;
    using DorraLor.Core.FPPro;
    using DorraLor.FpPro.Dal_m;
    using DorraLor.FpPro.Dal_m.BL;
    using DorraLor.FpReport;
    using DorraLor.FpReport.Config;
    using DorraLor.FpReport.DataSources;
    using DorraLor.FpReport.DataSources.Cache;
    using DorraLor.FpReport.Reports.Drawings;
    using DorraLor.FpReport.Wpf.CC;
    using FppTranslator;
    using BrareRel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Starts as a one-row, ten-column table through base(1, 10). Rows are appended while the
    /// constructor walks the data.
    /// </summary>
    public class RenderOptComposti : RenderTable
    {
        private Dictionary<string, List<FPProItemData>> _dctLstGroupedByCode = new Dictionary<string, List<FPProItemData>>();
        private Dictionary<string, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
        private Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> _dctLstGroupedByClassTypeByUse = new Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>>();
        /// <summary>
        /// Same shape as the one GroupByUse fills: keyed by ElementType, then by profile code, down
        /// to the item list.
        /// </summary>
        private Dictionary<int, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();
        private List<JobItemInfo> _jobItems;
        private MainMenuExp _mainMenuExp;
        /// <summary>
        /// Loaded in the constructor and searched by CheckIfClassIsPrintable, so it stays null if
        /// the parameterless constructor was used.
        /// </summary>
        private List<GruppiStampaInfo> _lstPrintableClass;
        /// <summary>
        /// Index of the last row written. The constructor and AddCurrConfigInfo both pre-increment
        /// it, so each new row lands directly below the previous one.
        /// </summary>
        private int _currRows;
        /// <summary>
        /// Body height of the first page when the report starts at page 0, otherwise the default
        /// page body height.
        /// </summary>
        private int _defaultTempHeight;
        private int _bodyHDefaultPage;
        private int _currentRegularFontSize;
        private int _currentRegularLineWidth;
        /// <summary>
        /// Set by RenderByClassInfo: true only when separate-page printing is checked and at least
        /// one class was already counted.
        /// </summary>
        private bool _pgBroken;
        public string TitleMessage = string.Empty;
        /// <summary>
        /// Stays true unless at least one parent row with components is written.
        /// </summary>
        public bool EmptyList = true;

        /// <summary>
        /// Leaves every field at its initializer: no data is loaded, the lists are null and nothing
        /// is added to any document.
        /// </summary>
        public RenderOptComposti()
        {
        }

        public RenderOptComposti(C1.C1Preview.C1PrintDocument doc, List<JobItemInfo> jobItems, DorraLor.FpReport.Wpf.CC.MainMenuExp mainMenuExp) : base(1, 10)
        {
            // The font size is later used by the info cell and the class header. The line width is
            // passed to every RenderProfile row.
            DrawPageOptions pageRegularOptions = ConfigRead.ReadPageDrawOpt("RENDEROPTCOMPOSTI", "PAGEOPTIONS");

            _currentRegularFontSize = pageRegularOptions.pageFontSize;
            _currentRegularLineWidth = pageRegularOptions.pageLineDrawWidth;
            _mainMenuExp = mainMenuExp;
            _jobItems = jobItems;
            // The MySQL connection string replaces the default one only when the configured DbType
            // equals DB_MYSQL.
            var dbConnString = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)DorraLor.FpPro.Dal_m.ConfigHelper.DBType.DB_MYSQL)
            {
                dbConnString = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            // Must run before GetAllPrintableClass and every later QueryHandler call in the loops
            // below.
            QueryHandler.InitQueryHandler(dbConnString, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);//inizializzo la mia connessione
            _lstPrintableClass = QueryHandler.GetAllPrintableClass();

            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;
            Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;
            Width = FppUtility.RepWidth;
            RowSizingMode = TableSizingModeEnum.Auto;
            Style.Padding.Top = 1;
            if (RendererCutList.CurrentRepPageNumber == 0)
                _defaultTempHeight = Template.Default(doc).BodyHeightFirstPage;
            else
                _defaultTempHeight = Template.Default(doc).BodyHeightDefaultPage;
            // Declared outside the loops because each component row reuses the numPieces and
            // totLength of its parent length group.
            Int32 numPieces = 0;
            double totLength = 0;
            double totWeight = 0;
            int classCount = 0;


            // Items are sorted by series, then code, before grouping, so rows come out in that
            // order. Each group holds one code and series pair.
            foreach (var gr in CurrentJob.OPTItems.OrderBy(FPProItemData => FPProItemData.series).ThenBy(FPProItemData => FPProItemData.code).GroupBy(FPProItemData => new { FPProItemData.code, FPProItemData.series }))
            {
                // The finish key joins the external and internal treatment names and colors with
                // no separator, e.g. "ANOD" + "SILVER" + "" + "" gives "ANODSILVER".
                foreach (var itFinish in gr.GroupBy(it => it.externalTreatment.name + it.externalTreatment.color + it.internalTreatment.name + it.internalTreatment.color))
                {
                    foreach (var lenGr in itFinish.GroupBy(FPProItemData => FPProItemData.length))
                    {
                        // Reset for every length group, so each parent row carries the totals of
                        // only its own length.
                        numPieces = 0;
                        totLength = 0;
                        totWeight = 0;
                        // Only the first item of each BarId group is read, and its BarNum acts as
                        // the bar count. Example: BarNum 3 and length 2000 add 3 pieces and 6000
                        // to totLength. With density 1.5, weight gains round(1.5 * 2000 * 3 /
                        // 1000, 3) = 9.
                        foreach (var lengthGrouped in lenGr.GroupBy(FPProItemData => FPProItemData.BarId))
                        {
                            numPieces = numPieces + lengthGrouped.First().BarNum;
                            totLength = totLength + (lengthGrouped.First().length * lengthGrouped.First().BarNum);
                            double density = ProfileCache.GetDensity(lengthGrouped.First().code);
                            // A density of zero or less adds no weight for that bar.
                            if (density > 0)
                                totWeight = totWeight + (Math.Round(density * lengthGrouped.First().length * lengthGrouped.First().BarNum / 1000, 3));
                        }
                        // The copy takes its fields from the first item of the finish group. The
                        // length comes from the group key instead.
                        FPProItemData profileData = new FPProItemData(itFinish.First());
                        profileData.length = lenGr.Key;


                        // A row is written only when the code has at least one component and the
                        // item is flagged as a raw-material product. Otherwise the group produces
                        // no output.
                        if (QueryHandler.GetAllComponents(profileData.series, profileData.code).Count > 0 && profileData.SemiFinished == (int)global::BrareRel.FppUtility.ProductConfiguration.RAW_MATERIAL_PRODUCT)
                        {
                            EmptyList = false;
                            Rows.Count++;
                            // Pre-incrementing puts the parent row just below the last written
                            // row.
                            Rows.Insert(++_currRows);

                            Cells[_currRows, 0].RenderObject = new RenderProfile(new RenderProfileStructData()
                            {
                                currentRegularLineWidth = _currentRegularLineWidth,
                                totNumbPieces = numPieces,
                                totLength = totLength,
                                totWeight = totWeight,
                                dxfFile = profileData.dxfFile,
                                Resoconto = true,
                                Composti = true,
                                usage = profileData.usage,
                                series = profileData.series,
                                code = profileData.code,
                                length = profileData.length,
                                externalTreatment = profileData.externalTreatment,
                                internalTreatment = profileData.internalTreatment,
                                Description = profileData.Description,
                                NumBarre = profileData.BarsNumber
                            }, "RENDEROPTCOMPOSTI",
                                "RENDERPROFILE");
                            // The parent row spans every column, unlike the component rows below,
                            // which start at column 1.
                            Cells[_currRows, 0].SpanCols = Cols.Count;
                            // Same query as in the condition above, repeated to get the list
                            // itself.
                            List<string> components = QueryHandler.GetAllComponents(profileData.series, profileData.code);
                            bool currHasTrat = false;
                            // Blank treatments are ready in case the first component finds no
                            // matching item.
                            FPProTreatmentData tempExtTrat = new FPProTreatmentData();
                            FPProTreatmentData tempIntTrat = new FPProTreatmentData();
                            tempExtTrat.color = string.Empty;
                            tempExtTrat.description = string.Empty;
                            tempExtTrat.name = string.Empty;
                            tempIntTrat.color = string.Empty;
                            tempIntTrat.description = string.Empty;
                            tempIntTrat.name = string.Empty;
                            foreach (string pc in components)
                            {
                                currHasTrat = false;
                                // Component weight uses the component's own density on the
                                // parent's total length. Example: density 0.8 with totLength 6000
                                // gives round(0.8 * 6000 / 1000, 3) = 4.8.
                                totWeight = 0;
                                // The result is read as series, code and description at indexes 0,
                                // 1 and 2, so it must hold at least three entries.
                                var tmpCompData = QueryHandler.GetSerieCodeDescrFromIdAndType(pc, DalSerieType.BaseAccessory);
                                string tmpSeries = tmpCompData[0];
                                string tmpCode = tmpCompData[1];
                                string tmpDescrName = tmpCompData[2];
                                // profileData is reused as scratch for every component. Series,
                                // code and description are overwritten here. Length is not reset,
                                // so a component with no match keeps the length left by the
                                // previous step.
                                profileData.series = tmpSeries;
                                profileData.code = tmpCode;
                                profileData.Description = tmpDescrName;
                                // The drawing path is built as series, a backslash, code, then
                                // ".DXF".
                                profileData.dxfFile = tmpSeries + "\\" + tmpCode + ".DXF";
                                Rows.Count++;
                                Rows.Insert(++_currRows);
                                double dens = ProfileCache.GetDensity(tmpCode);
                                if (dens > 0)
                                    totWeight = totWeight + (Math.Round(dens * totLength / 1000, 3));

                                // Rescans all job items, unsorted, looking for items that match
                                // this component.
                                foreach (var gr2 in CurrentJob.OPTItems.GroupBy(FPProOptItemData => new { FPProOptItemData.code, FPProOptItemData.series }))
                                {
                                    foreach (var itFinish2 in gr2.GroupBy(it => it.externalTreatment.name + it.externalTreatment.color + it.internalTreatment.name + it.internalTreatment.color))
                                    {
                                        foreach (var lenGr2 in itFinish2.GroupBy(FPProOptItemData => FPProOptItemData.length))
                                        {
                                            foreach (var lengthGrouped2 in lenGr2.GroupBy(FPProOptItemData => FPProOptItemData.BarId))
                                            {
                                                // An item matches only on equal code and series and
                                                // when it is included in driver export.
                                                if (lengthGrouped2.First().code == profileData.code && lengthGrouped2.First().series == profileData.series && lengthGrouped2.First().ExcludeFromDriverExport == (int)global::BrareRel.FppUtility.ExcludeFromDriverExport.INCLUDE_IN_EXPORT)
                                                {
                                                    // Either treatment pair may equal the parent's,
                                                    // because profileData's treatments still come from
                                                    // the parent item. The loops keep running after a
                                                    // hit, so the last matching bar group wins.
                                                    if ((lengthGrouped2.First().externalTreatment.name == profileData.externalTreatment.name && lengthGrouped2.First().externalTreatment.color == profileData.externalTreatment.color) || (lengthGrouped2.First().internalTreatment.name == profileData.internalTreatment.name && lengthGrouped2.First().internalTreatment.color == profileData.internalTreatment.color))
                                                    {
                                                        profileData.length = lengthGrouped2.First().length;
                                                        // From here on these hold references to the matched
                                                        // item's treatment objects. The reset below gives
                                                        // them fresh objects if a later component finds no
                                                        // match.
                                                        tempExtTrat = lengthGrouped2.First().externalTreatment;
                                                        tempIntTrat = lengthGrouped2.First().internalTreatment;
                                                        profileData.Description = lengthGrouped2.First().Description;
                                                        currHasTrat = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Without a match the component gets new empty treatment objects
                                // rather than the previous component's.
                                if (!currHasTrat)
                                {
                                    tempExtTrat = new FPProTreatmentData();
                                    tempIntTrat = new FPProTreatmentData();
                                    tempExtTrat.color = string.Empty;
                                    tempExtTrat.description = string.Empty;
                                    tempExtTrat.name = string.Empty;
                                    tempIntTrat.color = string.Empty;
                                    tempIntTrat.description = string.Empty;
                                    tempIntTrat.name = string.Empty;
                                }

                                // The component row shows the parent's piece count and total
                                // length, with its own weight, code, description and treatments.
                                RenderProfile newProfRend = new RenderProfile(new RenderProfileStructData()
                                {
                                    currentRegularLineWidth = _currentRegularLineWidth,
                                    totNumbPieces = numPieces,
                                    totLength = totLength,
                                    totWeight = totWeight,
                                    dxfFile = profileData.dxfFile,
                                    Resoconto = true,
                                    Composti = true,
                                    usage = profileData.usage,
                                    series = profileData.series,
                                    code = profileData.code,
                                    length = profileData.length,
                                    externalTreatment = tempExtTrat,
                                    internalTreatment = tempIntTrat,
                                    Description = profileData.Description,
                                    NumBarre = profileData.BarsNumber
                                }, "RENDEROPTCOMPOSTI",
                                "RENDERPROFILE");

                                // Starting at column 1 and spanning the rest leaves column 0
                                // empty, indenting the component under its parent.
                                Cells[_currRows, 1].RenderObject = newProfRend;
                                Cells[_currRows, 1].SpanCols = Cols.Count - 1;
                            }
                        }
                    }
                }
                // Counts code and series groups, including those that produced no rows.
                classCount++;
            }
            // The info row must come after all profile rows because it takes the next row index.
            // The table joins the document only once it is complete.
            UpdateReportTitle();
            AddCurrConfigInfo();
            doc.Body.Children.Add(this);
        }

        private void UpdateReportTitle()
        {
            // The title comes from the translator by key with an empty suffix.
            TitleMessage = FppTranslatorMsg.GetValue("DISTINTA_DI_ASSEMBLAGGIO_BARRE_2", "");
        }

        /// <summary>
        /// Calls the menu's ListPrintableClasses first, then looks the class up in the list loaded
        /// at construction.
        /// </summary>
        private bool CheckIfClassIsPrintable(string profileClassName)
        {
            _mainMenuExp.ListPrintableClasses(profileClassName);
            var classGroupData = _lstPrintableClass.Find(grpStmpInfo => grpStmpInfo.ClassName == profileClassName);
            // A class missing from the list counts as printable. For example, an unknown name
            // yields true, while a listed class with IsPrintable false yields false.
            if (classGroupData == null || classGroupData.IsPrintable == true)
                return true;
            return false;
        }

        /// <summary>
        /// Splits lstProf by ElementType and files each part under profCode inside the dictionary
        /// for that element type, creating the inner dictionary when missing.
        /// </summary>
        private void GroupByUse(string profCode, Dictionary<int, Dictionary<string, List<FPProItemData>>> dctLstGroupedByUse, List<FPProItemData> lstProf)
        {
            foreach (var gr in lstProf.GroupBy(use => use.ElementType))
            {
                Dictionary<string, List<FPProItemData>> tmpLstProfd = new Dictionary<string, List<FPProItemData>>();
                // TryGetValue replaces the dictionary allocated above with the stored one, or with
                // null when the key is absent.
                if (!dctLstGroupedByUse.TryGetValue(gr.Key, out tmpLstProfd))
                {
                    Dictionary<string, List<FPProItemData>> tmpdict = new Dictionary<string, List<FPProItemData>>();
                    tmpdict.Add(profCode, gr.ToList());
                    dctLstGroupedByUse.Add(gr.Key, tmpdict);
                }
                else
                    tmpLstProfd.Add(profCode, gr.ToList());
            }
        }

        private void AddCurrConfigInfo()
        {
            // The current unoptimized cutting-list configuration text is the base of the info
            // cell.
            string currCutListCnfg = _mainMenuExp.CurrentUnoptCuttingListConfig;

            // When QT is hidden, the text gains a suffix, e.g. "Std" becomes "Std , <QT>=<text>",
            // with both parts from the translator.
            if (ConfigRead.IsQTHiddenCUTL("RENDERUNOPTCUTTINGLIST", "CUTLISTTABLE"))
                currCutListCnfg = string.Format("{0} , {1}={2}", currCutListCnfg, FppTranslatorMsg.GetValue("QT", ""), FppTranslatorMsg.GetValue("QUOTA_TRONCATR_SENZA_CS", ""));

            Rows.Count++;
            Rows.Insert(++_currRows);
            // A short row whose cell spans seven columns and is styled as an info cell at the
            // regular font size.
            Rows[_currRows].Height = 5;
            Cells[_currRows, 0].SpanCols = 7;
            FppUtility.RepStyle.SetCellInfoStyle(Cells[_currRows, 0], currCutListCnfg, _currentRegularFontSize);
        }

        /// <summary>
        /// Builds a one-row, six-column header for a class and updates the caller's class count.
        /// curRowTotPiece records the current row index and totPieces starts at zero for the caller
        /// to fill.
        /// </summary>
        private C1.C1Preview.RenderTable RenderByClassInfo(ref int defaultTempHeight, ref int currRows, ref int totClasses, string classTypeName, out int curRowTotPiece, out int totPieces)
        {
            C1.C1Preview.RenderTable renderTable1 = new C1.C1Preview.RenderTable(1, 6);
            // The page break is requested only from the second class on, so the first class never
            // starts a new page.
            if (RendererCutList.CurrentMainMenuConfig.chkPrintInSeparetePage.IsChecked.Value && totClasses > 0)
                _pgBroken = true;
            else
                _pgBroken = false;
            totClasses = totClasses + 1;
            FppUtility.RepStyle.SetBoldCellStyle(renderTable1.Cells[0, 0], FppTranslatorMsg.GetValue("CLASSE", ":"), false, _currentRegularFontSize);
            renderTable1.Cells[0, 1].SpanCols = 2;
            FppUtility.RepStyle.SetCellStyle(renderTable1.Cells[0, 1], classTypeName, false, true, _currentRegularFontSize);
            // Both out values must be assigned on every path. The current row index is captured
            // before any pieces are added.
            curRowTotPiece = currRows;
            totPieces = 0;
            return renderTable1;
        }
    }
}
