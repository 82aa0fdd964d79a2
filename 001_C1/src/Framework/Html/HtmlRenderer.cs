/*
 * Lays out and paints an HTML fragment with System.Drawing, parses table markup into a grid of
 * cells, and stores CSS-style lengths together with their units. HtmlRenderer rebuilds an
 * HtmlDocument from text, font and brush only when an input changes, measures it against a
 * screen-DPI Graphics, and cuts it into page-sized enhanced metafiles whose break points avoid
 * splitting leaf cells. HtmlTable reads tr, td and th tokens from the parser it is given and
 * places each HtmlTableCell into its PanelBase grid, skipping positions covered by earlier spans.
 * Each cell then writes its rowspan, colspan and size back into that grid. CssUnit is an immutable
 * number-and-unit value limited to the 16-bit signed range, and a separate class holds two version
 * strings.
 */
namespace C1.Framework.Html
{
    using C1.Framework;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// Caches one laid-out HtmlDocument. Update must run before LayoutWidth, LayoutHeight or
    /// RenderMetafile, because document stays null until then.
    /// </summary>
    internal class HtmlRenderer
    {
        private string text;
        private Font font;
        private Brush brush;
        /// <summary>
        /// Read only when Update builds a new document, so changing it alone takes effect only at
        /// the next rebuild that some other input triggers.
        /// </summary>
        private bool transparent = false;
        private float maxWidth = 0f;
        private HtmlDocument document = null;

        internal bool Transparent
        {
            get { return this.transparent; }
            set { this.transparent = value; }
        }

