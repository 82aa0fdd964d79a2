/*
 * Builds the arc optimisation results table split by profile class. It keeps the job's OPA items
 * with isarc 1, groups them by code plus series and, when the print-by-class option is ticked,
 * sorts those groups into per-class dictionaries. For each printable class it writes a class
 * header, then one profile row per treatment and length combination, then a class weight subtotal.
 * If no row was drawn for a class, its header is removed instead. A legend image and a grand total
 * weight row follow, then the table is added to the document body and the report title is updated.
 */
using C1.C1Preview;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.DataSources.Cache;
using DorraLor.FpReport.Wpf.CC;
using FppTranslator;
using BrareRel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;

namespace DorraLor.FpReport.Reports
{
    public class RenderOptResultsByClassArc : RenderOptTableBase
    {
        private List<JobItemInfo> _jobItems;
        private Dictionary<string, List<FPProItemData>> _dctLstGroupedByCode = new Dictionary<string, List<FPProItemData>>();
        private Dictionary<string, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
        private Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>> _dctLstGroupedByClassTypeByUse = new Dictionary<string, Dictionary<int, Dictionary<string, List<FPProItemData>>>>();
        private Dictionary<int, Dictionary<string, List<FPProItemData>>> _dctLstGroupedByUse = new Dictionary<int, Dictionary<string, List<FPProItemData>>>();


        public RenderOptResultsByClassArc()
        {

        }

