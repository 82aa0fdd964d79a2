/*
 * Builds a measurements report for a list of job items as one table and adds it to the document
 * body. For each item it adds a block with the picture and details, an empty row, a row of column
 * labels, and a summary row. Then come one numbered row per piece and a separator row. Every added
 * row has a fixed height that is summed into a running printed height. A section header is
 * inserted when the page-separation menu option is checked or when less than 50 remains on the
 * current page body. TablePageHeader reads the shared _jobItemInfo field, which the loop sets
 * before calling it.
 */
using System;
using System.Collections.Generic;
using C1.C1Preview;
using System.Drawing;
using DorraLor.FpReport.DataSources;
using System.Windows.Forms;
using BrareRel;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Wpf.CC;

namespace DorraLor.FpReport.Reports
{
    /// <summary>
    /// Summary description for RenderReportFinestreMisure.
    /// </summary>
    public class RenderReportFinestreMisure : RenderTable
    {
        private const int TOT_COLS = 11;

        #region System Members

        /// <summary>
        /// Current item of the loop, read by TablePageHeader.
        /// </summary>
        private JobItemInfo _jobItemInfo = null;
        public string TitleMessage = string.Empty;
        private List<JobItemInfo> _jobItems = null;

        /// <summary>
        /// Height added since the last section header; it starts at the header height and grows by
        /// each counted row's fixed height.
        /// </summary>
        private double _currTotRepPrintedHeight = 0;

        private MainMenuExp _mainMenuExp;

        private int _currentRegularFontSize = 8;

        #endregion
        /// <summary>
        /// Leaves the table empty and the item list null.
        /// </summary>
        public RenderReportFinestreMisure()
        {
            
        }

