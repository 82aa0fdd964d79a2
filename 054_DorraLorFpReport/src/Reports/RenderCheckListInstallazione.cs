/*
 * Builds an installation checklist as one C1 RenderTable that adds itself to the body of the given
 * C1PrintDocument. The constructor walks the job items in list order. For each item it first
 * stores the item in _jobItemInfo and then calls TablePageHeader, which reads that field to build
 * a nested table holding the item picture, its data, blank note lines and a check box. A running
 * height total, checked against RendererCutList.CurrentPageBodyHeight, decides when a new section
 * title goes in before the next item. After the loop, TitleMessage is set to the translated title.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Documents;
using C1.C1Preview;
using DorraLor.FpReport.DataSources;
using DorraLor.FpReport.Wpf.CC;
using BrareRel;
using FppTranslator;
using DorraLor.Core.FPPro;
using System.Windows.Forms;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// A 12-column table. Only the three-argument constructor fills it; the parameterless one
    /// leaves it empty and does not add it to any document.
    /// </summary>
    public class RenderCheckListInstallazione : RenderTable
    {
        private const int TOT_COLS = 12; // Numero colonne item header
        /// <summary>
        /// The item being laid out. It is set at the top of each loop pass, because TablePageHeader
        /// reads it instead of taking a parameter.
        /// </summary>
        private JobItemInfo _jobItemInfo;
        public string TitleMessage = string.Empty;
        private List<JobItemInfo> _jobItems;
        /// <summary>
        /// Height counted since the last section title: SectionHeaderHeight plus 39 per item, which
        /// is 35 for the info row and 4 for the separator row.
        /// </summary>
        private double _currTotRepPrintedHeight;
        private MainMenuExp _mainMenuExp;
        /// <summary>
        /// Font size passed to every cell style call in TablePageHeader. The constructor fixes it
        /// at 8.
        /// </summary>
        private int _currentRegularFontSize;

        public RenderCheckListInstallazione()
        {
        }
        /// <summary>
        /// jobItems is enumerated once, in order. An empty list leaves only the opening title rows,
        /// and the table is still added to doc.
        /// </summary>
        public RenderCheckListInstallazione(C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp) : base(1, TOT_COLS)
        {
            _currentRegularFontSize = 8;
            _mainMenuExp = mainMenuExp;
            _jobItems = jobItems;    

            Style.GridLines.All = FppUtility.RepStyle.GridWhiteLineSep;
            Width = FppUtility.RepWidth;
            Cols[0].Width = 27;
            Cols[1].Width = 10;
            Cols[2].Width = 20;
            Cols[3].Width = 20;
            Cols[4].Width = 20;
            Cols[5].Width = 20;
            Cols[6].Width = 20;
            Cols[7].Width = 15;
            Cols[8].Width = 15;
            Cols[9].Width = 15;
            // Column 10 gets RepWidth less a fixed 207 (27 + 10 + 25 + 5×20 + 3×15). With a
            // RepWidth of 277 it would be 70 wide. Column 11 keeps its default width.
            Cols[10].Width = FppUtility.RepWidth - 27 - 10 - 25 -  20 - 20 - 20 - 20 - 20 - 15 - 15 - 15;
            
            RowSizingMode = TableSizingModeEnum.FitToContent;
            Style.Padding.Top = 1;
            // Add a header to the report 
            // Titolo 
            FppUtility.RepStyle.SetSectionHeaderTitleStyle(this, 0, true);
            // Track the height of printed report - to control page break
            _currTotRepPrintedHeight = FppUtility.RepStyle.SectionHeaderHeight;
            // Uses the first-page body height while RendererCutList reports page 0, and the
            // default-page height otherwise. It switches to the default-page height if a title
            // break happens while on page 1.
            double repPageSummaryBodyHeight = RendererCutList.CurrentRepPageNumber == 0 ?
                Template.Default(doc).BodyHeightFirstPage : Template.Default(doc).BodyHeightDefaultPage;

            int totPieces = 0;
            // Counts section titles, starting with the one at row 0, and is passed to
            // UpdateReportTitle as the page total.
            int tmpInd = 1;
            List<int> lstCellsPgHeaderRowIndex = new List<int>();
            lstCellsPgHeaderRowIndex.Add(0);
            // Starts two below the row count, so the pre-increment insert lands at Rows.Count - 1.
            // Each item's rows therefore go in front of the table's last row, which stays last.
            int rowIndex = Rows.Count - 2;
            int tmpRowIndex = 0;
            foreach (JobItemInfo jobItemInfo in _jobItems)
            {
                _jobItemInfo = jobItemInfo;
                Rows.Insert(++rowIndex);

                // Manage page break
                if (RendererCutList.CurrentPageBodyHeight - _currTotRepPrintedHeight < 65d)
                {
                    // Reached when fewer than 65 units remain on the page. For example, a body
                    // height of 180 with 120 already used leaves 60. A new title is then placed at
                    // the row just inserted, its index is recorded, and the height count restarts
                    // from SectionHeaderHeight.
                    FppUtility.RepStyle.SetSectionHeaderTitleStyle(this, rowIndex, true);
                    lstCellsPgHeaderRowIndex.Add(rowIndex);
                    // The title and its spacer row were inserted above the item's row.
                    rowIndex += 2;
                    
                    _currTotRepPrintedHeight = FppUtility.RepStyle.SectionHeaderHeight;
                    tmpInd++;
                    
                    if (RendererCutList.CurrentRepPageNumber == 1)
                        repPageSummaryBodyHeight = Template.Default(doc).BodyHeightDefaultPage;
                }

                // Add info about finished item
                // in aggiunta al titolo:
                //  a. ubicazione
                //  b. serie profilo
                //  c. trattamento
                //  d. disegno

                #region Voce info
                Rows[rowIndex].Height = 35; _currTotRepPrintedHeight += 35.0d;
                // Keeps the info row index while rowIndex moves on to the rows inserted after it.
                tmpRowIndex = rowIndex;
                // This row sits between the info row and the separator. It gets no explicit height
                // and is not added to the running total.
                Rows.Insert(++rowIndex);
                Cells[tmpRowIndex, 0].SpanCols = TOT_COLS;
                Cells[tmpRowIndex, 0].RenderObject = TablePageHeader();

                Rows.Insert(++rowIndex);
                // Separator row: 4 units high with a section-style bottom border, closing the
                // item's block of three rows.
                Rows[rowIndex].Height = 4; _currTotRepPrintedHeight += 4.0d;
                Rows[rowIndex].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
                #endregion
            }

            // Called once after every item is laid out, with the title count and the title row
            // indexes gathered above.
            UpdateReportTitle(tmpInd, lstCellsPgHeaderRowIndex, totPieces);

            // Appending here means constructing the table is enough to place it in doc, after
            // whatever the body already holds.
            doc.Body.Children.Add(this);
        }

        #region Titolo job
        /// <summary>
        /// Sets TitleMessage to the text of the translated ID_CHECKLISTINSTALLAZIONE key.
        /// </summary>
        private void UpdateReportTitle(int totPgs, List<int> lstCellsPgHeaderRowIndex, int totPieces)
        {
            TitleMessage = FppTranslatorMsg.GetValue("ID_CHECKLISTINSTALLAZIONE");
        }
        #endregion

        #region Tabella info item
        /// <summary>
        /// Imposta le info item
        /// </summary>
        /// <returns></returns>
        private RenderTable TablePageHeader()
        {
            // Add data rows for current item
            RenderTable tableIgnoreThis = new RenderTable(11, 8);
            // The item table has 11 rows and 8 columns. Column 0 is 45 wide for the bitmap,
            // columns 1 to 6 are 20 wide and column 7 is 30 wide, giving 195 in all.
            tableIgnoreThis.Cols[0].Width = 45;
            tableIgnoreThis.Cols[7].Width = 30;

            // Add image of the item
            tableIgnoreThis.Cells[0, 0].Image = _jobItemInfo.GetBitmap();
            // The picture keeps its proportions inside its cell, which spans rows 0 to 8 below.
            tableIgnoreThis.Cells[0, 0].Style.ImageAlign.KeepAspectRatio = true;

            // Add an empty top row (5mm) to table with info about
            for (int cols = 1; cols < 7; cols++)
                tableIgnoreThis.Cols[cols].Width = 20;
            // Every row is 5 high, so the 9 rows beside the picture give it 45 units of height.
            for (int rows = 0; rows < 11; rows++)
                tableIgnoreThis.Rows[rows].Height = 5;

            tableIgnoreThis.Cells[0, 0].SpanRows = 9;
            // The column 2 value cells span 6 columns on rows 1, 3, 4 and 5, and 4 columns on row
            // 2 and rows 6 to 10. This leaves room on the right for the quantity on row 2 and the
            // check box from row 7.
            for (int rows = 1; rows < 11; rows++)
            {
                if (rows == 6 || rows == 7 || rows == 8 || rows == 9 || rows == 10 || rows == 11)
                    tableIgnoreThis.Cells[rows, 2].SpanCols = 4;
                else if(rows == 2)
                    tableIgnoreThis.Cells[rows, 2].SpanCols = 4;
                else
                    tableIgnoreThis.Cells[rows, 2].SpanCols = 6;
            }

            // Dashed right borders are set through both Style and CellStyle on the value cells of
            // rows 7 to 9.
            tableIgnoreThis.Cells[7, 2].Style.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;
            tableIgnoreThis.Cells[8, 2].Style.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;
            tableIgnoreThis.Cells[9, 2].Style.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;

            tableIgnoreThis.Cells[7, 2].CellStyle.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;
            tableIgnoreThis.Cells[8, 2].CellStyle.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;
            tableIgnoreThis.Cells[9, 2].CellStyle.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;

            tableIgnoreThis.Cells[10, 1].Style.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;
            tableIgnoreThis.Cells[11, 1].Style.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;

            tableIgnoreThis.Cells[10, 1].CellStyle.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;
            tableIgnoreThis.Cells[11, 1].CellStyle.Borders.Right = FppUtility.RepStyle.GridLineDashedStyle;


            // Add the bold header to description
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[0, 1], FppTranslatorMsg.GetValue("VOCE_2"), true, _currentRegularFontSize);
            // Row 0 holds label and value pairs: item number, type label, length by height, and
            // area.
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[0, 2], _jobItemInfo.item.ToString(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[0, 3], FppTranslatorMsg.GetValue("TIPO"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[0, 4], _jobItemInfo.label, true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[0, 5], FppTranslatorMsg.GetValue("MISURE"), true, _currentRegularFontSize);
            // Both sizes go through MeasurementUnits.FormatDistance with the same options and are
            // joined as "{length}x{height}".
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[0, 6], string.Format("{0}x{1}", MeasurementUnits.FormatDistance(_jobItemInfo.length, true, false, -1, -1, false, false), MeasurementUnits.FormatDistance(_jobItemInfo.height, true, false, -1, -1, false, false)), true, false, _currentRegularFontSize);
            // Written as the translated AREA label, then "=", then the area formatted by
            // MeasurementUnits.FormatArea.
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[0, 7], string.Format("{0}={1}", FppTranslatorMsg.GetValue("AREA"), MeasurementUnits.FormatArea(_jobItemInfo.area, true, 2, 3)), true, false, _currentRegularFontSize);

            // Write item label in the second set of cells
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[1, 1], FppTranslatorMsg.GetValue("DESCRIZIONE"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[1, 2], _jobItemInfo.description, true, false, _currentRegularFontSize);
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[2, 6], FppTranslatorMsg.GetValue("Quantita_ABR", ":"), true, _currentRegularFontSize);
            // The quantity shares row 2 with the series and sits in columns 6 and 7, past the
            // 4-column series span.
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[2, 7], _jobItemInfo.quantity.ToString(), true, false, _currentRegularFontSize);
            
            // Series and treatment
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[2, 1], FppTranslatorMsg.GetValue("SERIE"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[2, 2], _jobItemInfo.GetFilteredProfileSeries('/'), true, false, _currentRegularFontSize);
            
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[3, 1], FppTranslatorMsg.GetValue("TRATTAMENTO", ":"), true, _currentRegularFontSize);
            // External and internal treatments are joined by one space, so two empty values still
            // produce a cell holding a single space.
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[3, 2], _jobItemInfo.externalTreatment + " " + _jobItemInfo.internalTreatment, true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[4, 1], FppTranslatorMsg.GetValue("ACCESSORIO", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[4, 2], _jobItemInfo.GetFilteredFittingsSeries(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[5, 1], FppTranslatorMsg.GetValue("VETRO_2", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[5, 2], _jobItemInfo.GetFilteredGlassesCodeTreat(), true, false, _currentRegularFontSize); 
            
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[6, 1], FppTranslatorMsg.GetValue("PANNELLO_2", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[6, 2], _jobItemInfo.GetFilteredPanelsCode(), true, false, _currentRegularFontSize); 

            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[7, 1], FppTranslatorMsg.GetValue("ID_UBICAZIONE", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(tableIgnoreThis.Cells[7, 2], _jobItemInfo.location, true, false, _currentRegularFontSize);


            // Row 8 begins the personal notes area with a label and a blank 4-column cell. Rows 9
            // and 10 add two more blank 5-column lines starting at column 1.
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[8, 1], FppTranslatorMsg.GetValue("NOTE_PERS"), true, _currentRegularFontSize);            
            tableIgnoreThis.Cells[8, 2].SpanCols= 4;
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[8, 2], " ", true, _currentRegularFontSize);

            tableIgnoreThis.Cells[9, 1].SpanCols = 5;
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[9, 1], " ", true, _currentRegularFontSize);

            tableIgnoreThis.Cells[10, 1].SpanCols = 5;
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[10, 1], " ", true, _currentRegularFontSize);

            // The check label sits at row 7, column 6. The cell to its right spans rows 7 to 9 and
            // holds the box.
            FppUtility.RepStyle.SetBoldCellStyle(tableIgnoreThis.Cells[7, 6], FppTranslatorMsg.GetValue("ID_CHECK", ":"), false, _currentRegularFontSize);
            tableIgnoreThis.Cells[7, 7].SpanRows = 3;

            var pictureThis = new RenderGraphics();

            // Draws a 50 by 50 square outline with a black pen 2 wide, offset by 3 on each axis.
            // The RenderGraphics then becomes that cell's content, aligned centre-left.
            pictureThis.Graphics.DrawRectangle(new Pen(Color.Black, 2), 3, 3, 50, 50);
            tableIgnoreThis.Cells[7, 7].Style.ImageAlign.KeepAspectRatio = true;
            tableIgnoreThis.Cells[7, 7].CellStyle.ImageAlign.KeepAspectRatio = true;
            tableIgnoreThis.Cells[7, 7].RenderObject = pictureThis;
            tableIgnoreThis.Cells[7, 7].Style.ImageAlign.AlignVert = ImageAlignVertEnum.Center;
            tableIgnoreThis.Cells[7, 7].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Left;

            return tableIgnoreThis;
        }
        #endregion

    }
}
