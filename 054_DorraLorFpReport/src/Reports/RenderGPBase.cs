/*
 * Builds C1 preview report tables for cut pieces, filling cells from column layouts read through
 * ConfigRead for a page key plus a section name. DrawSquareTableHeader and DrawSquareTableData
 * read the same "SQUARETABLE" layout, so a header row and its one-row data tables line up column
 * by column. DrawOffSquareTable reads "OFFSQUARETABLE" and returns a two-cell table: a drawing
 * loaded from a per-piece .prn file on the left and a label/value table on the right. The fields
 * _sp_PrintNotLabel, _mainMenuExp and _jobItems are shared state that switch the row methods
 * between placeholder, per-unit and total values.
 */
using System;
using System.Collections.Generic;
using C1.C1Preview;
using DorraLor.FpReport.Config;
using BrareRel;
using FppTranslator;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.Wpf.CC;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.DataSources.Cache;
using System.IO;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Extends RenderTable, so an instance is itself a table, and the draw methods return new
    /// tables built from config.
    /// </summary>
    public class RenderGPBase : RenderTable
    {
        #region Variabili

        public int _currentRegularFontSize;
        public int _currentRegularLineWidth;
        public string _sp_printPage = String.Empty;
        /// <summary>
        /// When true, the row methods show "-" in the ID, type and item cells, and they change
        /// which multiplier the weight cells use.
        /// </summary>
        public bool _sp_PrintNotLabel;
        public int _bodyHDefaultPage;
        public int _bodyHFirstPage;
        /// <summary>
        /// Its rdbMPIRs radio button, together with the header argument, selects the per-unit
        /// branch in DrawSquareTableData.
        /// </summary>
        public MainMenuExp _mainMenuExp;
        /// <summary>
        /// The per-unit branches divide by the quantity of the first element, so it must hold at
        /// least one item before those branches run.
        /// </summary>
        public List<JobItemInfo> _jobItems = null;

        #endregion
        /// <summary>
        /// Leaves _mainMenuExp and _jobItems null, so these must be set before DrawSquareTableData
        /// reads them.
        /// </summary>
        public RenderGPBase() //costruttore 
            : base() { }


        /// <summary>
        /// rowCount and colCount are not passed on: the base table is always one row by seven
        /// columns, and the single job item is wrapped in a new list.
        /// </summary>
        public RenderGPBase(int rowCount, int colCount, JobItemInfo jobItemInfo, MainMenuExp mainMenuExp)
            : base(1, 7)
        {
            _mainMenuExp = mainMenuExp;
            _jobItems = new List<JobItemInfo>();
            _jobItems.Add(jobItemInfo);
        }


        /// <summary>
        /// Stores the caller's list reference, so changes the caller later makes to that list are
        /// seen through _jobItems.
        /// </summary>
        public RenderGPBase(int p1, int p2, List<JobItemInfo> jobItemInfo, MainMenuExp mainMenuExp) : base(p1, p2)
        {
            _jobItems = jobItemInfo;
            _mainMenuExp = mainMenuExp;
        }
        //------------------------------------------------------------------------------

        /***************************************************************C1 RenderTable SEZIONE GP MPIR*/

        //Disegna le intestazioni delle tabelle rettangolari
        public RenderTable DrawSquareTableHeader(int currentRegularFontSize, string sp_printPage)
        {
            // Dichiarazione liste sez.geometrica default...
            List<ColumnDetailBase> list = ConfigRead.ReadColDataCUTL(sp_printPage, "SQUARETABLE");
            // Column layout and table settings come from the same page key and section. The number
            // of columns and the row height therefore follow config, not code.
            TableDrawCUTL tdrawing = ConfigRead.ReadTabDataCUTL(sp_printPage, "SQUARETABLE");

            // Dichiarazione variabili locali
            RenderTable sqTable = new RenderTable(1, tdrawing.tabColCount);
            // Assegnamento valori
            sqTable.Rows[0].Height = tdrawing.tabRowHeight;
            // Inizio ciclo foreach righe della sezione geometrica...
            foreach (ColumnDetailBase columnDetail in list)
            {
                // Caricamento header della tabella
                sqTable.Cells[0, columnDetail.col].SpanCols = columnDetail.spanCol;
                // Each title goes through the translator with an empty fallback. Header cells
                // always pass true in the last styling argument, whatever tabAlternateColor says.
                FppUtility.RepStyle.SetBoldCellStyle(sqTable.Cells[0, columnDetail.col], FppTranslatorMsg.GetValue(columnDetail.title, ""), false, AlignHorzEnum.Left, currentRegularFontSize, true);
            }
            // Chiusura foreach...
            return sqTable;
        }
          

        //Disegna le tabelle rettangolari
        public RenderTable DrawSquareTableData(FPProItemData GPItemPrint, Boolean backColor, Double dens, int currentRegularFontSize, string sp_printPage, Boolean header = false)
        {
            // Dichiarazione liste sez.geometrica default...
            List<ColumnDetailBase> list = ConfigRead.ReadColDataCUTL(sp_printPage, "SQUARETABLE");
            // Reads the same "SQUARETABLE" layout as DrawSquareTableHeader, so each data cell
            // lands under its header by the shared col and spanCol values.
            TableDrawCUTL tdrawing = ConfigRead.ReadTabDataCUTL(sp_printPage, "SQUARETABLE");

            // Dichiarazione variabili locali
            RenderTable sqTable = new RenderTable(1, tdrawing.tabColCount);
            // Computed once up front, but only the ID case reads it.
            string tmpCode = FppUtility.ConvertNewId(GPItemPrint.barCode);
            double tmpSecDensity = 0;

            // A density is looked up only for these two page keys. Any other key leaves it at 0,
            // so every weight cell shows zero.
            if (sp_printPage == "RENDERGLASSLIST")
            {
                tmpSecDensity = ProfileCache.GetGlassDensity(GPItemPrint.code);
            }
            else if (sp_printPage == "RENDERPANNLIST")
            {
                tmpSecDensity = ProfileCache.GetPannDensity(GPItemPrint.code);
            }

            double tmpPesoTotale = 0;
            if (tmpSecDensity > 0)
            {
                // The weight uses the dens argument. The cached density only decides whether a
                // weight is computed at all. Example: dens 2.5 and area 1200 give 2.5*1200/1000 =
                // 3.0, rounded to three decimals.
                tmpPesoTotale = Math.Round(dens * GPItemPrint.area / 1000, 3);
            }

            //Allineo i valori per disporli correttamente nelle tabelle rettangolari
            if (tdrawing.tabAlternateColor == false)
            {
                // If config turns alternate row colouring off, the caller's backColor is
                // overridden, so every row draws without background.
                backColor = false;
            }
            // Inizio ciclo foreach righe della sezione geometrica...
            foreach (ColumnDetailBase columnDetail in list)
            {
                // Dichiarazione variabili locali
                String getValue = String.Empty;
                // Captured before the switch. A hidden column still gets its span set, but no text
                // or style.
                bool getBool = columnDetail.isVisible;

                // The span is set for every listed column, visible or not, so the row keeps the
                // header's layout.
                sqTable.Cells[0, columnDetail.col].SpanCols = columnDetail.spanCol;
                // Caricamento cella dati
                switch (columnDetail.title)
                {
                    // The barcode is preferred when it is present, otherwise the id is used. Both
                    // go through ConvertNewId.
                    case "ID":        //---Id pezzo tagliato
                        if (_sp_PrintNotLabel == true) { getValue = "-"; }
                        else
                        {
                            if (!string.IsNullOrEmpty(GPItemPrint.barCode)) { getValue = tmpCode; }
                            else { getValue = FppUtility.ConvertNewId(GPItemPrint.id); }
                        }
                        break;

                    // In the per-unit case, the piece quantity is divided by the first job item's
                    // quantity. Example: 12 pieces with a job quantity of 4 show 3.
                    case "QUANTITA": //---Quantità
                        // Aggiorno valori stampa per single MPIR-RSW
                        if (_mainMenuExp.rdbMPIRs.IsChecked == true && header == true)
                        { getValue = (GPItemPrint.quantity / _jobItems[0].quantity).ToString(); }
                        else { getValue = GPItemPrint.quantity.ToString(); }
                        break;

                    case "MISURE_LXH": //---Misura LxH
                        getValue = MeasurementUnits.FormatDistance(GPItemPrint.length, true, false) + " x " + MeasurementUnits.FormatDistance(GPItemPrint.height, true, false);
                        break;

                    // The per-unit case scales the perimeter by the same ratio. Example: 12/4*500
                    // passes 1500 to FormatDistance.
                    case "PERIMETRO_2": //---Perimetro per pezzo
                        // Aggiorno valori stampa per single MPIR-RSW
                        if (_mainMenuExp.rdbMPIRs.IsChecked == true && header == true)
                        { getValue = MeasurementUnits.FormatDistance(GPItemPrint.quantity / _jobItems[0].quantity * GPItemPrint.perimeter, false, true, 1, -1, false, true); }
                        else if (_sp_PrintNotLabel == true)  //Controllo eccezione per stampa lista pezzi su 1foglio
                        {
                            getValue = MeasurementUnits.FormatDistance(GPItemPrint.perimeter, false, true, 1, -1, false, true);
                        }
                        else { getValue = MeasurementUnits.FormatDistance(GPItemPrint.perimeter, false, true, 1, -1, false, true); }
                        break;

                    // The area follows the same per-unit ratio as quantity and perimeter. The
                    // other two branches show the plain area.
                    case "IDL_MQ": //---Area GP Totale
                        // Aggiorno valori stampa per single MPIR-RSW
                        if (_mainMenuExp.rdbMPIRs.IsChecked == true && header == true)
                        { getValue = MeasurementUnits.FormatArea(GPItemPrint.quantity / _jobItems[0].quantity * GPItemPrint.area, true, 1, 1); }
                        else if (_sp_PrintNotLabel == true)  //Controllo eccezione per stampa lista pezzi su 1foglio
                        {
                            getValue = (MeasurementUnits.FormatArea(GPItemPrint.area, true, 1, 1));
                        }
                        else { getValue = (MeasurementUnits.FormatArea(GPItemPrint.area, true, 1, 1)); }
                        break;

                    // Keeps the label from index 5 onward. A label shorter than five characters
                    // makes Substring throw ArgumentOutOfRangeException.
                    case "TIPO_2": //---Tipo Cod.7 numeri (esempio: "00.2017")
                        if (_sp_PrintNotLabel == true) { getValue = "-"; }
                        else { getValue = GPItemPrint.ItemLabel.ToString().Substring(5).ToString(); }
                        break;

                    case "VOCE_2": //---Voce esempio:(262)
                        if (_sp_PrintNotLabel == true) { getValue = "-"; }
                        else { getValue = GPItemPrint.item.ToString(); }
                        break;

                    // Divides the weight by 1000 for display, and also by multiply when labels are
                    // off. Example: 3.0 with multiply 2 gives 0.0015.
                    case "PESO_UNITARIO": //---Peso unitario
                        if (_sp_PrintNotLabel == true)
                        {
                            getValue = MeasurementUnits.FormatMass(tmpPesoTotale / 1000 / GPItemPrint.multiply, true, 1, 1);
                        }
                        else
                        {
                            getValue = MeasurementUnits.FormatMass(tmpPesoTotale / 1000, true, 1, 1);
                        }
                        break;

                    // The total is the weight/1000 times one of three factors: the per-unit ratio,
                    // multiply when labels are off, or quantity otherwise. Example: 3.0/1000*4 =
                    // 0.012.
                    case "PESO_TOTALE_2": //---Peso Totale
                        // Aggiorno valori stampa per single MPIR-RSW
                        if (_mainMenuExp.rdbMPIRs.IsChecked == true && header == true)
                        { getValue = MeasurementUnits.FormatMass((tmpPesoTotale / 1000) * (GPItemPrint.quantity / _jobItems[0].quantity), true, 1, 1); }
                        else if (_sp_PrintNotLabel == true)  //Controllo eccezione per stampa lista pezzi su 1foglio
                        {
                            getValue = MeasurementUnits.FormatMass((tmpPesoTotale / 1000) * GPItemPrint.multiply, true, 1, 1);
                        }
                        else
                        {
                            getValue = MeasurementUnits.FormatMass((tmpPesoTotale / 1000) * GPItemPrint.quantity, true, 1, 1);
                        }
                        break;

                    // Doghe pieces take this column from HDoghe instead of length.
                    case "LUNGHEZZA": //---Dimensione Dx pettine
                        if (GPItemPrint.readerType == FPReaderType.Doghe)
                        { getValue = MeasurementUnits.FormatDistance(GPItemPrint.HDoghe, true, false); }
                        else getValue = MeasurementUnits.FormatDistance(GPItemPrint.length, true, false);
                        break;

                    case "CODICE": //---Codice articolo GP
                        getValue = GPItemPrint.code;
                        break;

                    case "DESCRIZIONE": //---Descrizione articolo GP
                        getValue = GPItemPrint.Description;
                        break;

                    // Titles not listed here leave an empty string, so a visible column still gets
                    // a styled blank cell.
                    default:
                        break;
                }
                // Gestione visualizzazione colonne sulla stampa
                if (getBool == true)
                {
                    // Bold cells also get left alignment. The third argument differs from the one
                    // DrawOffSquareTable passes for its plain cells.
                    if (columnDetail.isBold == true)
                    {
                        FppUtility.RepStyle.SetBoldCellStyle(sqTable.Cells[0, columnDetail.col], getValue, false, AlignHorzEnum.Left, currentRegularFontSize, backColor);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(sqTable.Cells[0, columnDetail.col], getValue, false, backColor, currentRegularFontSize);
                    }

                    // Borders are set only on visible cells, so hidden columns keep the table's
                    // default border.
                    if (tdrawing.tabShowGrid == true)
                    { sqTable.Cells[0, columnDetail.col].Style.Borders.All = LineDef.Default; }
                    else
                    { sqTable.Cells[0, columnDetail.col].Style.Borders.All = LineDef.Empty; }
                }
            }

            // Chiusura foreach...
            return sqTable;
        }


        //Disegna le tabelle rettangolari VARIABILI ---------------------------------------------------------------                    
        public RenderTable DrawOffSquareTable(int currentRegularFontSize, string sp_printPage, FPProItemData GPItemPrint,
            Boolean backColor, Double dens, Boolean separate = false, int quantity = 0)
        {
            // Dichiarazione liste sez.geometrica default...
            List<ColDetailOffSqGP> list = ConfigRead.ReadColDataOffSqGP(sp_printPage, "OFFSQUARETABLE");
            // The right-hand table takes its row count, column count, row height and flags from
            // the "OFFSQUARETABLE" section of the page.
            TableDrawOffSqGP tdrawing = ConfigRead.ReadTabDataOffSqGP(sp_printPage, "OFFSQUARETABLE");


            // Dichiarazione variabili locali
            RenderTable mainTable = new RenderTable(1, 2);

            string singleDXFPath;
            // Doghe pieces use a name built from the item padded to three digits. Example: item 7
            // and NumCode 3 give "_007_DOGHE_3". Other pieces use their id. ".prn" is appended
            // after Path.Combine.
            if (GPItemPrint.readerType == FPReaderType.Doghe)
            {
                string item = String.Format("{0:000}", GPItemPrint.item);
                string newItem = "_" + item + "_DOGHE_" + GPItemPrint.NumCode;
                singleDXFPath = Path.Combine(CurrentJob.FullDxfPath, (newItem)) + ".prn";
            }
            else singleDXFPath = Path.Combine(CurrentJob.FullDxfPath, (GPItemPrint.id)) + ".prn";

            // Created before the loop but drawn into after it, because the drawing height depends
            // on the summed row heights.
            RenderGraphics dxfGraphics = new RenderGraphics();

            // Allineo valori di default per rottura pettini o riquadri disegno del pezzo stampato
            if (tdrawing.tabAlternateColor == false)
            {
                backColor = false;
            }

            // Accumulates one tabRowHeight per config entry. Example: six entries of 40 give 240.
            int sumTabRowHeight = 0;

            RenderTable offSTable = new RenderTable(tdrawing.tabRowCount, tdrawing.tabColCount);
            // Inizio ciclo foreach righe della sezione geometrica...
            foreach (ColDetailOffSqGP columnDetail in list)
            {
                // Dichiarazione variabili locali
                String getValue = String.Empty;

                // Column 0 of each config row holds the translated title, and column 1 holds the
                // value. The row index comes from config.
                FppUtility.RepStyle.SetBoldCellStyle(offSTable.Cells[columnDetail.row, 0],
                    FppTranslatorMsg.GetValue(columnDetail.title, ""), false, AlignHorzEnum.Left, currentRegularFontSize, true);

                offSTable.Rows[columnDetail.row].Height = tdrawing.tabRowHeight;
                sumTabRowHeight = sumTabRowHeight + tdrawing.tabRowHeight;
                // Caricamento cella dati
                switch (columnDetail.title)
                {
                    case "ID":        //---Id pezzo tagliato
                        if (_sp_PrintNotLabel == true) { getValue = "-"; }
                        else
                        {
                            if (!string.IsNullOrEmpty(GPItemPrint.barCode)) { getValue = FppUtility.ConvertNewId(GPItemPrint.barCode); }
                            else { getValue = FppUtility.ConvertNewId(GPItemPrint.id); }
                        }
                        break;

                    // Doghe pieces always show the full quantity. Otherwise separate divides by
                    // the quantity argument, so a caller passing separate must also pass a nonzero
                    // quantity.
                    case "QUANTITA": //---Quantità
                        if (GPItemPrint.readerType == FPReaderType.Doghe)
                        { getValue = GPItemPrint.quantity.ToString(); }
                        else
                        {
                            // Aggiorno valori stampa per single MPIR-RSW
                            if (separate == true)
                            { getValue = (GPItemPrint.quantity / quantity).ToString(); }
                            else { getValue = GPItemPrint.quantity.ToString(); }
                        }
                        break;

                    case "MISURE_LXH": //---Misura LxH
                        if (GPItemPrint.readerType == FPReaderType.Doghe)
                        {
                            getValue = MeasurementUnits.FormatDistance(GPItemPrint.LDoghe, true, false)
                                + " x " + MeasurementUnits.FormatDistance(GPItemPrint.HDoghe, true, false);
                        }
                        else getValue = MeasurementUnits.FormatDistance(GPItemPrint.length, true, false)
                                + " x " + MeasurementUnits.FormatDistance(GPItemPrint.height, true, false);
                        break;

                    // No per-unit scaling here, unlike the square-table version.
                    case "PERIMETRO_2": //---Perimetro per pezzo
                        getValue = MeasurementUnits.FormatDistance(GPItemPrint.perimeter, false, true, 1, -1, false, true); break;


                    case "IDL_MQ": //---	Area GP Totale
                        getValue = MeasurementUnits.FormatArea(GPItemPrint.area, true, 1, 1); break;


                    case "TIPO_2": //---Tipo Cod.7 numeri (esempio: "00.2017")
                        if (_sp_PrintNotLabel == true) { getValue = "-"; }
                        else { getValue = GPItemPrint.ItemLabel.ToString().Substring(5).ToString(); }
                        break;

                    case "VOCE_2": //---Voce esempio:(262)
                        if (_sp_PrintNotLabel == true) { getValue = "-"; }
                        else { getValue = GPItemPrint.item.ToString(); }
                        break;

                    // Doghe pieces show the stored WeightDoghe, and no density lookup is done.
                    case "PESO_UNITARIO_TOT": //---Peso unitario di tutti i pezzi
                        if (GPItemPrint.readerType == FPReaderType.Doghe)
                        {
                            getValue = (MeasurementUnits.FormatDistance(GPItemPrint.WeightDoghe, false, true, 1, -1, false, true));
                        }
                        else
                        {
                            Double tmpSecDensity = 0;
                            double pesoTotale = 0;

                            // Same page-key lookup as in DrawSquareTableData. Other pages leave
                            // the weight at 0.
                            if (sp_printPage == "RENDERGLASSLIST") { tmpSecDensity = ProfileCache.GetGlassDensity(GPItemPrint.code); }
                            else if (sp_printPage == "RENDERPANNLIST") { tmpSecDensity = ProfileCache.GetPannDensity(GPItemPrint.code); }

                            if (tmpSecDensity > 0)
                            {
                                // With labels off, only the area is weighted. Otherwise
                                // area*quantity is used, and dens is applied in both cases.
                                if (_sp_PrintNotLabel == true) { pesoTotale = Math.Round(dens * GPItemPrint.area / 1000, 3); }
                                else { pesoTotale = Math.Round(dens * (GPItemPrint.area * GPItemPrint.quantity) / 1000, 3); }
                            }

                            // The cell shows the unit weight and the total separated by a
                            // backslash. Example: 6.0 with 3 pieces gives 0.002 and 0.006. When
                            // separate is set, both values are first divided by the quantity
                            // argument.
                            if (separate == true)
                            {
                                getValue = (MeasurementUnits.FormatMass(pesoTotale / quantity / 1000 / GPItemPrint.quantity, true, 1, 1)
                                    + "\\" + MeasurementUnits.FormatMass(pesoTotale / quantity / 1000, true, 1, 1));
                            }
                            else
                            {
                                getValue = (MeasurementUnits.FormatMass(pesoTotale / 1000 / GPItemPrint.quantity, true, 1, 1)
                                    + "\\" + MeasurementUnits.FormatMass(pesoTotale / 1000, true, 1, 1));
                            }
                        }
                        break;

                    // Only Doghe pieces fill this cell. Others keep an empty value.
                    case "RIFILATURA_DOGHE": //---Ifia - rifilatura dei denti
                        if (GPItemPrint.readerType == FPReaderType.Doghe)
                        {
                            getValue = (MeasurementUnits.FormatDistance(GPItemPrint.RefillDoghe, true, false));
                        }
                        break;
                }
                // Value cells are styled whether or not the switch set a value.
                if (columnDetail.isBold == true)
                {
                    FppUtility.RepStyle.SetBoldCellStyle(offSTable.Cells[columnDetail.row, 1], getValue, false, AlignHorzEnum.Left, currentRegularFontSize, backColor);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(offSTable.Cells[columnDetail.row, 1], getValue, true, backColor, currentRegularFontSize);
                }

                if (tdrawing.tabShowGrid == true)
                { offSTable.Cells[columnDetail.row, 1].Style.Borders.All = LineDef.Default; }
                else
                { offSTable.Cells[columnDetail.row, 1].Style.Borders.All = LineDef.Empty; }
            }

            // The outer row takes the summed height, so the drawing and the label table share one
            // height.
            mainTable.Rows[0].Height = sumTabRowHeight;
            DxfDocument dxf = new DxfDocument();
            // Draws the .prn file into half the report width and the summed row height, at the
            // origin of the graphics.
            dxf.DrawDXFProfileDirectly(dxfGraphics.Graphics, 0, 0, ((FppUtility.RepWidth) / 2), (int)mainTable.Rows[0].Height.Value, singleDXFPath, true, false, false, 0d, "", 2d, false, 1, false);
            mainTable.Cells[0, 0].RenderObject = dxfGraphics;
            // The label/value table becomes the right-hand cell, and that cell gets default
            // borders on all sides.
            mainTable.Cells[0, 1].RenderObject = offSTable; //table cella completa tecnica
            mainTable.Cells[0, 1].CellStyle.Borders.All = LineDef.Default;

            return mainTable;
        }


    }
}
