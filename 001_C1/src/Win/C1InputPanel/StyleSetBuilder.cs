/*
 * Builds and holds the table of named layout and paint styles that the input panel's elements look
 * up by enum key. The constructor sizes five arrays, one per style family, from the name counts of
 * the matching enums. BuildStyles then reads the panel's current InputStyle and fills the slots
 * through the Set methods, which name each style after its enum key before storing it. Until
 * BuildStyles runs, the Get methods return unset array entries and no InputStyle has been
 * captured. The other helpers pass sizing and thickness requests to the panel, so pixel values in
 * the styles follow the panel's own scaling and font zoom.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Resources;
using C1.Framework;


namespace C1.Win.C1InputPanel
{
	/// <summary>
	/// Each style family is a plain array indexed by casting the enum key to int. A key's value
	/// must therefore lie between 0 and the enum's name count minus one, or the Get and Set methods
	/// throw IndexOutOfRangeException.
	/// </summary>
	internal class StyleSetBuilder
	{
		/// <summary>
		/// Owning panel. It supplies the InputStyle, the base font, the font zoom and every pixel
		/// conversion used while building.
		/// </summary>
		private C1InputPanel panel;
		/// <summary>
		/// InputStyle captured by the most recent BuildStyles call. The constructor leaves it
		/// unset.
		/// </summary>
		private InputStyle inputStyle;
		/// <summary>
		/// Styles shared by several kinds of element (text, image and box cells), stored at
		/// (int)XCoreStyles.
		/// </summary>
		private HtmlStyle[] coreStyles;
		/// <summary>
		/// Styles for the panel's input elements (checks, buttons, trackbars, spinners, combos and
		/// similar), stored at (int)XElementStyles.
		/// </summary>
		private HtmlStyle[] elementStyles;
		/// <summary>
		/// Drop-down pane styles (scrollbars, grip, panel), stored at (int)XDropDownStyles.
		/// </summary>
		private HtmlStyle[] dropDownStyles;
		/// <summary>
		/// Calendar styles (header, day headers, day cells, bottom row), stored at
		/// (int)XCalendarStyles.
		/// </summary>
		private HtmlStyle[] calendarStyles;
		/// <summary>
		/// Menu styles, stored at (int)XMenuStyles.
		/// </summary>
		private HtmlStyle[] menuStyles;
		/// <summary>
		/// Enum.GetNames lists names in order of their underlying values. Index i names key i only
		/// when the enum's values run 0, 1, 2 and on without gaps. These arrays also fix the length
		/// of the matching style arrays.
		/// </summary>
		private readonly static string[] coreStyleNames = Enum.GetNames(typeof(XCoreStyles));
		private readonly static string[] elementStyleNames = Enum.GetNames(typeof(XElementStyles));
		private readonly static string[] dropDownStyleNames = Enum.GetNames(typeof(XDropDownStyles));
		private readonly static string[] calendarStyleNames = Enum.GetNames(typeof(XCalendarStyles));
		private readonly static string[] menuStyleNames = Enum.GetNames(typeof(XMenuStyles));

		/// <summary>
		/// Only sizes the five arrays. No style is created here, so BuildStyles must run before any
		/// Get result is used.
		/// </summary>
		internal StyleSetBuilder(C1InputPanel panel)
		{
			this.panel = panel;
			this.coreStyles = new HtmlStyle[StyleSetBuilder.coreStyleNames.Length];
			this.elementStyles = new HtmlStyle[StyleSetBuilder.elementStyleNames.Length];
			this.dropDownStyles = new HtmlStyle[StyleSetBuilder.dropDownStyleNames.Length];
			this.calendarStyles = new HtmlStyle[StyleSetBuilder.calendarStyleNames.Length];
			this.menuStyles = new HtmlStyle[StyleSetBuilder.menuStyleNames.Length];
		}

		/// <summary>
		/// Returns whatever the last SetCoreStyle call stored for this key. Before BuildStyles this
		/// is the array's default entry.
		/// </summary>
		internal HtmlStyle GetCoreStyle(XCoreStyles style)
		{
			return this.coreStyles[(int) style];
		}

		/// <summary>
		/// Names the style after its enum key before storing it. A null value throws at SetName,
		/// before the array is touched. Setting the same key again replaces the earlier style.
		/// </summary>
		internal void SetCoreStyle(XCoreStyles style, HtmlStyle value)
		{
			int index = (int) style;
			value.SetName(StyleSetBuilder.coreStyleNames[index]);
			this.coreStyles[(int) style] = value;
		}

		/// <summary>
		/// Same lookup as GetCoreStyle, over the element family.
		/// </summary>
		internal HtmlStyle GetElementStyle(XElementStyles style)
		{
			return this.elementStyles[(int) style];
		}
		
		/// <summary>
		/// Same naming-then-store order as SetCoreStyle, using the element enum's names.
		/// </summary>
		internal void SetElementStyle(XElementStyles style, HtmlStyle value)
		{
			int index = (int) style;
			value.SetName(StyleSetBuilder.elementStyleNames[index]);
			this.elementStyles[(int) style] = value;
		}

		/// <summary>
		/// Same lookup as GetCoreStyle, over the drop-down family.
		/// </summary>
		internal HtmlStyle GetDropDownStyle(XDropDownStyles style)
		{
			return this.dropDownStyles[(int) style];
		}
		
		/// <summary>
		/// Same naming-then-store order as SetCoreStyle, using the drop-down enum's names.
		/// </summary>
		internal void SetDropDownStyle(XDropDownStyles style, HtmlStyle value)
		{
			int index = (int) style;
			value.SetName(StyleSetBuilder.dropDownStyleNames[index]);
			this.dropDownStyles[(int) style] = value;
		}

		/// <summary>
		/// Same lookup as GetCoreStyle, over the calendar family.
		/// </summary>
		internal HtmlStyle GetCalendarStyle(XCalendarStyles style)
		{
			return this.calendarStyles[(int) style];
		}
		
		/// <summary>
		/// Same naming-then-store order as SetCoreStyle, using the calendar enum's names.
		/// </summary>
		internal void SetCalendarStyle(XCalendarStyles style, HtmlStyle value)
		{
			int index = (int) style;
			value.SetName(StyleSetBuilder.calendarStyleNames[index]);
			this.calendarStyles[(int) style] = value;
		}

		/// <summary>
		/// Same lookup as GetCoreStyle, over the menu family.
		/// </summary>
		internal HtmlStyle GetMenuStyle(XMenuStyles style)
		{
			return this.menuStyles[(int) style];
		}

		/// <summary>
		/// Same naming-then-store order as SetCoreStyle, using the menu enum's names.
		/// </summary>
		internal void SetMenuStyle(XMenuStyles style, HtmlStyle value)
		{
			int index = (int) style;
			value.SetName(StyleSetBuilder.menuStyleNames[index]);
			this.menuStyles[(int) style] = value;
		}

		internal C1InputPanel GetPanel()
		{
			return this.panel;
		}

		/// <summary>
		/// Returns the InputStyle taken at the last build, not the panel's current one. If the
		/// panel's InputStyle changes later, the two differ until BuildStyles runs again.
		/// </summary>
		internal InputStyle GetInputStyle()
		{
			return this.inputStyle;
		}

		/// <summary>
		/// Reads the zoom live from the panel. BuildStyles bakes the zoom into its fonts when it
		/// runs, so this value can differ from the zoom used by the built styles if the panel's
		/// zoom changed since.
		/// </summary>
		internal float GetFontZoomFactor()
		{
			return this.panel.FontZoomFactor;
		}

		/// <summary>
		/// Pixel conversion is done entirely by the panel. The builder adds no scaling of its own.
		/// </summary>
		internal int ScaleToPixels(int value)
		{
			return this.panel.ScaleToPixels(value);
		}

		/// <summary>
		/// Width and height are converted by the panel, for example spacing values such as (4, 2)
		/// used below.
		/// </summary>
		internal Size ToPixelSize(int width, int height)
		{
			return this.panel.ToPixelSize(width, height);
		}

		internal Size ToPixelSize(Size size)
		{
			return this.panel.ToPixelSize(size);
		}

		/// <summary>
		/// One value for all four sides, converted by the panel.
		/// </summary>
		internal BorderWidths GetThickness(int all)
		{
			return this.panel.GetThickness(all);
		}

		/// <summary>
		/// The first value applies to left and right, the second to top and bottom. For example,
		/// (7, 2) gives 7 at each side and 2 above and below.
		/// </summary>
		internal BorderWidths GetThickness(int horizontal, int vertical)
		{
			return this.panel.GetThickness(horizontal, vertical);
		}

		/// <summary>
		/// Sides are given in left, top, right, bottom order. For example, (0, 0, 0, 1) sets only a
		/// bottom thickness of 1.
		/// </summary>
		internal BorderWidths GetThickness(int left, int top, int right, int bottom)
		{
			return this.panel.GetThickness(left, top, right, bottom);
		}

		internal BorderWidths GetThickness(Padding padding)
		{
			// The Padding is unpacked into the same left, top, right, bottom order as the
			// four-value overload, so Padding(1, 2, 3, 4) becomes GetThickness(1, 2, 3, 4).
			return this.panel.GetThickness(padding.Left, padding.Top, padding.Right, padding.Bottom);
		}

		/// <summary>
		/// Rebuilds every style listed below from the panel's current InputStyle, font and zoom,
		/// replacing what those slots held before. Styles that only arrange content get
		/// PaintArgs.Empty. Styles whose look comes from the InputStyle get a PaintArgs filled from
		/// its color, brush and constant sets.
		/// </summary>
		internal void BuildStyles()
		{
			InputStyle inputStyle = this.panel.InputStyle;
			StyleColorSet colorSet = inputStyle.ColorSet;
			// The field is assigned before any style is created, so GetInputStyle already returns
			// the new InputStyle while the styles below are built.
			this.inputStyle = inputStyle;

			Font baseFont = this.panel.Font;
			// The text font is resolved once, from the Text entry of the font set, the panel's
			// base font and the zoom. It is then shared by every text-bearing style below that
			// calls SetFont(textFont).
			Font textFont = inputStyle.FontSet[StyleFont.Text].GetFont(baseFont, this.panel.FontZoomFactor);
			// Font-padding flag for the Text font, applied alongside textFont wherever the code
			// sets it.
			bool textFontPadding = inputStyle.FlagSet[StyleFlag.TextFontPadding];

			// Reused for each style that needs its own paint settings. Each use creates a new
			// PaintArgs bound to the style being built.
			PaintArgs painter;

			HtmlStyle style = new HtmlStyle(this);

			// Stretching both ways makes the content fill the cell, unlike the Center and Near
			// variants that follow.
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			this.SetCoreStyle(XCoreStyles.SpreadContents, style);
			// Layout-only style. Its paint args are set to PaintArgs.Empty after the style is
			// registered.
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Center);
			this.SetCoreStyle(XCoreStyles.MiddleAlignedContents, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Near);
			this.SetCoreStyle(XCoreStyles.TopAlignedContents, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// Centers the image both ways inside its cell.
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);
			this.SetCoreStyle(XCoreStyles.ImageCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			// ImageElement keeps every HtmlStyle default apart from its empty paint args.
			style = new HtmlStyle(this);

			/* XCoreStyles.ImageElement */
			this.SetCoreStyle(XCoreStyles.ImageElement, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// Same as ImageElement except for the flipped flag.
			style.SetFlipped(true);

			// Flipped image
			this.SetCoreStyle(XCoreStyles.ImageElementFlip, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetFont(textFont);
			style.SetFontPadding(textFontPadding);
			style.SetHorizontalArrange(ArrangeMode.Near);
			// HotkeyPrefix.Show draws the character after an ampersand as an underlined mnemonic,
			// so main input text shows access-key underlines.
			style.SetHotkeyPrefix(HotkeyPrefix.Show);
			// No word wrap, so the text stays on one line.
			style.SetWordWrap(false);

			// Main input element's text element
			this.SetCoreStyle(XCoreStyles.OuterText, style);

			// The clone keeps OuterText's font, font padding, Near arrangement, shown hotkey
			// prefix and disabled wrapping. It adds only a bottom padding of 1.
			style = style.Clone();
			style.SetPadding(this.GetThickness(0, 0, 0, 1));

			// Regular text element
			this.SetCoreStyle(XCoreStyles.NormalText, style);

			// Menu
			style = style.Clone();
			// Cloned from NormalText, so MenuText carries the same one-unit bottom padding as well
			// as the text font and the shown hotkey prefix.
			this.SetCoreStyle(XCoreStyles.MenuText, style);

			style = new HtmlStyle(this);
			// Header text uses its own font-set entry and its own padding flag, but the same base
			// font and zoom as the text font.
			style.SetFont(inputStyle.FontSet[StyleFont.HeaderText].GetFont(baseFont, this.panel.FontZoomFactor));
			style.SetFontPadding(inputStyle.FlagSet[StyleFlag.HeaderTextFontPadding]);
			style.SetHorizontalArrange(ArrangeMode.Near);
			// HotkeyPrefix.Hide still treats an ampersand as a prefix but draws no underline.
			style.SetHotkeyPrefix(HotkeyPrefix.Hide);
			style.SetPadding(this.GetThickness(0, 0, 0, 1));
			style.SetWordWrap(false);

			// Group header element's text element
			this.SetCoreStyle(XCoreStyles.HeaderText, style);

			style = new HtmlStyle(this);
			// Menu headers use a third font-set entry and flag, set up the same way as header
			// text.
			style.SetFont(inputStyle.FontSet[StyleFont.MenuHeader].GetFont(baseFont, this.panel.FontZoomFactor));
			style.SetFontPadding(inputStyle.FlagSet[StyleFlag.MenuHeaderFontPadding]);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetHotkeyPrefix(HotkeyPrefix.Hide);
			style.SetPadding(this.GetThickness(0, 0, 0, 1));
			style.SetWordWrap(false);

			// Menu header's text element
			this.SetCoreStyle(XCoreStyles.MenuHeaderText, style);

			style = new HtmlStyle(this);
			// Text cells keep text at the left edge and centered vertically.
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Item text cell
			this.SetCoreStyle(XCoreStyles.TextCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// One unit of padding on every side.
			style.SetPadding(this.GetThickness(1));
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);

			this.SetCoreStyle(XCoreStyles.BoxElement, style);

			style = new HtmlStyle(this);
			// Box text reuses the shared text font but sets no font-padding flag, so that setting
			// keeps its HtmlStyle default.
			style.SetFont(textFont);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetHotkeyPrefix(HotkeyPrefix.Hide);
			style.SetWordWrap(false);

			this.SetCoreStyle(XCoreStyles.BoxText, style);

			style = new HtmlStyle(this);
			// The background image is drawn once and centered, not tiled.
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);

			this.SetCoreStyle(XCoreStyles.DropDownArrow, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			// The outer panel padding comes from a shared constant and still goes through the
			// panel's conversion.
			style.SetPadding(this.GetThickness(InputConstants.InputPanelPadding));

			// Main element
			this.SetElementStyle(XElementStyles.InputPanel, style);

			style = new HtmlStyle(this);
			// Gap between child elements: 4 across and 2 down, converted to pixels by the panel.
			style.SetSpacing(this.ToPixelSize(4, 2));

			// Main inner element
			this.SetElementStyle(XElementStyles.InnerPanel, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			// Two units of padding around check and radio elements.
			style.SetPadding(this.GetThickness(2));

			// Check element
			this.SetElementStyle(XElementStyles.CheckRadio, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Left-side check: 4 units of left padding only, arranged near and centered
			// vertically. The Right and Top variants below mirror this with right padding 4 and
			// top padding 2.
			style.SetPadding(this.GetThickness(4, 0, 0, 0));

			// Left side check element
			this.SetElementStyle(XElementStyles.CheckRadioLeft, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Far);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetPadding(this.GetThickness(0, 0, 4, 0));

			// Right side check element
			this.SetElementStyle(XElementStyles.CheckRadioRight, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Near);
			style.SetPadding(this.GetThickness(0, 2, 0, 0));

			// Top side check element
			this.SetElementStyle(XElementStyles.CheckRadioTop, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// Check glyph image drawn once and centered.
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);

			// Check image
			this.SetElementStyle(XElementStyles.CheckImage, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Circular flag for the radio outline. The inner image below sets the same flag
			// without any arrangement.
			style.SetCircular(true);

			// Radio button image
			this.SetElementStyle(XElementStyles.RadioButtonImage, style);

			style = new HtmlStyle(this);
			style.SetCircular(true);

			// Radio button inner image
			this.SetElementStyle(XElementStyles.RadioInnerImage, style);

			/// BUTTONS ///

			style = new HtmlStyle(this);
			// Button content is centered both ways.
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Right padding is one unit larger than the other three sides (left 4, top 4, right 5,
			// bottom 4).
			style.SetPadding(this.GetThickness(4, 4, 5, 4));
			// Gap of 4 both ways between a button's children, for example an image and its text.
			style.SetSpacing(this.ToPixelSize(4, 4));

			// Button inner element
			this.SetElementStyle(XElementStyles.ButtonInner, style);


			/// DROPDOWN ///

			style = new HtmlStyle(this);
			// The menu dock panel stretches vertically. Its padding of (2, 4) gives 2 at each side
			// and 4 above and below.
			style.SetVerticalArrange(ArrangeMode.Stretch);
			style.SetPadding(this.GetThickness(2, 4));

			// Menu dock panel
			this.SetElementStyle(XElementStyles.MenuDockPanel, style);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Image and text cells get 2 units of horizontal padding and none vertically.
			style.SetPadding(this.GetThickness(2, 0));

			// Menu image cell
			this.SetElementStyle(XElementStyles.MenuImageCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetPadding(this.GetThickness(2, 0));

			// Menu text cell
			this.SetElementStyle(XElementStyles.MenuTextCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Drop-down cell: 4 units of left padding and 2 of right padding.
			style.SetPadding(this.GetThickness(4, 0, 2, 0));

			// Menu drop down cell
			this.SetElementStyle(XElementStyles.MenuDropDownCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			// The split outer panel fills its space with a one-unit border area.
			style.SetPadding(this.GetThickness(1));

			// Combo's outer panel
			this.SetElementStyle(XElementStyles.SplitOuter, style);


			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Button part of a split control: left 1, top 3, right 2, bottom 3.
			style.SetPadding(this.GetThickness(1, 3, 2, 3));

			// Button part
			this.SetElementStyle(XElementStyles.SplitButton, style);


			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Drop-down part: left 4, top 3, right 3, bottom 3. The same padding is used for
			// ComboDropDown further down.
			style.SetPadding(this.GetThickness(4, 3, 3, 3));

			// Split combo's drop down button
			this.SetElementStyle(XElementStyles.SplitDropDown, style);

			// The separator has no layout settings. Its whole look comes from the background
			// painted below.
			style = new HtmlStyle(this);

			// Input separator
			this.SetElementStyle(XElementStyles.InputSeparator, style);
			painter = new PaintArgs(style);
			// Fill taken from the ItemSeparator color of the current color set.
			painter.SetBackground(colorSet.GetBackground(StyleColor.ItemSeparator));
			style.SetPaintArgs(painter);

			/// HEADERS ///

			// Group header panel
			style = new HtmlStyle(this);
			// Group header padding: 7 at each side, 2 above and below.
			style.SetPadding(this.GetThickness(7, 2));
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Headr outer panel
			this.SetElementStyle(XElementStyles.GroupHeaderOuter, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Gap of 6 across between the header's inner parts, for example the collapsing glyph
			// and the text.
			style.SetSpacing(this.ToPixelSize(6, 0));

			// Headr inner panel
			this.SetElementStyle(XElementStyles.GroupHeaderInner, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Collapsing button area
			this.SetElementStyle(XElementStyles.CollapsingCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);
			// Border and padding of (0, 1) add 1 above and below the glyph and nothing at the
			// sides.
			style.SetBorder(this.GetThickness(0, 1));
			style.SetPadding(this.GetThickness(0, 1));

			// Collapsing glyph
			this.SetElementStyle(XElementStyles.CollapsingGlyph, style);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetHorizontalArrange(ArrangeMode.Near);

			// Header text cell
			this.SetElementStyle(XElementStyles.HeaderTextCell, style);
			style.SetPaintArgs(PaintArgs.Empty);


			/// RADIO ///

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			// Option padding: left 5, top 3, right 6, bottom 4.
			style.SetPadding(this.GetThickness(5, 3, 6, 4));

			// Option element
			this.SetElementStyle(XElementStyles.OptionElement, style);

			style = new HtmlStyle(this);
			style.SetFont(textFont);
			style.SetFontPadding(textFontPadding);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetWordWrap(false);
			// HotkeyPrefix.None draws an ampersand as a literal character, unlike the Show and
			// Hide styles above.
			style.SetHotkeyPrefix(HotkeyPrefix.None);

			// Option element's text element
			this.SetElementStyle(XElementStyles.OptionText, style);


			/// TRACKS ///


			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Horizontal trackbar: stretches across and centers vertically. The vertical trackbar
			// below swaps both the arrangement and the padding.
			style.SetPadding(this.GetThickness(2, 3, 2, 2));

			// Horizontal trackbar
			this.SetElementStyle(XElementStyles.TrackBarHorizontal, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			style.SetPadding(this.GetThickness(3, 2, 2, 2));

			// Vertical trackbar
			this.SetElementStyle(XElementStyles.TrackBarVertical, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// Horizontal dock stretches vertically only. The vertical dock below stretches
			// horizontally only.
			style.SetVerticalArrange(ArrangeMode.Stretch);

			// Trackbar dock panel
			this.SetElementStyle(XElementStyles.TrackBarDockHorizontal, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);

			// Trackbar dock panel
			this.SetElementStyle(XElementStyles.TrackBarDockVertical, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);

			// Trackbar button
			style.SetBorder(this.GetThickness(4));
			// Trackbar button: a border of 4 and padding of 4 on every side around a centered,
			// non-repeating background image.
			style.SetPadding(this.GetThickness(4));
			this.SetElementStyle(XElementStyles.TrackBarButton, style);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Sliders align to the start of their track: left for horizontal and top for vertical,
			// centered on the other axis.
			style.SetHorizontalArrange(ArrangeMode.Near);

			// Horizontal slider
			this.SetElementStyle(XElementStyles.TrackBarSliderHorizontal, style);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Near);
			style.SetHorizontalArrange(ArrangeMode.Center);

			// Vertical slider
			this.SetElementStyle(XElementStyles.TrackBarSliderVertical, style);

			// Thumb keeps all HtmlStyle defaults.
			style = new HtmlStyle(this);

			// Trackbar thumb
			this.SetElementStyle(XElementStyles.TrackBarThumb, style);

			/// PROGRESSS ///

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Padding is taken as-is from the style's ProgressBarPadding constant and wrapped in
			// BorderWidths, without going through the panel's GetThickness.
			style.SetPadding(new BorderWidths(inputStyle.ConstSet[StyleConst.ProgressBarPadding]));

			// Progress bar outer element.
			this.SetElementStyle(XElementStyles.ProgressBarOuter, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// Two units between the progress bar's frame and its fill.
			style.SetPadding(this.GetThickness(2));

			// Progress bar inner element.
			this.SetElementStyle(XElementStyles.ProgressBarInner, style);

			style = new HtmlStyle(this);
			// The fill's background is stretched to its bounds.
			style.SetBackgroundAlignment(BackgroundAlignment.Stretch);

			// Progress bar progress element
			this.SetElementStyle(XElementStyles.ProgressBarProgress, style);


			/// SPINNER ///

			style = new HtmlStyle(this);
			style.SetFont(textFont);
			// Text box: the shared text font, padding left 4, top 4, right 3, bottom 5, and
			// top-aligned content.
			style.SetPadding(this.GetThickness(4, 4, 3, 5));
			style.SetVerticalArrange(ArrangeMode.Near);

			this.SetElementStyle(XElementStyles.TextBoxElement, style);

			style = new HtmlStyle(this);
			// One unit of padding around the spinner's inner element.
			style.SetPadding(this.GetThickness(1));

			// Spinner inner element
			this.SetElementStyle(XElementStyles.UpDownElement, style);

			style = new HtmlStyle(this);
			style.SetFont(textFont);
			// Spinner text: left 3, top 3, right 2, bottom 4, centered vertically, on one line,
			// with hidden hotkey prefixes. ComboTextBox below uses the same settings.
			style.SetPadding(this.GetThickness(3, 3, 2, 4));
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetHotkeyPrefix(HotkeyPrefix.Hide);
			style.SetWordWrap(false);

			// Spinner text element
			this.SetElementStyle(XElementStyles.UpDownTextBox, style);


			style = new HtmlStyle(this);

			// Spinner inner element
			style.SetPadding(this.GetThickness(1, 0, 0, 0));
			// One unit of left padding separates the spin buttons from the text.
			this.SetElementStyle(XElementStyles.SpinPanel, style);

			style = new HtmlStyle(this);
			// Each spin button gets 4 units of horizontal padding and is centered vertically.
			style.SetPadding(this.GetThickness(4, 0));
			style.SetVerticalArrange(ArrangeMode.Center);

			// Spin up button element
			this.SetElementStyle(XElementStyles.SpinUpButton, style);

			style = new HtmlStyle(this);
			style.SetPadding(this.GetThickness(4, 0));
			style.SetVerticalArrange(ArrangeMode.Center);

			// Spin down button element
			this.SetElementStyle(XElementStyles.SpinDownButton, style);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);
			// Arrow border and padding of (1, 0) add 1 at the left and right only.
			style.SetBorder(this.GetThickness(1, 0));
			style.SetPadding(this.GetThickness(1, 0));

			// Spin up arrow
			this.SetElementStyle(XElementStyles.SpinUpArrow, style);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);
			style.SetBorder(this.GetThickness(1, 0));
			style.SetPadding(this.GetThickness(1, 0));

			// Spin down arrow
			this.SetElementStyle(XElementStyles.SpinDownArrow, style);

			/// DROP DOWN PANE ///


			style = new HtmlStyle(this);
			style.SetFont(textFont);
			// Combo text: same padding, arrangement, prefix and wrap settings as UpDownTextBox.
			style.SetPadding(this.GetThickness(3, 3, 2, 4));
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetHotkeyPrefix(HotkeyPrefix.Hide);
			style.SetWordWrap(false);

			// Combo box
			this.SetElementStyle(XElementStyles.ComboTextBox, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetPadding(this.GetThickness(4, 3, 3, 3));

			// Combo drop down button
			this.SetElementStyle(XElementStyles.ComboDropDown, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			// The date picker's drop-down button uses top and bottom padding of 1, against 3 for
			// the combo button.
			style.SetPadding(this.GetThickness(3, 1, 2, 1));

			// Picker drop down button
			this.SetElementStyle(XElementStyles.DatePickerDropDown, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			// Input image cell: stretched both ways with two units of padding, layout only.
			style.SetPadding(this.GetThickness(2));

			this.SetElementStyle(XElementStyles.InputImage, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);

			this.SetElementStyle(XElementStyles.ImageElement, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// Navigator buttons: 4 units of padding on every side, content centered.
			style.SetPadding(this.GetThickness(4));
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);

			this.SetElementStyle(XElementStyles.NavigatorButton, style);

			/// SCROLL ///


			style = new HtmlStyle(this);

			// Vertical scrollbar
			this.SetDropDownStyle(XDropDownStyles.VScrollBar, style);
			// The vertical scrollbar container keeps default layout and gets empty paint args.
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			// Arrow image drawn once and centered in its button.
			style.SetBackgroundAlignment(BackgroundAlignment.Center);

			// Vertical scrollbar's up/down arrows
			this.SetDropDownStyle(XDropDownStyles.VScrollArrow, style);

			style = new HtmlStyle(this);
			// The scroll button centers its arrow both ways.
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Grip's buttons
			this.SetDropDownStyle(XDropDownStyles.VScrollBarButton, style);

			// Thumb and page keep all HtmlStyle defaults.
			style = new HtmlStyle(this);

			// Grip's thumb
			this.SetDropDownStyle(XDropDownStyles.VScrollBarThumb, style);

			style = new HtmlStyle(this);

			// Grip's page
			this.SetDropDownStyle(XDropDownStyles.VScrollBarPage, style);

			// The horizontal scrollbar styles below repeat the vertical set one for one.
			style = new HtmlStyle(this);

			// Horizontal scrollbar
			this.SetDropDownStyle(XDropDownStyles.HScrollBar, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);

			// Horizontal scrollbar's left/right arrows
			this.SetDropDownStyle(XDropDownStyles.HScrollArrow, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Grip's arrows
			this.SetDropDownStyle(XDropDownStyles.HScrollBarButton, style);

			style = new HtmlStyle(this);

			// Grip's thumb
			this.SetDropDownStyle(XDropDownStyles.HScrollBarThumb, style);

			style = new HtmlStyle(this);

			// Grip's page
			this.SetDropDownStyle(XDropDownStyles.HScrollBarPage, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Near);
			style.SetPadding(this.GetThickness(0, 2, 0, 0));
			// SizeNS shows the vertical resize cursor over the grip panel.
			style.SetCursor(Cursors.SizeNS);

			this.SetDropDownStyle(XDropDownStyles.ComboGripPanel, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Near);
			// Same as the grip panel but with top padding 1 instead of 2.
			style.SetPadding(this.GetThickness(0, 1, 0, 0));
			style.SetCursor(Cursors.SizeNS);

			this.SetDropDownStyle(XDropDownStyles.ComboGripTopPanel, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// The handle is centered with no repeat setting, so the background repeat stays at its
			// HtmlStyle default.
			style.SetBackgroundAlignment(BackgroundAlignment.Center);

			// Drop down grip handle
			this.SetDropDownStyle(XDropDownStyles.ComboGripHandle, style);

			style = new HtmlStyle(this);
			// The drop-down panel stretches horizontally only.
			style.SetHorizontalArrange(ArrangeMode.Stretch);

			// Drop down panel
			this.SetDropDownStyle(XDropDownStyles.Panel, style);
			style.SetPaintArgs(PaintArgs.Empty);


			/// CALENDAR ///


			style = new HtmlStyle(this);
			// Two units of padding around the calendar grid.
			style.SetPadding(this.GetThickness(2));

			// Grid cell
			this.SetCalendarStyle(XCalendarStyles.PaneGrid, style);
			style.SetPaintArgs(PaintArgs.Empty);

			/// Header

			style = new HtmlStyle(this);
			// A bottom margin of 3 separates the header from the grid below it.
			style.SetMargin(this.GetThickness(0, 0, 0, 3));
			style.SetPadding(this.GetThickness(2));
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Stretch);

			this.SetCalendarStyle(XCalendarStyles.Header, style);
			painter = new PaintArgs(style);
			// The header fill comes from the brush set, not the color set used by the separators.
			painter.SetBackground(inputStyle.BrushSet.GetBackground(StyleBrush.CalendarHeader));
			style.SetPaintArgs(painter);


			style = new HtmlStyle(this);
			style.SetFont(textFont);
			style.SetFontPadding(textFontPadding);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);

			this.SetCalendarStyle(XCalendarStyles.HeaderText, style);
			painter = new PaintArgs(style);
			// Header text color comes from the CalendarHeaderText color. The text is centered both
			// ways.
			painter.SetForeColor(inputStyle.ColorSet[StyleColor.CalendarHeaderText]);
			style.SetPaintArgs(painter);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Previous button padding: left 5, top 5, right 6, bottom 5. NextButton mirrors this
			// with 6 on the left and 5 on the right.
			style.SetPadding(this.GetThickness(5, 5, 6, 5));
			this.SetCalendarStyle(XCalendarStyles.PrevButton, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);

			style.SetPadding(this.GetThickness(6, 5, 5, 5));
			this.SetCalendarStyle(XCalendarStyles.NextButton, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			// Arrow image drawn once and centered.
			style.SetBackgroundAlignment(BackgroundAlignment.Center);
			this.SetCalendarStyle(XCalendarStyles.PrevNextArrow, style);

			/// Day headers.
			style = new HtmlStyle(this);
			// Day-name header: right-aligned, padding left 4, top 1, right 4, bottom 2.
			style.SetPadding(this.GetThickness(4, 1, 4, 2));
			style.SetFont(textFont);
			style.SetFontPadding(textFontPadding);
			style.SetHorizontalArrange(ArrangeMode.Far);
			style.SetVerticalArrange(ArrangeMode.Center);
			this.SetCalendarStyle(XCalendarStyles.DayHeader, style);
			painter = new PaintArgs(style);
			// Border width of 1 at the bottom only, drawn with the MenuSeparator brush under the
			// day names.
			painter.SetBorderWidths(this.GetThickness(0, 0, 0, 1));
			painter.SetBorderBrush(inputStyle.ColorSet.GetBrush(StyleColor.MenuSeparator));
			// Day-name text color comes from CalendarText.
			painter.SetForeColor(inputStyle.ColorSet[StyleColor.CalendarText]);
			style.SetPaintArgs(painter);

			/// Days.
			style = new HtmlStyle(this);
			// Day, DayToday and DayTrail are built with identical settings as separate entries:
			// padding left 0, top 2, right 4, bottom 2, right-aligned, on one line.
			style.SetPadding(this.GetThickness(0, 2, 4, 2));
			style.SetFont(textFont);
			style.SetFontPadding(textFontPadding);
			style.SetHorizontalArrange(ArrangeMode.Far);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetWordWrap(false);
			this.SetCalendarStyle(XCalendarStyles.Day, style);

			style = new HtmlStyle(this);
			style.SetPadding(this.GetThickness(0, 2, 4, 2));
			style.SetFont(textFont);
			style.SetFontPadding(textFontPadding);
			style.SetHorizontalArrange(ArrangeMode.Far);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetWordWrap(false);
			this.SetCalendarStyle(XCalendarStyles.DayToday, style);

			style = new HtmlStyle(this);
			style.SetPadding(this.GetThickness(0, 2, 4, 2));
			style.SetFont(textFont);
			style.SetFontPadding(textFontPadding);
			style.SetHorizontalArrange(ArrangeMode.Far);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetWordWrap(false);
			this.SetCalendarStyle(XCalendarStyles.DayTrail, style);

			style = new HtmlStyle(this);
			// Normal and focused day cells both stretch their content both ways.
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			this.SetCalendarStyle(XCalendarStyles.DayCell, style);


			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			this.SetCalendarStyle(XCalendarStyles.DayCellFocused, style);


			style = new HtmlStyle(this);
			// Bottom row: 4 units of top padding, content centered horizontally.
			style.SetPadding(this.GetThickness(0, 4, 0, 0));
			style.SetHorizontalArrange(ArrangeMode.Center);
			this.SetCalendarStyle(XCalendarStyles.BottomCell, style);
			painter = new PaintArgs(style);
			// A top-only border of 1 in the MenuSeparator brush separates the bottom row from the
			// days.
			painter.SetBorderWidths(this.GetThickness(0, 1, 0, 0));
			painter.SetBorderBrush(inputStyle.ColorSet.GetBrush(StyleColor.MenuSeparator));
			style.SetPaintArgs(painter);


			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Gap of 6 across between the parts of the "today" row.
			style.SetSpacing(this.ToPixelSize(6, 0));

			this.SetCalendarStyle(XCalendarStyles.TodayDemo, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetFont(textFont);
			style.SetFontPadding(textFontPadding);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);

			this.SetCalendarStyle(XCalendarStyles.TodayDemoText, style);
			painter = new PaintArgs(style);
			// Same CalendarText color as the day names.
			painter.SetForeColor(inputStyle.ColorSet[StyleColor.CalendarText]);
			style.SetPaintArgs(painter);


			/// MENUS ///

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Menu items stretch across, are centered vertically and get 2 units of padding.
			style.SetPadding(this.GetThickness(2));

			// Menu item
			this.SetMenuStyle(XMenuStyles.MenuItem, style);

			style = new HtmlStyle(this);
			style.SetPadding(this.GetThickness(2));
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Menu image cell
			this.SetMenuStyle(XMenuStyles.MenuImageCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);
			// Toggle image cell: border 4 and padding 2 on every side around a centered,
			// non-repeating background.
			style.SetBorder(this.GetThickness(4));
			style.SetPadding(this.GetThickness(2));

			// Menu toggle image's image cell
			this.SetMenuStyle(XMenuStyles.MenuToggleImageCell, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Label cell: 5 units at each side and none above or below.
			style.SetPadding(this.GetThickness(5, 0));

			// Menu label cell
			this.SetMenuStyle(XMenuStyles.MenuLabelCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);

			// Menu split panel
			this.SetMenuStyle(XMenuStyles.MenuSplit, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Menu split button part: left 2, top 2, right 1, bottom 2.
			style.SetPadding(this.GetThickness(2, 2, 1, 2));

			// Button part
			this.SetMenuStyle(XMenuStyles.MenuSplitButton, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Split drop-down: left 7, top 3, right 7, bottom 2.
			style.SetPadding(this.GetThickness(7, 3, 7, 2));

			// Menu split drop down button
			this.SetMenuStyle(XMenuStyles.MenuSplitDropDown, style);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			// Submenu arrow cell: left 7, top 1, right 5, bottom 0.
			style.SetPadding(this.GetThickness(7, 1, 5, 0));

			// Sub menu arrow cell
			this.SetMenuStyle(XMenuStyles.SubmenuArrowCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetBackgroundRepeat(BackgroundRepeat.NoRepeat);
			// Unlike the other arrow images, this one uses BackgroundAlignment.Default rather than
			// Center.
			style.SetBackgroundAlignment(BackgroundAlignment.Default);

			// Sub menu arrow element
			this.SetMenuStyle(XMenuStyles.SubmenuArrowElement, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			// The scrolling stack fills across and keeps its content at the top.
			style.SetVerticalArrange(ArrangeMode.Near);

			// Drop menu scrolling stack panel's outer panel
			this.SetMenuStyle(XMenuStyles.ScrollableStack, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Center);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Stack scrolling button
			this.SetMenuStyle(XMenuStyles.StackScrollButton, style);

			style = new HtmlStyle(this);
			// Only the "previous" arrow gets a top margin of 1. The "next" arrow below has no
			// margin.
			style.SetMargin(this.GetThickness(0, 1, 0, 0));
			style.SetBackgroundAlignment(BackgroundAlignment.Center);

			// Stack scrolling arrow
			this.SetMenuStyle(XMenuStyles.StackScrollArrowVPrev, style);

			style = new HtmlStyle(this);
			style.SetBackgroundAlignment(BackgroundAlignment.Center);

			// Stack scrolling arrow
			this.SetMenuStyle(XMenuStyles.StackScrollArrowVNext, style);

			style = new HtmlStyle(this);

			// Menu item separator
			style.SetMargin(this.GetThickness(inputStyle.ConstSet[StyleConst.MenuSeparatorLeftPadding], 1, 0, 1));
			// Separator margin: left from the MenuSeparatorLeftPadding constant, top 1, right 0,
			// bottom 1.
			this.SetMenuStyle(XMenuStyles.ItemSeparator, style);

			painter = new PaintArgs(style);
			// Filled with the MenuSeparator background of the color set.
			painter.SetBackground(colorSet.GetBackground(StyleColor.MenuSeparator));
			style.SetPaintArgs(painter);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Near);

			this.SetMenuStyle(XMenuStyles.GroupHeader, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			// Menu group header padding: 4 at each side and 2 above and below, against (7, 2) for
			// the panel's group headers.
			style.SetPadding(this.GetThickness(4, 2));
			style.SetHorizontalArrange(ArrangeMode.Near);
			style.SetVerticalArrange(ArrangeMode.Center);

			// Headr outer panel
			this.SetMenuStyle(XMenuStyles.GroupHeaderOuter, style);

			style = new HtmlStyle(this);
			style.SetHorizontalArrange(ArrangeMode.Stretch);
			style.SetVerticalArrange(ArrangeMode.Stretch);
			// Gap of 1 across between the header's inner parts, where the panel's version uses 6.
			style.SetSpacing(this.ToPixelSize(1, 0));

			// Headr inner panel
			this.SetMenuStyle(XMenuStyles.GroupHeaderInner, style);
			style.SetPaintArgs(PaintArgs.Empty);

			style = new HtmlStyle(this);
			style.SetVerticalArrange(ArrangeMode.Center);
			style.SetHorizontalArrange(ArrangeMode.Near);
			// Menu header text cell: 6 units at each side, left-aligned and centered vertically.
			style.SetPadding(this.GetThickness(6, 0));

			// Header text cell
			this.SetMenuStyle(XMenuStyles.HeaderTextCell, style);
			style.SetPaintArgs(PaintArgs.Empty);

		}
	}
}
