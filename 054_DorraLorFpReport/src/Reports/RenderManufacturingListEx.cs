/*
 * Builds a C1 print-document table that lists one job item for manufacturing. The table starts
 * with a header block holding a drawing and the item's details, followed by profile groups (each
 * with optional machining rows), glasses, panels and fittings. Only the three-argument constructor
 * fills the table: it lays out the fixed rows and column widths, then calls AddProfSectionMac
 * (which ends by running AddGlass and AddPanels) and then AddFittings. Each section inserts its
 * rows just before the table's current last row, so sections stack downward in call order and that
 * last row stays at the bottom. Data comes from the JobItemInfo lists, from per-item text files in
 * the job's DXF folder, from configuration flags compared with "YES" or "MM", and from controls on
 * MainMenuExp.
 */
namespace DorraLor.FpReport.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using System.Drawing;
    using System.IO;
    using DorraLor.FpReport.Wpf.CC;
    using DorraLor.FpReport.DataSources;
    using DorraLor.Core.FPPro;
    using C1.C1Preview;
    using BrareRel;

    /// <summary>Classe per la renderizzazione della distinta di produzione.</summary>
    public class RenderManufacturingListEx : RenderTable
    {
        /// <summary>
        /// Column count of the outer table. Section titles and profile rows span all 12 columns,
        /// while machining rows span TOT_COLS - 1 starting at column 1.
        /// </summary>
        private const int TOT_COLS = 12;
        /// <summary>
        /// Supplies the value-index lookups for the item data arrays, the machining quota used by
        /// RenderMacInfo, and the check box that decides whether machining rows are printed.
        /// </summary>
        private MainMenuExp _mainMenuExp;
        /// <summary>
        /// The constructor seeds this with 0, and AddProfMac then passes it to RenderMacInfo
        /// together with totPgs and defaultTempHeight for every machining row.
        /// </summary>
        private List<int> lstCellsPgHeaderRowIndex = new List<int>();
        private int totPgs = 1;
        /// <summary>
        /// The constructor fills this with the translated title text so that callers can read it;
        /// the table built here does not place it in any cell.
        /// </summary>
        public string TitleMessage = string.Empty;

        /// <summary>
        /// The item whose header fields and whose LST, LSA, MAC, GLS, PAN and FIT lists feed every
        /// section of the table.
        /// </summary>
        private JobItemInfo _jobItemInfo;
        /// <summary>
        /// Font size read from the page options and passed to every cell-style call, so all text in
        /// the table uses the same size.
        /// </summary>
        private int _currentRegularFontSize;
        /// <summary>
        /// Line width read from the page options; it is used only to derive the pen width for the
        /// DXF drawing in the header.
        /// </summary>
        private int _currentRegularLineWidth;

        /// <summary>
        /// Body height of the page template, chosen in the constructor according to whether the
        /// cut-list renderer is still on page 0.
        /// </summary>
        private int defaultTempHeight;
        /// <summary>
        /// Row index of the first profile class title. It stays 0 until the first group is added;
        /// because that row index is always at least 4, the value 0 can mean "not set yet".
        /// </summary>
        private int _indexFirstProfAdded = 0;

        /// <summary>
        /// This field is static, so all instances share it. AddProfSectionMac sets it to each
        /// profile it builds, and FindProfByCodeAndDescr compares against it.
        /// </summary>
        private static ProfileManLstview _currentProf;

        /// <summary>
        /// Row cursor used by AddFittings: the row currently being filled in the active fitting
        /// column.
        /// </summary>
        private int _currentFitInd;
        #region Inizializzazioni

        /// <summary>Costruttore della classe <see cref="RenderManufacturingListEx"/>.</summary>
        public RenderManufacturingListEx()
        {
        }
        /// <summary>
        /// base(3, TOT_COLS) starts with 3 rows of 12 columns. The constructor then reshapes these
        /// rows and calls the section builders, and the order of those steps matters.
        /// </summary>
        public RenderManufacturingListEx(C1PrintDocument doc, JobItemInfo jobItemInfo, MainMenuExp mainMenuExp)
            : base(3, TOT_COLS)
        {

            this._mainMenuExp = mainMenuExp;
            this._jobItemInfo = jobItemInfo;

            // Reads the font size and line width from the RENDERMANUFACTURINGLIST section,
            // PAGEOPTIONS key of the configuration.
            var pageOptions = Config.ConfigRead.ReadPageDrawOpt("RENDERMANUFACTURINGLIST", "PAGEOPTIONS");
            this._currentRegularFontSize = pageOptions.pageFontSize;
            this._currentRegularLineWidth = pageOptions.pageLineDrawWidth;
            this.lstCellsPgHeaderRowIndex.Add(0);

            // Uses the first-page body height when the cut-list renderer's current page number is
            // 0, and the default-page body height otherwise.
            if (RendererCutList.CurrentRepPageNumber == 0)
            {
                 defaultTempHeight = Template.Default(doc).BodyHeightFirstPage;
            }
            else
            {
                defaultTempHeight = Template.Default(doc).BodyHeightDefaultPage;
            }

            TitleMessage = FppTranslator.FppTranslatorMsg.GetValue("DISTINTA_DI_FABR", "");
            // Inserting at 0 grows the table to 4 rows and shifts the original three rows to
            // indices 1 to 3. Row 0 becomes a 5-unit spacer.
            this.Rows.Insert(0);
            this.Rows[0].Height = 5f;

            // Row 2, one of the original rows after the shift, holds the whole header table across
            // all 12 columns.
            this.Cells[2, 0].SpanCols = TOT_COLS;
            this.Cells[2, 0].RenderObject = TablePageHeader();

            // Inserting at 3 pushes the old row 3 to index 4, giving rows 0 spacer, 1, 2 header, 3
            // thin separator and 4 last. All later sections insert before that last row.
            this.Rows.Insert(3);
            this.Rows[3].Height = 2f;

            this.Cells[3, 0].SpanCols = TOT_COLS;
            this.Cells[1, 0].SpanCols = TOT_COLS;

            // Widths are set for columns 0 to 10; column 11 keeps the table's default width.
            this.Cols[0].Width = 20f;
            this.Cols[1].Width = 60f;
            this.Cols[2].Width = 20f;
            this.Cols[3].Width = 15f;
            this.Cols[4].Width = 25f;
            this.Cols[5].Width = 15f;
            this.Cols[6].Width = 10f;
            this.Cols[7].Width = 35f;
            this.Cols[8].Width = 35f;
            this.Cols[9].Width = 35f;
            this.Cols[10].Width = 35f;


            // The section-separator line on top of row 3 divides the header block from the list
            // sections below it.
            Cells[3, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

            // Profiles, and with them glasses and panels, must run before fittings. Each builder
            // appends before the current last row, so this call order is the printed order.
            this.AddProfSectionMac();
            this.AddFittings();

        }

        #endregion Inizializzazioni

        #region Funzioni di Rendering

        /// <summary>Genera la tabella di intestazione pagina.</summary>
        /// <returns>La tabella generata.</returns>
        private RenderTable TablePageHeader()
        {
            // Header grid of 10 rows by 8 columns. Column 0 holds the drawing, column 1 the
            // labels, and columns 2 to 7 the values.
            var table = new RenderTable(10, 8);
            table.Cols[0].Width = 80f;
            table.Cols[1].Width = 20f;
            table.Cols[7].Width = 30f;
            // The loop covers columns 2 through 7, so after it every column from 2 to 7 is 23
            // wide, column 7 included.
            for (int i = 2; i < 8; i++)
            {
                table.Cols[i].Width = 23f;
            }

            // Rows 0 to 8 get a height of 3.7; row 9 keeps the default height.
            for (int irow = 0; irow < 9; irow++)
            {
                table.Rows[irow].Height = 3.7f;
            }

            // ShowBarCode must equal "YES" exactly. In that case the drawing cell spans 9 rows,
            // leaving row 9, column 0 for the barcode; otherwise it covers all 10 rows.
            if (DorraLor.Core.FPPro.FPProIni.General.ShowBarCode == "YES")
            {
                table.Cells[0, 0].SpanRows = 9;  
            }
            else
            {
                table.Cells[0, 0].SpanRows = 10;
            }
            
            // For each label row, the value cell starting at column 2 spans 6 columns, through
            // column 7.
            for (int irow = 1; irow < 9; irow++)
            {
                table.Cells[irow, 2].SpanCols = 6;
                table.Cells[irow, 3].SpanCols = 6;
            }

            RenderGraphics g = new RenderGraphics();
            // D3 pads the item number to at least three digits: item 7 gives "_007.PRN" in the
            // job's DXF folder, and item 1234 gives "_1234.PRN".
            string fileName = Path.Combine(CurrentJob.FullDxfPath, "_" + string.Format("{0:D3}{1}", this._jobItemInfo.item, ".PRN"));
            string layers = "_MODEL,QUOTE,_PRM,LABEL,GPLABEL";
            DxfDocument dxfDoc = new DxfDocument();
            // The pen width argument uses integer division: a configured line width of 12 gives 2,
            // and a width of 4 gives 0. The drawing goes onto the RenderGraphics surface that
            // fills cell (0,0).
            dxfDoc.DrawDXFProfileDirectly(g.Graphics, 10, -10, 10, 10, fileName, false, false, false, 0, layers, 0.3, false, this._currentRegularLineWidth / 5, false);

            table.Cells[0, 0].RenderObject = g;
            table.Cells[0, 0].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
            table.Cells[0, 0].Style.ImageAlign.AlignVert = ImageAlignVertEnum.Center;
            // Row 0 holds the item number in column 1, the type label in column 2, length x height
            // in column 4 and the area in column 7.
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("VOCE_2", "")+" " + this._jobItemInfo.item.ToString(), true, this._currentRegularFontSize);
  
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("TIPO", "")+" " + this._jobItemInfo.label, true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(
                table.Cells[0, 4],
                FppTranslator.FppTranslatorMsg.GetValue("MISURE", "")+" " + string.Format(
                    "{0}x{1}",
                    MeasurementUnits.FormatDistance(this._jobItemInfo.length, true, false, -1, -1, false, false),
                    MeasurementUnits.FormatDistance(this._jobItemInfo.height, true, false, -1, -1, false, false)),
                true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[0, 7], string.Format("{0} {1}", FppTranslator.FppTranslatorMsg.GetValue("AREA",""), MeasurementUnits.FormatArea(this._jobItemInfo.area, true, 2, 3)), true, this._currentRegularFontSize);
            // Rows 1 to 7 follow one pattern: a bold translated label in column 1 and the item's
            // value in column 2.
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[1, 1], FppTranslator.FppTranslatorMsg.GetValue("DESCRIZIONE", ""), true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[1, 2], this._jobItemInfo.description, true, false, this._currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[2, 1], FppTranslator.FppTranslatorMsg.GetValue("Quantita_ABR", ":"), true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[2, 2], this._jobItemInfo.quantity.ToString(), true, false, this._currentRegularFontSize);
            
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[3, 1], FppTranslator.FppTranslatorMsg.GetValue("SERIE",""), true, this._currentRegularFontSize);
            // Series, fitting series, glass codes and panel codes come pre-joined from
            // JobItemInfo; only the profile series call is given '/' as its separator.
            FppUtility.RepStyle.SetCellStyle(table.Cells[3, 2], this._jobItemInfo.GetFilteredProfileSeries('/'), true, false, this._currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[4, 1], FppTranslator.FppTranslatorMsg.GetValue("TRATTAMENTO", ":"), true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[4, 2], this._jobItemInfo.externalTreatment + " " + this._jobItemInfo.internalTreatment, true, false, this._currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[5, 1], FppTranslator.FppTranslatorMsg.GetValue("ACCESSORIO", ":"), true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[5, 2], this._jobItemInfo.GetFilteredFittingsSeries(), true, false, this._currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[6, 1], FppTranslator.FppTranslatorMsg.GetValue("VETRO_2", ":"), true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[6, 2], this._jobItemInfo.GetFilteredGlassesCodeTreat(), true, false, this._currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[7, 1], FppTranslator.FppTranslatorMsg.GetValue("PANNELLO_2", ":"), true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[7, 2], this._jobItemInfo.GetFilteredPanelsCode(), true, false, this._currentRegularFontSize);
            // The spans for row 0 are applied after the text is set, so the type and measures
            // cells widen over their neighbours.
            table.Cells[0, 2].SpanCols = 2;
            table.Cells[0, 4].SpanCols = 3;
            table.Cells[0, 5].SpanCols = 2;

            // Per-item text file, for example "dmlist_007.txt" for item 7. When the file is
            // absent, messageTxt stays empty and row 8 shows an empty value.
            string pathfile = Path.Combine(CurrentJob.FullDxfPath, "dmlist_" + string.Format("{0:D3}{1}", this._jobItemInfo.item, ".txt"));
            string messageTxt = "";
            if (File.Exists(pathfile))
            {
                messageTxt = File.ReadAllText(pathfile);
            }

            // The '|' separators become spaces first; then the tokens ID_V and ID_H are replaced
            // with translated text. String.Replace matches these tokens case-sensitively.
            messageTxt = messageTxt.Replace('|', ' ');
            messageTxt = messageTxt.Replace("ID_V", FppTranslator.FppTranslatorMsg.GetValue("IDL_L_2", "").ToString());
            messageTxt = messageTxt.Replace("ID_H", FppTranslator.FppTranslatorMsg.GetValue("IDL_H_2", "").ToString());
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[8, 1], FppTranslator.FppTranslatorMsg.GetValue("QUOTE", ":"), true, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[8, 2], messageTxt, true, false, this._currentRegularFontSize);

            // The barcode goes into the row-9 cell that the drawing leaves free when ShowBarCode
            // is "YES", centred in both directions.
            if (DorraLor.Core.FPPro.FPProIni.General.ShowBarCode == "YES")
            {
                FppUtility.RepStyle.SetCellBarCode(table.Cells[9, 0], _jobItemInfo.BarCode, _jobItemInfo.item, CurrentJob.JobIsOrder);
                table.Cells[9, 0].Style.TextAlignVert = AlignVertEnum.Center;
                table.Cells[9, 0].Style.TextAlignHorz = AlignHorzEnum.Center;
            }

            // Row 9 always carries the notes label in column 1 and the item note in column 2,
            // whatever the barcode setting.
            table.Cells[9, 2].SpanCols = 6;
            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[9, 1], FppTranslator.FppTranslatorMsg.GetValue("NOTE" , ""), false, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[9, 2], this._jobItemInfo.note, false, false, this._currentRegularFontSize);
            table.Cells[9, 4].SpanCols = 4;
            table.Cells[8, 2].SpanCols = 6;

            // The position is given as C1 expressions. The Y expression subtracts the previous
            // object's height from itself and so evaluates to zero.
            table.X = "prev.right";
            table.Y = "prev.height-prev.height";
            return table;
        }

        #region InsertProf

        /// <summary>Aggiunge la sezione che contiene i profili e quella delle lavorazioni.</summary>
        private void AddProfSectionMac()
        {
            // Alternating shading flag. It is set to true at each group header, so the first
            // profile of every class is shaded.
            bool setBackColor = false;
            List<ProfileManLstview> lstAll = new List<ProfileManLstview>();


            // LST entries: both angles come from the MachiningsList value indices for the entry's
            // mirroring, and the length comes from the CuttingList index. The multiply field is
            // used as the quantity and classe as the class.
            for (int i = 0; i < this._jobItemInfo.LSTList.Count; i++)
            {
                FPProItemData lst = this._jobItemInfo.LSTList[i];
                double angleSx = lst.Values[_mainMenuExp.GetValuesIdx_AngoloSx(MainMenuExp.ValuesIdxType.MachiningsList, lst.ProfileMirroring)];
                double angleDx = lst.Values[_mainMenuExp.GetValuesIdx_AngoloDx(MainMenuExp.ValuesIdxType.MachiningsList, lst.ProfileMirroring)];
                // Rounding to 2 decimals turns an angle such as 44.996 into 45 and 89.9949 into
                // 89.99 before it is printed.
                angleSx = Math.Round(angleSx, 2);
                angleDx = Math.Round(angleDx, 2);
                _currentProf = new ProfileManLstview(lst.ElementTypeDescription, lst.code, lst.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingList)], lst.multiply, lst.classe, angleSx, angleDx, lst.id, lst.item, lst.barCode);
                lstAll.Add(_currentProf);
            }

            // LSA entries are built the same way, but the length comes from the CuttingListArc
            // index, and the quantity and classType fields are used directly.
            for (int i = 0; i < this._jobItemInfo.LSAList.Count; i++)
            {
                FPProItemData lsa = this._jobItemInfo.LSAList[i];
                double angleSx = lsa.Values[_mainMenuExp.GetValuesIdx_AngoloSx(MainMenuExp.ValuesIdxType.MachiningsList, lsa.ProfileMirroring)];
                double angleDx = lsa.Values[_mainMenuExp.GetValuesIdx_AngoloDx(MainMenuExp.ValuesIdxType.MachiningsList, lsa.ProfileMirroring)];
                angleSx = Math.Round(angleSx, 2);
                angleDx = Math.Round(angleDx, 2);
                _currentProf = new ProfileManLstview(lsa.Description, lsa.code, lsa.Values[_mainMenuExp.GetValuesIdx_Lunghezza(MainMenuExp.ValuesIdxType.CuttingListArc)], lsa.quantity, lsa.classType, angleSx, angleDx, lsa.id, lsa.item, lsa.barCode);
                lstAll.Add(_currentProf);
            }
            
            // LINQ grouping keeps groups in the order of first appearance and items in source
            // order, so within a class LST profiles precede LSA profiles. The anonymous-type key
            // compares ClassType by value.
            var groups = from lst in lstAll
                         group lst by new { lst.ClassType };

            foreach (var group in groups)
            {
                int profCount = 0;
                foreach (var item in group)
                {
                   
                   // The first item of each class adds two rows ahead of it: a class title row and
                   // a column-header row.
                   if (profCount == 0)
                    {
                        // Inserting at Rows.Count - 1 places the new row just before the last row,
                        // and afterwards it sits at Rows.Count - 2. For example, with 5 rows the
                        // insert at 4 gives 6 rows with the new row at index 4.
                        Rows.Insert(Rows.Count - 1);
                        Rows[Rows.Count - 2].Height = 3.5f;

                        // Only the first class title ever recorded sets this index; later groups
                        // leave it unchanged.
                        if (this._indexFirstProfAdded == 0)
                        {
                            this._indexFirstProfAdded = Rows.Count - 2;
                        }

                        Cells[Rows.Count - 2, 0].SpanCols = TOT_COLS;
                        Cells[Rows.Count - 2, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
                        // The title reads the translated profile and class words joined by "-",
                        // then ":" and the class value. The first element of the group supplies
                        // the class.
                        FppUtility.RepStyle.SetBoldCellStyle(Cells[Rows.Count - 2, 0], string.Format("{0}-{1}", FppTranslator.FppTranslatorMsg.GetValue("PROFILI", ""), FppTranslator.FppTranslatorMsg.GetValue("CLASSE", "").ToUpper()) + ":" + group.ElementAt(profCount).ClassType, false, this._currentRegularFontSize);
                        // A white 4-pixel top border adds visual space above the title while
                        // keeping the separator line drawn below it.
                        Cells[Rows.Count - 2, 0].CellStyle.Borders.Top = new LineDef("4pix", Color.White);

                        Rows.Insert(Rows.Count - 1);
                        Rows[Rows.Count - 2].Height = 3.5f;

                        Cells[Rows.Count - 2, 0].SpanCols = TOT_COLS;
                        // The column widths here must match those of the row subtable in
                        // AddProfMac (15, 15, 5, 8, 10, 4, 15, 10) so that header and data line
                        // up.
                        RenderTable subTable = new RenderTable(1, 8);
                        subTable.Rows[0].Height = 3.5f;
                        subTable.Cols[0].Width = 15f;
                        subTable.Cols[1].Width = 15f;
                        subTable.Cols[2].Width = 5f;
                        subTable.Cols[3].Width = 8f;
                        subTable.Cols[4].Width = 10f;
                        subTable.Cols[5].Width = 4f;
                        subTable.Cols[6].Width = 15f;
                        subTable.Cols[7].Width = 10f;

                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("CODICE_3", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("Quantita_ABR",""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 3], FppTranslator.FppTranslatorMsg.GetValue("LUNGHEZZA_TOTALE_ABR", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 4], FppTranslator.FppTranslatorMsg.GetValue("ANGOLO", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 5], FppTranslator.FppTranslatorMsg.GetValue("ID_DIR", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 6], FppTranslator.FppTranslatorMsg.GetValue("ID", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 7], FppTranslator.FppTranslatorMsg.GetValue("NOTE", ""), true, this._currentRegularFontSize);
                        Cells[Rows.Count - 2, 0].RenderObject = subTable;
                        group.ElementAt(profCount);
                        setBackColor = true;
                    }
                    string description = item.Descr;
                    string code = item.Code;
                    string quantity = item.Quantity.ToString();
                    // Each profile adds its own row, plus machining rows when they are enabled.
                    // The flag then flips, so profile rows alternate shaded and unshaded within a
                    // class.
                    AddProfMac(description, code, quantity, item.Measure, setBackColor, item.angleSx, item.angleDx, item.ID, item.Item, profCount, item.Barcode);
                    profCount++;
                    setBackColor = !setBackColor;
                }
            }
            
            AddGlass();
            AddPanels();
        }

        /// <summary>
        /// Shaped as a Predicate&lt;ProfileManLstview&gt;. It returns true only when both Code and
        /// Descr equal those of the static _currentProf, using ordinal, case-sensitive string
        /// equality. It throws NullReferenceException if _currentProf has not been assigned.
        /// </summary>
        private static bool FindProfByCodeAndDescr(ProfileManLstview prof)
        {
            bool ret = false;

            if (prof.Code == _currentProf.Code && prof.Descr == _currentProf.Descr)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>Aggiunge la sezione delle guarnizioni e degli accessori.</summary>
        private void AddFittings()
        {
            // These two values identify the current fitting group; a new group starts whenever the
            // Type text or the classType changes.
            string lastId = string.Empty;
            string lastClasseFis = string.Empty;
            bool setBackColor = false;

            // Sorting by class, type, brand and code makes all fittings of one type and class
            // consecutive, so each group is printed once.
            var groups = from lst in this._jobItemInfo.FITList
                            orderby lst.classType, lst.Type, lst.brand, lst.code
                            select lst;
            var newlstFit = groups.ToList();

            // One section title row spanning all columns is added before any fitting group, even
            // when FITList is empty.
            Rows.Insert(Rows.Count - 1);
            Rows[Rows.Count - 2].Height = 3.5f;
            Cells[Rows.Count - 2, 0].SpanCols = TOT_COLS;
            Cells[Rows.Count - 2, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
            Cells[Rows.Count - 2, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

            FppUtility.RepStyle.SetBoldCellStyle(Cells[Rows.Count - 2, 0], string.Format("{0}-{1}", FppTranslator.FppTranslatorMsg.GetValue("ACCESSORI", ""), FppTranslator.FppTranslatorMsg.GetValue("CLASSE", "").ToUpper()), false, this._currentRegularFontSize);
            Cells[Rows.Count - 2, 0].CellStyle.Borders.Top = new LineDef("4pix", Color.White);
            // colFit starts at 7 so that the first toggle puts the first group in column 0. Groups
            // then alternate between the left block (columns 0 to 4) and the right block (columns
            // 7 to 11).
            int colFit = 7;
            int idxFitGroup = 0;
            // The first group starts on the row just after the title, which at this point is the
            // index of the table's last row.
            idxFitGroup = Rows.Count - 1;
            foreach (var lstFit in newlstFit)
            {
                // A fitting is printed unless it is a piece whose FMultiply is 0; gaskets and
                // linear or area fittings always print.
                if (lstFit.Type != FppTranslator.FppTranslatorMsg.Constants.FT_PIECE || lstFit.FMultiply != 0)
                {
                    if (string.IsNullOrEmpty(lastId) || lastId != lstFit.Type.ToString() || lastClasseFis != lstFit.classType)
                    {
                        if (colFit == 0) { colFit = 7; } else { colFit = 0; }
                        // Each new group starts at the row that was first free when the previous
                        // group began. Example: the title is row 9 and group 1 starts at row 10 in
                        // column 0, filling rows 10 to 13. Group 2 also starts at row 10, in
                        // column 7, beside group 1. Group 3 starts at row 14, in column 0, under
                        // group 1.
                        _currentFitInd = idxFitGroup;
                        idxFitGroup = Rows.Count - 1;

                        // When the cursor reaches the last row, a row is inserted there. Otherwise
                        // the group reuses rows that the neighbouring column already created.
                        if (_currentFitInd > Rows.Count - 2)
                        {
                            Rows.Insert(Rows.Count - 1);
                            Rows[_currentFitInd].Height = 3.5f;
                        }
                        Cells[_currentFitInd, colFit].SpanCols = 5;

                        // The group title is the translated unit or type of the fitting. When
                        // classType is not empty, the translated class label and the class value
                        // are appended.
                        FppUtility.RepStyle.SetBoldCellStyle(Cells[_currentFitInd, colFit], FppTranslator.FppTranslatorMsg.TranlastorFitUM(lstFit.Type) + " " + (lstFit.classType != "" ? FppTranslator.FppTranslatorMsg.GetValue("CLASSE",":").ToUpper() : "") + lstFit.classType, true, this._currentRegularFontSize);

                        // The column-header row comes directly under the group title; its widths
                        // match the item subtable below (60, 50, 10, 20).
                        _currentFitInd++;
                        if (_currentFitInd > Rows.Count - 2)
                        {
                            Rows.Insert(Rows.Count - 1);
                            Rows[_currentFitInd].Height = 3.5f;
                        }
                        Cells[_currentFitInd, colFit].SpanCols = 5;
                        RenderTable subTable = new RenderTable(1, 4);
                        subTable.Rows[0].Height = 3.5f;
                        subTable.Cols[0].Width = 60f;
                        subTable.Cols[1].Width = 50f;
                        subTable.Cols[2].Width = 10f;
                        subTable.Cols[3].Width = 20f;
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("CODICE_3", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("UNITA_2", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 3], FppTranslator.FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, this._currentRegularFontSize);
                        Cells[_currentFitInd, colFit].RenderObject = subTable;


                        lastId = lstFit.Type.ToString();
                        lastClasseFis = lstFit.classType;

                        // The shading flag is reset here and flipped before each item, so the
                        // first item of every group is shaded.
                        setBackColor = false;
                    }
                    // Each fitting takes the next row of the current column, creating that row if
                    // the column has reached the end of the table.
                    _currentFitInd++;
                    setBackColor = !setBackColor;
                    if (_currentFitInd > Rows.Count - 2)
                    {
                        Rows.Insert(Rows.Count - 1);
                        Rows[_currentFitInd].Height = 3.5f;
                    }
                    Cells[_currentFitInd, colFit].SpanCols = 5;
                    var subTable2 = new RenderTable(1, 4);
                    subTable2.Rows[0].Height = 3.5f;
                    subTable2.Cols[0].Width = 60f;
                    subTable2.Cols[1].Width = 50f;
                    subTable2.Cols[2].Width = 10f;
                    subTable2.Cols[3].Width = 20f;
                    // When NeedColor is set, the code cell reads "code - treatment name", with the
                    // colour and treatment description appended only when they are not empty.
                    // AltCode replaces the code when it is not empty.
                    if (lstFit.NeedColor != 0)
                    {
                        string messageTxt = "";
                        if (lstFit.AltCode != "")
                        {
                            messageTxt = lstFit.AltCode + " - " + lstFit.treatment.name;
                            if (lstFit.treatment.color != "") { messageTxt += " - " + lstFit.treatment.color; }
                            if (lstFit.treatment.description != "") { messageTxt += " - " + lstFit.treatment.description; }
                        }
                        else
                        {
                            messageTxt = lstFit.code + " - " + lstFit.treatment.name;
                            if (lstFit.treatment.color != "") { messageTxt += " - " + lstFit.treatment.color; }
                            if (lstFit.treatment.description != "") { messageTxt += " - " + lstFit.treatment.description; }
                        }
                        FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 0], messageTxt, true, setBackColor, this._currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 0], lstFit.code, true, setBackColor, this._currentRegularFontSize);
                    }
                    // The description is always followed by " - ".
                    FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 1], lstFit.Description + " - ", true, setBackColor, this._currentRegularFontSize);
                    FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 1], lstFit.Description + " - ", true, setBackColor, this._currentRegularFontSize);
                    if (lstFit.Type == FppTranslator.FppTranslatorMsg.Constants.FT_GASKET) // Guarnizioni
                    {

                        double forMeter = lstFit.length;
                        string gasket = MeasurementUnits.FormatDistance(forMeter + ((forMeter * Convert.ToDouble(DorraLor.Core.FPPro.FPProIni.General.GasketsCorrection, CultureInfo.InvariantCulture.NumberFormat)) / 100.0), false, true, -1, -1, false, false);
                        // The unit label depends only on MeasurementUnit being exactly "MM"; any
                        // other value selects the feet label.
                        if (DorraLor.Core.FPPro.FPProIni.General.MeasurementUnit == "MM")
                        {
                            FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("IDL_M","").ToUpper(), true, setBackColor, this._currentRegularFontSize);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("IDL_FT","").ToUpper(), true, setBackColor, this._currentRegularFontSize);
                        }
                        
                        FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 3], gasket, true, setBackColor, this._currentRegularFontSize);
                    }
                    else  if (lstFit.Type == FppTranslator.FppTranslatorMsg.Constants.FT_ML)
                    {

                        // Linear fittings use the LinearFittingsCorrection percentage and print
                        // "FMultiply x length". For example, FMultiply 2, length 1500 and
                        // correction 0 print 2 x 1500 in the formatted distance.
                        double forMeter = lstFit.length;
                        string lineFit = MeasurementUnits.FormatDistance(forMeter + ((forMeter * Convert.ToDouble(DorraLor.Core.FPPro.FPProIni.General.LinearFittingsCorrection, CultureInfo.InvariantCulture.NumberFormat)) / 100.0), false, true, -1, -1, false, false);
                        if (DorraLor.Core.FPPro.FPProIni.General.MeasurementUnit == "MM")
                        {
                            FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("IDL_M","").ToUpper(), true, setBackColor, this._currentRegularFontSize);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("IDL_FT","").ToUpper(), true, setBackColor, this._currentRegularFontSize);
                        }
                        FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 3], lstFit.FMultiply + " x " + lineFit, true, setBackColor, this._currentRegularFontSize);
                    }
                    else if (lstFit.Type == FppTranslator.FppTranslatorMsg.Constants.FT_MQ) // Gommini
                    {

                        // Area fittings also take their correction from LinearFittingsCorrection
                        // and are formatted with FormatDistance. Only the unit label switches to
                        // the square-metre or square-foot text.
                        double forSQMeter = lstFit.length;
                        string rubberElements = MeasurementUnits.FormatDistance(forSQMeter + ((forSQMeter * Convert.ToDouble(DorraLor.Core.FPPro.FPProIni.General.LinearFittingsCorrection, CultureInfo.InvariantCulture.NumberFormat)) / 100.0), false, true, -1, -1, false, false);
                        if (DorraLor.Core.FPPro.FPProIni.General.MeasurementUnit == "MM")
                        {
                            FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("IDL_MQ","").ToUpper(), true, setBackColor, this._currentRegularFontSize);
                        }
                        else
                        {
                            FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("SQFT", "").ToUpper(), true, setBackColor, this._currentRegularFontSize);
                        }
                        FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 3], rubberElements, true, setBackColor, this._currentRegularFontSize);
                    }
                    else if (lstFit.Type == FppTranslator.FppTranslatorMsg.Constants.FT_PIECE) // Accessorio
                    {
                        // For pieces, the quantity is quantity × FMultiply when quantity is
                        // positive, and FMultiply alone otherwise. For example, 2 and 3 give 6,
                        // while 0 and 3 give 3. Other fitting types leave the unit and quantity
                        // cells empty.
                        FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("ID_UMPEZZO", "").ToUpper(), true, setBackColor, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetCellStyle(subTable2.Cells[0, 3], (lstFit.quantity > 0 ? lstFit.quantity * lstFit.FMultiply : lstFit.FMultiply).ToString(), true, setBackColor, this._currentRegularFontSize);
                    }
                    Cells[_currentFitInd, colFit].RenderObject = subTable2;
                }
            }
        }

        /// <summary>Aggiunge la sezione delle lavorazioni.</summary>      
        /// <param name="description">La descrizione della lavorazione.</param>
        /// <param name="code">Il codice della lavorazione.</param>
        /// <param name="quantity">La quantità della lavorazione.</param>
        /// <param name="length">La lunghezza della lavorazione.</param>
        /// <param name="setBackColor">Indica se il colore di sfondo deve essere impostato.</param>
        /// <param name="angSx">L'angolo di sinistra del profilo.</param>
        /// <param name="angDx">L'angolo di destra del profilo.</param>
        /// <param name="id">L'id del profilo.</param>
        private void AddProfMac(string description, string code, string quantity, double length, bool setBackColor, double angSx, double angDx, string id, int item, int profIndex, string barcode )
        {
           // Adds one full-width profile row before the last row. The dashed top border separates
           // consecutive profile rows.
           Rows.Insert(Rows.Count - 1);
            Rows[Rows.Count - 2].Height = 3.5f;

            Cells[Rows.Count - 2, 0].SpanCols = TOT_COLS;
            Rows[Rows.Count - 2].CellStyle.Borders.Top = FppUtility.RepStyle.GridLineDashedStyle;
            // IsBevelledAngle may rewrite the angle through its ref parameter. Bevelled angles are
            // printed with a leading "! ".
            bool isBevelledSx = FppUtility.IsBevelledAngle(angSx, ref angSx);
            bool isBevelledDx = FppUtility.IsBevelledAngle(angDx, ref angDx);
            string angSxStr = isBevelledSx ? ("! " + angSx.ToString()) : angSx.ToString();
            string angDxStr = isBevelledDx ? ("! " + angDx.ToString()) : angDx.ToString();
            // The widths match the class header subtable from AddProfSectionMac so that the
            // columns line up under their headings.
            RenderTable subTable = new RenderTable(1, 8);
            subTable.Rows[0].Height = 3.5f;

            subTable.Cols[0].Width = 15f;
            subTable.Cols[1].Width = 15f;
            subTable.Cols[2].Width = 5f;
            subTable.Cols[3].Width = 8f;
            subTable.Cols[4].Width = 10f;
            subTable.Cols[5].Width = 4f;
            subTable.Cols[6].Width = 15f;
            subTable.Cols[7].Width = 10f;

            FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 0], code, true, setBackColor,this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 1], description, true, setBackColor, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 2], quantity, true, setBackColor, this._currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 3], MeasurementUnits.FormatDistance(length, true, false, -1, -1, false, false), true, setBackColor, this._currentRegularFontSize);
            // The angle cell shows the left angle, "-", then the right angle, for example "45-90",
            // each using the default ToString of the current culture.
            FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 4], angSxStr + "-" + angDxStr, true, setBackColor, this._currentRegularFontSize);
            // Shows the id from character index 16 onward. An id of exactly 16 characters gives an
            // empty cell, and a shorter id makes Substring throw ArgumentOutOfRangeException.
            FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 5], id.Substring(16).ToString(), true, setBackColor, this._currentRegularFontSize);
            // The ID column shows the barcode when one is present and the raw id otherwise.
            // OnlyNumDigits equal to "YES" selects ConvertOnlyDigitsId, and any other value
            // selects ConvertNewId.
            if (String.IsNullOrEmpty(barcode))
            {
                if (DorraLor.Core.FPPro.FPProIni.General.OnlyNumDigits == "YES")
                {
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(id), true, setBackColor, this._currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], FppUtility.ConvertNewId(id), true, setBackColor, this._currentRegularFontSize);
                }
            }
            else
            {
                if (DorraLor.Core.FPPro.FPProIni.General.OnlyNumDigits == "YES")
                {
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(barcode), true, setBackColor, this._currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], FppUtility.ConvertNewId(barcode), true, setBackColor, this._currentRegularFontSize);
                }
            }

            FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 7], " ", true, setBackColor, this._currentRegularFontSize);
            Cells[Rows.Count - 2, 0].RenderObject = subTable;

            // Machining rows appear only while the show-machinings check box on MainMenuExp is
            // checked.
            if (_mainMenuExp.chkManufacturingLstShowMAc.IsChecked.Value)
            {
                bool mustHeader = false;
                // mustHeader starts opposite to the profile row's shading, and RenderMacInfo flips
                // it after each row. A shaded profile is therefore followed by an unshaded
                // machining row, then a shaded one, and so on.
                mustHeader = !setBackColor;
                // At most one machining header row is added: the loop stops at the first MACList
                // entry whose id matches. With no match, neither a header nor any machining row is
                // added.
                for (int i = 0; i < this._jobItemInfo.MACList.Count(); i++)
                {
                    FPProItemData lstmac = this._jobItemInfo.MACList.ElementAt(i);
                    if (id == lstmac.id)
                    {
                        Rows.Insert(Rows.Count - 1);
                        Rows[Rows.Count - 2].Height = 3.5f;
                        // Machining rows start at column 1, leaving column 0 empty so they sit
                        // indented under the profile.
                        Cells[Rows.Count - 2, 1].SpanCols = TOT_COLS - 1;
                        RenderTable subTable2 = new RenderTable(1, 7);
                        subTable2.Rows[0].Height = 3.5f;
                        FppUtility.RepStyle.SetBoldCellStyle(subTable2.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("LAVORAZIONI", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable2.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("QUOTA", ""), true, this._currentRegularFontSize);
                        FppUtility.RepStyle.SetBoldCellStyle(subTable2.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("MACCHINA", ""), true, this._currentRegularFontSize);
                        subTable2.Cells[0, 3].SpanCols = 4;
                        FppUtility.RepStyle.SetBoldCellStyle(subTable2.Cells[0, 3], FppTranslator.FppTranslatorMsg.GetValue("DESCR","").ToString(), true, this._currentRegularFontSize);
                        Cells[Rows.Count - 2, 1].RenderObject = subTable2;
                        break;
                    }
                }

                // Every MACList entry's machinings are sorted by Quote1 and then Quote2, but only
                // entries whose id equals this profile's id add rows. Several matching entries add
                // their rows one after another.
                foreach (FPProItemData lstmac in this._jobItemInfo.MACList)
                {
                    var listMach = (from mach in lstmac.Machinings
                                    orderby mach.Quote1, mach.Quote2
                                    select mach).ToList();

                    for (int j = 0; j < listMach.Count(); j++)
                    {
                        App_Mac_Record machProp = listMach.ElementAt(j);
                        if (id == lstmac.id)
                        {
                            Rows.Insert(Rows.Count - 1);
                            Rows[Rows.Count - 2].Height = 3.5f;
                            var currRow = Rows.Count - 2;
                            // The new row index and the shading flag are passed by reference;
                            // RenderMacInfo fills that row and flips the flag for the next
                            // machining.
                            RenderMacInfo(ref defaultTempHeight, ref totPgs, lstCellsPgHeaderRowIndex, ref currRow, ref mustHeader, lstmac, machProp);
                        }
                    }
                }

                if (this._jobItemInfo.MACList.Count > 0)
                {
                    setBackColor = !mustHeader;
                }
            }
            else
            {
                setBackColor = !setBackColor;
            }
        }

        /// <summary>
        /// Fills the row at currRows with one machining: name, quota or a marker, machine, and
        /// description. setBackColor is a ref parameter and is flipped at the end, so the caller's
        /// flag alternates across successive calls.
        /// </summary>
        private void RenderMacInfo(ref int defaultTempHeight, ref int totPgs, List<int> lstCellsPgHeaderRowIndex, ref int currRows, ref bool setBackColor, FPProItemData lst, App_Mac_Record mac)
        {
            #region add header

            Rows[currRows].Height = 3.5f;
            Cells[currRows, 1].SpanCols = TOT_COLS - 1;
            RenderTable subTable3 = new RenderTable(1, 7);
            // Column 3 spans four columns (3 to 6), giving the description the widest cell of the
            // row.
            subTable3.Cells[0, 3].SpanCols = 4;

            subTable3.Rows[0].Height = 3.5f;
            
       
            FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 0], mac.Name.ToString(), true, setBackColor, this._currentRegularFontSize);
            
            #endregion

            #region Primo campo MACCHINA
            // With NeedQuote equal to 1, column 1 shows the quota from MainMenuExp, formatted with
            // 2 and 3 as the precision arguments. Any other value shows the translated absolute
            // marker in parentheses.
            if (mac.NeedQuote == 1)
            {
                double quota = _mainMenuExp.GetMacQuota(mac, mac.ProfileMirroring);
                FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 1], MeasurementUnits.FormatDistance(quota, true, false, 2, 3, false, false), true, setBackColor, this._currentRegularFontSize);


            }
            else
            {
                FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 1], "(" + FppTranslator.FppTranslatorMsg.GetValue("ASSOLUTA", "") + ")", true, setBackColor, this._currentRegularFontSize);
            }

            // Manual machinings (type -1) overwrite column 1 with the translated manual marker,
            // put the description in column 3 and leave the machine column empty.
            if (mac.MachiningType == -1)
            {
                FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 1], "(" + FppTranslator.FppTranslatorMsg.GetValue("MANUALE", "") + ")", true, setBackColor, this._currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 3], mac.Description, true, setBackColor, this._currentRegularFontSize);
            }
            else if (lst.MachineNameLav.Length > 0 && lst.MachineNameLav.CompareTo(mac.MachineName) != 0)
            {
                // Reached when MachineNameLav is not empty and differs from MachineName under
                // culture-sensitive comparison. Column 2 then shows both names, for example "M1 -
                // [M2]", becoming "M1 - [M2~]" when ProfileMirroringLav differs from
                // ProfileMirroring.
                if (lst.ProfileMirroringLav != lst.ProfileMirroring)
                {
                    FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 2], mac.MachineName + " - [" + lst.MachineNameLav + "~]",true, setBackColor, this._currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 2], mac.MachineName + " - [" + lst.MachineNameLav + "]", true, setBackColor, this._currentRegularFontSize);
                }

                // In this branch the description never carries VarName, whatever NeedQuote holds.
                if (mac.NeedQuote == 1)
                {

                    FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 3], mac.Description, true, setBackColor, this._currentRegularFontSize);

                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 3], mac.Description, true, setBackColor, this._currentRegularFontSize);
                }


            }
            else
            {
                // Otherwise only the machine name is shown. When NeedQuote is 1, the description
                // gets VarName in parentheses, for example "Slot (A)".
                FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 2], mac.MachineName, true, setBackColor, this._currentRegularFontSize);
                if (mac.NeedQuote == 1)
                {

                    FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 3], mac.Description + " (" + mac.VarName + ")", true, setBackColor, this._currentRegularFontSize);
                    
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(subTable3.Cells[0, 3], mac.Description, true, setBackColor, this._currentRegularFontSize);
                }
            }

            Cells[currRows, 1].RenderObject = subTable3;

            setBackColor = !setBackColor;

            #endregion
        }

        /// <summary>
        /// Chooses which quote to report from the machine radio buttons on MainMenuExp. The first
        /// two buttons give Quote1, except that the second one with ProfileMirroring 1 gives
        /// Quote2. The third button gives Quote2, and with none checked the result is 0.
        /// </summary>
        private double GetMacQuota(App_Mac_Record mac, int ProfileMirroring)
        {
            double quota = 0;
            if (_mainMenuExp.rdbPuntAltaMac.IsChecked.Value || _mainMenuExp.rdbFresatriceMac.IsChecked.Value)
            {
                quota = mac.Quote1;

                if (_mainMenuExp.rdbFresatriceMac.IsChecked.Value)
                {
                    if (ProfileMirroring == 1)
                    {
                        quota = mac.Quote2;
                    }
                }
            }
            else if (_mainMenuExp.rdbPuntaBassaMac.IsChecked.Value)
            {
                quota = mac.Quote2;
            }
            return quota;
        }

        #region ...

        /// <summary>Aggiunge la sezione dei vetri.</summary>
        private void AddGlass()
        {
            // Per-item reference file, for example "gplist_007.txt", split into segments on '|'.
            // When the file is absent the array is empty, so the reference column stays blank.
            string gpList = Path.Combine(CurrentJob.FullDxfPath, "gplist_" + string.Format("{0:D3}{1}", this._jobItemInfo.item, ".txt"));
            string[] glassesRotRect = new string[0];
            if (File.Exists(gpList))
            {
                glassesRotRect = File.ReadAllText(gpList).Split('|');
            }

            // idxGroup starts at the last row. Each insert at idxGroup places a row just before
            // the last row, and the increment then points idxGroup at the last row again.
            int idxGroup = Rows.Count - 1;

            // The section title and column headers are added only when there is at least one
            // glass, so an empty list adds nothing.
            if (this._jobItemInfo.GLSList.Count() > 0)
            {
                Rows.Insert(idxGroup);
                Rows[idxGroup].Height = 3.5f;
                Cells[idxGroup, 0].SpanCols = TOT_COLS;
                FppUtility.RepStyle.SetBoldCellStyle(Cells[idxGroup, 0], FppTranslator.FppTranslatorMsg.GetValue("VETRI",""), false, this._currentRegularFontSize);
                Cells[idxGroup, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
                Cells[idxGroup, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;
                idxGroup++;

                Rows.Insert(idxGroup);
                Rows[idxGroup].Height = 3.5f;
                Cells[idxGroup, 0].SpanCols = TOT_COLS;
                var subTable = new RenderTable(1, 8);
                subTable.Rows[0].Height = 3.5f;
                subTable.Cols[0].Width = 15f;
                subTable.Cols[1].Width = 15f;
                subTable.Cols[2].Width = 5f;
                subTable.Cols[3].Width = 10f;
                subTable.Cols[4].Width = 5f;
                subTable.Cols[5].Width = 4f;
                subTable.Cols[6].Width = 15f;
                subTable.Cols[7].Width = 11f;
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("CODICE_3", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 3], FppTranslator.FppTranslatorMsg.GetValue("MISURE_LXH", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 4], FppTranslator.FppTranslatorMsg.GetValue("FORMA", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 5], FppTranslator.FppTranslatorMsg.GetValue("RIF", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 6], FppTranslator.FppTranslatorMsg.GetValue("ID", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 7], FppTranslator.FppTranslatorMsg.GetValue("NOTE", ""), true, this._currentRegularFontSize);
                Cells[idxGroup, 0].RenderObject = subTable;
            }

            // The first glass row is shaded, and the shading then alternates for each glass.
            bool setBackColor = true;
            foreach (FPProItemData glass in this._jobItemInfo.GLSList)
            {
                idxGroup++;
                Rows.Insert(idxGroup);

                Cells[idxGroup, 0].SpanCols = TOT_COLS;
                var subTable = new RenderTable(1, 8);
                subTable.Rows[0].Height = 3.5f;
                subTable.Cols[0].Width = 15f;
                subTable.Cols[1].Width = 15f;
                subTable.Cols[2].Width = 5f;
                subTable.Cols[3].Width = 10f;
                subTable.Cols[4].Width = 5f;
                subTable.Cols[5].Width = 4f;
                subTable.Cols[6].Width = 15f;
                subTable.Cols[7].Width = 11f;
                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 0], glass.code, true, setBackColor, this._currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 1], glass.Description, true, setBackColor, this._currentRegularFontSize);
                // Any nonzero ous selects the N_RETTANGOLARE text; 0 selects RETTANGOLARE.
                if (glass.ous != 0)
                {
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 4], FppTranslator.FppTranslatorMsg.GetValue("N_RETTANGOLARE", ""), true, setBackColor, this._currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 4], FppTranslator.FppTranslatorMsg.GetValue("RETTANGOLARE", ""), true, setBackColor, this._currentRegularFontSize);
                }

                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 2], glass.quantity.ToString(), true, setBackColor, this._currentRegularFontSize);

                try
                {
                    for (int i = 0; i < glassesRotRect.Length; i++)
                    {
                        if (i < glassesRotRect.Length)
                        {
                            List<string> glassesToFind = new List<string>();
                            int indexFound;
                            // Builds 9 candidate keys, allowing ±1 on both length and height. For
                            // length 800 and height 600, they run from "799 x 599" to "801 x 601",
                            // with the length varying slowest. The treatment name appears in
                            // parentheses only when it is not empty.
                            if (glass.treatment.name != "")
                            {
                                for (int deltaL = -1; deltaL <= 1; deltaL++)
                                {
                                    for (int deltaH = -1; deltaH <= 1; deltaH++)
                                    {
                                        string glassToFind = glass.code + " (" + glass.treatment.name + ") - " + (glass.length + deltaL).ToString() + " x " + (glass.height + deltaH).ToString();
                                        glassesToFind.Add(glassToFind);
                                    }
                                }
                            }
                            else
                            {
                                for (int deltaL = -1; deltaL <= 1; deltaL++)
                                {
                                    for (int deltaH = -1; deltaH <= 1; deltaH++)
                                    {
                                        string glassToFind = glass.code + " - " + (glass.length + deltaL).ToString() + " x " + (glass.height + deltaH).ToString();
                                        glassesToFind.Add(glassToFind);
                                    }
                                }
                            }

                            indexFound = -1;
                            // Candidates are tried in the order they were built, and the first one
                            // found in the segment ends the search; indexFound stays -1 when none
                            // matches.
                            foreach (string glassToFind in glassesToFind)
                            {
                                indexFound = glassesRotRect[i].IndexOf(glassToFind);
                                if (indexFound > -1)
                                {
                                    break;
                                }
                            }

                            if (indexFound >= 0)
                            {
                                // The reference is the text from index 1 up to the first ")"
                                // anywhere in the segment. For a segment such as "(A3) ...", it is
                                // "A3".
                                int indexRif = glassesRotRect[i].IndexOf(")");

                                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 5], glassesRotRect[i].Substring(1, indexRif - 1), true, setBackColor, this._currentRegularFontSize);
                                // Setting i to the array length ends the loop after the first
                                // matching segment.
                                i = glassesRotRect.Length;
                            }
                        }
                    }
                }
                catch (ArgumentException)
                {
                    // Substring throws ArgumentOutOfRangeException, which this handler catches,
                    // when ")" is missing (IndexOf returns -1) or sits at index 0. The shape cell
                    // is then blanked, and no further segments are searched.
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 4], " ", true, setBackColor, this._currentRegularFontSize);
                }

                // The ID column shows the barcode when present and the raw id otherwise. Only
                // OnlyNumDigits equal to "YES" converts it, through ConvertOnlyDigitsId.
                if (String.IsNullOrEmpty(glass.barCode))
                {
                    if (DorraLor.Core.FPPro.FPProIni.General.OnlyNumDigits == "YES")
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(glass.id), true, setBackColor, this._currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], glass.id, true, setBackColor, this._currentRegularFontSize);
                    }
                }
                else
                {
                    if (DorraLor.Core.FPPro.FPProIni.General.OnlyNumDigits == "YES")
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(glass.barCode), true, setBackColor, this._currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], glass.barCode, true, setBackColor, this._currentRegularFontSize);
                    }
                }
                // Measures print as formatted length x height, using the same formatter as the
                // header's item measures.
                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 3], string.Format("{0}x{1}", MeasurementUnits.FormatDistance(glass.length, true, false, -1, -1, false, false), MeasurementUnits.FormatDistance(glass.height, true, false, -1, -1, false, false)), true, setBackColor, this._currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 7], " ", true, setBackColor, this._currentRegularFontSize);
                Cells[idxGroup, 0].RenderObject = subTable;
                setBackColor = !setBackColor;
            }
        }

        /// <summary>Aggiunge la sezione dei pannelli.</summary>
        private void AddPanels()
        {
            // Reads the same gplist file as AddGlass, so panel references are looked up among the
            // same segments.
            string gpList = Path.Combine(CurrentJob.FullDxfPath, "gplist_" + string.Format("{0:D3}{1}", this._jobItemInfo.item, ".txt"));
            string[] glassesRotRect = new string[0];
            if (File.Exists(gpList))
            {
                glassesRotRect = File.ReadAllText(gpList).Split('|');
            }

            // The same insertion scheme as AddGlass: each panel row goes just before the last row,
            // after the glass section.
            int idxGroup = Rows.Count - 1;

            if (this._jobItemInfo.PANList.Count() > 0)
            {
                Rows.Insert(idxGroup);
                Rows[idxGroup].Height = 3.5f;
                Cells[idxGroup, 0].SpanCols = TOT_COLS;
                FppUtility.RepStyle.SetBoldCellStyle(Cells[idxGroup, 0], FppTranslator.FppTranslatorMsg.GetValue("PANNELLI", ""), false, this._currentRegularFontSize);
                Cells[idxGroup, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
                Cells[idxGroup, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;
                idxGroup++;

                Rows.Insert(idxGroup);
                Rows[idxGroup].Height = 3.5f;
                Cells[idxGroup, 0].SpanCols = TOT_COLS;
                var subTable = new RenderTable(1, 8);
                subTable.Rows[0].Height = 3.5f;
                subTable.Cols[0].Width = 15f;
                subTable.Cols[1].Width = 15f;
                subTable.Cols[2].Width = 5f;
                subTable.Cols[3].Width = 10f;
                subTable.Cols[4].Width = 5f;
                subTable.Cols[5].Width = 4f;
                subTable.Cols[6].Width = 15f;
                subTable.Cols[7].Width = 11f;
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 0], FppTranslator.FppTranslatorMsg.GetValue("CODICE_3", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("DESCRIZIONE_6", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 2], FppTranslator.FppTranslatorMsg.GetValue("Quantita_ABR", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 3], FppTranslator.FppTranslatorMsg.GetValue("MISURE_LXH", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 4], FppTranslator.FppTranslatorMsg.GetValue("FORMA", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 5], FppTranslator.FppTranslatorMsg.GetValue("RIF", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 6], FppTranslator.FppTranslatorMsg.GetValue("ID", ""), true, this._currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(subTable.Cells[0, 7], FppTranslator.FppTranslatorMsg.GetValue("NOTE", ""), true, this._currentRegularFontSize);
                Cells[idxGroup, 0].RenderObject = subTable;
            }

            bool setBackColor = true;
            foreach (FPProItemData panel in this._jobItemInfo.PANList)
            {
                idxGroup++;
                Rows.Insert(idxGroup);
                Cells[idxGroup, 0].SpanCols = TOT_COLS;
                var subTable = new RenderTable(1, 8);
                subTable.Rows[0].Height = 3.5f;
                subTable.Cols[0].Width = 15f;
                subTable.Cols[1].Width = 15f;
                subTable.Cols[2].Width = 5f;
                subTable.Cols[3].Width = 10f;
                subTable.Cols[4].Width = 5f;
                subTable.Cols[5].Width = 4f;
                subTable.Cols[6].Width = 15f;
                subTable.Cols[7].Width = 11f;
                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 0], panel.code, true, setBackColor, this._currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 1], panel.Description, true, setBackColor, this._currentRegularFontSize);
                // Only ous equal to exactly 1 selects N_RETTANGOLARE here, whereas AddGlass
                // accepts any nonzero value. Any other value shows RETTANGOLARE.
                if (panel.ous == 1)
                {
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 4], FppTranslator.FppTranslatorMsg.GetValue("N_RETTANGOLARE", ""), true, setBackColor, this._currentRegularFontSize);
                }
                else
                {
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 4], FppTranslator.FppTranslatorMsg.GetValue("RETTANGOLARE", ""), true, setBackColor, this._currentRegularFontSize);
                }

                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 2], panel.quantity.ToString(), true, setBackColor, this._currentRegularFontSize);

                try
                {
                    for (int i = 0; i < glassesRotRect.Length; i++)
                    {
                        if (i < glassesRotRect.Length)
                        {
                            // Panels use a single exact key with no ±1 tolerance. The treatment
                            // description, rather than the name, goes in parentheses when it is
                            // not empty; for example "P1 - 500 x 700" with no treatment.
                            string panelToFind = panel.code;
                            if (panel.treatment.description != "")
                            {
                                panelToFind += " (" + panel.treatment.description + ") - " + panel.length.ToString() + " x " + panel.height.ToString();
                            }
                            else
                            {
                                panelToFind += " - " + panel.length.ToString() + " x " + panel.height.ToString();
                            }

                            if (glassesRotRect[i].IndexOf(panelToFind) >= 0)
                            {
                                // As for glasses, the reference is the text between index 1 and
                                // the first ")" of the matching segment, and the search then
                                // stops.
                                int indexRif = glassesRotRect[i].IndexOf(")");

                                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 5], glassesRotRect[i].Substring(1, indexRif - 1), true, setBackColor, this._currentRegularFontSize);
                                i = glassesRotRect.Length;
                            }
                        }
                    }
                }
                catch (ArgumentException)
                {
                    // A segment with no ")" or with ")" at index 0 makes Substring throw; the
                    // shape cell is then blanked and the reference stays empty.
                    FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 4], " ", true, setBackColor, this._currentRegularFontSize);
                }

                // The ID column shows the barcode when present and the raw id otherwise, converted
                // only when OnlyNumDigits is "YES".
                if (String.IsNullOrEmpty(panel.barCode))
                {
                    if (DorraLor.Core.FPPro.FPProIni.General.OnlyNumDigits == "YES")
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(panel.id), true, setBackColor, this._currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], panel.id, true, setBackColor, this._currentRegularFontSize);
                    }
                }
                else
                {
                    if (DorraLor.Core.FPPro.FPProIni.General.OnlyNumDigits == "YES")
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], FppUtility.ConvertOnlyDigitsId(panel.barCode), true, setBackColor, this._currentRegularFontSize);
                    }
                    else
                    {
                        FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 6], panel.barCode, true, setBackColor, this._currentRegularFontSize);
                    }
                }
                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 3], string.Format("{0}x{1}", MeasurementUnits.FormatDistance(panel.length, true, false, -1, -1, false, false), MeasurementUnits.FormatDistance(panel.height, true, false, -1, -1, false, false)), true, setBackColor, this._currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(subTable.Cells[0, 7], " ", true, setBackColor, this._currentRegularFontSize);
                Cells[idxGroup, 0].RenderObject = subTable;
                // Shading alternates per panel, starting shaded, independently of the glass
                // section above.
                setBackColor = !setBackColor;
            }
            #endregion
        }

        #endregion InsertProf


        #endregion Funzioni di Rendering
    }
}