        public RenderReportFinestreMisure(C1PrintDocument doc, List<JobItemInfo> jobItems, MainMenuExp mainMenuExp)
            : base(1, TOT_COLS)
        {
            // IsChecked is a nullable bool, so Value throws InvalidOperationException when the
            // checkbox state is null.
            bool pageSepareted = mainMenuExp.RFM_PAGINESEPARATE.IsChecked.Value;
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
            Cols[10].Width = FppUtility.RepWidth - 27 - 10 - 25 - 20 - 20 - 20 - 20 - 20 - 15 - 15 - 15;

            RowSizingMode = TableSizingModeEnum.Auto;

            Style.Padding.Top = 1;
            FppUtility.RepStyle.SetSectionHeaderTitleStyle(this, 0, true);
            _currTotRepPrintedHeight = FppUtility.RepStyle.SectionHeaderHeight;

            int currentPageHeight;

            // Chooses the first-page or default body height from RendererCutList's current page
            // number.
            if (RendererCutList.CurrentRepPageNumber == 0)
                currentPageHeight = (int)Template.Default(doc).BodyHeightFirstPage;
            else
                currentPageHeight = (int)Template.Default(doc).BodyHeightDefaultPage;

            int totPieces = 0;
            int CurrentPageNumber = 1;
            List<int> lstCellsPgHeaderRowIndex = new List<int>();
            // Row indices of every section header, starting with the one at row 0; passed on to
            // UpdateReportTitle.
            lstCellsPgHeaderRowIndex.Add(0);

            // The section header added its title and spacer rows above the base constructor's
            // single row, so this is 1 and the first Rows.Insert(++currentRow) inserts at index 2,
            // right below them.
            int currentRow = this.Rows.Count - 2;
            int lastRow;
            int i=0;
            foreach (JobItemInfo jit in _jobItems)
            {
                _jobItemInfo = jit;
                // The item's block row is inserted before the page check, so a new header lands
                // above it.
                Rows.Insert(++currentRow);

                //Check if a new page will be printed 
                if ((pageSepareted && i > 0) || RendererCutList.CurrentPageBodyHeight - _currTotRepPrintedHeight < 50 )
                {
                    FppUtility.RepStyle.SetSectionHeaderTitleStyle(this, currentRow, true);
                    lstCellsPgHeaderRowIndex.Add(currentRow);
                    // The title and its spacer row were inserted above the item's row.
                    currentRow += 2;
                    _currTotRepPrintedHeight = FppUtility.RepStyle.SectionHeaderHeight;
                    // Counts section headers and is passed on as the page total.
                    CurrentPageNumber++;
                    if (RendererCutList.CurrentRepPageNumber == 1)
                        currentPageHeight = (int)Template.Default(doc).BodyHeightDefaultPage;
                }

                // Each item adds 35 for this block plus 4 for the labels, 4 for the summary, 4 per
                // piece and 4 for the separator, so 3 pieces give 35 + 4 + 4 + 12 + 4 = 59.
                Rows[currentRow].Height = 35;
                _currTotRepPrintedHeight += 35;
                lastRow = currentRow;

                // The row inserted here stays empty and is not added to the running height; the
                // labels go in the row after it.
                Rows.Insert(++currentRow);
                Cells[lastRow, 0].SpanCols = TOT_COLS;
                Cells[lastRow, 0].RenderObject = TablePageHeader();
                Rows.Insert(++currentRow);
                Rows[currentRow].Height = 4; _currTotRepPrintedHeight += 4;
                FppUtility.RepStyle.SetBoldCellStyle(Cells[currentRow, 0], FppTranslator.FppTranslatorMsg.GetValue("-/-"), false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[currentRow, 1], FppTranslator.FppTranslatorMsg.GetValue("VOCE_2").Trim(':'), false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[currentRow, 2], FppTranslator.FppTranslatorMsg.GetValue("TIPO_2"), false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[currentRow, 3], FppTranslator.FppTranslatorMsg.GetValue("QUANTITA"), false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[currentRow, 4], FppTranslator.FppTranslatorMsg.GetValue("IDL_L_2"), false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[currentRow, 5], FppTranslator.FppTranslatorMsg.GetValue("IDL_H_2"), false, _currentRegularFontSize);
                FppUtility.RepStyle.SetBoldCellStyle(Cells[currentRow, 6], FppTranslator.FppTranslatorMsg.GetValue("ID_UBICAZIONE"), false, _currentRegularFontSize);

                Rows.Insert(++currentRow);
                Rows[currentRow].Height = 4; _currTotRepPrintedHeight += 4;
                // The summary row is numbered 0/quantity, and the pieces follow as 1/quantity up
                // to quantity/quantity.
                FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 0], "0/" + _jobItemInfo.quantity.ToString(), false, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 1], _jobItemInfo.item.ToString(), false, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 2], _jobItemInfo.label, false, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 3], _jobItemInfo.quantity.ToString(), false, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 4], MeasurementUnits.FormatDistance(_jobItemInfo.length, true, false, -1, -1, false, false), false, false, _currentRegularFontSize);
                FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 5], MeasurementUnits.FormatDistance(_jobItemInfo.height, true, false, -1, -1, false, false), false, false, _currentRegularFontSize);
                // Location spans columns 6 to 10, so the row reaches the table's right edge.
                Cells[currentRow, 6].SpanCols = 5;
                FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 6], _jobItemInfo.location, false, false, _currentRegularFontSize);

                Cells[currentRow, 0].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                Cells[currentRow, 1].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                Cells[currentRow, 2].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                Cells[currentRow, 3].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                Cells[currentRow, 4].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                Cells[currentRow, 5].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                Cells[currentRow, 6].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;


                // One row per piece, so a quantity of zero or less adds none. Piece rows fill only
                // the first three columns but border all seven.
                for (int j = 0; j < jit.quantity; j++)
                {
                    Rows.Insert(++currentRow);
                    Rows[currentRow].Height = 4; _currTotRepPrintedHeight += 4;
                    FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 0], (j + 1).ToString() + "/" + _jobItemInfo.quantity.ToString(), false, false, _currentRegularFontSize);
                    FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 1], _jobItemInfo.item.ToString(), false, false, _currentRegularFontSize);
                    FppUtility.RepStyle.SetCellStyle(Cells[currentRow, 2], _jobItemInfo.label, false, false, _currentRegularFontSize);
                    Cells[currentRow, 6].SpanCols = 5;

                    Cells[currentRow, 0].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                    Cells[currentRow, 1].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                    Cells[currentRow, 2].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                    Cells[currentRow, 3].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                    Cells[currentRow, 4].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                    Cells[currentRow, 5].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;
                    Cells[currentRow, 6].Style.Borders.All = FppUtility.RepStyle.GridLineStyle;

                }

                Rows.Insert(++currentRow);
                Rows[currentRow].Height = 4; _currTotRepPrintedHeight += 4;
                // The bottom border separates this item from the next one.
                Rows[currentRow].Style.Borders.Bottom = FppUtility.RepStyle.GridLineSepSectionStyle;
                i++;

            }

            // The table joins the document only after all its rows exist.
            doc.Body.Children.Add(this);
            this.UpdateReportTitle(CurrentPageNumber, lstCellsPgHeaderRowIndex, totPieces);
        }

        /// <summary>
        /// Sets TitleMessage from the report title key; the arguments do not change the result.
        /// </summary>
        private void UpdateReportTitle(int totPgs, List<int> lstCellsPgHeaderRowIndex, int totPieces)
        {
            TitleMessage = FppTranslator.FppTranslatorMsg.GetValue("ID_REPORTFINESTREMISURE");
        }

        /// <summary>
        /// Header block for one window: column 0 holds the picture across all nine rows, column 1
        /// holds the labels, and column 2 holds the values, spanning five columns.
        /// </summary>
        private RenderTable TablePageHeader()
        {
            // Nine rows of height 5 make the picture cell 45 tall, matching the 45-wide column 0,
            // and the picture keeps its aspect ratio within it.
            RenderTable table = new RenderTable(9, 8);

            table.Cols[0].Width = 45;
            table.Cols[7].Width = 30;
            table.Cells[0, 0].Image = _jobItemInfo.GetBitmap();
            table.Cells[0, 0].Style.ImageAlign.KeepAspectRatio = true;
            for (int i=1; i<7; i++)
                table.Cols[i].Width = 20;

            for (int i = 0; i < 9; i++)
                table.Rows[i].Height = 5;
            
            table.Cells[0, 0].SpanRows = 9;
            // Rows 0 and 8 get neither label nor value.
            for (int row=0; row<9; row++)
                table.Cells[row, 2].SpanCols = 5;

            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[1, 1], FppTranslator.FppTranslatorMsg.GetValue("DESCRIZIONE"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[1, 2], _jobItemInfo.description, true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[2, 1], FppTranslator.FppTranslatorMsg.GetValue("PEZZO", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[2, 2], _jobItemInfo.quantity.ToString(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[3, 1], FppTranslator.FppTranslatorMsg.GetValue("SERIE"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[3, 2], _jobItemInfo.GetFilteredProfileSeries('/'), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[4, 1], FppTranslator.FppTranslatorMsg.GetValue("TRATTAMENTO", ":"), true, _currentRegularFontSize);
            // External and internal treatment are joined by one space, which stays even when
            // either is empty.
            FppUtility.RepStyle.SetCellStyle(table.Cells[4, 2], _jobItemInfo.externalTreatment + " " + _jobItemInfo.internalTreatment, true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[5, 1], FppTranslator.FppTranslatorMsg.GetValue("ACCESSORIO", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[5, 2], _jobItemInfo.GetFilteredFittingsSeries(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[6, 1], FppTranslator.FppTranslatorMsg.GetValue("VETRO_2", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[6, 2], _jobItemInfo.GetFilteredGlassesCodeTreat(), true, false, _currentRegularFontSize);

            FppUtility.RepStyle.SetBoldCellStyle(table.Cells[7, 1], FppTranslator.FppTranslatorMsg.GetValue("PANNELLO_2", ":"), true, _currentRegularFontSize);
            FppUtility.RepStyle.SetCellStyle(table.Cells[7, 2], _jobItemInfo.GetFilteredPanelsCode(), true, false, _currentRegularFontSize);

            // Cell 7,7 spans the last two rows of column 7. It holds a black square outline, 30
            // wide and drawn at 8,8 with a 3-wide pen, centred vertically and aligned left.
            table.Cells[7, 7].SpanRows = 2;
            RenderGraphics rg = new RenderGraphics();
            rg.Graphics.DrawRectangle(new Pen(Color.Black, 3f), 8, 8, 30, 30);
            table.Cells[7, 7].Style.ImageAlign.KeepAspectRatio = true;
            table.Cells[7, 7].CellStyle.ImageAlign.KeepAspectRatio = true;
            

            table.Cells[7, 7].RenderObject = rg;
            table.Cells[7, 7].Style.ImageAlign.AlignVert = ImageAlignVertEnum.Center;
            table.Cells[7, 7].Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Left;
            
            return table;
        }
    }
}
