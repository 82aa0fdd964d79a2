using C1.Win.C1InputPanel.Localization;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;

namespace C1.Win.C1InputPanel
{
	/// <summary>
	/// Represents the C1InputTextBox control.
	/// </summary>
	[System.ComponentModel.DefaultEvent("TextChanged")]
	public class InputTextBox : InputComponent
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InputTextBox"/> class.
		/// </summary>
		public InputTextBox()
			: base()
		{
		}

		#region Element

		internal override void CreateElement()
		{
			this.XInputElement = new InputTextBoxElement(this);
		}

		#endregion

		#region Load/Save

		internal override void Load(XmlNode node)
		{
			// Reads the shared attributes first, so the properties below are applied on top of the
			// base state.
			base.ReadXmlAttributes(node, ElementType.DataSource);

			// Each default here must match the one passed to Write in Save, because Save omits
			// attributes equal to their default. A missing attribute must therefore read back as
			// that same default, for example maxLength 250.
			this.MaxLength = InputUtil.Read(node, "maxLength", 250);
			this.Multiline = InputUtil.Read(node, "multiline", false);
			this.WordWrap = InputUtil.Read(node, "wordWrap", true);
			this.AcceptsReturn = InputUtil.Read(node, "acceptsReturn", false);
			this.AcceptsTab = InputUtil.Read(node, "acceptsTab", false);
			// Only the first character of the attribute is used. An absent or empty attribute
			// restores the null character, which turns off masking.
			string s = InputUtil.Read(node, "passwordChar", string.Empty);
			if (s.Length > 0)
			{
				this.PasswordChar = s[0];
			}
			else 
			{
				this.PasswordChar = '\x0000';
			}
			this.UseSystemPasswordChar = InputUtil.Read(node, "useSystemPasswordChar", false);
			this.ReadOnly = InputUtil.Read(node, "readOnly", false);
			// TextAlign is stored as the enum name, such as "Right". An unknown name makes
			// Enum.Parse throw, and an absent attribute falls back to Left.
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
			writer.WriteStartElement("textBox");

			base.WriteXmlAttributes(writer, ElementType.DataSource);

			// Default values are skipped, which keeps the XML short; Load must supply the same
			// defaults.
			InputUtil.Write(writer, "maxLength", this.MaxLength, 250);
			InputUtil.Write(writer, "multiline", this.Multiline, false);
			InputUtil.Write(writer, "wordWrap", this.WordWrap, true);
			InputUtil.Write(writer, "acceptsReturn", this.AcceptsReturn, false);
			InputUtil.Write(writer, "acceptsTab", this.AcceptsTab, false);
			// Save writes no attribute for the null character, and Load treats an absent attribute
			// as that character, so the value round-trips.
			if (this.PasswordChar != '\x0000')
			{
				writer.WriteAttributeString("passwordChar", this.PasswordChar.ToString());
			}
			InputUtil.Write(writer, "useSystemPasswordChar", this.UseSystemPasswordChar, false);
			InputUtil.Write(writer, "readOnly", this.ReadOnly, false);
			// Left is the default and is not written; Load restores Left when the attribute is
			// missing.
			if (this.TextAlign != HorizontalAlignment.Left)
			{
				writer.WriteAttributeString("textAlign", this.TextAlign.ToString());
			}
			InputUtil.Write(writer, "cueBanner", this.CueBanner, string.Empty);

			writer.WriteEndElement();
		}

		#endregion

		#region Text support

