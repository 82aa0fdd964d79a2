/*
 * Builds the optimization results table split by profile class and appends it to a print document,
 * all inside one constructor. Items from CurrentJob.OPTItems with isarc equal to 0 are grouped by
 * code and series. Only when the print-by-class option is checked are they sorted into classes by
 * GroupByProfClass. For each printable class, a header row is placed and each code group is split
 * by treatment, length and bar, summed into shared base fields and drawn through DrawProfileTable;
 * a class weight row follows, or the header is removed if the class drew nothing. A legend image
 * and a grand total weight row close the table.
 */
namespace DorraLor.FpReport.Reports
{
    using DorraLor.Core.FPPro;
    using DorraLor.FpPro.Dal_m;
    using DorraLor.FpReport.DataSources;
    using DorraLor.FpReport.DataSources.Cache;
    using DorraLor.FpReport.Reports;
    using DorraLor.FpReport.Wpf.CC;
    using FppTranslator;
    using BrareRel;
    using C1.C1Preview;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Renders the optimization results grouped by profile class.
    /// </summary>
    public class RenderOptResultsByClass : RenderOptTableBase
    {
        private List<JobItemInfo> _jobItems;
        private Dictionary<string, List<FPProItemData>> _dctLstGroupedByCode = new Dictionary<string, List<FPProItemData>>();
        private Dictionary<string, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
        private Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> _dctLstGroupedByClassTypeByUse = new Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>>();
        private Dictionary<int, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();
        /// <summary>
        /// Initializes a new instance of the RenderOptResultsByClass class.
        /// </summary>
        public RenderOptResultsByClass()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RenderOptResultsByClass class.
        /// </summary>
        public RenderOptResultsByClass(C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp) : base(1, 11)
        {
            _mainMenuExp = mainMenuExp;
            _jobItems = jobItems;
            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;

            // The default connection string is replaced by the MySQL one only when the configured
            // database type is DB_MYSQL. InitQueryHandler is called with it before the printable
            // classes and the separation flag are queried.
            string conStr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)DorraLor.FpPro.Dal_m.ConfigHelper.DBType.DB_MYSQL)
            {
                conStr = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            
            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(conStr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            _lstPrintableClass = DorraLor.FpPro.Dal_m.QueryHandler.GetAllPrintableClass();

            // These are passed by ref or out to RenderByClassInfo for every class header. Because
            // they are passed by reference, their values carry over from one class to the next.
            int numPag = 0;
            bool newPageFirstGroup = false;
            int currentGrouprep = 0;

            base.Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;

            base.Width = FppUtility.RepWidth;

            _isArc = 0;
            _printClass = true;

            base.RowSizingMode = TableSizingModeEnum.Fixed;
            base.Style.Padding.Top = 1;
            // The first report page uses the template's first-page body height, and every later
            // page uses the default-page height.
            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                _defaultTempHeight = Template.Default(doc).BodyHeightFirstPage;
            }
            else
            {
                _defaultTempHeight = Template.Default(doc).BodyHeightDefaultPage;
            }

            // When this flag is 1, length groups whose first item has Separa 1 are skipped further
            // down.
            int separaProfili = DorraLor.FpPro.Dal_m.QueryHandler.GetSeparaProfili(CurrentJob.JobName);

            // This maps each class to its code groups. It stays empty unless the print-by-class
            // option is checked, in which case the class loop draws nothing and the grand total
            // printed is 0.
            Dictionary<string, Dictionary<string, List<FPProItemData>>> dctGroupedByClassByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
            Dictionary<string, List<FPProItemData>> dctLstGroupedByClassCode = new Dictionary<string, List<FPProItemData>>();

            List<FPProItemData> lstFilteredGlasses = new List<FPProItemData>();

            foreach (FPProItemData prof in CurrentJob.OPTItems)
            {
                if (prof.isarc == 0)
                {
                    lstFilteredGlasses.Add(prof);
                }
            }
            // The group key is the code and series joined into one string. Sorting by series and
            // then code happens before grouping, so the groups come out in that order.
            var groupedByCode =
                from glass in lstFilteredGlasses
                orderby glass.series, glass.code
                group glass by glass.code + glass.series into gr
                select gr;

            if (_mainMenuExp.chkPrintProfilesByClassOpt.IsChecked == true)
            {
                GroupByProfClass(dctGroupedByClassByCode, groupedByCode);
            }

            double totWeight = 0;
            double grandTotWeight = 0;
            int vettoriLinee = 0;

            foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> item in dctGroupedByClassByCode)
            {
                // totWeight holds the weight of one class and restarts at 0 for each class.
                // grandTotWeight adds up only the classes that reach the weight row.
                totWeight = 0;

                // A class rejected by CheckIfClassIsPrintable gets no header, no rows and no
                // weight row.
                if (CheckIfClassIsPrintable(item.Key))
                {
                    string theClass = item.Key;
                    int currRep = 0;
                    vettoriLinee = 0;

                    if (_mainMenuExp.chkPrintProfilesByClassOpt.IsChecked == true)
                    {
                        // When RenderByClassInfo sets newPageFirstGroup, the header starts on a
                        // new page. The header fills the current row across all columns, and
                        // currRep is overwritten with that row's index so the row can be deleted
                        // later.
                        RenderTable byClassHeader = RenderByClassInfo(ref newPageFirstGroup, ref currentGrouprep, theClass, out currRep, out numPag);
                        if (newPageFirstGroup)
                            byClassHeader.BreakBefore = BreakEnum.Page;

                        base.Cells[_currRows, 0].RenderObject = byClassHeader;
                        base.Cells[_currRows, 0].SpanCols = base.Cols.Count;
                        currRep = _currRows;
                    }
                    // Each code group of the class goes through the same treatment, length and
                    // BarId grouping as the plain results table.
                    foreach (KeyValuePair<string, List<FPProItemData>> posInfo in item.Value)
                    {
                        Dictionary<string, List<FPProItemData>> dctLstGroupedByGlass = new Dictionary<string, List<FPProItemData>>();

                        var groupedByUseByExtIntTrtAndType =
                            from glass in posInfo.Value
                            group glass by new
                            {
                                ExternalTrt = glass.externalTreatment.name,
                                ExternalTrtColor = glass.externalTreatment.color,
                                InternalTrt = glass.internalTreatment.name,
                                InternalTrtColor = glass.internalTreatment.color
                            } into groupTrt
                            select groupTrt;

                        foreach (var groupByExtIntTrtCT in groupedByUseByExtIntTrtAndType)
                        {
                            foreach (var groupByLength in groupByExtIntTrtCT.GroupBy(glass => glass.length))
                            {
                                // These base fields are reset for each length group and still hold
                                // that group's totals when DrawProfileTable is called.
                                _totLength = 0;
                                _profCount = 0;
                                _totWeight = 0;
                                // Only the first item of each BarId group is read, and its BarNum
                                // is the number of bars counted. For example, BarNum 4 at length
                                // 3000 adds 4 to the count and 12000 to the total length.
                                foreach (var groupByGlasses in groupByLength.GroupBy(glass => glass.BarId))
                                {
                                    this._profCount += groupByGlasses.First().BarNum;

                                    this._totLength += groupByGlasses.First().length * groupByGlasses.First().BarNum;
                                    double _densita = ProfileCache.GetDensity(groupByGlasses.First().code);
                                    // A density that is not positive adds no weight. With density
                                    // 2, length 3000 and BarNum 4, the weight is 2 * 3000 * 4 /
                                    // 1000 = 24, rounded to three decimals.
                                    if (_densita > 0)
                                    {
                                        this._totWeight += Math.Round(((_densita * groupByGlasses.First().length) * groupByGlasses.First().BarNum) / 1000, 3);
                                    }
                                }

                                FPProItemData firstProf = groupByLength.First();

                                // When the flag is 1, a group whose first item has Separa 1 adds
                                // no row and no weight, and so does not raise vettoriLinee.
                                if (separaProfili == 1)
                                {
                                    if (firstProf.Separa != 1)
                                    {
                                        totWeight += _totWeight;
                                        DrawProfileTable(firstProf, false);
                                        vettoriLinee++;
                                    }

                                }
                                else
                                {
                                    totWeight += _totWeight;
                                    DrawProfileTable(firstProf, false);
                                    vettoriLinee++;
                                }
                            }
                        }
                    }

                    // A class that drew no row loses its header.
                    if (_mainMenuExp.chkPrintProfilesByClassOpt.IsChecked == true && vettoriLinee == 0)
                    {
                        base.Rows.Delete(currRep);
                    }
                    else
                    {
                        // Classes exist only when the option is checked, so this branch is reached
                        // only by a class that drew at least one row.
                        grandTotWeight += totWeight;
                        base.Rows.Insert(++_currRows);

                        base.Cells[_currRows, 4].SpanCols = 3;
                        RenderTable tbl = new RenderTable(1, 2);
                        tbl.CellStyle.Borders.All = null;
                        tbl.Cols[0].Width = 150;
                        tbl.Cols[1].Width = 50;
                        // The label is the translated PESO text followed directly by the class
                        // name.
                        FppUtility.RepStyle.SetBoldCellStyle(tbl.Cells[0, 0], FppTranslatorMsg.GetValue("PESO", " ") + theClass, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(tbl.Cells[0, 1], MeasurementUnits.FormatMass(totWeight, true, 1, 1), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
                        base.Cells[_currRows, 4].RenderObject = tbl;
                        base.Cells[_currRows, 4].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
                        base.Cells[_currRows, 4].CellStyle.Borders.All = LineDef.Default;
                    }
                }
            }

            // This adds a spacer row 2 high, then the legend row, whose cell starts at column 4
            // and spans three columns. The legend bitmap goes through a PNG memory stream before
            // it is set on the cell.
            base.Rows.Insert(++_currRows);
            base.Rows[_currRows].Height = 2;
            base.Rows.Insert(++_currRows);
            
            base.Cells[_currRows, 4].SpanCols = 3;
            System.Drawing.Image lgLegenda = AddGraphLegend(base.Cells[_currRows, 4], _Utilizzo, _Recupera, _Perdere);
            MemoryStream ms = new MemoryStream();

            lgLegenda.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            RenderImage img = new RenderImage(System.Drawing.Image.FromStream(ms));

            base.Cells[_currRows, 4].Image = img.Image;
            base.Cells[_currRows, 4].Style.Borders.All = LineDef.Default;
            base.Rows[_currRows].Height = 10;
            base.Rows.Insert(++_currRows);
            base.Rows[_currRows].Height = 2;

            // The closing row shows grandTotWeight, so classes that were not printable or drew no
            // rows add nothing to it.
            base.Rows.Insert(++_currRows);
            base.Cells[_currRows, 4].SpanCols = 3;
            RenderTable tblTotal = new RenderTable(1, 2);
            tblTotal.CellStyle.Borders.All = null;
            tblTotal.Cols[0].Width = 150;
            tblTotal.Cols[1].Width = 50;
            FppUtility.RepStyle.SetBoldCellStyle(tblTotal.Cells[0, 0], FppTranslatorMsg.GetValue("PESO_TOTALE_2", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(tblTotal.Cells[0, 1], MeasurementUnits.FormatMass(grandTotWeight, true, 1, 1), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
            base.Cells[_currRows, 4].RenderObject = tblTotal;
            base.Cells[_currRows, 4].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
            base.Cells[_currRows, 4].CellStyle.Borders.All = LineDef.Default;

            // The table is added to the document body only after every class, the legend and the
            // grand total have been placed.
            doc.Body.Children.Add(this);

            // numPag is the value last returned by RenderByClassInfo, or 0 when no printable class
            // reached a header.
            UpdateReportTitle(numPag);
        }
    }
}
