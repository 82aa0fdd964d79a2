// Stand-in for the IFC2x3 entity classes of Xbim.Ifc2x3 (Kernel, ProductExtension,
// SharedBldgElements, PropertyResource, QuantityResource) that FpBIM reads and sets: objects with
// their property sets and element quantities, windows and doors.
using System.Collections.Generic;
using System.Linq;
using Xbim.Common;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;

namespace Xbim.Ifc2x3.Kernel
{
    public abstract class IfcRoot : PersistEntity
    {
        protected internal override int AttributeCount { get { return 4; } }

        public string GlobalId
        {
            get { return GetString(0); }
            set { SetArg(0, value); }
        }

        public IfcLabel? Name
        {
            get { string s = GetString(2); return s == null ? (IfcLabel?)null : new IfcLabel(s); }
            set { SetArg(2, value.HasValue ? (string)value.Value : null); }
        }

        public IfcText? Description
        {
            get { string s = GetString(3); return s == null ? (IfcText?)null : new IfcText(s); }
            set { SetArg(3, value.HasValue ? (string)value.Value : null); }
        }
    }

    public abstract class IfcObjectDefinition : IfcRoot
    {
    }

    public abstract class IfcObject : IfcObjectDefinition
    {
        protected internal override int AttributeCount { get { return 5; } }

        public IfcLabel? ObjectType
        {
            get { string s = GetString(4); return s == null ? (IfcLabel?)null : new IfcLabel(s); }
            set { SetArg(4, value.HasValue ? (string)value.Value : null); }
        }

        /// <summary>Relations that give property definitions to this object.</summary>
        public IEnumerable<IfcRelDefinesByProperties> IsDefinedByProperties
        {
            get
            {
                return Model.Instances.OfType<IfcRelDefinesByProperties>()
                    .Where(r => r.RelatedObjects.Contains(this)).ToList();
            }
        }

        /// <summary>Property sets of the object.</summary>
        public IEnumerable<IfcPropertySet> PropertySets
        {
            get
            {
                return IsDefinedByProperties.Select(r => r.RelatingPropertyDefinition)
                    .OfType<IfcPropertySet>().ToList();
            }
        }

        /// <summary>Element quantities of the object.</summary>
        public IEnumerable<IfcElementQuantity> ElementQuantities
        {
            get
            {
                return IsDefinedByProperties.Select(r => r.RelatingPropertyDefinition)
                    .OfType<IfcElementQuantity>().ToList();
            }
        }

        /// <summary>Simple quantities of every element quantity of the object.</summary>
        public IEnumerable<IfcPhysicalSimpleQuantity> PhysicalSimpleQuantities
        {
            get
            {
                return ElementQuantities.SelectMany(q => q.Quantities)
                    .OfType<IfcPhysicalSimpleQuantity>().ToList();
            }
        }

        /// <summary>Relates the property set to the object.</summary>
        public void AddPropertySet(IfcPropertySetDefinition pSetDefinition)
        {
            var rel = Model.Instances.New<IfcRelDefinesByProperties>();
            rel.RelatingPropertyDefinition = pSetDefinition;
            rel.RelatedObjects.Add(this);
        }

        /// <summary>
        /// Adds the quantity to the object's element quantity named propertySetName, which is
        /// created and related to the object when it does not exist.
        /// </summary>
        public void AddQuantity(string propertySetName, IfcPhysicalQuantity quantity)
        {
            var eq = ElementQuantities.FirstOrDefault(q => q.Name.HasValue && (string)q.Name.Value == propertySetName);
            if (eq == null)
            {
                eq = Model.Instances.New<IfcElementQuantity>(q => q.Name = propertySetName);
                AddPropertySet(eq);
            }
            eq.Quantities.Add(quantity);
        }
    }

    public abstract class IfcProduct : IfcObject
    {
        protected internal override int AttributeCount { get { return 7; } }
    }

    public abstract class IfcPropertyDefinition : IfcRoot
    {
    }

    public abstract class IfcPropertySetDefinition : IfcPropertyDefinition
    {
    }

    public class IfcPropertySet : IfcPropertySetDefinition
    {
        protected internal override int AttributeCount { get { return 5; } }

        public ItemSet<IfcProperty> HasProperties
        {
            get { return new ItemSet<IfcProperty>(this, 4); }
        }
    }

    public abstract class IfcRelationship : IfcRoot
    {
    }

    public class IfcRelDefinesByProperties : IfcRelationship
    {
        protected internal override int AttributeCount { get { return 6; } }

        public ItemSet<IfcObject> RelatedObjects
        {
            get { return new ItemSet<IfcObject>(this, 4); }
        }

        public IfcPropertySetDefinition RelatingPropertyDefinition
        {
            get { return GetRef<IfcPropertySetDefinition>(5); }
            set { SetRef(5, value); }
        }
    }
}

namespace Xbim.Ifc2x3.ProductExtension
{
    using Xbim.Ifc2x3.Kernel;

    public abstract class IfcElement : IfcProduct
    {
        protected internal override int AttributeCount { get { return 8; } }

        public IfcIdentifier? Tag
        {
            get { string s = GetString(7); return s == null ? (IfcIdentifier?)null : new IfcIdentifier(s); }
            set { SetArg(7, value.HasValue ? (string)value.Value : null); }
        }
    }

    public class IfcElementQuantity : IfcPropertySetDefinition
    {
        protected internal override int AttributeCount { get { return 6; } }

