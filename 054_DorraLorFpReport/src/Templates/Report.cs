/*
 * Builds an in-memory report template from an XML file. The constructor loads the document with
 * DTD processing prohibited and no resolver. It then fills the report style, report header, page
 * header and footer, in that order, from the root's Style, Header, PageHeader and Footer children.
 * Each section goes through LoadTable, LoadStyle, LoadBorders, CreateLineDef and ColorDef, which
 * turn nested elements and attributes into TableRep, StyleInfo, Borders, LineDef and Color values.
 * Most parsing is strict: a missing required attribute or a malformed number, enum name or colour
 * makes the constructor throw, so no partly built Report is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using DorraLor.Core.FPPro;

namespace DorraLor.FpReport.Templates
{
    public class Report
    {
        /// <summary>
        /// Names of elements and attributes in the template; lookups with these strings are
        /// case-sensitive and match only elements with no XML namespace.
        /// </summary>
        private const string REPORT = "Report";
        private const string MARGIN = "Margin";
        private const string STYLE = "Style";
        private const string BORDERS = "Borders";
        private const string FONTS = "Fonts";
        private const string FONT = "Font";
        private const string LINE = "Line";
        private const string WIDTH = "Width";
        private const string COLOR = "Color";
        private const string DASHSTYLE = "DashStyle";
        private const string NAME = "Name";
        private const string FAMILY = "Family";
        private const string SIZE = "Size";
        private const string HEADER = "Header";
        private const string ALIGNHORZ = "AlignHorz";
        private const string ALIGNVERT = "AlignVert";
        private const string LEFT = "Left";
        private const string TOP = "Top";
        private const string RIGHT = "Right";
        private const string BOTTOM = "Bottom";
        private const string GRIDSTYLE = "GridStyle";
        private const string SHOWGRIDLINES = "ShowGridLines";
        private const string TABLE = "Table";
        private const string TABLECELL = "TableCell";
        private const string IMAGE = "Image";
        private const string TEXT = "Text";
        private const string VALUE = "Value";
        private const string TABLEROW = "TableRow";
        private const string PAGEHEADER = "PageHeader";
        private const string BODY = "Body";
        private const string FOOTER = "Footer";
        private const string COPYRIGHT = "CopyRight";
        private const string HEIGHT = "Height";
        private const string COLUMNDEFS = "ColumnDefinitions";
        private const string COLUMN = "Col";
        private const string BACKCOLOR = "BackColor";
        private const string FORECOLOR = "ForeColor";
        private const string BACKGROUNDIMAGE = "BackgroundImage";
        private const string LAYOUT = "Layout";
        private const string PADDING = "Padding";


        /// <summary>
        /// Both headers exist from construction, so ReportHeader and PageHeader are never null even
        /// when the XML sets nothing on them. _repStyle stays null without a root Style, and only
        /// LoadReportFooter sets _footer.
        /// </summary>
        Header _reportHeader = new Header();
        Header _pageHeader = new Header();
        StyleInfo _repStyle;
        Footer _footer;




        public Report(string fullPath)
        {
            // Because DTD processing is prohibited and the resolver is null, the template cannot
            // pull in external entities or documents while loading, and a DOCTYPE makes the reader
            // throw.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XDocument tmplDoc;
            using (XmlReader reader = XmlReader.Create(fullPath, settings))
                tmplDoc = XDocument.Load(reader);
            // Each loader looks up its own child of the root. A missing Header, PageHeader or
            // Footer element hands null to its loader, which then throws NullReferenceException.
            LoadReportStyle(tmplDoc.Root);
            LoadReportHeader(tmplDoc.Root.Element(HEADER));
            LoadReporPageHeader(tmplDoc.Root.Element(PAGEHEADER));
            LoadReportFooter(tmplDoc.Root.Element(FOOTER));
        }

        /// <summary>
        /// Style and its Margin are set only when the Header has a Style child, and the Margin
        /// comes from the Header element's own Margin attribute. Height is required; Width and
        /// Table are optional.
        /// </summary>
        void LoadReportHeader(XElement xElement)
        {
            if (xElement.Element(STYLE) != null)
            {
                _reportHeader.Style = LoadStyle(xElement.Element(STYLE));
                _reportHeader.Style.Margin = Margin.Parse(xElement);
            }
            _reportHeader.Height = int.Parse(xElement.Attribute(HEIGHT).Value);
            if (xElement.Attribute(WIDTH) != null)
                _reportHeader.Width = int.Parse(xElement.Attribute(WIDTH).Value);
            if (xElement.Element(TABLE) != null)
                _reportHeader.Table = LoadTable(xElement.Element(TABLE));

        }
        void LoadReporPageHeader(XElement xElement)
        {
            // The page header style comes from its Table's Style child, so a PageHeader without a
            // Table keeps no style.
            if (xElement.Element(TABLE) != null && xElement.Element(TABLE).Element(STYLE) != null)
            {
                _pageHeader.Style = LoadStyle(xElement.Element(TABLE).Element(STYLE));
                // The margin is read from the PageHeader element's attribute, not from the Table
                // whose style it is stored in.
                _pageHeader.Style.Margin = Margin.Parse(xElement);
            }
            _pageHeader.Height = int.Parse(xElement.Attribute(HEIGHT).Value);
            if (xElement.Attribute(WIDTH) != null)
                _pageHeader.Width = int.Parse(xElement.Attribute(WIDTH).Value);
            if (xElement.Element(TABLE) != null)
                _pageHeader.Table = LoadTable(xElement.Element(TABLE));

        }
        /// <summary>
        /// Unlike the headers, the footer needs both a Height attribute and a Table element. The
        /// Table also needs a Style child, because LoadTable passes that child to LoadStyle without
        /// a check.
        /// </summary>
        void LoadReportFooter(XElement xElement)
        {
            _footer = new Footer();
            _footer.Height = int.Parse(xElement.Attribute(HEIGHT).Value);
            _footer.Table = LoadTable(xElement.Element(TABLE));
            _footer.Table.Style.Margin = Margin.Parse(xElement);
        }
        /// <summary>
        /// Without a root Style child the report style stays null, and so does the public Style
        /// property; when the child exists, the root's Margin attribute is stored in it.
        /// </summary>
        void LoadReportStyle(XElement xElement)
        {
            if (xElement.Element(STYLE) != null)
            {
                _repStyle = LoadStyle(xElement.Element(STYLE));
                _repStyle.Margin = Margin.Parse(xElement);
            }
        }


        /// <summary>
        /// Builds a TableRep in three passes over the Table element: required attributes and style,
        /// then optional column widths, then each TableRow with its cells in document order.
        /// ShowGridLines must be "true" or "false" in any letter case, and Style and GridStyle/Line
        /// must exist, or the call throws.
        /// </summary>
        TableRep LoadTable(XElement xElement)
        {

            TableRep tr = new TableRep();
            tr.ShowGridLines = bool.Parse(xElement.Attribute(SHOWGRIDLINES).Value);
            tr.Style = LoadStyle(xElement.Element(STYLE));
            tr.GridStyle = CreateLineDef(xElement.Element(GRIDSTYLE).Element(LINE));
            if (xElement.Element(COLUMNDEFS) != null)
            {
                XElement xcolDefinitions = xElement.Element(COLUMNDEFS);
                // Counts the Col elements handled so far, so the error names the zero-based
                // position of the bad column.
                int i = 0;
                foreach (XElement xcolumn in xcolDefinitions.Elements(COLUMN))
                {
                    int widthNumber= 0;
                    Unit width = (Unit)0;

                    // A plain integer such as "120" becomes a numeric Unit, and text ending in %
                    // such as "30%" is handed to Unit as text. Text ending in * such as "2*"
                    // becomes "100%", and the number before the star is ignored. A Col without a
                    // Width attribute throws NullReferenceException.
                    if (int.TryParse(xcolumn.Attribute(WIDTH).Value, out widthNumber))
                        width = (Unit)widthNumber;
                    else
                        if (xcolumn.Attribute(WIDTH).Value.EndsWith("%"))
                        {
                            width = (Unit)xcolumn.Attribute(WIDTH).Value;
                        }
                        else
                            if (xcolumn.Attribute(WIDTH).Value.EndsWith("*"))
                            {
                                width = (Unit)"100%";
                            }
                            else
                            {
                                // Any other width text, for example "12.5", stops the whole load.
                                throw new ArgumentException("Exception in Columns Definition index = " + i.ToString());
                            }
                    i++;
                    tr.AddTableColDefs(new TableColDefRep(width));
                }
            }
            foreach (XElement xTableRow in xElement.Elements(TABLEROW).ToList())
            {
                // Row heights accept the same forms as column widths, but text matching none of
                // them leaves the height at 0 instead of throwing. A row without Height passes
                // null as its definition, so each TableRow still adds exactly one definition.
                if (xTableRow.Attribute(HEIGHT) != null)
                {
                    int heightNumber = 0;
                    Unit height = (Unit)0;
                    if (int.TryParse(xTableRow.Attribute(HEIGHT).Value, out heightNumber))
                        height = (Unit)heightNumber;
                    else
                        if (xTableRow.Attribute(HEIGHT).Value.EndsWith("%"))
                        {
                            height = (Unit)xTableRow.Attribute(HEIGHT).Value;
                        }
                        else
                            if (xTableRow.Attribute(HEIGHT).Value.EndsWith("*"))
                            {
                                height = (Unit)"100%";
                            }

                    tr.AddTableRowDefs(new TableRowDefRep(height));
                }
                else
                {
                    tr.AddTableRowDefs(null);
                }
                List<TableCellRep> listTableCell = new List<TableCellRep>();
                foreach (XElement xTableCell in xTableRow.Elements(TABLECELL))
                {
                    TableCellRep tableCell = new TableCellRep();
                    // SpanRows and SpanCols default to 1 when absent; when present they must be
                    // integers.
                    if (xTableCell.Attribute("SpanRows") != null)
                        tableCell.SpanRows = int.Parse(xTableCell.Attribute("SpanRows").Value);
                    else
                        tableCell.SpanRows = 1;
                    if (xTableCell.Attribute("SpanCols") != null)
                        tableCell.SpanCols = int.Parse(xTableCell.Attribute("SpanCols").Value);
                    else
                        tableCell.SpanCols = 1;

                    // Only the first child element sets the content, as Image, Text or Value. A
                    // cell whose first child is Style gets no content. A cell with no child
                    // elements gets no style, even if it has a Padding attribute.
                    if (xTableCell.Elements().Count() > 0)
                    {
                        XElement xvalue = xTableCell.Elements().ToList()[0];
                        if (xvalue.Name == IMAGE)
                        {
                            string tmpPath = "";

                            

                            // [START_PATH] is replaced by the configured start path plus a
                            // backslash, so "[START_PATH]img\logo.png" becomes the start path, a
                            // backslash, then img\logo.png. An Image without a Source attribute
                            // throws.
                            tmpPath = xvalue.Attribute("Source").Value.Replace("[START_PATH]", FPProIni.System.StartPath + "\\");

                            

                            tableCell.ImageSource = tmpPath;
                        }
                        else if (xvalue.Name == TEXT)
                            tableCell.Text = xvalue.Value;
                        else if (xvalue.Name == VALUE)
                            tableCell.Field = xvalue.Value;

                        // Padding is stored only when the attribute exists; otherwise
                        // Style.Padding stays null.
                        if (xTableCell.Element(STYLE) != null)
                        {
                            tableCell.Style = LoadStyle(xTableCell.Element(STYLE));
                            if (xTableCell.Attribute(PADDING) != null)
                                tableCell.Style.Padding = Padding.Parse(xTableCell);
                        }
                        else
                            if (xTableCell.Attribute(PADDING) != null)
                            {
                                // A cell with Padding but no Style still gets a StyleInfo to hold
                                // the padding. Only ForeColor is set, so BackColor stays
                                // Color.Empty rather than the white that LoadStyle would give.
                                tableCell.Style = new StyleInfo();
                                tableCell.Style.ForeColor = Color.Black;
                                tableCell.Style.Padding = Padding.Parse(xTableCell);
                            }


                    }
                    listTableCell.Add(tableCell);
                }
                tr.AddTableRow(listTableCell);
            }
            return tr;
        }
        public StyleInfo Style 
        {
            get { return _repStyle; }
        }

        /// <summary>
        /// Every child is optional, except that BackgroundImage needs a Layout attribute and Font
        /// needs Family, Size and Style attributes. Enum values are matched by member name,
        /// case-sensitively, after trimming; the Font Style attribute is not trimmed.
        /// </summary>
        StyleInfo LoadStyle(XElement xElement)
        {
            StyleInfo style = new StyleInfo();
            if (xElement.Element(ALIGNHORZ) != null)
                style.AlignHorz = (AlignHorzEnum)Enum.Parse(typeof(AlignHorzEnum), xElement.Element(ALIGNHORZ).Value.Trim());
            if (xElement.Element(ALIGNVERT) != null)
                style.AlignVert = (AlignVertEnum)Enum.Parse(typeof(AlignVertEnum), xElement.Element(ALIGNVERT).Value.Trim());
            if (xElement.Element(BORDERS) != null)
                style.Borders = LoadBorders(xElement.Element(BORDERS));
            // Missing colours fall back to a white background and black text, so every StyleInfo
            // built here has both colours set.
            if (xElement.Element(BACKCOLOR) != null)
                style.BackColor = ColorDef(xElement.Element(BACKCOLOR).Value.Trim());
            else
                style.BackColor = Color.White;
            if (xElement.Element(FORECOLOR) != null)
                style.ForeColor = ColorDef(xElement.Element(FORECOLOR).Value.Trim());
            else
                style.ForeColor = Color.Black;
            if (xElement.Element(BACKGROUNDIMAGE) != null)
            {
                // The path is used as written, with no [START_PATH] replacement, and the image is
                // loaded at once, so a missing file fails the whole template load.
                style.BackgroundImage = Image.FromFile(xElement.Element(BACKGROUNDIMAGE).Value.Trim());
                style.BackgroundImageLayout =
                    (BackgroundImageLayoutRep)Enum.Parse(typeof(BackgroundImageLayoutRep),
                    xElement.Element(BACKGROUNDIMAGE).Attribute(LAYOUT).Value.Trim());
            }
            if (xElement.Element(FONT) != null)
            {
                XElement xFont = xElement.Element(FONT);
                // Size goes through int.Parse, so "9" works and "8.5" throws. The style attribute
                // takes FontStyle names, and comma-separated names such as "Bold, Italic" combine.
                style.Font = new Font(xFont.Attribute(FAMILY).Value, int.Parse(xFont.Attribute(SIZE).Value),
                    (FontStyle)Enum.Parse(typeof(FontStyle), xFont.Attribute(STYLE).Value));
            }
            return style;
        }
        /// <summary>
        /// Each side is filled only when its element has a Line child; a missing side stays null in
        /// the returned Borders.
        /// </summary>
        Borders LoadBorders(XElement xElement)
        {
            Borders borders = new Borders();
            XElement movingElement = xElement.Element(LEFT);
            if (movingElement != null && movingElement.HasElements
            && movingElement.Element(LINE) != null)
                borders.Left = CreateLineDef(movingElement.Element(LINE));

            movingElement = xElement.Element(RIGHT);
            if (movingElement != null && movingElement.HasElements
            && movingElement.Element(LINE) != null)
                borders.Right = CreateLineDef(movingElement.Element(LINE));
            movingElement = xElement.Element(TOP);
            if (movingElement != null && movingElement.HasElements
            && movingElement.Element(LINE) != null)
                borders.Top = CreateLineDef(movingElement.Element(LINE));
            movingElement = xElement.Element(BOTTOM);
            if (movingElement != null && movingElement.HasElements
            && movingElement.Element(LINE) != null)
                borders.Bottom = CreateLineDef(movingElement.Element(LINE));
            return borders;
        }

        /// <summary>
        /// The Width, Color and DashStyle attributes are all required. Width is converted to a Unit
        /// from its text, Color goes through ColorDef, and DashStyle takes a member name such as
        /// "Solid" or "Dash".
        /// </summary>
        LineDef CreateLineDef(XElement xElement)
        {
            return new LineDef((Unit)xElement.Attribute(WIDTH).Value,
                ColorDef(xElement.Attribute(COLOR).Value),
                (DashStyle)Enum.Parse(typeof(DashStyle), xElement.Attribute(DASHSTYLE).Value));
        }
        /// <summary>
        /// Accepts "#AARRGGBB", "#RRGGBB" or a KnownColor name such as "Red". A "#" value of any
        /// other length returns Color.Empty without an error, while a name that is not a KnownColor
        /// throws.
        /// </summary>
        Color ColorDef(string color)
        {
            Color c = new Color();
            KnownColor kColor = KnownColor.White;
            if (color.StartsWith("#"))
            {
                // With nine characters the first hex pair is alpha, then red, green and blue, so
                // "#80FF0000" is red with alpha 128, about half transparent.
                if (color.Length == 9)
                {
                    string[] tmp = new string[8];
                    tmp[0] = color.Substring(1, 2);
                    tmp[1] = color.Substring(3, 2);
                    tmp[2] = color.Substring(5, 2);
                    tmp[3] = color.Substring(7, 2);
                    c = Color.FromArgb(Convert.ToInt32(tmp[0], 16),
                        Convert.ToInt32(tmp[1], 16),
                        Convert.ToInt32(tmp[2], 16),
                        Convert.ToInt32(tmp[3], 16));
                }
                else
                    if (color.Length == 7)
                    {
                        // With seven characters alpha is fixed at 255, so "#00FF00" is opaque
                        // green. Non-hex digits make Convert.ToInt32 throw FormatException.
                        string[] tmp = new string[6];
                        tmp[0] = color.Substring(1, 2);
                        tmp[1] = color.Substring(3, 2);
                        tmp[2] = color.Substring(5, 2);
                        c = Color.FromArgb(255,
                            Convert.ToInt32(tmp[0], 16),
                            Convert.ToInt32(tmp[1], 16),
                            Convert.ToInt32(tmp[2], 16));
                    }

            }
            else if (Enum.TryParse<KnownColor>(color, out kColor))
            {
                c = Color.FromKnownColor(kColor);
            }
            else
            {
                throw new ArgumentException("Error while trying to get color from template");
            }
            return c;
        }

        /// <summary>
        /// ReportHeader, Footer and PageHeader have internal setters, so code outside this assembly
        /// can only read the loaded sections.
        /// </summary>
        public Header ReportHeader
        {
            get { return _reportHeader; }
            internal set { _reportHeader = value; }
        }

        public Footer Footer
        {
            get { return _footer; }
            internal set { _footer = value; }
        }

        public Header PageHeader
        {
            get { return _pageHeader; }
            internal set { _pageHeader = value; }
        }

    }

}
