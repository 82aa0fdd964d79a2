/*
 * Extends the C1 RenderTable with AddEmptyRow, which blanks and sizes the caller's current row,
 * adds one row and advances the caller's index.
 */
using C1.C1Preview;

namespace DorraLor.FpReport.Reports
{
    class RenderTableDocCE : RenderTable
    {
        public RenderTableDocCE() {}
        public RenderTableDocCE(int row, int col) : base(row, col) {}

        public void AddEmptyRow(ref int currRow, int rowH)
        {
            this.Cells[currRow, 0].Text = " ";
            this.Rows[currRow].Height = rowH;

            this.Rows.Count++;
            currRow++;
        }
    }
}
