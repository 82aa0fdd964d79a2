using C1.Win.C1InputPanel.Localization;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml;

namespace C1.Win.C1InputPanel
{
	/// <summary>
	/// Represents the InputTimePicker control.
	/// </summary>
	[System.ComponentModel.DefaultEvent("ValueChanged")]
	public class InputTimePicker : InputComponent
	{
		#region Initialization
		/// <summary>
		/// Initializes a new instance of the InputTimePicker class.
		/// </summary>
		public InputTimePicker() : base()
		{
		}
		#endregion

		#region Element
		internal override void CreateElement()
		{
			this.XInputElement = new TimePickerElement(this);
		}
		#endregion

		#region Load/Save
		internal override void Load(XmlNode node)
		{
			// load state
			base.ReadXmlAttributes(node, ElementType.Date); 
			// An absent or empty "value" attribute means a null value, not midnight. This matches
			// Save, which writes "value" only when ValueIsNull is false.
			string s = InputUtil.Read(node, "value", string.Empty);
			if (s.Length > 0)
			{
				// Save writes TimeSpan.ToString(), so a stored value has the form "hh:mm:ss", for
				// example "08:30:00". Text in any other form makes TimeSpan.Parse throw.
				this.Value = TimeSpan.Parse(s);
			}
			else
			{
				this.ResetValue();
			}
			// The defaults read here must match those passed to Write in Save: format empty, spin
			// buttons true, delay 500 and interval 150.
			this.Format = InputUtil.Read(node, "format", string.Empty);
			this.ShowSpinButtons = InputUtil.Read(node, "showSpinButtons", true);
			this.SpinButtonPressDelay = InputUtil.Read(node, "spinButtonPressDelay", 500);
			this.SpinButtonPressInterval = InputUtil.Read(node, "spinButtonPressInterval", 150);
			this.ReadOnly = InputUtil.Read(node, "readOnly", false);
			s = InputUtil.Read(node, "textAlign", string.Empty);
			if (s.Length > 0)
			{
				this.TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), s);
			}
			else 
			{
				this.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			}

