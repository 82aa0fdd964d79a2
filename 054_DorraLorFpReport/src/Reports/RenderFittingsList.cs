/*
 * Builds the fittings list section of a printed report as a one-column C1 RenderTable whose rows
 * each hold a nested RenderTable for a class header, a set of column titles or one fitting. The
 * constructor reads page options, opens the query layer, loads printable classes and accessory
 * rounding data, renders every row and then appends the table to the document body.
 * RenderFittingsListTable either merges matching fittings from CurrentJob or lists each job item's
 * fittings, sorts them, and adds headers whenever the fitting Type or class changes. DrawTableData
 * turns one fitting into a row, using column settings from configuration and options read from the
 * main menu.
 */
using C1.C1Preview;
using DorraLor.Core.FPPro;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.Wpf.CC;
using DorraLor.FpReport.Wpf.Windows;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.Reports;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using DorraLor.FpPro.Dal_m.BL;
using BrareRel;
using FppTranslator;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// The report table itself: the one row and one column passed to base act as a container, and
    /// rows are inserted as the list grows, with cell 0 of each row holding a nested RenderTable.
    /// </summary>
    public class RenderFittingsList : RenderTable
    {
        /// <summary>
        /// Job items used to flatten fittings when items are not merged, to divide quantities per
        /// item, and to look up labels for the TIPO_2 column.
        /// </summary>
        private List<JobItemInfo> _jobItems;
        /// <summary>
        /// Main menu whose check boxes and tolerance text boxes are read at render time; it must be
        /// non-null for every rendering path.
        /// </summary>
        private MainMenuExp _mainMenuExp;
        /// <summary>
        /// Filled from QueryHandler.GetAllPrintableClass in the constructor.
        /// </summary>
        private List<GruppiStampaInfo> _lstPrintableClass;
        /// <summary>
        /// Per-accessory rounding data looked up by code, series and brand when the QUANTITA column
        /// is built for OTHERS fittings.
        /// </summary>
        private List<GruppiStampa.ACCDATA> _lstAccSilicone;
        /// <summary>
        /// Font size from the RENDERFITTINGSLIST page options, applied to every styled cell.
        /// </summary>
        private int _currentRegularFontSize;
        // Flag per tracciare break di pagina effettivi per numerare correttamente i totali
        private bool pgBroken = false;
        /// <summary>
        /// Counts class headers emitted by RenderByClassInfo; a value above 1 triggers blank
        /// separator rows and, optionally, a page break before the header.
        /// </summary>
        private int totClasses = 0;

        // Aggiunta per la gestione del default height
        int defaultTempHeight = 0;
        //variairiabile di delta header
        private double _deltaHeader = 0;
        //variabile di lavoro per abilitare o meno le voci ignorate
        private bool _ignoraVoce = false;
        /// <summary>
        /// Body height of the default template page, read in the constructor.
        /// </summary>
        private int _bodyHDefaultPage = 0;

        /// <summary>
        /// Passed by reference through the rendering helpers; starts at 1.
        /// </summary>
        private int totPgs =1;


        /// <summary>
        /// Report title; set only when deltaHeader is not positive, otherwise it stays empty.
        /// </summary>
        public String TitleMessage = String.Empty;

        /// <summary>
        /// Removes characters that cannot appear in a Windows file name (backslash, slash, colon,
        /// asterisk, question mark, angle brackets and pipe) so a fitting code can be used in a
        /// picture path.
        /// </summary>
        public string PurgeExtraCharInFitting(string codeToClean)
        {
            // For example, a code "AB/12*C" becomes "AB12C"; the double quote is not in the set
            // and is kept.
            return System.Text.RegularExpressions.Regex.Replace(codeToClean, @"[\\/:*?><|\\\\]", "");
        }

        public RenderFittingsList()
        {
        }

        /// <summary>
        /// deltaHeader above zero reserves a leading row and suppresses the title; voceEnable false
        /// turns off merging and enables per-item quantity division in DrawTableData.
        /// </summary>
        public RenderFittingsList(C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp, bool voceEnable, double deltaHeader = 0) : base(1, 1)
        {
            // Page options are read first because the font size they carry is needed by every cell
            // styled later.
            DrawPageOptions drawOpt = ConfigRead.ReadPageDrawOpt("RENDERFITTINGSLIST", "PAGEOPTIONS");
            _bodyHDefaultPage = Template.Default(doc).BodyHeightDefaultPage;
            _currentRegularFontSize = drawOpt.pageFontSize;
            this._mainMenuExp = mainMenuExp;
            this._jobItems = jobItems;
            this._deltaHeader = deltaHeader;

            // Chooses the connection string for the configured database type, defaulting to the
            // FPPro one and switching to the MySQL one when DbType says so.
            string ConnStr = FPPDbConnIni.FPPro.ConnectionString;


            if (FPProIni.System.DbType == (int)ConfigHelper.DBType.DB_MYSQL)
                ConnStr = FPPDbConnIni.FPProMySql.ConnectionString;

            // QueryHandler must be initialised before the two lookups below, which read the
            // printable classes and the accessory rounding list through it.
            QueryHandler.InitQueryHandler(ConnStr, FPProIni.System.MdbPath, FPProIni.System.DbType, FPProIni.System.SQLPath);
            _lstPrintableClass = QueryHandler.GetAllPrintableClass();
            _lstAccSilicone = QueryHandler.GetAllAccSilicon();

            //Settiamo la larghezza della tabella
            this.Width = FppUtility.RepWidth;

            // All rows are built before the table is added to the document body, so the document
            // receives a complete table.
            RenderLst(deltaHeader, voceEnable);

            // Appendo se stessa al documento (si aggiunge nella parte constainer)
            doc.Body.Children.Add(this);
        }

        /// <summary>
        /// Keeps the row cursor at 0 and passes it by reference so every helper inserts after the
        /// last row written.
        /// </summary>
        private void RenderLst(double deltaHeader, bool voceEnable)
        {
            // Valore di riga di default 0 per render
            int currRows = 0;

            // With a header offset, an extra row is inserted at position 0 before the list is
            // drawn.
            if (deltaHeader > 0)
            {
                // Prepariamo il render allocando uno spazio
                this.Rows.Insert(currRows);
            }

            // defaultTempHeight is the field value, which the class only initialises to 0.
            RenderFittingsListTable(defaultTempHeight, ref totPgs, ref currRows, voceEnable);

            // The title is set only for stand-alone lists; with a header offset TitleMessage stays
            // empty.
            if (deltaHeader <= 0)
            {
                // Mettiamo il titolo del report
                UpdateReportTitle();
            }
        }

        private void UpdateReportTitle()
        {
            // The second argument to GetValue is appended the same way as ":" in other calls of
            // this file; here it is empty.
            TitleMessage = FppTranslatorMsg.GetValue("DISTINTA_ACCESSORI", "");
        }



        /// <summary>
        /// Builds the nested class header table (label in cell 0, class name spanning four columns
        /// from cell 1) and, from the second header on, inserts two separator rows first, moving
        /// currRows past them so the caller places the header in the last inserted row.
        /// </summary>
        private RenderTable RenderByClassInfo(ref int defaultTempHeight, ref int totPgs, ref bool pgBroken,
            ref int currRows, ref int totClasses, string classTypeName)
        {
            // One row by six columns, matching the span of 4 given to cell 1 plus the label cell.
            RenderTable classTypeTable = new RenderTable(1, 6);

            // chiave maschera
            totClasses++;

            // chiave gestione riga bianca
            if (totClasses > 1)
            {
                // Aggiungiamo riga bianca
                Rows.Count += 1;
                // Pre-increment means the new row goes after the current one and currRows then
                // points at it.
                Rows.Insert(++currRows);
                Cells[currRows, 0].Text = " ";

                // Aggiungiamo riga bianca
                Rows.Count += 1;
                Rows.Insert(++currRows);
            }


            // The class label uses the translated "CLASSE" text with ":" appended.
            FppUtility.RepStyle.SetBoldCellStyle(classTypeTable.Cells[0, 0], FppTranslatorMsg.GetValue("CLASSE", ":"), false, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(classTypeTable.Cells[0, 1], classTypeName, false, true, _currentRegularFontSize);
            classTypeTable.Cells[0, 1].SpanCols = 4;
            return classTypeTable;
        }

        /// <summary>
        /// Inserts one new row and fills it with a nested table of bold column headings whose
        /// widths come from the FITLISTTABLE configuration; the Type decides which columns appear
        /// and where DESCRIZIONE goes.
        /// </summary>
        private void RenderFittingsListTitles(int defaultTempHeight, ref int totPgs, ref int currRows, short Type)
        {
            // Reads the same configuration sections as DrawTableData, so heading and data rows
            // share column count and widths.
            List<ColumnDetailExtended> columnsDetail = ConfigRead.ReadColDataExt("RENDERFITTINGSLIST", "FITLISTTABLE");
            TableDrawCUTL tableDef = ConfigRead.ReadTabDataCUTL("RENDERFITTINGSLIST", "FITLISTTABLE");
            Rows.Count += 1;
            Rows.Insert(++currRows);

            // Aggiungiamo le colonne di int(1 riga, 10 colonne]
            RenderTable tableRow = new RenderTable(1, tableDef.tabColCount);

            foreach (ColumnDetailExtended col in columnsDetail)
            {
                // index starts from the configured column and may be moved for ZERO33 below.
                int index = col.col;
                bool visible = true;

                // Length and size headings are hidden by default; only ZERO33 fittings show
                // MISURE.
                if (col.title == "LUNGHEZZA" || col.title == "MISURE")
                {
                    visible = false;
                }
                // For ZERO33 the description heading is placed one column to the right, e.g. a
                // configured column 3 becomes 4.
                if (Type == (int)FittingType.ZERO33)
                {
                    if (col.title == "DESCRIZIONE")
                    {
                        index = index + 1;
                    }
                    if (col.title == "MISURE")
                    {
                        visible = true;
                    }
                }
                else if (col.title == "DESCRIZIONE")
                {
                    // For other types the description heading spans two columns, as the
                    // description data cell does in DrawTableData.
                    tableRow.Cells[0, index].SpanCols = 2;
                }
                // Visibility here depends only on title and Type, not on the column's isVisible
                // setting.
                if (visible)
                {
                    // Impostiamo larghezza e testo colonna d basato su quanto definito in configrazione (contenuto nel DataSource della colonna)
                    tableRow.Cols[index].Width = col.colWidth;
                    FppUtility.RepStyle.SetBoldCellStyle(tableRow.Cells[0, index], FppTranslatorMsg.GetValue(col.title, ""), false, AlignHorzEnum.Left, _currentRegularFontSize, true);
                }
            }

            // The heading table occupies cell 0 of the row just inserted.
            Cells[currRows, 0].RenderObject = tableRow;
        }

        /// <summary>
        /// Emits all fitting rows. When items are ignored, equal fittings from CurrentJob are
        /// merged and their quantities summed; otherwise every fitting of every job item is listed
        /// separately. A new type or class starts a new header block.
        /// </summary>
        private void RenderFittingsListTable(int defaultTempHeight, ref int totPgs, ref int currRows, bool voceEnable)
        {
            // Impostiamo la boolean _ignoraVoce nel caso  che la voce sia disabilitata o meno
            // Se voceEnable è false dai preamboli di chiama RenderLst
            if (voceEnable == false) _ignoraVoce = voceEnable;
            else _ignoraVoce = (bool)_mainMenuExp.chkIgnoreItem_fit.IsChecked;

            // _ignoraVoce is true only when voceEnable is true and the "ignore item" box for
            // fittings is checked.
            if (_ignoraVoce)
            {
                // Accumulates merged fittings; entries are replaced rather than edited so the
                // source items in CurrentJob.FITItems are not changed.
                List<FPProItemData> temporaryFittingItems = new List<FPProItemData>();

                // Merging reads CurrentJob.FITItems rather than the _jobItems list passed to the
                // constructor.
                foreach (FPProItemData fitItem in CurrentJob.FITItems)
                {
                    FPProItemData itemFound = new FPProItemData();

                    // La find nel caso di GASKET è stata modificata rimuovendo la parte relativa alla 'gasket length' in modo tale che itemFound risulti trovato anche se è una gasket (Type==4)
                    if (fitItem.Type == (short)FittingType.GASKET)
                    {
                        // Gaskets match on brand, code and treatment name and colour only, so
                        // gaskets of different lengths merge into one entry whose length becomes a
                        // running total.
                        itemFound = temporaryFittingItems.Find(x => x.brand == fitItem.brand &&
                                                                    x.code == fitItem.code &&
                                                                    x.treatment.name == fitItem.treatment.name &&
                                                                    x.treatment.color == fitItem.treatment.color);
                    }
                    else
                    {
                        // Other fittings must also have the same length and height; two profiles
                        // that differ only in length stay separate.
                        itemFound = temporaryFittingItems.Find(x => x.brand == fitItem.brand &&
                                                                    x.code == fitItem.code &&
                                                                    x.treatment.name == fitItem.treatment.name &&
                                                                    x.treatment.color == fitItem.treatment.color &&
                                                                    x.length == fitItem.length &&
                                                                    x.height == fitItem.height);
                    }

                    if (itemFound == null)
                    {
                        if (fitItem.Type == (short)FittingType.GASKET)
                        {
                            // A copy is stored so the gasket's stored length can become the total
                            // length, e.g. length 1200 with FMultiply 2 is stored as 2400.
                            FPProItemData gasketItem = new FPProItemData(fitItem);
                            gasketItem.length = gasketItem.length * gasketItem.FMultiply;
                            temporaryFittingItems.Add(gasketItem);
                        }
                        else temporaryFittingItems.Add(fitItem);
                    }
                    else
                    {
                        // Calcola la quantità sommando itemFund.FMultiply e fitItem.FMultiply
                        FPProItemData itemToEdit = new FPProItemData(itemFound);
                        // The found entry is removed and a copy with summed values is added back,
                        // so the list holds one entry per match key.
                        temporaryFittingItems.Remove(itemFound);
                        // Quantities add up, e.g. FMultiply 2 and 3 give 5.
                        itemToEdit.FMultiply = itemToEdit.FMultiply + fitItem.FMultiply;

                        //Se il fitItem analizzato è di tipo GASKET
                        //Aggiungo in length del fitItem analizzato
                        if (fitItem.Type == (short)FittingType.GASKET)
                        {
                            // Continuing the gasket example, adding length 1000 with FMultiply 1
                            // to the stored 2400 gives 3400 and FMultiply 3.
                            itemToEdit.length = itemToEdit.length + fitItem.length * fitItem.FMultiply;
                        }

                        if (fitItem.Type == (short)FittingType.SILICONE)
                        {
                            // For silicone the integer multiply is set to the ceiling of the
                            // FMultiply held by the found entry, read from itemFound rather than
                            // the summed copy.
                            itemToEdit.multiply = (ushort)Math.Ceiling(itemFound.FMultiply);
                        }

                        temporaryFittingItems.Add(itemToEdit);
                    }
                }

                // Devo riordinare la lista
                if ((bool)_mainMenuExp.chkPrintProfilesByClass2.IsChecked)
                {
                    // With grouping by class the sort key order is classType, Type, brand, code;
                    // the header logic below relies on equal keys being adjacent.
                    temporaryFittingItems = temporaryFittingItems.OrderBy(x => x.classType).ThenBy(x => x.Type).ThenBy(x => x.brand).ThenBy(x => x.code).ToList();
                }
                else
                {
                    // Without grouping, items are ordered by Type, then brand and code, so each
                    // type forms one block.
                    temporaryFittingItems = temporaryFittingItems.OrderBy(x => x.Type).ThenBy(x => x.brand).ThenBy(x => x.code).ToList();
                }

                // Richiamiamo il metodo DrawTableData che disegna effettivamente la lista
                // Per i dati nella lista

                string curClassType = null;
                // 0 as the starting type means a fitting whose Type is 0 gets no header in
                // non-class mode while curClassType is still null.
                short curType = 0;
                // Toggled after each printed row to alternate background colour; this branch
                // starts with the first row coloured.
                bool enableColor = true;

                foreach (FPProItemData previousFitItem in temporaryFittingItems)
                {
                    // Silicone entries with zero quantity are left out entirely and do not toggle
                    // the row colour.
                    if (previousFitItem.Type == (short)FittingType.SILICONE && previousFitItem.FMultiply == 0)
                    {
                        continue;
                    }

                    // A block change is detected when either the type or the class differs from
                    // the previous printed row.
                    if (previousFitItem.Type != curType || previousFitItem.classType != curClassType)
                    {
                        if ((bool)_mainMenuExp.chkPrintProfilesByClass2.IsChecked)
                        {
                            // Repeats the outer test, so every block change in class mode produces
                            // a header.
                            if (previousFitItem.classType != curClassType || previousFitItem.Type != curType)
                            {
                                // Header text is the translated unit/type label, then the
                                // upper-case "CLASSE:" text only when a class name exists, then
                                // the class name.
                                RenderTable classType = RenderByClassInfo(ref defaultTempHeight, ref totPgs, ref pgBroken, ref currRows, ref totClasses,
                                    FppTranslatorMsg.TranlastorFitUM(previousFitItem.Type) + " " + (previousFitItem.classType != "" ? FppTranslatorMsg.GetValue("CLASSE", ":").ToUpper() : "") + previousFitItem.classType);
                                // When separate pages are requested, every class header after the
                                // first starts a new page.
                                if ((bool)_mainMenuExp.chkPrintInSeparetePage2.IsChecked && totClasses > 1)
                                {
                                    classType.BreakBefore = BreakEnum.Page;
                                }

                                // The header is placed in the row RenderByClassInfo last moved
                                // currRows to (row 0 for the very first header) and spans all
                                // columns of the container.
                                this.Cells[currRows, 0].RenderObject = classType;
                                this.Cells[currRows, 0].SpanCols = this.Cols.Count;

                                // Column headings follow each class header in a new row.
                                RenderFittingsListTitles(defaultTempHeight, ref totPgs, ref currRows, previousFitItem.Type);
                            }
                        }
                        else if (previousFitItem.Type != curType)
                        {
                            // Le y viene incrementata in ogni caso
                            Rows.Count += 1;
                            // In non-class mode only a change of Type produces a bold type label
                            // row followed by column headings.
                            Rows.Insert(++currRows);

                            FppUtility.RepStyle.SetBoldCellStyle(Cells[currRows, 0], FppTranslatorMsg.TranlastorFitUM(previousFitItem.Type), true, _currentRegularFontSize);

                            // Prima di impostare le intestazioni di colonna (titoli) aggiungiamo una riga vuota
                            RenderFittingsListTitles(defaultTempHeight, ref totPgs, ref currRows, previousFitItem.Type);
                        }
                    }

                    // The current type and class are recorded before drawing so the next item is
                    // compared with this one.
                    curType = previousFitItem.Type;
                    curClassType = previousFitItem.classType;

                    // Disegnamo il singolo item (chiamando il metodo helper apposito)
                    // e settiamo il valore all'interno della cella
                    RenderTable currTable = DrawTableData(previousFitItem, enableColor, voceEnable);

                    // Le y viene incrementata in ogni caso
                    Rows.Insert(++currRows);
                    // Each merged fitting occupies one new row after the last header or fitting
                    // row.
                    Cells[currRows, 0].RenderObject = currTable;

                    enableColor = !enableColor;
                }
            }
            else
            {
                // Non-merged path: collects every fitting of every job item, keeping duplicates so
                // each occurrence gets its own row.
                List<FPProItemData> temporaryFittingItemsList = new List<FPProItemData>();
                // Per ogni item della lista master DEVO GENERARE LISTA ACCESSORI STESSO PERCHé NON è STATO GENERATO

                foreach (JobItemInfo job in _jobItems)
                {
                    foreach (FPProItemData item in job.FITList)
                    {
                        temporaryFittingItemsList.Add(item);
                    }
                }

                // Ora riordiniamo la lista come la render della lista cartoon
                if ((bool)_mainMenuExp.chkPrintProfilesByClass2.IsChecked)
                {
                    // Here the class ordering puts Type before classType, unlike the merged path
                    // which sorts by class first.
                    List<FPProItemData> tooMuchThing = temporaryFittingItemsList.OrderBy(x => x.Type).ThenBy(x => x.classType).ThenBy(x => x.brand).ThenBy(x => x.code)
                                                                        .ToList<FPProItemData>();
                    // Usiamo come sorgente dati la lista ordinata
                    temporaryFittingItemsList = tooMuchThing;
                }
                else
                {
                    temporaryFittingItemsList = temporaryFittingItemsList.OrderBy(x => x.Type).ThenBy(x => x.brand).ThenBy(x => x.code).ToList();
                }

                // Richiamiamo il metodo DrawTableData che disegna effettivamente la lista
                // Per i dati nella lista

                string curClassType = null;
                short curType = 0;
                // This path starts with the first row uncoloured.
                bool enableColor = false;

                foreach (FPProItemData dataToRender in temporaryFittingItemsList)
                {
                    // Zero-quantity silicone is skipped here too.
                    if (dataToRender.Type == (short)FittingType.SILICONE && dataToRender.FMultiply == 0)
                    {
                        continue;
                    }

                    if (dataToRender.Type != curType || dataToRender.classType != curClassType)
                    {
                        if ((bool)_mainMenuExp.chkPrintProfilesByClass2.IsChecked)
                        {
                            if (dataToRender.classType != curClassType || dataToRender.Type != curType)
                            {
                                RenderTable classType = RenderByClassInfo(ref defaultTempHeight, ref totPgs, ref pgBroken, ref currRows,
                                    ref totClasses, FppTranslatorMsg.TranlastorFitUM(dataToRender.Type) + " " + (dataToRender.classType != "" ? FppTranslatorMsg.GetValue("CLASSE", ":").ToUpper() : "") + dataToRender.classType);
                                if ((bool)_mainMenuExp.chkPrintInSeparetePage2.IsChecked && totClasses > 1)
                                {
                                    classType.BreakBefore = BreakEnum.Page;
                                }

                                this.Cells[currRows, 0].RenderObject = classType;
                                this.Cells[currRows, 0].SpanCols = this.Cols.Count;

                                RenderFittingsListTitles(defaultTempHeight, ref totPgs, ref currRows, dataToRender.Type);
                            }
                        }
                        else if (dataToRender.Type != curType)
                        {
                            // Adds a row and inserts another before placing the bold type label in
                            // the inserted row.
                            Rows.Count += 1;
                            Rows.Insert(++currRows);

                            FppUtility.RepStyle.SetBoldCellStyle(Cells[currRows, 0], FppTranslatorMsg.TranlastorFitUM(dataToRender.Type), true, _currentRegularFontSize);
                            // Prima di impostare le intestazioni di colonna (titoli) aggiungiamo una riga vuota
                            RenderFittingsListTitles(defaultTempHeight, ref totPgs, ref currRows, dataToRender.Type);

                        }
                    }

                    // Le y viene incrementata in ogni caso
                    Rows.Count += 1;
                    // currRows advances here and again before the fitting table is placed, so only
                    // the row reached by the second increment receives the fitting.
                    Rows.Insert(++currRows);

                    // Disegnamo il singolo item (chiamando il metodo helper apposito)
                    // e settiamo il valore all'interno della cella
                    RenderTable currTable = DrawTableData(dataToRender, enableColor, voceEnable);

                    // The type and class are recorded after the row is drawn; the comparison at
                    // the top of the next iteration uses them.
                    curType = dataToRender.Type;
                    curClassType = dataToRender.classType;

                    // Le y viene incrementata in ogni caso
                    Rows.Insert(++currRows);
                    Cells[currRows, 0].RenderObject = currTable;

                    enableColor = !enableColor;
                }
            }
        }
        /// <summary>
        /// Builds one fitting row as a nested table with one cell per configured column, filling
        /// each cell from the fitting according to the column title. backColor toggles shading;
        /// voceEnable false allows quantities to be divided by item quantity.
        /// </summary>
        public RenderTable DrawTableData(FPProItemData fitItem, bool backColor, bool voceEnable)
        {
            // Configuration is read again on every call, so each row uses the same column layout
            // as the headings.
            List<ColumnDetailExtended> columnsDetail = ConfigRead.ReadColDataExt("RENDERFITTINGSLIST", "FITLISTTABLE");
            TableDrawCUTL tableDef = ConfigRead.ReadTabDataCUTL("RENDERFITTINGSLIST", "FITLISTTABLE");

            // Aggiungiamo le colonne di int(1 riga, 10 colonne]
            RenderTable itemRow = new RenderTable(1, tableDef.tabColCount);

            // Any exception while filling cells is logged and the partly filled row is still
            // returned.
            try
            {
            // Alternate shading is cancelled for the whole row when the table configuration
            // disables it.
            if (tableDef.tabAlternateColor == false) backColor = false;
                // Normal row height; it is tripled below when a picture is found.
                int rowHeight = tableDef.tabRowHeight;
            // Inseriamo i dati prelevati all'interno dei vari campi della riga appena inseritata
            foreach (ColumnDetailExtended col in columnsDetail)
            {
                    // Cell text; it stays empty for columns the switch does not handle.
                    string data = string.Empty;
                    bool visible = col.isVisible;
                    int index = col.col;

                // Titles not listed in the switch keep empty data but are still styled and sized
                // below if visible.
                switch (col.title)
                {
                    default:
                        break;
                    case "ANTEPRIMA":

                            // A hidden preview column gets no picture and is then skipped by the
                            // visibility check after the switch.
                            if (visible == false) break;

                            // The picture keeps its proportions, is centred and is neither
                            // stretched nor tiled.
                            itemRow.Cells[0, col.col].CellStyle.ImageAlign.KeepAspectRatio = true;
                            itemRow.Cells[0, col.col].CellStyle.ImageAlign.StretchHorz = false;
                            itemRow.Cells[0, col.col].CellStyle.ImageAlign.StretchVert = false;
                            itemRow.Cells[0, col.col].CellStyle.ImageAlign.TileVert = false;
                            itemRow.Cells[0, col.col].CellStyle.ImageAlign.TileHorz = false;
                            itemRow.Cells[0, col.col].CellStyle.ImageAlign.BestFit = false;
                            itemRow.Cells[0, col.col].CellStyle.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                            itemRow.Cells[0, col.col].CellStyle.ImageAlign.AlignVert = ImageAlignVertEnum.Center;

                            // Picture files are looked up as FitPicsPath + brand\series\code with
                            // the code purged of file-name characters, e.g. brand "B", series
                            // "S1", code "A/1" gives ...B\S1\A1.dxf.
                            String path = FPProIni.System.FitPicsPath + fitItem.brand + "\\" + fitItem.series + "\\" + PurgeExtraCharInFitting(fitItem.code) + ".dxf";
                            String pathJpg = FPProIni.System.FitPicsPath + fitItem.brand + "\\" + fitItem.series + "\\" + PurgeExtraCharInFitting(fitItem.code) + ".jpg";
                            String pathBmp = FPProIni.System.FitPicsPath + fitItem.brand + "\\" + fitItem.series + "\\" + PurgeExtraCharInFitting(fitItem.code) + ".bmp";

                            // A DXF drawing has priority over a JPG, and a JPG over a BMP; only
                            // the first existing file is used.
                            if (File.Exists(path))
                            {
                                // The DXF is rendered to an image no larger than 100 by 100,
                                // keeping its proportions.
                                itemRow.Cells[0, col.col].Image = new DxfDocument().
                                  CreateImageFromFile(path,
                              new System.Drawing.Size(100, 100),         // maximum allowable size
                              true,         // keep proportions
                              false, false, //bool addExplodeCircleToSnapShot, bool dontWriteTitle
                              0, null);

                                // Rows with a picture are three times the configured height so the
                                // image has room; rowHeight carries this to the final row height.
                                itemRow.Rows[0].Height = tableDef.tabRowHeight * 3;
                                rowHeight = tableDef.tabRowHeight * 3;

                            }
                            else if (File.Exists(pathJpg))
                            {
                                System.Drawing.Bitmap picture = new System.Drawing.Bitmap(pathJpg);
                                itemRow.Cells[0, col.col].Image = picture;
                                itemRow.Rows[0].Height = tableDef.tabRowHeight * 3;
                                rowHeight = tableDef.tabRowHeight * 3;
                            }
                            else if (File.Exists(pathBmp))
                            {
                                System.Drawing.Bitmap picture = new System.Drawing.Bitmap(pathBmp);
                                itemRow.Cells[0, col.col].Image = picture;
                                itemRow.Rows[0].Height = tableDef.tabRowHeight * 3;
                                rowHeight = tableDef.tabRowHeight * 3;
                            }
                            else
                            {
                                // With no picture file the cell gets no image and the row keeps
                                // its normal height.
                                itemRow.Cells[0, col.col].Image = null;
                            }


                            // The preview column width is set here because the code after the
                            // switch skips ANTEPRIMA.
                            itemRow.Cols[col.col].Width = col.colWidth;
                            break;
                        case "MARCA":
                            data = fitItem.brand;
                            break;
                        case "CODICE_COLORE":
                            // When the fitting needs a colour, the text joins code, treatment name
                            // and any non-empty colour and description with " - ", e.g. "A12 - RAL
                            // - 9010".
                            if (fitItem.NeedColor != 0)
                            {
                                string code;
                                // An alternative code, when not empty, replaces the regular code
                                // in the coloured text.
                                if (fitItem.AltCode != "")
                                {
                                    code = fitItem.AltCode + " - " + fitItem.treatment.name;
                                    if (fitItem.treatment.color != "") code += " - " + fitItem.treatment.color;
                                    if (fitItem.treatment.description != "") code += " - " + fitItem.treatment.description;
                                }
                                else
                                {
                                    code = fitItem.code + " - " + fitItem.treatment.name;
                                    if (fitItem.treatment.color != "") code += " - " + fitItem.treatment.color;
                                    if (fitItem.treatment.description != "") code += " - " + fitItem.treatment.description;
                                }
                                data = code;
                            }
                            else
                            {
                                // Fittings without a colour show only their code.
                                data = fitItem.code;
                            }
                            break;
                        case "QUANTITA":
                            {
                                // SONO IN STAMPA SINGOLO ARTICOLO SENZA ACCESSORI SEPARATI
                                if (fitItem.Type == (short)FittingType.OTHERS)
                                {
                                    // With a header offset (single-item printing) OTHERS
                                    // quantities are printed unrounded.
                                    if (_deltaHeader > 0)
                                    {
                                        if (voceEnable)
                                        {
                                            data = fitItem.FMultiply.ToString();
                                        }
                                        else
                                        {
                                            if ((bool)_mainMenuExp.chkFitSeparateFromItemLstOne.IsChecked)
                                            {
                                                // With separate fittings, the total is divided by
                                                // the first job item's quantity, e.g. 6 over 3 items
                                                // prints 2.
                                                double multiply = fitItem.FMultiply / (_jobItems[0].quantity);
                                                data = multiply.ToString();
                                            }
                                            else
                                            {
                                                data = fitItem.FMultiply.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //Dalla logica di produzione, per qualche oscura ragione
                                        //se ho due o tre item differenti il numero DI TUTTI gli item sarà moltiplicato per due o tre in produzione
                                        GruppiStampa.ACCDATA AccStmpInfo = _lstAccSilicone.Find(x => x.codice == fitItem.code && x.serie == fitItem.series && x.marca == fitItem.brand);
                                        if (!voceEnable)
                                        {
                                            if ((bool)_mainMenuExp.chkFitSeparateFromItemLstOne.IsChecked)
                                            {
                                                // arrotonda 1 rounds the per-item quantity up, e.g.
                                                // 7 over 3 items prints 3.
                                                if (AccStmpInfo.codice != null && AccStmpInfo.arrotonda == 1)
                                                {
                                                    double multiply1 = Math.Ceiling((double)fitItem.FMultiply / _jobItems[0].quantity);
                                                    data = multiply1.ToString();

                                                }
                                                else
                                                    if (AccStmpInfo.codice != null && AccStmpInfo.arrotonda == 0)
                                                {
                                                    // arrotonda 0 prints the exact division, e.g. 7 over
                                                    // 3 prints 2.333....
                                                    double multiply1 = (double)fitItem.FMultiply / _jobItems[0].quantity;
                                                    data = multiply1.ToString();
                                                }
                                                else
                                                {
                                                    // Without rounding data the total is rounded up
                                                    // first and then divided, e.g. 6.5 over 2 prints
                                                    // 3.5.
                                                    double multiply3 = Math.Ceiling((double)fitItem.FMultiply) / _jobItems[0].quantity;
                                                    data = multiply3.ToString();
                                                }
                                                // Leaves the QUANTITA case here so the undivided
                                                // computation below does not overwrite the result.
                                                break;
                                            }
                                        }

                                        // IN TUTTI QUESTI CASI, NON ABBIAMO PERSONALIZZAZIONI

                                        GruppiStampa.ACCDATA AccStmpInfo2 = _lstAccSilicone.Find(x => x.codice == fitItem.code && x.serie == fitItem.series && x.marca == fitItem.brand);

                                        // Undivided totals: arrotonda 1 and missing data both
                                        // round up, e.g. 2.4 prints 3; arrotonda 0 prints the
                                        // value as is.
                                        if (AccStmpInfo2.codice != null && AccStmpInfo2.arrotonda == 1)
                                        {
                                            double multiply3 = Math.Ceiling((double)fitItem.FMultiply);
                                            data = multiply3.ToString();
                                        }
                                        else
                                            if (AccStmpInfo2.codice != null && AccStmpInfo2.arrotonda == 0)
                                        {
                                            data = fitItem.FMultiply.ToString();
                                        }
                                        else
                                        {
                                            double multiply = Math.Ceiling(fitItem.FMultiply);
                                            data = multiply.ToString();
                                        }
                                    }
                                }
                                else if (fitItem.Type == (short)FittingType.ZERO33 || fitItem.Type == (short)FittingType.TUBES)
                                {
                                    // For ZERO33 and TUBES the cell shows "quantity X length".
                                    double qty = fitItem.FMultiply;

                                    if (voceEnable == false)
                                    {
                                        if ((bool)_mainMenuExp.chkFitSeparateFromItemLstOne.IsChecked)
                                        {
                                            try
                                            {
                                                // The quantity is divided by the quantity of the job
                                                // item this fitting belongs to; if the lookup fails,
                                                // the exception is ignored and qty keeps the total.
                                                JobItemInfo recoveredInfoItem = _jobItems.Find(x => x.item == fitItem.item);
                                                qty = qty / recoveredInfoItem.quantity;
                                            }
                                            catch(Exception )
                                            {
                                            }
                                        }
                                    }

                                    //Modificare length senza modificare xml
                                    double len = fitItem.length;
                                    // The tolerance text is read as a percentage: commas become
                                    // dots and only the part before the first space is used, so
                                    // "2,5 %" becomes 2.5.
                                    string toleranceLPercentualValue = _mainMenuExp.txtLinearToleranceFittingsLst.Text.Replace(',', '.');
                                    toleranceLPercentualValue = toleranceLPercentualValue.Split(' ')[0];
                                    // Length grows by the tolerance, e.g. 1000 with 2.5 gives
                                    // 1025; the invariant culture makes the dot the decimal
                                    // separator.
                                    len = len + (len * Convert.ToDouble(toleranceLPercentualValue, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) / 100);
                                    string strLen = MeasurementUnits.FormatDistance(len, true, false, 1, 3, false, false);

                                    data = strLen;

                                    // The result reads like "4 X 1025" with the length formatted
                                    // by MeasurementUnits.
                                    data = qty.ToString() + " X " + strLen;
                                    break;
                                }
                                else if (fitItem.Type == (short)FittingType.GASKET)
                                {
                                    // Gaskets print only a total length, with no separate
                                    // quantity.
                                    double len = 0;
                                    // Merged gaskets already hold their total length; otherwise
                                    // length is multiplied by the quantity, e.g. 1200 times 2
                                    // gives 2400.
                                    if (_ignoraVoce) len = fitItem.length;
                                    else len = fitItem.length * fitItem.FMultiply;

                                    // The gasket tolerance uses its own text box but the same
                                    // parsing as the linear tolerance.
                                    string toleranceLPercentualValue = _mainMenuExp.txtGasketToleranceFittingsLst.Text.Replace(',', '.');
                                    toleranceLPercentualValue = toleranceLPercentualValue.Split(' ')[0];
                                    len = len + (len * Convert.ToDouble(toleranceLPercentualValue, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) / 100);

                                    if (!voceEnable)
                                    {
                                        if ((bool)_mainMenuExp.chkFitSeparateFromItemLstOne.IsChecked)
                                        {
                                            // With separate fittings, the gasket length is divided
                                            // by the first job item's quantity.
                                            len = len / _jobItems[0].quantity;
                                        }
                                    }

                                    data = MeasurementUnits.FormatDistance(len, false, true, -1, -1, false, false);
                                }
                                // For any other Type, data stays empty.
                                break;
                            }
                    case "DESCRIZIONE":
                            // The description cell spans two columns below, matching the
                            // description heading of non-ZERO33 types.
                            data = fitItem.Description;
                            break;
                        case "LUNGHEZZA":
                            // Length is never printed as its own column.
                            visible = false;
                            break;
                        case "MISURE":
                            if (fitItem.Type == (short)FittingType.ZERO33)
                            {
                                // ZERO33 fittings show length X height, each formatted by
                                // MeasurementUnits; other types hide this column.
                                data = MeasurementUnits.FormatDistance(fitItem.length, true, false, 1, 3, false, false) + "X" + MeasurementUnits.FormatDistance(fitItem.height, true, false, 1, 3, false, false);
                            }
                            else
                            {
                                visible = false;
                            }

                            break;
                        case "VOCE_2":
                            // Merged rows may come from several items, so the item number is shown
                            // as "-".
                            if (_ignoraVoce)
                            {
                                data = "-";
                            }
                            else
                            {
                                data = fitItem.item.ToString();
                            }

                            break;
                        case "TIPO_2":
                            if (_ignoraVoce)
                            {
                                data = "-";
                            }
                            else
                            {
                                // The type label comes from the job item whose item number matches
                                // the fitting.
                                data = _jobItems.Find(x => x.item == fitItem.item).label;
                            }
                            break;
                    }

                    // Hidden columns get no width or style; the preview column was already handled
                    // in its case.
                    if (visible == false || col.title == "ANTEPRIMA") continue;

                    itemRow.Cols[index].Width = col.colWidth;

                    if (col.title == "DESCRIZIONE")
                    {
                        itemRow.Cells[0, index].SpanCols = 2;
                    }
                    // Bold or regular style follows the column configuration; both receive the
                    // row's shading flag.
                    if (col.isBold)
                    {
                        FppUtility.RepStyle.SetBoldCellStyle(itemRow.Cells[0, index], data, false, AlignHorzEnum.Left, _currentRegularFontSize, backColor);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(itemRow.Cells[0, index], data, false, backColor, _currentRegularFontSize);
                    }

                    // Cell borders follow the table's grid setting, default lines or none.
                    if (tableDef.tabShowGrid)
                    {
                        itemRow.Cells[0, index].Style.Borders.All = LineDef.Default;
                    }
                    else
                    {
                        itemRow.Cells[0, index].Style.Borders.All = LineDef.Empty;
                    }
                }

                // Applies either the configured height or the tripled height set by the preview
                // column.
                itemRow.Height = rowHeight;
            }
            catch (Exception ex)
            {
                // The exception message is appended to mylog.txt under the user's application data
                // folder in DorraLor\FP_PRO.
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string fileName = "mylog.txt";
                File.AppendAllText(Path.Combine(appDataPath, @"DorraLor" + Path.DirectorySeparatorChar + "FP_PRO" + Path.DirectorySeparatorChar + fileName),
                    "ERXCEPTION!!!!! = " + ex.Message);
            }

            // The row is returned even after a logged exception, so the caller always places a
            // table in the list.
            return itemRow;
        }

    }
}
