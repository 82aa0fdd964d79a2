// Stand-in for C1.C1Preview.Unit, UnitTypeEnum, UnitPoint, SizeD and RectangleD of the ComponentOne C1Preview library.
using System;
using System.Globalization;

namespace C1.C1Preview
{
    public enum UnitTypeEnum
    {
        Auto,
        /// <summary>The document's default unit (millimetres unless the document sets another).</summary>
        Document,
        Inch,
        Mm,
        Millimeter = Mm,
        Cm,
        Point,
        Pica,
        Twip,
        Pixel,
        Display,
        Percent
    }

    /// <summary>
    /// A length with its unit. Conversions between absolute units are exact; pixels are taken at 96 dpi.
    /// </summary>
    [Serializable]
    public struct Unit
    {
        private readonly double m_value;
        private readonly UnitTypeEnum m_unitType;

        public static readonly Unit Auto = new Unit(0, UnitTypeEnum.Auto);
        public static readonly Unit Empty = new Unit(0, UnitTypeEnum.Document);

        public Unit(double value, UnitTypeEnum unitType)
        {
            m_value = value;
            m_unitType = unitType;
        }

        public Unit(double value)
            : this(value, UnitTypeEnum.Document)
        {
        }

        /// <summary>
        /// Parses "10mm", "0.5mm", "3pix", "1in", "2cm", "12pt", "25%", "auto" or a plain number (document units).
        /// </summary>
        public Unit(string value)
        {
            string s = (value ?? string.Empty).Trim().ToLowerInvariant();
            if (s == "auto" || s == string.Empty)
            {
                m_value = 0;
                m_unitType = UnitTypeEnum.Auto;
                return;
            }
            string[] suffixes = { "mm", "cm", "in", "pt", "pc", "tw", "pix", "px", "disp", "doc", "%" };
            UnitTypeEnum[] types = { UnitTypeEnum.Mm, UnitTypeEnum.Cm, UnitTypeEnum.Inch, UnitTypeEnum.Point, UnitTypeEnum.Pica, UnitTypeEnum.Twip,
                                     UnitTypeEnum.Pixel, UnitTypeEnum.Pixel, UnitTypeEnum.Display, UnitTypeEnum.Document, UnitTypeEnum.Percent };
            m_unitType = UnitTypeEnum.Document;
            for (int i = 0; i < suffixes.Length; i++)
            {
                if (s.EndsWith(suffixes[i], StringComparison.Ordinal))
                {
                    m_unitType = types[i];
                    s = s.Substring(0, s.Length - suffixes[i].Length).Trim();
                    break;
                }
            }
            m_value = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double Value
        {
            get { return m_value; }
        }

        public UnitTypeEnum Units
        {
            get { return m_unitType; }
        }

        public bool IsAuto
        {
            get { return m_unitType == UnitTypeEnum.Auto; }
        }

        /// <summary>
        /// Inches per one unit of the given type; Document counts as millimetres.
        /// </summary>
        public static double InchesPerUnit(UnitTypeEnum unitType)
        {
            switch (unitType)
            {
                case UnitTypeEnum.Inch: return 1.0;
                case UnitTypeEnum.Mm:
                // Document is always taken as millimetres in this stub, whereas in C1Preview it
                // follows the default unit of the owning document.
                case UnitTypeEnum.Document: return 1.0 / 25.4;
                case UnitTypeEnum.Cm: return 1.0 / 2.54;
                case UnitTypeEnum.Point: return 1.0 / 72.0;
                case UnitTypeEnum.Pica: return 1.0 / 6.0;
                case UnitTypeEnum.Twip: return 1.0 / 1440.0;
                case UnitTypeEnum.Pixel: return 1.0 / 96.0;
                case UnitTypeEnum.Display: return 1.0 / 100.0;
                default: throw new InvalidOperationException("Unit " + unitType + " has no absolute length.");
            }
        }

        /// <summary>
        /// The value of this length expressed in the given unit.
        /// </summary>
        public double ConvertUnit(UnitTypeEnum unitType)
        {
            if (unitType == m_unitType)
                return m_value;
            if (m_unitType == UnitTypeEnum.Auto)
                return 0;
            return m_value * InchesPerUnit(m_unitType) / InchesPerUnit(unitType);
        }

        public static implicit operator Unit(double value)
        {
            return new Unit(value, UnitTypeEnum.Document);
        }

        public static implicit operator Unit(string value)
        {
            return new Unit(value);
        }

        public static explicit operator double(Unit unit)
        {
            return unit.m_value;
        }

        public static explicit operator int(Unit unit)
        {
            return (int)unit.m_value;
        }

        public static Unit operator -(Unit a, Unit b)
        {
            return new Unit(a.m_value - b.ConvertUnit(a.m_unitType), a.m_unitType);
        }

        public static Unit operator +(Unit a, Unit b)
        {
            return new Unit(a.m_value + b.ConvertUnit(a.m_unitType), a.m_unitType);
        }

        public static Unit operator *(Unit a, double factor)
        {
            return new Unit(a.m_value * factor, a.m_unitType);
        }

        public static Unit operator *(double factor, Unit a)
        {
            return new Unit(a.m_value * factor, a.m_unitType);
        }

        public static Unit operator /(Unit a, double divisor)
        {
            return new Unit(a.m_value / divisor, a.m_unitType);
        }

        public static bool operator ==(Unit a, Unit b)
        {
            return a.m_unitType == b.m_unitType && a.m_value == b.m_value;
        }

        public static bool operator !=(Unit a, Unit b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Unit && (Unit)obj == this;
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode() ^ (int)m_unitType;
        }

        public override string ToString()
        {
            if (m_unitType == UnitTypeEnum.Auto)
                return "auto";
            string[] names = { "auto", "", "in", "mm", "cm", "pt", "pc", "tw", "pix", "disp", "%" };
            return m_value.ToString(CultureInfo.InvariantCulture) + names[(int)m_unitType];
        }
    }

    public struct UnitPoint
    {
        public UnitPoint(Unit x, Unit y)
        {
            X = x;
            Y = y;
        }

        public Unit X;
        public Unit Y;
    }

    public struct SizeD
    {
        public SizeD(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width;
        public double Height;
    }

    public struct RectangleD
    {
        public RectangleD(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X;
        public double Y;
        public double Width;
        public double Height;
    }
}