		/// <summary>
		/// Gets or sets the text associated with the input component.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.TextBox.Text;
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null for a value
				// set here.
				this.XInputTextBox.SetCommittedText(value ?? string.Empty);
			}
		}

		#endregion

		#region PasswordChar

		/// <summary>
		/// Gets or sets the character used to mask characters of a password in the InputTextBox.
		/// </summary>
		[DefaultValue('\x0000')]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputTextBox.PasswordChar", "The character used to mask characters of a password in the InputTextBox.")]
		[C1Category("Behavior")]
		[Localizable(true)]
		public char PasswordChar
		{
			get
			{
				return this.TextBox.PasswordChar;
			}
			set
			{
				this.TextBox.PasswordChar = value;
			}
		}
		#endregion

		#region UseSystemPasswordChar
		/// <summary>
		/// Gets or sets a value indicating whether the text in the InputTextBox should appear as the default password character.
		/// </summary>
		[DefaultValue(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputTextBox.UseSystemPasswordChar", "Indicates whether the text in the InputTextBox should appear as the default password character.")]
		[C1Category("Behavior")]
		public bool UseSystemPasswordChar
		{
			get
			{
				return this.TextBox.UseSystemPasswordChar;
			}
			set
			{
				this.TextBox.UseSystemPasswordChar = value;
			}
		}
		#endregion

		#region MaxLength

		/// <summary>
		/// Gets or sets the maximum number of characters allowed in the component.
		/// </summary>
		[DefaultValue(250)]
		[Localizable(true)]
		[C1Description("InputTextBox.MaxLength", "The maximum number of characters allowed in the component.")]
		[C1Category("Behavior")]
		public int MaxLength
		{
			get
			{
				return this.TextBox.MaxLength;
			}
			set
			{
				this.TextBox.MaxLength = value;
			}
		}
		#endregion

		#region ReadOnly

		/// <summary>
		/// Gets or sets a value indicating whether the contents of the component can be changed.
		/// </summary>
		[DefaultValue(false)]
		[C1Description("InputTextBox.ReadOnly", "Indicates whether the contents of the component can be changed.")]
		[C1Category("Behavior")]
		public bool ReadOnly
		{
			get
			{
				return this.XInputElement.b2();
			}
			set
			{
				// Only an actual change updates the element and refreshes the editable state, so
				// setting the same value twice costs nothing.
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
		/// Gets or sets how text is aligned in the InputTextBox.
		/// </summary>
		[DefaultValue(System.Windows.Forms.HorizontalAlignment.Left)]
		[Localizable(true)]
		[C1Description("InputTextBox.TextAlign", "Gets or sets how text is aligned in the InputTextBox.")]
		[C1Category("Appearance")]
		public HorizontalAlignment TextAlign
		{
			get
			{
				return this.XInputTextBox.GetTextAlignment();
			}
			set
			{
				this.XInputTextBox.SetTextAlignment(value);
			}
		}
		#endregion
		
		#region CueBanner
		
		/// <summary>
		/// Gets or sets a textual cue, or tip, that is displayed by the InputTextBox to prompt the user for information.
		/// </summary>
		[C1Category("Appearance")]
		[DefaultValue("")]
		[Localizable(true)]
		[C1Description("InputTextBox.CueBanner", "Textual cue, or tip, to prompt the user for information.")]
		public string CueBanner
		{
			get
			{
				return this.XInputTextBox.GetText();
			}
			set
			{
				this.XInputTextBox.SetText(value);
			}
		}
		#endregion
		
		#region WordWrap
		/// <summary>
		/// Indicates whether text should be allowed to wrap within the InputTextBox.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("InputTextBox.WordWrap", "Indicates whether text should be allowed to wrap within the InputTextBox.")]
		[DefaultValue(true)]
		[Localizable(true)]
		public bool WordWrap
		{
			get
			{
				return this.TextBox.WordWrap;
			}
			set
			{
				this.TextBox.WordWrap = value;
			}
		}
		#endregion

		#region Multiline

		/// <summary>
		/// Determines whether the user can type more than one line of text into the InputTextBox.
		/// </summary>
		[DefaultValue(false)]
		[Localizable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[C1Description("InputTextBox.Multiline", "Determines whether the user can type more than one line of text into the InputTextBox.")]
		[C1Category("Behavior")]
		public bool Multiline
		{
			get
			{
				return this.TextBox.Multiline;
			}
			set
			{
				TextBox box = this.TextBox;
				if (box.Multiline != value)
				{
					box.Multiline = value;
					// While the panel is initializing, the stored VerticalAlign is kept as it is.
					// Otherwise the designer-loaded alignment could be overwritten depending on
					// the order in which properties are set.
					if (!this.Initializing)
					{
						if (value)
						{
							// A multiline box stretches vertically only when no alignment was
							// chosen. Turning multiline off undoes only that automatic Spread and
							// leaves any explicit choice alone.
							if (this.VerticalAlign == InputContentAlignment.NotSet)
							{
								this.VerticalAlign = InputContentAlignment.Spread;
							}
						}
						else if (this.VerticalAlign == InputContentAlignment.Spread)
						{
							this.VerticalAlign = InputContentAlignment.NotSet;
						}
					}
				}
			}
		}
		#endregion

		#region AcceptsReturn

		/// <summary>
		/// Determines whether the InputTextBox should handle the Enter key in a multiline mode.
		/// </summary>
		[DefaultValue(false)]
		[C1Description("InputTextBox.AcceptsReturn", "Determines whether the InputTextBox should handle the Enter key in a multiline mode.")]
		[C1Category("Behavior")]
		public bool AcceptsReturn
		{
			get
			{
				return this.TextBox.AcceptsReturn;
			}
			set
			{
				this.TextBox.AcceptsReturn = value;
			}
		}
		#endregion

		#region AcceptsTab

		/// <summary>
		/// Determines whether the InputTextBox should handle the Tab key in a multiline mode.
		/// </summary>
		[DefaultValue(false)]
		[C1Description("InputTextBox.AcceptsTab", "Determines whether the InputTextBox should handle the Tab key in a multiline mode.")]
		[C1Category("Behavior")]
		public bool AcceptsTab
		{
			get
			{
				return this.TextBox.AcceptsTab;
			}
			set
			{
				this.TextBox.AcceptsTab = value;
			}
		}
		#endregion
		
		#region ContextMenu

		/// <summary>
		/// Gets or sets the shortcut menu associated with the InputTextBox.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public System.Windows.Forms.ContextMenu ContextMenu
		{
			get
			{
				return this.TextBox.ContextMenu;
			}
			set
			{
				this.TextBox.ContextMenu = value;
			}
		}
		#endregion

		#region TextBox

		/// <summary>
		/// Gets the underlying System.Windows.Forms.TextBox object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public TextBox TextBox
		{
			get
			{
				return this.XInputTextBox.GetTextControl();
			}
		}

		#endregion

		#region Item type
		internal override NewItemType GetItemType()
		{
			return NewItemType.InputTextBox;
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
			// Uses IsReadOnly rather than ReadOnly, so the effective state may also depend on the
			// containing component.
			this.XInputTextBox.SetEditable(this.IsReadOnly);
		}
		#endregion

		private InputTextBoxElement XInputTextBox
		{
			get
			{
				return (InputTextBoxElement)this.XInputElement;
			}
		}
	}
}
