// Stand-in for Xbim.Ifc2x3.MeasureResource: the IFC2x3 measure values and the unit entities
// (unit assignment, SI units, conversion-based units, measures with unit).
using System;
using System.Collections.Generic;
using System.Linq;
using Xbim.Common;
using Xbim.IO.Step21;

namespace Xbim.Ifc2x3.MeasureResource
{
    /// <summary>A value of the IfcValue select.</summary>
    public interface IfcValue
    {
        object Value { get; }
    }

    public struct IfcText : IfcValue
    {
        private readonly string _value;
        public IfcText(string value) { _value = value; }
        public object Value { get { return _value; } }
        public static implicit operator IfcText(string value) { return new IfcText(value); }
        public static implicit operator string(IfcText value) { return value._value; }
        public override string ToString() { return _value; }
    }

    public struct IfcLabel : IfcValue
    {
        private readonly string _value;
        public IfcLabel(string value) { _value = value; }
        public object Value { get { return _value; } }
        public static implicit operator IfcLabel(string value) { return new IfcLabel(value); }
        public static implicit operator string(IfcLabel value) { return value._value; }
        public override string ToString() { return _value; }
    }

    public struct IfcIdentifier : IfcValue
    {
        private readonly string _value;
        public IfcIdentifier(string value) { _value = value; }
        public object Value { get { return _value; } }
        public static implicit operator IfcIdentifier(string value) { return new IfcIdentifier(value); }
        public static implicit operator string(IfcIdentifier value) { return value._value; }
        public override string ToString() { return _value; }
    }

    public struct IfcLengthMeasure : IfcValue
    {
        private readonly double _value;
        public IfcLengthMeasure(double value) { _value = value; }
        public object Value { get { return _value; } }
        public static implicit operator IfcLengthMeasure(double value) { return new IfcLengthMeasure(value); }
        public static implicit operator double(IfcLengthMeasure value) { return value._value; }
    }

    public struct IfcPositiveLengthMeasure : IfcValue
    {
        private readonly double _value;
        public IfcPositiveLengthMeasure(double value) { _value = value; }
        public object Value { get { return _value; } }
        public static implicit operator IfcPositiveLengthMeasure(double value) { return new IfcPositiveLengthMeasure(value); }
        public static implicit operator double(IfcPositiveLengthMeasure value) { return value._value; }
    }

    public struct IfcAreaMeasure : IfcValue
    {
        private readonly double _value;
        public IfcAreaMeasure(double value) { _value = value; }
        public object Value { get { return _value; } }
        public static implicit operator IfcAreaMeasure(double value) { return new IfcAreaMeasure(value); }
        public static implicit operator double(IfcAreaMeasure value) { return value._value; }
    }

    public struct IfcMassMeasure : IfcValue
    {
        private readonly double _value;
        public IfcMassMeasure(double value) { _value = value; }
        public object Value { get { return _value; } }
        public static implicit operator IfcMassMeasure(double value) { return new IfcMassMeasure(value); }
        public static implicit operator double(IfcMassMeasure value) { return value._value; }
    }

    /// <summary>Any other typed value of the select, as the file holds it.</summary>
    public struct IfcOtherValue : IfcValue
    {
        private readonly object _value;
        public IfcOtherValue(string type, object value) { TypeName = type; _value = value; }
        public string TypeName { get; private set; }
        public object Value { get { return _value; } }
    }

    internal static class IfcValueConverter
    {
        public static IfcValue FromStep(object v)
        {
            var t = v as StepTyped;
            if (t == null)
                return null;
            object value = t.Value;
            // Measures are reals even when the file writes them without a decimal point.
            if (value is long && t.Type.EndsWith("MEASURE"))
                value = (double)(long)value;
            switch (t.Type)
            {
                case "IFCTEXT": return new IfcText(value as string);
                case "IFCLABEL": return new IfcLabel(value as string);
                case "IFCIDENTIFIER": return new IfcIdentifier(value as string);
                case "IFCLENGTHMEASURE": return new IfcLengthMeasure(Convert.ToDouble(value));
                case "IFCPOSITIVELENGTHMEASURE": return new IfcPositiveLengthMeasure(Convert.ToDouble(value));
                case "IFCAREAMEASURE": return new IfcAreaMeasure(Convert.ToDouble(value));
                case "IFCMASSMEASURE": return new IfcMassMeasure(Convert.ToDouble(value));
                default: return new IfcOtherValue(t.Type, value);
            }
        }

