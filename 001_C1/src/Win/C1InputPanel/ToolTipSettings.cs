namespace C1.Win.C1InputPanel
{
	using System;
	using System.Xml;
	using System.Drawing;
	using System.Globalization;
	using System.ComponentModel;
	using System.Windows.Forms;
	using C1.Win.C1InputPanel.Localization;
	using C1.Win.C1InputPanel.Design;

	/// <summary>
	/// Represents a set of tooltip settings.
	/// </summary>
	[TypeConverter(typeof(C1.Win.C1InputPanel.Design.GenericExpandableConverter))]
	public class ToolTipSettings
	{
		internal ToolTipSettings(C1.Framework.ToolTipState tagProperties, Font defaultFont)
		{
			// The ToolTipState instance is shared. Every property of this class reads and writes
			// it directly, with no local copy.
			this.tagProperties = tagProperties;
			this.defaultFont = defaultFont;
			// These values match the defaults ReadSettings uses when an attribute is missing: 500,
			// 5000, gray border, Blue gradient and the given font. InitialDelay and ReshowDelay
			// are not set here.
			this.tagProperties.AutomaticDelay = 500;
			this.tagProperties.AutoPopDelay = 5000;
			this.tagProperties.BackgroundBorderColor = this.defaultBorderColor;
			this.tagProperties.BackgroundGradient = (C1.Framework.GradientKind)this.defaultGradient;
			// defaultFont must be non-null, because ShouldSerializeFont calls Equals on it.
			this.tagProperties.Font = defaultFont;
		}

		internal void ReadSettings(XmlNode root)
		{
			this.Active = InputUtil.Read(root, "active", true);
			// Order matters here. The AutomaticDelay setter resets AutoPopDelay, so AutoPopDelay
			// must be read after it or the saved value is lost. InitialDelay and ReshowDelay take
			// their defaults from AutomaticDelay, so they must also come after it.
			this.AutomaticDelay = InputUtil.Read(root, "automaticDelay", 500);
			this.AutoPopDelay = InputUtil.Read(root, "autoPopDelay", 5000);
			this.ShowAlways = InputUtil.Read(root, "showAlways", false);

			// An attribute that is missing or empty means "use the default" and is handled by
			// Reset. A value that is present but malformed makes int.Parse throw, which stops the
			// rest of the read.
			string str = InputUtil.Read(root, "initialDelay", string.Empty);
			if (str.Length > 0)
			{
				this.InitialDelay = int.Parse(str);
			}
			else
			{
				this.ResetInitialDelay();
			}

			str = InputUtil.Read(root, "reshowDelay", string.Empty);
			if (str.Length > 0)
			{
				this.ReshowDelay = int.Parse(str);
			}
			else
			{
				this.ResetReshowDelay();
			}

			str = InputUtil.Read(root, "backgroundGradient", string.Empty);
			if (str.Length > 0)
			{
				// Enum.Parse throws on a name that is not a ToolTipGradient member. The writer
				// stores the name produced by ToString.
				this.BackgroundGradient = (ToolTipGradient)Enum.Parse(typeof(ToolTipGradient), str);
			}
			else
			{
				this.ResetBackgroundGradient();
			}

			// Colors are stored as eight hex digits of the ARGB value. For example, "FF808080"
			// parses to the negative int -8355712, which Color.FromArgb accepts as opaque gray.
			str = InputUtil.Read(root, "backColor0x", string.Empty);
			if (str.Length > 0)
			{
				this.BackColor = Color.FromArgb(int.Parse(str, NumberStyles.AllowHexSpecifier));
			}
			else
			{
				// old serialization pre-0x
				str = InputUtil.Read(root, "backColor", string.Empty);
				if (str.Length > 0)
				{
					this.BackColor = Color.FromArgb(int.Parse(str));
				}
				else
				{
					this.ResetBackColor();
				}
			}

			str = InputUtil.Read(root, "foreColor0x", string.Empty);
			if (str.Length > 0)
			{
				this.ForeColor = Color.FromArgb(int.Parse(str, NumberStyles.AllowHexSpecifier));
			}
			else
			{
				// old serialization pre-0x
				str = InputUtil.Read(root, "foreColor", string.Empty);
				if (str.Length > 0)
				{
					this.ForeColor = Color.FromArgb(int.Parse(str));
				}
				else
				{
					this.ResetForeColor();
				}
			}

			str = InputUtil.Read(root, "font", string.Empty);
			if (str.Length > 0)
			{
				TypeConverter conv = TypeDescriptor.GetConverter(typeof(Font));
				// Uses the invariant culture so that the font string, including its size
				// separator, reads back the same on any machine locale. This must match the
				// culture used in WriteSettings.
				this.Font = (Font)conv.ConvertFromString(null, CultureInfo.InvariantCulture, str);
			}
			else
			{
				this.ResetFont();
			}

			// The attribute is absent when the flag was unset at write time. Reset then clears the
			// flag again, so a load round-trips both the value and the "set" state.
			XmlAttribute attrib = root.Attributes["shadow"];
			if (attrib != null)
			{
				// bool.Parse accepts the "True" or "False" text written by bool.ToString, ignoring
				// case.
				this.Shadow = bool.Parse(attrib.Value);
			}
			else
			{
				this.ResetShadow();
			}

			attrib = root.Attributes["border"];
			if (attrib != null)
			{
				this.Border = bool.Parse(attrib.Value);
			}
			else
			{
				this.ResetBorder();
			}
			
			str = InputUtil.Read(root, "borderColor0x", string.Empty);
			if (str.Length > 0)
			{
				this.BorderColor = Color.FromArgb(int.Parse(str, NumberStyles.AllowHexSpecifier));
			}
			else
			{
				// old serialization pre-0x
				str = InputUtil.Read(root, "borderColor", string.Empty);
				if (str.Length > 0)
				{
					this.BorderColor = Color.FromArgb(int.Parse(str));
				}
				else
				{
					this.ResetBorderColor();
				}
			}

			// Read unconditionally, so a missing attribute presumably leaves the background image
			// empty. The writer only emits it when an image is present.
			this.BackgroundImage = InputUtil.ReadImage(root, "backgroundImage");
			
			str = InputUtil.Read(root, "backgroundImageLayout", string.Empty);
			if (str.Length > 0)
			{
				this.BackgroundImageLayout = (InputImageLayout)Enum.Parse(typeof(InputImageLayout), str);
			}
			else
			{
				// TileStretch is the default in both directions. The writer omits it and the
				// reader restores it when the attribute is absent.
				this.BackgroundImageLayout = InputImageLayout.TileStretch;
			}

			this.IsBalloon = InputUtil.Read(root, "isBalloon", false);

			attrib = root.Attributes["roundedCorners"];
			if (attrib != null)
			{
				this.RoundedCorners = bool.Parse(attrib.Value);
			}
			else
			{
				this.ResetRoundedCorners();
			}

			this.StripAmpersands = InputUtil.Read(root, "stripAmpersands", false);

			attrib = root.Attributes["useFading"];
			if (attrib != null)
			{
				this.UseFading = bool.Parse(attrib.Value);
			}
			else
			{
				this.ResetUseFading();
			}

			this.Opacity = InputUtil.Read(root, "opacity", 1.0);
			this.HitTestVisible = InputUtil.Read(root, "hitTestVisible", false);
			this.MaximumWidth = InputUtil.Read(root, "maximumWidth", 0);

			// Clears the list first so that a load replaces the images rather than adding to the
			// ones already present.
			this.Images.Clear();
			// Rebinds root to the images node. Any attribute read placed after this line would
			// look at the wrong node.
			root = root.SelectSingleNode("images");
			if (root != null)
			{
				foreach (XmlNode node in root.ChildNodes)
				{
					// Skips comments, whitespace and other non-element children.
					if (node.NodeType == XmlNodeType.Element)
					{
						ImageEntry ie = new ImageEntry();
						ie.Key = InputUtil.Read(node, "key", string.Empty);
						ie.Image = InputUtil.ReadImage(node, "image");
						// Entries without a key or an image are dropped. The writer applies the
						// same filter, so such entries never survive a save and load.
						if (ie.Key.Length > 0 && ie.Image != null)
						{
							this.Images.Add(ie);
						}					
					}
				}
			}
		}

		internal void WriteSettings(XmlWriter writer)
		{
			// All settings are attributes of this one element except images, which is a child
			// element. Every attribute must therefore be written before the images child is
			// started.
			writer.WriteStartElement("toolTipSettings");

			InputUtil.Write(writer, "active", this.Active, true);
			InputUtil.Write(writer, "automaticDelay", this.AutomaticDelay, 500);
			InputUtil.Write(writer, "autoPopDelay", this.AutoPopDelay, 5000);
			InputUtil.Write(writer, "showAlways", this.ShowAlways, false);

			if (this.ShouldSerializeInitialDelay())
			{
				writer.WriteAttributeString("initialDelay", this.InitialDelay.ToString());
			}

			if (this.ShouldSerializeReshowDelay())
			{
				writer.WriteAttributeString("reshowDelay", this.ReshowDelay.ToString());
			}

			if (this.ShouldSerializeBackgroundGradient())
			{
				writer.WriteAttributeString("backgroundGradient", this.BackgroundGradient.ToString());
			}

			if (this.ShouldSerializeBackColor())
			{
				// The X8 format always writes all eight digits, including alpha, in the form the
				// "0x" attribute reader expects.
				writer.WriteAttributeString("backColor0x", this.BackColor.ToArgb().ToString("X8"));
			}

			if (this.ShouldSerializeForeColor())
			{
				writer.WriteAttributeString("foreColor0x", this.ForeColor.ToArgb().ToString("X8"));
			}

			if (this.ShouldSerializeFont())
			{
				TypeConverter conv = TypeDescriptor.GetConverter(typeof(Font));
				// Uses the invariant culture to match ReadSettings.
				string str = conv.ConvertToString(null, CultureInfo.InvariantCulture, this.Font);
				writer.WriteAttributeString("font", str);
			}

			if (this.ShouldSerializeShadow())
			{
				writer.WriteAttributeString("shadow", this.Shadow.ToString());
			}

			if (this.ShouldSerializeBorder())
			{
				writer.WriteAttributeString("border", this.Border.ToString());
			}

			if (this.ShouldSerializeBorderColor())
			{
				writer.WriteAttributeString("borderColor0x", this.BorderColor.ToArgb().ToString("X8"));
			}

			if (this.BackgroundImage != null)
			{
				InputUtil.WriteImage(writer, "backgroundImage", this.BackgroundImage);				
			}
			if (this.BackgroundImageLayout != InputImageLayout.TileStretch)
			{
				writer.WriteAttributeString("backgroundImageLayout", this.BackgroundImageLayout.ToString());
			}

			InputUtil.Write(writer, "isBalloon", this.IsBalloon, false);

			if (this.ShouldSerializeRoundedCorners())
			{
				writer.WriteAttributeString("roundedCorners", this.RoundedCorners.ToString());
			}

			InputUtil.Write(writer, "stripAmpersands", this.StripAmpersands, false);

			if (this.ShouldSerializeUseFading())
			{
				writer.WriteAttributeString("useFading", this.UseFading.ToString());
			}
			
			InputUtil.Write(writer, "opacity", this.Opacity, 1.0);
			InputUtil.Write(writer, "hitTestVisible", this.HitTestVisible, false);
			InputUtil.Write(writer, "maximumWidth", this.MaximumWidth, 0);

			// The images element is written only when the collection is non-empty. If every entry
			// fails the filter, an empty images element is still written, which reads back as no
			// images.
			if (this.Images.Count > 0)
			{
				writer.WriteStartElement("images");
				foreach (ImageEntry ie in this.Images)
				{
					if (!string.IsNullOrEmpty(ie.Key) && ie.Image != null)
					{
						writer.WriteStartElement("imageEntry");
						writer.WriteAttributeString("key", ie.Key);
						InputUtil.WriteImage(writer, "image", ie.Image);
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		internal Font DefaultFont
		{
			get
			{
				return this.defaultFont;
			}
			set
			{
				// This check must run before defaultFont is replaced, since it compares against
				// the old default. A font still equal to the old default follows the new default;
				// an explicitly different font is kept.
				if (!this.ShouldSerializeFont())
				{
					this.tagProperties.Font = value;
				}
				this.defaultFont = value;
			}
		}

		internal ToolTipGradient DefaultGradient
		{
			get
			{
				return this.defaultGradient;
			}
			set
			{
				// The five bool-like settings, gradient, border, shadow, rounded corners and
				// fading, track "set" flags instead of comparing values. A value explicitly set
				// equal to the default still counts as set, so it is serialized and is not changed
				// by a new default.
				if (!this.gradientSet)
				{
					this.tagProperties.BackgroundGradient = (C1.Framework.GradientKind)value;
				}
				this.defaultGradient = value;
			}
		}

		internal Color DefaultBackColor
		{
			get
			{
				return this.defaultBackColor;
			}
			set
			{
				// This check must come before the field update, because it compares BackColor with
				// the old default. A back color equal to the default counts as unset, even if it
				// was assigned on purpose.
				if (!this.ShouldSerializeBackColor())
				{
					this.tagProperties.BackColor = value;
				}
				this.defaultBackColor = value;
			}
		}

		internal void ResetDefaultBackColor()
		{
			this.DefaultBackColor = SystemColors.Info;
		}

		internal Color DefaultForeColor
		{
			get
			{
				return this.defaultForeColor;
			}
			set
			{
				if (!this.ShouldSerializeForeColor())
				{
					this.tagProperties.ForeColor = value;
				}
				this.defaultForeColor = value;
			}
		}

		internal void ResetDefaultForeColor()
		{
			this.DefaultForeColor = SystemColors.InfoText;
		}

		internal Color DefaultBorderColor
		{
			get
			{
				return this.defaultBorderColor;
			}
			set
			{
				if (!this.ShouldSerializeBorderColor())
				{
					this.tagProperties.BackgroundBorderColor = value;
				}
				this.defaultBorderColor = value;
			}
		}

		internal void ResetDefaultBorderColor()
		{
			this.DefaultBorderColor = Color.Gray;
		}

		internal bool DefaultBorder
		{
			get
			{
				return this.defaultBorder;
			}
			set
			{
				if (!this.borderSet)
				{
					this.tagProperties.DrawBorder = value;
				}
				this.defaultBorder = value;
			}
		}

		internal void ResetDefaultBorder()
		{
			this.DefaultBorder = true;
		}

		internal bool DefaultShadow
		{
			get
			{
				return this.defaultShadow;
			}
			set
			{
				if (!this.shadowSet)
				{
					this.tagProperties.DrawShadow = value;
				}
				this.defaultShadow = value;
			}
		}

		internal void ResetDefaultShadow()
		{
			this.DefaultShadow = true;
		}

		internal bool DefaultRoundedCorners
		{
			get
			{
				return this.defaultRoundedCorners;
			}
			set
			{
				if (!this.roundedSet)
				{
					this.tagProperties.RoundedCorners = value;
				}
				this.defaultRoundedCorners = value;
			}
		}

		internal void ResetDefaultRoundedCorners()
		{
			this.DefaultRoundedCorners = true;
		}

		internal bool DefaultUseFading
		{
			get
			{
				return this.defaultUseFading;
			}
			set
			{
				if (!this.fadingSet)
				{
					this.tagProperties.FadingDrawing = value;
				}
				this.defaultUseFading = value;
			}
		}

		internal void ResetDefaultUseFading()
		{
			this.DefaultUseFading = true;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the tooltip is currently active.
		/// </summary>
		[C1Description("ToolTipSettings.Active", "Gets or sets a value indicating whether the tooltip is currently active.")]
		[C1Category("Behavior")]
		[DefaultValue(true)]
		public bool Active
		{
			get
			{
				return this.tagProperties.Enabled;
			}
			set
			{
				this.tagProperties.Enabled = value;
			}
		}

		/// <summary>
		/// The automatic delay for the rich tooltip.
		/// </summary>
		[C1Description("ToolTipSettings.AutomaticDelay", "The automatic delay for the rich tooltip.")]
		[C1Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(500)]
		public int AutomaticDelay
		{
			get
			{
				return this.tagProperties.AutomaticDelay;
			}
			set
			{
				// A negative value falls back to 500 rather than throwing.
				if (value < 0)
				{
					value = 500;
				}
				this.tagProperties.AutomaticDelay = value;
				// Setting AutomaticDelay always resets AutoPopDelay to 5000, because the
				// AutoPopDelay setter maps any negative value to 5000. InitialDelay and
				// ReshowDelay are not updated here.
				this.AutoPopDelay = -1;
			}
		}

		/// <summary>
		/// The period of time (in milliseconds) the tooltip remains visible if the mouse pointer is stationary within a control.
		/// </summary>
		[C1Description("ToolTipSettings.AutoPopDelay", "The period of time (in milliseconds) the tooltip remains visible if the mouse pointer is stationary within a control.")]
		[C1Category("Behavior")]
		[DefaultValue(5000)]
		public int AutoPopDelay
		{
			get
			{
				return this.tagProperties.AutoPopDelay;
			}
			set
			{
				if (value < 0)
				{
					value = 5000;
				}
				this.tagProperties.AutoPopDelay = value;
			}
		}

		/// <summary>
		/// Indicates whether a tooltip window is displayed even when its parent control is not active.
		/// </summary>
		[C1Description("ToolTipSettings.ShowAlways", "Indicates whether a tooltip window is displayed even when its parent control is not active.")]
		[C1Category("Behavior")]
		[DefaultValue(false)]
		public bool ShowAlways
		{
			get
			{
				return this.tagProperties.ShowAlways;
			}
			set
			{
				this.tagProperties.ShowAlways = value;
			}
		}

		/// <summary>
		/// The time that passes before the tooltip appears.
		/// </summary>
		[C1Description("ToolTipSettings.InitialDelay", "The time that passes before the tooltip appears.")]
		[C1Category("Behavior")]
		public int InitialDelay
		{
			get
			{
				return this.tagProperties.InitialDelay;
			}
			set
			{
				// A negative value resets the delay to its AutomaticDelay-based default rather
				// than being stored.
				if (value < 0)
				{
					this.ResetInitialDelay();
				}
				else
				{
					this.tagProperties.InitialDelay = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="InitialDelay"/> should be serialized.
		/// </summary>
		/// <returns><c>true</c> if the value is different from the default.</returns>
		protected bool ShouldSerializeInitialDelay()
		{
			// The default is not fixed but follows the current AutomaticDelay. If InitialDelay is
			// left at 500 and AutomaticDelay then becomes 800, InitialDelay counts as explicitly
			// set and is serialized.
			return (this.InitialDelay != this.AutomaticDelay);
		}

		/// <summary>
		/// Resets the value of <see cref="InitialDelay"/> to its default.
		/// </summary>
		protected void ResetInitialDelay()
		{
			this.InitialDelay = this.AutomaticDelay;
		}

		/// <summary>
		/// The length of time that must transpire before subsequent tooltip windows appear as the mouse pointer moves from one control to another.
		/// </summary>
		[C1Description("ToolTipSettings.ReshowDelay", "The length of time that must transpire before subsequent tooltip windows appear as the mouse pointer moves from one control to another.")]
		[C1Category("Behavior")]
		public int ReshowDelay
		{
			get
			{
				return this.tagProperties.ReshowDelay;
			}
			set
			{
				// A negative value resets the delay to AutomaticDelay / 5 rather than being
				// stored.
				if (value < 0)
				{
					this.ResetReshowDelay();
				}
				else
				{
					this.tagProperties.ReshowDelay = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ReshowDelay"/> should be serialized.
		/// </summary>
		/// <returns><c>true</c> if the value is different from the default.</returns>
		protected bool ShouldSerializeReshowDelay()
		{
			// The default is one fifth of AutomaticDelay, using integer division. For example, 500
			// gives 100 and 503 gives 100 too.
			return (this.ReshowDelay != this.AutomaticDelay / 5);
		}

		/// <summary>
		/// Resets the value of <see cref="ReshowDelay"/> to its default.
		/// </summary>
		protected void ResetReshowDelay()
		{
			// Resets to AutomaticDelay / 5. For example, with AutomaticDelay at 500, ReshowDelay
			// becomes 100.
			this.ReshowDelay = this.AutomaticDelay / 5;
		}

		/// <summary>
		/// Specifies a background gradient for the tooltips.
		/// </summary>
		[C1Description("ToolTipSettings.BackgroundGradient", "Specifies a background gradient for the tooltips.")]
		[C1Category("Appearance")]
		public ToolTipGradient BackgroundGradient
		{
			get
			{
				return (ToolTipGradient)this.tagProperties.BackgroundGradient;
			}
			set
			{
				this.tagProperties.BackgroundGradient = (C1.Framework.GradientKind)value;
				this.gradientSet = true;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="BackgroundGradient"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeBackgroundGradient()
		{
			return this.gradientSet;
		}

		/// <summary>
		/// Resets the value of <see cref="BackgroundGradient"/> to its default.
		/// </summary>
		protected void ResetBackgroundGradient()
		{
			// Writes tagProperties directly instead of going through the BackgroundGradient
			// setter, which would turn gradientSet back on.
			this.tagProperties.BackgroundGradient = (C1.Framework.GradientKind)this.defaultGradient;
			this.gradientSet = false;
		}

		/// <summary>
		/// The background color of the tooltip window.
		/// </summary>
		[C1Description("ToolTipSettings.BackColor", "The background color of the tooltip window.")]
		[C1Category("Appearance")]
		public Color BackColor
		{
			get
			{
				return this.tagProperties.BackColor;
			}
			set
			{
				// don't allow transparent colors
				if (value.A < 255)
				{
					value = this.defaultBackColor;
				}
				this.tagProperties.BackColor = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="BackColor"/> should be serialized.
		/// </summary>
		/// <returns><c>true</c> if the value is different from the default.</returns>
		protected bool ShouldSerializeBackColor()
		{
			return (this.BackColor != this.defaultBackColor);
		}

		/// <summary>
		/// Resets the value of <see cref="BackColor"/> to its default.
		/// </summary>
		protected void ResetBackColor()
		{
			this.BackColor = this.defaultBackColor;
		}

		/// <summary>
		/// The foreground color of the tooltip window.
		/// </summary>
		[C1Description("ToolTipSettings.ForeColor", "The foreground color of the tooltip window.")]
		[C1Category("Appearance")]
		public Color ForeColor
		{
			get
			{
				return this.tagProperties.ForeColor;
			}
			set
			{
				this.tagProperties.ForeColor = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ForeColor"/> should be serialized.
		/// </summary>
		/// <returns><c>true</c> if the value is different from the default.</returns>
		protected bool ShouldSerializeForeColor()
		{
			return (this.ForeColor != this.defaultForeColor);
		}

		/// <summary>
		/// Resets the value of <see cref="ForeColor"/> to its default.
		/// </summary>
		protected void ResetForeColor()
		{
			this.ForeColor = this.defaultForeColor;
		}

		/// <summary>
		/// The default font used to display the tooltip.
		/// </summary>
		[C1Description("ToolTipSettings.Font", "The default font used to display the tooltip.")]
		[C1Category("Appearance")]
		public Font Font
		{
			get
			{
				return this.tagProperties.Font;
			}
			set
			{
				this.tagProperties.Font = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Font"/> should be serialized.
		/// </summary>
		/// <returns><c>true</c> if the value is different from the default.</returns>
		protected bool ShouldSerializeFont()
		{
			return (!this.defaultFont.Equals(this.Font));
		}

		/// <summary>
		/// Resets the value of <see cref="Font"/> to its default.
		/// </summary>
		protected void ResetFont()
		{
			this.Font = this.defaultFont;
		}

		/// <summary>
		/// Indicates whether the tooltip window should display a shadow.
		/// </summary>
		[C1Description("ToolTipSettings.Shadow", "Indicates whether the tooltip window should display a shadow.")]
		[C1Category("Appearance")]
		public bool Shadow
		{
			get
			{
				return this.tagProperties.DrawShadow;
			}
			set
			{
				this.tagProperties.DrawShadow = value;
				this.shadowSet = true;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Shadow"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeShadow()
		{
			return this.shadowSet;
		}

		/// <summary>
		/// Resets the value of <see cref="Shadow"/> to its default.
		/// </summary>
		protected void ResetShadow()
		{
			// Bypasses the Shadow setter so that shadowSet stays false after the reset.
			this.tagProperties.DrawShadow = this.defaultShadow;
			this.shadowSet = false;
		}

		/// <summary>
		/// Indicates whether the tooltip window should display a solid border.
		/// </summary>
		[C1Description("ToolTipSettings.Border", "Indicates whether the tooltip window should display a solid border.")]
		[C1Category("Appearance")]
		public bool Border
		{
			get
			{
				return this.tagProperties.DrawBorder;
			}
			set
			{
				this.tagProperties.DrawBorder = value;
				this.borderSet = true;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Border"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeBorder()
		{
			return this.borderSet;
		}

		/// <summary>
		/// Resets the value of <see cref="Border"/> to its default.
		/// </summary>
		protected void ResetBorder()
		{
			// Bypasses the Border setter so that borderSet stays false after the reset.
			this.tagProperties.DrawBorder = this.defaultBorder;
			this.borderSet = false;
		}

		/// <summary>
		/// The color of the border drawn around the tooltip when the <see cref="Border"/> property is set to <c>true</c>.
		/// </summary>
		[C1Description("ToolTipSettings.BorderColor", "The color of the border drawn around the tooltip when the Border property is set to true.")]
		[C1Category("Appearance")]
		public Color BorderColor
		{
			get
			{
				return this.tagProperties.BackgroundBorderColor;
			}
			set
			{
				this.tagProperties.BackgroundBorderColor = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="BorderColor"/> should be serialized.
		/// </summary>
		/// <returns><c>true</c> if the value is different from the default.</returns>
		protected bool ShouldSerializeBorderColor()
		{
			return (this.BorderColor != this.defaultBorderColor);
		}

		/// <summary>
		/// Resets the value of <see cref="BorderColor"/> to its default.
		/// </summary>
		protected void ResetBorderColor()
		{
			this.BorderColor = this.defaultBorderColor;
		}
		
		/// <summary>
		/// The background image displayed in tooltip window.
		/// </summary>
		[C1Description("ToolTipSettings.BackgroundImage", "The background image displayed in tooltip window.")]
		[C1Category("Appearance")]
		[DefaultValue(null)]
		public Image BackgroundImage
		{
			get
			{
				return this.tagProperties.BackgroundImage;
			}
			set
			{
				this.tagProperties.BackgroundImage = value;
			}
		}

		/// <summary>
		/// The background image layout as defined in the <see cref="InputImageLayout"/> enumeration.
		/// </summary>
		[C1Description("ToolTipSettings.BackgroundImageLayout", "The background image layout as defined in the InputImageLayout enumeration.")]
		[C1Category("Appearance")]
		[DefaultValue(InputImageLayout.TileStretch)]
		public InputImageLayout BackgroundImageLayout
		{
			get
			{
				return (InputImageLayout)this.tagProperties.BackgroundImageLayout;
			}
			set
			{
				this.tagProperties.BackgroundImageLayout = (C1.Framework.BackgroundLayout)value;
			}
		}

		/// <summary>
		/// Indicates whether the tooltip is shown in a balloon shape.
		/// </summary>
		[C1Description("ToolTipSettings.IsBalloon", "Indicates whether the tooltip is shown in a balloon shape.")]
		[C1Category("Appearance")]
		[DefaultValue(false)]
		public bool IsBalloon
		{
			get
			{
				return this.tagProperties.IsBalloon;
			}
			set
			{
				this.tagProperties.IsBalloon = value;
			}
		}

		/// <summary>
		/// Indicates whether the tooltip window has rounded corners.
		/// </summary>
		[C1Description("ToolTipSettings.RoundedCorners", "Indicates whether the tooltip window has rounded corners.")]
		[C1Category("Appearance")]
		public bool RoundedCorners
		{
			get
			{
				return this.tagProperties.RoundedCorners;
			}
			set
			{
				this.tagProperties.RoundedCorners = value;
				this.roundedSet = true;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="RoundedCorners"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeRoundedCorners()
		{
			return this.roundedSet;
		}

		/// <summary>
		/// Resets the value of <see cref="RoundedCorners"/> to its default.
		/// </summary>
		protected void ResetRoundedCorners()
		{
			// Bypasses the RoundedCorners setter so that roundedSet stays false after the reset.
			this.tagProperties.RoundedCorners = this.defaultRoundedCorners;
			this.roundedSet = false;
		}

		/// <summary>
		/// Indicates whether ampersands in the text should be hidden.
		/// </summary>
		[C1Description("ToolTipSettings.StripAmpersands", "Indicates whether ampersands in the text should be hidden.")]
		[C1Category("Appearance")]
		[DefaultValue(false)]
		public bool StripAmpersands
		{
			get
			{
				return this.tagProperties.StripAmpersands;
			}
			set
			{
				this.tagProperties.StripAmpersands = value;
			}
		}

		/// <summary>
		/// Indicates whether a fade effect should be used when displaying the tooltip.
		/// </summary>
		[C1Description("ToolTipSettings.UseFading", "Indicates whether a fade effect should be used when displaying the tooltip.")]
		[C1Category("Appearance")]
		public bool UseFading
		{
			get
			{
				return this.tagProperties.FadingDrawing;
			}
			set
			{
				this.tagProperties.FadingDrawing = value;
				this.fadingSet = true;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="UseFading"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeUseFading()
		{
			return this.fadingSet;
		}

		/// <summary>
		/// Resets the value of <see cref="UseFading"/> to its default.
		/// </summary>
		protected void ResetUseFading()
		{
			// Bypasses the UseFading setter so that fadingSet stays false after the reset.
			this.tagProperties.FadingDrawing = this.defaultUseFading;
			this.fadingSet = false;
		}
		
		/// <summary>
		/// Gets or sets the opacity of the tooltips.
		/// </summary>
		[TypeConverter(typeof(OpacityConverter))]
		[C1Description("ToolTipSettings.Opacity", "Gets or sets the opacity of the tooltips.")]
		[C1Category("Behavior")]
		[DefaultValue(1.0)]
		public double Opacity
		{
			get
			{
				return this.tagProperties.Opacity;
			}
			set
			{
				this.tagProperties.Opacity = value;
			}
		}

		/// <summary>
		/// Specifies whether the tooltip is visible to the mouse.
		/// </summary>
		[C1Description("ToolTipSettings.HitTestVisible", "Specifies whether the tooltip is visible to the mouse.")]
		[C1Category("Behavior")]
		[DefaultValue(false)]
		public bool HitTestVisible
		{
			get
			{
				return this.tagProperties.HitTestVisible;
			}
			set
			{
				this.tagProperties.HitTestVisible = value;
			}
		}

		/// <summary>
		/// The maximum width of the tooltips.
		/// </summary>
		[C1Description("ToolTipSettings.MaximumWidth", "The maximum width of the tooltips.")]
		[C1Category("Behavior")]
		[DefaultValue(0)]
		public int MaximumWidth
		{
			get
			{
				return this.tagProperties.MaximumWidth;
			}
			set
			{
				this.tagProperties.MaximumWidth = value;
			}
		}

		/// <summary>
		/// Collection of images that may be shown in the tooltips.
		/// </summary>
		[C1Description("ToolTipSettings.Images", "Collection of images that may be shown in the tooltips.")]
		[C1Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ImageCollection Images
		{
			get
			{
				return this.tagProperties.ImageList;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Images"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeImages()
		{
			// Serialized only when at least one image is present.
			return (this.Images.Count > 0);
		}

		private C1.Framework.ToolTipState tagProperties;
		private Font defaultFont;
		private bool gradientSet = false;
		private bool shadowSet = false;
		private bool borderSet = false;
		private bool roundedSet = false;
		private bool fadingSet = false;
		private ToolTipGradient defaultGradient = ToolTipGradient.Blue;
		private Color defaultBorderColor = Color.Gray;
		private Color defaultForeColor = SystemColors.InfoText;
		private Color defaultBackColor = SystemColors.Info;
		private bool defaultBorder = true;
		private bool defaultShadow = true;
		private bool defaultRoundedCorners = true;
		private bool defaultUseFading = true;
	}
}