        /// <summary>
        /// As in the arc results report, the query handler must be initialised before the printable
        /// class list and the separate-profiles setting are read from the database.
        /// </summary>
        public RenderOptResultsByClassArc(C1.C1Preview.C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp)
            : base(1, 11)
        {
            _mainMenuExp = mainMenuExp;
            _jobItems = jobItems;
            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;

            string connStr = FPPDbConnIni.FPPro.ConnectionString;

            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
            {
                connStr = FPPDbConnIni.FPProMySql.ConnectionString;
            }

            DorraLor.FpPro.Dal_m.QueryHandler.InitQueryHandler(connStr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            _lstPrintableClass = DorraLor.FpPro.Dal_m.QueryHandler.GetAllPrintableClass();

            // RowStart and pageBreak are passed by reference to RenderByClassInfo, which can
            // update them from one class header to the next.
            int RowStart = 0;
            Boolean pageBreak = false;

            this.Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;
            this.Width = FppUtility.RepWidth;
            _isArc = 1;
            _printClass = true;
            this.RowSizingMode = TableSizingModeEnum.GrowOnly;
            this.Style.Padding.Top = 1;

            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                _defaultTempHeight = Template.Default(doc).BodyHeightFirstPage;
            }
            else
            {
                _defaultTempHeight = Template.Default(doc).BodyHeightDefaultPage;
            }

            int separaProfili = FpPro.Dal_m.QueryHandler.GetSeparaProfili(CurrentJob.JobName);

            Dictionary<string, Dictionary<string, List<FPProItemData>>> dctLstGroupedByClassTypeByCode = new Dictionary<string, Dictionary<string, List<FPProItemData>>>();
            Dictionary<string, List<FPProItemData>> dctLstGroupedByCode;

            List<FPProItemData> lstAllTypeItems = new List<FPProItemData>();

            // Only arc items, those with isarc 1, go into the by-class grouping; all other items
            // of the job are ignored by this report.
            foreach (FPProItemData newItem in CurrentJob.OPAItems)
            {
                if (newItem.isarc == 1)
                {
                    lstAllTypeItems.Add(newItem);
                }
            }

            // Raggruppamento per codice serie
            var lstGroupedByCode = lstAllTypeItems.OrderBy(FPProItemData => FPProItemData.series).ThenBy(FPProItemData => FPProItemData.code).
                GroupBy(FPProItemData => FPProItemData.code + FPProItemData.series);

            double TotalProfilesWeight = 0;

            // If the print-by-class option is off, the class dictionary stays empty, so the loop
            // below draws nothing and the report holds only the legend and a total weight of zero.
            if (_mainMenuExp.chkPrintProfilesByClassOpt.IsChecked.Value)
            {
                GroupByProfClass(dctLstGroupedByClassTypeByCode, lstGroupedByCode);
            }

            // These counters live outside the loop: subTot is reset for every class and billetC
            // for every printable class, while totalPag keeps the value from the last class
            // header.
            int totalPag = 0;
            double subTot = 0;
            int billetC = 0;
            foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> kvpClassType in dctLstGroupedByClassTypeByCode)
            {
                subTot = 0;
                // Classes rejected by CheckIfClassIsPrintable add no rows and no weight.
                if (CheckIfClassIsPrintable(kvpClassType.Key))
                {
                    int classRowIndex = 0;
                    int classInfoRows;
                    billetC = 0;

                    if (_mainMenuExp.chkPrintProfilesByClassOpt.IsChecked.Value)
                    {
                        // The class header is a nested table placed in the current row across all
                        // columns; when RenderByClassInfo reports a page break, the header starts
                        // on a new page. classRowIndex remembers that row so it can be deleted if
                        // the class turns out empty.
                        RenderTable tabl = this.RenderByClassInfo(ref pageBreak, ref RowStart, kvpClassType.Key, out classInfoRows, out totalPag);
                        if (pageBreak)
                        {
                            tabl.BreakBefore = BreakEnum.Page;
                        }
                        classRowIndex = _currRows;
                        base.Cells[_currRows, 0].RenderObject = tabl;
                        base.Cells[_currRows, 0].SpanCols = base.Cols.Count;
                    }


                    foreach (KeyValuePair<string, List<FPProItemData>> kvpProfile in kvpClassType.Value)
                    {
                        dctLstGroupedByCode = new Dictionary<string, List<FPProItemData>>();

                        // Within a profile code, rows are split by external and internal treatment
                        // name and colour, then by length, so each distinct finish and length
                        // combination gets its own row.
                        foreach (var it in kvpProfile.Value.GroupBy(it => new
                        {
                            externalTreatment = it.externalTreatment.name,
                            externalTreatmentColor = it.externalTreatment.color,
                            internalTreatment = it.internalTreatment.name,
                            internalTreatmentColor = it.internalTreatment.color
                        }))
                        {
                            foreach (var len in it.GroupBy(FPProItemData => FPProItemData.length))
                            {
                                _totLength = 0;
                                _profCount = 0;
                                _totWeight = 0;

                                // Only the first item of each BarId counts, adding its BarNum bars
                                // once. Example: density 2.0, length 6500 and BarNum 3 add 2.0 *
                                // 6500 * 3 / 1000 = 39.000 to the weight.
                                foreach (var b in len.GroupBy(FPProItemData => FPProItemData.BarId))
                                {
                                    _profCount += b.First().BarNum;
                                    _totLength += b.First().length * b.First().BarNum;

                                    double dens = ProfileCache.GetDensity(b.First().code);
                                    if (dens > 0)
                                    {
                                        _totWeight += Math.Round(dens * b.First().length * b.First().BarNum / 1000, 3);
                                    }
                                }

                                FPProItemData gr = len.First();
                                // With separaProfili set to 1, items flagged Separa 1 are skipped:
                                // they get no row, add nothing to subTot and do not increment
                                // billetC.
                                if (separaProfili == 1)
                                {
                                    if (!(gr.Separa == 1))
                                    {
                                        subTot = subTot + _totWeight;
                                        DrawProfileTable(gr, false);
                                        billetC++;
                                    }
                                }
                                else
                                {
                                    subTot = subTot + _totWeight;
                                    DrawProfileTable(gr, false);
                                    billetC++;
                                }
                            }
                        }
                    }

                    // A billetC of zero means every row of the class was skipped, so its header
                    // row is removed and neither a subtotal row nor its weight is added.
                    if ((_mainMenuExp.chkPrintProfilesByClassOpt.IsChecked.Value) && (billetC == 0))
                    {
                        this.Rows.Delete(classRowIndex); // Cancello la Table che riportava il nome del tipo profilo, se non ci sono stati profili di quel tipo
                    }
                    else
                    {
                        // Only classes that kept at least one row contribute to the grand total;
                        // for example, classes with subtotals 12.5 and 7.5 give 20.
                        TotalProfilesWeight = TotalProfilesWeight + subTot;

                        //Inserimento Peso
                        base.Rows.Insert(++_currRows);
                        base.Cells[_currRows, 4].SpanCols = 3;
                        RenderTable t = new RenderTable(1, 2);
                        t.CellStyle.Borders.All = null;
                        t.Cols[0].Width = 150;
                        t.Cols[1].Width = 50;

                        // The per-class subtotal goes in column 4, spanning three columns, like
                        // the legend and the grand total.
                        FppUtility.RepStyle.SetBoldCellStyle(t.Cells[0, 0], FppTranslatorMsg.GetValue("PESO", " "), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(t.Cells[0, 1], MeasurementUnits.FormatMass(subTot, true), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);

                        base.Cells[_currRows, 4].RenderObject = t;
                        base.Cells[_currRows, 4].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
                        base.Cells[_currRows, 4].CellStyle.Borders.All = LineDef.Default;
                    }

                }
            }

            // A 2-unit spacer separates the last class from the legend; rows are added by
            // pre-incrementing _currRows.
            base.Rows.Insert(++_currRows);
            base.Rows[_currRows].Height = (Unit)2;

            //Inserimento grafica
            base.Rows.Insert(++_currRows);
            base.Cells[_currRows, 4].SpanCols = 3;
            // The legend bitmap is saved as PNG to memory and loaded back so the cell can show it
            // as an image.
            System.Drawing.Image lgLegenda = RenderOptTableBase.AddGraphLegend(base.Cells[_currRows, 4], _Utilizzo, _Recupera, _Perdere, 0);
            MemoryStream ms = new MemoryStream();
            lgLegenda.Save(ms, ImageFormat.Png);
            RenderImage ri = new RenderImage(System.Drawing.Image.FromStream(ms));
            base.Cells[_currRows, 4].Image = ri.Image;
            base.Cells[_currRows, 4].Style.Borders.All = LineDef.Default;

            base.Rows[_currRows].Height = (Unit)10;

            base.Rows.Insert(++_currRows);
            base.Rows[_currRows].Height = (Unit)2;

            //Inserimento Peso Totale
            base.Rows.Insert(++_currRows);
            // Unlike the arc results report, where it depends on the by-class account option, the
            // grand total row is always written here.
            base.Cells[_currRows, 4].SpanCols = 3;
            RenderTable tblTotal = new RenderTable(1, 2);
            tblTotal.CellStyle.Borders.All = null;
            tblTotal.Cols[0].Width = 150;
            tblTotal.Cols[1].Width = 50;

            FppUtility.RepStyle.SetBoldCellStyle(tblTotal.Cells[0, 0], FppTranslatorMsg.GetValue("PESO_TOTALE_2", ""), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(tblTotal.Cells[0, 1], MeasurementUnits.FormatMass(TotalProfilesWeight, true), false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize);

            base.Cells[_currRows, 4].RenderObject = tblTotal;
            base.Cells[_currRows, 4].CellStyle.TextAlignHorz = AlignHorzEnum.Center;
            base.Cells[_currRows, 4].CellStyle.Borders.All = LineDef.Default;

            // UpdateReportTitle then runs with totalPag from the last RenderByClassInfo call,
            // which stays 0 when no class header was rendered.
            doc.Body.Children.Add(this);
            //PageFormat
            UpdateReportTitle(totalPag);
        }
    }
}
