using System;
using System.Drawing;
using System.Drawing.Design;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using C1.Win.C1InputPanel.Localization;

namespace C1.Win.C1InputPanel
{
	/// <summary>
	/// Represents a button that is embedded in a panel.
	/// </summary>
	[DefaultEvent("Click")]
	public class InputButton : InputComponent, IAccelerable
	{
		private DialogResult dr = DialogResult.None;
		internal override void CreateElement()
		{
			this.XInputElement = new InputButtonElement(this);
		}
		internal override void InitializeNewItem(InputComponentCollection collection)
		{
			this.Image = InputUtil.GetDefaultImage();
			this.Text = Strings.Misc.Button;
		}
		internal override void Load(XmlNode node)
		{
			// Reads the attributes written by Save in the same names and with the same defaults,
			// so a node that omits an attribute restores the value Save skipped.
			this.ReadXmlAttributes(node, ElementType.AnchorsReadOnly);

			this.CheckOnClick = InputUtil.Read(node, "checkOnClick", false);
			// An absent "pressed" attribute means Save found ShouldSerializePressed false;
			// ResetPressed then clears Pressed only when CheckOnClick is set, so CheckOnClick must
			// be read first.
			string strVal = InputUtil.Read(node, "pressed", string.Empty);
			if (strVal.Length > 0)
				this.Pressed = (Boolean.Parse(strVal));
			else
				ResetPressed();
			// Enum.Parse throws on a name that is not a DialogResult member; only an absent or
			// empty attribute falls back to None.
			strVal = InputUtil.Read(node, "dialogResult", string.Empty);
			if (strVal.Length > 0)
				this.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), strVal);
			else
				this.DialogResult = DialogResult.None;
			this.AutoEllipsis = InputUtil.Read(node, "autoEllipsis", true);

