// Stand-in for C1.C1Preview.RenderTable and its cells, rows and columns (ComponentOne C1Preview library).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace C1.C1Preview
{
    /// <summary>
    /// Keeps a table as a list of rows, each a list of cells: inserting or deleting through the row
    /// or column collections calls back into the table, which adds or removes the matching cells so
    /// the grid stays rectangular, and setting Count or reading a row, column or cell past the end
    /// grows the table the same way. Height is measured by first splitting the table width among
    /// the columns, then taking each row's fixed height, or else the tallest cell laid out in the
    /// width of the columns it spans, plus cell padding.
    /// </summary>
    public enum TableSizingModeEnum { Auto, Fixed, GrowOnly, FitToContent, AllRows, SizeIfRequired, Compress }

    public enum PageBreakBehaviorEnum { Default, MustBreak, Page, BreakAfter, PageBreakAfterItem }

    public class TableCell
    {
        private RenderObject m_renderObject;
        private RenderArea m_area;

        public TableCell()
        {
            SpanCols = 1;
            SpanRows = 1;
        }

        public Style Style { get; } = new Style();
        public Style CellStyle { get; } = new Style();
        public int SpanCols { get; set; }
        public int SpanRows { get; set; }

        public RenderObject RenderObject
        {
            get { return m_renderObject; }
            set { m_renderObject = value; }
        }

        /// <summary>
        /// Setting it puts a RenderText in the cell; reading it gives the text of the cell's RenderText.
        /// </summary>
        public string Text
        {
            get { return m_renderObject is RenderText ? ((RenderText)m_renderObject).Text : null; }
            set
            {
                m_renderObject = new RenderText(value);
            }
        }

        public Image Image
        {
            get { return m_renderObject is RenderImage ? ((RenderImage)m_renderObject).Image : null; }
            set { m_renderObject = new RenderImage(value); }
        }

        /// <summary>
        /// An area in the cell that holds the objects added to its Children.
        /// </summary>
        public RenderArea Area
        {
            get
            {
                if (m_area == null)
                {
                    m_area = new RenderArea();
                    m_renderObject = m_area;
                }
                return m_area;
            }
        }
    }

    public class TableVector
    {
        public Style Style { get; } = new Style();
        public Style CellStyle { get; } = new Style();
        public PageBreakBehaviorEnum PageBreakBehavior { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class TableRow : TableVector
    {
        public TableRow()
        {
            Height = Unit.Auto;
        }

        public Unit Height { get; set; }
    }

    public class TableCol : TableVector
    {
        public TableCol()
        {
            Width = Unit.Auto;
        }

        public Unit Width { get; set; }
    }

    /// <summary>
    /// Rows or columns of a table. Reading an index past the end grows the table, as does setting Count.
    /// </summary>
    public abstract class TableVectorCollection
    {
        public abstract int Count { get; set; }
        public abstract void Insert(int index);
        public abstract void Delete(int index);
    }

    public class TableVectorCollection<T> : TableVectorCollection, IEnumerable<T> where T : TableVector, new()
    {
        private readonly List<T> m_items = new List<T>();
        private readonly RenderTable m_table;
        private readonly bool m_rows;

        internal TableVectorCollection(RenderTable table, bool rows)
        {
            m_table = table;
            m_rows = rows;
        }

        public override int Count
        {
            get { return m_items.Count; }
            set
            {
                while (m_items.Count < value)
                    Insert(m_items.Count);
                while (m_items.Count > value)
                    Delete(m_items.Count - 1);
            }
        }

        public T this[int index]
        {
            get
            {
                if (index >= m_items.Count)
                    Count = index + 1;
                return m_items[index];
            }
        }

        public override void Insert(int index)
        {
            m_items.Insert(index, new T());
            m_table.OnInsert(m_rows, index);
        }

        public override void Delete(int index)
        {
            m_items.RemoveAt(index);
            m_table.OnDelete(m_rows, index);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    public class TableRowCollection : TableVectorCollection<TableRow>
    {
        internal TableRowCollection(RenderTable table) : base(table, true) { }
    }

    public class TableColCollection : TableVectorCollection<TableCol>
    {
        internal TableColCollection(RenderTable table) : base(table, false) { }
    }

    public class TableCellCollection
    {
        private readonly RenderTable m_table;

        internal TableCellCollection(RenderTable table)
        {
            m_table = table;
        }

        /// <summary>
        /// The cell at row, col; the table grows to hold it.
        /// </summary>
        public TableCell this[int row, int col]
        {
            get
            {
                if (row >= m_table.Rows.Count)
                    m_table.Rows.Count = row + 1;
                if (col >= m_table.Cols.Count)
                    m_table.Cols.Count = col + 1;
                return m_table.m_cells[row][col];
            }
        }
    }

    /// <summary>
    /// A grid of cells. Its height is the sum of its rows: a row's fixed Height, else the tallest
    /// content among its cells laid out in their column widths.
    /// </summary>
    public class RenderTable : RenderObject
    {
        internal readonly List<List<TableCell>> m_cells = new List<List<TableCell>>();

        public RenderTable()
        {
            Rows = new TableRowCollection(this);
            Cols = new TableColCollection(this);
            Cells = new TableCellCollection(this);
        }

        public RenderTable(int rowCount, int colCount)
            : this()
        {
            Rows.Count = rowCount;
            Cols.Count = colCount;
        }

        public TableRowCollection Rows { get; private set; }
        public TableColCollection Cols { get; private set; }
        public TableCellCollection Cells { get; private set; }
        public Style CellStyle { get; } = new Style();
        public TableSizingModeEnum RowSizingMode { get; set; }
        public TableSizingModeEnum ColumnSizingMode { get; set; }
        public SplitBehaviorEnum RowsSplitBehavior { get; set; }

        internal void OnInsert(bool row, int index)
        {
            if (row)
            {
                List<TableCell> cells = new List<TableCell>();
                for (int c = 0; c < (Cols == null ? 0 : Cols.Count); c++)
                    cells.Add(new TableCell());
                m_cells.Insert(index, cells);
            }
            else
            {
                foreach (List<TableCell> cells in m_cells)
                    cells.Insert(index, new TableCell());
            }
        }

        internal void OnDelete(bool row, int index)
        {
            if (row)
                m_cells.RemoveAt(index);
            else
                foreach (List<TableCell> cells in m_cells)
                    cells.RemoveAt(index);
        }

        /// <summary>
        /// Column widths in millimetres: fixed widths as given, the rest share what is left of the table width.
        /// </summary>
        internal double[] ColumnWidthsMm(double tableWidthMm)
        {
            double[] widths = new double[Cols.Count];
            double fixedTotal = 0;
            int autoCount = 0;
            for (int c = 0; c < Cols.Count; c++)
            {
                Unit w = Cols[c].Width;
                if (w.IsAuto)
                    autoCount++;
                else if (w.Units == UnitTypeEnum.Percent)
                    widths[c] = tableWidthMm * w.Value / 100.0;
                else
                    widths[c] = ToMm(w);
                fixedTotal += widths[c];
            }
            if (autoCount > 0)
            {
                double share = Math.Max(0, tableWidthMm - fixedTotal) / autoCount;
                for (int c = 0; c < Cols.Count; c++)
                    if (Cols[c].Width.IsAuto)
                        widths[c] = share;
            }
            return widths;
        }

        /// <summary>
        /// The font a cell's text shows in: the cell's style, else the table's cell style, else the table's style.
        /// </summary>
        private Font CellFont(TableCell cell)
        {
            if (cell.Style.FontSet)
                return cell.Style.Font;
            if (cell.CellStyle.FontSet)
                return cell.CellStyle.Font;
            if (CellStyle.FontSet)
                return CellStyle.Font;
            return Style.Font;
        }

        internal override double NaturalWidthMm()
        {
            double total = 0;
            for (int c = 0; c < Cols.Count; c++)
            {
                if (!Cols[c].Width.IsAuto && Cols[c].Width.Units != UnitTypeEnum.Percent)
                {
                    total += ToMm(Cols[c].Width);
                    continue;
                }
                double widest = 0;
                for (int r = 0; r < Rows.Count; r++)
                {
                    TableCell cell = m_cells[r][c];
                    if (cell.RenderObject != null && cell.SpanCols <= 1)
                        widest = Math.Max(widest, cell.RenderObject.CalcSize(Unit.Auto, Unit.Auto).Width);
                }
                total += widest;
            }
            return total;
        }

        internal override double ContentHeightMm(double widthMm)
        {
            double[] widths = ColumnWidthsMm(widthMm);
            double height = 0;
            for (int r = 0; r < Rows.Count; r++)
            {
                if (!Rows[r].Height.IsAuto)
                {
                    height += ToMm(Rows[r].Height);
                    continue;
                }
                double rowHeight = 0;
                for (int c = 0; c < Cols.Count; c++)
                {
                    TableCell cell = m_cells[r][c];
                    if (cell.RenderObject == null || cell.SpanRows > 1)
                        continue;
                    double cellWidth = 0;
                    for (int k = c; k < Math.Min(Cols.Count, c + Math.Max(1, cell.SpanCols)); k++)
                        cellWidth += widths[k];
                    double padding = ToMm(cell.Style.Padding.Top) + ToMm(cell.Style.Padding.Bottom)
                                   + ToMm(cell.CellStyle.Padding.Top) + ToMm(cell.CellStyle.Padding.Bottom);
                    double contentHeight;
                    RenderText text = cell.RenderObject as RenderText;
                    if (text != null && !text.Style.FontSet)
                        contentHeight = MeasureText(text.Text, CellFont(cell), cellWidth).Height + text.PaddingHeightMm();
                    else
                        contentHeight = cell.RenderObject.CalcSize(new Unit(cellWidth, UnitTypeEnum.Mm), Unit.Auto).Height;
                    rowHeight = Math.Max(rowHeight, contentHeight + padding);
                }
                height += rowHeight;
            }
            return height + PaddingHeightMm();
        }
    }
}
