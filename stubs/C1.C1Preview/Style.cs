// Stand-in for C1.C1Preview.Style, LineDef, Borders, TableGridLines, Offsets, ImageAlign and the alignment enums of the ComponentOne C1Preview library.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.C1Preview
{
    public enum AlignHorzEnum { Default, Left, Center, Right, Justify }

    public enum AlignVertEnum { Default, Top, Center, Bottom, Justify }

    public enum ImageAlignHorzEnum { Left, Center, Right }

    public enum ImageAlignVertEnum { Top, Center, Bottom }

    /// <summary>
    /// Line width, colour and dash style of a border or grid line.
    /// </summary>
    public class LineDef
    {
        public LineDef()
            : this(new Unit(1, UnitTypeEnum.Point), Color.Black)
        {
        }

        public LineDef(Unit width, Color color)
            : this(width, color, DashStyle.Solid)
        {
        }

        public LineDef(Unit width, Color color, DashStyle dashStyle)
        {
            Width = width;
            Color = color;
            DashStyle = dashStyle;
        }

        public Unit Width { get; private set; }

        public Color Color { get; private set; }

        public DashStyle DashStyle { get; private set; }

        public static LineDef Default
        {
            get { return new LineDef(new Unit(0.5, UnitTypeEnum.Point), Color.Black); }
        }

        public static LineDef DefaultBold
        {
            get { return new LineDef(new Unit(2, UnitTypeEnum.Point), Color.Black); }
        }

        public static LineDef Empty
        {
            get { return new LineDef(new Unit(0, UnitTypeEnum.Point), Color.Empty); }
        }
    }

    public class Borders
    {
        public LineDef Left { get; set; }
        public LineDef Top { get; set; }
        public LineDef Right { get; set; }
        public LineDef Bottom { get; set; }

        /// <summary>
        /// Setting it sets the four sides; reading it gives the common line, or null when the sides differ.
        /// </summary>
        public LineDef All
        {
            get { return (Left == Top && Top == Right && Right == Bottom) ? Left : null; }
            set { Left = Top = Right = Bottom = value; }
        }
    }

    public class TableGridLines : Borders
    {
        public LineDef Horz { get; set; }
        public LineDef Vert { get; set; }

        public new LineDef All
        {
            get { return base.All; }
            set { base.All = value; Horz = Vert = value; }
        }
    }

    /// <summary>
    /// Padding, spacing or margins of the four sides.
    /// </summary>
    public class Offsets
    {
        public Unit Left { get; set; }
        public Unit Top { get; set; }
        public Unit Right { get; set; }
        public Unit Bottom { get; set; }

        public Unit All
        {
            get { return Left; }
            set { Left = Top = Right = Bottom = value; }
        }
    }

    public class ImageAlign
    {
        public ImageAlignHorzEnum AlignHorz { get; set; }
        public ImageAlignVertEnum AlignVert { get; set; }
        public bool KeepAspectRatio { get; set; } = true;
        public bool StretchHorz { get; set; } = true;
        public bool StretchVert { get; set; } = true;
        public bool BestFit { get; set; }
        public bool TileHorz { get; set; }
        public bool TileVert { get; set; }
    }

    /// <summary>
    /// Display style of a render object, cell, row or column. Font, FontName, FontSize and FontBold
    /// describe one font: setting any of them rebuilds Font.
    /// </summary>
    public class Style
    {
        private Font m_font;

        public Borders Borders { get; } = new Borders();
        public TableGridLines GridLines { get; } = new TableGridLines();
        public Offsets Padding { get; } = new Offsets();
        public Offsets Spacing { get; } = new Offsets();
        public Offsets Margins { get; } = new Offsets();
        public ImageAlign ImageAlign { get; set; } = new ImageAlign();
        public ImageAlign BackgroundImageAlign { get; set; } = new ImageAlign();
        public Image BackgroundImage { get; set; }
        public AlignHorzEnum TextAlignHorz { get; set; }
        public AlignVertEnum TextAlignVert { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color TextColor { get; set; } = Color.Black;
        public Unit TextIndent { get; set; }
        public float TextAngle { get; set; }
        public bool WordWrap { get; set; } = true;

        /// <summary>
        /// The font in effect; when none was set, the default 10pt Arial.
        /// </summary>
        public Font Font
        {
            get { return m_font ?? (m_font = new Font("Arial", 10f)); }
            set { m_font = value; }
        }

        internal bool FontSet
        {
            get { return m_font != null; }
        }

        public string FontName
        {
            get { return Font.Name; }
            set { Font = new Font(value, Font.Size, Font.Style); }
        }

        public float FontSize
        {
            get { return Font.Size; }
            set { Font = new Font(Font.FontFamily, value, Font.Style); }
        }

        public bool FontBold
        {
            get { return Font.Bold; }
            set { Font = new Font(Font.FontFamily, Font.Size, value ? (Font.Style | FontStyle.Bold) : (Font.Style & ~FontStyle.Bold)); }
        }
    }
}
