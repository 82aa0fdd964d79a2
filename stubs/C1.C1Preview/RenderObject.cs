// Stand-in for the render objects of the ComponentOne C1Preview library: RenderObject, RenderArea, RenderText,
// RenderRichText, RenderImage, RenderGraphics, RenderLine and RenderPolygon.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace C1.C1Preview
{
    public enum BreakEnum { None, Page, Column, Line }

    public enum SplitBehaviorEnum { Never, Always, SplitIfNeeded, SplitIfLarge }

    public class RenderObjectCollection : List<RenderObject>
    {
        private readonly RenderObject m_owner;

        public RenderObjectCollection(RenderObject owner)
        {
            m_owner = owner;
        }

        public new void Add(RenderObject item)
        {
            item.Parent = m_owner;
            base.Add(item);
        }
    }

    /// <summary>
    /// Where a laid-out object landed on its first page.
    /// </summary>
    public class RenderFragment
    {
        public RectangleD BoundsOnPage { get; internal set; }
    }

    /// <summary>
    /// Base of every document element. Sizes left Auto are measured from the content; all sizes are
    /// worked out in millimetres.
    /// </summary>
    public class RenderObject
    {
        private static readonly Graphics s_measureGraphics = Graphics.FromImage(new Bitmap(1, 1));

        public RenderObject()
        {
            Children = new RenderObjectCollection(this);
            Width = Unit.Auto;
            Height = Unit.Auto;
        }

        public RenderObjectCollection Children { get; private set; }
        public RenderObject Parent { get; internal set; }
        public Style Style { get; } = new Style();
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        public Unit X { get; set; }
        public Unit Y { get; set; }
        public BreakEnum BreakBefore { get; set; }
        public BreakEnum BreakAfter { get; set; }
        public SplitBehaviorEnum SplitVertBehavior { get; set; }
        public SplitBehaviorEnum SplitHorzBehavior { get; set; }

        /// <summary>
        /// Set when the owning document is generated: the object's box, with objects stacked from the top of the body.
        /// </summary>
        public RenderFragment FirstFragment { get; internal set; }

        /// <summary>
        /// The object's size in millimetres when laid out in the given width and height.
        /// </summary>
        public SizeD CalcSize(Unit width, Unit height)
        {
            double widthMm = width.IsAuto ? (Width.IsAuto ? NaturalWidthMm() : ToMm(Width)) : ToMm(width);
            double heightMm = height.IsAuto ? (Height.IsAuto ? ContentHeightMm(widthMm) : ToMm(Height)) : ToMm(height);
            return new SizeD(widthMm, heightMm);
        }

        public virtual RenderObject Clone()
        {
            RenderObject copy = (RenderObject)MemberwiseClone();
            copy.Children = new RenderObjectCollection(copy);
            foreach (RenderObject child in Children)
                copy.Children.Add(child.Clone());
            return copy;
        }

        internal static double ToMm(Unit unit)
        {
            return unit.IsAuto || unit.Units == UnitTypeEnum.Percent ? 0 : unit.ConvertUnit(UnitTypeEnum.Mm);
        }

        internal static SizeF MeasureText(string text, Font font, double widthMm)
        {
            int widthPx = widthMm > 0 ? (int)Math.Ceiling(widthMm * 96.0 / 25.4) : int.MaxValue;
            SizeF px = s_measureGraphics.MeasureString(text ?? string.Empty, font, widthPx);
            return new SizeF((float)(px.Width * 25.4 / 96.0), (float)(px.Height * 25.4 / 96.0));
        }

        internal double PaddingHeightMm()
        {
            return ToMm(Style.Padding.Top) + ToMm(Style.Padding.Bottom);
        }

        /// <summary>
        /// Width the content needs when nothing limits it.
        /// </summary>
        internal virtual double NaturalWidthMm()
        {
            double width = 0;
            foreach (RenderObject child in Children)
                width = Math.Max(width, child.CalcSize(Unit.Auto, Unit.Auto).Width);
            return width;
        }

        /// <summary>
        /// Height of the content laid out in the given width: children stack from top to bottom.
        /// </summary>
        internal virtual double ContentHeightMm(double widthMm)
        {
            double height = 0;
            foreach (RenderObject child in Children)
                height += child.CalcSize(child.Width.IsAuto ? new Unit(widthMm, UnitTypeEnum.Mm) : child.Width, Unit.Auto).Height;
            return height + PaddingHeightMm();
        }
    }

    public class RenderArea : RenderObject
    {
    }

    public class RenderText : RenderObject
    {
        public RenderText()
        {
        }

        public RenderText(string text)
        {
            Text = text;
        }

        public RenderText(string text, Style style)
            : this(text)
        {
            if (style != null)
            {
                Style.Font = style.Font;
                Style.TextAlignHorz = style.TextAlignHorz;
                Style.TextAlignVert = style.TextAlignVert;
            }
        }

        public string Text { get; set; }

        internal override double NaturalWidthMm()
        {
            return MeasureText(Text, Style.Font, 0).Width;
        }

        internal override double ContentHeightMm(double widthMm)
        {
            return MeasureText(Text, Style.Font, widthMm).Height + PaddingHeightMm();
        }
    }

    public class RenderRichText : RenderObject
    {
        public string Rtf { get; set; }

        public void Load(string fileName)
        {
            Rtf = File.ReadAllText(fileName);
        }
    }

    public class RenderImage : RenderObject
    {
        public RenderImage()
        {
        }

        public RenderImage(Image image)
        {
            Image = image;
        }

        public Image Image { get; set; }

        internal override double NaturalWidthMm()
        {
            return Image == null ? 0 : Image.Width * 25.4 / Image.HorizontalResolution;
        }

        /// <summary>
        /// The image keeps its aspect ratio in the given width.
        /// </summary>
        internal override double ContentHeightMm(double widthMm)
        {
            if (Image == null || Image.Width == 0)
                return 0;
            return widthMm * Image.Height / Image.Width;
        }
    }

    /// <summary>
    /// An object drawn through GDI+: Graphics is a real drawing surface (a small bitmap at the screen resolution;
    /// what is drawn on it is not kept in the document).
    /// </summary>
    public class RenderGraphics : RenderObject
    {
        private readonly Bitmap m_surface;

        public RenderGraphics()
        {
            m_surface = new Bitmap(100, 100);
            Graphics = Graphics.FromImage(m_surface);
        }

        public Graphics Graphics { get; private set; }

        public bool GraphicsSizeEqualToObjectSize { get; set; }
    }

    public class RenderLine : RenderObject
    {
        public RenderLine(Unit x1, Unit y1, Unit x2, Unit y2, LineDef line)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            LineDef = line;
        }

        public Unit X1 { get; set; }
        public Unit Y1 { get; set; }
        public Unit X2 { get; set; }
        public Unit Y2 { get; set; }
        public LineDef LineDef { get; set; }

        internal override double NaturalWidthMm()
        {
            return Math.Abs(ToMm(X2) - ToMm(X1));
        }

        internal override double ContentHeightMm(double widthMm)
        {
            return Math.Abs(ToMm(Y2) - ToMm(Y1));
        }
    }

    public class PolygonLine
    {
        public UnitPoint[] Points { get; set; }
        public bool Closed { get; set; }
    }

    public class RenderPolygon : RenderObject
    {
        public PolygonLine Line { get; } = new PolygonLine();

        internal override double NaturalWidthMm()
        {
            return Extent(true);
        }

        internal override double ContentHeightMm(double widthMm)
        {
            return Extent(false);
        }

        private double Extent(bool horizontal)
        {
            if (Line.Points == null || Line.Points.Length == 0)
                return 0;
            double min = double.MaxValue, max = double.MinValue;
            foreach (UnitPoint p in Line.Points)
            {
                double v = ToMm(horizontal ? p.X : p.Y);
                min = Math.Min(min, v);
                max = Math.Max(max, v);
            }
            return max - min;
        }
    }
}
