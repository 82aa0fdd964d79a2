namespace C1.Win.C1InputPanel
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Xml;
	using C1.Win.C1InputPanel.Localization;

	#region InputMenu

	/// <summary>
	/// Represents a drop-down menu.
	/// </summary>
	[DefaultEvent("DropDown")]
	public class InputMenu : InputDropDown, IAccelerable
	{
		#region Members

		/// <summary>
		/// Holds child components.
		/// </summary>
		private InputComponentCollection m_Items;

		#region Data binding events

		/// <summary>
		/// BoundValueChanged event. See <see cref="BoundValueChanged"/> for more info.
		/// </summary>
		EventHandler m_BoundValueChanged;

		/// <summary>
		/// ChangeCommitted event. See <see cref="ChangeCommitted"/> for more info.
		/// </summary>
		EventHandler m_ChangeCommitted;

		/// <summary>
		/// ChangeCanceled event. See <see cref="ChangeCanceled"/> for more info.
		/// </summary>
		EventHandler m_ChangeCanceled;

		#endregion

		#endregion

		#region Construction

		/// <summary>
		/// Creates a new instance of InputMenu.
		/// </summary>
		public InputMenu()
			: base()
		{
		}

		#endregion

		#region Base class overrides

		internal override void CreateElement()
		{
			this.XInputElement = new MenuItemElement(this);
		}

		// create collection object
		internal override void CreateCollection()
		{
			this.m_Items = new InputComponentCollection(this);
		}

		// dispose collection object
		internal override void ClearCollection()
		{
			this.m_Items.Clear(true);
		}

		/// <summary>
		/// Children are cleared depth first before this menu's own list, so nested menus also raise
		/// their designer change notifications.
		/// </summary>
		internal override void ClearCollectionOnDesignSurface(IComponentChangeService changeService)
		{
			foreach (InputComponent child in this.m_Items)
			{
				child.ClearCollectionOnDesignSurface(changeService);
			}

			// do not use internal XInputElement.Components.Clear() because it will not raise events
			PropertyDescriptor pd = TypeDescriptor.GetProperties(this).Find("Items", false);
			// notifications are needed to make the designer happy
			changeService.OnComponentChanging(this, pd);
			// The clear is wrapped in OnComponentChanging and OnComponentChanged for the Items
			// property, so the designer records the change. Both calls must stay around the clear.
			this.m_Items.Clear(true);
			changeService.OnComponentChanged(this, pd, null, null);
		}

		// initialize child properties of a new component
		internal override void InitializeNewItem(InputComponentCollection collection)
		{
			// Gives a newly added menu a visible default image and caption. These are not set for
			// a menu loaded from XML.
			this.Image = InputUtil.GetDefaultImage();
			this.Text = Strings.Misc.Menu;
		}

		internal override InputComponentCollection GetComponents()
		{
			return this.m_Items;
		}

		/// <summary>
		/// Gets umbrella object containing XInput logic (for this component).
		/// </summary>
		internal override C1.Framework.ElementCollection GetElements()
		{
			return this.XInputMenu.GetLayoutElement().GetElements();
		}

		/// <summary>
		/// Gets a set of new item types associated with this instance (for the designer).
		/// </summary>
		/// <returns>An array of new item types.</returns>
		internal override NewItemType[] GetEditorNewTypes()
		{
			// The order of this array matters: GetDefaultNewTypeIndex refers to a position in it.
			return new NewItemType[]
            {
				NewItemType.InputGroupHeader, NewItemType.InputButton, NewItemType.InputMenu,
				NewItemType.InputSeparator, NewItemType.InputSplitButton
            };
		}

		internal override int GetDefaultNewTypeIndex()
		{
			// Index 1 in GetEditorNewTypes is InputButton, so the two methods must change
			// together.
			return 1; // new button
		}

		/// <summary>
		/// Gets a caption for the Collection editor.
		/// </summary>
		/// <returns>A string value.</returns>
		internal override string GetEditorCaption()
		{
			return Strings.Misc.MenuCollectionEditor;
		}

		/// <summary>
		/// Loads the properties in the specified XML node.
		/// </summary>
		/// <param name="node">The XML node to be loaded.</param>
		internal override void Load(XmlNode node)
		{
			// Items are cleared first so that loading into an existing menu replaces its children
			// rather than appending to them.
			this.m_Items.Clear(true);
			this.ReadXmlAttributes(node, ElementType.Menu);
			this.AutoEllipsis = InputUtil.Read(node, "autoEllipsis", true);
			this.MaxDropDownItems = InputUtil.Read(node, "maxDropDownItems", 0);
			this.GripHandleVisible = InputUtil.Read(node, "gripHandleVisible", false);

			// read image related properties
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Size));
			string s = InputUtil.Read(node, "imageSize", "-1, -1");
			// The size is parsed with the invariant culture, matching how WriteProperties formats
			// it, so a file saved under one culture loads under another. A missing attribute
			// yields "-1, -1", the same default that WriteProperties omits.
			this.ImageSize = (Size)converter.ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, s);

			s = InputUtil.Read(node, "imageAlign", string.Empty);
			// An absent or empty attribute falls back to MiddleCenter, the value that
			// WriteProperties never writes. A value that names no member makes Enum.Parse throw,
			// and the load stops at this point.
			if (s.Length > 0)
			{
				this.ImageAlign = (InputImageAlignment)Enum.Parse(typeof(InputImageAlignment), s);
			}
			else
			{
				this.ImageAlign = InputImageAlignment.MiddleCenter;
			}

			s = InputUtil.Read(node, "imageScaling", string.Empty);
			// Same rule as imageAlign: an absent attribute means Scale, which WriteProperties
			// leaves out.
			if (s.Length > 0)
			{
				this.ImageScaling = (InputImageScaling)Enum.Parse(typeof(InputImageScaling), s);
			}
			else
			{
				this.ImageScaling = InputImageScaling.Scale;
			}

			this.ImageIndex = InputUtil.Read(node, "imageIndex", -1);
			this.ImageKey = InputUtil.Read(node, "imageKey", string.Empty);
			this.Image = InputUtil.ReadImage(node, "image");

			// load nested components
			foreach (XmlNode childNode in node.ChildNodes)
			{
				if (childNode.NodeType == XmlNodeType.Element)
				{
					InputComponent component = InputComponent.CreateFromNode(childNode);
					// The child is added to Items before its own Load runs, so it already has this
					// menu as its parent while it reads its attributes and its own children.
					this.m_Items.Add(component);
					component.Load(childNode);
				}
			}
		}

		/// <summary>
		/// Writes out the contents in this element into the specified XmlWriter.
		/// </summary>
		/// <param name="writer">The XmlWriter which receives the writing.</param>
		internal override void Save(XmlWriter writer)
		{
			// Load expects the attributes and children that WriteProperties writes inside this
			// element.
			writer.WriteStartElement("menu");
			this.WriteProperties(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// A helper class for writing.
		/// </summary>
		/// <param name="writer">An XmlWriter object.</param>
		internal void WriteProperties(XmlWriter writer)
		{
			this.WriteXmlAttributes(writer, ElementType.Menu);
			// save menu properties
			InputUtil.Write(writer, "autoEllipsis", this.AutoEllipsis, true);
			InputUtil.Write(writer, "maxDropDownItems", this.MaxDropDownItems, 0);
			InputUtil.Write(writer, "gripHandleVisible", this.GripHandleVisible, false);

			// save image related properties
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Size));
			// The invariant culture keeps the separator fixed, so the text compares equal to the
			// "-1, -1" default and reads back in Load.
			string s = converter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.ImageSize);
			InputUtil.Write(writer, "imageSize", s, "-1, -1");

			// The attribute is written only when it differs from the value that Load assumes when
			// it is absent, so the round trip keeps the value while default settings stay out of
			// the XML.
			if (this.ImageAlign != InputImageAlignment.MiddleCenter)
			{
				writer.WriteAttributeString("imageAlign", this.ImageAlign.ToString());
			}

			if (this.ImageScaling != InputImageScaling.Scale)
			{
				writer.WriteAttributeString("imageScaling", this.ImageScaling.ToString());
			}

			InputUtil.Write(writer, "imageIndex", this.ImageIndex, -1);
			InputUtil.Write(writer, "imageKey", this.ImageKey, string.Empty);
			InputUtil.WriteImage(writer, "image", this.Image);

			// save nested components
			foreach (InputComponent component in this.m_Items)
			{
				component.Save(writer);
			}
		}

		#endregion

		#region Component

		/// <summary>
		/// Gets a collection of items in this InputMenu.
		/// </summary>
		[C1Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[C1Description("InputMenu.Items", "Collection of items in this InputMenu.")]
		public InputComponentCollection Items
		{
			get { return this.m_Items; }
		}

		/// <summary>
		/// Helper method for the designer serialization.
		/// </summary>
		protected bool ShouldSerializeItems()
		{
			// An empty collection is left out of the designer code.
			return this.m_Items.Count > 0;
		}
		#endregion

		#region InputDropDown

		/// <summary>
		/// Gets/sets the text to be displayed in the drop-down.
		/// </summary>
		[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public override string Text
		{
			get { return this.XInputMenu.GetText(); }
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				// The value is compared after null is mapped to empty, so setting null on empty
				// text raises no TextChanged.
				if (this.Text != value)
				{
					this.XInputMenu.SetText(value);
					this.RaiseTextChanged();
				}
			}
		}

		/// <summary>
		/// Gets/sets whether text that extends beyond the width of the menu is handled automatically.
		/// </summary>
		[C1Description("InputMenu.AutoEllipsis", "Enables the automatic handling of text that extends beyond the width of the component.")]
		[DefaultValue(true)]
		[C1Category("Behavior")]
		public bool AutoEllipsis
		{
			get { return this.XInputMenu.GetAutoEllipsis(); }
			set
			{
				// The panel is repainted only when the value really changes and the menu is placed
				// on a panel. A menu without a panel just stores the value.
				if (this.AutoEllipsis != value)
				{
					this.XInputMenu.SetAutoEllipsis(value);
					C1InputPanel panel = this.InputPanel;
					if (panel != null)
					{
						panel.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Gets/sets the number of items to display in the drop-down portion of the menu.
		/// </summary>
		[DefaultValue(0)]
		[C1Category("Behavior")]
		[C1Description("InputMenu.MaxDropDownItems", "Gets or sets the maximum number of items to display in the drop-down list.")]
		public int MaxDropDownItems
		{
			// MaxDropDownItems is kept in the element's indent-level slot, so the getter and
			// setter must both use GetIndentLevel and SetIndentLevel.
			get { return this.XInputMenu.GetIndentLevel(); }
			set
			{
				// Allowed range is 0 to 100. Values outside it are passed to the constraint
				// helpers; the value is stored after these checks.
				if (value < 0)
				{
					InputUtil.ConstraintGE(value, 0, "MaxDropDownItems");
				}
				if (value > 100)
				{
					InputUtil.ConstraintLE(value, 100, "MaxDropDownItems");
				}
				this.XInputMenu.SetIndentLevel(value);
			}
		}

		/// <summary>
		/// Gets/sets a value indicating whether the drop-down can be resized.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("InputMenu.GripHandleVisible", "Gets or sets a value indicating whether the drop-down can be resized.")]
		[DefaultValue(false)]
		public bool GripHandleVisible
		{
			get { return this.XInputMenu.GetGripHandleVisible(); }
			set { this.XInputMenu.SetGripHandleVisible(value); }
		}

		/// <summary>
		/// Gets/sets a value - do not hide the dropdown menu after one of its items was clicked.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool NoHideOnItemClick
		{
			get { return this.XInputMenu.GetNoHideOnItemClick(); }
			set { this.XInputMenu.SetNoHideOnItemClick(value); }
		}

		#endregion

		#region ButtonBase

		/// <summary>
		/// Gets/sets the image associated with the component.
		/// </summary>
		[DefaultValue(null)]
		[Bindable(true)]
		[C1Description("InputMenu.Image", "The image associated with the menu.")]
		[C1Category("Appearance")]
		[Localizable(true)]
		public Image Image
		{
			get { return this.XInputMenu.GetImage(); }
			set { this.XInputMenu.SetImage(value); }
		}

		/// <summary>
		/// Gets the ImageList associated with the component.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public ImageList ImageList
		{
			get
			{
				// The image list comes from the owning panel, so ImageIndex and ImageKey resolve
				// to no image until the menu is added to a panel.
				if (this.InputPanel == null)
				{
					return null;
				}
				return this.InputPanel.ImageList;
			}
		}

		/// <summary>
		/// Gets/sets the index of the image in the ImageList.
		/// </summary>
		[C1Category("Appearance")]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue(-1)]
		[Localizable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[RelatedImageList("ImageList")]
		[C1Description("InputMenu.ImageIndex", "The index of the image in the ImageList.")]
		[TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter))]
		public int ImageIndex
		{
			get { return this.XInputMenu.GetImageIndex(); }
			set { this.XInputMenu.SetImageIndex(value); }
		}

		/// <summary>
		/// Gets/sets the key associated with images in ImageList.
		/// </summary>
		[Localizable(true)]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[RelatedImageList("ImageList")]
		[TypeConverter(typeof(System.Windows.Forms.ImageKeyConverter))]
		[C1Description("InputMenu.ImageKey", "The image key in the ImageList.")]
		[C1Category("Appearance")]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public string ImageKey
		{
			get { return this.XInputMenu.GetImageKey(); }
			// Null is stored as an empty string, which matches the "" default and the string.Empty
			// default used in Save and Load.
			set { this.XInputMenu.SetImageKey(value == null ? string.Empty : value); }
		}

		/// <summary>
		/// Gets/sets the image size.
		/// </summary>
		/// <remarks>
		/// <para>Certain images are large enough that they will not fit on the component unless the preferred image size is explicitly specified.</para>
		/// <para>If ImageSize is set to the default value, the size of the image determines the actual size of the image.</para>
		/// </remarks>
		[C1Category("Appearance")]
		[DefaultValue(typeof(Size), "-1, -1")]
		[C1Description("InputMenu.ImageSize", "The size of the image that will be displayed on the menu button.")]
		[Localizable(true)]
		public Size ImageSize
		{
			get { return this.XInputMenu.GetImageSize(); }
			set { this.XInputMenu.SetImageSize(value); }
		}

		/// <summary>
		/// Gets/sets image alignment.
		/// </summary>
		[Localizable(true)]
		[C1Category("Appearance")]
		[C1Description("InputMenu.ImageAlign", "The alignment of the image within the bounds specified by the ImageSize property.")]
		[DefaultValue(InputImageAlignment.MiddleCenter)]
		public InputImageAlignment ImageAlign
		{
			get { return this.XInputMenu.GetImageAlignment(); }
			set { this.XInputMenu.SetImageAlignment(value); }
		}

		/// <summary>
		/// Gets/sets how the image will be scaled to fit within the "ImageSize" bounds.
		/// </summary>
		[C1Category("Appearance")]
		[DefaultValue(InputImageScaling.Scale)]
		[C1Description("InputMenu.ImageScaling", "Specifies how the image will be scaled to fit within 'ImageSize'.")]
		[Localizable(true)]
		public InputImageScaling ImageScaling
		{
			get { return this.XInputMenu.GetImageScaling(); }
			set { this.XInputMenu.SetImageScaling(value); }
		}
		#endregion

		#region IDataBoundComponent

		#region Properties

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public override object BoundValue
		{
			get { return base.BoundValue; }
			// The setters ignore the value, so data binding cannot change this component; the
			// getters still return the base values.
			set { }
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override object DataSource
		{
			get { return base.DataSource; }
			set { }
		}

		/// <exclude/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string DataField
		{
			get { return base.DataField; }
			set { }
		}

		/// <exclude/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool DisableOnNoData
		{
			get { return base.DisableOnNoData; }
			set { }
		}

		#endregion

		#region Events

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public event EventHandler BoundValueChanged
		{
			// The compare-exchange loop retries until no other thread has replaced the delegate
			// between the read and the write, so concurrent subscribe or unsubscribe calls are not
			// lost.
			add
			{
				EventHandler eventHandler;
				EventHandler original = this.m_BoundValueChanged;
				do
				{
					eventHandler = original;
					EventHandler handlers = (EventHandler)Delegate.Combine(eventHandler, value);
					original = System.Threading.Interlocked.CompareExchange(ref this.m_BoundValueChanged, handlers, eventHandler);
				} while (original != eventHandler);
			}
			remove
			{
				EventHandler eventHandler;
				EventHandler original = this.m_BoundValueChanged;
				do
				{
					eventHandler = original;
					EventHandler handlers = (EventHandler)Delegate.Remove(eventHandler, value);
					original = System.Threading.Interlocked.CompareExchange(ref this.m_BoundValueChanged, handlers, eventHandler);
				} while (original != eventHandler);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public event EventHandler ChangeCommitted
		{
			add
			{
				EventHandler eventHandler;
				EventHandler original = this.m_ChangeCommitted;
				do
				{
					eventHandler = original;
					EventHandler handlers = (EventHandler)Delegate.Combine(eventHandler, value);
					original = System.Threading.Interlocked.CompareExchange(ref this.m_ChangeCommitted, handlers, eventHandler);
				} while (original != eventHandler);
			}
			remove
			{
				EventHandler eventHandler;
				EventHandler original = this.m_ChangeCommitted;
				do
				{
					eventHandler = original;
					EventHandler handlers = (EventHandler)Delegate.Remove(eventHandler, value);
					original = System.Threading.Interlocked.CompareExchange(ref this.m_ChangeCommitted, handlers, eventHandler);
				} while (original != eventHandler);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public event EventHandler ChangeCanceled
		{
			add
			{
				EventHandler eventHandler;
				EventHandler original = this.m_ChangeCanceled;
				do
				{
					eventHandler = original;
					EventHandler handlers = (EventHandler)Delegate.Combine(eventHandler, value);
					original = System.Threading.Interlocked.CompareExchange(ref this.m_ChangeCanceled, handlers, eventHandler);
				} while (original != eventHandler);
			}
			remove
			{
				EventHandler eventHandler;
				EventHandler original = this.m_ChangeCanceled;
				do
				{
					eventHandler = original;
					EventHandler handlers = (EventHandler)Delegate.Remove(eventHandler, value);
					original = System.Threading.Interlocked.CompareExchange(ref this.m_ChangeCanceled, handlers, eventHandler);
				} while (original != eventHandler);
			}
		}

		#endregion

		#endregion

		#region XInput

		internal override NewItemType GetItemType()
		{
			return NewItemType.InputMenu;
		}

		internal override bool ShouldAttachBindingEvents
		{
			get
			{
				// InputMenu does not support IDataBoundComponent interface
				return false;
			}
		}

		/// <summary>
		/// Gets an object containing XInput logic.
		/// </summary>
		internal MenuItemElement XInputMenu
		{
			// This cast assumes that CreateElement always sets XInputElement to a MenuItemElement.
			get { return (MenuItemElement)this.XInputElement; }
		}

		#endregion
	}

	#endregion
}
