/*
 * Builds the report page for one job item as a single table. The table holds a header table of
 * item fields, a text row read from the item's gplist file, the item's DXF drawing sized to fill
 * the rest of the first page, and a closing row with barcode and note. The constructor fills the
 * header first. It then lays the table out once in a throwaway document to learn the header's
 * height, and passes that height to StyleRender before DrawNoteBarcodeRow fills the last row. When
 * the item's faclist file exists, StyleRender also inserts a text row above the drawing. Sizes,
 * widths and visibility switches come from the RENDERASSEMBLYDIAGRAMA configuration section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;
using System.Drawing;
using DorraLor.FpReport.DataSources;
using System.Runtime.CompilerServices;
using BrareRel;
using DorraLor.FpReport.Config;
using System.Data;
using DorraLor.Core.FPPro;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Summary description for RenderAssembly.
    /// </summary>
    public class RenderAssembly : RenderTable
    {
        #region System Members

        public string TitleMessage = string.Empty;

        #endregion

        /// <summary>
        /// Item shown on the page; every builder method reads its fields, so the constructor sets
        /// it before calling any of them.
        /// </summary>
        private JobItemInfo _jobItemInfo = null;

        /// <summary>
        /// Defaults that remain only with the parameterless constructor; the main constructor
        /// replaces both with the configured page options.
        /// </summary>
        private int _currentRegularFontSize = 10;
        private int _currentRegularLineWidth = 1;
        private const int TOT_COLS = 12;
        /// <summary>
        /// Set by TablePageHeader from the configured row height and maximum note row count.
        /// </summary>
        private int _notesRowHeight = 0;

        #region RENDER CLIENT REPORTS *******************************************************

        /// <summary>
        /// Leaves the item null, so TablePageHeader, DrawNoteBarcodeRow and StyleRender cannot run
        /// on an instance built this way.
        /// </summary>
        public RenderAssembly()
            : base()
        {
        }

        /// <summary>
        /// The header must be in place before the measuring pass, because the measured header
        /// height decides how tall StyleRender makes the drawing.
        /// </summary>
        public RenderAssembly(C1PrintDocument doc, JobItemInfo jobItemInfo, int pgNo, int totPges)
            : base(5, TOT_COLS)
        {
            _jobItemInfo = jobItemInfo;
            // Font size and line width from the PAGEOPTIONS entry are passed to every cell styled
            // below and to the DXF drawing.
            DrawPageOptions drawOptionsSettings = ConfigRead.ReadPageDrawOpt("RENDERASSEMBLYDIAGRAMA", "PAGEOPTIONS");
            _currentRegularFontSize = drawOptionsSettings.pageFontSize;
            _currentRegularLineWidth = drawOptionsSettings.pageLineDrawWidth;

            FppUtility.RepStyle.SetSectionHeaderTitleStyle(this, 0, true);
            CellStyle.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;

            TitleMessage = FppTranslator.FppTranslatorMsg.GetValue("SCHEMI_DI_MONTAGGIO_2");

            Cells[2, 0].SpanCols = TOT_COLS;
            Cells[2, 0].RenderObject = TablePageHeader();

            // Rows 3 and 4 are added for the gplist text: row 4 holds the text with the section
            // separator below it, and row 3 gets the separator on its top.
            this.Rows.Insert(3);
            this.Rows.Insert(4);
            Cells[4, 0].SpanCols = TOT_COLS;
            Cells[4, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;

            // The item number is zero-padded to three digits, so item 7 reads gplist_007.txt from
            // the job's DXF folder; File.ReadAllText throws if the file is missing, and the whole
            // page fails with it.
            string txt = System.IO.File.ReadAllText((System.IO.Path.Combine(CurrentJob.FullDxfPath, "gplist_" + string.Format("{0:D3}{1}", _jobItemInfo.item, ".txt"))));

            // Drops the first character of the file text and shows each "|" separator as " ** " on
            // a single line. An empty file gives an empty line.
            FppUtility.RepStyle.SetCellStyle(Cells[4, 0], (txt.Length > 0 ? txt.Substring(1) : txt).Replace("|"," ** "), true, false, _currentRegularFontSize);

            Cells[3, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

            this.Cols[5].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;
            this.Cols[7].CellStyle.Padding.Left = 1;
            this.Cols[0].CellStyle.Padding.Left = 1;

            // Adds a row before the last one; that row receives the drawing and the last row the
            // barcode and note.
            this.Rows.Insert(this.Rows.Count - 1);

            // Lays the table out in a separate millimetre-based document so the header table's
            // real size on the page can be read.
            C1PrintDocument measureDoc = new C1PrintDocument();
            measureDoc.Clear();
            measureDoc.DefaultUnit = UnitTypeEnum.Mm;
            measureDoc.ResolvedUnit = UnitTypeEnum.Mm;
            measureDoc.UseGdiPlusTextRendering = true;


            measureDoc.Body.Children.Add(this);
            measureDoc.Generate();

            RectangleD rect = new RectangleD();
            try
            {
                // Bounds of the first laid-out piece of the header table; the catch covers layouts
                // where these cannot be read.
                rect = Cells[2, 0].RenderObject.FirstFragment.BoundsOnPage;
            }
            catch (System.Exception)
            {
                // Fixed bounds used when measuring fails; StyleRender reads only the height, 28.
                rect = new RectangleD(25.89, 35.89, 158.19, 28);
            }

            // Detaches this table and clears the measuring document so the table can be placed in
            // the caller's document afterwards.
            measureDoc.Body.Children.Remove(this);
            measureDoc.Clear();

            // Indexes count from the end of the table: the second-to-last row gets the drawing and
            // the last row the barcode and note.
            Cells[this.Rows.Count - 2, 0].SpanCols = TOT_COLS;
            Cells[this.Rows.Count - 2, 0].RenderObject = StyleRender(doc, rect);
            Cells[this.Rows.Count - 1, 0].SpanCols = TOT_COLS;
            Cells[this.Rows.Count - 1, 0].RenderObject = DrawNoteBarcodeRow();


        }

        #endregion
        #region TABLE SUMMARY/HEADER ********************************************************
        /// <summary>
        /// Each configured cell gives a translated label at its own row and column and the item's
        /// value in the next column. Row heights, column widths, grey backgrounds and borders all
        /// come from the HEADERTABLE configuration.
        /// </summary>
        public RenderTable TablePageHeader()
        {
            List<CellDetailRP> readCellsData = ConfigRead.ReadCellDataRP("RENDERASSEMBLYDIAGRAMA", "HEADERTABLE", false);
            TableDrawStSe tabDrawInfo = ConfigRead.ReadTabDrawDataStSe("RENDERASSEMBLYDIAGRAMA", "HEADERTABLE");

            RenderTable table = new RenderTable(tabDrawInfo.tabRowCount, tabDrawInfo.tabColCount);
            // Integer arithmetic: a row height of 7 with 4 note rows gives (7 / 2) * 4 = 12, not
            // 14.
            _notesRowHeight = (tabDrawInfo.tabRowHeight / 2) * tabDrawInfo.tabMaxNoteRows;
            
            foreach (CellDetailRP cell in readCellsData)
            {
                string cellTile = FppTranslator.FppTranslatorMsg.GetValue(cell.title);
                // A label with no colon gets one appended, so "Type" becomes "Type:"; a label with
                // a colon anywhere is left as is.
                if(!cellTile.Contains(":"))
                    cellTile = cellTile + ":";
                FppUtility.RepStyle.SetBoldCellStyle(table.Cells[cell.row, cell.col], FppTranslator.FppTranslatorMsg.GetValue(cellTile), false, AlignHorzEnum.Left, _currentRegularFontSize, true);
                table.Rows[cell.row].Height = tabDrawInfo.tabRowHeight;
                // The configured width is also set on the value column below; a later cell in the
                // same column overwrites both.
                table.Cols[cell.col].Width = cell.colWidth;

                string cellValue = string.Empty;
                // The value is chosen by the untranslated title key; a key not listed here leaves
                // the value cell empty while its label is still drawn.
                switch (cell.title)
                {
                    case "VOCE_2":
                        cellValue = _jobItemInfo.item.ToString();
                        break;
                    case "TIPO":
                        cellValue = _jobItemInfo.label;
                        break;
                    case "PEZZO":
                        cellValue = _jobItemInfo.quantity.ToString();
                        break;
                    case "MISURE":
                        // Length first, then height, each formatted as a distance and joined by an
                        // x.
                        cellValue = string.Format("{0}x{1}", MeasurementUnits.FormatDistance(_jobItemInfo.length, true, false, -1, -1, false, false), MeasurementUnits.FormatDistance(_jobItemInfo.height, true, false, -1, -1, false, false));
                        break;
                    case "AREA":
                        cellValue = MeasurementUnits.FormatArea(_jobItemInfo.area, true, 2, 3);
                        break;
                    case "DESCRIZIONE":
                        cellValue = _jobItemInfo.description;
                        break;
                    case "ID_UBICAZIONE":
                        cellValue = _jobItemInfo.location.ToString();
                        break;
                    case "SERIE":
                        cellValue = _jobItemInfo.GetFilteredProfileSeries('/');
                        break;
                    case "FINIT_ESTER":
                        cellValue = _jobItemInfo.externalTreatment;
                        break;
                    case "FINIT_INTER":
                        cellValue = _jobItemInfo.internalTreatment;
                        break;
                    case "COLORE_ACC":
                        cellValue = _jobItemInfo.GetFilteredFittingsColors();
                        break;
                    case "VETRO_2":
                        cellValue = _jobItemInfo.GetFilteredGlassesSeries();
                        break;
                    case "PANNELLO_2":
                        cellValue = _jobItemInfo.GetFilteredPanelsSeries();
                        break;
                    case "VARIABILI":
                        cellValue = _jobItemInfo.GetFilteredVars();
                        break;

 


                }
                table.Cells[cell.row, cell.col + 1].SpanCols = cell.spanCol;
                FppUtility.RepStyle.SetCellStyle(table.Cells[cell.row, cell.col + 1], cellValue, false, cell.isBackColoGrey, _currentRegularFontSize);
                table.Cols[cell.col + 1].Width = cell.colWidth;
                // Set again on every pass, so the whole table ends up with either default borders
                // or none, as configured.
                if (tabDrawInfo.tabShowBorder)
                    table.Style.Borders.All = LineDef.Default;
                else
                    table.Style.Borders.All = LineDef.Empty;
            }
            return table;
        }
        #endregion
        /// <summary>
        /// Builds the single closing row with the item barcode in column 0. When the configuration
        /// enables notes, it also adds a centred NOTE label in column 1 and the note text from
        /// column 2 to the end. It reads the same HEADERTABLE entry as TablePageHeader.
        /// </summary>
        public RenderTable DrawNoteBarcodeRow()
        {
            //read data
            TableDrawStSe tabDrawInfo = ConfigRead.ReadTabDrawDataStSe("RENDERASSEMBLYDIAGRAMA", "HEADERTABLE");

            RenderTable dataTrend = new RenderTable(1, tabDrawInfo.tabColCount);
            FppUtility.RepStyle.SetCellBarCode(dataTrend.Cells[0, 0], _jobItemInfo.BarCode, _jobItemInfo.item, CurrentJob.JobIsOrder);
            dataTrend.Cols[0].Width = tabDrawInfo.tabBarcodeRowW;
            if(tabDrawInfo.tabShowNote)
            {
                FppUtility.RepStyle.SetBoldCellStyle(dataTrend.Cells[0, 1], FppTranslator.FppTranslatorMsg.GetValue("NOTE"), false, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(dataTrend.Cells[0, 2], _jobItemInfo.note, false, false, _currentRegularFontSize);
                // Spanning column count minus 2 makes the note reach the last column; with 6
                // columns it spans 4.
                dataTrend.Cells[0, 2].SpanCols = tabDrawInfo.tabColCount - 2;
                dataTrend.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Center;
                dataTrend.Cols[1].Width = tabDrawInfo.tabNoteLabelW;
            }
            return dataTrend;
        }

        /// <summary>
        /// Builds a one-row table for the item's DXF drawing, sized to the first page's body height
        /// minus the measured header, two page footers and the first page header. When the faclist
        /// file exists, each of its entries becomes one text line enriched from the job's NCL file.
        /// The text goes into a row of its own above the drawing.
        /// </summary>
        private RenderTable StyleRender(C1PrintDocument doc, RectangleD rect)
        {
            RenderTable objectStyle;
            // Named like the gplist file: item 12 gives faclist_012.txt.
            string styleFile = System.IO.Path.Combine(CurrentJob.FullDxfPath, "faclist_" + String.Format("{0:D3}{1}", _jobItemInfo.item, ".txt"));
            if (System.IO.File.Exists(styleFile))
            {
                string lastText = "";
                
                DataTable dt = new DataTable();
                for (int i = 0; i < 4; i++)
                {
                    dt.Columns.Add("Column" + (i + 1).ToString());
                }

                string[] lines = System.IO.File.ReadAllLines(styleFile);
                // Only the first four comma-separated fields are kept and extra ones are dropped.
                // A line with fewer than four fields, including an empty line, throws
                // IndexOutOfRangeException. Fields are neither trimmed nor unquoted.
                foreach (string line in lines)
                {
                    string[] col = line.Split(new char[] { ',' });
                    DataRow row1 = dt.NewRow();
                    for (int j = 0; j < 4; j++)
                    {
                        row1[j] = col[j];
                    }
                    dt.Rows.Add(row1);
                }

                DataTable nclTable = new DataTable();
                for (int i = 0; i < 4; i++)
                {
                    nclTable.Columns.Add("Column" + (i + 1).ToString());
                }

                // The NCL file follows the same four-field rule and must exist in this branch, or
                // ReadAllLines throws.
                string[] nclLines = System.IO.File.ReadAllLines(CurrentJob.FullNclPath);

                foreach (string nclLine in nclLines)
                {
                    string[] col = nclLine.Split(new char[] { ',' });
                    DataRow row1=nclTable.NewRow();
                    for (int i=0; i<4; i++)
                    {
                        row1[i]=col[i];
                    }
                    nclTable.Rows.Add(row1);
                }

                foreach (DataRow row1 in dt.Rows)
                {
                    // Entries whose third field equals this exact literal are matched on NCL
                    // Column1 against their second field; all others are matched on NCL Column2
                    // against the code itself.
                    string code = row1[2].ToString();

                    if (code == "xxxx.xxxxxx")
                    {
                        // Single quotes are doubled so a value containing them stays a valid
                        // DataTable.Select string literal.
                        string selectString = "Column1 = '" + row1[1].ToString().Replace("'", "''") + "'";
                        DataRow[] arrFinder = nclTable.Select(selectString);
                        // Each entry becomes one line: first field, a space, fourth field, then
                        // "-" plus the third NCL field of every match; with no match only the
                        // first part remains.
                        lastText = lastText + row1[0].ToString() + " " + row1[3].ToString();
                        foreach(DataRow row in arrFinder)
                        {
                            lastText = lastText + "-" + row[2].ToString();
                        }
                        lastText = lastText + "\r\n";

                    }
                    else
                    {
                        string selectString = "Column2 = '" + code.Replace("'", "''") + "'";
                        DataRow[] arrFinder = nclTable.Select(selectString);
                        lastText = lastText + row1[0].ToString() + " " + row1[3].ToString();
                        // Only the first match is used. It appends six characters from index 5 of
                        // the matched Column2, which equals the code, so ABCDE123456 adds -123456.
                        // A code shorter than 11 characters throws ArgumentOutOfRangeException.
                        foreach (DataRow row in arrFinder)
                        {
                            lastText = lastText + "-" + row[1].ToString().Substring(5,6);
                            break;
                        }
                        lastText = lastText + "\r\n";
                    }
               
                
                }
                    
                objectStyle = new RenderTable(1, 1);
                // With a body height of 250, the 28 header, footers of 10 and a page header of 20,
                // the drawing gets 250 - 28 - 20 - 20 = 182.
                objectStyle.Rows[0].Height = Template.Default(doc).BodyHeightFirstPage - rect.Height - (double)doc.PageLayout.PageFooter.Height * 2 - (double)doc.PageLayouts.FirstPage.PageHeader.Height;
                objectStyle.Cols[1].Width = FppUtility.RepWidth;

                // Layers passed to the DXF drawing; QUOTE is added only when the ini setting
                // enables it.
                string showLayers = "_MODEL,_MONT,GPLABEL";
                if (FPProIni.General.ShowQuoteEnabledSchema)
                    showLayers = "_MODEL,_MONT,GPLABEL,QUOTE";

                RenderGraphics dxfGraphics = new RenderGraphics();
                // Width and height are truncated to whole numbers for the call. In this branch a
                // drawing failure is not caught and propagates out of the constructor.
                this._jobItemInfo.DrawDxfDirectly(dxfGraphics.Graphics, (int)objectStyle.Cols[1].Width, (int)objectStyle.Rows[0].Height, showLayers, 1.5, this._currentRegularLineWidth);

                objectStyle.Cells[0, 1].RenderObject = dxfGraphics;
                objectStyle.Cells[0, 1].Style.ImageAlign.KeepAspectRatio = false;

                // Inserting before the second-to-last row puts the text above the drawing row, and
                // Count - 3 then points at the new row. Its page break pushes the drawing to the
                // next page.
                if (lastText != "")
                {
                    Rows.Insert(this.Rows.Count - 2);
                    int index = this.Rows.Count - 3;
                    Cells[index, 0].SpanCols = TOT_COLS;
                    this.Rows[index].PageBreakBehavior = PageBreakBehaviorEnum.PageBreakAfterItem;
                    Cells[index, 0].SpanCols = TOT_COLS;
                    Cells[index, 0].Text = lastText;

                }
            }
            else
            {
                objectStyle = new RenderTable(1, 1);
                objectStyle.Rows[0].Height = Template.Default(doc).BodyHeightFirstPage
                    - rect.Height - (double)doc.PageLayout.PageFooter.Height * 2
                    - (double)doc.PageLayouts.FirstPage.PageHeader.Height;
                objectStyle.Cols[1].Width = FppUtility.RepWidth;

                string showLayers = "_MODEL,_MONT,GPLABEL";
                if (FPProIni.General.ShowQuoteEnabledSchema)
                    showLayers = "_MODEL,_MONT,GPLABEL,QUOTE";
                // try to render the Dxf file
                try
                {
                    RenderGraphics dxfGraphics = new RenderGraphics();

                    _jobItemInfo.DrawDxfDirectly(dxfGraphics.Graphics, (int)objectStyle.Cols[1].Width, (int)objectStyle.Rows[0].Height, showLayers, 1.5, this._currentRegularLineWidth);
                    objectStyle.Cells[0, 1].RenderObject = dxfGraphics;

                    objectStyle.Cells[0, 1].Style.ImageAlign.KeepAspectRatio = false;
                }
                catch(Exception ex)
                {
                    Console.WriteLine("Failed");
                    Console.WriteLine(ex);
                }
            }
            return objectStyle;
            
        }
    }
    #region GUI dataGridViewCuttingOption
    /// <summary>
    /// Value holder of five public fields, all set together by its constructor.
    /// </summary>
    struct ProfileManLstviewStyleAssembly
    {
        public string Descr;
        public string Code;
        public int Measure;
        public int Quantity;
        public string ClassType;

        public ProfileManLstviewStyleAssembly(
            string descr,
            string code,
            int measure,
            int quantity,
            string classType)
        {
            this.Descr = descr;
            this.Code = code;
            this.Measure = measure;
            this.Quantity = quantity;
            this.ClassType = classType;

        }
    }
    #endregion
}