        public void Update(string text, Font font, Brush brush, float maxWidth)
        {
            // Font and the other inputs are compared by reference or by exact value, so an equal
            // but distinct Font instance still forces a rebuild.
            bool changed = (((this.document == null) || (text != this.text)) || (font != this.font)) || (maxWidth != this.maxWidth);
            // A null brush never triggers a rebuild by itself. If another input changed, the null
            // is stored and handed to CreateStyle.
            changed |= (brush != null) && (brush != this.brush);
            if (changed)
            {
                this.text = text;
                this.brush = brush;
                this.font = font;
                this.maxWidth = maxWidth;
                HtmlStyle style = this.CreateStyle(font, brush);
                this.document = new HtmlDocument(style, text, this.transparent);
                // The small bitmap only supplies a Graphics with the screen's DPI for measuring;
                // nothing is drawn into it.
                using (Bitmap bitmap = new Bitmap(5, 5))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        if (maxWidth > 0f)
                        {
                            // maxWidth is in 96-DPI units and is scaled to device pixels with
                            // rounding. For example, 200 at 120 DPI gives 200 * 120 / 96 + 0.5 =
                            // 250.5, which truncates to 250. A maxWidth of zero or less skips this
                            // call.
                            this.document.n((int)(((maxWidth * graphics.DpiX) / 96f) + 0.5f));
                        }
                        this.document.a(graphics);
                    }
                }
            }
        }

        public float LayoutWidth { get { return this.document.cw(); } }
        public float LayoutHeight { get { return this.document.dw(); } }

        /// <summary>
        /// Renders one page slice of the laid-out document, starting offset device pixels from its
        /// top, into an EMF-only metafile. It returns in nextOffset where the following slice
        /// should begin, so repeated calls with the returned offset walk the document page by page.
        /// The metafile is not disposed here and belongs to the caller.
        /// </summary>
        public Image RenderMetafile(RectangleF bounds, int offset, out int nextOffset)
        {
            Metafile metafile = null;
            using (Bitmap bitmap = new Bitmap(5, 5))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    float scale = graphics.DpiX / 96f;
                    // bounds is in 96-DPI units, so at 96 DPI a bounds 500 high gives a slice
                    // height of 500 pixels.
                    Size size = new Size((int)((bounds.Width * scale) + 0.5), (int)((bounds.Height * scale) + 0.5));
                    Rectangle frame = new Rectangle(0, 0, size.Width, size.Height);
                    nextOffset = offset + size.Height;
                    // The break search starts from the full slice end, offset + height, and can
                    // only move it earlier.
                    int breakPosition = this.FindBreakPosition(this.document, offset, offset + size.Height);
                    // Only a break strictly below offset is taken. When a leaf cell taller than
                    // the slice starts at or above offset, the search returns offset or less and
                    // the full height is kept, so nextOffset still advances and paging cannot
                    // stall. Example: offset 0, height 500 and a leaf spanning 480 to 520 give a
                    // break at 480, so both nextOffset and the height become 480.
                    if (breakPosition > offset)
                    {
                        nextOffset = breakPosition;
                        size.Height = nextOffset - offset;
                    }
                    // frame.Top is 0, so this is simply the slice height, nextOffset - offset.
                    frame.Height = ((nextOffset - frame.Top) - offset);
                    IntPtr hdc = graphics.GetHdc();
                    // The metafile takes its reference device from the bitmap's Graphics; that
                    // handle is released only after the metafile's own Graphics has been disposed.
                    metafile = new Metafile(hdc, frame, MetafileFrameUnit.Pixel, EmfType.EmfOnly);
                    using (Graphics metafileGraphics = Graphics.FromImage(metafile))
                    {
                        metafileGraphics.IntersectClip(frame);
                        // Shifting the target up by offset puts document row offset at y = 0, and
                        // the clip set above drops whatever lies beyond the slice. For offset 480,
                        // content from 480 downward is drawn at the top.
                        Rectangle target = new Rectangle(0, -offset, size.Width, size.Height + offset);
                        this.document.a(metafileGraphics, target);
                    }
                    graphics.ReleaseHdc();
                }
            }
            return metafile;
        }

        /// <summary>
        /// Returns the lowest break position at or below limit for the subtree under cell, and
        /// never raises limit. A set bit 1 in the byte from dg().a4() caps the break at the cell's
        /// top, and a set bit 2 caps it at the cell's bottom, each only when that edge lies below
        /// top. Cells where cv() is true are searched through their a6() children, each given the
        /// limit found so far. Other cells that straddle limit pull it up to their own top so they
        /// are not cut. A null cell returns limit unchanged.
        /// </summary>
        private int FindBreakPosition(Cell cell, int top, int limit)
        {
            if (cell != null)
            {
                Rectangle bounds;
                if ((cell.dg() != null) && ((byte)cell.dg().a4() != 0))
                {
                    bounds = cell.d(null);
                    if ((((byte)cell.dg().a4() & 1) != 0) && (bounds.Top > top))
                    {
                        limit = Math.Min(limit, bounds.Top);
                    }
                    if ((((byte)cell.dg().a4() & 2) != 0) && (bounds.Bottom > top))
                    {
                        limit = Math.Min(limit, bounds.Bottom);
                    }
                }
                Rectangle cellBounds;
                if (cell.cv())
                {
                    foreach (Cell child in cell.a6())
                    {
                        limit = Math.Min(limit, this.FindBreakPosition(child, top, limit));
                    }
                }
                else
                {
                    cellBounds = cell.d(null);
                    // Example: with top 0 and limit 500, a leaf from 480 to 520 crosses the limit
                    // and moves it to 480, while a leaf from 100 to 300 lies above it and is left
                    // alone.
                    if ((cellBounds.Top < limit) && (cellBounds.Bottom > limit))
                    {
                        limit = Math.Min(limit, cellBounds.Top);
                    }
                }
            }
            return limit;
        }
        
        private HtmlStyle CreateStyle(Font font, Brush brush)
        {
            HtmlStyle style = new HtmlStyle();
            style.a(font);
            style.c(brush);
            style.d(false);
            return style;
        }
    }

    /// <summary>
    /// Table element whose only child is a PanelBase grid. Rows, cells and spans are all stored in
    /// that grid rather than as direct children of the table.
    /// </summary>
    internal class HtmlTable : n
    {
        private int cellPadding;
        private static HtmlStyle defaultStyle;
        private static string[] attributes;
        
        /// <summary>
        /// Shared by all tables: attributes is what SupportedAttributes returns, and defaultStyle
        /// is passed to b at the start of each Initialize, before the table tag's own attributes
        /// are read.
        /// </summary>
        static HtmlTable()
        {
            attributes = new string[] { "align", "dir", "bgcolor", "border", "bordercolor", "width", "height" };
            defaultStyle = StyleFactory.a();
            defaultStyle.b(SystemBrushes.Control);
            defaultStyle.b(BorderWidths.a());
            defaultStyle.h(true);
        }

        public HtmlTable()
        {
            // The grid must be child 0, because Grid looks it up at that index. 2 is the value
            // Grid.d keeps unless Initialize finds a cellspacing attribute.
            this.a6().Add(new PanelBase());
            this.Grid.d(2);
        }

        public PanelBase Grid { get { return (this.a6().a(0) as PanelBase); } }

        /// <summary>
        /// Reads the table tag and its body from the parser until a closing tag or the end of
        /// input. row starts at -1 so that the first tr makes it 0, and a td or th before any tr
        /// goes into row 0. The closing table tag is consumed only if it is the tag that stops the
        /// loop.
        /// </summary>
        public override void ParseContent(g parser)
        {
            parser.c("table");
            // Initialize must run before the cell styles below are built, because it sets
            // cellPadding from the cellpadding attribute that those styles use.
            this.Initialize(parser);
            parser.m();
            int row = -1;
            int column = 0;
            HtmlStyle cellStyle = StyleFactory.a();
            cellStyle.b(ArrangeMode.Center);
            cellStyle.a(ArrangeMode.Near);
            cellStyle.d(new BorderWidths(this.cellPadding));
            System.Collections.Hashtable properties = new System.Collections.Hashtable();
            properties[StyleFactory.el.d] = true;
            HtmlStyle headerStyle = StyleFactory.b(null, this, properties);
            headerStyle.b(ArrangeMode.Center);
            headerStyle.a(ArrangeMode.Center);
            headerStyle.d(new BorderWidths(this.cellPadding));
            HtmlStyle gridStyle = this.Grid.dg();
            if (gridStyle != null)
            {
                // When the grid style's p().g() is positive, every body and header cell style gets
                // a BorderWidths of 1 plus the grid style's a7() value.
                if (gridStyle.p().g() > 0)
                {
                    cellStyle.b(new BorderWidths(1));
                    cellStyle.b(gridStyle.a7());
                    headerStyle.b(new BorderWidths(1));
                    headerStyle.b(gridStyle.a7());
                }
            }
            HtmlStyle rowCellStyle = null;
            HtmlStyle rowHeaderStyle = null;
            while (!parser.h())
            {
                if (parser.b() == "tr")
                {
                    // Each tr starts a new row at column 0 and adds grid rows only until index row
                    // exists, so a row is never created twice.
                    row++;
                    column = 0;
                    while (this.Grid.i().Count <= row)
                    {
                        this.Grid.i().b();
                    }
                    // Both row styles are rebuilt from the table-wide bases on each tr, so one
                    // row's attributes do not carry into the next. Before the first tr they stay
                    // null, and cells get no row style.
                    rowCellStyle = this.ResolveStyle(parser, cellStyle);
                    rowHeaderStyle = this.ResolveStyle(parser, headerStyle);
                    parser.m();
                    parser.j();
                    continue;
                }
                if (parser.b() == "/tr")
                {
                    parser.m();
                    parser.j();
                    continue;
                }
                if ((parser.b() == "td") || (parser.b() == "th"))
                {
                    if (row < 0)
                    {
                        row = 0;
                    }
                    // Skips positions taken by spans from earlier cells. For example, a cell at
                    // row 0, column 0 with rowspan 2 makes row 1 start at column 1.
                    while (this.IsCellCovered(row, column))
                    {
                        column++;
                    }
                    n cell;
                    if (parser.b() == "td")
                    {
                        cell = new HtmlTableCell(false);
                        if (rowCellStyle != null)
                        {
                            cell.b(rowCellStyle);
                            if (rowCellStyle.h())
                            {
                                cell.a3(rowCellStyle.ax());
                            }
                        }
                    }
                    else
                    {
                        cell = new HtmlTableCell(true);
                        if (rowHeaderStyle != null)
                        {
                            cell.b(rowHeaderStyle);
                            if (rowHeaderStyle.h())
                            {
                                cell.a3(rowHeaderStyle.ax());
                            }
                        }
                    }
                    // The cell is placed into the grid before its content is parsed, so code that
                    // later finds its row and column from its position in the grid row can locate
                    // it.
                    this.Grid.b(row, column).a(cell);
                    cell.ParseContent(parser);
                    // Reads the grid position after the cell's own parse has written its spans
                    // there.
                    column += this.Grid.b(row, column).a();
                    continue;
                }
                // Any other closing tag ends the table. Only a closing table tag, matched
                // case-insensitively from its second character on, is consumed; other closing tags
                // are left for an enclosing element.
                if (parser.f())
                {
                    if (string.Compare(parser.b(), 1, this.TagName, 0, this.TagName.Length, true) == 0)
                    {
                        parser.m();
                    }
                    break;
                }
                // Other tokens between rows and cells, such as text or unlisted tags, are skipped.
                parser.m();
            }
            parser.a("table");
        }

        public override string TagName { get { return "table"; } }
        public override bool AllowsChild(string tagName) { return false; }
        protected override string[] SupportedAttributes { get { return attributes; } }

        /// <summary>
        /// Passes defaultStyle to b before base.Initialize reads the tag, then hands values from
        /// dg() to the grid and passes null to b, so the table and the grid do not both carry them.
        /// A fresh StyleFactory style is created only when the alignment from ag() is neither
        /// Stretch nor the enum's default.
        /// </summary>
        protected override void Initialize(g parser)
        {
            this.b(defaultStyle);
            base.Initialize(parser);
            if (this.dg() != null)
            {
                ArrangeMode alignment = this.dg().ag();
                this.Grid.b(this.dg().ae());
                if (this.dg().h())
                {
                    this.Grid.a3(this.dg().ax());
                }
                base.b((HtmlStyle)null);
                if ((alignment != ArrangeMode.Stretch) && (alignment != default(ArrangeMode)))
                {
                    this.b(StyleFactory.a());
                    this.dg().a(alignment);
                }
            }
            // When dh() is false, the table's cw() value is handed to the grid and the table's own
            // is set to -1. The same happens with dv(), dw() and m. HtmlTableCell treats -1 as no
            // value.
            if (!this.dh())
            {
                this.Grid.n(this.cw());
                this.n(-1);
            }
            if (!this.dv())
            {
                this.Grid.m(this.dw());
                this.m(-1);
            }
            // cellspacing and cellpadding are parsed by StyleFactory.b and clamped at zero. A
            // missing attribute or one that is not a string leaves the constructor's spacing of 2
            // and a padding of 0.
            object attribute = parser.c()["cellspacing"];
            if (attribute is string)
            {
                this.Grid.d(Math.Max(0, StyleFactory.b((string) attribute)));
            }
            attribute = parser.c()["cellpadding"];
            if (attribute is string)
            {
                this.cellPadding = Math.Max(0, StyleFactory.b((string) attribute));
            }
        }

        /// <summary>
        /// Passes a base style through the parser with the table's SupportedAttributes and the
        /// table as owner, and returns the row-specific result. The caller's base styles are reused
        /// unchanged for every row.
        /// </summary>
        private HtmlStyle ResolveStyle(g parser, HtmlStyle baseStyle)
        {
            HtmlStyle style = baseStyle;
            style = parser.a(style, this, this.SupportedAttributes);
            return parser.b(style, this);
        }

        /// <summary>
        /// Returns true when (row, column) lies inside a span that begins at an earlier position.
        /// Only rows 0..row and columns 0..column are scanned, so every span origin checked is
        /// above or left of the target, and one reaching lastRow &gt;= row and lastColumn &gt;=
        /// column covers it. Rows where b() is false are skipped. Example: an origin at (0, 0) with
        /// rowspan 2 and colspan 1 has lastRow 1 and lastColumn 0, so it covers (1, 0) but not (1,
        /// 1).
        /// </summary>
        private bool IsCellCovered(int row, int column)
        {
            for (int r = 0; r < this.Grid.i().Count; r++)
            {
                if (r > row)
                {
                    break;
                }
                a3 gridRow = this.Grid.i().a(r);
                if (gridRow.b())
                {
                    for (int c = 0; c < this.Grid.k().Count; c++)
                    {
                        if (c > column)
                        {
                            break;
                        }
                        int rowSpan = gridRow.a(c, true);
                        int columnSpan = gridRow.a(c, false);
                        // A cell spanning one row and one column cannot cover another position.
                        if ((rowSpan <= 1) && (columnSpan <= 1))
                        {
                            continue;
                        }
                        int lastRow = (r + rowSpan) - 1;
                        int lastColumn = (c + columnSpan) - 1;
                        if ((lastRow < row) || (lastColumn < column))
                        {
                            continue;
                        }
                        // A span's own origin does not count as covered, so the first cell of a
                        // span can still be placed there.
                        if ((r != row) || (c != column))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Table body or header cell. The flag only decides whether TagName reports th or td.
    /// </summary>
    internal class HtmlTableCell : n
    {
        private bool isHeader = false;
        
        public HtmlTableCell(bool isHeader) { this.isHeader = isHeader; }

        public override string TagName { get { return (this.isHeader ? "th" : "td"); } }
        
        public override bool AllowsChild(string tagName) { return (((tagName != "tr") && (tagName != "td")) && (tagName != "th")); }

        protected override string[] SupportedAttributes { get { return attributes; } }

        /// <summary>
        /// Finds its grid and grid row through a(typeof(...)). The row index comes from
        /// gridRow.c(), and the column from IndexOf on gridRow.a6(). rowspan and colspan are then
        /// written into that grid position, and values that are not integer strings are dropped by
        /// TryParse. Values from f() and ah() above -1 go to the column and the row, so -1 means
        /// none.
        /// </summary>
        protected override void Initialize(g parser)
        {
            base.Initialize(parser);
            PanelBase grid = (PanelBase)this.a(typeof(PanelBase));
            a3 gridRow = (a3)this.a(typeof(a3));
            int row = gridRow.c();
            int column = gridRow.a6().IndexOf(this);
            int span = 0;
            System.Collections.Hashtable values = parser.c();
            object attribute = values["rowspan"];
            if ((attribute is string) && int.TryParse((string) attribute, out span))
            {
                grid.b(row, column).a(span);
            }
            attribute = values["colspan"];
            if ((attribute is string) && int.TryParse((string) attribute, out span))
            {
                grid.b(row, column).b(span);
            }
            if (this.dg() != null)
            {
                if (this.dg().f() > -1)
                {
                    grid.k().a(column).n(this.dg().f());
                }
                if (this.dg().ah() > -1)
                {
                    grid.i().a(row).m(this.dg().ah());
                }
                if (this.dg().h())
                {
                    this.a3(this.dg().ax());
                }
            }
        }

        /// <summary>
        /// Same names as HtmlTable's list, kept separately for cells.
        /// </summary>
        private static string[] attributes = new string[] { "align", "dir", "bgcolor", "border", "bordercolor", "width", "height" };
    }

    /// <summary>
    /// Immutable length value with a unit, limited to the 16-bit signed range -32768 to 32767 by
    /// every constructor. Empty, the default struct, carries the default unit type and reports
    /// IsEmpty. Pixel amounts are always stored as whole numbers.
    /// </summary>
    internal struct CssUnit
    {
        internal const int MaxValue = 0x7fff;
        internal const int MinValue = -32768;
        public static readonly CssUnit Empty;
        private readonly CssUnitType type;
        private readonly double value;

        public CssUnit(int value)
        {
            if ((value < -32768) || (value > 0x7fff))
            {
                throw new ArgumentOutOfRangeException("value");
            }
            this.value = value;
            this.type = CssUnitType.Pixel;
        }

        /// <summary>
        /// The range is checked before truncation toward zero. So 12.7 stores 12 and -1.5 stores
        /// -1, while 32767.5 throws.
        /// </summary>
        public CssUnit(double value)
        {
            if ((value < -32768.0) || (value > 32767.0))
            {
                throw new ArgumentOutOfRangeException("value");
            }
            this.value = (int) value;
            this.type = CssUnitType.Pixel;
        }

        public CssUnit(double value, CssUnitType type)
        {
            if ((value < -32768.0) || (value > 32767.0))
            {
                throw new ArgumentOutOfRangeException("value");
            }
            if (type == CssUnitType.Pixel)
            {
                this.value = (int) value;
            }
            else
            {
                this.value = value;
            }
            this.type = type;
        }

        public CssUnit(string value) : this(value, System.Globalization.CultureInfo.CurrentCulture, CssUnitType.Pixel)
        {
        }

        public CssUnit(string value, System.Globalization.CultureInfo culture) : this(value, culture, CssUnitType.Pixel)
        {
        }

        /// <summary>
        /// Parses text such as "12.5pt" or "15 px". The leading run of digits, signs, dots and
        /// commas is the number, and the trimmed rest is the unit. Null or empty text gives the
        /// empty unit, but whitespace-only text trims to nothing and throws FormatException.
        /// Without a suffix, defaultType applies, which is Pixel for both public string
        /// constructors.
        /// </summary>
        internal CssUnit(string value, System.Globalization.CultureInfo culture, CssUnitType defaultType)
        {
            if (string.IsNullOrEmpty(value))
            {
                this.value = 0.0;
                this.type = default(CssUnitType);
            }
            else
            {
                if (culture == null)
                {
                    culture = System.Globalization.CultureInfo.CurrentCulture;
                }
                string text = value.Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);
                int length = text.Length;
                int lastDigit = -1;
                // lastDigit ends at the last character of the leading numeric run. For "12.5pt" it
                // is 3, so the suffix is "pt" and the number is "12.5".
                for (int i = 0; i < length; i++)
                {
                    char ch = text[i];
                    if (((ch < '0') || (ch > '9')) && (((ch != '-') && (ch != '+')) && ((ch != '.') && (ch != ','))))
                    {
                        break;
                    }
                    lastDigit = i;
                }
                if (lastDigit == -1)
                {
                    throw new FormatException("UnitParseNoDigits");
                }
                if (lastDigit < (length - 1))
                {
                    // An unknown suffix throws ArgumentOutOfRangeException from ParseUnitType
                    // rather than FormatException, because this call is outside the try block.
                    this.type = ParseUnitType(text.Substring(lastDigit + 1).Trim());
                }
                else
                {
                    this.type = defaultType;
                }
                string number = text.Substring(0, lastDigit + 1);
                try
                {
                    System.ComponentModel.TypeConverter converter = new System.ComponentModel.SingleConverter();
                    // The number goes through SingleConverter with the given culture, so
                    // separators follow that culture. The value also passes through float
                    // precision before it is stored as double. A run such as "-" or "1-2" fails
                    // conversion and becomes a FormatException.
                    this.value = (float) converter.ConvertFromString(null, culture, number);
                    if (this.type == CssUnitType.Pixel)
                    {
                        this.value = (int) this.value;
                    }
                }
                catch
                {
                    throw new FormatException("UnitParseNumericPart");
                }
                // The range is checked after conversion and pixel truncation. So "32767.9px"
                // truncates to 32767 and passes, while "32767.9pt" throws.
                if ((this.value < -32768.0) || (this.value > 32767.0))
                {
                    throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        public bool IsEmpty { get { return (this.type == default(CssUnitType)); } }

        /// <summary>
        /// An empty unit reports Pixel, so callers never see the default type through this
        /// property.
        /// </summary>
        public CssUnitType Unit
        {
            get
            {
                if (!this.IsEmpty)
                {
                    return this.type;
                }
                return CssUnitType.Pixel;
            }
        }

        public double Amount { get { return this.value; } }
        public override int GetHashCode() { return (this.type.GetHashCode() ^ this.value.GetHashCode()); }
        /// <summary>
        /// Equality needs the same unit type and an exactly equal amount, so lengths that are the
        /// same in different units are not equal. The hash combines the same two fields, which
        /// keeps it consistent with Equals.
        /// </summary>
        public override bool Equals(object obj) { return ((obj != null) && ((obj is CssUnit) && (((CssUnit) obj).type == this.type)) && (((CssUnit) obj).value == this.value)); }
        public static bool IsEqual(CssUnit left, CssUnit right) { return ((left.type == right.type) && (left.value == right.value)); }
        public static bool IsNotEqual(CssUnit left, CssUnit right) { return ((left.type != right.type) || (left.value != right.value)); }

        private static string UnitToString(CssUnitType type)
        {
            switch (type)
            {
                case CssUnitType.Pixel: return "px";
                case CssUnitType.Point: return "pt";
                case CssUnitType.Pica: return "pc";
                case CssUnitType.Inch: return "in";
                case CssUnitType.Mm: return "mm";
                case CssUnitType.Cm: return "cm";
                case CssUnitType.Percentage: return "%";
                case CssUnitType.Em: return "em";
                case CssUnitType.Ex: return "ex";
            }
            return string.Empty;
        }

        /// <summary>
        /// Expects lowercased, trimmed text and matches each unit name exactly. Empty text means
        /// Pixel, and any other unlisted name throws ArgumentOutOfRangeException.
        /// </summary>
        private static CssUnitType ParseUnitType(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return CssUnitType.Pixel;
            }
            if (text.Equals("px"))
            {
                return CssUnitType.Pixel;
            }
            if (text.Equals("pt"))
            {
                return CssUnitType.Point;
            }
            if (text.Equals("%"))
            {
                return CssUnitType.Percentage;
            }
            if (text.Equals("pc"))
            {
                return CssUnitType.Pica;
            }
            if (text.Equals("in"))
            {
                return CssUnitType.Inch;
            }
            if (text.Equals("mm"))
            {
                return CssUnitType.Mm;
            }
            if (text.Equals("cm"))
            {
                return CssUnitType.Cm;
            }
            if (text.Equals("em"))
            {
                return CssUnitType.Em;
            }
            if (!text.Equals("ex"))
            {
                throw new ArgumentOutOfRangeException("value");
            }
            return CssUnitType.Ex;
        }

        public static CssUnit Parse(string text) { return new CssUnit(text, System.Globalization.CultureInfo.CurrentCulture); }
        public static CssUnit ParseWithCulture(string text, System.Globalization.CultureInfo culture) { return new CssUnit(text, culture); }
        public static CssUnit FromPercent(double percent) { return new CssUnit(percent, CssUnitType.Percentage); }
        public static CssUnit FromPixels(int pixels) { return new CssUnit(pixels); }
        public static CssUnit FromPoints(int points) { return new CssUnit((double) points, CssUnitType.Point); }
        public override string ToString() { return this.Format(System.Globalization.CultureInfo.CurrentCulture); }

        public string FormatWithCulture(System.Globalization.CultureInfo culture) { return this.Format(culture); }

        /// <summary>
        /// Empty units format as an empty string. Pixels print as integers and other units as
        /// float, followed by the suffix from UnitToString. So FromPercent(50) gives "50%", and a
        /// Point amount of 12.5 gives "12.5pt" when the provider uses a dot separator. A type with
        /// no suffix in UnitToString prints only its number.
        /// </summary>
        public string Format(IFormatProvider provider)
        {
            if (this.IsEmpty)
            {
                return string.Empty;
            }
            string text;
            if (this.type == CssUnitType.Pixel)
            {
                text = ((int) this.value).ToString(provider);
            }
            else
            {
                text = ((float) this.value).ToString(provider);
            }
            return (text + UnitToString(this.type));
        }

        public static CssUnit FromInt(int pixels) { return FromPixels(pixels); }
    }
}
namespace C1.Win.C1Themes
{
    using SmartAssembly.Attributes;
    using System;

    [DoNotObfuscateType]
    internal class ControlThemeVersion
    {
        public static readonly string Min = "1.1.1 4.0.20141.30";
        public static readonly string Current = "1.1 4.0.20141.30";
    }
}