			this.CueBanner = InputUtil.Read(node, "cueBanner", string.Empty);
		}

		internal override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("timePicker");

			// save state
			base.WriteXmlAttributes(writer, ElementType.Date);
			// A null value is saved as a missing attribute, which is how Load distinguishes null
			// from 00:00:00.
			if(this.ShouldSerializeValue())
			{
				writer.WriteAttributeString("value", this.Value.ToString());
			}
            InputUtil.Write(writer, "format", this.Format, string.Empty);
			InputUtil.Write(writer, "showSpinButtons", this.ShowSpinButtons, true);
			InputUtil.Write(writer, "spinButtonPressDelay", this.SpinButtonPressDelay, 500);
			InputUtil.Write(writer, "spinButtonPressInterval", this.SpinButtonPressInterval, 150);
			InputUtil.Write(writer, "readOnly", this.ReadOnly, false);
			if (this.TextAlign != HorizontalAlignment.Left)
			{
				writer.WriteAttributeString("textAlign", this.TextAlign.ToString());
			}
			InputUtil.Write(writer, "cueBanner", this.CueBanner, string.Empty);

			writer.WriteEndElement();
		}
		#endregion

		#region Value
		
		/// <summary>
		/// Gets or sets the time value assigned to the component.
		/// </summary>
		[C1Category("Data")]
		[C1Description("InputTimePicker.Value", "The time value assigned to the component.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Bindable(true)]
		public TimeSpan Value
		{
			get
			{
				return this.XInputTimePicker.r();
			}
			set
			{
                TimePickerElement element = this.XInputTimePicker;
				// The time is stored as a DateTime on DateTime.MinValue. For example, 08:30
				// becomes 0001-01-01 08:30. A span of a day or more therefore moves the date part,
				// and a negative span throws from Add.
				DateTime date = DateTime.MinValue;
				element.a(date.Add(value));
			}
		}

		/// <summary>
		/// Determines whether the Value property should be persisted.
		/// </summary>
		/// <returns>True if the Value property should be persisted, false otherwise.</returns>
		protected bool ShouldSerializeValue()
		{
			// This is the designer's hook for Value. Value has no DefaultValue attribute, so
			// "null" counts as its default.
			return !this.ValueIsNull;
		}

		/// <summary>
		/// Resets the Value property to its initial value.
		/// </summary>
		protected void ResetValue()
		{
			this.ValueIsNull = true;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the value of the InputTimePicker is null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[C1Category("Data")]
		[C1Description("InputTimePicker.ValueIsNull", "Indicates whether the selected time is null.")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool ValueIsNull
		{
			get
			{
				return this.XInputTimePicker.w();
			}
			set
			{
				this.XInputTimePicker.g(value);
			}
		}
		#endregion

		#region BoundToTimeField
		bool fBoundToTimeField = false;

		/// <summary>
		/// Gets or sets a value indicating whether the BoundValue property should return a TimeSpan value instead of DateTime.
		/// </summary>
		[DefaultValue(false)]
		[C1Category("Data")]
		[C1Description("InputTimePicker.BoundToTimeField", "Indicates whether the BoundValue property should return a TimeSpan value instead of DateTime.")]
		public bool BoundToTimeField
		{
			get
			{
				return this.fBoundToTimeField;
			}
			set
			{
				this.fBoundToTimeField = value;
			}
		}
		#endregion

		#region BoundValue

		/// <summary>
		/// Gets or sets the DateTime or TimeSpan value of the control for binding purposes.
		/// </summary>
		/// <remarks>The returned type of the value depends on the BoundToTimeField property value.</remarks>
		public override object BoundValue
		{
			get
			{
				// A null value binds as DBNull, so data sources see a database null rather than a
				// default time.
				if (this.ValueIsNull)
				{
					return DBNull.Value;
				}
				// BoundToTimeField picks the bound type: TimeSpan for time columns, otherwise a
				// DateTime.
				if (this.fBoundToTimeField)
				{
					return this.XInputTimePicker.r();
				}
                return this.XInputTimePicker.ac();
			}
			set
			{
				// Null is treated like DBNull, so both clear the value.
				if (value == null)
				{
					value = DBNull.Value;
				}
				// Nothing is applied when the incoming value equals the current one, which avoids
				// extra change notifications during binding round-trips.
				if (!object.Equals(this.BoundValue, value))
				{
					if (value is TimeSpan)
					{
                        TimePickerElement element = this.XInputTimePicker;
						DateTime date = DateTime.MinValue;
                        // A TimeSpan is anchored on DateTime.MinValue, the same way the Value
                        // setter does it.
                        element.a(date.Add((TimeSpan)value));
					}
					else if (value is DateTime)
					{
						this.XInputTimePicker.a((DateTime)value);
					}
					else if (value is DBNull)
					{
						this.ValueIsNull = true;
					}
					else if (value is IConvertible)
					{
						// Other convertible values, such as strings, are converted to DateTime
						// using TimeFormat. A value that cannot be converted throws here.
						this.XInputTimePicker.a(((IConvertible)value).ToDateTime(this.TimeFormat));
					}
					else
					{
						// Any value that cannot be converted clears the control instead of
						// throwing.
						this.ValueIsNull = true;
					}
				}
			}
		}
		#endregion
		
		#region TimeFormat
		/// <summary>
		/// Gets the DateTimeFormatInfo used when parsing date/time values for the InputTimePicker control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DateTimeFormatInfo TimeFormat
		{
			get
			{
				return this.XInputTimePicker.x();
			}
		}
		#endregion

		#region Format
		
		/// <summary>
		/// Gets or sets the custom time format string.
		/// </summary>
		/// <remarks>The Format property cannot be set to null. The Format property is not allowed to contain parentheses, because they are reserved for use as escape characters. Within the Format property, a group of characters inside parentheses is interpreted as an escape sequence and is not applied.
		/// Set the Format property to Empty to show the short time. Use the StandardFormat property to get or set standard time format strings.</remarks>
		[C1Category("Format")]
		[C1Description("InputTimePicker.Format", "The custom time format string.")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Localizable(true)]
		public string Format
		{
			get
			{
				return this.XInputTimePicker.q();
			}
			set
			{
				this.XInputTimePicker.a(value);
			}
		}
		#endregion

		#region StandardFormat

		/// <summary>
		/// Gets or sets the standard time format.
		/// </summary>
		/// <remarks>Operation of the InputTimePicker control depends on the value of the StandardFormat property. When StandardFormat is set to something other than Custom, the InputTimePicker displays the time in the designated format. Use the Format property to get or set a custom format string.</remarks>
		[C1Category("Format")]
		[C1Description("InputTimePicker.StandardFormat", "Sets the standard time format.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InputTimeFormat StandardFormat
		{
			get
			{
				string s = this.Format;
				// An empty Format and "t" both count as ShortTime, so StandardFormat returns the
				// same result for either.
				if (s.Length == 0 || s == "t")
				{
					return InputTimeFormat.ShortTime;
				}
				if (s == "T")
				{
				   return InputTimeFormat.LongTime;
				}
				return InputTimeFormat.Custom;
			}
			set
			{
				if (value == InputTimeFormat.ShortTime)
				{
					// An existing "t" is kept as it is; any other format becomes empty, which is
					// the canonical ShortTime.
					if (this.Format != "t")
					{
						this.Format = string.Empty;
					}
				}
				else if (value == InputTimeFormat.LongTime)
				{
					// Setting Custom changes nothing, because the custom pattern comes from
					// Format.
					this.Format = "T";
				}
				
			}
		}
		/// <summary>
		/// Determines whether the StandardFormat property should be persisted.
		/// </summary>
		/// <returns>True if the StandardFormat property should be persisted, false otherwise.</returns>
		protected bool ShouldSerializeStandardFormat()
		{
			// StandardFormat is derived entirely from Format, so only Format is persisted.
			return false;
		}
		#endregion

		#region Text support
		/// <summary>
		/// Gets or sets the text associated with the input component.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public override string Text
		{
			get
			{
				return this.XInputTimePicker.y().Text;
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				// Text is compared first, so assigning the displayed text again does not reparse
				// or change the value.
				if (this.Text != value)
				{
					DateTime result;
					// NoCurrentDateDefault leaves the date part unset when the text has only a
					// time, rather than taking today's date.
					if (value.Length > 0 && DateTime.TryParse(value, this.TimeFormat, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out result))
					{
						this.XInputTimePicker.a(result);
					}
					else
					{
						// Empty text, or text that does not parse, clears the value instead of
						// throwing.
						this.ValueIsNull = true;
					}
				}
			}
		}
		#endregion

		#region ShowSpinButtons

		/// <summary>
		/// Gets or sets a value indicating whether the spin buttons should appear in the InputTimePicker.
		/// </summary>
		[DefaultValue(true)]
		[C1Category("Appearance")]
		[C1Description("InputTimePicker.ShowSpinButtons", "Indicates whether the spin buttons should appear in the InputTimePicker.")]
		public bool ShowSpinButtons
		{
			get
			{
				return this.XInputTimePicker.s();
			}
			set
			{
				this.XInputTimePicker.e(value);
			}
		}
		#endregion

		#region SpinButtonPressDelay
		
		/// <summary>
		/// Specifies the interval before the spin buttons start firing click events, in milliseconds.
		/// </summary>
		[DefaultValue(500)]
		[C1Category("Behavior")]
		[C1Description("InputTimePicker.SpinButtonPressDelay", "The interval before the spin buttons start firing click events, in milliseconds.")]
		public int SpinButtonPressDelay
		{
			get
			{
				return this.XInputTimePicker.v();
			}
			set
			{
				this.XInputTimePicker.d(value);
			}
		}
		#endregion

		#region SpinButtonPressInterval
		
		/// <summary>
		/// Specifies the interval between clicks when the spin buttons are kept pressed, in milliseconds.
		/// </summary>
		[DefaultValue(150)]
		[C1Category("Behavior")]
		[C1Description("InputTimePicker.SpinButtonPressInterval", "The interval between clicks when the spin buttons are kept pressed, in milliseconds.")]
		public int SpinButtonPressInterval
		{
			get
			{
				return this.XInputTimePicker.t();
			}
			set
			{
				this.XInputTimePicker.e(value);
			}
		}
		#endregion

		#region ReadOnly

		/// <summary>
		/// Gets or sets a value indicating whether the contents of the component can be changed.
		/// </summary>
		[DefaultValue(false)]
		[C1Category("Behavior")]
		[C1Description("InputTimePicker.ReadOnly", "Indicates whether the contents of the component can be changed.")]
		public bool ReadOnly
		{
			get
			{
				return this.XInputElement.b2();
			}
			set
			{
				if (this.XInputElement.b2() != value)
				{
					this.XInputElement.o(value);
					this.UpdateReadOnly();
				}
			}
		}
		#endregion

		#region TextAlign

		/// <summary>
		/// Gets or sets how text is aligned in the InputTimePicker.
		/// </summary>
		[DefaultValue(System.Windows.Forms.HorizontalAlignment.Left)]
		[Localizable(true)]
		[C1Description("InputTimePicker.TextAlign", "Gets or sets how text is aligned in the InputTimePicker.")]
		[C1Category("Appearance")]
		public HorizontalAlignment TextAlign
		{
			get
			{
				return this.XInputTimePicker.aa();
			}
			set
			{
				this.XInputTimePicker.a(value);
			}
		}
		#endregion

		#region CueBanner
		
		/// <summary>
		/// Gets or sets a textual cue, or tip, that is displayed by the InputTimePicker to prompt the user for information.
		/// </summary>
		[Localizable(true)]
		[C1Category("Appearance")]
		[DefaultValue("")]
		[C1Description("InputTimePicker.CueBanner", "Textual cue, or tip, to prompt the user for information.")]
		public string CueBanner
		{
			get
			{
				return this.XInputTimePicker.ab();
			}
			set
			{
				this.XInputTimePicker.b(value);
			}
		}
		#endregion
		
		#region ContextMenu
		/// <summary>
		/// Gets or sets the shortcut menu associated with the InputTimePicker.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ContextMenu ContextMenu
		{
			get
			{
				return this.XInputTimePicker.y().ContextMenu;
			}
			set
			{
				this.XInputTimePicker.y().ContextMenu = value;
			}
		}
		#endregion

		#region TextBox
		/// <summary>
		/// Gets the underlying System.Windows.Forms.TextBox object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public TextBox TextBox
		{
			get 
			{
				return this.XInputTimePicker.y();
			}
		}

		#endregion

		#region TextChange
		internal override void RaiseTextChanged()
		{
			// Events are suppressed once the component is disposed, since the element may still
			// report changes while it is being torn down.
			if (!this.IsDisposed)
			{
				this.OnTextChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region Events

		#region ValueChanged

		/// <summary>
		/// Occurs when the value of the Value property changes.
		/// </summary>
		[C1Description("InputTimePicker.ValueChanged", "Fires when the Value property changes.")]
		[C1Category("Action")]
		public event EventHandler ValueChanged;

		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if (this.ValueChanged != null)
			{
				this.ValueChanged(this, e);
			}
		}

		internal void RaiseValueChanged()
		{
			if (!this.IsDisposed)
			{
				// ValueChanged is raised before the bound-value notification, so handlers see the
				// change before bound data sources are updated.
				this.OnValueChanged(EventArgs.Empty);
				this.RaiseBoundValueChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region PrepareTimeFormat
		/// <summary>
		/// Occurs when the TimeFormat property is recreated.
		/// </summary>
		[C1Category("Format")]
		[C1Description("InputTimePicker.PrepareTimeFormat", "Fires when the TimeFormat property is recreated.")]
		public event PrepareDateTimeFormatEventHandler PrepareTimeFormat;

		/// <summary>
		/// Raises the PrepareTimeFormat event.
		/// </summary>
		/// <param name="e">An PrepareDateTimeFormatEventArgs that contains the event data.</param>
		protected virtual void OnPrepareTimeFormat(PrepareDateTimeFormatEventArgs e)
		{
			if (this.PrepareTimeFormat != null)
			{
				this.PrepareTimeFormat(this, e);
			}
		}

		internal void RaisePrepareTimeFormat()
		{
			if (!this.IsDisposed)
			{
				// Handlers receive the current TimeFormat and can adjust it before it is used for
				// parsing and display.
				this.OnPrepareTimeFormat(new PrepareDateTimeFormatEventArgs(this.TimeFormat));
			}
		}
		#endregion
		
		#region FormatChanged
		/// <summary>
		/// Occurs when the value of the Format property changes.
		/// </summary>
		[C1Description("InputTimePicker.FormatChanged", "Fires when the Format property changes.")]
		[C1Category("PropertyChanged", "Property Changed")]
		public event EventHandler FormatChanged;

		/// <summary>
		/// Raises the FormatChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnFormatChanged(EventArgs e)
		{
			if (this.FormatChanged != null)
			{
				this.FormatChanged(this, e);
			}
		}

		internal void RaiseFormatChanged()
		{
			if (!this.IsDisposed)
			{
				this.OnFormatChanged(EventArgs.Empty);
			}
		}
		#endregion
		
		#region SpinButtonClick
		/// <summary>
		/// Occurs when the up and/or down buttons are clicked.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("InputTimePicker.SpinButtonClick", "Fires when the up/down buttons are clicked, before their built-in processing.")]
		public event SpinButtonClickEventHandler SpinButtonClick;

		/// <summary>
		/// Raises the SpinButtonClick event.
		/// </summary>
		/// <param name="e">An SpinButtonClickEventArgs that contains the event data.</param>
		protected virtual void OnSpinButtonClick(SpinButtonClickEventArgs e)
		{
			if (this.SpinButtonClick != null)
			{
				this.SpinButtonClick(this, e);
			}
		}

		internal void RaiseSpinButtonClick(SpinButtonClickEventArgs e)
		{
			if (!this.IsDisposed)
			{
				this.OnSpinButtonClick(e);
			}
		}
		#endregion
		#endregion

		#region Actions
		/// <summary>
		/// Raises the Click event when the user clicks the up button.
		/// </summary>
		public void UpButton()
		{
			// The spin only runs when InputUtil.CanClick allows it, so a programmatic call follows
			// the same rules as a user click.
			if (InputUtil.CanClick(this))
			{
                this.XInputTimePicker.z();
			}
		}

		/// <summary>
		/// Raises the Click event when the user clicks the down button.
		/// </summary>
		public void DownButton()
		{
			if (InputUtil.CanClick(this))
			{
				this.XInputTimePicker.apc();
			}
		}
		#endregion

		#region Item type
		internal override NewItemType GetItemType()
		{
			return NewItemType.InputTimePicker;
		}
		#endregion

		#region Default size
		protected override int DefaultElementWidth
		{
			get { return 100; }
		}
		protected override int DefaultWidth
		{
			get { return 100; }
		}
		#endregion

		#region Vertical align
		/// <summary>
		/// Specifies notset vertical align.
		/// </summary>
		protected override InputContentAlignment NotSetVerticalAlign
		{
			get { return InputContentAlignment.Near; }
		}
		#endregion

		#region ContainedControl
		internal override Control ContainedControl
		{
			get { return this.TextBox; }
		}
		#endregion

		#region Update readonly
		internal override void UpdateReadOnly()
		{
			this.XInputTimePicker.f(this.IsReadOnly);
		}
		#endregion

		internal TimePickerElement XInputTimePicker
		{
			get
			{
				return (TimePickerElement)this.XInputElement;
			}
		}
	}
}
