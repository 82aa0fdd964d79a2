/*
 * Holds a table report description in memory: a style, column widths, row heights and rows of cell
 * descriptions. Internal methods fill it and public members read it. The column count is the
 * length of the widest row added, and the row count counts AddTableRow calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;
using System.Drawing;
using FppTranslator;
using DorraLor.FpPro.Dal_m;
using DorraLor.FpReport.Config;
using DorraLor.FpReport.Utilities;

namespace DorraLor.FpReport.Templates
{
    /// <summary>
    /// A table report
    /// </summary>
    public class TableRep
    {
        // table info
        public bool ShowGridLines { get; internal set; }

        private StyleInfo _styleInfo = new StyleInfo();

        public StyleInfo Style
        {
            get { return _styleInfo; }
            set { _styleInfo = value; }
        }

        #region Collections

        private List<TableColDefRep> _tableColumnDefsWidth = new List<TableColDefRep>();
        private List<TableRowDefRep> _tableRowDefsHeight = new List<TableRowDefRep>();
        private List<List<TableCellRep>> _tableRows = new List<List<TableCellRep>>();
        private int _tableColsCount;
        private int _tableRowsCount;

		/// <summary>
		/// Rows may differ in length; the column count keeps the maximum. For example, rows of 3
		/// and then 5 cells give 5.
		/// </summary>
		internal void AddTableRow(List<TableCellRep> tableCellList)
        {
            _tableColsCount = Math.Max(_tableColsCount, tableCellList.Count());
            _tableRows.Add(tableCellList);
            _tableRowsCount++;
        }

        public int GetColumnsCount()
        {
            return _tableColsCount;
        }

        /// <summary>
        /// Counts AddTableRow calls, so rows added straight to the list returned by Rows are not
        /// included.
        /// </summary>
        public int GetRowsCount()
        {
            return _tableRowsCount;
        }

        internal void AddTableColDefs(TableColDefRep tableCol)
        {
            _tableColumnDefsWidth.Add(tableCol);
        }

        internal void AddTableRowDefs(TableRowDefRep tableRow)
        {
            _tableRowDefsHeight.Add(tableRow);
        }

        public List<TableColDefRep> ColumnDefs
        {
            get { return _tableColumnDefsWidth; }
        }

        public List<TableRowDefRep> RowDefs
        {
            get { return _tableRowDefsHeight; }
        }

        /// <summary>
        /// No bounds check is made; a column beyond a shorter row's length throws
        /// ArgumentOutOfRangeException even when it is below GetColumnsCount.
        /// </summary>
        public TableCellRep this[int row, int col]
        {
            get { return _tableRows[row][col]; }
        }

        /// <summary>
        /// Returns the live list itself, not a copy, so changes through it change the table.
        /// </summary>
        public List<List<TableCellRep>> Rows
        {
            get { return _tableRows; }
        }

        public LineDef GridStyle { get; internal set; }

        #endregion
    }

    /// <summary>
    /// Plain holder for one cell's content and layout; span values default to 0 unless set.
    /// </summary>
    public class TableCellRep
    {
        public StyleInfo Style { get; set; }
        public int SpanRows { get; set; }
        public int SpanCols { get; set; }
        public Image Image { get; set; }
        public string ImageSource { get; set; }
        public string Field { get; set; }
        public string Text { get; set; }
    }

    public class TableColDefRep
    {
        public TableColDefRep(Unit width)
        {
            Width = width;
        }

        /// <summary>
        /// Gets or sets width of column (Unit.Auto for autosizing).
        /// </summary>
        public Unit Width { get; set; }
    }

    public class TableRowDefRep
    {
        public TableRowDefRep(Unit rowHeight)
        {
            RowHeight = rowHeight;
        }

        /// <summary>
        /// Gets or sets height of one row of the table.
        /// </summary>
        public Unit RowHeight { get; set; }
    }
}
