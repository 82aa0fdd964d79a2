/*
 * Lays out one item's page under the translated INGLESINE_2 title as a 12-column RenderTable. The
 * page holds an item data header, a line of text read from a per-item file in the job's DXF
 * folder, and the item drawing. The constructor stores the item in _jobItemInfo before calling
 * TablePageHeader and StyleRender, both of which read that field. The font size comes from the
 * RENDERASSEMBLYDIAGRAMA page options in the configuration. The constructor does not add the table
 * to doc.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using C1.C1Preview;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.Wpf.CC;
using BrareRel;
using FppTranslator;
using DorraLor.Core.FPPro;
using System.Windows.Forms;
using DorraLor.FpReport.Config;


namespace DorraLor.FpReport.Reports
    {
        /// <summary>
        /// Starts with 5 rows and grows to 8. Row 0 breaks the page, row 2 holds the item header,
        /// row 3 is a spacer, row 4 holds the text list, and row 7 holds the drawing.
        /// </summary>
        public class RenderGeorgian : RenderTable
        {
            private const int TOT_COLS = 12;        // Numero colonne item header
            private JobItemInfo _jobItemInfo;       // Dati job corrente
            public string TitleMessage = string.Empty;  // Titolo pagina
            private int _currentRegularFontSize;        // Dimensione font per visualizzazione

            public RenderGeorgian()
            {

            }

            public RenderGeorgian( C1PrintDocument doc, JobItemInfo jobItemInfo, int pgNo, int totPges ) : base(5, TOT_COLS)
            {
                _jobItemInfo = jobItemInfo;
                _currentRegularFontSize = 7;

                // A page break follows row 0, so everything from row 1 on starts on a new page.
                Rows[0].PageBreakBehavior = PageBreakBehaviorEnum.BreakAfter;


                // Page options are read with the keys RENDERASSEMBLYDIAGRAMA and PAGEOPTIONS.
                // Their font size replaces the 7 set above for every cell this class styles.
                DrawPageOptions DrawPageOptions = ConfigRead.ReadPageDrawOpt("RENDERASSEMBLYDIAGRAMA", "PAGEOPTIONS");

                _currentRegularFontSize = DrawPageOptions.pageFontSize;

                // Images in any cell stretch both ways and are best-fitted and centred
                // horizontally.
                CellStyle.ImageAlign.StretchHorz = true;
                CellStyle.ImageAlign.StretchVert = true;

                CellStyle.ImageAlign.BestFit = true;
                CellStyle.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;

                TitleMessage = FppTranslatorMsg.GetValue("INGLESINE_2");

                // Row 2 is 60 high and carries the nested item table across all 12 columns.
                Rows[2].Height = 60; // Add an empty header
                Cells[2, 0].SpanCols = TOT_COLS;    // Larghezza riga testata
                Cells[2, 0].RenderObject = TablePageHeader();   // Aggiungi dati testata su item

                // Inserting at 3 pushes the original rows 3 and 4 down to 4 and 5.
                Rows.Insert( 3 );   // Add winRow
                Rows[3].Height = 2;   // Add an empty top row (2 mm /5) to table with info about page
                Cells[3, 0].SpanCols = TOT_COLS;    // Larghezza riga testata

                Cells[1, 0].SpanCols = TOT_COLS;    // Larghezza riga testata

                // Columns 5 and 6 are narrowed to 1. Columns 7 to 9 keep their default widths.
                Cols[0].Width = 15;
                Cols[1].Width = 40;
                Cols[2].Width = 15;
                Cols[3].Width = 10;
                Cols[4].Width = 20;

                Cols[5].Width = 1;

                Cols[6].Width = 1;

                Cols[10].Width = 25;
                Cols[11].Width = 10;

                // After this second insert the original rows 3 and 4 sit at 5 and 6. Row 4 becomes
                // a 5-high line with a section border beneath it.
                Rows.Insert(4);                 // Add winRow
                Rows[4].Height = 5;   // Add an empty top row (2 mm /5) to table with info about page
                Cells[4, 0].SpanCols = TOT_COLS;    // Larghezza riga testata
                Cells[4, 0].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;

                // Reads gplist_NNN.txt from CurrentJob.FullDxfPath, with the item number padded to
                // three digits; for example, item 7 gives gplist_007.txt. File.ReadAllText throws
                // if the file is missing.
                string StyleString = System.IO.File.ReadAllText(System.IO.Path.Combine(CurrentJob.FullDxfPath, "gplist_" + string.Format("{0:D3}{1}", _jobItemInfo.item, ".txt")));
                // One row per '|'-separated piece of the text. For example, "|A|B" splits into "",
                // "A" and "B", giving 3 rows.
                RenderTable FirstRenderTable = new RenderTable(StyleString.Split('|').Count(), 1);
                // The first character is dropped and each '|' becomes " ** ". For example, "|A|B"
                // prints as "A ** B". A zero-length file gives an empty line.
                FppUtility.RepStyle.SetCellStyle(Cells[4, 0], (StyleString.Length > 0 ? StyleString.Substring(1) : StyleString).Replace("|", " ** "), true, false, _currentRegularFontSize);

                // Row 3 gets a top section border, and column 5 gets a right one down the table.
                Cells[3, 0].Style.Borders.Top = FppUtility.RepStyle.GridLineSepSectionStyle;

                Cols[5].Style.Borders.Right = FppUtility.RepStyle.GridLineSepSectionStyle;

                // Columns 0 and 7 get 1 unit of left padding.
                Cols[7].CellStyle.Padding.Left = 1;
                Cols[0].CellStyle.Padding.Left = 1;

                // Inserting at 6 of 7 rows shifts the original last row to index 7. The drawing
                // below goes into that shifted row, not into the row just inserted.
                Rows.Insert(Rows.Count-1);
                // The drawing cell spans 11 of the 12 columns, leaving column 11 outside the span.
                Cells[Rows.Count - 1, 0].SpanCols = 11;

                Cells[Rows.Count - 1, 0].RenderObject = StyleRender();

                Cells[Rows.Count - 1, 1].CellStyle.ImageAlign.StretchHorz = true;
                Cells[Rows.Count - 1, 1].Style.ImageAlign.StretchHorz = true;
                Cells[Rows.Count - 1, 1].CellStyle.ImageAlign.StretchVert = true;
                Cells[Rows.Count - 1, 1].Style.ImageAlign.StretchVert = true;
            }
            #region Tabella info testata item
            /// <summary>
            /// Imposta le info item
            /// </summary>
            /// <returns></returns>
            private RenderTable TablePageHeader()
            {
                // Add data rows for current item
                RenderTable tableIgnoreThis = new RenderTable(9, 8);
                // The header table has 9 rows and 8 columns. Column 0 is 45 wide for the picture,
                // columns 1 to 6 are 20 wide and column 7 is 30 wide. Row 8 holds either the
                // barcode and notes or the notes alone.
                tableIgnoreThis.Cols[0].Width = 45;
                tableIgnoreThis.Cols[7].Width = 30;

                // Add image of the item
                tableIgnoreThis.Cells[0, 0].Image = _jobItemInfo.GetBitmap();
                tableIgnoreThis.Cells[0, 0].Style.ImageAlign.KeepAspectRatio = true;

                for (int cols = 1; cols < 7; cols++)
                    tableIgnoreThis.Cols[cols].Width = 20;
                // Add an empty top row (5mm) to table with info about page
                for (int rows = 0; rows < 8; rows++)
                {
                    // Rows 0 and 2 to 7 are 5 high. Row 1, the description, and row 8 have no
                    // fixed height.
                    if (rows == 1) continue;
                    tableIgnoreThis.Rows[rows].Height = 5;
                }

                // The picture spans rows 0 to 7, so row 8 is free of it.
                tableIgnoreThis.Cells[0, 0].SpanRows = 8;
                // Value cells span 7 columns on rows 0, 1 and 3 to 6. Rows 2 and 7 each carry two
                // label and value pairs, so both of their value cells span 3 instead.
                for (int rows = 0; rows < 8; rows++)
                {
                    if (rows == 2) continue;
                    if (rows == 7) continue;
                    tableIgnoreThis.Cells[rows, 2].SpanCols = 7;
                }
                tableIgnoreThis.Cells[2, 2].SpanCols = 3;
                tableIgnoreThis.Cells[2, 6].SpanCols = 3;
                tableIgnoreThis.Cells[7, 2].SpanCols = 3;
                tableIgnoreThis.Cells[7, 6].SpanCols = 3;

                // Add the bold header to description
                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[0, 1], FppTranslatorMsg.GetValue("VOCE_2"), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[0, 2], _jobItemInfo.item.ToString(), true, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[0, 3], FppTranslatorMsg.GetValue("TIPO"), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[0, 4], _jobItemInfo.label, true, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[0, 5], FppTranslatorMsg.GetValue("MISURE"), true, _currentRegularFontSize);
                // Length and height are formatted by MeasurementUnits.FormatDistance with the same
                // options and joined as "{length}x{height}".
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[0, 6], string.Format("{0}x{1}", MeasurementUnits.FormatDistance(_jobItemInfo.length , true, false,-1,-1,false, false), MeasurementUnits.FormatDistance(_jobItemInfo.height, true, false, -1, -1, false, false)), true, false, _currentRegularFontSize);
                // The area label here is the literal "Area" followed by "=" and the area from
                // MeasurementUnits.FormatArea.
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[0, 7], string.Format("{0}={1}", "Area", MeasurementUnits.FormatArea(_jobItemInfo.area, true, 2, 3)), true, false, _currentRegularFontSize);

                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[1, 1], FppTranslatorMsg.GetValue("DESCRIZIONE"), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[1, 2], _jobItemInfo.description, true, false, _currentRegularFontSize);

                // Write item label in the second set of cells
                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[2, 1], FppTranslatorMsg.GetValue("PEZZO", ":"), true, _currentRegularFontSize);
                // Row 2 pairs the piece count in columns 1 and 2 with the location in columns 5
                // and 6.
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[2, 2], _jobItemInfo.quantity.ToString(), true, false, _currentRegularFontSize);

                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[2, 5], FppTranslatorMsg.GetValue("ID_UBICAZIONE", ":"), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[2, 6], _jobItemInfo.location.ToString(), true, false, _currentRegularFontSize);

                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[3, 1], FppTranslatorMsg.GetValue("SERIE", ""), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[3, 2], _jobItemInfo.GetFilteredProfileSeries('/'), true, false, _currentRegularFontSize);

                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[4, 1], FppTranslatorMsg.GetValue("FINIT_ESTER", ":"), true, _currentRegularFontSize);
                // External and internal finishes each get their own row here, rows 4 and 5.
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[4, 2], _jobItemInfo.externalTreatment, true, false, _currentRegularFontSize);

                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[5, 1], FppTranslatorMsg.GetValue("FINIT_INTER", ":"), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[5, 2], _jobItemInfo.internalTreatment, true, false, _currentRegularFontSize);


                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[6, 1], FppTranslatorMsg.GetValue("ACCESSORIO", ":"), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[6, 2], _jobItemInfo.GetFilteredFittingsSeries(), true, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[7, 1], FppTranslatorMsg.GetValue("VETRO_2", ":"), true, _currentRegularFontSize);
                // Row 7 pairs the glass series in columns 1 and 2 with the panel series in columns
                // 5 and 6.
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[7, 2], _jobItemInfo.GetFilteredGlassesSeries(), true, false, _currentRegularFontSize);

                FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[7, 5], FppTranslatorMsg.GetValue("PANNELLO_2", ":"), true, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[7, 6], _jobItemInfo.GetFilteredPanelsSeries(), true, false, _currentRegularFontSize);

                // Only the exact, case-sensitive string "YES" shows the barcode. Any other value,
                // such as "yes", takes the notes-only layout.
                if (DorraLor.Core.FPPro.FPProIni.General.ShowBarCode == "YES")
                {
                    // The barcode takes columns 1 and 2, followed by the notes label in column 3
                    // and the notes text from column 4.
                    FppUtility.RepStyle.SetCellBarCode(tableIgnoreThis.Cells[8, 1], _jobItemInfo.BarCode, _jobItemInfo.item, CurrentJob.JobIsOrder);
                    tableIgnoreThis.Cells[8, 1].SpanCols = 2;
                    tableIgnoreThis.Cells[8, 4].SpanCols = 9;
                    FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[8, 3], FppTranslatorMsg.GetValue("NOTE"), false, _currentRegularFontSize);
                    FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[8, 4], _jobItemInfo.note, false, false, _currentRegularFontSize);
                }
                else
                {
                    // Without a barcode, the notes label takes column 1 and the notes text spans
                    // from column 2.
                    tableIgnoreThis.Cells[8, 2].SpanCols = 10;
                    FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[8, 1], FppTranslatorMsg.GetValue("NOTE"), false, _currentRegularFontSize);
                    FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[8, 2], _jobItemInfo.note, false, false, _currentRegularFontSize);
                }

                return tableIgnoreThis;
            }

            /// <summary>
            /// Imposta il disegno delle inglesine dell'item
            /// </summary>
            /// <returns></returns>
            private RenderTable StyleRender()
            {
                
                // Builds a one-cell table for the item drawing, which _jobItemInfo.GetDxf returns
                // for the suffix "_INGLE,0". The drawing is placed in cell [0, 1] with its aspect
                // ratio kept.
                RenderTable tableIgnoreThis = new RenderTable(1, 1);
                tableIgnoreThis.Cols[1].Width = FppUtility.RepWidth;

                string Suff = "_INGLE,0";

                RenderImage CompleteImg = new RenderImage(_jobItemInfo.GetDxf(Suff));



                tableIgnoreThis.Cells[0, 1].RenderObject = CompleteImg;
                tableIgnoreThis.Cells[0, 1].Style.ImageAlign.KeepAspectRatio = true;

                return tableIgnoreThis;
            }
            #endregion
        }
}