        public static object ToStep(IfcValue v)
        {
            if (v == null)
                return null;
            if (v is IfcOtherValue)
                return new StepTyped(((IfcOtherValue)v).TypeName, v.Value);
            return new StepTyped(v.GetType().Name.ToUpperInvariant(), v.Value);
        }
    }

    public enum IfcUnitEnum
    {
        ABSORBEDDOSEUNIT, AMOUNTOFSUBSTANCEUNIT, AREAUNIT, DOSEEQUIVALENTUNIT, ELECTRICCAPACITANCEUNIT,
        ELECTRICCHARGEUNIT, ELECTRICCONDUCTANCEUNIT, ELECTRICCURRENTUNIT, ELECTRICRESISTANCEUNIT,
        ELECTRICVOLTAGEUNIT, ENERGYUNIT, FORCEUNIT, FREQUENCYUNIT, ILLUMINANCEUNIT, INDUCTANCEUNIT,
        LENGTHUNIT, LUMINOUSFLUXUNIT, LUMINOUSINTENSITYUNIT, MAGNETICFLUXDENSITYUNIT, MAGNETICFLUXUNIT,
        MASSUNIT, PLANEANGLEUNIT, POWERUNIT, PRESSUREUNIT, RADIOACTIVITYUNIT, SOLIDANGLEUNIT,
        THERMODYNAMICTEMPERATUREUNIT, TIMEUNIT, VOLUMEUNIT, USERDEFINED
    }

    public enum IfcSIPrefix
    {
        EXA, PETA, TERA, GIGA, MEGA, KILO, HECTO, DECA, DECI, CENTI, MILLI, MICRO, NANO, PICO, FEMTO, ATTO
    }

    public enum IfcSIUnitName
    {
        AMPERE, BECQUEREL, CANDELA, COULOMB, CUBIC_METRE, DEGREE_CELSIUS, FARAD, GRAM, GRAY, HENRY, HERTZ,
        JOULE, KELVIN, LUMEN, LUX, METRE, MOLE, NEWTON, OHM, PASCAL, RADIAN, SECOND, SIEMENS, SIEVERT,
        SQUARE_METRE, STERADIAN, TESLA, VOLT, WATT, WEBER
    }

    /// <summary>A unit of the IfcUnit select.</summary>
    public interface IfcUnit
    {
    }

    public class IfcNamedUnit : PersistEntity, IfcUnit
    {
        protected internal override int AttributeCount { get { return 2; } }

        public IfcUnitEnum UnitType
        {
            get { return GetEnum<IfcUnitEnum>(1) ?? IfcUnitEnum.USERDEFINED; }
            set { SetArg(1, new StepEnum(value.ToString())); }
        }

        /// <summary>Size of the unit in its SI base unit (1000 m for a kilometre, 0.3048 m for a foot).</summary>
        internal virtual double Power
        {
            get { return 1.0; }
        }
    }

    public class IfcSIUnit : IfcNamedUnit
    {
        protected internal override int AttributeCount { get { return 4; } }

        public IfcSIPrefix? Prefix
        {
            get { return GetEnum<IfcSIPrefix>(2); }
            set { SetArg(2, value.HasValue ? new StepEnum(value.Value.ToString()) : null); }
        }

        public IfcSIUnitName Name
        {
            get { return GetEnum<IfcSIUnitName>(3) ?? IfcSIUnitName.METRE; }
            set { SetArg(3, new StepEnum(value.ToString())); }
        }

