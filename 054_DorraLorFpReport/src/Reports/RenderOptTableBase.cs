namespace DorraLor.FpReport.Reports
{
    using C1.C1Preview;
    using DorraLor.Core.FPPro;
    using DorraLor.FpPro.Dal_m.BL;
    using DorraLor.FpReport.Config;
    using DorraLor.FpReport.DataSources.Cache;
    using DorraLor.FpReport.Reports.Drawings;
    using DorraLor.FpReport.Wpf.CC;
    using FppTranslator;
    using BrareRel;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// Base of the optimization results tables (straight and arc bars, flat or by class). The
    /// subclass groups the bars and sets _totLength, _profCount and _totWeight for each group;
    /// DrawProfileTable then adds one row per group and adds the group's used, reusable and
    /// scrap lengths to the totals shown by the legend.
    /// </summary>
    public class RenderOptTableBase : RenderTable
    {
        protected MainMenuExp _mainMenuExp;
        protected List<GruppiStampaInfo> _lstPrintableClass = new List<GruppiStampaInfo>();
        protected int _currRows;
        protected int _defaultTempHeight;
        protected int _bodyHDefaultPage;
        protected int _currentRegularFontSize;
        protected int _currentRegularLineWidth;
        protected bool _pgBroken;

        /// <summary>
        /// 1 for the arc bars (OPA), 0 for the straight bars (OPT).
        /// </summary>
        protected int _isArc;
        protected bool _printClass;

        protected double _totLength;
        protected int _profCount;
        protected double _totWeight;

        /// <summary>
        /// Used, reusable and scrap lengths of all the rows drawn so far.
        /// </summary>
        protected double _Utilizzo;
        protected double _Recupera;
        protected double _Perdere;

        public string TitleMessage = string.Empty;

        public RenderOptTableBase()
        {
        }

        public RenderOptTableBase(int rows, int cols) : base(rows, cols)
        {
            DrawPageOptions pageRegularOptions = ConfigRead.ReadPageDrawOpt("RENDEROPTRESULTS", "PAGEOPTIONS");
            _currentRegularFontSize = pageRegularOptions.pageFontSize;
            _currentRegularLineWidth = pageRegularOptions.pageLineDrawWidth;
        }

        /// <summary>
        /// Adds a row with the profile card of the group whose first bar is prof, using the totals
        /// of the group, and the bar graph of its usage where the configuration places it.
        /// </summary>
        protected void DrawProfileTable(FPProItemData prof, bool resoconto)
        {
            base.Rows.Insert(++_currRows);

            RenderProfile profTable = new RenderProfile(new RenderProfileStructData()
            {
                currentRegularLineWidth = _currentRegularLineWidth,
                totNumbPieces = _profCount,
                totLength = _totLength,
                totWeight = _totWeight,
                dxfFile = prof.dxfFile,
                Resoconto = resoconto,
                usage = prof.usage,
                series = prof.series,
                code = prof.code,
                stock_code = prof.stock_code,
                length = prof.length,
                externalTreatment = prof.externalTreatment,
                internalTreatment = prof.internalTreatment,
                Description = prof.Description,
                NumBarre = _profCount
            }, PrintPage.RENDEROPTRESULTS, PrintSection.RENDERPROFILE);

            ColumnDetailBarGraph barGraph = ConfigRead.ReadColDataBarGraph(PrintPage.RENDEROPTRESULTS, PrintSection.OPTBARIMAGE);
            if (barGraph.isVisible)
            {
                TableCell graphCell = profTable.Cells[barGraph.row, barGraph.col];
                graphCell.SpanCols = Math.Max(1, barGraph.spanCol);
                graphCell.SpanRows = Math.Max(1, barGraph.spanRow);
                graphCell.Image = DrawUsageBar(prof.PercUsed, prof.PercReusable, prof.PercScrap);
            }

            base.Cells[_currRows, 0].RenderObject = profTable;
            base.Cells[_currRows, 0].SpanCols = base.Cols.Count;

            _Utilizzo += _totLength * prof.PercUsed / 100;
            _Recupera += _totLength * prof.PercReusable / 100;
            _Perdere += _totLength * prof.PercScrap / 100;
        }

        /// <summary>
        /// One horizontal bar split in used (green), reusable (yellow) and scrap (red) parts.
        /// </summary>
        private static Image DrawUsageBar(double used, double reusable, double scrap)
        {
            Bitmap bmp = new Bitmap(400, 40);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                double tot = used + reusable + scrap;
                if (tot > 0)
                {
                    int x = 0;
                    int wUsed = (int)Math.Round(bmp.Width * used / tot);
                    int wReusable = (int)Math.Round(bmp.Width * reusable / tot);
                    g.FillRectangle(Brushes.LimeGreen, x, 0, wUsed, bmp.Height);
                    x += wUsed;
                    g.FillRectangle(Brushes.Gold, x, 0, wReusable, bmp.Height);
                    x += wReusable;
                    g.FillRectangle(Brushes.Red, x, 0, bmp.Width - x, bmp.Height);
                }
                g.DrawRectangle(Pens.Black, 0, 0, bmp.Width - 1, bmp.Height - 1);
            }
            return bmp;
        }

        /// <summary>
        /// The legend of the usage graph: the share of used, reusable and scrap length over all
        /// the bars, in percent. With no length at all the three shares are 0.
        /// </summary>
        public static Image AddGraphLegend(TableCell cell, double utilizzo, double recupera, double perdere, int isArc = 0)
        {
            double tot = utilizzo + recupera + perdere;
            double[] perc = new double[3];
            if (tot > 0)
            {
                perc[0] = Math.Round(utilizzo * 100 / tot, 2);
                perc[1] = Math.Round(recupera * 100 / tot, 2);
                perc[2] = Math.Round(perdere * 100 / tot, 2);
            }
            string[] labels = new string[]
            {
                FppTranslatorMsg.GetValue("UTILIZZO", ""),
                FppTranslatorMsg.GetValue("SCARTO_RECUPERABILE", ""),
                FppTranslatorMsg.GetValue("SCARTO_A_PERDERE_4", "")
            };
            Brush[] brushes = new Brush[] { Brushes.LimeGreen, Brushes.Gold, Brushes.Red };

            Bitmap bmp = new Bitmap(900, 60);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 14))
            {
                g.Clear(Color.White);
                for (int i = 0; i < 3; i++)
                {
                    int x = 10 + i * 300;
                    g.FillRectangle(brushes[i], x, 15, 30, 30);
                    g.DrawRectangle(Pens.Black, x, 15, 30, 30);
                    g.DrawString(string.Format("{0} {1}%", labels[i], perc[i]), font, Brushes.Black, x + 40, 20);
                }
            }
            return bmp;
        }

        protected void UpdateReportTitle(int numPag)
        {
            TitleMessage = FppTranslatorMsg.GetValue("DISTINTA_DI_TAGLIO_OTTIMIZZ_CICLI_TAGLIO", "");
            if (_isArc == 1)
                TitleMessage = string.Format("{0} - {1}", TitleMessage, FppTranslatorMsg.GetValue("ARCHI"));
        }

        /// <summary>
        /// Files each code group under the class of its first bar.
        /// </summary>
        protected void GroupByProfClass(Dictionary<string, Dictionary<string, List<FPProItemData>>> dctGroupedByClassByCode, IEnumerable<IGrouping<string, FPProItemData>> groupedByProfCode)
        {
            foreach (var prof in groupedByProfCode)
            {
                Dictionary<string, List<FPProItemData>> dctByCode;
                string classType = prof.First().classType;
                if (!dctGroupedByClassByCode.TryGetValue(classType, out dctByCode))
                {
                    dctByCode = new Dictionary<string, List<FPProItemData>>();
                    dctGroupedByClassByCode.Add(classType, dctByCode);
                }
                List<FPProItemData> lstProf;
                if (dctByCode.TryGetValue(prof.Key, out lstProf))
                    lstProf.AddRange(prof);
                else
                    dctByCode.Add(prof.Key, prof.ToList());
            }
        }

        /// <summary>
        /// A class is printable when it has no entry in the printable list or its entry is flagged
        /// printable.
        /// </summary>
        protected bool CheckIfClassIsPrintable(string profileClassName)
        {
            _mainMenuExp.ListPrintableClasses(profileClassName);
            GruppiStampaInfo classGroupData = _lstPrintableClass.Find(grpStmpInfo => grpStmpInfo.ClassName == profileClassName);
            if (classGroupData == null || classGroupData.IsPrintable)
                return true;
            return false;
        }

        /// <summary>
        /// The class header table. From the second class on it asks for a page break when the
        /// option prints each class on its own page. classRow is the row the header goes in.
        /// </summary>
        protected RenderTable RenderByClassInfo(ref bool pageBreak, ref int totClasses, string classTypeName, out int classRow, out int numPag)
        {
            RenderTable renderTable1 = new RenderTable(1, 6);
            pageBreak = _mainMenuExp.chkPrintInSeparetePageOpt.IsChecked == true && totClasses > 0;
            _pgBroken = pageBreak;
            totClasses = totClasses + 1;
            FppUtility.RepStyle.SetBoldCellStyle(renderTable1.Cells[0, 0], FppTranslatorMsg.GetValue("CLASSE", ":"), false, _currentRegularFontSize);
            renderTable1.Cells[0, 1].SpanCols = 2;
            FppUtility.RepStyle.SetCellStyle(renderTable1.Cells[0, 1], classTypeName, false, true, _currentRegularFontSize);
            classRow = _currRows;
            numPag = totClasses;
            return renderTable1;
        }

        /// <summary>
        /// The summary of the weights by class, added under the table. The weight of each code is
        /// counted once per bar (density × bar length × bars / 1000).
        /// </summary>
        protected void RenderResocontoTable(Dictionary<string, Dictionary<string, List<FPProItemData>>> dctGroupedByClassByCode)
        {
            Dictionary<string, double> dctClassTypeByWeight = new Dictionary<string, double>();
            foreach (KeyValuePair<string, Dictionary<string, List<FPProItemData>>> byClass in dctGroupedByClassByCode)
            {
                double weight = 0;
                foreach (KeyValuePair<string, List<FPProItemData>> byCode in byClass.Value)
                {
                    double density = ProfileCache.GetDensity(byCode.Value[0].code);
                    foreach (var bar in byCode.Value.GroupBy(it => it.BarId))
                    {
                        weight += Math.Round(density * bar.First().length * bar.First().BarNum / 1000, 3);
                    }
                }
                dctClassTypeByWeight.Add(byClass.Key, weight);
            }

            if (dctClassTypeByWeight.Count == 0)
                return;

            RenderTable rTWeightTable = new RenderTable(dctClassTypeByWeight.Count + 2, 2);
            rTWeightTable.Width = 100;
            rTWeightTable.Cols[1].Width = 15;
            rTWeightTable.Style.GridLines.All = FppUtility.RepStyle.GridLineStyle;
            int i = 0;
            foreach (KeyValuePair<string, double> dctClassWeight in dctClassTypeByWeight)
            {
                FppUtility.RepStyle.SetCellStyle(rTWeightTable.Cells[i + 2, 0], dctClassWeight.Key, false, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(rTWeightTable.Cells[i + 2, 1], MeasurementUnits.FormatMass(dctClassWeight.Value, false, -1, -1), false, false, _currentRegularFontSize);
                i++;
            }
            rTWeightTable.Cells[0, 0].SpanCols = 2;
            FppUtility.RepStyle.SetBoldCellStyle(rTWeightTable.Cells[0, 0], FppTranslatorMsg.GetValue("RESOCONTO_PESI_PER_CLASSE_2"), false, AlignVertEnum.Center, AlignHorzEnum.Center, _currentRegularFontSize, true);
            FppUtility.RepStyle.SetBoldCellStyle(rTWeightTable.Cells[1, 0], FppTranslatorMsg.GetValue("CLASSE"), false, AlignHorzEnum.Left, _currentRegularFontSize, true);
            FppUtility.RepStyle.SetBoldCellStyle(rTWeightTable.Cells[1, 1], string.Format("{0}({1})", FppTranslatorMsg.GetValue("PESO"), MeasurementUnits.CurrentMassUnit), false, AlignHorzEnum.Left, _currentRegularFontSize, true);

            base.Rows.Insert(++_currRows);
            base.Cells[_currRows, 2].SpanCols = base.Cols.Count - 5;
            base.Cells[_currRows, 2].RenderObject = rTWeightTable;
        }
    }
}