			// Invariant culture on both read and write keeps the separator fixed, so "-1, -1"
			// written on one machine parses the same on another.
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Size));
			// "-1, -1" is the default ImageSize and matches the string Save compares against
			// before it omits the attribute.
			strVal = InputUtil.Read(node, "imageSize", "-1, -1");
			this.ImageSize = (Size)converter.ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, strVal);
			strVal = InputUtil.Read(node, "imageAlign", string.Empty);
			if (strVal.Length > 0)
				this.ImageAlign = (InputImageAlignment)Enum.Parse(typeof(InputImageAlignment), strVal);
			else
				this.ImageAlign = InputImageAlignment.MiddleCenter;
			strVal = InputUtil.Read(node, "imageScaling", string.Empty);
			if (strVal.Length > 0)
				this.ImageScaling = (InputImageScaling)Enum.Parse(typeof(InputImageScaling), strVal);
			else
				this.ImageScaling = InputImageScaling.Scale;
			// ImageIndex, ImageKey and Image are assigned in this order; Image is read last, so it
			// is the final value handed to the element.
			this.ImageIndex = InputUtil.Read(node, "imageIndex", -1);
			this.ImageKey = InputUtil.Read(node, "imageKey", string.Empty);
			this.Image = InputUtil.ReadImage(node, "image");
		}

		internal override void Save(XmlWriter writer)
		{
			// The element name "button" identifies this item in the saved XML, so renaming it
			// changes the stored format.
			writer.WriteStartElement("button");
			this.WriteXmlAttributes(writer, ElementType.AnchorsReadOnly);
			InputUtil.Write(writer, "checkOnClick", this.CheckOnClick, false);
			// Pressed is written only when CheckOnClick is set and the button is pressed; every
			// other combination loads back through ResetPressed.
			if (this.ShouldSerializePressed())
				writer.WriteAttributeString("pressed", this.Pressed.ToString());
			// Each default (None, MiddleCenter, Scale) is left out of the XML, and Load restores
			// the same default when the attribute is missing.
			if (this.DialogResult != DialogResult.None)
				writer.WriteAttributeString("dialogResult", this.DialogResult.ToString());
			InputUtil.Write(writer, "autoEllipsis", this.AutoEllipsis, true);

			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Size));
			// The converted text has to match "-1, -1" exactly for InputUtil.Write to treat the
			// default as unchanged.
			string strVal = converter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.ImageSize);
			InputUtil.Write(writer, "imageSize", strVal, "-1, -1");
			if (this.ImageAlign != InputImageAlignment.MiddleCenter)
				writer.WriteAttributeString("imageAlign", this.ImageAlign.ToString());
			if (this.ImageScaling != InputImageScaling.Scale)
				writer.WriteAttributeString("imageScaling", this.ImageScaling.ToString());
			InputUtil.Write(writer, "imageIndex", this.ImageIndex, -1);
			InputUtil.Write(writer, "imageKey", this.ImageKey, string.Empty);
			InputUtil.WriteImage(writer, "image", this.Image);
			writer.WriteEndElement();
		}

		#region Pressed & CheckOnClick Properties

		/// <summary>
		/// Gets or sets a value indicating whether the button should toggle its pressed state when it is clicked.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("InputButton.CheckOnClick", "Indicates whether the button should toggle its pressed state when it is clicked.")]
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool CheckOnClick
		{
			get { return XInputButton.IsChecked; }
			set { XInputButton.IsChecked = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the button is pressed.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("InputButton.Pressed", "Indicates whether the button is pressed.")]
		public bool Pressed
		{
			get { return XInputButton.IsPressed; }
			set { XInputButton.IsPressed = value; }
		}
		/// <summary>
		/// Internally used.
		/// </summary>
		/// <returns>
		/// </returns>
		protected bool ShouldSerializePressed()
		{
			return (this.CheckOnClick && this.Pressed);
		}
		/// <summary>
		/// Internally used.
		/// </summary>
		protected void ResetPressed()
		{
			if (this.CheckOnClick)
				this.Pressed = false;
		}
		#endregion

		#region Dialog Result
		/// <summary>
		/// Gets or sets the dialog-box result produced in a modal form by clicking the button.
		/// </summary>
		[C1Category("Behavior")]
		[DefaultValue(DialogResult.None)]
		[C1Description("InputButton.DialogResult", "The dialog-box result produced in a modal form by clicking the button.")]
		public DialogResult DialogResult
		{
			get{return this.dr;}
			set{this.dr = value;}
		}

		#endregion

		#region Button Image Getters and Setters

		/// <summary>
		/// Gets or sets the text associated with the button.
		/// </summary>
		[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", typeof(UITypeEditor))]
		public override string Text
		{
			get { return XInputButton.Text; }
			set
			{
				// Null is stored as an empty string, so the getter never returns null from this
				// setter and setting null twice raises TextChanged at most once.
				if (value == null)
					value = string.Empty;
				// TextChanged is raised only on an actual change.
				if (this.Text != value)
				{
					XInputButton.Text = value;
					this.RaiseTextChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether Automatic handling of text extended beyond the width of the button.
		/// </summary>
		[C1Category("Behavior")]
		[DefaultValue(true)]
		[C1Description("InputButton.AutoEllipsis", "Enables the automatic handling of text that extends beyond the width of the button.")]
		public bool AutoEllipsis
		{
			get { return XInputButton.AutoEllipsis; }
			set
			{
				// The owning panel is repainted only on a change, and only when the button already
				// sits in a panel.
				if (this.AutoEllipsis != value)
				{
					XInputButton.AutoEllipsis = value;
					C1InputPanel panel = this.InputPanel;
					if (panel != null)
						panel.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the image associated with the button.
		/// </summary>
		[C1Category("Appearance")]
		[Localizable(true)]
		[Bindable(true)]
		[DefaultValue(null)]
		[C1Description("InputButton.Image", "The image associated with the button.")]
		public Image Image
		{
			get { return XInputButton.Image; }
			set { XInputButton.Image = value; }
		}

		/// <summary>
		/// Gets the ImageList of the owning panel.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageList ImageList
		{
			get
			{
				if (this.InputPanel == null)
					return null;
				return this.InputPanel.ImageList;
			}
		}

		/// <summary>
		/// Gets or sets the index of the image in the ImageList. 
		/// </summary>
		[C1Category("Appearance")]
		[Localizable(true)]
		[DefaultValue(-1)]
		[C1Description("InputButton.ImageIndex", "The index of the image in the ImageList.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design", typeof(UITypeEditor))]
		[TypeConverter(typeof(ImageIndexConverter))]
		[RelatedImageList("ImageList")]
		public int ImageIndex
		{
			get { return XInputButton.ImageIndex; }
			set { XInputButton.ImageIndex = value; }
		}

		/// <summary>
		/// Gets or sets the image key in the ImageList.
		/// </summary>
		[C1Category("Appearance")]
		[Localizable(true)]
		[DefaultValue("")]
		[C1Description("InputButton.ImageKey", "The image key in the ImageList.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design", typeof(UITypeEditor))]
		[TypeConverter(typeof(ImageKeyConverter))]
		[RelatedImageList("ImageList")]
		public string ImageKey
		{
			get { return XInputButton.ImageKey; }
			// Null is stored as an empty string, which is also the default that Save omits.
			set { XInputButton.ImageKey = (value != null) ? value : string.Empty; }
		}

		/// <summary>
		/// Gets or sets the size of the image that appears on the button.
		/// </summary>
		[C1Category("Appearance")]
		[Localizable(true)]
		[DefaultValue(typeof(Size), "-1, -1")]
		[C1Description("InputButton.ImageSize", "The size of the image that will be displayed on the button.")]
		public Size ImageSize
		{
			get { return XInputButton.ImageSize; }
			set { XInputButton.ImageSize = value; }
		}

		/// <summary>
		/// Gets or sets the alignment of the image on the button.
		/// </summary>
		[C1Category("Appearance")]
		[Localizable(true)]
		[DefaultValue(InputImageAlignment.MiddleCenter)]
		[C1Description("InputButton.ImageAlign", "The alignment of the image within the bounds specified by the ImageSize property.")]
		public InputImageAlignment ImageAlign
		{
			get { return XInputButton.ImageAlignment; }
			set { XInputButton.ImageAlignment = value; }
		}

		/// <summary>
		/// Gets or sets how to scale an image to fit within "ImageSize".
		/// </summary>
		[C1Category("Appearance")]
		[Localizable(true)]
		[DefaultValue(InputImageScaling.Scale)]
		[C1Description("InputButton.ImageScaling", "Specifies how the image will be scaled to fit within 'ImageSize'.")]
		public InputImageScaling ImageScaling
		{
			get { return XInputButton.ImageScaling; }
			set { XInputButton.ImageScaling = value; }
		}

		#endregion

		#region Unsupported Properties

		/// <summary>
		/// This member overrides InputComponent.BoundValue.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		public override object BoundValue
		{
			get { return base.BoundValue; }
			set { }
		}

		/// <summary>
		/// This member overrides InputComponent.DataSource.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override object DataSource
		{
			get { return base.DataSource; }
			set { }
		}

		/// <summary>
		/// This member overrides InputComponent.DataField.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string DataField
		{
			get { return base.DataField; }
			set { }
		}

		/// <summary>
		/// This member overrides InputComponent.DisableOnNoData.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override bool DisableOnNoData
		{
			get { return base.DisableOnNoData; }
			set { }
		}

		#endregion
		#region Events
		/// <summary>
		/// Fires when the Pressed property is changed.
		/// </summary>
		[C1Category("Action")]
		[C1Description("InputButton.PressedChanged", "Fires when the Pressed property is changed.")]
		public event EventHandler PressedChanged;
		/// <summary>
		/// Actually raises the PressedChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnPressedChanged(EventArgs e)
		{
			if (this.PressedChanged != null)
				PressedChanged(this, e);
		}
		internal void RaisePressedChanged()
		{
			// A disposed button raises no PressedChanged.
			if (this.IsDisposed)
				return;
			this.OnPressedChanged(EventArgs.Empty);
		}
		/// <summary>
		/// This member hides InputComponent.DoubleClick.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler DoubleClick;
		/// <summary>
		/// This member hides InputComponent.BoundValueChanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler BoundValueChanged;

		/// <summary>
		/// This member hides InputComponent.ChangeCommitted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler ChangeCommitted;

		/// <summary>
		/// This member hides InputComponent.ChangeCanceled.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public new event EventHandler ChangeCanceled;

		#endregion
		#region Public Functions
		/// <summary>
		/// Processes a mouse click message.
		/// </summary>
		public void PerformClick()
		{
			XInputButton.ToggleElement.OnClick();
		}
		#endregion
		#region Internal Functions
		internal override NewItemType GetItemType()
		{
			return NewItemType.InputButton;
		}
		/// <summary>
		/// False so that no binding events are attached for a button.
		/// </summary>
		internal override bool ShouldAttachBindingEvents
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// This member overrides InputComponent.SupportDoubleClick.
		/// </summary>
		internal override bool SupportDoubleClick
		{
			get
			{
				return false;
			}
		}
		internal InputButtonElement XInputButton
		{
			get
			{
				return (InputButtonElement)this.XInputElement;
			}
		}
		#endregion
	}
}
