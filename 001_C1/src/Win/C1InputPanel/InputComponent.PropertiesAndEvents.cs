using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using C1.Win.C1InputPanel.Localization;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
    public abstract partial class InputComponent
    {
        #region IBindableComponent Members

        /// <summary>
        /// Assigning a different context rebinds this component and children that have no context
        /// of their own; assigning the same one does nothing.
        /// </summary>
        BindingContext IBindableComponent.BindingContext
        {
            get
            {
                return BindingContext;
            }
            set
            {
                if (_bindingContext != value)
                {
                    _bindingContext = value;
                    OnBindingContextChanged();
                }
            }
        }

        ControlBindingsCollection IBindableComponent.DataBindings
        {
            get
            {
                return DataBindings;
            }
        }

        #endregion

        #region BoundValue

        /// <summary>
        /// Gets a reference to the collection of data bindings for the component.
        /// </summary>
        /// <value>A <see cref="ControlBindingsCollection"/> 
        /// that contains the <see cref="Binding"/> objects for the <see cref="IBindableComponent"/>.</value>
        /// <remarks>
        /// Each item in a <see cref="ControlBindingsCollection"/> contains a <see cref="Binding"/> object that binds a
        /// property of a control on a form (the bindable control) to a <see cref="BindingSource"/> object that marshals
        /// the data that the bindable control displays. The <see cref="Binding"/> object describes the binding behavior
        /// and enables the bindable control for simple data binding. To create a data binding between a data source
        /// and the bindable control, call the <see cref="ControlBindingsCollection.Add"/> method to add a
        /// <see cref="Binding"/> to the <see cref="ControlBindingsCollection"/>.
        /// </remarks>
        [
        C1Category("Data"),
        C1Description("InputComponent.DataBindings", "Gets a reference to the collection of data bindings for the component."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        ParenthesizePropertyName(true)
        ]
        public ControlBindingsCollection DataBindings
        {
            // Created lazily on first access; until then _dataBindings is null and binding code
            // here treats the component as unbound.
            get
            {
                if (_dataBindings == null)
                {
                    _dataBindings = new ControlBindingsCollection(this);
                    // Subclasses that opt out of binding events get a collection without the
                    // change handler, so DataSource and DataField are then not mirrored from
                    // bindings.
                    if (ShouldAttachBindingEvents)
                    {
                        _dataBindings.CollectionChanged += bindingsCollection_CollectionChanged;
                    }
                }
                return _dataBindings;
            }
        }

        /// <summary>
        /// Gets or sets the bound data value associated with this component.
        /// </summary>
        /// <value>
        /// An <see cref="Object"/> containing the value that has been bound.
        /// </value>
        /// <remarks>
        /// <para>
        /// The <see cref="InputComponent.BoundValue"/> property is automatically set when the component is bound to a data source,
        /// and can be set to bind the component to a data source. The <see cref="InputComponent.BoundValue"/> property might
        /// throw an exception if the value is invalid for the type of binding. For example, the value
        /// to be bound might be a DbNull from a database, but the value cannot be assigned to <b>Int32</b>-bound
        /// property.
        /// </para>
        /// <para>
        /// The <see cref="InputComponent.BoundValue"/> property is marked as the default property for data binding.
        /// </para>
        /// </remarks>
        [
        Bindable(true),
        C1Category("Data"),
        C1Description("InputComponent.BoundValue", "Gets or sets the bound data value associated with this component."),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual object BoundValue
        {
            get
            {
                return Text;
            }
            // Null becomes DBNull so that null and DBNull compare equal to the same stored value.
            set
            {
                if (value == null)
                {
                    value = DBNull.Value;
                }

                // Text is assigned only on a real change, which avoids a needless TextChanged and
                // BoundValueChanged. A value that is neither string nor IConvertible clears Text.
                if (!object.Equals(BoundValue, value))
                {
                    if (value is string)
                    {
                        Text = (string)value;
                    }
                    else if (value is IConvertible)
                    {
                        // Non-string values are formatted with the current culture, so 1.5 becomes
                        // "1,5" under a comma-decimal culture.
                        Text = ((IConvertible)value).ToString(CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        Text = string.Empty;
                    }
                }
            }
        }

        #endregion

        #region DataSource

        /// <summary>
        /// Gets or sets the data source object for this input component.
        /// </summary>
        /// <value>An <see cref="Object"/> that represents the data source for this <see cref="IBindableComponent"/>.</value>
        [DefaultValue(null)]
        [C1Category("Data")]
        [C1Description("InputComponent.DataSource", "The data source object for this input component.")]
        [AttributeProvider(typeof(IListSource))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(false)]
        public virtual object DataSource
        {
            get
            {
                return boundDataSource;
            }
            // If binding to the current field fails, the source is still kept with no field, so an
            // invalid DataField never prevents setting DataSource.
            set
            {
                if (boundDataSource != value)
                {
                    try
                    {
                        SetDataConnection(value, dataFieldName);
                    }
                    catch
                    {
                        SetDataConnection(value, string.Empty);
                    }
                }
            }
        }

        #endregion

        #region DataField

        /// <summary>
        /// Gets or sets the field or property of the data source to which this component is bound.
        /// </summary>
        [DefaultValue("")]
        [C1Category("Data")]
        [C1Description("InputComponent.DataField", "The field of the data source to which this component is bound.")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [MergableProperty(false)]
        public virtual string DataField
        {
            get
            {
                return dataFieldName;
            }
            // Null is treated as an empty field name.
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                if (dataFieldName != value)
                {
                    // Without a source the field name is only stored; the binding is created later
                    // when DataSource is set.
                    if (boundDataSource == null)
                    {
                        dataFieldName = value;
                        return;
                    }

                    try
                    {
                        SetDataConnection(boundDataSource, value);
                    }
                    catch
                    {
                        SetDataConnection(boundDataSource, string.Empty);
                    }
                }
            }
        }

        #endregion

        #region DisableOnNoData

        [C1Category("Behavior")]
        [C1Description("InputComponent.DisableOnNoData", "Indicates whether the component should be disabled when it is bound to an empty data source, i.e. when CurrencyManager.Count = 0.")]
        [DefaultValue(true)]
        public virtual bool DisableOnNoData
        {
            get
            {
                return _element.ShouldDisableOnNoData;
            }
            // Changing the flag reevaluates the binding state at once, so an empty source disables
            // or re-enables the component immediately.
            set
            {
                if (_element.ShouldDisableOnNoData != value)
                {
                    _element.ShouldDisableOnNoData = value;
                    RefreshBindingState();
                }
            }
        }

        #endregion

        internal ControlBindingsCollection DataBindingsInner
        {
            get { return _dataBindings; }
        }

        /// <summary>
        /// True only when the BoundValue binding, or the subclass-chosen binding, exists and is
        /// currently connected.
        /// </summary>
        internal bool HasActiveBinding
        {
            get
            {
                if (_dataBindings != null)
                {
                    Binding binding = GetDataBinding(_dataBindings);
                    if (binding != null && binding.IsBinding)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal BindingContext BindingContextInner
        {
            get { return _bindingContext; }
        }

        /// <summary>
        /// An own context takes priority; otherwise the panel's context is inherited; without
        /// either the result is null.
        /// </summary>
        internal BindingContext BindingContext
        {
            get
            {
                if (_bindingContext != null)
                {
                    return _bindingContext;
                }
                if (_inputPanel != null)
                {
                    return _inputPanel.BindingContext;
                }
                return null;
            }
        }

        /// <summary>
        /// Rebinds own bindings, then cascades to children that rely on an inherited context;
        /// children with their own context are skipped.
        /// </summary>
        internal virtual void OnBindingContextChanged()
        {
            if (_dataBindings != null)
            {
                for (int i = 0; i < _dataBindings.Count; i++)
                {
                    Binding b = _dataBindings[i];
                    BindingSource bs = b.DataSource as BindingSource;
                    // A binding through a BindingSource that has no data source yet is not
                    // rebound, because there is nothing to bind to.
                    if (bs == null || bs.DataSource != null)
                    {
                        BindingContext.UpdateBinding(BindingContext, b);
                    }
                }
            }

            InputComponentCollection formItems = GetComponents();
            if (formItems != null)
            {
                foreach (InputComponent component in formItems)
                {
                    if (component.BindingContextInner == null)
                    {
                        component.OnBindingContextChanged();
                    }
                }
            }
        }

        internal virtual Binding GetDataBinding(ControlBindingsCollection dataBindings)
        {
            return dataBindings["BoundValue"];
        }

        /// <summary>
        /// Walks backwards because each matching binding is removed and a replacement appended;
        /// forward iteration would revisit the new bindings or skip items.
        /// </summary>
        internal virtual void UpdateDataSource(object dataSource, object prevDataSource)
        {
            if (_dataBindings != null)
            {
                for (int i = _dataBindings.Count - 1; i >= 0; i--)
                {
                    Binding b = _dataBindings[i];
                    if (b.DataSource == prevDataSource)
                    {
                        _dataBindings.RemoveAt(i);
                        // The replacement keeps the same property and member and only swaps the
                        // source.
                        _dataBindings.Add(new Binding(b.PropertyName, dataSource, b.BindingMemberInfo.BindingMember));
                    }
                }
            }
        }

        #region Binding manager notification

        /// <summary>
        /// Applies the current empty-source state and subscribes to manager changes, then does the
        /// same for all children. Disposed components and design mode only skip their own part;
        /// children are still visited.
        /// </summary>
        internal void AttachBindingManagers()
        {
            if (!IsDisposed && _dataBindings != null)
            {
                Binding bnd = GetDataBinding(_dataBindings);
                if (bnd != null)
                {
                    BindingManagerBase bmb = bnd.BindingManagerBase;
                    if (bmb != null && !DesignMode)
                    {
                        IgnoreBindingManagerPropertiesChanged(bmb);
                        if (ShouldAttachBindingEvents)
                        {
                            HookupPropertybindingEvents(bmb);
                        }
                    }
                }
            }

            InputComponentCollection formItems = GetComponents();
            if (formItems != null)
            {
                foreach (InputComponent component in formItems)
                {
                    component.AttachBindingManagers();
                }
            }
        }

        /// <summary>
        /// Same as AttachBindingManagers without subscribing and without recursion; used when the
        /// source position or items change.
        /// </summary>
        internal void RefreshBindingState()
        {
            if (!IsDisposed && _dataBindings != null)
            {
                Binding bnd = GetDataBinding(_dataBindings);
                if (bnd != null)
                {
                    BindingManagerBase bmb = bnd.BindingManagerBase;
                    if (bmb != null && !DesignMode)
                    {
                        IgnoreBindingManagerPropertiesChanged(bmb);
                    }
                }
            }
        }

        /// <summary>
        /// Disables the element while the source is empty or has no current row and DisableOnNoData
        /// is on. The user's own Enabled value is parked in BindingsEnabled and restored once data
        /// appears, so the Enabled property keeps reporting the user's choice.
        /// </summary>
        private void IgnoreBindingManagerPropertiesChanged(BindingManagerBase bindingManager)
        {
            if (_element.ShouldDisableOnNoData && bindingManager != null)
            {
                if (bindingManager.Count == 0 || bindingManager.Position == -1)
                {
                    // Entering this state only once prevents overwriting the parked value with the
                    // forced false.
                    if (!_element.ShouldBindingsChangeEnabled)
                    {
                        _element.ShouldBindingsChangeEnabled = true;
                        _element.BindingsEnabled = _element.IsEnabled;
                        _element.IsEnabled = false;
                    }
                    return;
                }
            }
            // With data present, or with the feature off or no manager, the parked value is
            // restored and the flag cleared.
            if (_element.ShouldBindingsChangeEnabled)
            {
                _element.ShouldBindingsChangeEnabled = false;
                _element.IsEnabled = _element.BindingsEnabled;
            }
        }


        /// <summary>
        /// Replaces any existing BoundValue binding. A binding is created only when both a source
        /// and a non-empty member are given; otherwise the values are stored without binding. When
        /// a binding is added, the collection change handler sets boundDataSource and
        /// dataFieldName.
        /// </summary>
        private void SetDataConnection(object dataSource, string dataMember)
        {
            if (_dataBindings != null)
            {
                Binding bnd = _dataBindings["BoundValue"];
                if (bnd != null)
                {
                    _dataBindings.Remove(bnd);
                }
            }

            if (dataSource != null && dataMember.Length > 0)
            {
                DataBindings.Add(new Binding("BoundValue", dataSource, dataMember));
            }
            else
            {
                boundDataSource = dataSource;
                dataFieldName = dataMember;
            }
        }

        /// <summary>
        /// Runs for every change in DataBindings. A removed binding first loses its manager
        /// subscriptions, then the current BoundValue binding, if any, is re-read into DataSource
        /// and DataField and its manager hooked up.
        /// </summary>
        private void bindingsCollection_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            Binding bindingToExamine = e.Element as Binding;
            if (e.Action == CollectionChangeAction.Remove && bindingToExamine != null)
            {
                BindingManagerBase bindingManager = bindingToExamine.BindingManagerBase;
                if (bindingManager != null && !DesignMode)
                {
                    CurrencyManager currencyManager = bindingManager as CurrencyManager;
                    if (currencyManager != null)
                    {
                        currencyManager.ItemChanged -= bindingManager_ItemChanged;
                    }
                    else
                    {
                        bindingManager.PositionChanged -= bindingManager_PositionChanged;
                    }
                }
            }

            Binding bnd = GetDataBinding(DataBindings);
            if (bnd != null)
            {
                // A null element means a bulk change such as Clear or Refresh, so the current
                // binding is reprocessed as well.
                if (bindingToExamine == null || object.ReferenceEquals(bnd, bindingToExamine))
                {
                    if (ShouldUpdateDataSource)
                    {
                        boundDataSource = bnd.DataSource;
                        dataFieldName = bnd.BindingMemberInfo.BindingMember;
                    }

                    BindingManagerBase bindingManager = bnd.BindingManagerBase;
                    if (bindingManager != null && !DesignMode)
                    {
                        HookupPropertybindingEvents(bindingManager);
                        IgnoreBindingManagerPropertiesChanged(bindingManager);
                    }
                }
            }
            else
            {
                if (ShouldUpdateDataSource)
                {
                    boundDataSource = null;
                    dataFieldName = string.Empty;
                }
                // With no binding left, passing null restores the enabled state parked by an
                // earlier empty source.
                IgnoreBindingManagerPropertiesChanged(null);
            }
        }


        /// <summary>
        /// Removing before adding keeps exactly one subscription when this runs repeatedly. A
        /// CurrencyManager reports through ItemChanged; other managers through PositionChanged.
        /// </summary>
        private void HookupPropertybindingEvents(BindingManagerBase bindingManager)
        {
            CurrencyManager currencyManager = bindingManager as CurrencyManager;
            if (currencyManager != null)
            {
                currencyManager.ItemChanged -= bindingManager_ItemChanged;
                currencyManager.ItemChanged += bindingManager_ItemChanged;
            }
            else
            {
                bindingManager.PositionChanged -= bindingManager_PositionChanged;
                bindingManager.PositionChanged += bindingManager_PositionChanged;
            }
        }

        private void bindingManager_PositionChanged(object sender, EventArgs e)
        {
            RefreshBindingState();
        }

        private void bindingManager_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            RefreshBindingState();
        }

        #endregion

        /// <summary>Gets a value indicating whether this component has been disposed.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>Gets or sets a value that indicates the parent <see cref="C1InputPanel"/> container.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public C1InputPanel InputPanel
        {
            get { return _inputPanel; }
            // A null panel is ignored, so the panel can be replaced but never cleared through this
            // setter.
            internal set
            {
                if (value != null)
                {
                    SetInputPanel(value);
                }
            }
        }

        /// <summary>Gets a value indicating the owner of this component.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Parent
        {
            get { return _owner; }
        }

        /// <summary>Gets a value indicating whether the component currently contains the focus.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Focused
        {
            get { return _element.ShouldFocused(); }
        }

        /// <summary>Gets or sets the identifier associated with this component.</summary>
        [Browsable(false)]
        public string Name
        {
            // A sited component reports its site name, so designer names take priority over the
            // stored id.
            get
            {
                if (Site == null)
                {
                    return _id;
                }
                return Site.Name;
            }
            set
            {
                _id = value ?? string.Empty;
            }
        }

        internal string ID
        {
            get { return _id; }
        }

        /// <summary>Gets or sets the height of the inner element.</summary>
        [Localizable(true)]
        [C1Category("Layout")]
        [C1Description("InputComponent.ElementHeight", "The height of the inner element.")]
        public virtual int ElementHeight
        {
            get { return _elementHeight; }
            // The value is rejected while the component has a fixed Height with spread vertical
            // alignment, because the element then fills the height. Negative values and
            // initialization always pass. A negative value switches the element back to automatic
            // height.
            set
            {
                if (Initializing || value < 0 || Height < 0 || EffectiveVerticalAlign != InputContentAlignment.Spread)
                {
                    _elementHeight = value;

                    if (value < 0)
                    {
                        _element.SetPreferredHeight(-1);
                    }
                    else
                    {
                        _element.InvalidateMeasure();
                        _element.InvalidateLayout();
                    }
                }
            }
        }

        /// <summary>Determines whether the ElementHeight should be serialized.</summary>
        protected virtual bool ShouldSerializeElementHeight()
        {
            // Skipped when at its default, or when spread alignment with a fixed Height makes it
            // meaningless.
            return ElementHeight != DefaultElementHeight && (Height == -1 || EffectiveVerticalAlign != InputContentAlignment.Spread);
        }

        /// <summary>Resets the ElementHeight to its default value.</summary>
        protected virtual void ResetElementHeight()
        {
            ElementHeight = DefaultElementHeight;
        }

        /// <summary>Gets the default element height.</summary>
        protected virtual int DefaultElementHeight
        {
            get { return -1; }
        }

        /// <summary>Gets or sets the width of the inner element.</summary>
        [Localizable(true)]
        [C1Category("Layout")]
        [C1Description("InputComponent.ElementWidth", "The width of the inner element.")]
        public virtual int ElementWidth
        {
            get { return _elementWidth; }
            // Same rule as ElementHeight for the horizontal axis: a fixed Width with spread
            // alignment blocks the value.
            set
            {
                if (Initializing || value < 0 || Width < 0 || EffectiveHorizontalAlign != InputContentAlignment.Spread)
                {
                    _elementWidth = value;

                    if (value < 0)
                    {
                        _element.SetPreferredWidth(-1);
                    }
                    else
                    {
                        _element.InvalidateMeasure();
                        _element.InvalidateLayout();
                    }
                }
            }
        }

        /// <summary>Determines whether the ElementWidth should be serialized.</summary>
        protected virtual bool ShouldSerializeElementWidth()
        {
            return ElementWidth != DefaultElementWidth && (Width == -1 || EffectiveHorizontalAlign != InputContentAlignment.Spread);
        }

        /// <summary>Resets the ElementWidth to its default value.</summary>
        protected virtual void ResetElementWidth()
        {
            ElementWidth = DefaultElementWidth;
        }

        /// <summary>Gets the default element width.</summary>
        protected virtual int DefaultElementWidth
        {
            get { return -1; }
        }

        /// <summary>Gets or sets the height of the component. Set to -1 in order to have the component calculate it automatically.</summary>
        [Localizable(true)]
        [C1Category("Layout")]
        [C1Description("InputComponent.Height", "The height of the component. Set to -1 to let the component calculate it automatically.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public virtual int Height
        {
            get { return _height; }
            // When Height switches between automatic (below zero) and fixed under spread
            // alignment, ElementHeight is reset afterwards so it cannot hold a value the new mode
            // ignores. Example: from -1 to 40 with spread alignment resets ElementHeight to -1.
            set
            {
                bool elementwidth = false;
                if (!Initializing)
                {
                    bool automatic = Height < 0;
                    bool valueautomatic = value < 0;
                    if (automatic ^ valueautomatic)
                    {
                        elementwidth = EffectiveVerticalAlign == InputContentAlignment.Spread;
                    }
                }
                _height = value;

                if (value < 0)
                {
                    ((Cell)_element).PreferredHeight = -1;
                }
                else
                {
                    _element.InvalidateMeasure();
                    _element.InvalidateLayout();
                }
                if (elementwidth)
                {
                    ResetElementHeight();
                }
            }
        }

        /// <summary>Determines whether the Height should be serialized.</summary>
        protected virtual bool ShouldSerializeHeight()
        {
            return Height != DefaultHeight;
        }

        /// <summary>Resets the Height to its default value.</summary>
        protected virtual void ResetHeight()
        {
            Height = DefaultHeight;
        }

        /// <summary>Gets the default height.</summary>
        protected virtual int DefaultHeight
        {
            get { return -1; }
        }

        /// <summary>Gets or sets the width of the component. Set to -1 in order to have the component calculate it automatically.</summary>
        [Localizable(true)]
        [C1Category("Layout")]
        [C1Description("InputComponent.Width", "The width of the component. Set to -1 to have the component calculate it automatically.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public virtual int Width
        {
            get { return _width; }
            // Mirror of Height for the horizontal axis: switching between automatic and fixed
            // under spread alignment resets ElementWidth.
            set
            {
                bool elementwidth = false;
                if (!Initializing)
                {
                    bool automatic = Width < 0;
                    bool valueautomatic = value < 0;
                    if (automatic ^ valueautomatic)
                    {
                        elementwidth = EffectiveHorizontalAlign == InputContentAlignment.Spread;
                    }
                }
                _width = value;

                if (value < 0)
                {
                    ((Cell)_element).PreferredWidth = -1;
                }
                else
                {
                    _element.InvalidateMeasure();
                    _element.InvalidateLayout();
                }
                if (elementwidth)
                {
                    ResetElementWidth();
                }
            }
        }

        /// <summary>Determines whether the Width should be serialized.</summary>
        protected virtual bool ShouldSerializeWidth()
        {
            return Width != DefaultWidth;
        }

        /// <summary>Resets the Width to its default value.</summary>
        protected virtual void ResetWidth()
        {
            Width = DefaultWidth;
        }

        /// <summary>Gets the default width.</summary>
        protected virtual int DefaultWidth
        {
            get { return -1; }
        }

        /// <summary>Gets or sets how content is horizontally aligned within the <see cref="InputComponent"/>.</summary>
        [DefaultValue(InputContentAlignment.NotSet)]
        [C1Category("Layout")]
        [C1Description("InputComponent.HorizontalAlign", "Gets or sets how content is horizontally aligned within the InputComponent.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Localizable(true)]
        public virtual InputContentAlignment HorizontalAlign
        {
            get { return _style.GetHorizontalAlignment(); }
            // When the change toggles whether the effective alignment is spread, ElementWidth is
            // reset, since its validity depends on that. During initialization the value is stored
            // without the reset so load order does not matter.
            set
            {
                if (Initializing)
                {
                    _style.SetHorizontalAlignment(value);
                }
                else
                {
                    bool elementwidth = EffectiveHorizontalAlign == InputContentAlignment.Spread;
                    _style.SetHorizontalAlignment(value);
                    if (elementwidth ^ EffectiveHorizontalAlign == InputContentAlignment.Spread)
                    {
                        ResetElementWidth();
                    }
                }
            }
        }

        /// <summary>Gets the notset horizontal align.</summary>
        protected virtual InputContentAlignment NotSetHorizontalAlign
        {
            get { return InputContentAlignment.Spread; }
        }

        /// <summary>
        /// NotSet resolves to the subclass default, which is spread here.
        /// </summary>
        internal InputContentAlignment EffectiveHorizontalAlign
        {
            get
            {
                InputContentAlignment align = HorizontalAlign;
                if (align == InputContentAlignment.NotSet)
                {
                    align = this.NotSetHorizontalAlign;
                }
                return align;
            }
        }

        /// <summary>Gets or sets a value that indicates how the content of a <see cref="InputComponent"/> are horizontally aligned by default.</summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Use the InputComponent.HorizontalAlign property instead.")]
        public ContentAlignment HorizontalAlignment
        {
            // Casts numerically between the two enums, so it relies on matching underlying values.
            get { return (ContentAlignment)HorizontalAlign; }
            set { HorizontalAlign = (InputContentAlignment)value; }
        }

        /// <summary>Gets or sets how content is vertically aligned within the <see cref="InputComponent"/>.</summary>
        [DefaultValue(InputContentAlignment.NotSet)]
        [C1Category("Layout")]
        [C1Description("InputComponent.VerticalAlign", "Gets or sets how content is vertically aligned within the InputComponent.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Localizable(true)]
        public virtual InputContentAlignment VerticalAlign
        {
            get { return _style.GetVerticalAlignment(); }
            // Vertical counterpart of HorizontalAlign; a toggle into or out of spread resets
            // ElementHeight.
            set
            {
                if (Initializing)
                {
                    _style.SetVerticalAlignment(value);
                }
                else
                {
                    bool elementheight = EffectiveVerticalAlign == InputContentAlignment.Spread;
                    _style.SetVerticalAlignment(value);
                    if (elementheight ^ EffectiveVerticalAlign == InputContentAlignment.Spread)
                    {
                        ResetElementHeight();
                    }
                }
            }
        }

        /// <summary>Gets the notset vertical align.</summary>
        protected virtual InputContentAlignment NotSetVerticalAlign
        {
            get { return InputContentAlignment.Spread; }
        }

        internal InputContentAlignment EffectiveVerticalAlign
        {
            get
            {
                InputContentAlignment align = VerticalAlign;
                if (align == InputContentAlignment.NotSet)
                {
                    align = this.NotSetVerticalAlign;
                }
                return align;
            }
        }

        /// <summary>Gets or sets a value that indicates how the content of a <see cref="InputComponent"/> are vertically aligned by default.</summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Use the InputComponent.VerticalAlign property instead.")]
        public ContentAlignment VerticalAlignment
        {
            get { return (ContentAlignment)VerticalAlign; }
            set { VerticalAlign = (InputContentAlignment)value; }
        }

        /// <summary>Gets or sets the padding within the input component.</summary>
        [Localizable(true)]
        [C1Category("Layout")]
        [C1Description("InputComponent.Padding", "Specifies padding within the input component.")]
        public virtual Padding Padding
        {
            get { return _padding; }
            // Layout is invalidated only on an actual change.
            set
            {
                if (_padding != value)
                {
                    _padding = value;
                    _element.InvalidateMeasure();
                    _element.InvalidateLayout();
                }
            }
        }

        /// <summary>Determines whether the Padding should be serialized.</summary>
        protected bool ShouldSerializePadding()
        {
            return Padding != DefaultPadding;
        }

        /// <summary>Resets the Padding to its default value.</summary>
        protected void ResetPadding()
        {
            Padding = DefaultPadding;
        }

        /// <summary>Gets the default padding.</summary>
        protected virtual Padding DefaultPadding
        {
            get { return new Padding(0); }
        }

        #region Enabled

        /// <summary>
        /// Gets or sets the value indicating whether the input component can respond to user interaction.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("InputComponent.Enabled", "Indicates whether the component can respond to user interaction.")]
        [DefaultValue(true)]
        public virtual bool Enabled
        {
            // While an empty data source has forced the element off, the user's own value is read
            // and written in BindingsEnabled, so setting Enabled then does not re-enable the
            // element; it takes effect when data returns.
            get
            {
                if (_element.ShouldBindingsChangeEnabled)
                {
                    return _element.BindingsEnabled;
                }
                return _element.IsEnabled;
            }
            set
            {
                if (_element.ShouldBindingsChangeEnabled)
                {
                    _element.BindingsEnabled = value;
                }
                else
                {
                    _element.IsEnabled = value;
                }
            }
        }

        #endregion

        #region Visibility

        /// <summary>
        /// Gets or sets the value indicating whether the input component is displayed.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("InputComponent.Visibility", "The display state of the component.")]
        [DefaultValue(Visibility.Visible)]
        public virtual Visibility Visibility
        {
            get
            {
                return _visibility;
            }
            // Without a panel, or in design mode, the element stays visible so it can still be
            // edited; the stored Visibility is kept and serialized anyway.
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    _element.IsVisible = _inputPanel == null || _inputPanel.InDesignMode ? true : (value == Visibility.Visible);
                    _element.InvalidateLayout();
                }
            }
        }

        #endregion

        #region TabStop

        /// <summary>
        /// Gets or sets a value indicating whether the user can give the focus to this component using the TAB key.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("InputComponent.TabStop", "Indicates whether the user can give the focus to this component using the TAB key.")]
        [DefaultValue(true)]
        public virtual bool TabStop
        {
            get
            {
                return _element.IsTabStop;
            }
            set
            {
                _element.IsTabStop = value;
            }
        }

        #endregion

        #region Break

        /// <summary>
        /// Gets or sets the value indicating how the layout should break the flow after this component.
        /// </summary>
        [Localizable(true)]
        [C1Category("Layout")]
        [C1Description("InputComponent.Break", "Specifies how the layout should break the flow after the component.")]
        [DefaultValue(BreakType.Row)]
        public virtual BreakType Break
        {
            get
            {
                return _element.BreakType;
            }
            set
            {
                _element.SetBreakType(value);
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the text that appears as a ToolTip for this component (may include HTML tags).
        /// </summary>
        [Localizable(true)]
        [C1Category("Behavior")]
        [C1Description("InputComponent.ToolTip", "The text that appears as a ToolTip for this component (may include HTML tags).")]
        [Editor("C1.Win.C1InputPanel.Design.ToolTipEditor, C1.Win.C1InputPanel.4.Design, Version=4.0.20161.147", typeof(UITypeEditor))]
        [DefaultValue("")]
        public virtual string ToolTipText
        {
            get
            {
                return _element.ToolTipText;
            }
            // Null is stored as empty, and the tooltip is refreshed only when the text actually
            // changes.
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (value != ToolTipText)
                {
                    _element.ToolTipText = value;
                    UpdateToolTip();
                }
            }
        }

        /// <summary>
        /// Gets or sets the error description string with optional HTML tags.
        /// </summary>
        [Localizable(true)]
        [C1Category("Behavior")]
        [C1Description("InputComponent.ErrorText", "Error description string with optional HTML tags.")]
        [Editor("C1.Win.C1InputPanel.Design.ToolTipEditor, C1.Win.C1InputPanel.4.Design, Version=4.0.20161.147", typeof(UITypeEditor))]
        [DefaultValue("")]
        public virtual string ErrorText
        {
            get
            {
                return _element.ErrorText;
            }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                if (value != ErrorText)
                {
                    _element.ErrorText = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets an object that contains data about the component.
        /// </summary>
        [Bindable(true)]
        [C1Category("Data")]
        [C1Description("InputComponent.Tag", "User-defined data associated with the object.")]
        [DefaultValue((object)null)]
        [TypeConverter(typeof(StringConverter))]
        [Localizable(false)]
        public object Tag
        {
            get
            {
                return _element.Tag;
            }
            set
            {
                _element.Tag = value;
            }
        }

        /// <summary>
        /// Gets or sets the text associated with this component.
        /// </summary>
        [Localizable(true)]
        [C1Category("Appearance")]
        [C1Description("InputComponent.Text", "The text associated with this component.")]
        [Bindable(true)]
        [DefaultValue("")]
        public virtual string Text
        {
            // The base component has no text: it reads as empty and setting it throws, so
            // subclasses with text must override both accessors. Because BoundValue maps to Text,
            // binding the base type fails on write.
            get
            {
                return string.Empty;
            }
            set
            {
                throw new NotSupportedException(Strings.Misc.SettingTextNotSupported);
            }
        }

        /// <summary>
        /// Gets the position of this component within its parent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [C1Description("InputComponent.Bounds", "Gets the position of the component within its parent.")]
        public Rectangle Bounds
        {
            get
            {
                return _element.GetRenderBounds();
            }
        }

        #region Style

        /// <summary>
        /// Gets or sets the font used for the text in the element.
        /// </summary>
        [C1Category("Appearance")]
        [Localizable(true)]
        [DefaultValue(null)]
        [C1Description("InputComponent.Font", "The Font used by the InputComponent.")]
        public Font Font
        {
            get
            {
                return _style.GetFont();
            }
            set
            {
                _style.SetFont(value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="InputComponent"/> should use padding to avoid text clipping when rendering with a transformation, for example, Skew or Italic.
        /// </summary>
        /// <value><b>true</b> if the <see cref="InputComponent"/> should apply padding when rendering text to avoid text clipping. The default value is <b>false</b>.</value>
        [DefaultValue(false)]
        [C1Category("Appearance")]
        [C1Description("InputComponent.FontPadding", "Indicates whether the InputComponent should use padding to avoid text clipping.")]
        [Localizable(true)]
        public virtual bool FontPadding
        {
            get
            {
                return _style.GetFontPadding();
            }
            set
            {
                _style.SetFontPadding(value);
            }
        }

        /// <summary>
        /// Gets or sets the color used to render the text in the element.
        /// </summary>
        [C1Category("Appearance")]
        [C1Description("InputComponent.ForeColor", "The Color used to display text in the InputComponent.")]
        public Color ForeColor
        {
            get
            {
                return _style.GetForeColor();
            }
            set
            {
                _style.SetForeColor(value);
            }
        }

        /// <summary>Determines whether the ForeColor should be serialized.</summary>
        protected bool ShouldSerializeForeColor()
        {
            // Color.Empty means no own color is set; only a set color is serialized.
            return !ForeColor.IsEmpty;
        }

        /// <summary>Resets the ForeColor to its default value.</summary>
        protected void ResetForeColor()
        {
            ForeColor = Color.Empty;
        }

        #endregion

        #region Focus events

        /// <summary>
        /// Fires to validate the contents of a component before it loses focus.
        /// </summary>
        [C1Category("Focus")]
        [C1Description("InputComponent.Validating", "Fires to validate the contents of a component before it loses focus.")]
        public event CancelEventHandler Validating;

        /// <summary>
        /// Raises the <see cref="InputComponent.Validating"/> event.
        /// </summary>
        /// <param name="e">A <see cref="CancelEventArgs"/> declaring the event arguments.</param>
        protected virtual void OnValidating(CancelEventArgs e)
        {
            if (Validating != null)
            {
                Validating(this, e);
            }
        }

        /// <summary>
        /// ShouldUpdateDataSource on the element is true only for the duration of the Validating
        /// handlers.
        /// </summary>
        internal void RaiseValidating(CancelEventArgs e)
        {
            if (!IsDisposed && (_element != null))
            {
                _element.ShouldUpdateDataSource = true;
                OnValidating(e);
                _element.ShouldUpdateDataSource = false;
            }
        }

        /// <summary>
        /// Fires after the contents of a component have been validated.
        /// </summary>
        [C1Category("Focus")]
        [C1Description("InputComponent.Validated", "Fires after the contents of a component have been validated.")]
        public event EventHandler Validated;

        /// <summary>
        /// Raises the <see cref="InputComponent.Validated"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnValidated(EventArgs e)
        {
            if (Validated != null)
            {
                Validated(this, e);
            }
        }

        internal void RaiseValidated(EventArgs e)
        {
            if (!IsDisposed)
            {
                OnValidated(e);
            }
        }

        #endregion

        #region Key events

        /// <summary>
        /// Fires when a key is pressed while the component has focus.
        /// </summary>
        [C1Category("Key")]
        [C1Description("InputComponent.KeyDown", "Fires when a key is pressed while the component has focus.")]
        public event KeyEventHandler KeyDown;

        /// <summary>
        /// Raises the <see cref="InputComponent.KeyDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"/> declaring the event arguments.</param>
        protected virtual void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null)
            {
                KeyDown(this, e);
            }
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            if (!IsDisposed)
            {
                OnKeyDown(e);
            }
        }

        /// <summary>
        /// Fires when a key is pressed while the component has focus.
        /// </summary>
        [C1Category("Key")]
        [C1Description("InputComponent.KeyPress", "Fires when a key is pressed while the component has focus.")]
        public event KeyPressEventHandler KeyPress;

        /// <summary>
        /// Raises the <see cref="InputComponent.KeyPress"/> event.
        /// </summary>
        /// <param name="e">A <see cref="KeyPressEventArgs"/> that contains the event data.</param>
        protected virtual void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null)
            {
                KeyPress(this, e);
            }
        }

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            if (!IsDisposed)
            {
                OnKeyPress(e);
            }
        }

        /// <summary>
        /// Fires when a key is released while the component has focus.
        /// </summary>
        [C1Category("Key")]
        [C1Description("InputComponent.KeyUp", "Fires when a key is released while the component has focus.")]
        public event KeyEventHandler KeyUp;

        /// <summary>
        /// Raises the <see cref="InputComponent.KeyUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"/> declaring the event arguments.</param>
        protected virtual void OnKeyUp(KeyEventArgs e)
        {
            if (KeyUp != null)
            {
                KeyUp(this, e);
            }
        }

        internal void RaiseKeyUp(KeyEventArgs e)
        {
            if (!IsDisposed)
            {
                OnKeyUp(e);
            }
        }

        #endregion

        #region Focus events

        /// <summary>
        /// Fires when the component receives the focus.
        /// </summary>
        [C1Category("Focus")]
        [C1Description("InputComponent.GotFocus", "Fires when the component receives the focus.")]
        public event EventHandler GotFocus;

        /// <summary>
        /// Raises the <see cref="InputComponent.GotFocus"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnGotFocus(EventArgs e)
        {
            if (GotFocus != null)
            {
                GotFocus(this, e);
            }
        }

        internal void RaiseGotFocus()
        {
            if (!IsDisposed)
            {
                OnGotFocus(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires when the component loses the focus.
        /// </summary>
        [C1Category("Focus")]
        [C1Description("InputComponent.LostFocus", "Fires when the component loses the focus.")]
        public event EventHandler LostFocus;

        /// <summary>
        /// Raises the <see cref="InputComponent.LostFocus"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnLostFocus(EventArgs e)
        {
            if (LostFocus != null)
            {
                LostFocus(this, e);
            }
        }

        internal void RaiseLostFocus()
        {
            if (!IsDisposed)
            {
                OnLostFocus(EventArgs.Empty);
            }
        }

        #endregion

        #region Action events

        /// <summary>
        /// Fires when the component is clicked.
        /// </summary>
        [C1Category("Action")]
        [C1Description("InputComponent.Click", "Fires when the component is clicked.")]
        public event EventHandler Click;

        /// <summary>
        /// Raises the <see cref="InputComponent.Click"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        /// <summary>
        /// Mouse capture is released before the handlers run, so a handler that opens a dialog or
        /// moves focus is not blocked by a held capture.
        /// </summary>
        internal void RaiseClick(bool releaseCapture)
        {
            if (!IsDisposed)
            {
                if (releaseCapture)
                {
                    CaptureHelper.ReleaseCapture();
                }
                OnClick(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires when the component is double-clicked.
        /// </summary>
        [C1Category("Action")]
        [C1Description("InputComponent.DoubleClick", "Fires when the component is double-clicked.")]
        public event EventHandler DoubleClick;

        /// <summary>
        /// Raises the <see cref="InputComponent.DoubleClick"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnDoubleClick(EventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, e);
            }
        }

        internal void RaiseDoubleClick(bool releaseCapture)
        {
            if (!IsDisposed)
            {
                if (releaseCapture)
                {
                    CaptureHelper.ReleaseCapture();
                }
                OnDoubleClick(EventArgs.Empty);
            }
        }

        #endregion

        #region Context menu event

        /// <summary>
        /// Fires when the context menu should appear.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("InputComponent.ContextMenuShowing", "Fires when the context menu should appear.")]
        public event ContextMenuShowingEventHandler ContextMenuShowing;

        /// <summary>
        /// Raises the <see cref="InputComponent.ContextMenuShowing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="ContextMenuShowingEventArgs"/> that contains the event data.</param>
        protected virtual void OnContextMenuShowing(ContextMenuShowingEventArgs e)
        {
            if (ContextMenuShowing != null)
            {
                ContextMenuShowing(this, e);
            }
        }

        internal void RaiseContextMenuShowing(ContextMenuShowingEventArgs e)
        {
            if (!IsDisposed)
            {
                OnContextMenuShowing(e);
            }
        }

        #endregion

        #region PropertyChanged events

        /// <summary>
        /// Fires when the value of the Text property changes.
        /// </summary>
        [C1Category("PropertyChanged", "Property Changed")]
        [C1Description("InputComponent.TextChanged", "Fires when the value of the Text property changes.")]
        public event EventHandler TextChanged;

        /// <summary>
        /// Raises the <see cref="InputComponent.TextChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnTextChanged(EventArgs e)
        {
            if (TextChanged != null)
            {
                TextChanged(this, e);
            }
        }

        /// <summary>
        /// Every text change also raises BoundValueChanged, since BoundValue is derived from Text;
        /// this is the notification that data binding listens for.
        /// </summary>
        internal virtual void RaiseTextChanged()
        {
            if (!IsDisposed)
            {
                OnTextChanged(EventArgs.Empty);
                RaiseBoundValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires when the value of the BoundValue property changes.
        /// </summary>
        [C1Category("PropertyChanged", "Property Changed")]
        [C1Description("InputComponent.BoundValueChanged", "Fires when the value of the BoundValue property changes.")]
        public event EventHandler BoundValueChanged;

        /// <summary>
        /// Raises the <see cref="InputComponent.BoundValueChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnBoundValueChanged(EventArgs e)
        {
            if (BoundValueChanged != null)
            {
                BoundValueChanged(this, e);
            }
        }

        internal void RaiseBoundValueChanged(EventArgs e)
        {
            if (!IsDisposed)
            {
                // The argument is ignored and EventArgs.Empty is always passed on.
                OnBoundValueChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region Commit events

        /// <summary>
        /// Fires when the user commits changes to the component contents.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("InputComponent.ChangeCommitted", "Fires when the user commits changes to the component contents.")]
        public event EventHandler ChangeCommitted;

        /// <summary>
        /// Raises the <see cref="InputComponent.ChangeCommitted"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnChangeCommitted(EventArgs e)
        {
            if (ChangeCommitted != null)
            {
                ChangeCommitted(this, e);
            }
        }

        internal void RaiseChangeCommitted()
        {
            if (!IsDisposed)
            {
                OnChangeCommitted(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Fires when the user cancels changes to the component contents.
        /// </summary>
        [C1Category("Behavior")]
        [C1Description("InputComponent.ChangeCanceled", "Fires when the user cancels changes to the component contents.")]
        public event EventHandler ChangeCanceled;

        /// <summary>
        /// Raises the <see cref="InputComponent.ChangeCanceled"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnChangeCanceled(EventArgs e)
        {
            if (ChangeCanceled != null)
            {
                ChangeCanceled(this, e);
            }
        }

        internal void RaiseChangeCanceled()
        {
            if (!IsDisposed)
            {
                OnChangeCanceled(EventArgs.Empty);
            }
        }

        #endregion

        #region Mouse events

        /// <summary>
        /// Fires when the user presses a mouse button on the component.
        /// </summary>
        [C1Category("Mouse")]
        [C1Description("InputComponent.MouseDown", "Fires when the user presses a mouse button on the component.")]
        public event MouseEventHandler MouseDown;

        /// <summary>
        /// Raises the <see cref="InputComponent.MouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> declaring the event arguments.</param>
        protected virtual void OnMouseDown(MouseEventArgs e)
        {
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }

        internal virtual void RaiseMouseDown(MouseEventArgs e)
        {
            if (!IsDisposed)
            {
                OnMouseDown(e);
            }
        }

        /// <summary>
        /// Fires when the user moves the mouse over the component.
        /// </summary>
        [C1Category("Mouse")]
        [C1Description("InputComponent.MouseMove", "Fires when the user moves the mouse over the component.")]
        public event MouseEventHandler MouseMove;

        /// <summary>
        /// Raises the <see cref="InputComponent.MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> declaring the event arguments.</param>
        protected virtual void OnMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            if (!IsDisposed)
            {
                OnMouseMove(e);
            }
        }

        /// <summary>
        /// Fires when the user releases a mouse button over the component.
        /// </summary>
        [C1Category("Mouse")]
        [C1Description("InputComponent.MouseUp", "Fires when the user releases a mouse button over the component.")]
        public event MouseEventHandler MouseUp;

        /// <summary>
        /// Raises the <see cref="InputComponent.MouseUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> declaring the event arguments.</param>
        protected virtual void OnMouseUp(MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            if (!IsDisposed)
            {
                OnMouseUp(e);
            }
        }

        /// <summary>
        /// Fires when the mouse enters the bounds of a component.
        /// </summary>
        [C1Category("Mouse")]
        [C1Description("InputComponent.MouseEnter", "Fires when the mouse enters the bounds of a component.")]
        public event EventHandler MouseEnter;

        /// <summary>
        /// Raises the <see cref="InputComponent.MouseEnter"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnMouseEnter(EventArgs e)
        {
            if (MouseEnter != null)
            {
                MouseEnter(this, e);
            }
        }

        internal void RaiseMouseEnter(EventArgs e)
        {
            if (!IsDisposed)
            {
                OnMouseEnter(e);
            }
        }

        /// <summary>
        /// Fires when the mouse leaves the bounds of a component.
        /// </summary>
        [C1Category("Mouse")]
        [C1Description("InputComponent.MouseLeave", "Fires when the mouse leaves the bounds of a component.")]
        public event EventHandler MouseLeave;

        /// <summary>
        /// Raises the <see cref="InputComponent.MouseLeave"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> declaring the event arguments.</param>
        protected virtual void OnMouseLeave(EventArgs e)
        {
            if (MouseLeave != null)
            {
                MouseLeave(this, e);
            }
        }

        internal void RaiseMouseLeave(EventArgs e)
        {
            if (!IsDisposed)
            {
                OnMouseLeave(e);
            }
        }

        #endregion

        /// <summary>
        /// Sets the input focus to the control.
        /// </summary>
        public virtual bool Focus()
        {
            return _element.InternalFocus(false);
        }

        /// <summary>
        /// Width and height are reset before alignment and element sizes, so the alignment and
        /// element setters run against automatic sizes and are not blocked by a fixed size with
        /// spread alignment.
        /// </summary>
        internal void ResetLayout()
        {
            // reset height & width
            ResetWidth();
            ResetHeight();
            // reset horizontal & vertical align
            HorizontalAlign = InputContentAlignment.NotSet;
            VerticalAlign = InputContentAlignment.NotSet;
            // reset element size
            ResetElementWidth();
            ResetElementHeight();
            // invalidate measure
            _element.InvalidateMeasure();
        }

        internal virtual Control ContainedControl
        {
            get
            {
                return null;
            }
        }
        internal virtual bool ShouldAttachBindingEvents
        {
            get
            {
                return true;
            }
        }
        internal virtual bool ShouldUpdateDataSource
        {
            get
            {
                return true;
            }
        }
        internal virtual bool SupportDoubleClick
        {
            get
            {
                return true;
            }
        }
        internal virtual bool SupportMouseEvents
        {
            get
            {
                return true;
            }
        }
        internal virtual bool HorizontallySizable
        {
            get
            {
                return true;
            }
        }
        internal virtual bool VerticallySizable
        {
            get
            {
                return true;
            }
        }

        internal virtual void UpdateReadOnly()
        {
        }
        /// <summary>
        /// The panel's read-only setting overrides the element's own flag; without a panel only the
        /// element's flag counts.
        /// </summary>
        internal bool IsReadOnly
        {
            get
            {
                bool readOnly = _inputPanel != null ? _inputPanel.ReadOnly : false;
                if (!readOnly)
                {
                    readOnly = _element.IsReadOnly;
                }
                return readOnly;
            }
        }

        /// <summary>
        /// Only components hosting a real control get a tooltip, and the error text wins over the
        /// normal tooltip while one is set.
        /// </summary>
        internal void UpdateToolTip()
        {
            if (ContainedControl != null && _inputPanel != null && _inputPanel.ShowToolTips)
            {
                string text = this.ErrorText.Length > 0 ? this.ErrorText : ToolTipText;
                _inputPanel.ToolTip.SetToolTip(ContainedControl, text);
                _inputPanel.ResetTooltip();
            }
        }
        internal ElementStyle Style
        {
            get { return _style; }
        }

        /// <summary>
        /// True while there is no panel or the panel is still loading; size and alignment setters
        /// then skip their cross-checks.
        /// </summary>
        internal bool Initializing
        {
            get
            {
                return _inputPanel == null || _inputPanel.Initializing;
            }
        }

        internal IInputElement XInputElement
        {
            get { return _element; }
            set { _element = value; }
        }

    }
}
