/*
 * Defines the base of every input panel item: the constructor fills the layout fields from the
 * virtual Default* members and then calls the CreateElement and CreateCollection hooks. Disposal
 * removes the item from its owner's child collection, runs the base dispose, and then disposes the
 * inner element. Assigning Owner works out which C1InputPanel applies, and SetInputPanel passes
 * that panel down to any child components. XML support maps a node name to a concrete subclass,
 * and then reads or writes the shared attributes; a set bit in the ElementType flags skips that
 * group.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel.Design;
using C1.Win.C1InputPanel.Localization;
using C1.Framework;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;

namespace C1.Win.C1InputPanel
{
    [DesignTimeVisible(false)]
    [Designer("C1.Win.C1InputPanel.Design.InputComponentDesigner, C1.Win.C1InputPanel.4.Design, Version=4.0.20161.147")]
    [ToolboxItem(false)]
    public abstract partial class InputComponent : Component, IInputComponent, IBindableComponent
    {
        /// <summary>
        /// Data source recorded for the BoundValue binding, paired with dataFieldName below; it is
        /// assigned directly when no binding can be built.
        /// </summary>
        internal object boundDataSource;

        /// <summary>
        /// Inner element that holds enabled, visible, tab stop, tool tip and layout state. Dispose
        /// and SetInputPanel dereference it with no null check.
        /// </summary>
        private IInputElement _element;
        private C1InputPanel _inputPanel;
        /// <summary>
        /// Container that holds this item; Dispose uses it to take the item out of that container's
        /// component collection.
        /// </summary>
        private IInputComponent _owner;
        private Visibility _visibility;
        private ElementStyle _style;
        private Padding _padding;
        private ControlBindingsCollection _dataBindings;
        private BindingContext _bindingContext;
        /// <summary>
        /// The four size fields start from the Default* values, which are -1 in this class; a
        /// negative size means the size is worked out automatically.
        /// </summary>
        private int _elementHeight;
        private int _elementWidth;
        private int _height;
        private int _width;
        /// <summary>
        /// Guards Dispose so that a second call skips the owner removal and the element disposal.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Called from the base constructor, so an override runs before the derived constructor
        /// body and must not depend on state that body sets.
        /// </summary>
        internal abstract void CreateElement();
        internal abstract NewItemType GetItemType();
        /// <summary>
        /// Starts empty rather than null so that code reading its Length needs no null check.
        /// </summary>
        internal string dataFieldName = string.Empty;
        private string _id = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="InputComponent"/> class.
        /// </summary>
        internal InputComponent()
        {
            // The style is created before anything else; the virtual Default* getters are then
            // read, so overrides of them run before the derived constructor body.
            _style = new ElementStyle(this);
            _padding = DefaultPadding;
            _elementHeight = DefaultElementHeight;
            _elementWidth = DefaultElementWidth;
            _height = DefaultHeight;
            _width = DefaultWidth;

            // The element is created before the child collection, and both come after the size
            // fields are set, so any sizes the element reads already hold their defaults.
            CreateElement();
            CreateCollection();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="InputComponent"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // _isDisposed is set only after the second block, so both blocks run on the first
            // Dispose(true). On a second call only base.Dispose runs.
            if (disposing && !_isDisposed)
            {
                ClearCollection();

                if (_owner != null)
                {
                    InputComponentCollection components = _owner.GetComponents();
                    // The Count check skips Remove when the owner has no components.
                    if (components != null && components.Count > 0)
                    {
                        components.Remove(this);
                    }
                }
                // The owner link is cleared even if the owner exposes no components.
                _owner = null;
            }
            base.Dispose(disposing);

            if (disposing && !_isDisposed)
            {
                // The element is disposed after base.Dispose, so the component has already left
                // its container when its element is released.
                _element.DisposeInner();

                // now component is disposed
                _isDisposed = true;
            }
        }

        /// <summary>
        /// Hook with no default action; the constructor calls it right after CreateElement.
        /// </summary>
        internal virtual void CreateCollection()
        {
        }

        /// <summary>
        /// Hook with no default action; Dispose calls it before detaching from the owner.
        /// </summary>
        internal virtual void ClearCollection()
        {
        }

        internal virtual void ClearCollectionOnDesignSurface(IComponentChangeService changeService)
        {
        }

        internal virtual void InitializeNewItem(InputComponentCollection collection)
        {
        }

        #region IInputComponent Members

        /// <summary>
        /// The interface members below forward to the internal virtual methods, so subclasses
        /// change behaviour by overriding those methods.
        /// </summary>
        bool IInputComponent.Initializing
        {
            get { return Initializing; }
        }

        InputComponentCollection IInputComponent.GetComponents()
        {
            return GetComponents();
        }

        C1.Framework.ElementCollection IInputComponent.GetElements()
        {
            return GetElements();
        }

        NewItemType[] IInputComponent.GetEditorNewItemTypes()
        {
            return GetEditorNewTypes();
        }

        int IInputComponent.GetDefaultNewTypeIndex()
        {
            return GetDefaultNewTypeIndex();
        }

        string IInputComponent.GetEditorCaption()
        {
            return GetEditorCaption();
        }

        IContainer IInputComponent.Container
        {
            get { return Container; }
        }

        #endregion

        /// <summary>
        /// Null marks a component with no children; SetInputPanel, Dispose and the binding walks
        /// all check for null before use.
        /// </summary>
        internal virtual InputComponentCollection GetComponents()
        {
            return null;
        }

        internal virtual ElementCollection GetElements()
        {
            return null;
        }

        internal virtual NewItemType[] GetEditorNewTypes()
        {
            // Returns an empty array rather than null, so callers can enumerate the result with no
            // check.
            return new NewItemType[0];
        }

        internal virtual int GetDefaultNewTypeIndex()
        {
            return 0;
        }

        internal virtual string GetEditorCaption()
        {
            return null;
        }

        /// <summary>
        /// Returns false when the same panel instance is already set, so repeated assignments do no
        /// work. inputPanel must be non-null because its Initializing property is read.
        /// </summary>
        internal virtual bool SetInputPanel(C1InputPanel inputPanel)
        {
            if (object.ReferenceEquals(_inputPanel, inputPanel))
            {
                return false;
            }
            _inputPanel = inputPanel;

            // While the panel is still initializing, element initialization and the read-only
            // update are skipped here.
            if (!inputPanel.Initializing)
            {
                // inform element of changed state
                _element.InitializeInner();

                UpdateReadOnly();
            }

            InputComponentCollection components = GetComponents();
            if (components != null)
            {
                // Passes the panel down, so a whole subtree follows when the top component gets a
                // panel.
                components.SetInputPanel(inputPanel);
            }

            // refresh tooltip
            this.UpdateToolTip();

            return true;
        }

        internal IInputComponent Owner
        {
            get
            {
                return _owner;
            }
            // The panel is taken from the owner itself when the owner is a C1InputPanel, otherwise
            // from an owning InputComponent. Setting null, or an owner with no panel yet, leaves
            // _inputPanel unchanged.
            set
            {
                _owner = value;
                if (value != null)
                {
                    C1InputPanel inputPanel = value as C1InputPanel;
                    if (inputPanel == null && value is InputComponent)
                    {
                        inputPanel = ((InputComponent)value).InputPanel;
                    }
                    if (inputPanel != null)
                    {
                        SetInputPanel(inputPanel);
                    }
                }
            }
        }

        #region Serialization

        /// <summary>
        /// Chooses the subclass from the XML element name and reads only the name attribute; any
        /// other attribute is left to the caller. For example, a node named textBox with name="x"
        /// yields an InputTextBox whose Name is "x". An unknown node name throws ArgumentException.
        /// </summary>
        internal static InputComponent CreateFromNode(XmlNode node)
        {
            InputComponent component = null;
            switch (node.Name)
            {
                case "button": component = new InputButton(); break;
                case "checkBox": component = new InputCheckBox(); break;
                case "comboBox": component = new InputComboBox(); break;
                case "dataNavigator": component = new InputDataNavigator(); break;
                case "datePicker": component = new InputDatePicker(); break;
                case "groupHeader": component = new InputGroupHeader(); break;
                case "htmlLabel": component = new InputHtmlLabel(); break;
                case "image": component = new InputImage(); break;
                case "label": component = new InputLabel(); break;
                case "maskedTextBox": component = new InputMaskedTextBox(); break;
                case "menu": component = new InputMenu(); break;
                case "numericBox": component = new InputNumericBox(); break;
                case "option": component = new InputOption(); break;
                case "progressBar": component = new InputProgressBar(); break;
                case "radioButton": component = new InputRadioButton(); break;
                case "separator": component = new InputSeparator(); break;
                case "splitButton": component = new InputSplitButton(); break;
                case "textBox": component = new InputTextBox(); break;
                case "timePicker": component = new InputTimePicker(); break;
                case "trackBar": component = new InputTrackBar(); break;
                default: throw new ArgumentException(string.Format(Strings.Misc.UnknownComponentType, node.Name));
            }

            component.Name = InputUtil.Read(node, "name", string.Empty);
            return component;
        }

        /// <summary>
        /// A missing attribute resets its property to the default, so reading into an existing
        /// component overwrites every group not masked by flags. For example, when flags includes
        /// ElementType.Font, the font, fontPadding and fore color are left untouched.
        /// </summary>
        internal void ReadXmlAttributes(XmlNode node, ElementType flags)
        {
            // tag
            string value = InputUtil.Read(node, "tag", string.Empty);
            if (value.Length > 0)
            {
                // An empty or missing tag leaves the current Tag as it is, unlike most attributes
                // here, which reset.
                Tag = value;
            }

            // text
            if ((flags & ElementType.Text) == 0)
            {
                Text = InputUtil.Read(node, "text", string.Empty);
            }

            // disableOnNoData
            if ((flags & ElementType.DisableOnNoData) == 0)
            {
                DisableOnNoData = InputUtil.Read(node, "disableOnNoData", true);
            }

            // font settings
            if ((flags & ElementType.Font) == 0)
            {
                value = InputUtil.Read(node, "font", string.Empty);
                if (value.Length > 0)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
                    // Invariant culture matches the culture WriteXmlAttributes uses for the font
                    // string, so the value round-trips on any machine locale.
                    Font = (Font)converter.ConvertFromString(null, CultureInfo.InvariantCulture, value);
                }
                else
                {
                    Font = null;
                }
                FontPadding = InputUtil.Read(node, "fontPadding", false);

                // The hex form is preferred and the decimal foreColor form is read only when it is
                // missing. For example, "FF0000FF" parses to -16776961, which gives opaque blue.
                value = InputUtil.Read(node, "foreColor0x", string.Empty);
                if (value.Length > 0)
                {
                    ForeColor = Color.FromArgb(int.Parse(value, NumberStyles.AllowHexSpecifier));
                }
                else
                {
                    value = InputUtil.Read(node, "foreColor", string.Empty);
                    if (value.Length > 0)
                    {
                        ForeColor = Color.FromArgb(int.Parse(value));
                    }
                    else
                    {
                        ResetForeColor();
                    }
                }
            }

            // enabled
            Enabled = InputUtil.Read(node, "enabled", true);

            // visibility
            value = InputUtil.Read(node, "visibility", string.Empty);
            if (value.Length > 0)
            {
                Visibility = (Visibility)Enum.Parse(typeof(Visibility), value);
            }
            else
            {
                Visibility = Visibility.Visible;
            }

            // toolTipText
            ToolTipText = InputUtil.Read(node, "toolTipText", string.Empty);

            // errorText
            ErrorText = InputUtil.Read(node, "errorText", string.Empty);

            // tabStop
            if ((flags & ElementType.TabStop) == 0)
            {
                // A missing tabStop reads as false, and a missing break reads as None; the writer
                // skips break when it is None.
                TabStop = InputUtil.Read(node, "tabStop", false);
            }

            // break
            if ((flags & ElementType.Break) == 0)
            {
                value = InputUtil.Read(node, "break", string.Empty);
                if (value.Length > 0)
                {
                    Break = (BreakType)Enum.Parse(typeof(BreakType), value);
                }
                else
                {
                    Break = BreakType.None;
                }
            }

            // alignment & sizing
            if ((flags & ElementType.Height) == 0)
            {
                // elementHeight
                value = InputUtil.Read(node, "elementHeight", string.Empty);
                if (value.Length > 0)
                {
                    // While Initializing is true, the ElementHeight setter stores its value
                    // unconditionally and the Height setter skips its reset, so this order
                    // restores all three values. Outside initialization, a later Height change
                    // between automatic and fixed while alignment is Spread resets ElementHeight.
                    ElementHeight = int.Parse(value);
                }
                else
                {
                    ResetElementHeight();
                }

                // height
                value = InputUtil.Read(node, "height", string.Empty);
                if (value.Length > 0)
                {
                    Height = int.Parse(value);
                }
                else
                {
                    ResetHeight();
                }

                // verticalAlign
                value = InputUtil.Read(node, "verticalAlign", string.Empty);
                if (value.Length > 0)
                {
                    VerticalAlign = (InputContentAlignment)Enum.Parse(typeof(InputContentAlignment), value);
                }
                else
                {
                    VerticalAlign = InputContentAlignment.NotSet;
                }
            }

            // Same order and the same initialization rule as the height group, applied to
            // ElementWidth, Width and HorizontalAlign.
            if ((flags & ElementType.Width) == 0)
            {
                // elementWidth
                value = InputUtil.Read(node, "elementWidth", string.Empty);
                if (value.Length > 0)
                {
                    ElementWidth = int.Parse(value);
                }
                else
                {
                    ResetElementWidth();
                }

                // width
                value = InputUtil.Read(node, "width", string.Empty);
                if (value.Length > 0)
                {
                    Width = int.Parse(value);
                }
                else
                {
                    ResetWidth();
                }

                // horizontalAlign
                value = InputUtil.Read(node, "horizontalAlign", string.Empty);
                if (value.Length > 0)
                {
                    HorizontalAlign = (InputContentAlignment)Enum.Parse(typeof(InputContentAlignment), value);
                }
                else
                {
                    HorizontalAlign = InputContentAlignment.NotSet;
                }
            }

            if ((flags & ElementType.Padding) == 0)
            {
                // padding
                value = InputUtil.Read(node, "padding", string.Empty);
                if (value.Length > 0)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(Padding));
                    Padding = (Padding)converter.ConvertFromString(null, CultureInfo.InvariantCulture, value);
                }
                else
                {
                    ResetPadding();
                }
            }
        }

        /// <summary>
        /// Writes attributes under the same flags as ReadXmlAttributes and mostly skips values
        /// equal to the defaults the reader restores when an attribute is missing. A Tag that is
        /// not a string is not written.
        /// </summary>
        internal void WriteXmlAttributes(XmlWriter writer, ElementType flags)
        {
            // name
            InputUtil.Write(writer, "name", Name, string.Empty);

            // tag
            if (Tag is string)
            {
                InputUtil.Write(writer, "tag", (string)Tag, string.Empty);
            }

            // text
            if ((flags & ElementType.Text) == 0)
            {
                InputUtil.Write(writer, "text", Text, string.Empty);
            }

            // disableOnNoData
            if ((flags & ElementType.DisableOnNoData) == 0)
            {
                InputUtil.Write(writer, "disableOnNoData", DisableOnNoData, true);
            }

            // font settings
            if ((flags & ElementType.Font) == 0)
            {
                if (Font != null)
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
                    string value = converter.ConvertToString(null, CultureInfo.InvariantCulture, Font);
                    writer.WriteAttributeString("font", value);
                }
                InputUtil.Write(writer, "fontPadding", FontPadding, false);
                if (ShouldSerializeForeColor())
                {
                    // ToArgb includes alpha, and "X8" pads it to eight hex digits, which the
                    // reader's foreColor0x branch parses back.
                    writer.WriteAttributeString("foreColor0x", ForeColor.ToArgb().ToString("X8"));
                }
            }

            // enabled
            InputUtil.Write(writer, "enabled", Enabled, true);

            // visible
            if (Visibility != Visibility.Visible)
            {
                writer.WriteAttributeString("visibility", Visibility.ToString());
            }

            // toolTipText
            InputUtil.Write(writer, "toolTipText", ToolTipText, string.Empty);

            // errorText
            InputUtil.Write(writer, "errorText", ErrorText, string.Empty);

            // tabStop
            if ((flags & ElementType.TabStop) == 0)
            {
                InputUtil.Write(writer, "tabStop", TabStop, false);
            }

            // break
            if ((flags & ElementType.Break) == 0 && Break != BreakType.None)
            {
                writer.WriteAttributeString("break", Break.ToString());
            }

            // alignment & sizing
            if ((flags & ElementType.Height) == 0)
            {
                // ElementHeight is written only when it differs from its default and either Height
                // is automatic (-1) or the vertical alignment is not Spread.
                if (ShouldSerializeElementHeight())
                {
                    writer.WriteAttributeString("elementHeight", ElementHeight.ToString());
                }
                if (ShouldSerializeHeight())
                {
                    writer.WriteAttributeString("height", Height.ToString());
                }
                if (VerticalAlign != InputContentAlignment.NotSet)
                {
                    writer.WriteAttributeString("verticalAlign", VerticalAlign.ToString());
                }
            }
            if ((flags & ElementType.Width) == 0)
            {
                if (ShouldSerializeElementWidth())
                {
                    writer.WriteAttributeString("elementWidth", ElementWidth.ToString());
                }
                if (ShouldSerializeWidth())
                {
                    writer.WriteAttributeString("width", Width.ToString());
                }
                if (HorizontalAlign != InputContentAlignment.NotSet)
                {
                    writer.WriteAttributeString("horizontalAlign", HorizontalAlign.ToString());
                }
            }
            if ((flags & ElementType.Padding) == 0 && ShouldSerializePadding())
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(Padding));
                string value = converter.ConvertToString(null, CultureInfo.InvariantCulture, Padding);
                writer.WriteAttributeString("padding", value);
            }
        }

        /// <summary>
        /// Load and Save do nothing here; subclasses override them to handle their own XML content.
        /// </summary>
        internal virtual void Load(XmlNode node)
        {
        }

        internal virtual void Save(XmlWriter writer)
        {
        }

        #endregion
    }
}
