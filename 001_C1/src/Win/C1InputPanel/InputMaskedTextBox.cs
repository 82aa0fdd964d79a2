using System;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using C1.Win.C1InputPanel.Localization;

namespace C1.Win.C1InputPanel {
	/// <summary>
	/// Represents a masked text box.
	/// </summary>
	[DefaultEvent("TextChanged")]
	public class InputMaskedTextBox: InputComponent {

		private MaskedTextBoxElement XInputMaskedTextBox
		{
			get {
				// The cast holds because CreateElement always assigns a MaskedTextBoxElement, so
				// every property that reaches the hosted box depends on CreateElement having run
				// first.
				return (MaskedTextBoxElement)base.XInputElement;
			}
		}

		internal override void CreateElement()
		{
			// Keep this element type in step with the cast in XInputMaskedTextBox; any other
			// element type would make that cast throw.
			XInputElement = new MaskedTextBoxElement(this);
		}

		#region Data persistance

		/// <summary>
		/// Restores the settings written by Save. An attribute that is absent falls back to the
		/// same default that Save leaves out, so an unchanged box round-trips to the same settings.
		/// </summary>
		internal override void Load(XmlNode node)
		{
			// The shared attributes are read before the mask-specific ones, matching the order
			// Save writes them.
			ReadXmlAttributes(node, ElementType.Default);

			Mask = InputUtil.Read(node, "mask", string.Empty);
			// Only the first character of the attribute is used. An empty or missing value gives
			// '_', the default Save never writes.
			string pc = InputUtil.Read(node, "promptChar", string.Empty);
			if (pc.Length > 0)
				PromptChar = pc[0];
			else
				PromptChar = '_';
			ResetOnPrompt = InputUtil.Read(node, "resetOnPrompt", true);
			AllowPromptAsInput = InputUtil.Read(node, "allowPromptAsInput", true);
			HidePromptOnLeave = InputUtil.Read(node, "hidePromptOnLeave", false);
			AsciiOnly = InputUtil.Read(node, "asciiOnly", false);
			BeepOnError = InputUtil.Read(node, "beepOnError", false);

			// Enum.Parse throws ArgumentException for a name that is not a member, so a bad value
			// in the XML stops the whole load here. A missing attribute gives
			// InsertKeyMode.Default.
			string modeStr = InputUtil.Read(node, "insertKeyMode", string.Empty);
			if (modeStr.Length > 0)
				InsertKeyMode = (InsertKeyMode)Enum.Parse(typeof(InsertKeyMode), modeStr);
			else
				InsertKeyMode = InsertKeyMode.Default;

			SkipLiterals = InputUtil.Read(node, "skipLiterals", true);

			// The local is reused for each enum-valued attribute. Each missing one maps to the
			// same default that the matching check in Save skips.
			modeStr = InputUtil.Read(node, "cutCopyMaskFormat", string.Empty);
			if (modeStr.Length > 0)
				CutCopyMaskFormat = (MaskFormat)Enum.Parse(typeof(MaskFormat), modeStr);
			else
				CutCopyMaskFormat = MaskFormat.IncludeLiterals;

			modeStr = InputUtil.Read(node, "textMaskFormat", string.Empty);
			if (modeStr.Length > 0)
				TextMaskFormat = (MaskFormat)Enum.Parse(typeof(MaskFormat), modeStr);
			else
				TextMaskFormat = MaskFormat.IncludeLiterals;

			ReadOnly = InputUtil.Read(node, "readOnly", false);

			// A missing textAlign gives Left, the value Save leaves out.
			modeStr = InputUtil.Read(node, "textAlign", string.Empty);
			if (modeStr.Length > 0)
				TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), modeStr);
			else
				TextAlign = HorizontalAlignment.Left;
		}

		/// <summary>
		/// Writes only values that differ from their defaults, so Load must supply those same
		/// defaults. Change both sides together when a default changes.
		/// </summary>
		internal override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("maskedTextBox");
			// Shared attributes are written first, before the mask-specific ones, as Load reads
			// them.
			WriteXmlAttributes(writer, ElementType.Default);

			InputUtil.Write(writer, "mask", Mask, string.Empty);
			// The default '_' is left out here and restored by Load when the attribute is missing.
			if (PromptChar != '_')
				writer.WriteAttributeString("promptChar", PromptChar.ToString());
			InputUtil.Write(writer, "resetOnPrompt", ResetOnPrompt, true);
			InputUtil.Write(writer, "allowPromptAsInput", AllowPromptAsInput, true);
			InputUtil.Write(writer, "hidePromptOnLeave", HidePromptOnLeave, false);
			InputUtil.Write(writer, "asciiOnly", AsciiOnly, false);
			InputUtil.Write(writer, "beepOnError", BeepOnError, false);
			// Enum values are stored by name via ToString, which is the form Enum.Parse in Load
			// expects.
			if (InsertKeyMode != InsertKeyMode.Default)
				writer.WriteAttributeString("insertKeyMode", InsertKeyMode.ToString());
			InputUtil.Write(writer, "skipLiterals", SkipLiterals, true);
			if (CutCopyMaskFormat != MaskFormat.IncludeLiterals)
				writer.WriteAttributeString("cutCopyMaskFormat", CutCopyMaskFormat.ToString());
			if (TextMaskFormat != MaskFormat.IncludeLiterals)
				writer.WriteAttributeString("textMaskFormat", TextMaskFormat.ToString());
			InputUtil.Write(writer, "readOnly", ReadOnly, false);
			if (TextAlign != HorizontalAlignment.Left)
				writer.WriteAttributeString("textAlign", TextAlign.ToString());

			// Closes the element opened above; every attribute must be written before this call.
			writer.WriteEndElement();
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Indicates whether the prompt character is valid as input.
		/// </summary>
		[DefaultValue(true)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.AllowPromptAsInput", "Indicates whether the prompt character is valid as input.")]
		public bool AllowPromptAsInput
		{
			get {
                return MaskedTextBox.AllowPromptAsInput;
			}
			set {
				MaskedTextBox.AllowPromptAsInput = value;
			}
		}

		/// <summary>
		/// Indicates whether only ASCII characters are accepted as valid input.
		/// </summary>
		/// <remarks>The value of AsciiOnly is false by default.</remarks>
		[DefaultValue(false)]
		[C1Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputMaskedTextBox.AsciiOnly", "Indicates whether only ASCII characters are accepted as valid input.")]
		public bool AsciiOnly
		{
			get {
                return MaskedTextBox.AsciiOnly;
			}
			set {
				MaskedTextBox.AsciiOnly = value;
			}
		}

		/// <summary>
		/// Indicates whether the masked text box will beep when an invalid character is typed.
		/// </summary>
		[DefaultValue(false)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.BeepOnError", "Indicates whether the masked text box will beep when an invalid character is typed.")]
		public bool BeepOnError
		{
			get {
                return MaskedTextBox.BeepOnError;
			}
			set {
				MaskedTextBox.BeepOnError = value;
			}
		}

		/// <summary>
		/// Indicates whether the text to be copied to the clipboard includes literals and/or prompt 
		/// characters.
		/// </summary>
		[DefaultValue(MaskFormat.IncludeLiterals)]
		[C1Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputMaskedTextBox.CutCopyMaskFormat", "Indicates whether the text to be copied to the clipboard includes literals and/or prompt characters.")]
		public MaskFormat CutCopyMaskFormat
		{
			get {
                return MaskedTextBox.CutCopyMaskFormat;
			}
			set {
				MaskedTextBox.CutCopyMaskFormat = value;
			}
		}

		/// <summary>
		/// Indicates whether the prompt characters in the input mask are hidden when the 
		/// masked text box loses focus.
		/// </summary>
		[DefaultValue(false)]
		[C1Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputMaskedTextBox.HidePromptOnLeave", "Indicates whether the prompt characters in the input mask are hidden when the masked text box loses focus.")]
		public bool HidePromptOnLeave
		{
			get {
                return MaskedTextBox.HidePromptOnLeave;
			}
			set {
				MaskedTextBox.HidePromptOnLeave = value;
			}
		}

		/// <summary>
		/// The text insertion mode of the masked text box.
		/// </summary>
		[DefaultValue(InsertKeyMode.Default)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.InsertKeyMode", "The text insertion mode of the masked text box.")]
		public InsertKeyMode InsertKeyMode
		{
			get {
                return MaskedTextBox.InsertKeyMode;
			}
			set {
				MaskedTextBox.InsertKeyMode = value;
			}
		}

		/// <summary>
		/// The input mask to use at run time.
		/// </summary>
		[DefaultValue("")]
		[Localizable(true)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.Mask", "The input mask to use at run time.")]
		[Editor("C1.Win.C1InputPanel.Design.InputMaskPropertyEditor, C1.Win.C1InputPanel.4.Design, Version=4.0.20161.147", typeof(System.Drawing.Design.UITypeEditor))]
		public string Mask
		{
			get {
                return MaskedTextBox.Mask;
			}
			set {
				MaskedTextBox.Mask = value;
			}
		}

		/// <summary>
		/// The character used to represent the absence of user input in InputMaskedTextBox. 
		/// </summary>
		[DefaultValue('_')]
		[Localizable(true)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.PromptChar", "The character used to represent the absence of user input in InputMaskedTextBox.")]
		public char PromptChar
		{
			get {
                return MaskedTextBox.PromptChar;
			}
			set {
				MaskedTextBox.PromptChar = value;
			}
		}
        
        /// <summary>
		/// Indicates whether the contents of the component can be changed.
		/// </summary>
		[DefaultValue(false)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.ReadOnly", "Indicates whether the contents of the component can be changed.")]
		public bool ReadOnly
		{
			get {
				return XInputElement.GetReadOnly();
			}
			// UpdateReadOnly runs only on a real change, so setting the current value again does
			// nothing.
			set {
				if (XInputElement.GetReadOnly() != value)
				{
					XInputElement.SetReadOnly(value);
					// Pushes the new state down to the hosted element through the override at the
					// bottom of the class.
					UpdateReadOnly();
				}
			}
		}

		/// <summary>
		/// Indicates whether typing the prompt character resets the current input position.
		/// </summary>
		[DefaultValue(true)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.ResetOnPrompt", "Indicates whether the contents of the component can be changed.")]
		public bool ResetOnPrompt
		{
			get {
                return MaskedTextBox.ResetOnPrompt;
			}
			set {
				MaskedTextBox.ResetOnPrompt = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that determines how a space input character should be handled.
		/// </summary>
		[DefaultValue(true)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.ResetOnSpace", "Gets or sets a value that determines how a space input character should be handled.")]
		public bool ResetOnSpace
		{
			get {
                return MaskedTextBox.ResetOnSpace;
			}
			set {
				MaskedTextBox.ResetOnSpace = value;
			}
		}

		/// <summary>
		/// Indicates whether the user is allowed to reenter literal values.
		/// </summary>
		[DefaultValue(true)]
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.SkipLiterals", "Indicates whether the user is allowed to reenter literal values.")]
		public bool SkipLiterals
		{
			get {
                return MaskedTextBox.SkipLiterals;
			}
			set {
				MaskedTextBox.SkipLiterals = value;
			}
		}

		/// <summary>
		/// Text associated with this component.
		/// </summary>
		[Editor("C1.Win.C1InputPanel.Design.InputMaskedTextEditor, C1.Win.C1InputPanel.4.Design, Version=4.0.20161.147", typeof(System.Drawing.Design.UITypeEditor))]
		public override string Text 
		{
			get 
			{
                return MaskedTextBox.Text;
			}
			// A null value is stored as an empty string, so the element never receives null.
			set {
				if (value == null)
					value = string.Empty;
				// Text is written through the element but read straight from the hosted box. The
				// value read back is the masked result, which can differ from what was assigned.
				XInputMaskedTextBox.SetText(value);
			}
		}
        
		/// <summary>
		/// Indicates whether the string returned from the Text property includes literals 
		/// and/or prompt characters.
		/// </summary>
		[DefaultValue(MaskFormat.IncludeLiterals)]
		[C1Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputMaskedTextBox.TextMaskFormat", "Indicates whether the string returned from the Text property includes literals and/or prompt characters.")]
		public MaskFormat TextMaskFormat
		{
			get {
                return MaskedTextBox.TextMaskFormat;
			}
			set {
				MaskedTextBox.TextMaskFormat = value;
			}
		}

		/// <summary>
		/// Gets or sets how text is aligned in the InputMaskedTextBox.
		/// </summary>
		[DefaultValue(HorizontalAlignment.Left)]
		[Localizable(true)]
		[C1Category("Appearance")]
		[C1Description("InputMaskedTextBox.TextAlign", "Gets or sets how text is aligned in the InputMaskedTextBox.")]
		public HorizontalAlignment TextAlign
		{
			get {
				return XInputMaskedTextBox.TextAlignment;
			}
			set {
				XInputMaskedTextBox.TextAlignment = value;
			}
		}

		/// <summary>
		/// The current text being edited in the InputMaskedTextBox.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Content
		{
			get {
				// Leaves out both prompt characters and literals. With mask "000-00", "12345"
				// typed and TextMaskFormat at IncludeLiterals, Text gives "123-45" while Content
				// gives "12345".
				return MaskedTextProvider.ToString(false, false);
			}
		}

		/// <summary>
		/// The context menu associated with the InputMaskedTextBox.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ContextMenu ContextMenu
		{
			get {
                return MaskedTextBox.ContextMenu;
			}
			set {
				MaskedTextBox.ContextMenu = value;
			}
		}

		/// <summary>
		/// Indicates that the input mode is in insert mode or overwrite mode.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsOverwriteMode
		{
			get {
                return MaskedTextBox.IsOverwriteMode;
			}
		}

		/// <summary>
		/// Indicates whether input of the current text was successful.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MaskCompleted
		{
			get {
                return MaskedTextBox.MaskCompleted;
			}
		}

		/// <summary>
		/// Whether input of the current text was successful and all required inputs were supplied.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MaskFull
		{
			get {
                return MaskedTextBox.MaskFull;
			}
		}

		/// <summary>
		/// Hosted Windows Forms MaskedTextBox.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MaskedTextBox MaskedTextBox
		{
			get {
				// Every pass-through property in this class reads and writes this hosted control,
				// so they all share its state and its own defaults.
				return XInputMaskedTextBox.TextBoxControl;
			}
		}

		/// <summary>
		/// MaskedTextProvider used to represent the mask.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MaskedTextProvider MaskedTextProvider
		{
			get {
                return MaskedTextBox.MaskedTextProvider;
			}
		}

		/// <summary>
		/// Validating type of the InputMaskedTextBox.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public Type ValidatingType
		{
			get {
                return MaskedTextBox.ValidatingType;
			}
			set {
				MaskedTextBox.ValidatingType = value;
			}
		}

		#endregion Public properties

		#region Events

		/// <summary>
		/// Fires when the value of the Mask property changes.
		/// </summary>
		[C1Category("PropertyChanged", "Property Changed")]
		[C1Description("InputMaskedTextBox.MaskChanged", "Fires when the value of the Mask property changes.")]
		public event EventHandler MaskChanged;

		/// <summary>
		/// Raises the MaskChanged event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected virtual void OnMaskChanged(EventArgs e)
		{
            if (MaskChanged != null)
                MaskChanged(this, e);
		}

		/// <summary>
		/// Called by the element to forward the hosted box's event. It is dropped once the
		/// component is disposed, so no handler runs against a disposed component.
		/// </summary>
		internal void NotifyMaskChanged(EventArgs e)
		{
			if (IsDisposed) {
				return;
			}
			OnMaskChanged(e);
		}

        /// <summary>
		/// Fires after the insert mode has changed.
		/// </summary>
		[C1Category("PropertyChanged", "Property Changed")]
		[C1Description("InputMaskedTextBox.IsOverwriteModeChanged", "Fires after the insert mode has changed.")]
		public event EventHandler IsOverwriteModeChanged;

		/// <summary>
		/// Raises the IsOverwriteModeChanged event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected virtual void OnIsOverwriteModeChanged(EventArgs e)
		{
            if (IsOverwriteModeChanged != null)
                IsOverwriteModeChanged(this, e);
		}

		/// <summary>
		/// Same disposal guard as NotifyMaskChanged.
		/// </summary>
		internal void NotifyIsOverwriteModeChanged(EventArgs e)
		{
			if (IsDisposed) {
				return;
			}
			OnIsOverwriteModeChanged(e);
		}

        		/// <summary>
		/// Occurs when the input character or text does not comply with the mask specification.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("InputMaskedTextBox.MaskInputRejected", "Occurs when the input character or text does not comply with the mask specification.")]
		public event MaskInputRejectedEventHandler MaskInputRejected;

		/// <summary>
		/// Raises the MaskInputRejected event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected virtual void OnMaskInputRejected(MaskInputRejectedEventArgs e)
		{
            if (MaskInputRejected != null)
                MaskInputRejected(this, e);
		}

		/// <summary>
		/// Same disposal guard. The rejection data from the hosted box is passed on unchanged.
		/// </summary>
		internal void NotifyMaskInputRejected(MaskInputRejectedEventArgs e)
		{
			if (IsDisposed) {
				return;
			}
			OnMaskInputRejected(e);
		}

        		/// <summary>
		/// Fires when InputMaskedTextBox has finished parsing the current value using the ValidatingType property.
		/// </summary>
		[C1Category("Focus")]
		[C1Description("InputMaskedTextBox.TypeValidationCompleted", "Fires when InputMaskedTextBox has finished parsing the current value using the ValidatingType property.")]
		public event TypeValidationEventHandler TypeValidationCompleted;

		/// <summary>
		/// Raises the TypeValidationCompleted event.
		/// </summary>
		/// <param name="e">An System.EventArgs that contains the event data.</param>
		protected virtual void OnTypeValidationCompleted(TypeValidationEventArgs e)
		{
            if (TypeValidationCompleted != null)
                TypeValidationCompleted(this, e);
		}

		/// <summary>
		/// Same disposal guard. The validation result from the hosted box is passed on unchanged.
		/// </summary>
		internal void NotifyTypeValidationCompleted(TypeValidationEventArgs e)
		{
			if (IsDisposed) {
				return;
			}
			OnTypeValidationCompleted(e);
		}
        
		#endregion

		#region Public methods

		/// <summary>
		/// Checks whether the value generated from the current input text will be successfully parsed by the
		/// assigned validating type.
		/// </summary>
		/// <returns>Value that is generated from the current input text if it can be parsed by the validating type. If the validating type is null or type of string or object, the raw string is returned; otherwise null.</returns>
		public object ValidateText()
		{
			// Delegates to the hosted box, so the result depends on ValidatingType as set on that
			// box.
			return MaskedTextBox.ValidateText();
		}

		#endregion Public methods

        #region Override

		internal override NewItemType GetItemType()
		{
			return NewItemType.InputMaskedTextBox;
		}

		/// <summary>
		/// Width in pixels used for a new item when no width has been set.
		/// </summary>
		protected override int DefaultElementWidth
		{
			get {
				return 100;
			}
		}

		protected override int DefaultWidth
		{
			get {
				return 100;
			}
		}

		protected override InputContentAlignment NotSetVerticalAlign {
			get {
				return InputContentAlignment.Near;
			}
		}

		/// <summary>
		/// Exposes the hosted box as the control the panel works with for this item.
		/// </summary>
		internal override Control ContainedControl
		{
			get {
				return MaskedTextBox;
			}
		}

		/// <summary>
		/// Uses IsReadOnly, the state the component reports as read-only, and passes it to
		/// SetCommitOnExit rather than the ReadOnly property value.
		/// </summary>
		internal override void UpdateReadOnly()
		{
			XInputMaskedTextBox.SetCommitOnExit(IsReadOnly);
		}
		#endregion Override
    }
}
