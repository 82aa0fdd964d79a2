namespace C1.Win.C1InputPanel
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using System.Security.Permissions;
	using System.Globalization;
	using C1.Framework;
	using C1.Win.C1InputPanel.Localization;
    using C1.Win.C1InputPanel.Design;


	/// <summary>
	/// Numeric box item in a <see cref="C1.Win.C1InputPanel.C1InputPanel"/>.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class InputNumericBox : C1.Win.C1InputPanel.InputComponent
    {

		/// <summary>
		/// Creates new <see cref="InputNumericBox"/> instance.
		/// </summary>
		public InputNumericBox()
		{
		}

		/// <summary>
		/// Implements <see cref="C1.Win.C1InputPanel.InputItem.CreateElement"/>.
		/// </summary>
		/// <exclude />
		internal override void CreateElement()
		{
			// The width of 100 matches DefaultElementWidth and DefaultWidth below. Change them
			// together.
			this.XInputElement = new C1.Win.C1InputPanel.NumericBoxElement(this);
			((Cell)this.XInputElement).SetWidth(100);
		}

		#region XmlUtil

		/// <summary>
		/// Implements <see cref="C1.Win.C1InputPanel.InputItem.Load"/>.
		/// </summary>
		/// <exclude />
		internal override void Load(XmlNode node)
		{
			// Shared attributes are read first; the numeric ones below are read in a fixed order
			// because the Value setter checks against Minimum and Maximum.
			ReadXmlAttributes(node, ElementType.NumericBox);

			string str;

			// Minimum and Maximum must be loaded before Value. Otherwise a saved value such as 150
			// with maximum 200 would be checked against the default range of 0 to 100.
			str = InputUtil.Read(node, "minimum", string.Empty);
			// A missing or empty attribute restores the default instead of keeping the current
			// value. This lets Save leave out default values safely.
			if (str.Length > 0)
				this.Minimum = decimal.Parse(str,CultureInfo.InvariantCulture);
			else
				this.ResetMinimum();
			str = InputUtil.Read(node, "maximum", string.Empty);
			if (str.Length > 0)
				this.Maximum = decimal.Parse(str,CultureInfo.InvariantCulture);
			else
				this.ResetMaximum();
			// A missing "value" attribute means the value was null when saved, because Save writes
			// it only when ValueIsNull is false. So a missing value resets to null, not to zero.
			str = InputUtil.Read(node, "value", string.Empty);
			if (str.Length > 0)
				this.Value = decimal.Parse(str,CultureInfo.InvariantCulture);
			else
				this.ResetValue();
			str = InputUtil.Read(node, "increment", string.Empty);
			if (str.Length > 0)
				this.Increment = decimal.Parse(str,CultureInfo.InvariantCulture);
			else
				this.ResetIncrement();
			this.Format = InputUtil.Read(node, "format", string.Empty);
			this.DecimalPlaces = InputUtil.Read(node, "decimalPlaces", -1);
			this.CurrencySymbol =InputUtil.Read(node, "currencySymbol", string.Empty);
			this.PositivePattern = InputUtil.Read(node, "positivePattern", -1);
			this.NegativePattern = InputUtil.Read(node, "negativePattern", -1);
			this.ShowSpinButtons = InputUtil.Read(node, "showSpinButtons", true);
			this.SpinButtonPressDelay = InputUtil.Read(node, "spinButtonPressDelay", 500);
			this.SpinButtonPressInterval = InputUtil.Read(node, "spinButtonPressInterval", 150);
			this.ReadOnly = InputUtil.Read(node, "readOnly", false);
			// Enum.Parse here is case-sensitive and expects the member name that Save writes with
			// ToString(), such as "Right".
			str = InputUtil.Read(node, "textAlign", string.Empty);
			if (str.Length > 0)
				this.TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment),str);
			else
				this.TextAlign = HorizontalAlignment.Left;
			this.CueBanner = InputUtil.Read(node, "cueBanner", string.Empty);
			// An empty text falls back to the default. The OutOfRangeErrorText setter ignores any
			// text lacking the {0}, {1} and {2} placeholders, so a bad saved text also leaves the
			// current message in place.
			str = InputUtil.Read(node, "outOfRangeErrorText", string.Empty);
			if (str.Length > 0)
				this.OutOfRangeErrorText = str;
			else
				this.ResetOutOfRangeErrorText();


		}

		/// <summary>
		/// Implements <see cref="C1.Win.C1InputPanel.InputItem.Save"/>.
		/// </summary>
		/// <exclude />
		internal override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("numericBox");
			WriteXmlAttributes(writer, ElementType.NumericBox);
			// Save writes only values that differ from their defaults (minimum 0, maximum 100,
			// increment 1). Each of these defaults must match the Reset method that Load calls
			// when the attribute is missing.
			if (ShouldSerializeMinimum())
				writer.WriteAttributeString("minimum",Minimum.ToString(CultureInfo.InvariantCulture));
			if (ShouldSerializeMaximum())
				writer.WriteAttributeString("maximum",Maximum.ToString(CultureInfo.InvariantCulture));
			if (ShouldSerializeValue())
				writer.WriteAttributeString("value",Value.ToString(CultureInfo.InvariantCulture));
			if (ShouldSerializeIncrement())
				writer.WriteAttributeString("increment",Increment.ToString(CultureInfo.InvariantCulture));
			InputUtil.Write(writer, "format", Format, string.Empty);
			InputUtil.Write(writer, "decimalPlaces", DecimalPlaces, -1);
			InputUtil.Write(writer, "currencySymbol", CurrencySymbol, string.Empty);
			InputUtil.Write(writer, "positivePattern", PositivePattern, -1);
			InputUtil.Write(writer, "negativePattern", NegativePattern, -1);
			InputUtil.Write(writer, "showSpinButtons", ShowSpinButtons, true);
			InputUtil.Write(writer, "spinButtonPressDelay", SpinButtonPressDelay, 500);
			InputUtil.Write(writer, "spinButtonPressInterval", SpinButtonPressInterval, 150);
			InputUtil.Write(writer, "readOnly", ReadOnly, false);
			// Left is the default alignment that Load assumes when the attribute is absent.
			if (this.TextAlign!=HorizontalAlignment.Left)
				writer.WriteAttributeString("textAlign",this.TextAlign.ToString());
			InputUtil.Write(writer, "cueBanner", CueBanner, string.Empty);
			if (ShouldSerializeOutOfRangeErrorText())
				writer.WriteAttributeString("outOfRangeErrorText",OutOfRangeErrorText);
			writer.WriteEndElement();
		}

		#endregion

	    #region Value

		/// <summary>
		/// Gets or sets the current Decimal value in the component. 
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Bindable(true)]
		[C1Category("Data")]
		[C1Description("InputNumericBox.Value","The current Decimal value in the component.")]
		public Decimal Value
		{
			get
			{
				return XInputNumericBox.Value; 
			}
			set
			{
				// The constraint helpers run only when the value is outside Minimum to Maximum. A
				// value equal to either bound is accepted.
				if (value<this.Minimum)
					InputUtil.ConstraintGE(value,this.Minimum,"InputNumericBox.Value");
				if (value>this.Maximum)
					InputUtil.ConstraintLE(value,this.Maximum,"InputNumericBox.Value");
				XInputNumericBox.Value = value;
			}
		}

		/// <exclude />
		protected bool ShouldSerializeValue()
		{
			// Null is the default state (see ValueIsNull's default of true). So only a non-null
			// value is saved, and Reset returns the box to null instead of zero.
			return !this.ValueIsNull;
		}

		/// <exclude />
		protected void ResetValue()
		{
			this.ValueIsNull = true;
		}

		/// <summary>
		/// Indicates whether the current value is null.
		/// </summary>
		[C1Description("InputNumericBox.ValueIsNull","Indicates whether the current value is null.")]
		[C1Category("Data")]
		[DefaultValue(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ValueIsNull
		{
			get
			{
				return XInputNumericBox.ValueIsNull; 
			}
			set 
			{				
				XInputNumericBox.ValueIsNull = value;
			}
		}

		#endregion

		/// <summary>
		/// Implements <see cref="C1.Win.C1InputPanel.InputComponent.BoundValue"/>.
		/// </summary>
		public override object BoundValue
		{
			get { return ValueIsNull ? DBNull.Value : (object)Value; }
			set
			{
				// A null bound value is treated as DBNull, so both mean "no value". The getter
				// returns DBNull whenever ValueIsNull is true.
				if (value == null)
					value = DBNull.Value;
				// When the incoming value already equals the current bound value, nothing is set.
				// This avoids repeated change notifications while binding.
				if (!(Object.Equals(this.BoundValue, value)))
				{
					if (value is Decimal)
					{ 
						this.SetValue((Decimal)(value));
					}
					else if (value is System.DBNull)
						this.ValueIsNull = true;
					else if (value is Double)
					{
						Double val = (Double)(value);
						// Doubles are range-checked against limits before Convert.ToDecimal,
						// because that conversion fails for values outside decimal's range. An
						// out-of-range double becomes decimal's minimum or maximum by sign when
						// WrapAtBounds is on, and null otherwise.
						if ((val > InputConstants.InputNumericBox_MinDecimalDouble) && 
                            (val < InputConstants.InputNumericBox_MaxDecimalDouble))
							this.SetValue(Convert.ToDecimal(val));
						else if (XInputNumericBox.WrapAtBounds)
							this.Value = val < 0 ? Decimal.MinValue : Decimal.MaxValue;
						else
							this.ValueIsNull = true;
					}
					else if (value is Single)
					{
						Single val = (Single)(value);
						// Singles follow the same rule as doubles, with limits for float
						// precision.
						if ((val > InputConstants.InputNumericBox_MinDecimalSingle) && 
                            (val < InputConstants.InputNumericBox_MaxDecimalSingle))
							this.SetValue(Convert.ToDecimal(val));
						else if (XInputNumericBox.WrapAtBounds)
							this.Value = val < 0 ? Decimal.MinValue : Decimal.MaxValue;
						else
							this.ValueIsNull = true;
					}
					else if (value is IConvertible)
						this.SetValue(((IConvertible)(value)).ToDecimal(CultureInfo.CurrentCulture));
					else
						this.ValueIsNull = true;
				}
			}
		}

		/// <summary>
		/// A bound value outside Minimum to Maximum clears the value to null instead of being
		/// passed to the Value setter. With WrapAtBounds on, the value is passed to the setter as
		/// it is.
		/// </summary>
		private void SetValue(Decimal val)
		{
			if (XInputNumericBox.WrapAtBounds ||
                ((val >= this.Minimum) && (val <= this.Maximum)))
				this.Value = val;
			else
				this.ValueIsNull = true;
		}

        #region Minimum

		/// <summary>
		/// Gets or sets the minimum value accepted by the component. 
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Category("Behavior")]
		[C1Description("InputNumericBox.Minimum","The minimum value accepted by the component.")]
		public Decimal Minimum
		{
			get
			{
				return XInputNumericBox.Minimum; 
			}
			set
			{
				XInputNumericBox.Minimum = value;
			}
		}

		/// <exclude />
		protected bool ShouldSerializeMinimum()
		{
			return this.Minimum!=0;
		}

		/// <exclude />
		protected void ResetMinimum()
		{
			this.Minimum = 0;
		}

		#endregion

        #region Maximum

		/// <summary>
		/// Gets or sets the maximum value accepted by the component. 
		/// </summary>
		[C1Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputNumericBox.Maximum","The maximum value accepted by the component.")]
		public Decimal Maximum
		{
			get
			{
				return XInputNumericBox.Maximum; 
			}
			set
			{
				XInputNumericBox.Maximum = value;
			}
		}

		/// <exclude />
		protected bool ShouldSerializeMaximum()
		{
			return this.Maximum!=100;
		}

		/// <exclude />
		protected void ResetMaximum()
		{
			this.Maximum = 100;
		}

		#endregion

		/// <summary>
		/// Gets or sets the amount by which the Value property changes when the users presses the up and down keys. 
		/// </summary>
		[C1Description("InputNumericBox.Increment","The amount by which the Value property changes when the users presses the up and down keys.")]
		[C1Category("Behavior")]
		public Decimal Increment
		{
			get
			{
				return XInputNumericBox.Increment; 
			}
			set
			{
				XInputNumericBox.Increment = value;
			}
		}

		/// <exclude />
		protected bool ShouldSerializeIncrement()
		{
			return this.Increment!=1;
		}

		/// <exclude />
		protected void ResetIncrement()
		{
			this.Increment = 1;
		}

		/// <summary>
		/// Gets the NumberFormatInfo corresponding to the Format.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public System.Globalization.NumberFormatInfo NumberFormat
		{
			get
			{
				return XInputNumericBox.NumberFormatInfo; 
			}
		}

		/// <summary>
		/// Gets or sets the format of the value dispalyed in the <see cref="InputNumericBox"/> .
		/// </summary>
		[Localizable(true)]
		[C1Category("Format")]
		[C1Description("InputNumericBox.Format","The format of the value dispalyed in the InputNumericBox.")]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue("")]
		public string Format
		{
			get
			{
				return XInputNumericBox.Format; 
			}
			set
			{
				XInputNumericBox.Format = value;
			}
		}

		/// <summary>
		/// Gets or sets the standard numeric format used in the <see cref="InputNumericBox"/>. Returns <see cref="InputNumberFormat.Custom"/> for custom format strings.
		/// </summary>
		[C1Description("InputNumericBox.StandardFormat","Sets the standard numeric format.")]
		[C1Category("Format")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[RefreshProperties(RefreshProperties.All)]
		public InputNumberFormat StandardFormat
		{
			// The getter maps Format back to a standard format by dropping up to two trailing
			// digits that give the precision. For example, "N2" becomes "N", and "C10" becomes
			// "C1" and then "C". Anything else longer than one character, such as "#,##0", gives
			// Custom.
			get
			{
				string format = Format;
				int strLen = format.Length;
				// Only the third character is checked here. So "NN5" shortens to "NN", has no
				// digit in its second character, and ends as Custom.
				if ((strLen == 3) && (format[2] >= '0') && (format[2] <= '9'))
				{							
					format = format.Substring(0, 2);
					strLen = 2;
				
				}
				if ((strLen == 2) && (format[1] >= '0') && (format[1] <= '9'))
				{
					format = format.Substring(0, 1);
					strLen = 1;
				}
				if (strLen < 2)
				{

					// An empty Format counts as General, matching the setter, which writes "" for
					// General.
					if ((strLen ==0) || ( format == "g") ||( format == "G"))
						return InputNumberFormat.General;
					if ((format == "c") ||( format == "C"))
						return InputNumberFormat.Currency;
					if ((format == "d") ||( format == "D"))
						return InputNumberFormat.Decimal;
					if ((format == "e") ||( format == "E"))
						return InputNumberFormat.Scientific;
					if ((format == "f") ||( format == "F"))
						return InputNumberFormat.FixedPoint;
					if ((format == "n") ||( format == "N"))
						return InputNumberFormat.Number;
					if ((format == "p") ||( format == "P"))
						return InputNumberFormat.Percent;
					if ((format == "X") ||( format == "x"))
						return InputNumberFormat.Hexadecimal;
				}
				return InputNumberFormat.Custom;
			}
			set
			{
				// Assigning Custom never changes Format, since no branch below handles it. A
				// custom string can only be set through Format.
				if (value != this.StandardFormat)
				{
					// Pending visual parameters are validated before Format is replaced, so they
					// are not applied to the new format.
					this.XInputNumericBox.VisualParameterValidate();
					if (value == InputNumberFormat.Currency)
						this.Format = "c";
					else if (value == InputNumberFormat.Decimal)
						this.Format = "d";
					else if (value == InputNumberFormat.Scientific)
						this.Format = "e";
					else if (value == InputNumberFormat.FixedPoint)
						this.Format = "f";
					else if (value == InputNumberFormat.General)
						this.Format = "";
					else if (value == InputNumberFormat.Number)
						this.Format = "n";
					else if (value == InputNumberFormat.Percent)
						this.Format = "p";
					else if (value == InputNumberFormat.Hexadecimal)
						this.Format = "X";
				}
			}
		}

		/// <exclude />
		protected bool ShouldSerializeStandardFormat()
		{
			// StandardFormat is derived entirely from Format. Serializing both would make the
			// designer write the same setting twice.
			return false;
		}


	    #region DecimalPlaces
	    
		/// <summary>
		/// Gets or sets decimal places to display in the InputNumericBox. 
		/// </summary>
		[DefaultValue(-1)]
		[C1Category("Format")]
		[C1Description("InputNumericBox.DecimalPlaces","The number of decimal places to display in the InputNumericBox.")]
		[Localizable(true)]
		public int DecimalPlaces
		{
			get
			{
				return XInputNumericBox.DecimalPlaces; 
			}
			set
			{
				XInputNumericBox.DecimalPlaces = value;
			}
		}

		#endregion

	    #region CurrencySymbol
		/// <summary>
		/// Gets or sets the currency symbol used when StandardFormat is InputNumberFormat.Currency. 
		/// </summary>
		[Localizable(true)]
		[C1Category("Format")]
		[C1Description("InputNumericBox.CurrencySymbol","The string to use as the currency symbol.")]
		[DefaultValue("")]
		public string CurrencySymbol
		{
			get
			{
				return XInputNumericBox.CurrencySymbol; 
			}
			set
			{
				XInputNumericBox.CurrencySymbol = value;
			}
		}
		#endregion

	    #region PositivePattern
		/// <summary>
		/// Gets or sets positive pattern which use format "c", "f", "n", "p". 
		/// </summary>
		[DefaultValue(-1)]
		[C1Category("Format")]
		[C1Description("InputNumericBox.PositivePattern","The format pattern for positive values. The meaning depends on the StandardFormat.")]
		[Localizable(true)]
		[TypeConverter(typeof(C1.Win.C1InputPanel.Design.PositivePatternConverter))]
		public int PositivePattern
		{
			get
			{
				return XInputNumericBox.PositiveFormatPattern; 
			}
			set
			{
				XInputNumericBox.PositiveFormatPattern = value;
			}
		}

		#endregion

	    #region NegativePattern
		/// <summary>
		/// Gets or sets negative pattern which use format "c", "d", "e", "f", "n", "p". 
		/// </summary>
		[C1Description("InputNumericBox.NegativePattern","The format pattern for negative values. The meaning depends on the StandardFormat.")]
		[Localizable(true)]
		[C1Category("Format")]
		[TypeConverter(typeof(C1.Win.C1InputPanel.Design.NegativePatternConverter))]	
		[DefaultValue(-1)]
		public int NegativePattern
		{
			get
			{
				return XInputNumericBox.NegativeFormatPattern; 
			}
			set
			{
				XInputNumericBox.NegativeFormatPattern = value;
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the text associated with this <see cref="InputNumericBox"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Bindable(false)]
		public override string Text
		{
			get
			{
				return XInputNumericBox.Text;
			}
			set
			{
				XInputNumericBox.Text = value;
			}
		}

	    #region ShowSpinButtons

		/// <summary>
		/// Gets or sets whether the spin buttons should appear in the InputNumericBox. 
		/// </summary>
		[DefaultValue(true)]
		[C1Description("InputNumericBox.ShowSpinButtons","Indicates whether the spin buttons should appear in the InputNumericBox.")]
		[C1Category("Appearance")]
		public bool ShowSpinButtons
		{
			get
			{
				return XInputNumericBox.ShowSpinButtons; 
			}
			set
			{
				XInputNumericBox.ShowSpinButtons = value;
			}
		}

		#endregion

	    #region SpinButtonPressDelay

		/// <summary>
		/// Gets or sets the interval before the spin buttons start firing click events, in milliseconds. 
		/// </summary>
		[C1Category("Behavior")]
		[DefaultValue(500)]
		[C1Description("InputNumericBox.SpinButtonPressDelay","The interval before the spin buttons start firing click events, in milliseconds.")]
		public int SpinButtonPressDelay
		{
			get
			{
				return XInputNumericBox.SpinButtonPressDelay; 
			}
			set
			{
				XInputNumericBox.SpinButtonPressDelay = value;
			}
		}

		#endregion

	    #region SpinButtonPressInterval
	    
		/// <summary>
		/// Gets or sets the interval between clicks when the spin buttons are kept pressed, in milliseconds. 
		/// </summary>
		[C1Category("Behavior")]
		[DefaultValue(150)]
		[C1Description("InputNumericBox.SpinButtonPressInterval","The interval between clicks when the spin buttons are kept pressed, in milliseconds.")]
		public int SpinButtonPressInterval
		{
			get
			{
				return XInputNumericBox.SpinButtonPressInterval; 
			}
			set
			{
				XInputNumericBox.SpinButtonPressInterval = value;
			}
		}

		#endregion

	    #region OutOfRangeErrorText
	    
		/// <summary>
		/// Gets or sets error message that appears if the entered value is out the allowable bounds. 
		/// </summary>
		[C1Category("Localization")]
		[C1Description("InputNumericBox.OutOfRangeErrorText","Error message that appears if the entered value is out the allowable bounds.")]
		[Localizable(true)]
		public string OutOfRangeErrorText
		{
			get
			{
				return XInputNumericBox.OutOfRangeErrorText; 
			}
			set
			{
				// Text without all three placeholders {0}, {1} and {2}, or null text, is ignored
				// without an error and the previous message stays. Formatting code may depend on
				// all three placeholders being present.
				if ((value != null) && ((value.IndexOf("{0}")>=0) && (value.IndexOf("{1}")>=0) && (value.IndexOf("{2}")>=0)))
					XInputNumericBox.OutOfRangeErrorText = value;
			}
		}

		/// <exclude />
		protected bool ShouldSerializeOutOfRangeErrorText()
		{
			// The text is compared with the built-in message, so only a customized message is
			// saved.
			return this.OutOfRangeErrorText != InputConstants.InputNumericBox_OutOfRangeErrorText;
		}

		/// <exclude />
		protected void ResetOutOfRangeErrorText()
		{
			this.OutOfRangeErrorText = InputConstants.InputNumericBox_OutOfRangeErrorText;
		}
		#endregion

	    #region ReadOnly
	    
		/// <summary>
		/// Gets or sets whether the contents of the component can be changed. 
		/// </summary>
		[C1Description("InputNumericBox.ReadOnly","Indicates whether the contents of the component can be changed.")]
		[DefaultValue(false)]
		[C1Category("Behavior")]
		public bool ReadOnly
		{
			get
			{
				return this.XInputElement.ReadOnly;
			}
			set
			{
				// UpdateReadOnly runs only on a real change. It pushes IsReadOnly to the text box,
				// so the text box follows the combined read-only state and not only this flag.
				if (XInputElement.ReadOnly != value)
				{
					this.XInputElement.ReadOnly = value;
					this.UpdateReadOnly();
				}
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets how text is aligned in the InputNumericBox.
		/// </summary>
		[C1Category("Appearance")]
		[C1Description("InputNumericBox.TextAlign","Gets or sets how text is aligned in the InputNumericBox.")]
		[DefaultValue(HorizontalAlignment.Left)]
		[Localizable(true)]
		public HorizontalAlignment TextAlign
		{
			get
			{
				return XInputNumericBox.TextAlign; 
			}
			set
			{
				XInputNumericBox.TextAlign = value;
			}
		}

		#region CueBanner
	    
		/// <summary>
		/// Gets or sets textual cue, or tip, that is displayed in a text box.  
		/// </summary> 
		[C1Category("Appearance")]
		[Localizable(true)]
		[C1Description("InputNumericBox.CueBanner","Textual cue, or tip, to prompt the user for information.")]
		[DefaultValue("")]
		public string CueBanner
		{
			get
			{
				return XInputNumericBox.CueBanner; 
			}
			set
			{
				XInputNumericBox.CueBanner = value;
			}
		}
		#endregion

		/// <summary>
		/// Gets or sets the context menu of the contained text box.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public ContextMenu ContextMenu
		{
			get
			{
				return TextBox.ContextMenu;
			}
			set
			{
				TextBox.ContextMenu = value;
			}
		}

		/// <summary>
		/// Gets a reference to the contained <see cref="System.Windows.Forms.TextBox"/> control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public TextBox TextBox
		{
			get
			{
				return XInputNumericBox.TextBox;
			}
		}

		/// <exclude />
		internal override void RaiseTextChanged()
		{
			if (!this.IsDisposed)
				this.OnTextChanged(EventArgs.Empty);
		}


	    #region ValueChanged

		/// <summary>
		/// Occurs when the Value property changes. 
		/// </summary>
		[C1Category("Action")]
		[C1Description("InputNumericBox.ValueChanged","Fires when the Value property changes.")]
		public event System.EventHandler ValueChanged;
		/// <summary>
		/// This method raises the ValueChanged event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, e);
		}
		/// <exclude />
		internal void RaiseValueChanged()
		{
			// Events can still arrive from the element after disposal, so they are dropped here.
			if (! IsDisposed)
			{				
				// ValueChanged is raised first, then the bound-value notification, so data
				// bindings pick up every change of Value.
				this.OnValueChanged(EventArgs.Empty);
				this.RaiseBoundValueChanged(EventArgs.Empty);
			}
		}

		#endregion

	    #region PrepareNumberFormat

		/// <summary>
		/// Occurs when the NumberFormat property is recreated.
		/// </summary>
		[C1Category("Format")]
		[C1Description("InputNumericBox.PrepareNumberFormat","Fires when the NumberFormat property is recreated.")]
		public event PrepareNumberFormatEventHandler PrepareNumberFormat;
		/// <summary>
		/// This method raises the PrepareNumberFormat event.
		/// </summary>
		/// <param name="e">A <see cref="PrepareNumberFormatEventArgs"/> that contains the event data.</param>
		protected virtual void OnPrepareNumberFormat(PrepareNumberFormatEventArgs e)
		{
			if (PrepareNumberFormat != null)
				PrepareNumberFormat(this, e);
		}
		/// <exclude />
		internal void RaisePrepareNumberFormat()
		{
			if (!this.IsDisposed)
				this.OnPrepareNumberFormat(new PrepareNumberFormatEventArgs(NumberFormat));	
		}

		#endregion

	    #region FormatChanged

		/// <summary>
		/// Occurs when the Format property changes. 
		/// </summary>
		/// <remarks>
		/// The Format is a standard or custom format string that determines how data displayed 
		/// in the <see cref="InputNumericBox"/> is represented. For information about Format property strings, see the
		/// <see cref="NumberFormatInfo"/> class.
		/// </remarks>
		[C1Description("InputNumericBox.FormatChanged","Fires when the Format property changes.")]
		[C1Category("PropertyChanged", "Property Changed")]
		public event System.EventHandler FormatChanged;
		/// <summary>
		/// This method raises the FormatChanged event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnFormatChanged(EventArgs e)
		{
			if (FormatChanged != null)
				FormatChanged(this, e);
		}
		/// <exclude />
		internal void RaiseFormatChanged()
		{
			if (! IsDisposed)
			{				
				this.OnFormatChanged(EventArgs.Empty);
			}
		}

		#endregion

	    #region SpinButtonClick

		/// <summary>
		/// Occurs when the up/down buttons are clicked, before their built-in processing.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("InputNumericBox.SpinButtonClick","Fires when the up/down buttons are clicked, before their built-in processing.")]
		public event SpinButtonClickEventHandler SpinButtonClick;
		/// <summary>
		/// This method raises the SpinButtonClick event.
		/// </summary>
		/// <param name="e">A <see cref="SpinButtonClickEventArgs"/> that contains the event data.</param>
		protected virtual void OnSpinButtonClick(SpinButtonClickEventArgs e)
		{
			if (SpinButtonClick != null)
				SpinButtonClick(this, e);
		}
		/// <exclude />
		internal void RaiseSpinButtonClick(SpinButtonClickEventArgs e)
		{
			if (!this.IsDisposed)
				OnSpinButtonClick(e);
		}

		#endregion

		/// <summary>
		/// Simulates a click on the Up button.
		/// </summary>
		public void UpButton()
		{
			// Simulated clicks do nothing when InputUtil.CanClick refuses, the same as a real
			// button press in that state.
			if (InputUtil.CanClick(this))
			{
				XInputNumericBox.UpButton();				
			}
		}
		/// <summary>
		/// Simulates a click on the Down button.
		/// </summary>
		public void DownButton()
		{
			if (InputUtil.CanClick(this))
			{
				XInputNumericBox.DownButton();				
			}
		}

		/// <exclude />
		internal override NewItemType GetItemType() { return NewItemType.InputNumericBox; }

		/// <exclude />
		protected override int DefaultElementWidth { get {return 100;} }
		/// <exclude />
		protected override int DefaultWidth { get {return 100;} }
		/// <exclude />
		protected override InputContentAlignment NotSetVerticalAlign
		{
			get
			{
				return InputContentAlignment.Near;
			}
		}
			
		/// <exclude />
		internal override Control ContainedControl
		{
			get
			{
				return XInputNumericBox.TextBox;
			}
		}

		/// <exclude />
		internal override void UpdateReadOnly()
		{			
			// The text box receives IsReadOnly instead of the ReadOnly property, so a read-only
			// state from elsewhere also locks typing.
			XInputNumericBox.TextReadOnly = this.IsReadOnly;
		}

		private C1.Win.C1InputPanel.NumericBoxElement XInputNumericBox
		{
			get
			{
				// This cast holds because CreateElement always assigns a NumericBoxElement to
				// XInputElement.
				return (C1.Win.C1InputPanel.NumericBoxElement)XInputElement;
			}
		}
	}
}
