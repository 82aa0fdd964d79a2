/*
 * Builds a C1 print table that lists a job's glass, panel or slat pieces, then adds that table to
 * the document body. The constructor reads the print options for the chosen type and loads the
 * printable-class list once through QueryHandler. It then renders either one list covering all
 * printable classes or a list filtered to a single class. Each render pass first merges matching
 * records. It then groups them by code and treatment, or by item and NumCode for slats, and
 * inserts spacer, header, totals and piece rows at a running row index passed by ref. The piece
 * total gathered on the way becomes the title exposed by TitleMessage.
 */
using C1.C1Preview;
using DorraLor.Core.FPPro;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpPro.Dal_m.BL;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.DataSources.Cache;
using DorraLor.FpReport.Reports.Drawings;
using DorraLor.FpReport.Wpf.CC;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FppTranslator;
using BrareRel;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Report di visualizzazione liste vetri e pannelli
    /// </summary>
    public class RenderGlassPanList : RenderGPBase
    {
        #region Constants

        /// <summary>
        /// Column count handed to the base table and the span used by most inserted rows, so each
        /// drawn block covers the table's width. Profile header rows span this.Cols.Count instead.
        /// </summary>
        private const int TOT_COLS = 7;

        #endregion Constants

        #region Member

        /// <summary>
        /// Loaded once in the constructor and searched by CheckIfClassIsPrintable for every record.
        /// A class name with no entry here is treated as printable.
        /// </summary>
        private List<GruppiStampaInfo> _lstPrintableClass;

        /// <summary>
        /// Read from the menu checkboxes only for glass and panel lists. For slats both keep their
        /// default false, so a slat list always goes through RenderLst.
        /// </summary>
        private bool _sp_PrintByClass, _sp_PrintDivByClass;
        /// <summary>
        /// Variabile di stampa del deltaheader
        /// </summary>
        public double _deltaHeader = 0;

        #endregion Member

        #region Properties

        /// <summary>
        /// Titolo del report
        /// </summary>
        public string TitleMessage
        {
            // Empty until UpdateReportTitle runs at the end of a render pass. It therefore holds a
            // title only after the full constructor has finished, and stays empty after the
            // parameterless one.
            get { return this._titleMessage; }
        }

        /// <summary>
        /// Removes backslash, slash, colon, asterisk, question mark, both angle brackets and the
        /// pipe from the text and keeps every other character, so "A/B:C*1" becomes "ABC1".
        /// Regex.Replace throws on a null input.
        /// </summary>
        public string PurgeExtraCharInFitting(string codeToClean)
        {
            return Regex.Replace(codeToClean, @"[\\/:*?><|\\\\]", "");
        }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Passed to every DrawSquareTableData call. It starts true and is switched to false before
        /// a data row is drawn whenever _deltaHeader is 0; nothing in this class sets it back to
        /// true.
        /// </summary>
        private bool _header = true;
        /// <summary>
        /// Overwritten by the full constructor, so this glass default remains only after the
        /// parameterless constructor.
        /// </summary>
        private FPReaderType _printType = FPReaderType.FpGlsWin; //default value
        private string _titleMessage = string.Empty;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Costruttore vuoto
        /// </summary>
        public RenderGlassPanList()
        {
        }

        /// <summary>
        /// Costruttore per inizializzare il report delle liste
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="jobItems"></param>
        /// <param name="mainMenuExp"></param>
        /// <param name="ClassType"></param>
        /// <param name="printType"></param>
        /// <param name="deltaHeader"></param>
        public RenderGlassPanList(C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp, string ClassType, FPReaderType printType,double deltaHeader=0)
            : base(1, TOT_COLS, jobItems, mainMenuExp)
        {
            // The order of steps matters. Fields and body heights are set first, QueryHandler is
            // initialised before GetAllPrintableClass is called, and the page key chosen in the
            // switch is needed to read the draw options. The table is added to doc.Body only after
            // all rows have been rendered.
            _mainMenuExp = mainMenuExp;
            _jobItems = jobItems;
            _printType = printType;

            _deltaHeader = deltaHeader;

            // Template.Default(doc) supplies the body heights of the first page and of the
            // following pages. The render passes choose between them by the current report page
            // number.
            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;
            _bodyHFirstPage = Template.Default(doc).BodyHeightFirstPage;

            // The FPPro connection string is the default. It is replaced by the MySQL one only
            // when the configured database type equals DB_MYSQL.
            string strconn = FPPDbConnIni.FPPro.ConnectionString;
            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
            {
                strconn = FPPDbConnIni.FPProMySql.ConnectionString;
            }
            // Initialised with the chosen connection, the MDB path, the database type and the SQL
            // path, before the class list is queried on the next line.
            QueryHandler.InitQueryHandler(strconn, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);

            // Read once and reused for every record, so class print settings changed after
            // construction do not affect this report.
            _lstPrintableClass = QueryHandler.GetAllPrintableClass();

            // Selects the configuration key used below for the page options and, for glass and
            // panel, reads the three menu options. An unhandled type keeps _sp_printPage as the
            // base class set it and leaves both class flags false.
            switch (_printType)
            {
                case FPReaderType.FpGlsWin:
                    _sp_printPage = "RENDERGLASSLIST";
                    _sp_PrintNotLabel = _mainMenuExp.chkIgnoreItem_gls.IsChecked.Value;
                    _sp_PrintByClass = _mainMenuExp.chkPrintGlsByClass.IsChecked.Value;
                    _sp_PrintDivByClass = _mainMenuExp.chkPrintGlsDivByClass.IsChecked.Value;
                    break;

                case FPReaderType.FpPannWin:
                    _sp_printPage = "RENDERPANNLIST";
                    _sp_PrintNotLabel = _mainMenuExp.chkIgnoreItem_pan.IsChecked.Value;
                    _sp_PrintByClass = _mainMenuExp.chkPrintPanByClass.IsChecked.Value;
                    _sp_PrintDivByClass = _mainMenuExp.chkPrintPanDivByClass.IsChecked.Value;
                    break;

                // Only the page key is set for slats, so both class flags stay false and the
                // per-class rendering is never used.
                case FPReaderType.FpDogheWin:
                    _sp_printPage = "RENDERREPORTDOGHE";
                    break;

                default:
                    break;
            }

            // Needs the page key chosen above. The font size and line width read here are passed
            // to every row drawer used afterwards.
            DrawPageOptions drawStruct = ConfigRead.ReadPageDrawOpt(_sp_printPage, "PAGEOPTIONS");
            this._currentRegularFontSize = drawStruct.pageFontSize;
            this._currentRegularLineWidth = drawStruct.pageLineDrawWidth;

            this.Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;
            this.Width = FppUtility.RepWidth;
            this.RowSizingMode = TableSizingModeEnum.AllRows;

            this.Style.Padding.Top = 1;
            // A per-class page renders only rows whose class equals ClassType. Otherwise all
            // printable classes go into one list.
            if (_sp_PrintDivByClass == false)
                RenderLst(doc, ClassType);
            else
                RenderLstByPage(doc, ClassType);

            // Added last, so the document receives the table with all of its rows already
            // inserted.
            doc.Body.Children.Add(this);
        }

        /// <summary>
        /// Report per un job senza divisione per classe vetro in pagine diverse
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ClassType"></param>
        private void RenderLst(C1PrintDocument doc, string ClassType)
        {
            // Starting at Rows.Count - 2 makes the first Insert(++currRows) land at index
            // Rows.Count - 1, just before the table's last existing row. With one existing row,
            // currRows starts at -1 and the first new row goes in at 0.
            int bodyHeightDefaultPage = Template.Default(doc).BodyHeightDefaultPage;
            int totPieces = 0;

            int currRows = this.Rows.Count - 2;

            RenderGPListTable(bodyHeightDefaultPage, ref currRows, ref totPieces);
            // Called only after rendering, because the title needs the piece total accumulated in
            // totPieces.
            UpdateReportTitle(totPieces);
        }

        /// <summary>
        /// Report per i job di vetro e pannello divisi in pagine dei vetri
        /// </summary>
        /// <param name="doc">Documento</param>
        /// <param name="ClassType"></param>
        private void RenderLstByPage(C1PrintDocument doc, string ClassType)
        {
            // Uses the same row start as RenderLst. The per-class pass then inserts its class
            // title as its first row.
            int bodyHeightDefaultPage = Template.Default(doc).BodyHeightDefaultPage;
            int totPieces = 0;
            int currRows = this.Rows.Count - 2;

            RenderGPListTableDivbyPage(bodyHeightDefaultPage, ref currRows, ClassType, ref totPieces);
            UpdateReportTitle(totPieces);
        }

        /// <summary>
        /// aggiorna il titolo del report
        /// </summary>
        /// <param name="totPieces"></param>
        private void UpdateReportTitle(int totPieces)
        {
            // Picks the translated list name for the print type. Glass and panel titles get the
            // piece total appended; slat titles do not. For 12 glass pieces the result is the
            // glass title, " - ", the translated piece label, then "12" followed by three spaces,
            // two of them added by the final Format.
            string titleMessage = string.Empty;
            switch (_printType)
            {
                case FPReaderType.FpGlsWin:
                    titleMessage = FppTranslatorMsg.GetValue("DISTINTA_VETRI_2", ""); //Distinta Vetri
                    break;
                case FPReaderType.FpPannWin:
                    titleMessage = FppTranslatorMsg.GetValue("DISTINTA_PANNELLI_2", ""); //Distinta Pannelli
                    break;

                case FPReaderType.FpDogheWin:
                    titleMessage = FppTranslatorMsg.GetValue("DISTINTA_DOGHE", ""); //Distinta Doghe
                    break;

                default:
                    break;
            }
            // An unhandled print type still gets the piece suffix, placed after an empty title.
            if (_printType != FPReaderType.FpDogheWin)
            {
                titleMessage = titleMessage + " - " + FppTranslatorMsg.GetValue("NUMERO_PEZZI", "") + " " + totPieces.ToString() + " "; //Testo Numero Pezzi totali
            }
            this._titleMessage = string.Format("{0}  ", titleMessage);
        }

        /// <summary>
        /// Messaggio report tabulare per liste di vetro o pan
        /// </summary>
        private void RenderGPListTable(int defaultTempHeight, ref int currRows, ref int totPieces)
        {
            // Works in two stages. A merge loop first collapses matching records into itemOus.
            // Then itemOus is grouped and each group is written as a totals header, in-square rows
            // and an out-of-square table. A print type with no branch below leaves workData empty,
            // so nothing is rendered and totPieces is unchanged.
            List<FPProItemData> workData = new List<FPProItemData>();
            if (_printType == FPReaderType.FpGlsWin)
            {
                // The sort by item, then ous, then code fixes the order in which the merge loop
                // visits records. The first record of a kind becomes the entry that later matching
                // records are folded into.
                workData =
                    CurrentJob.GLSItems.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.code).ToList();
            } //Distinta Vetri
            else if (_printType == FPReaderType.FpPannWin)
            {
                workData =
                CurrentJob.PANItems.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.code).ToList();
            } //Distinta Pannelli
            else if (_printType == FPReaderType.FpDogheWin)
            {
                workData =
                CurrentJob.DOGItems.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.code).ToList();
            } //Distinta Doghe

            bool flgAlt;

            List<FPProItemData> itemOus = new List<FPProItemData>();
            // Each printable record either becomes a new itemOus entry or is folded into the first
            // earlier entry it matches. For glass and panel, each entry therefore ends with the
            // summed area, perimeter and quantity of its records.
            foreach (FPProItemData itemWork in workData)
            {
                var classType = itemWork.classType;

                //STAMPA SOLO le classi di vetro che devono essere stampate
                bool isPrintableClass = CheckIfClassIsPrintable(classType);

                // Records whose class is marked not printable are dropped before merging, so they
                // add nothing to any total, piece count or row.
                if (!isPrintableClass)
                    continue;

                // Starts as an empty record. It is replaced by an earlier itemOus entry only when
                // every compared value matches. An entry with empty series and empty code after
                // the search is read as "no match" further down.
                FPProItemData ugual = new FPProItemData();
                // With class printing, a match also needs the same class. The label is compared
                // unless labels are ignored.
                if (_sp_PrintByClass)
                {
                    foreach (FPProItemData list in itemOus)
                    {
                        if (list.series == itemWork.series
                           && list.code == itemWork.code
                           && list.classType == itemWork.classType)
                        {
                            if (
                               ((!_sp_PrintNotLabel) ? list.ItemLabel == itemWork.ItemLabel : true)
                                && list.treatment.name == itemWork.treatment.name
                                && list.treatment.color == itemWork.treatment.color
                                && list.ous == itemWork.ous
                                )
                            {
                                bool valuesMatch = true;
                                int count = 0;
                                // Values at indexes 0 and 1 are skipped. From index 2 up to the
                                // entry's ValuesNumber, each value is compared with MathUtility.EQ
                                // using a tolerance of 0.01, reading itemWork.Values at the same
                                // positions.
                                for (int i = 0; valuesMatch && i < list.ValuesNumber; i++)
                                {
                                    if (i < 2)
                                        count++;
                                    else if (MathUtility.EQ(list.Values[i], itemWork.Values[i], 0.01))
                                    {
                                        count++;
                                        // Set at every matching index. A later mismatch resets it
                                        // to an empty record, so a partial match never counts as a
                                        // match.
                                        ugual = list;
                                    }
                                    else
                                    {
                                        valuesMatch = false;
                                        ugual = new FPProItemData();
                                        break;
                                    }
                                }
                                // The first entry that matches fully ends the search, so later
                                // candidates in itemOus are not looked at.
                                if (valuesMatch == true)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without class printing, the class is not part of the match in either branch.
                    // Only the label rule differs: it is skipped when labels are ignored and
                    // compared exactly otherwise.
                    if (_sp_PrintNotLabel)
                    {
                        foreach (FPProItemData list in itemOus)
                        {
                            if (list.series == itemWork.series
                                && list.code == itemWork.code
                                && list.treatment.color == itemWork.treatment.color
                                && list.treatment.name == itemWork.treatment.name
                                && list.ous == itemWork.ous)
                            {
                                bool valuesMatch = true;
                                int count = 0;
                                for (int i = 0; valuesMatch && i < list.ValuesNumber; i++)
                                {
                                    if (i < 2)
                                        count++;
                                    else if (MathUtility.EQ(list.Values[i], itemWork.Values[i], 0.01))
                                    {
                                        count++;
                                        ugual = list;
                                    }
                                    else
                                    {
                                        valuesMatch = false;
                                        ugual = new FPProItemData();
                                        break;
                                    }
                                }
                                if (valuesMatch == true)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same test as the branch above, with an exact label match added.
                        foreach (FPProItemData list in itemOus)
                        {
                            if (list.series == itemWork.series
                                && list.code == itemWork.code
                                && list.code == itemWork.code
                                && list.treatment.color == itemWork.treatment.color
                                && list.ItemLabel == itemWork.ItemLabel
                                && list.treatment.name == itemWork.treatment.name
                                && list.ous == itemWork.ous)
                            {
                                bool valuesMatch = true;
                                int count = 0;
                                for (int i = 0; valuesMatch && i < list.ValuesNumber; i++)
                                {
                                    if (i < 2)
                                        count++;
                                    else if (MathUtility.EQ(list.Values[i], itemWork.Values[i], 0.01))
                                    {
                                        count++;
                                        ugual = list;
                                    }
                                    else
                                    {
                                        valuesMatch = false;
                                        ugual = new FPProItemData();
                                        break;
                                    }
                                }
                                if (valuesMatch == true)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // No match was found. The record is appended as a new entry; for glass and panel,
                // its area, perimeter and quantity are set from the record itself, so the entry
                // starts with that piece's own values.
                if (ugual.series == "" && ugual.code == "")
                {
                    if (_printType == FPReaderType.FpDogheWin)
                    {
                        itemOus.Add(itemWork);
                    }
                    else
                    {
                        itemOus.Add(itemWork);
                        FPProItemData data1 = itemOus.Last();
                        itemOus.Remove(data1);
                        data1.area = itemWork.area;
                        data1.perimeter = itemWork.perimeter;
                        data1.quantity = itemWork.quantity;
                        itemOus.Add(data1);
                    }
                }
                else
                {
                    // Slat records are never merged: a slat that matches an earlier one is left out of itemOus.
                    if (_printType != FPReaderType.FpDogheWin)
                    {
                        // The matched entry is replaced by a copy-constructed record carrying the
                        // summed area, perimeter and quantity, re-added at the end of itemOus. For
                        // example, quantity 1 with area 0.5 plus quantity 2 with area 1.0 becomes
                        // one entry with quantity 3 and area 1.5.
                        FPProItemData data2 = new FPProItemData(ugual);
                        itemOus.Remove(ugual);
                        data2.area = data2.area + itemWork.area;
                        data2.perimeter = data2.perimeter + itemWork.perimeter;
                        data2.quantity = data2.quantity + itemWork.quantity;
                        itemOus.Add(data2);
                    }
                }
            }

            //Raggruppamento per Quote Differenti all'interno di un item per le Doghe
            var igroupedDogLne = from FPProDogheItemData in itemOus
                                 group FPProDogheItemData by new { FPProDogheItemData.item, FPProDogheItemData.NumCode };

            // Glass and panel groups are keyed only by code and treatment name and color. Entries
            // that differ in series, class, ous or label but share these keys are printed in one
            // group. Groups come out in the order their key first appears in itemOus, and records
            // inside a group keep their itemOus order.
            var igrouped = from FPProGlsItemData in itemOus
                           group FPProGlsItemData by new { FPProGlsItemData.code,
                                   FPProGlsItemData.treatment.name, FPProGlsItemData.treatment.color, };

            flgAlt = false;

            // The incoming defaultTempHeight is replaced: the first-page body height applies when
            // RendererCutList.CurrentRepPageNumber is 0, the default page height otherwise.
            defaultTempHeight = 0;

            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                defaultTempHeight = this._bodyHFirstPage;
            }
            else
            {
                defaultTempHeight = this._bodyHDefaultPage;
            }

            // Collects, for each group, the records drawn in the second table after the in-square
            // rows. It is cleared at the start of every group.
            List<FPProItemData> outOfSquare = new List<FPProItemData>();

            if (_printType == FPReaderType.FpDogheWin)
            {
                // Slats are counted from files on disk. Each item's piece total is its number of
                // PRN files times the item's job quantity. Comparing the file count with the
                // number of distinct NumCodes decides whether extra slats are filled in from the
                // item's DOGHELIST text file.
                int totPDoghe = 0;
                List<int> itemToPrint = new List<int>();
                foreach (var itemGrouped in igroupedDogLne)
                {
                    foreach (FPProItemData GPItemPrint in itemGrouped)
                    {
                        // List<int>.Find returns 0 when nothing matches, and this test reads that
                        // as "not yet listed". For example, items 3, 3, 5 give [3, 5].
                        if (itemToPrint.Find(item => item == GPItemPrint.item) == 0)
                        {
                            itemToPrint.Add(GPItemPrint.item);
                        }
                    }
                }
                // Both arrays are indexed through fileCnt in itemToPrint order, so position n
                // always refers to the n-th collected item number.
                int[] totFile = new int[itemToPrint.Count()];
                int[] totPieceOnItem = new int[itemToPrint.Count()];
                int fileCnt = 0;
                //Conto nella cartella Doghe presenti tutti i file 
                var nameOfDXFSubPath = CurrentJob.FullDxfPath;
                foreach (var itemToP in itemToPrint)
                {
                    // The item number is padded to three digits, so item 7 matches files named
                    // like _007_DOGHE_*.PRN. Directory.GetFiles throws if FullDxfPath does not
                    // exist.
                    var str = string.Format("{0:000}", itemToP);
                    string pattern = "_" + str + "_DOGHE_*.PRN";
                    string[] files = Directory.GetFiles(nameOfDXFSubPath, pattern);
                    totFile[fileCnt] = files.Count();
                    int quantData = 0;

                    // Takes the first job entry with the same item number. With 4 files and
                    // quantity 2 the item adds 8 to totPDoghe; with no job entry it adds 0.
                    foreach (JobItemInfo job in _jobItems)
                    {
                        if (job.item == itemToP)
                        {
                            quantData = files.Count() * job.quantity;
                            break;
                        }
                    }

                    totPDoghe = totPDoghe + quantData;
                    //Conto il numero di pezzi per item di Doghe
                    string code = "";
                    // Counts NumCode changes while walking this item's groups. Each group holds a
                    // single (item, NumCode) pair, so the result is the item's number of distinct
                    // NumCodes; for example, NumCodes A, A, B give 2.
                    foreach (var itemGrouped in igroupedDogLne)
                    {
                        foreach (FPProItemData item in itemGrouped)
                        {
                            if (itemToP == item.item)
                            {
                                if (code == "")
                                {
                                    code = item.NumCode;
                                    totPieceOnItem[fileCnt] = totPieceOnItem[fileCnt] + 1;
                                }
                                else if (code != item.NumCode)
                                {
                                    code = item.NumCode;
                                    totPieceOnItem[fileCnt] = totPieceOnItem[fileCnt] + 1;
                                }
                            }
                        }
                    }
                    fileCnt++;
                }

                //Calcolo l'area e il peso delle doghe prima del raggruppamento
                double totArea = 0;
                double weightData = 0;
                // Only the first record of each (item, NumCode) group counts, multiplied by the
                // item's job quantity, or by 1 when the item has no job entry. For example, area
                // 0.3 with quantity 4 adds 1.2. The header later shows the weight divided by 1000.
                foreach (var itemGrouped in igroupedDogLne)
                {
                    bool firstPass = true;
                    foreach (FPProItemData item in itemGrouped)
                    {
                        if (firstPass == true)
                        {
                            firstPass = false;
                            int totQuant = 1;
                            foreach (JobItemInfo job in _jobItems)
                            {
                                if (job.item == item.item)
                                {
                                    totQuant = job.quantity;
                                    break;
                                }
                            }
                            totArea = totArea + (item.area * totQuant);
                            weightData = weightData + (item.WeightDoghe * totQuant);
                        }
                    }
                }

                //Stampo Righe di profilo tutte le Doghe 
                bool flagFirstProfDogheInt = false;
                // A single profile header is written for the whole slat list. Each group then gets
                // a column header, one row per record, and its out-of-square table.
                foreach (var itemGrouped in igroupedDogLne)
                {
                    outOfSquare.Clear();
                    flgAlt = true;
                    bool flagPrinted = true;
                    foreach (FPProItemData item in itemGrouped)
                    {
                        // Set once across all groups, so the header's series, code, treatment,
                        // description and drawing come from the very first slat record only.
                        if (flagFirstProfDogheInt == false)
                        {
                            flagFirstProfDogheInt = true;
                            this.Rows.Insert(++currRows); Rows[currRows].Height = 5;
                            flgAlt = true;
                            RenderProfile header = new RenderProfile(new RenderProfileStructData
                             {
                                 totNumbPieces = totPDoghe,
                                 totArea = totArea,
                                 totWeight = weightData / 1000,
                                 dxfFile = item.dxfFile,
                                 series = item.series,
                                 code = item.code,
                                 externalTreatment = item.treatment,
                                 Description = item.Description,
                             }, _sp_printPage, "RENDERPROFILE", null);
                            this.Rows.Insert(++currRows);
                            this.Cells[currRows, 0].RenderObject = header;
                            this.Cells[currRows, 0].SpanCols = this.Cols.Count;
                        }

                        // flagPrinted is reset for each group, so every group gets two spacer
                        // rows, with the column header drawn in the second one.
                        if (flagPrinted == true)
                        {
                            flagPrinted = false;
                            this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;
                            this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;
                            this.Cells[currRows, 0].RenderObject = this.DrawSquareTableHeader(_currentRegularFontSize, _sp_printPage);
                        }

                        int i = 1;
                        this.Rows.Insert(++currRows);
                        this.Cells[currRows, 0].SpanCols = TOT_COLS;
                        if (_deltaHeader == 0)
                        {
                            _header = false;
                        }
                        // Slat rows are drawn with a density of 0; the alternating flag toggles
                        // after each row.
                        this.Cells[currRows, 0].RenderObject = this.DrawSquareTableData(item, flgAlt, 0, _currentRegularFontSize, _sp_printPage, _header);
                        flgAlt = !flgAlt;
                        this.Cells[currRows, i].Style.ImageAlign.KeepAspectRatio = true;

                        // Keeps one entry per NumCode. When first added, its quantity becomes 1
                        // times the item's job quantity, so a job quantity of 3 gives 3, and no
                        // job entry gives 1.
                        bool checkNewArray = false;
                        for (int k = 0; k < outOfSquare.Count; k++)
                        {
                            if (outOfSquare[k].NumCode == item.NumCode)
                            {
                                checkNewArray = true;
                            }
                        }
                        if (checkNewArray == false)
                        {
                            outOfSquare.Add(item);
                            FPProItemData TempqQuant = new FPProItemData();
                            TempqQuant = outOfSquare[outOfSquare.Count - 1];
                            TempqQuant.quantity = 1;
                            foreach (JobItemInfo job in _jobItems)
                            {
                                if (job.item == TempqQuant.item)
                                {
                                    TempqQuant.quantity = TempqQuant.quantity * job.quantity;
                                    break;
                                }
                            }
                            // The entry is removed and added again, so it remains the last element
                            // of the list.
                            outOfSquare.RemoveAt(outOfSquare.Count - 1);
                            outOfSquare.Add(TempqQuant);
                        }
                    }
                    this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;

                    // Fill-in runs only when the item has more PRN files than distinct NumCodes.
                    // Here outOfSquare holds just this group's NumCode, so 5 files and 3 NumCodes
                    // produce four extra records, taken from list lines whose code differs from
                    // the group's.
                    int multDoghe = 1;
                    // outOfSquare holds at least one entry here, because every group contains a
                    // record. Its item selects the file count and NumCode count computed earlier.
                    int indxItFile = itemToPrint.IndexOf(outOfSquare[0].item);
                    if ((totFile[indxItFile]) > (totPieceOnItem[indxItFile]))
                    {
                        List<string> numCodeDoghe = new List<string>();
                        List<double> AreaDoghe = new List<double>();
                        List<double> PerimeterDoghe = new List<double>();
                        List<double> WeightDoghe = new List<double>();
                        List<double> LDoghe = new List<double>();
                        List<double> HDoghe = new List<double>();
                        List<double> RefillDoghe = new List<double>();
                        // The list file is DOGHELIST_ plus the three-digit item number plus .TXT
                        // inside FullDxfPath, for example DOGHELIST_007.TXT. File.ReadAllText
                        // throws if the file is missing.
                        var str = string.Format("{0:000}", outOfSquare[0].item);
                        string fileNamePath = "DOGHELIST_" + str;
                        var fullPath = Path.Combine(CurrentJob.FullDxfPath, fileNamePath) + ".TXT";
                        var linesof = File.ReadAllText(fullPath);
                        // Splitting on '\n' leaves the text after the last newline as the final
                        // element, and the loop bound skips it.
                        string[] lines = linesof.Split('\n');
                        for (int line = 0; line < lines.Count() - 1; line++)
                        {
                            // Each line is split on '|'. Field 0 is the NumCode, and fields 2 to 7
                            // are area, perimeter, weight, L, H and refill, parsed with the
                            // invariant culture, so the decimal separator is a dot. Field 1 is not
                            // read, and a line with fewer than eight fields throws.
                            string[] lineSplitted = lines[line].Split('|');
                            // Lines carrying this group's own NumCode are skipped, so the group's
                            // slat is not generated a second time.
                            if ((lineSplitted.Count() > 0)
                                && (lineSplitted[0] != outOfSquare[0].NumCode))
                            {
                                numCodeDoghe.Add(lineSplitted[0]);
                                AreaDoghe.Add(Convert.ToDouble(lineSplitted[2], CultureInfo.InvariantCulture.NumberFormat));
                                PerimeterDoghe.Add(Convert.ToDouble(lineSplitted[3], CultureInfo.InvariantCulture.NumberFormat));
                                WeightDoghe.Add(Convert.ToDouble(lineSplitted[4], CultureInfo.InvariantCulture.NumberFormat));
                                LDoghe.Add(Convert.ToDouble(lineSplitted[5], CultureInfo.InvariantCulture.NumberFormat));
                                HDoghe.Add(Convert.ToDouble(lineSplitted[6], CultureInfo.InvariantCulture.NumberFormat));
                                RefillDoghe.Add(Convert.ToDouble(lineSplitted[7], CultureInfo.InvariantCulture.NumberFormat));
                            }
                        }
                        FPProItemData tempDogh = new FPProItemData();
                        // Each generated record is built with the copy constructor from the
                        // previous one, starting from the group's entry. Only NumCode and the six
                        // measures are overwritten.
                        tempDogh = new FPProItemData(outOfSquare[0]);

                        int outSQ = 0;
                        // The start value is read once, so the loop runs totFile minus the entries
                        // present beforehand, consuming one parsed line per pass through outSQ.
                        // The parsed lists must hold at least that many lines.
                        for (int ouf = outOfSquare.Count; ouf < totFile[indxItFile]; ouf++)
                        {
                            tempDogh = new FPProItemData(tempDogh);
                            tempDogh.NumCode = numCodeDoghe[outSQ];
                            tempDogh.area = AreaDoghe[outSQ];
                            tempDogh.perimeter = PerimeterDoghe[outSQ];
                            tempDogh.WeightDoghe = WeightDoghe[outSQ];
                            tempDogh.LDoghe = LDoghe[outSQ];
                            tempDogh.HDoghe = HDoghe[outSQ];
                            tempDogh.RefillDoghe = RefillDoghe[outSQ];
                            outSQ++;

                            bool checkAddNew = false;
                            for (int inntFrt = 0; inntFrt < outOfSquare.Count; inntFrt++)
                            {
                                FPProItemData tempDoghTest = new FPProItemData();
                                tempDoghTest = outOfSquare[inntFrt];
                                // The six measures are compared with exact equality. A generated
                                // slat equal to an existing entry adds the item's job quantity to
                                // that entry and moves it to the end instead of being listed. For
                                // example, an entry with quantity 2 plus an identical slat and job
                                // quantity 2 gives one row with quantity 4.
                                if ((tempDoghTest.area == tempDogh.area) && (tempDoghTest.perimeter == tempDogh.perimeter) && (tempDoghTest.WeightDoghe == tempDogh.WeightDoghe)
                                    && (tempDoghTest.LDoghe == tempDogh.LDoghe) && (tempDoghTest.HDoghe == tempDogh.HDoghe) && (tempDoghTest.RefillDoghe == tempDogh.RefillDoghe))
                                {
                                    multDoghe = 1;

                                    foreach (JobItemInfo job in _jobItems)
                                    {
                                        if (job.item == tempDoghTest.item)
                                        {
                                            tempDoghTest.quantity = tempDoghTest.quantity + (multDoghe * job.quantity);
                                            break;
                                        }
                                    }

                                    outOfSquare.RemoveAt(inntFrt);
                                    outOfSquare.Add(tempDoghTest);
                                    checkAddNew = true;
                                    break;
                                }
                            }
                            if (checkAddNew == false)
                            {
                                outOfSquare.Add(tempDogh);
                            }
                        }
                    }

                    // Every entry gets a spanning row, but its table is drawn only when barCode is
                    // not null, so an entry without one leaves an empty row. Slat tables use
                    // density 0 and whatever flgAlt value the rows above left.
                    for (int names = 0; names < outOfSquare.Count; names++)
                    {
                        FPProItemData GPItemPrint = new FPProItemData();

                        if ((multDoghe > 0) && (names < outOfSquare.Count))
                        {
                            GPItemPrint = outOfSquare[names];
                        }
                        this.Rows.Insert(++currRows);
                        this.Cells[currRows, 0].SpanCols = TOT_COLS;
                        if ((((multDoghe > 0) && (GPItemPrint.barCode != null))))
                        {
                            RenderTable tableData = DrawOffSquareTable(_currentRegularFontSize, _sp_printPage, GPItemPrint, flgAlt, 0, false, 0);
                            this.Cells[currRows, 0].RenderObject = tableData;
                        }
                    }
                }
            }
            else
            {
                // Holds the class of the last titled group and starts as a fixed marker. A class
                // title is written only when a group's class differs from it, so consecutive
                // groups of the same class share one title.
                var nPanDEP = "*+*+*+*";
                foreach (var itemGrouped in igrouped)
                {
                    outOfSquare.Clear();
                    flgAlt = true;
                    double areaTot = 0;
                    double perimTot = 0;
                    int groupPieces = 0;
                    double WeightPann = 0;
                    double Densityxx = 0;
                    foreach (FPProItemData item in itemGrouped)
                    {
                        // With SinglePieceFlag, area and perimeter are summed as stored. Otherwise
                        // each is multiplied by multiply when labels are ignored, or by quantity
                        // when they are not; for example, area 0.8 with quantity 3 adds 2.4.
                        // groupPieces always sums quantity.
                        if (FPProIni.General.SinglePieceFlag)
                        {
                            if (_sp_PrintNotLabel)
                            {
                                areaTot = areaTot + item.area;
                                perimTot = perimTot + item.perimeter;
                            }
                            else
                            {
                                areaTot = areaTot + item.area;
                                perimTot = perimTot + item.perimeter;
                            }
                        }
                        else
                        {
                            if (_sp_PrintNotLabel)
                            {
                                areaTot = areaTot + (item.area * item.multiply);
                                perimTot = perimTot + (item.perimeter * item.multiply);
                            }
                            else
                            {
                                areaTot = areaTot + (item.area * item.quantity);
                                perimTot = perimTot + (item.perimeter * item.quantity);
                            }
                        }
                        groupPieces = groupPieces + item.quantity;

                        // All records in a group share a code, so the density looked up here is
                        // the same for each. After the loop it is the value passed to every row
                        // drawer of the group.
                        if (_printType == FPReaderType.FpGlsWin)
                        {
                            Densityxx = ProfileCache.GetGlassDensity(item.code);
                        }
                        else if (_printType == FPReaderType.FpPannWin)
                        {
                            Densityxx = ProfileCache.GetPannDensity(item.code);
                        }
                        // Weight counts only when the density is positive. It uses multiply or
                        // quantity by the same label rule as area, even when SinglePieceFlag is
                        // set. For example, density 25, area 2 and quantity 3 add 0.15, and the
                        // header shows WeightPann/1000.
                        if (Densityxx > 0)
                        {
                            if (_sp_PrintNotLabel)
                            {
                                WeightPann = WeightPann + Math.Round(((Densityxx * (item.area * item.multiply)) / 1000), 3);
                            }
                            else
                            {
                                WeightPann = WeightPann + Math.Round(((Densityxx * (item.area * item.quantity)) / 1000), 3);
                            }
                        }
                    }

                    // The group's first record triggers the class title and the totals header,
                    // plus the in-square label and column header when its ous is 0. A group whose
                    // first entry is out of square therefore prints its in-square rows without
                    // that label and column header.
                    bool groupHeaderAdded = false;
                    foreach (FPProItemData item in itemGrouped)
                    {
                        if (groupHeaderAdded == false)
                        {
                            groupHeaderAdded = true;
                            // With class printing a row is always inserted here. It receives text
                            // only when the class changes and stays blank otherwise.
                            if (_sp_PrintByClass)
                            {
                                this.Rows.Insert(++currRows); this.Cells[currRows, 0].SpanCols = TOT_COLS;
                                string msgTitlePrint = string.Empty;
                                switch (_printType)
                                {
                                    case FPReaderType.FpGlsWin:
                                        msgTitlePrint = FppTranslatorMsg.GetValue("VETRI", "");
                                        break;
                                    case FPReaderType.FpPannWin:
                                        msgTitlePrint = FppTranslatorMsg.GetValue("PANNELLI", "");
                                        break;
                                    default:
                                        break;
                                }
                                if (nPanDEP != item.classType)
                                {
                                    nPanDEP = item.classType;
                                    this.Cells[currRows, 0].Text = msgTitlePrint + "-" + FppTranslatorMsg.GetValue("CLASSE", "") + " " + item.classType;
                                }
                            }
                            // Grows by each printed group's piece count, starting from the
                            // caller's value, which RenderLst sets to 0.
                            totPieces = totPieces + groupPieces;
                            this.Rows.Insert(++currRows); Rows[currRows].Height = 5;
                            flgAlt = true;
                            RenderProfile header = new RenderProfile(new RenderProfileStructData
                             {
                                 totNumbPieces = groupPieces,
                                 totArea = areaTot,
                                 totPerimetro = perimTot,
                                 totWeight = WeightPann / 1000,
                                 dxfFile = item.dxfFile,
                                 series = item.series,
                                 code = item.code,
                                 externalTreatment = item.treatment,
                                 internalTreatment = new FPProTreatmentData(),
                                 Description = item.Description,
                             }, _sp_printPage, "RENDERPROFILE", null);
                            this.Rows.Insert(++currRows);
                            this.Cells[currRows, 0].RenderObject = header;
                            this.Cells[currRows, 0].SpanCols = this.Cols.Count;
                            // This spacer row also carries the bold in-square label when the first
                            // record has ous 0.
                            this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;

                            if (item.ous == 0)
                            {
                                string pieceMsgt = string.Empty;
                                switch (_printType)
                                {
                                    case FPReaderType.FpGlsWin:
                                        pieceMsgt = FppTranslatorMsg.GetValue("ID_ELENCO_VETRI_RETTANGOLARI", "");
                                        break;
                                    case FPReaderType.FpPannWin:
                                        pieceMsgt = FppTranslatorMsg.GetValue("ID_ELENCO_PANNELLI_RETTANGOLARI", "");
                                        break;
                                    default:
                                        break;
                                }
                                FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, 0], pieceMsgt, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
                                this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;
                                this.Cells[currRows, 0].RenderObject = this.DrawSquareTableHeader(_currentRegularFontSize, _sp_printPage);
                            }
                        }

                        int i = 1;
                        // Only records with ous 0 get an in-square row and toggle the alternating
                        // flag. The others wait in outOfSquare for the second table.
                        if (item.ous == 0)
                        {
                            this.Rows.Insert(++currRows);
                            this.Cells[currRows, 0].SpanCols = TOT_COLS;
                            if (_deltaHeader == 0)
                            {
                                _header = false;
                            }

                            this.Cells[currRows, 0].RenderObject = this.DrawSquareTableData(item, flgAlt, Densityxx, _currentRegularFontSize, _sp_printPage, _header);
                            flgAlt = !flgAlt;
                        }
                        this.Cells[currRows, i].Style.ImageAlign.KeepAspectRatio = true;
                        if (item.ous != 0)
                        {
                            outOfSquare.Add(item);
                        }
                    }
                    // The closing spacer row doubles as the out-of-square title row when the group
                    // has any such records.
                    this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;
                    flgAlt = false;
                    if (outOfSquare.Count > 0)
                    {
                        string pieceMsgt1 = string.Empty;
                        switch (_printType)
                        {
                            case FPReaderType.FpGlsWin:
                                pieceMsgt1 = FppTranslatorMsg.GetValue("ID_ELENCO_VETRI_FUORI_SQUADRO", "");
                                break;
                            case FPReaderType.FpPannWin:
                                pieceMsgt1 = FppTranslatorMsg.GetValue("ID_ELENCO_PANNELLI_FUORI_SQUADRO", "");
                                break;
                            default:
                                break;
                        }
                        FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, 0], pieceMsgt1, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
                    }

                    // Every out-of-square table in a group is drawn with flgAlt true, because the
                    // flag is not toggled between them.
                    flgAlt = true;

                    int multAll = 1;
                    // Same rule as for slats: one row per entry, drawn only when barCode is not
                    // null, using the group's density.
                    for (int names = 0; names < outOfSquare.Count; names++)
                    {
                        FPProItemData GPItemPrint = new FPProItemData();
                        if ((multAll > 0) && (names < outOfSquare.Count))
                        {
                            GPItemPrint = outOfSquare[names];
                        }
                        this.Rows.Insert(++currRows);
                        this.Cells[currRows, 0].SpanCols = TOT_COLS;
                        if ((multAll > 0) && (GPItemPrint.barCode != null))
                        {
                            RenderTable tableData = DrawOffSquareTable(_currentRegularFontSize, _sp_printPage, GPItemPrint, flgAlt, Densityxx, false, 0);
                            this.Cells[currRows, 0].RenderObject = tableData;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Messaggio report tabulare per i job di vetro e pannelli con pagine divise per classi vetro
        /// </summary>
        /// <param name="currRows">Indice della riga corrente.</param>
        /// <param name="ClassType"></param>
        private void RenderGPListTableDivbyPage(int defaultTempHeight, ref int currRows, string ClassType, ref int totPieces)
        {
            // Same two stages as RenderGPListTable, limited to one class. Records of other classes
            // or of non-printable classes are skipped, and the match always includes the class.
            // workData stays empty for slats. The extra sort by classType before code changes the
            // visiting order within each item and ous.
            List<FPProItemData> workData = new List<FPProItemData>();
            if (_printType == FPReaderType.FpGlsWin)
            {
                workData =
                    CurrentJob.GLSItems.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.classType).ThenBy(x => x.code).ToList();
            } //Distinta Vetri
            else if (_printType == FPReaderType.FpPannWin)
            {
                workData =
                CurrentJob.PANItems.OrderBy(x => x.item).ThenBy(x => x.ous).ThenBy(x => x.classType).ThenBy(x => x.code).ToList();
            } //Distinta Pannelli

            bool flgAlt;

            List<FPProItemData> itemOus = new List<FPProItemData>();
            foreach (FPProItemData itemWork in workData)
            {
                var classType = itemWork.classType;
                // string.Equals compares ordinally and case-sensitively, so class names must match
                // exactly, including case.
                if (CheckIfClassIsPrintable(classType) == false || (classType.Equals(ClassType) == false))
                    continue;

                FPProItemData ugual = new FPProItemData();
                // When labels are ignored the label is not compared. Otherwise it must match too,
                // together with class, treatment and ous.
                if (_sp_PrintNotLabel)
                {
                    foreach (FPProItemData list in itemOus)
                    {
                        if (list.series == itemWork.series
                            && list.code == itemWork.code
                                  && list.treatment.color == itemWork.treatment.color
                            && list.classType == itemWork.classType
                            && list.treatment.name == itemWork.treatment.name
                            && list.ous == itemWork.ous)
                        {
                            bool valuesMatch = true;
                            int count = 0;
                            for (int i = 0; valuesMatch && i < list.ValuesNumber; i++)
                            {
                                if (i < 2)
                                    count++;
                                else if (MathUtility.EQ(list.Values[i], itemWork.Values[i], 0.01))
                                {
                                    count++;
                                    ugual = list;
                                }
                                else
                                {
                                    valuesMatch = false;
                                    ugual = new FPProItemData();
                                    break;
                                }
                            }
                            if (valuesMatch == true)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    foreach (FPProItemData list in itemOus)
                    {
                        if (list.series == itemWork.series
                            && list.code == itemWork.code
                            && list.classType == itemWork.classType
                            && list.classType == itemWork.classType
                            && ((!_sp_PrintNotLabel) ? list.ItemLabel == itemWork.ItemLabel : true)
                            && list.treatment.name == itemWork.treatment.name
                            && list.treatment.color == itemWork.treatment.color
                            && list.ous == itemWork.ous)
                        {
                            bool valuesMatch = true;
                            int count = 0;
                            for (int i = 0; valuesMatch && i < list.ValuesNumber; i++)
                            {
                                if (i < 2)
                                    count++;
                                else if (MathUtility.EQ(list.Values[i], itemWork.Values[i], 0.01))
                                {
                                    count++;
                                    ugual = list;
                                }
                                else
                                {
                                    valuesMatch = false;
                                    ugual = new FPProItemData();
                                    break;
                                }
                            }
                            if (valuesMatch == true)
                            {
                                break;
                            }
                        }
                    }
                }

                // No match was found. The new entry is built with the copy constructor and carries
                // the record's own area, perimeter and quantity.
                if (ugual.series == "" && ugual.code == "")
                {
                    FPProItemData item1 = new FPProItemData(itemWork);
                    itemOus.Add(item1);
                    FPProItemData data1 = itemOus.Last();
                    itemOus.Remove(data1);
                    item1 = new FPProItemData(data1);
                    item1.area = itemWork.area;
                    item1.perimeter = itemWork.perimeter;
                    item1.quantity = itemWork.quantity;
                    itemOus.Add(item1);
                }
                else
                {
                    // A match is summed and moved to the end of itemOus, exactly as in
                    // RenderGPListTable.
                    FPProItemData data2 = new FPProItemData(ugual);
                    itemOus.Remove(ugual);
                    data2.area = data2.area + itemWork.area;
                    data2.perimeter = data2.perimeter + itemWork.perimeter;
                    data2.quantity = data2.quantity + itemWork.quantity;
                    itemOus.Add(data2);
                }
            }

            // Grouped by code and treatment only; the class needs no key here, because every entry
            // already has ClassType.
            var igrouped = from FPProData in itemOus
                           group FPProData by new
                           {
                               FPProData.code,
                               FPProData.treatment.name, FPProData.treatment.color
                           };

            flgAlt = false;
            // Reset here, so the title counts only this class's pieces, whatever the caller passed
            // in.
            totPieces = 0;

            defaultTempHeight = 0;

            // As in RenderGPListTable, the incoming height is replaced by the first-page or
            // default-page body height.
            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                defaultTempHeight = this._bodyHFirstPage;
            }
            else
            {
                defaultTempHeight = this._bodyHDefaultPage;
            }

            //aggiungi una riga vuota all'inizio del report
            Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;

            string msgTitlePrint = string.Empty;
            switch (_printType)
            {
                case FPReaderType.FpGlsWin:
                    msgTitlePrint = FppTranslatorMsg.GetValue("VETRI", "");
                    break;
                case FPReaderType.FpPannWin:
                    msgTitlePrint = FppTranslatorMsg.GetValue("PANNELLI", "");
                    break;
                default:
                    break;
            }
            // The class title is written once at the top, in the blank row just inserted, rather
            // than once per group.
            this.Cells[currRows, 0].Text = msgTitlePrint + "-" + FppTranslatorMsg.GetValue("CLASSE", "") + " " + ClassType;

            List<FPProItemData> outOfSquare = new List<FPProItemData>();

            //Stampa le righe
            foreach (var itemGrouped in igrouped)
            {
                outOfSquare.Clear();
                flgAlt = true;
                double areaTot = 0;
                double perimTot = 0;
                int groupPieces = 0;
                double WeightPann = 0; double Densityxx = 0;

                //Inizializzo valori di riga totale report lista
                bool groupHeaderAdded = false;
                foreach (FPProItemData item in itemGrouped)
                {
                    // Without SinglePieceFlag, area and perimeter are multiplied by quantity
                    // whether or not labels are ignored, and the weight below also uses quantity.
                    // For example, perimeter 3.2 with quantity 2 adds 6.4.
                    if (FPProIni.General.SinglePieceFlag)
                    {
                        if (_sp_PrintNotLabel)
                        {
                            areaTot = areaTot + (item.area);
                            perimTot = perimTot + (item.perimeter);
                        }
                        else
                        {
                            areaTot = areaTot + (item.area);
                            perimTot = perimTot + (item.perimeter);
                        }
                    }
                    else
                    {
                        if (_sp_PrintNotLabel)
                        {
                            areaTot = areaTot + (item.area * item.quantity);
                            perimTot = perimTot + (item.perimeter * item.quantity);
                        }
                        else
                        {
                            areaTot = areaTot + (item.area * item.quantity);
                            perimTot = perimTot + (item.perimeter * item.quantity);
                        }
                    }
                    groupPieces = groupPieces + item.quantity;

                    if (_printType == FPReaderType.FpGlsWin)
                    {
                        Densityxx = ProfileCache.GetGlassDensity(item.code);
                    }
                    else if (_printType == FPReaderType.FpPannWin)
                    {
                        Densityxx = ProfileCache.GetPannDensity(item.code);
                    }
                    if (Densityxx > 0)
                    {
                        WeightPann = WeightPann + Math.Round(((Densityxx * (item.area * item.quantity)) / 1000), 3);
                    }
                }

                // The first record of each group adds the group's pieces to totPieces and writes
                // the totals header. When its ous is 0, it also writes the in-square label and
                // column header.
                foreach (FPProItemData item in itemGrouped)
                {
                    if (groupHeaderAdded == false)
                    {
                        groupHeaderAdded = true;
                        totPieces = totPieces + groupPieces;
                        this.Rows.Insert(++currRows); Rows[currRows].Height = 5;
                        // Unlike the combined list, this header also receives the current line
                        // width read from the page options.
                        RenderProfile header = new RenderProfile(new RenderProfileStructData
                                                                 {
                                                                     currentRegularLineWidth = _currentRegularLineWidth,
                                                                     totNumbPieces = groupPieces,
                                                                     totArea = areaTot,
                                                                     totPerimetro = perimTot,
                                                                     totWeight = (WeightPann / 1000),
                                                                     dxfFile = item.dxfFile,
                                                                     series = item.series,
                                                                     code = item.code,
                                                                     externalTreatment = item.treatment,
                                                                     internalTreatment = new FPProTreatmentData(),
                                                                     Description = item.Description,
                                                                 }, _sp_printPage, "RENDERPROFILE", null);
                        this.Rows.Insert(++currRows);
                        this.Cells[currRows, 0].RenderObject = header;
                        this.Cells[currRows, 0].SpanCols = this.Cols.Count;
                        this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;
                        if (item.ous == 0)
                        {
                            string pieceMsgt = string.Empty;
                            switch (_printType)
                            {
                                case FPReaderType.FpGlsWin:
                                    pieceMsgt = FppTranslatorMsg.GetValue("ID_ELENCO_VETRI_RETTANGOLARI", ""); //("ELENCO VETRI  RETTANGOLARI");
                                    break;
                                case FPReaderType.FpPannWin:
                                    pieceMsgt = FppTranslatorMsg.GetValue("ID_ELENCO_PANNELLI_RETTANGOLARI", ""); //("ELENCO PANNELLI RETTANGOLARI");
                                    break;
                                default:
                                    break;
                            }
                            FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, 0], pieceMsgt, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
                            this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;
                            this.Cells[currRows, 0].RenderObject = this.DrawSquareTableHeader(_currentRegularFontSize, _sp_printPage);
                        }
                    }

                    int i = 1;
                    if (item.ous == 0)
                    {
                        this.Rows.Insert(++currRows);
                        this.Cells[currRows, 0].SpanCols = TOT_COLS;
                        if (_deltaHeader == 0)
                        {
                            _header = false;
                        }
                        // flgAlt toggles after every record, in-square or not, so out-of-square
                        // records also shift the alternating shading of the in-square rows after
                        // them.
                        this.Cells[currRows, 0].RenderObject = this.DrawSquareTableData(item, flgAlt, Densityxx, _currentRegularFontSize, _sp_printPage, _header);
                    }
                    this.Cells[currRows, i].Style.ImageAlign.KeepAspectRatio = true;
                    flgAlt = !flgAlt;
                    if (item.ous != 0)
                    {
                        outOfSquare.Add(item);
                    }
                }
                this.Rows.Insert(++currRows); Rows[currRows].Height = 5; this.Cells[currRows, 0].SpanCols = TOT_COLS;
                // The closing spacer becomes the out-of-square title when needed. flgAlt is then
                // set true for all out-of-square tables of the group.
                flgAlt = false;
                if (outOfSquare.Count > 0)
                {
                    string pieceMsgts = string.Empty;
                    switch (_printType)
                    {
                        case FPReaderType.FpGlsWin:
                            pieceMsgts = FppTranslatorMsg.GetValue("ID_ELENCO_VETRI_FUORI_SQUADRO", ""); //("ELENCO VETRI FUORI SQUADRO");
                            break;
                        case FPReaderType.FpPannWin:
                            pieceMsgts = FppTranslatorMsg.GetValue("ID_ELENCO_PANNELLI_FUORI_SQUADRO", ""); //("Elenco Pannelli Fuori Squadra");
                            break;
                        default:
                            break;
                    }
                    FppUtility.RepStyle.SetBoldCellStyle(this.Cells[currRows, 0], pieceMsgts, false, AlignVertEnum.Center, AlignHorzEnum.Left, _currentRegularFontSize, false);
                }
                flgAlt = true;
                int mult = 1;
                // Each out-of-square entry gets a row, drawn only when barCode is not null, using
                // the group's density.
                for (int names = 0; names < outOfSquare.Count; names++)
                {
                    FPProItemData GPItemPrint = new FPProItemData();
                    if ((mult > 0) && (names < outOfSquare.Count))
                    {
                        GPItemPrint = outOfSquare[names];
                    }
                    this.Rows.Insert(++currRows);
                    this.Cells[currRows, 0].SpanCols = TOT_COLS;
                    if ((mult > 0) && (GPItemPrint.barCode != null))
                    {
                        RenderTable tableData = DrawOffSquareTable(_currentRegularFontSize, _sp_printPage, GPItemPrint, flgAlt, Densityxx, false, 0);
                        this.Cells[currRows, 0].RenderObject = tableData;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the class has no entry in the list loaded at construction, or when its
        /// entry is printable, so unknown class names are printed. ListPrintableClasses on the menu
        /// is called first on every check, whatever the result. Names are compared with ==, an
        /// exact case-sensitive match.
        /// </summary>
        private bool CheckIfClassIsPrintable(string profileClassName)
        {
            _mainMenuExp.ListPrintableClasses(profileClassName);
            var printableClassCheck = _lstPrintableClass.FirstOrDefault(grpStmpInfo => grpStmpInfo.ClassName == profileClassName);
            if (printableClassCheck == null || printableClassCheck.IsPrintable)
                return true;
            return false;
        }

        #endregion Methods
    }
}
