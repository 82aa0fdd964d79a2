/*
 * Builds the optimisation results table for arc profiles. It takes the job's OPA items whose isarc
 * flag is 1 and walks them grouped by series and code, then by external and internal treatment
 * name and colour, then by length. For each length group it draws one profile row while summing
 * bar count, length and weight. After the rows it appends the usage legend image and, unless the
 * by-class account option is ticked, a total weight row, then attaches the table to the document
 * body. When that option is ticked, a summary grouped by profile class is rendered after the table
 * instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using C1.C1Preview;
using DorraLor.FpPro.Dal_m;
using System.Data;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.Wpf.CC;
using BrareRel;
using System.Windows.Media;
using System.Windows;
using System.Windows.Ink;
using DorraLor.FpReport.DataSources.Cache;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using FppTranslator;
using System.Drawing.Text;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Constructing an instance with the three-argument constructor does all the work; the
    /// parameterless constructor leaves the table empty and never touches a document.
    /// </summary>
    public class RenderOptResultsArc : RenderOptTableBase
    {
        /// <summary>
        /// Positions of the job, read only by the by-class summary at the end of the constructor.
        /// </summary>
        private List<JobItemInfo> _jobItems;
        private Dictionary<string, List<FPProItemData>> _dctLstGroupedByCode = new Dictionary<string, List<FPProItemData>>();
        private Dictionary<string, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();        
        private Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> _dctLstGroupedByClassTypeByUse = new Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>>();
        private Dictionary<int, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();

        public RenderOptResultsArc()
        {

        }
        /// <summary>
        /// Order matters here: the query handler is initialised before the printable classes and
        /// the separate-profiles setting are read, and every row is written before the table is
        /// added to doc.Body and UpdateReportTitle runs.
        /// </summary>
        public RenderOptResultsArc(C1.C1Preview.C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp)
            : base(1, 11)
        {
            _mainMenuExp = mainMenuExp;
            _jobItems = jobItems;
            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;

            // The default connection string is kept unless the configured database type is MySQL,
            // in which case the MySQL string replaces it.
            string connStr = FPPDbConnIni.FPPro.ConnectionString;

            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
            {
                connStr = FPPDbConnIni.FPProMySql.ConnectionString;
            }

            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(connStr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            _lstPrintableClass = DorraLor.FpPro.Dal_m.QueryHandler.GetAllPrintableClass();

            this.Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;
            this.Width = FppUtility.RepWidth;
            this.RowSizingMode = TableSizingModeEnum.GrowOnly;
            this.Style.Padding.Top = 1;

            // Page zero is the first report page, whose body area has its own height; any later
            // page uses the default body height.
            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                _defaultTempHeight = Template.Default(doc).BodyHeightFirstPage;
            }
            else
            {
                _defaultTempHeight = Template.Default(doc).BodyHeightDefaultPage;
            }

            // Read per job; a value of 1 means items whose Separa flag is 1 are left out of both
            // the table and the weight total below.
            int separaProfili = FpPro.Dal_m.QueryHandler.GetSeparaProfili(CurrentJob.JobName);
            


            int RowStart = 0;
            double TotalProfilesWeight = 0;
            int totalPages = 0;
            _isArc = 1;
            _printClass = false;
            

            // isarc is part of the group key, so each group holds items of one series, code and
            // isarc value; ordering by series and then code fixes the row order.
            foreach (var codeGroup in CurrentJob.OPAItems.OrderBy(FPProItemData => FPProItemData.series).ThenBy(FPProItemData => FPProItemData.code).
                    GroupBy(FPProItemData => new { FPProItemData.isarc, FPProItemData.series, FPProItemData.code }))
            {
                // Because isarc is in the key, this test is true exactly for the groups whose
                // items all have isarc 1; every other group produces no rows.
                if (codeGroup.Where(x => x.isarc == 1).Count() >= 1)
                    foreach (var extIntTreat in codeGroup.GroupBy(it => new { externalTreatment = it.externalTreatment.name, externalTreatmentColor = it.externalTreatment.color,
                                                                        internalTreatment = it.internalTreatment.name, internalTreatmentColor = it.internalTreatment.color}))
                    {   
                        foreach (var len in extIntTreat.GroupBy(FPProItemData => FPProItemData.length))
                        {
                            // The three running totals are reset for each length group, and they
                            // are the values that DrawProfileTable sees for that row.
                            _totLength = 0;
                            _profCount = 0;
                            _totWeight = 0;


                            // Items sharing a BarId stand for one bar pattern, so only the first
                            // one counts and its BarNum bars are added once. Example: BarId groups
                            // with BarNum 3 and 2 at length 6000 give _profCount 5 and _totLength
                            // 30000.
                            foreach (var b in len.GroupBy(FPProItemData => FPProItemData.BarId))
                            {
                                _profCount += b.First().BarNum;
                                _totLength += b.First().length * b.First().BarNum;

                                // A density of zero or less leaves the weight unchanged, so a
                                // profile with no known density adds nothing. Example: density
                                // 1.5, length 6000 and BarNum 4 give 1.5 * 6000 * 4 / 1000 =
                                // 36.000, rounded to three decimals before it is summed.
                                double dens = ProfileCache.GetDensity(b.First().code);
                                if (dens > 0)
                                {
                                    _totWeight += Math.Round(dens * b.First().length * b.First().BarNum / 1000, 3);
                                }
                            }

                            // The first item of the length group stands for the whole row passed
                            // to DrawProfileTable.
                            FPProItemData gr = len.First();
                            if (separaProfili == 1)
                            {
                                if (gr.Separa != 1)
                                {
                                    TotalProfilesWeight += _totWeight;
                                    DrawProfileTable(gr, false);
                                    totalPages++;
                                }
                            }
                            else
                            {
                                TotalProfilesWeight += _totWeight;
                                DrawProfileTable(gr, false);
                                totalPages++;
                            }
                        }
                }
            }
            //Inserimento grafica
            base.Rows.Insert(++_currRows);
            base.Rows[_currRows].Height = (Unit)2;
            base.Rows.Insert(++_currRows);
            base.Cells[_currRows, 4].SpanCols = 3;
            // The legend is drawn into a bitmap, saved as PNG in memory and read back through
            // RenderImage so it can be assigned as the cell image.
            System.Drawing.Image lgLegenda = RenderOptTableBase.AddGraphLegend(base.Cells[_currRows, 4], _Utilizzo, _Recupera, _Perdere, 0);

            MemoryStream ms = new MemoryStream();

            lgLegenda.Save(ms, ImageFormat.Png);

            RenderImage ri = new RenderImage(System.Drawing.Image.FromStream(ms));

            base.Cells[_currRows, 4].Image = ri.Image;

            base.Cells[_currRows, 4].Style.Borders.All = LineDef.Default;

            base.Rows[_currRows].Height = (Unit)10;


            base.Rows.Insert(++_currRows);
            base.Rows[_currRows].Height = (Unit)2;
            // With the by-class account option off, the grand total of all drawn rows is printed
            // here; with it on, this row is skipped and the class summary below is rendered
            // instead.
            if (!_mainMenuExp.chkAccountByClassOpt.IsChecked.Value)
            {
                base.Rows.Insert(++_currRows);
                base.Cells[_currRows, 4].SpanCols = 3;
                RenderTable t = new RenderTable(1, 2);
                t.CellStyle.Borders.All = null;
                t.Cols[0].Width = 150;
                t.Cols[1].Width = 50;

                FppUtility.RepStyle.SetBoldCellStyle(t.Cells[0, 0], FppTranslatorMsg.GetValue("PESO_TOTALE_2", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(t.Cells[0, 1], MeasurementUnits.FormatMass(TotalProfilesWeight, true), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);


                base.Cells[_currRows, 4].RenderObject = t;
                base.Cells[_currRows, 4].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
                base.Cells[_currRows, 4].CellStyle.Borders.All = LineDef.Default;
            }
            doc.Body.Children.Add(this);
            
            //PageFormat
            UpdateReportTitle(RowStart);

            //Resoconto
            if (_mainMenuExp.chkAccountByClassOpt.IsChecked.Value)
            {
                // Built from each position's OPAList grouped by code, without the isarc filter
                // used above, and handed to RenderResocontoTable after the main table is already
                // in the document.
                Dictionary<string, Dictionary<string, List<FPProItemData>>> dctLstGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
                foreach (JobItemInfo position in _jobItems)
                {
                    var groupedByCode =
                            from curlst in position.OPAList
                            group curlst by curlst.code into gr
                            select gr;
                    GroupByProfClass(dctLstGroupedByClassTypeByCode, groupedByCode);
                }
                RenderResocontoTable(dctLstGroupedByClassTypeByCode);
            }
        }
    }
}
