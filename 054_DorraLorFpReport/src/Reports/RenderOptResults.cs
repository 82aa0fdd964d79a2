/*
 * Builds the optimization results table for the current job and appends it to a print document,
 * all inside one constructor. Items from CurrentJob.OPTItems with isarc equal to 0 are grouped by
 * series and code, then by treatment, length and bar. Each length group is summed into shared base
 * fields (bar count, total length, weight) and drawn as one row through DrawProfileTable. A legend
 * image follows. After it comes either a single total weight row or, when the account-by-class
 * option is checked, a per-class summary built from each job item's OPTList.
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
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Renders the optimization results table.
    /// </summary>
    public class RenderOptResults : RenderOptTableBase
    {
        private List<JobItemInfo> _jobItems;
        private Dictionary<string, List<FPProItemData>> _dctLstGroupedByCode = new Dictionary<string, List<FPProItemData>>();
        private Dictionary<string, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
        private Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> _dctLstGroupedByClassTypeByUse = new Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>>();
        private Dictionary<int, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();
        /// <summary>
        /// Initializes a new instance of the RenderOptResults class.
        /// </summary>
        public RenderOptResults()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the RenderOptResults class.
        /// </summary>
        public RenderOptResults(C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp) : base(1, 11)
        {
            _mainMenuExp = mainMenuExp;
            _jobItems = jobItems;
            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;

            // The default connection string is replaced by the MySQL one only when the configured
            // database type is DB_MYSQL. InitQueryHandler is then called with it before either
            // query below is made.
            string conStr = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)DorraLor.FpPro.Dal_m.ConfigHelper.DBType.DB_MYSQL)
            {
                conStr = FPPDbConnIni.FPProMySql.ConnectionString;
            }

            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(conStr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            _lstPrintableClass = DorraLor.FpPro.Dal_m.QueryHandler.GetAllPrintableClass();

            // This job-level flag decides below whether length groups whose first item has Separa
            // equal to 1 are left out of the table.
            int separaProfili = DorraLor.FpPro.Dal_m.QueryHandler.GetSeparaProfili(CurrentJob.JobName);

            base.Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;
            base.Width = FppUtility.RepWidth;

            _isArc = 0;
            _printClass = false;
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

            int numPag = 0;
            double totWeight = 0;
            int vettoriLinee = 0;

            List<FPProItemData> lstFilteredGlasses = new List<FPProItemData>();

            // Only items with isarc equal to 0 are kept, and every grouping below works on this
            // filtered list.
            foreach (FPProItemData prof in CurrentJob.OPTItems)
            {
                if (prof.isarc == 0)
                {
                    lstFilteredGlasses.Add(prof);
                }
            }

            // Ordering by series and then code before grouping fixes the order in which the
            // groups, and so the table rows, are drawn.
            var groupedBySeriesAndCode =
                from glass in lstFilteredGlasses
                orderby glass.series, glass.code
                group glass by new { glass.series, glass.code } into groupSeries
                select groupSeries;

            foreach (var groupBySeries in groupedBySeriesAndCode)
            {
                // Within one series and code, items split by external and internal treatment name
                // and color, so bars treated differently get separate rows.
                var groupedByUseByExtIntTrtAndType =
                    from glass in groupBySeries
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
                        // These base fields are reset for each length group and still hold that
                        // group's totals when DrawProfileTable is called.
                        _totLength = 0;
                        _profCount = 0;
                        _totWeight = 0;
                        // Items sharing a BarId are handled as one bar group: only the first item
                        // is read, and its BarNum is the number of bars counted. For example,
                        // BarNum 3 at length 6000 adds 3 to the count and 18000 to the total
                        // length.
                        foreach (var groupByGlasses in groupByLength.GroupBy(glass => glass.BarId))
                        {
                            this._profCount += groupByGlasses.First().BarNum;
                            this._totLength += groupByGlasses.First().length * groupByGlasses.First().BarNum;
                            double densita = ProfileCache.GetDensity(groupByGlasses.First().code);
                            // Codes whose density is not positive add no weight. With density 1.5,
                            // length 6000 and BarNum 2, the weight is 1.5 * 6000 * 2 / 1000 = 18,
                            // rounded to three decimals for each bar group.
                            if (densita > 0)
                            {
                                this._totWeight += Math.Round(((densita * groupByGlasses.First().length) * groupByGlasses.First().BarNum) / 1000, 3);
                            }
                        }

                        FPProItemData firstProf = groupByLength.First();

                        // When the flag is 1, a group whose first item has Separa 1 is neither
                        // drawn nor added to totWeight. With any other flag value, every length
                        // group is drawn and summed.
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

            // This adds a spacer row 2 high, then the legend row, whose cell starts at column 4
            // and spans three columns.
            base.Rows.Insert(++_currRows);
            base.Rows[_currRows].Height = 2;
            base.Rows.Insert(++_currRows);
            base.Cells[_currRows, 4].SpanCols = 3;
            System.Drawing.Image lgLegenda = AddGraphLegend(base.Cells[_currRows, 4], _Utilizzo, _Recupera, _Perdere);
            // The legend bitmap is written as PNG to a memory stream, and the image placed in the
            // cell is created from that stream.
            MemoryStream ms = new MemoryStream();

            lgLegenda.Save(ms, ImageFormat.Png);
            RenderImage img = new RenderImage(Image.FromStream(ms));

            base.Cells[_currRows, 4].Image = img.Image;
            base.Cells[_currRows, 4].Style.Borders.All = LineDef.Default;
            base.Rows[_currRows].Height = 10;
            base.Rows.Insert(++_currRows);
            base.Rows[_currRows].Height = 2;
           
            // The overall total weight row appears only when the by-class option is off. When the
            // option is on, the per-class summary below is built instead.
            if (_mainMenuExp.chkAccountByClassOpt.IsChecked == false)
            {
                base.Rows.Insert(++_currRows);

                base.Cells[_currRows, 4].SpanCols = 3;
                RenderTable tbl = new RenderTable(1, 2);
                tbl.CellStyle.Borders.All = null;
                tbl.Cols[0].Width = 150;
                tbl.Cols[1].Width = 50;
                FppUtility.RepStyle.SetBoldCellStyle(tbl.Cells[0, 0], FppTranslatorMsg.GetValue("PESO_TOTALE_2", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(tbl.Cells[0, 1], MeasurementUnits.FormatMass(totWeight, true, 1, 1), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
                base.Cells[_currRows, 4].RenderObject = tbl;
                base.Cells[_currRows, 4].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
                base.Cells[_currRows, 4].CellStyle.Borders.All = LineDef.Default;
            }

            // The table is added to the document body after all of its own rows and before the
            // by-class summary is built.
            doc.Body.Children.Add(this);

            #region IF CHECK IS ACTIVE (GROUPED BY CLASSES)

            if (_mainMenuExp.chkAccountByClassOpt.IsChecked == true)
            {
                Dictionary<string, Dictionary<string, List<FPProItemData>>> dctGroupedByClassByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                
                // Unlike the main table, the summary uses every job item's OPTList grouped by
                // code, with no isarc filter. The same dictionary is passed to GroupByProfClass
                // for every position.
                foreach (JobItemInfo position in _jobItems)
                {
                    var groupedByCode =
                            from curlst in position.OPTList
                            group curlst by curlst.code into gr
                            select gr;
                    GroupByProfClass(dctGroupedByClassByCode, groupedByCode);
                }

                RenderResocontoTable(dctGroupedByClassByCode);
            }

            #endregion

            // numPag is never changed in this constructor, so UpdateReportTitle receives 0.
            UpdateReportTitle(numPag);
        }
    }
}
