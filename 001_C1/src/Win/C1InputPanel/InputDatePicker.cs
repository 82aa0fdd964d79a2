namespace C1.Win.C1InputPanel
{
	using System;
	using System.ComponentModel;
	using C1.Win.C1InputPanel.Localization;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Xml;
	using System.Threading;

	#region InputDatePicker
	/// <summary>
	/// Represents the InputDatePicker control.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class InputDatePicker : InputDropDown
	{
		#region Events
		EventHandler _valueChanged = null;
		PrepareDateTimeFormatEventHandler _prepareDateFormat = null;
		EventHandler _formatChanged = null;
		EventHandler _dateClick = null;
		/// <summary>
		/// Fires when the <see cref="Value"/> property changes.
		/// </summary>
		[C1Category("Action")]
		[C1Description("InputDatePicker.ValueChanged", "Fires when the Value property changes.")]
		public event EventHandler ValueChanged
		{
			add
			{
				EventHandler tmp;
				EventHandler tmp2;
				// Handlers are added by retrying a compare-exchange until no other thread changed
				// the delegate in between, so concurrent subscriptions are never lost.
				do {
					tmp = _valueChanged;
					tmp2 = (EventHandler) Delegate.Combine(tmp, value);
				} while (Interlocked.CompareExchange(ref _valueChanged, tmp2, tmp) != tmp);
			}
			remove
			{
				EventHandler tmp;
				EventHandler tmp2;
				// Handlers are removed the same lock-free way; removing a handler that was never
				// added leaves the list unchanged.
				do {
					tmp = _valueChanged;
					tmp2 = (EventHandler) Delegate.Remove(tmp, value);
				} while (Interlocked.CompareExchange(ref _valueChanged, tmp2, tmp) != tmp);
			}
		}


		/// <summary>
		/// Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnValueChanged(EventArgs e)
		{
			// With no subscribers the field is null, so this check is needed before invoking.
			if (_valueChanged != null)
				_valueChanged(this, e);
		}

		internal void RaiseValueChanged()
		{
			// Events are not raised after disposal, so handlers never run against a disposed
			// control.
			if (!IsDisposed)
			{
				OnValueChanged(EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Fires when the DateFormat property is recreated.
		/// </summary>
		[C1Description("InputDatePicker.PrepareDateFormat", "Fires when the DateFormat property is recreated.")]
		[C1Category("Format")]
		public event PrepareDateTimeFormatEventHandler PrepareDateFormat
		{
			add
			{
				PrepareDateTimeFormatEventHandler tmp;
				PrepareDateTimeFormatEventHandler tmp2;
				do {
					tmp = _prepareDateFormat;
					tmp2 = (PrepareDateTimeFormatEventHandler) Delegate.Combine(tmp, value);
				} while (Interlocked.CompareExchange(ref _prepareDateFormat, tmp2, tmp) != tmp);
			}
			remove
			{
				PrepareDateTimeFormatEventHandler tmp;
				PrepareDateTimeFormatEventHandler tmp2;
				do {
					tmp = _prepareDateFormat;
					tmp2 = (PrepareDateTimeFormatEventHandler) Delegate.Remove(tmp, value);
				} while (Interlocked.CompareExchange(ref _prepareDateFormat, tmp2, tmp) != tmp);
			}
		}

		/// <summary>
		/// Raises the <see cref="PrepareDateFormat"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnPrepareDateFormat(PrepareDateTimeFormatEventArgs e)
		{
			if (_prepareDateFormat != null)
				_prepareDateFormat(this, e);
		}

		internal void RaisePrepareDateFormat()
		{
			if (!IsDisposed)
				OnPrepareDateFormat(new PrepareDateTimeFormatEventArgs(DateFormat));
		}

		/// <summary>
		/// Fires when the <see cref="Format"/> property changes.
		/// </summary>
		[C1Description("InputDatePicker.FormatChanged", "Fires when the Format property changes.")]
		[C1Category("PropertyChanged", "Property Changed")]
		public event EventHandler FormatChanged
		{
			add
			{
				EventHandler tmp;
				EventHandler tmp2;
				do {
					tmp = _formatChanged;
					tmp2 = (EventHandler) Delegate.Combine(tmp, value);
				} while (Interlocked.CompareExchange(ref _formatChanged, tmp2, tmp) != tmp);
			}
			remove
			{
				EventHandler tmp;
				EventHandler tmp2;
				do {
					tmp = _formatChanged;
					tmp2 = (EventHandler) Delegate.Remove(tmp, value);
				} while (Interlocked.CompareExchange(ref _formatChanged, tmp2, tmp) != tmp);
			}
		}

		/// <summary>
		/// Raises the <see cref="FormatChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnFormatChanged(EventArgs e)
		{
			if (_formatChanged != null)
				_formatChanged(this, e);
		}

		internal void RaiseFormatChanged()
		{
			if (!IsDisposed)
				OnFormatChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Fires when a date is clicked in the drop-down calendar.
		/// </summary>
		[C1Category("Action")]
		[C1Description("InputDatePicker.DateClick", "Fires when a date is clicked in the drop-down calendar.")]
		public event EventHandler DateClick
		{
			add
			{
				EventHandler tmp;
				EventHandler tmp2;
				do {
					tmp = _dateClick;
					tmp2 = (EventHandler) Delegate.Combine(tmp, value);
				} while (Interlocked.CompareExchange(ref _dateClick, tmp2, tmp) != tmp);
			}
			remove
			{
				EventHandler tmp;
				EventHandler tmp2;
				do {
					tmp = _dateClick;
					tmp2 = (EventHandler) Delegate.Remove(tmp, value);
				} while (Interlocked.CompareExchange(ref _dateClick, tmp2, tmp) != tmp);
			}
		}

		/// <summary>
		/// Raises the <see cref="DateClick"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnDateClick(EventArgs e)
		{
			if (_dateClick != null)
				_dateClick(this, e);
		}

		internal void RaiseDateClick()
		{
			if (!IsDisposed)
				OnDateClick(EventArgs.Empty);
		}

		#endregion
		internal override NewItemType GetItemType()
		  {
			  return NewItemType.InputDatePicker;
		  }

		#region Override Members
		/// <summary>
		/// Gets default element's width value.
		/// </summary>
		protected override int DefaultElementWidth
		{
			get
			{
				return 100;
			}
		}
		/// <summary>
		/// Gets default width.
		/// </summary>
		protected override int DefaultWidth
		{
			get
			{
				return 100;
			}
		}

		/// <summary>
		/// Gets value that means that VerticalAlignment is not set
		/// </summary>
		protected override InputContentAlignment NotSetVerticalAlign
		{
			get
			{
				return InputContentAlignment.Near;
			}
		}
		internal override Control ContainedControl
		{
			get
			{
				// The edit box is the child control this item hosts, so focus and input reach the
				// text box directly.
				return TextBox;
			}
		}
        internal override void UpdateReadOnly()
        {
            XInputDatePicker.__SetReadOnly(IsReadOnly);
        }
        #endregion

		/// <summary>
		/// Creates the underlying element of this item.
		/// </summary>
		internal override void CreateElement()
		{
			XInputElement = new SimplePanelOwner(this);
		}

		internal override void Load(XmlNode node)
		{
			LoadOptionalProperties(node, ElementType.MaskInvariant);
			string isNull = C1.Win.C1InputPanel.InputUtil.Read(node, "value", string.Empty);
			// An empty or missing "value" attribute loads as a null date, mirroring Save, which
			// writes the attribute only when a date is set.
			if (isNull.Length > 0)
				Value = DateTime.Parse(isNull, CultureInfo.InvariantCulture);
			else
				ResetValue();
			Format = InputUtil.Read(node, "format", string.Empty);
			ShowToday = InputUtil.Read(node, "showToday", true);
			ReadOnly = InputUtil.Read(node, "readOnly", false);
			string sTextAlign = InputUtil.Read(node, "textAlign", String.Empty);
			// Enum.Parse is case-sensitive here and throws on a name that HorizontalAlignment does
			// not define.
			if (sTextAlign.Length > 0)
				TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), sTextAlign);
			else
				TextAlign = HorizontalAlignment.Left;
			CueBanner = InputUtil.Read(node, "cueBanner", string.Empty);
		}

		internal override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("datePicker");
			SaveOptionalProperties(writer, ElementType.MaskInvariant);
			if (ShouldSerializeValue())
				writer.WriteAttributeString("value", Value.ToString(CultureInfo.InvariantCulture));
			InputUtil.Write(writer, "format", Format, string.Empty);
			InputUtil.Write(writer, "showToday", ShowToday, true);
			InputUtil.Write(writer, "readOnly", ReadOnly, false);
			// Left is the default, so it is omitted to keep saved XML short; Load restores it when
			// the attribute is absent.
			if (TextAlign != HorizontalAlignment.Left)
				writer.WriteAttributeString("textAlign", TextAlign.ToString());
			InputUtil.Write(writer, "cueBanner", CueBanner, string.Empty);
			writer.WriteEndElement();
		}

		#region Properties

		/// <summary>
		/// The date value assigned to the component.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Bindable(true)]
		[C1Category("Data")]
		[C1Description("InputDatePicker.Value", "The date value assigned to the component.")]
		public DateTime Value
		{
			get
			{
				return XInputDatePicker._GetValue();
			}
			set
			{
				XInputDatePicker._SetValue(value);
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="Value"/> property should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="Value"/> should be serialized, otherwise false.</returns>
		protected bool ShouldSerializeValue()
		{
			return !ValueIsNull;
		}
		/// <summary>
		/// Sets <see cref="ValueIsNull"/> property to true.
		/// </summary>
		protected void ResetValue()
		{
			ValueIsNull = true;
		}

		/// <summary>
		/// Indicates whether the selected date is null.
		/// </summary>
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Category("Data")]
		[C1Description("InputDatePicker.ValueIsNull", "Indicates whether the selected date is null.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ValueIsNull
		{
			get
			{
				return XInputDatePicker._GetValueIsNull();
			}
			set
			{
				XInputDatePicker._SetValueIsNull(value);
			}
		}

		/// <summary>
		/// Represents the bound data value.
		/// </summary>
		public override object BoundValue
		{
			get
			{
				// An empty picker reports DBNull rather than a DateTime, so a data source sees a
				// null and not a default date.
				return ValueIsNull ? System.DBNull.Value : (object)Value;
			}
			set
			{
				// A null binding value is treated as DBNull, so clearing a binding source clears
				// the date rather than throwing.
				if (value == null)
					value = System.DBNull.Value;
				// Compare with the current bound value first, so that assigning an equal value, or
				// DBNull to an already-null picker, changes nothing and raises no ValueChanged.
				if (object.Equals(BoundValue, value))
					return;
				if (value is DateTime)
					Value = (DateTime)value;
				else
					if (value is System.DBNull)
						ValueIsNull = true;
					else
						if (value is IConvertible)
							Value = ((IConvertible)value).ToDateTime(DateFormat);
						else
							ValueIsNull = true;
			}
		}
		
		/// <summary>
		/// Gets <see cref="System.Globalization.DateTimeFormatInfo"/> object used when converting values to text.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTimeFormatInfo DateFormat
		{
			get
			{
				return XInputDatePicker._GetDateFormat();
			}
		}

		/// <summary>
		/// The custom date format string.
		/// </summary>
		[Localizable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("")]
		[C1Category("Format")]
		[C1Description("InputDatePicker.Format", "The custom date format string.")]
		public string Format
		{
			get
			{
				return XInputDatePicker._GetFormat();
			}
			set
			{
				XInputDatePicker._SetFormat(value);
			}
		}

		/// <summary>
		/// Sets the standard date format.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Category("Format")]
		[C1Description("InputDatePicker.StandardFormat", "Sets the standard date format.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InputDateFormat StandardFormat
		{
			get
			{
				string text = Format;
				// An empty Format and "d" both map to ShortDate; "m"/"M" and "y"/"Y" are accepted
				// in either case. Any other string reads back as Custom.
				if (text.Length == 0 || text == "d") return InputDateFormat.ShortDate;
				if (text == "D") return InputDateFormat.LongDate;
				if (text == "m" || text == "M") return InputDateFormat.MonthDay;
				if (text == "y" || text == "Y") return InputDateFormat.YearMonth;
				return InputDateFormat.Custom;
			}
			set
			{
				// Setting Custom falls through all branches and keeps the current Format, since a
				// custom pattern can only come from Format itself.
				if (value == StandardFormat)
					return;
				if (value == InputDateFormat.ShortDate)
					Format = String.Empty;
				else
					if (value == InputDateFormat.LongDate)
						Format = "D";
					else
						if (value == InputDateFormat.MonthDay)
							Format = "m";
						else
							if (value == InputDateFormat.YearMonth)
								Format = "y";
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="StandardFormat"/> property should be serialized.
		/// </summary>
		/// <returns>Always false.</returns>
		protected bool ShouldSerializeStandardFormat()
		{
			// StandardFormat is derived from Format, so only Format is serialized; writing both
			// would store the same setting twice.
			return false;
		}

		/// <summary>
		/// Gets or sets the current text in the edit box.
		/// </summary>
		[Localizable(false)]
		[Bindable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return XInputDatePicker._GetTextBox().Text;
			}
			set
			{
				if (value == null)
					value = string.Empty;
				// Setting the text that is already shown does nothing, so the value is not parsed
				// again and no change is raised.
				if (Text == value)
					return;
				if (value.Length > 0)
				{
					DateTime date;
					// NoCurrentDateDefault means text holding only a time, such as "10:30", takes
					// 1 January of year 1 as its date, not today.
					if (DateTime.TryParse(value, DateFormat, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out date))
					{
						Value = date;
						return;
					}
				}
				// Empty text, and text that does not parse, both clear the value instead of
				// throwing, so typing never leaves a stale date.
				ValueIsNull = true;
			}
		}

		/// <summary>
		/// Indicates whether the today date is displayed at the bottom of the Calendar.
		/// </summary>
		[C1Category("Appearance")]
		[DefaultValue(true)]
		[C1Description("InputDatePicker.ShowToday", "Indicates whether the today date is displayed at the bottom of the Calendar.")]
		public bool ShowToday
		{
			get
			{
				return XInputDatePicker._GetShowToday();
			}
			set
			{
				XInputDatePicker._SetShowToday(value);
			}
		}

		/// <summary>
		/// Indicates whether the contents of the component can be changed.
		/// </summary>
		[DefaultValue(false)]
		[C1Description("InputDatePicker.ReadOnly", "Indicates whether the contents of the component can be changed.")]
		[C1Category("Behavior")]
		public bool ReadOnly
		{
			get
			{
				return XInputElement.isReadOnly();
			}
			set
			{
				// The read-only state is pushed down only when it actually changes, so repeated
				// assignments do not redo the update.
				if (XInputElement.isReadOnly() != value)
				{
					XInputElement.setReadOnly(value);
					UpdateReadOnly();
				}
			}
		}

		/// <summary>
		/// Gets or sets how text is aligned in the InputDatePicker.
		/// </summary>
		[Localizable(true)]
		[C1Description("InputDatePicker.TextAlign", "Gets or sets how text is aligned in the InputDatePicker.")]
		[C1Category("Appearance")]
		[DefaultValue(HorizontalAlignment.Left)]
		public HorizontalAlignment TextAlign
		{
			get
			{
				return XInputDatePicker._GetTextAlign();
			}
			set
			{
				XInputDatePicker._SetTextAlign(value);
			}
		}

		/// <summary>
		/// Textual cue, or tip, to prompt the user for information.
		/// </summary>
		[C1Category("Appearance")]
		[Localizable(true)]
		[DefaultValue("")]
		[C1Description("InputDatePicker.CueBanner", "Textual cue, or tip, to prompt the user for information.")]
		public string CueBanner
		{
			get
			{
				return XInputDatePicker._GetCueBanner();
			}
			set
			{
				XInputDatePicker._SetCueBanner(value);
			}
		}

		/// <summary>
		/// ContextMenu of the items editor
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ContextMenu ContextMenu
		{
			get
			{
				return XInputDatePicker._GetTextBox().ContextMenu;
			}
			set
			{
				XInputDatePicker._GetTextBox().ContextMenu = value;
			}
		}
		/// <summary>
		/// Gets an instance of the default editor
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public TextBox TextBox
		{
			get
			{
				return XInputDatePicker._GetTextBox();
			}
		}

		#endregion
		internal override void RaiseTextChanged()
		{
			if (!IsDisposed)
				OnTextChanged(EventArgs.Empty);
		}

		internal SimplePanelOwner XInputDatePicker
		{
			get
			{
				// XInputElement is always created as a SimplePanelOwner in CreateElement, so this
				// cast holds once the element exists.
				return (SimplePanelOwner)XInputElement;
			}
		}
	}
	#endregion
}