        public ItemSet<IfcPhysicalQuantity> Quantities
        {
            get { return new ItemSet<IfcPhysicalQuantity>(this, 5); }
        }
    }
}

namespace Xbim.Ifc2x3.SharedBldgElements
{
    using Xbim.Ifc2x3.ProductExtension;

    public abstract class IfcBuildingElement : IfcElement
    {
    }

    public class IfcWindow : IfcBuildingElement
    {
        protected internal override int AttributeCount { get { return 10; } }

        public IfcPositiveLengthMeasure? OverallHeight
        {
            get { double? v = GetReal(8); return v.HasValue ? new IfcPositiveLengthMeasure(v.Value) : (IfcPositiveLengthMeasure?)null; }
            set { SetArg(8, value.HasValue ? (object)(double)value.Value : null); }
        }

        public IfcPositiveLengthMeasure? OverallWidth
        {
            get { double? v = GetReal(9); return v.HasValue ? new IfcPositiveLengthMeasure(v.Value) : (IfcPositiveLengthMeasure?)null; }
            set { SetArg(9, value.HasValue ? (object)(double)value.Value : null); }
        }
    }

    public class IfcDoor : IfcBuildingElement
    {
        protected internal override int AttributeCount { get { return 10; } }

        public IfcPositiveLengthMeasure? OverallHeight
        {
            get { double? v = GetReal(8); return v.HasValue ? new IfcPositiveLengthMeasure(v.Value) : (IfcPositiveLengthMeasure?)null; }
            set { SetArg(8, value.HasValue ? (object)(double)value.Value : null); }
        }

        public IfcPositiveLengthMeasure? OverallWidth
        {
            get { double? v = GetReal(9); return v.HasValue ? new IfcPositiveLengthMeasure(v.Value) : (IfcPositiveLengthMeasure?)null; }
            set { SetArg(9, value.HasValue ? (object)(double)value.Value : null); }
        }
    }
}

namespace Xbim.Ifc2x3.PropertyResource
{
    public abstract class IfcProperty : PersistEntity
    {
        protected internal override int AttributeCount { get { return 2; } }

        public IfcIdentifier Name
        {
            get { return new IfcIdentifier(GetString(0)); }
            set { SetArg(0, (string)value); }
        }

        public IfcText? Description
        {
            get { string s = GetString(1); return s == null ? (IfcText?)null : new IfcText(s); }
            set { SetArg(1, value.HasValue ? (string)value.Value : null); }
        }
    }

    public abstract class IfcSimpleProperty : IfcProperty
    {
    }

    public class IfcPropertySingleValue : IfcSimpleProperty
    {
        protected internal override int AttributeCount { get { return 4; } }

        public IfcValue NominalValue
        {
            get { return IfcValueConverter.FromStep(GetArg(2)); }
            set { SetArg(2, IfcValueConverter.ToStep(value)); }
        }

        public IfcUnit Unit
        {
            get { return GetRef<IfcUnit>(3); }
            set { SetRef(3, value); }
        }
    }

    /// <summary>Property of a type this stand-in does not model, kept as the file holds it.</summary>
    public class IfcOtherProperty : IfcProperty
    {
    }
}

namespace Xbim.Ifc2x3.QuantityResource
{
    public abstract class IfcPhysicalQuantity : PersistEntity
    {
        protected internal override int AttributeCount { get { return 2; } }

        public IfcLabel Name
        {
            get { return new IfcLabel(GetString(0)); }
            set { SetArg(0, (string)value); }
        }

        public IfcText? Description
        {
            get { string s = GetString(1); return s == null ? (IfcText?)null : new IfcText(s); }
            set { SetArg(1, value.HasValue ? (string)value.Value : null); }
        }
    }

    public abstract class IfcPhysicalSimpleQuantity : IfcPhysicalQuantity
    {
        protected internal override int AttributeCount { get { return 3; } }

        public IfcNamedUnit Unit
        {
            get { return GetRef<IfcNamedUnit>(2); }
            set { SetRef(2, value); }
        }
    }

    public class IfcQuantityLength : IfcPhysicalSimpleQuantity
    {
        protected internal override int AttributeCount { get { return 4; } }

        public IfcLengthMeasure LengthValue
        {
            get { return new IfcLengthMeasure(GetReal(3) ?? 0.0); }
            set { SetArg(3, (double)value); }
        }
    }

    public class IfcQuantityArea : IfcPhysicalSimpleQuantity
    {
        protected internal override int AttributeCount { get { return 4; } }

        public IfcAreaMeasure AreaValue
        {
            get { return new IfcAreaMeasure(GetReal(3) ?? 0.0); }
            set { SetArg(3, (double)value); }
        }
    }

    public class IfcQuantityWeight : IfcPhysicalSimpleQuantity
    {
        protected internal override int AttributeCount { get { return 4; } }

        public IfcMassMeasure WeightValue
        {
            get { return new IfcMassMeasure(GetReal(3) ?? 0.0); }
            set { SetArg(3, (double)value); }
        }
    }
}

namespace Xbim.Ifc2x3.QuantityResource
{
    /// <summary>Count, volume and time quantities, kept as the file holds them.</summary>
    public class IfcOtherSimpleQuantity : IfcPhysicalSimpleQuantity
    {
        protected internal override int AttributeCount { get { return 4; } }
    }
}