        internal override double Power
        {
            get
            {
                double factor = 1.0;
                if (Prefix.HasValue)
                {
                    switch (Prefix.Value)
                    {
                        case IfcSIPrefix.EXA: factor = 1e18; break;
                        case IfcSIPrefix.PETA: factor = 1e15; break;
                        case IfcSIPrefix.TERA: factor = 1e12; break;
                        case IfcSIPrefix.GIGA: factor = 1e9; break;
                        case IfcSIPrefix.MEGA: factor = 1e6; break;
                        case IfcSIPrefix.KILO: factor = 1e3; break;
                        case IfcSIPrefix.HECTO: factor = 1e2; break;
                        case IfcSIPrefix.DECA: factor = 1e1; break;
                        case IfcSIPrefix.DECI: factor = 1e-1; break;
                        case IfcSIPrefix.CENTI: factor = 1e-2; break;
                        case IfcSIPrefix.MILLI: factor = 1e-3; break;
                        case IfcSIPrefix.MICRO: factor = 1e-6; break;
                        case IfcSIPrefix.NANO: factor = 1e-9; break;
                        case IfcSIPrefix.PICO: factor = 1e-12; break;
                        case IfcSIPrefix.FEMTO: factor = 1e-15; break;
                        case IfcSIPrefix.ATTO: factor = 1e-18; break;
                    }
                }
                // Square and cubic units scale with the square and cube of the prefix.
                if (Name == IfcSIUnitName.SQUARE_METRE) return factor * factor;
                if (Name == IfcSIUnitName.CUBIC_METRE) return factor * factor * factor;
                return factor;
            }
        }
    }

    public class IfcConversionBasedUnit : IfcNamedUnit
    {
        protected internal override int AttributeCount { get { return 4; } }

        public IfcLabel Name
        {
            get { return new IfcLabel(GetString(2)); }
            set { SetArg(2, (string)value); }
        }

        public IfcMeasureWithUnit ConversionFactor
        {
            get { return GetRef<IfcMeasureWithUnit>(3); }
            set { SetRef(3, value); }
        }

        internal override double Power
        {
            get
            {
                var cf = ConversionFactor;
                if (cf == null || cf.ValueComponent == null)
                    return 1.0;
                double v = Convert.ToDouble(cf.ValueComponent.Value);
                var baseUnit = cf.UnitComponent as IfcNamedUnit;
                return baseUnit == null ? v : v * baseUnit.Power;
            }
        }
    }

    public class IfcMeasureWithUnit : PersistEntity
    {
        protected internal override int AttributeCount { get { return 2; } }

        public IfcValue ValueComponent
        {
            get { return IfcValueConverter.FromStep(GetArg(0)); }
            set { SetArg(0, IfcValueConverter.ToStep(value)); }
        }

        public IfcUnit UnitComponent
        {
            get { return GetRef<IfcUnit>(1); }
            set { SetRef(1, value); }
        }
    }

    public class IfcUnitAssignment : PersistEntity, Xbim.Ifc2x3.Interfaces.IIfcUnitAssignment
    {
        protected internal override int AttributeCount { get { return 1; } }

        public ItemSet<IfcUnit> Units
        {
            get { return new ItemSet<IfcUnit>(this, 0); }
        }

        public IfcNamedUnit LengthUnit
        {
            get { return GetUnit(IfcUnitEnum.LENGTHUNIT); }
        }

        public IfcNamedUnit AreaUnit
        {
            get { return GetUnit(IfcUnitEnum.AREAUNIT); }
        }

        public IfcNamedUnit GetUnit(IfcUnitEnum type)
        {
            return Units.OfType<IfcNamedUnit>().FirstOrDefault(u => u.UnitType == type);
        }
    }
}

namespace Xbim.Ifc2x3.Interfaces
{
    public interface IIfcUnitAssignment : IPersistEntity
    {
    }
}
