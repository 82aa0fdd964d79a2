using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using C1.Win.C1InputPanel.Localization;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
	#region InputTrackBar

	/// <summary>
	/// An InputTrackBar element.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class InputTrackBar : InputComponent
	{
		#region ** fields

		#endregion

		#region ** constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="InputTrackBar"/> class.
		/// </summary>
		public InputTrackBar()
		{
		}

		#endregion

		#region ** services

		/// <summary>
		/// Builds the editor element that backs every trackbar property. The 22 x 120 size matches
		/// DefaultHeight and DefaultWidth, so a new element starts at its reset size.
		/// </summary>
		internal override void CreateElement()
		{
			XInputElement = new TrackBarEditor(this);
			((Cell)XInputElement).SetHeight(22);
			((Cell)XInputElement).SetWidth(120);
		}

		/// <summary>
		/// Each missing attribute falls back to the same default that Save omits, so a load after a
		/// save gives back the same values.
		/// </summary>
		internal override void Load(XmlNode node)
		{
			ReadXmlAttributes(node, ElementType.BaseName | ElementType.BaseColor);

			string text = InputUtil.Read(node, "orientation", string.Empty);
			if (text.Length > 0)
			{
				// Enum.Parse is case-sensitive here and throws on a name that is not an
				// Orientation member, so a bad attribute aborts the load.
				Orientation = (Orientation)Enum.Parse(typeof(Orientation), text);
			}
			else
            {
                Orientation = Orientation.Horizontal;
			}

			// Minimum and Maximum are set before Value, so the value is applied against the range
			// just loaded and not the previous one.
			Minimum = InputUtil.Read(node, "minimum", 0);
			Maximum = InputUtil.Read(node, "maximum", 10);
			Value = InputUtil.Read(node, "value", 0);
			// ButtonPressDelay and ButtonPressInterval are stored through the editor's button
			// margin and padding accessors. The XML names are the public property names.
			ButtonPressDelay = InputUtil.Read(node, "buttonPressDelay", 500);
			ButtonPressInterval = InputUtil.Read(node, "buttonPressInterval", 150);
			StepFrequency = InputUtil.Read(node, "stepFrequency", 1);
			TickFrequency = InputUtil.Read(node, "tickFrequency", 5);
		}

		internal override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("trackBar");
			WriteXmlAttributes(writer, ElementType.BaseName | ElementType.BaseColor);

			// Horizontal is the default and is never written, which keeps the saved markup small.
			// Load treats an absent attribute as Horizontal.
			if(Orientation != Orientation.Horizontal)
			{
				writer.WriteAttributeString("orientation", Orientation.ToString());
			}
			// Each Write call takes the default as its last argument and must match the fallback
			// in Load. If one changes without the other, a saved value can come back different.
			InputUtil.Write(writer, "minimum", Minimum, 0);
			InputUtil.Write(writer, "maximum", Maximum, 10);
			InputUtil.Write(writer, "value", Value, 0);
			InputUtil.Write(writer, "buttonPressDelay", ButtonPressDelay, 500);
			InputUtil.Write(writer, "buttonPressInterval", ButtonPressInterval, 150);
			InputUtil.Write(writer, "stepFrequency", StepFrequency, 1);
			InputUtil.Write(writer, "tickFrequency", TickFrequency, 5);

			writer.WriteEndElement();
		}
		#endregion

		#region ** object model

        /// <summary>
        /// Gets or sets the height of the component.
        /// </summary>
        public override int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the component.
        /// </summary>
        public override int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

		/// <summary>
		/// Specifies a value indicating the horizontal or vertical orientation of the InputTrackBar.
		/// </summary>
		[
		C1Category("Appearance"),
		C1Description("InputTrackBar.Orientation", "Specifies a value indicating the horizontal or vertical orientation of the InputTrackBar."),
		DefaultValue(Orientation.Horizontal),
		RefreshProperties(RefreshProperties.Repaint),
		]
		public Orientation Orientation
		{
			get
			{
				return XInputTrackBar.GetOrientation();
			}
			set
			{
				XInputTrackBar.SetOrientation(value);
			}
		}

		/// <summary>
		/// The current value of the InputTrackBar.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("InputTrackBar.Value", "The current value of the InputTrackBar."),
		DefaultValue(0),
		Bindable(true),
		]
		public int Value
		{
			// The value lives only in the editor element, and this class keeps no copy, so reads
			// always reflect the editor's state.
			get
			{
				return XInputTrackBar.GetValue();
			}
			set
			{
				XInputTrackBar.SetValue(value);
			}
		}

		/// <summary>
		/// The minimum value of the track bar range.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("InputTrackBar.Minimum", "The minimum value of the track bar range."),
		DefaultValue(0),
		RefreshProperties(RefreshProperties.Repaint),
		]
		public int Minimum
		{
			get
			{
				return XInputTrackBar.GetMinimum();
			}
			set
			{
				XInputTrackBar.SetMinimum(value);
			}
		}

		/// <summary>
		/// The maximum value of the track bar range.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("InputTrackBar.Maximum", "The maximum value of the track bar range."),
		DefaultValue(10),
		RefreshProperties(RefreshProperties.Repaint),
		]
		public int Maximum
		{
			get
			{
				return XInputTrackBar.GetMaximum();
			}
			set
			{
				XInputTrackBar.SetMaximum(value);
			}
		}

		/// <summary>
		/// Specifies the delta between thumb positions on the InputTrackBar.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("InputTrackBar.StepFrequency", "Specifies the delta between thumb positions on the InputTrackBar."),
		DefaultValue(1),
		]
		public int StepFrequency
		{
			get
			{
				return XInputTrackBar.GetStepFrequency();
			}
			set
			{
				XInputTrackBar.SetStepFrequency(value);
			}
		}

		/// <summary>
		/// Specifies the delta between ticks drawn on the InputTrackBar.
		/// </summary>
		[
		C1Category("Appearance"),
		C1Description("InputTrackBar.TickFrequency", "Specifies the delta between ticks drawn on the InputTrackBar."),
		DefaultValue(5),
		]
		public int TickFrequency
		{
			get
			{
				return XInputTrackBar.GetTickFrequency();
			}
			set
			{
				XInputTrackBar.SetTickFrequency(value);
			}
		}

		/// <summary>
		/// The interval before the '+' and '-' buttons start firing click events, in milliseconds.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("InputTrackBar.ButtonPressDelay", "The interval before the '+' and '-' buttons start firing click events, in milliseconds."),
		DefaultValue(500),
		]
		public int ButtonPressDelay
		{
			get
			{
				return XInputTrackBar.GetButtonMargin();
			}
			set
			{
				// Holds the repeat delay in milliseconds in the editor's button margin slot, which
				// the default of 500 is written against.
				XInputTrackBar.SetButtonMargin(value);
			}
		}

		/// <summary>
		/// The interval between clicks when the '+' or '-' buttons are kept pressed, in milliseconds.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("InputTrackBar.ButtonPressInterval", "The interval between clicks when the '+' or '-' buttons are kept pressed, in milliseconds."),
		DefaultValue(150),
		]
		public int ButtonPressInterval
		{
			get
			{
				return XInputTrackBar.GetButtonPadding();
			}
			set
			{
				// Holds the repeat interval in milliseconds in the editor's button padding slot,
				// default 150.
				XInputTrackBar.SetButtonPadding(value);
			}
		}

		/// <summary>
		/// Returns or sets value from DataSource according to DataBindings.
		/// </summary>
		public override object BoundValue
		{
			get
			{
				return Value;
			}
			set
			{
				// A null binding value is folded into DBNull, so both take the same path and leave
				// Value unchanged.
				if(value == null)
				{
					value = DBNull.Value;
				}

				// An int is assigned directly. Other IConvertible values are converted with the
				// current culture, so a string "7" becomes 7. A non-numeric string makes ToInt32
				// throw.
				if(value is int)
				{
					Value = (int)value;
				}
				else if(!(value is DBNull) && value is IConvertible)
				{
					Value = ((IConvertible)value).ToInt32(System.Globalization.CultureInfo.CurrentCulture);
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false), Browsable(false), Bindable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            // The setter does nothing on purpose. A trackbar shows no text, and the attributes
            // hide the property from the designer and serialization.
            set
            {
            }
        }

        [Localizable(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get
            {
                return base.Font;
            }
            // Assignments are ignored. Font, FontPadding and ForeColor are hidden in the same way
            // because the element draws no text.
            set
            {
            }
        }

        [Browsable(false), Localizable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool FontPadding
        {
            get
            {
                return base.FontPadding;
            }
            set
            {
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
            }
        }

		#endregion

		#region ** events

		/// <summary>
		/// Fires when the Value property changes.
		/// </summary>
		[C1Description("InputTrackBar.ValueChanged", "Fires when the Value property changes."), C1Category("Action")]
		public event EventHandler ValueChanged;

		/// <summary>
		/// Raises the ValueChanged event
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data</param>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if(this.ValueChanged != null)
			{
				this.ValueChanged(this, e);
			}
		}

		/// <summary>
		/// Both the public event and the bound-value notification are raised, so data bindings pick
		/// up thumb moves. Nothing fires once the component is disposed.
		/// </summary>
		internal void RaiseValueChanged()
		{
			if(!IsDisposed)
			{
				OnValueChanged(EventArgs.Empty);
				RaiseBoundValueChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Fires when either a mouse or keyboard action moves the thumb.
		/// </summary>
		[C1Description("InputTrackBar.Scroll", "Fires when either a mouse or keyboard action moves the thumb."), C1Category("Behavior")]
		public event EventHandler Scroll;

		/// <summary>
		/// Raises the Scroll event
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data</param>
		protected virtual void OnScroll(EventArgs e)
		{
			if(this.Scroll != null)
			{
				this.Scroll(this, e);
			}
		}

		/// <summary>
		/// Skipped after disposal so handlers never run against a disposed component.
		/// </summary>
		internal void RaiseScroll()
		{
			if(!IsDisposed)
			{
				OnScroll(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Fires when the the scroll bar thumb is double-clicked.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public event EventHandler DoubleClick;

		/// <summary>
		/// Fires when the Text property value changes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public new event EventHandler TextChanged;

		/// <summary>
		/// Notifies the user that the Value of the InputTrackBar has finally settled after either a drag or a wheel increment.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public event EventHandler ChangeCommitted;

		/// <summary>
		/// Notifies the user that a drag on the thumb has been aborted by a keypress.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public event EventHandler ChangeCanceled;

		#endregion

		#region ** overrides/extenders

		internal override NewItemType GetItemType()
		{
			return NewItemType.InputTrackBar;
		}

		/// <summary>
		/// Reset applies only when horizontal. A vertical bar keeps its size, because the defaults
		/// of 22 high by 120 wide describe the horizontal shape.
		/// </summary>
		protected override void ResetHeight()
		{
			if(Orientation == Orientation.Horizontal)
			{
				base.ResetHeight ();
			}
		}

		protected override void ResetWidth()
		{
			if(Orientation == Orientation.Horizontal)
			{
				base.ResetWidth ();
			}
		}

		protected override int DefaultHeight
		{
			get
			{
				return 22;
			}
		}

		protected override int DefaultWidth
		{
			get
			{
				return 120;
			}
		}

		protected override InputContentAlignment NotSetHorizontalAlign
		{
			get
			{
				// The long axis spreads to fill the cell and the short axis is centered.
				// Horizontal spreads horizontally and vertical spreads vertically.
				return Orientation == Orientation.Horizontal ? InputContentAlignment.Spread : InputContentAlignment.Center;
			}
		}

		protected override InputContentAlignment NotSetVerticalAlign
		{
			get
			{
				return Orientation == Orientation.Vertical ? InputContentAlignment.Spread : InputContentAlignment.Center;
			}
		}

		protected override System.Windows.Forms.Padding DefaultPadding
		{
			get
            {
                return new System.Windows.Forms.Padding(2);
			}
		}

		/// <summary>
		/// False because double-clicks are not handled. The DoubleClick event above is hidden to
		/// match.
		/// </summary>
		internal override bool SupportDoubleClick
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region ** internals

		internal TrackBarEditor XInputTrackBar
		{
			get
			{
				return (TrackBarEditor)XInputElement;
			}
		}
		#endregion
	}

	#endregion
}
