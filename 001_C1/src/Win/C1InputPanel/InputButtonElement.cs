using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.C1InputPanel;
using System.Diagnostics;

namespace C1.Win.C1InputPanel
{
	#region InputButtonElement
	internal class InputButtonElement : IInputElement, IImageOptions
	{
		/// <summary>
		/// Toggle element already containing children elements.
		/// </summary>
		private ToggleButtonElement _inputLayout;

		/// <summary>
		/// Element that wraps image elements.
		/// </summary>
		private C1.Framework.DragHandlerBase _imageCell;

		/// <summary>
		/// Element with button image.
		/// </summary>
		private ImageStyleApplier _image;

		/// <summary>
		/// Element that wraps text elements.
		/// </summary>
		private C1.Framework.DragHandlerBase _textCell;

		/// <summary>
		/// Element that shows button text.
		/// </summary>
		private C1.Framework.LabelCell _text;

		/// <summary>
		/// Layout that is used to arrange elements when the button is shown as a menu item.
		/// </summary>
		private C1.Framework.DockPanel _inputTableLayout;

		/// <summary>
		/// Button arrow element holder.
		/// </summary>
		private C1.Framework.DragHandlerBase _arrowCell;

		/// <summary>
		/// Button image.
		/// </summary>
		private Image _rawImage;

		/// <summary>
		/// Image size.
		/// </summary>
		private Size _imageSize = InputUtil.NotSetSize;

		/// <summary>
		/// Image alignment.
		/// </summary>
		private InputImageAlignment _imageAlignment = InputImageAlignment.MiddleCenter;

		/// <summary>
		/// Scaling mode for the image.
		/// </summary>
		private InputImageScaling _imageLayout = InputImageScaling.Scale;

		/// <summary>
		/// Image index.
		/// </summary>
		private int _imageIndex = -1;

		/// <summary>
		/// Image key.
		/// </summary>
		private string _imageKey = string.Empty;

		/// <summary>
		/// Creates <see cref="InputButtonElement"/> object.
		/// </summary>
		/// <param name="button">Button this element wraps.</param>
		internal InputButtonElement(InputButton button) : base(button)
		{
		}

		/// <summary>
		/// Performs actual job of creating button.
		/// </summary>
		protected override void CreateChildren()
		{
			base.CreateChildren();

			// Horizontal scaling is enabled before the child elements exist, so the button can
			// stretch to the width it is given.
			ArrangeHorzScale(true);

			// Image and text sit inside the toggle element, so pressed, hot and checked states and
			// their painting apply to the whole button face.
			_inputLayout = new ToggleButtonElement(this);

			_imageCell = new C1.Framework.DragHandlerBase();
			_image = new ImageStyleApplier(this, false);

			_textCell = new C1.Framework.DragHandlerBase();
			_text = new ElidedTextElement(this);
			// Text starts empty rather than null, so mnemonic matching and layout have a string to
			// work with before the component assigns one.
			_text.Text = string.Empty;

			_inputLayout.Children.Add(_imageCell);
			_inputLayout.Children.Add(_textCell);
			_imageCell.Children.Add(_image);
			_textCell.Children.Add(_text);

			Children.Add(_inputLayout);
		}

		/// <summary>
		/// Rearranges child elements to the menu item layout.
		/// </summary>
		private void SetupTableElements()
		{
			_inputTableLayout = new C1.Framework.DockPanel();
			_arrowCell = new C1.Framework.DragHandlerBase();

			// The image and text cells are moved from the toggle element into the dock panel; the
			// toggle element keeps only the panel as its child.
			_inputLayout.Children.Clear();
			_inputLayout.Children.Add(_inputTableLayout);

			// Docking order matters: image and arrow cells claim their edges first, then the text
			// cell fills the space left between them.
			_inputTableLayout.AddElement(_imageCell, DockStyle.Left);
			_inputTableLayout.AddElement(_arrowCell, DockStyle.Right);
			_inputTableLayout.AddElement(_textCell, DockStyle.Fill);

			// In a menu a checked, pressed toggle shows its state on the image cell, so the
			// pressed state moves there before the inner element is released.
			if (_inputLayout.IsOn && _inputLayout.IsPressed)
				_imageCell.Pressed = true;
			
			_inputLayout.Pressed = false;
			// A menu item never shows a drop-down part of its own; its submenu arrow takes that
			// place.
			IsDropDownButton = false;
		}

		#region Properties

		/// <summary>
		/// Returns image size for the button.
		/// </summary>
		Size IImageOptions.ImageSize
		{
			// Menu items ignore the button's image size, alignment and scaling; the image is
			// scaled to 16x16 elsewhere, so neutral values are reported here.
			get { return !IsMenuItem ? ImageSize : InputUtil.NotSetSize; }
		}

		/// <summary>
		/// Returns image alignment.
		/// </summary>
		InputImageAlignment IImageOptions.ImageAlignment
		{
			get { return !IsMenuItem ? ImageAlignment : InputImageAlignment.MiddleCenter; }
		}

		/// <summary>
		/// Returns image scaling.
		/// </summary>
		InputImageScaling IImageOptions.ImageScaling
		{
			get { return !IsMenuItem ? ImageScaling : InputImageScaling.Scale; }
		}

		/// <summary>
		/// Returns button.
		/// </summary>
		internal InputButton Button
		{
			get { return (InputButton)Component; }
		}

		/// <summary>
		/// Toggle element already containing children elements.
		/// </summary>
		internal ToggleButtonElement ToggleElement
		{
			get { return _inputLayout; }
		}

		/// <summary>
		/// Image element.
		/// </summary>
		internal C1.Framework.DragHandlerBase ImageContainer
		{
			get { return _imageCell; }
		}

		/// <summary>
		/// Text element.
		/// </summary>
		internal string Text
		{
			get { return _text.Text; }
			set { _text.Text = value; }
		}

		/// <summary>
		/// Image shown in the image element.
		/// </summary>
		internal Image CellImage
		{
			get { return _image.Image; }
			set { _image.SetImage(value); }
		}

		/// <summary>
		/// Button image.
		/// </summary>
		internal Image Image
		{
			get { return _rawImage; }
			set
			{
				// Assigning the same image instance again does not raise a state change, so no
				// restyle is forced.
				if (!object.ReferenceEquals(_rawImage, value))
				{
					_rawImage = value;
					RaiseStateChanged();
				}
			}
		}

		/// <summary>
		/// Image index.
		/// </summary>
		internal int ImageIndex
		{
			get
			{
				return _imageIndex;
			}
			set
			{
				// A negative index clears only the index and leaves any image key in place; a
				// non-negative index replaces the key.
				if (value != _imageIndex)
				{
					// Assignment of image index clears image key.
					if (value >= 0)
						_imageKey = string.Empty;
					_imageIndex = value;
					RaiseStateChanged();
				}
			}
		}

		/// <summary>
		/// Image key.
		/// </summary>
		internal string ImageKey
		{
			get
			{
				return _imageKey;
			}
			set
			{
				// An empty key clears only the key and leaves the index in place. A null value
				// throws when its Length is read.
				if (value != _imageKey)
				{
					// Assignment of image key clears image index.
					if (value.Length > 0)
						_imageIndex = -1;
					_imageKey = value;
					RaiseStateChanged();
				}
			}
		}

		/// <summary>
		/// Image size.
		/// </summary>
		internal Size ImageSize
		{
			get
			{
				return _imageSize;
			}
			set
			{
				// Width and height are compared separately, so only a real size change triggers a
				// restyle.
				if ((_imageSize.Width != value.Width) || (_imageSize.Height != value.Height))
				{
					_imageSize = value;
					RaiseStateChanged();
				}
			}
		}

		/// <summary>
		/// Image alignment.
		/// </summary>
		internal InputImageAlignment ImageAlignment
		{
			get
			{
				return _imageAlignment;
			}
			set
			{
				if (_imageAlignment != value)
				{
					_imageAlignment = value;
					RaiseStateChanged();
				}
			}
		}

		/// <summary>
		/// Scaling mode for the image.
		/// </summary>
		internal InputImageScaling ImageScaling
		{
			get
			{
				return _imageLayout;
			}
			set
			{
				if (_imageLayout != value)
				{
					_imageLayout = value;
					RaiseStateChanged();
				}
			}
		}

		internal bool IsChecked
		{
			get { return _inputLayout.IsOn; }
			set { _inputLayout.IsOn = value; }
		}
		
		internal bool IsPressed
		{
			get { return _inputLayout.IsPressed; }
			set { _inputLayout.IsPressed = value; }
		}

		#endregion

		#region IElementState
		/// <summary>
		/// Gets or sets item index.
		/// </summary>
		internal override int ItemIndex
		{
			// -1 is reported while the toggle element has no layout index, so callers see one "not
			// set" value.
			get { return !_inputLayout.HasNoItemIndex ? _inputLayout.LayoutItemIndex : -1; }
			set { _inputLayout.SetLayoutItemIndex(value); }
		}

		/// <summary>
		/// Gets or sets item offset.
		/// </summary>
		internal override int ItemOffset
		{
			get { return !_inputLayout.HasNoItemOffset ? _inputLayout.LayoutItemOffset : -1; }
			set { _inputLayout.SetLayoutItemOffset(value); }
		}

		/// <summary>
		/// Gets the element that represents the button.
		/// </summary>
		internal override Cell Element
		{
			get { return _inputLayout; }
		}

		#endregion

		#region Skin support

		/// <summary>
		/// Applies state-dependent appearance to the named element.
		/// </summary>
		protected override bool ApplyNamedElement(PaintArgs args, Cell cell)
		{
			ToggleButtonElement layout = _inputLayout;
			InputStyle style = ((StyleSetBuilder)args.Source).GetInputStyle();
			StyleColorSet colors = style.ColorSet;

			switch (args.Name)
			{
				case "ButtonInner":
					args.SetBorders(new BorderWidths(1, 1, 1, 1));
					// Painting precedence: a live press first, then a checked toggle, then hot,
					// then enabled, then disabled. A hot, checked toggle is drawn as pressed.
					if (layout.Pressed)
					{
						args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonPressedBorder));
						args.SetBackground(style.BrushSet.GetBrush(StyleBrush.ButtonPressed));
					}
					else if (layout.IsOn && layout.IsPressed)
					{
						if (layout.Hot)
						{
							args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonPressedBorder));
							args.SetBackground(style.BrushSet.GetBrush(StyleBrush.ButtonPressed));
						}
						else
						{
							args.SetBorderBrush(colors.GetBrush(IsEnabled ? StyleColor.ButtonToggledBorder : StyleColor.ButtonToggledDisabledBorder));
							args.SetBackground(style.BrushSet.GetBrush(StyleBrush.ButtonToggled));
						}
					}
					else if (layout.Hot)
					{
						args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonHotBorder));
						args.SetBackground(style.BrushSet.GetBrush(StyleBrush.ButtonHot));
					}
					else if (IsEnabled)
					{
						args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonBorder));
						args.SetBackground(style.BrushSet.GetBrush(StyleBrush.Button));
					}
					else
					{
						args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonDisabledBorder));
						args.SetBackground(style.BrushSet.GetBrush(StyleBrush.ButtonDisabled));
					}
					return true;

				case "MenuItem":
					if (layout.Hot)
						args.SetBackground(style.BrushSet.GetBrush(StyleBrush.MenuHot));
					return true;

				case "NormalText":
					// Follows the same precedence as ButtonInner, so text color always matches the
					// background drawn under it.
					if (layout.Pressed)
					{
						args.SetForeColor(Component.Style.GetForeColor(colors[StyleColor.ButtonPressedText]));
					}
					else if (layout.IsOn && layout.IsPressed)
					{
						if (layout.Hot)
							args.SetForeColor(Component.Style.GetForeColor(colors[StyleColor.ButtonPressedText]));
						else if (IsEnabled)
							args.SetForeColor(Component.Style.GetForeColor(colors[StyleColor.ButtonToggledText]));
						else
							args.SetForeColor(colors[StyleColor.ButtonDisabledText]);
					}
					else if (layout.Hot)
					{
						args.SetForeColor(Component.Style.GetForeColor(colors[StyleColor.ButtonHotText]));
					}
					else if (IsEnabled)
					{
						args.SetForeColor(Component.Style.GetForeColor(colors[StyleColor.ButtonText]));
					}
					else
					{
						args.SetForeColor(colors[StyleColor.ButtonDisabledText]);
					}
					return true;

				case "MenuText":
					if (IsEnabled)
					{
						if (layout.Hot)
							args.SetForeColor(Component.Style.GetForeColor(colors[StyleColor.MenuHotText]));
						else
							args.SetForeColor(Component.Style.GetForeColor(colors[StyleColor.MenuText]));
					}
					else
					{
						args.SetForeColor(colors[StyleColor.MenuDisabledText]);
					}
					return true;

				case "MenuToggleImageCell":
					if (layout.IsOn)
					{
						// The check mark is drawn only when no image is shown; with an image, the
						// border and background alone mark the checked item.
						if (layout.IsPressed || layout.Pressed)
						{
							if (CellImage == null)
								args.SetImage(style.GlyphSet.GetColored(StyleGlyph.MenuCheckMark, colors[StyleColor.MenuCheckMark], false));
							args.SetBorders(new BorderWidths(1));
							args.SetBorderBrush(colors.GetBrush(StyleColor.MenuCheckBoxBorder));
							args.SetBackground(style.BrushSet.GetBrush(StyleBrush.MenuCheckBox));
						}
					}
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Called to match current state of the element to the style schema.
		/// </summary>
		internal override void ApplyStyle(StyleSetBuilder builder)
		{
			// On a switch from theme to style painting, the inner pressed flag is cleared, because
			// style painting shows a held toggle through IsPressed rather than Pressed.
			if (!UsesInputStyle)
			{
				UsesInputStyle = true;
				_inputLayout.Pressed = false;
			}

			// Style property notifications are suspended while the many style assignments below
			// are made.
			SuspendStylePropertyChanged();

			InputStyle inputStyle = builder.GetInputStyle();
			// The state image is rebuilt on every style pass, so changes to the image, index or
			// key are picked up here.
			CellImage = ConvertToStateImage(Image, ImageIndex, ImageKey);
			ElementStyle componentStyle = Component.Style;

			if (IsInMenu)
			{
				if (!IsMenuItem)
				{
					// The switch to menu layout happens once; IsMenuItem stops SetupTableElements
					// from building the dock panel a second time.
					SetupTableElements();
					IsMenuItem = true;
				}

				CellImage = InputUtil.ScaleImageTo16x16(CellImage);

				Style = builder.GetCoreStyle(XCoreStyles.SpreadContents);

				_inputLayout.Style = builder.GetMenuStyle(XMenuStyles.MenuItem);

				_inputTableLayout.Style = builder.GetCoreStyle(XCoreStyles.SpreadContents);

				_imageCell.Style = builder.GetMenuStyle(XMenuStyles.MenuToggleImageCell);
				// The image column is 16x16 at the current scale, which matches the image scaled
				// just above.
				_imageCell.Size = _imageCell.Alignment.ApplyContentWidth(builder.ToPixelSize(16, 16));

				_textCell.Style = builder.GetMenuStyle(XMenuStyles.MenuLabelCell);

				_arrowCell.Style = builder.GetMenuStyle(XMenuStyles.SubmenuArrowCell);
				// The arrow cell is sized from the submenu arrow glyph, so text never runs under
				// the arrow.
				_arrowCell.Size = _arrowCell.Alignment.ApplyContentWidth(builder.ToPixelSize(inputStyle.GlyphSet.GetSize(StyleGlyph.SubmenuArrow)));

				_text.Style = componentStyle.Merge(builder.GetCoreStyle(XCoreStyles.MenuText), false);
			}
			else
			{
				Style = componentStyle.Merge(this, builder.GetCoreStyle(XCoreStyles.SpreadContents));

				_inputLayout.Style = builder.GetElementStyle(XElementStyles.ButtonInner);

				_imageCell.Style = builder.GetCoreStyle(XCoreStyles.ImageCell);
				_textCell.Style = builder.GetCoreStyle(XCoreStyles.TextCell);

				_text.Style = componentStyle.Merge(builder.GetCoreStyle(XCoreStyles.NormalText), false);
			}

			_image.ApplyStyle(builder);
		}

		/// <summary>
		/// Called to match current state of the element to the given theme.
		/// </summary>
		internal override void ApplyElementStyle(InputPanelTheme.ThemeStyleSet2 theme)
		{
			if (UsesInputStyle)
			{
				UsesInputStyle = false;
				// On a switch to theme painting, the pressed look is restored from the stored
				// toggle state, except in menus, where the image cell shows it instead.
				_inputLayout.Pressed = _inputLayout.IsPressed && !IsInMenu;
			}

			SuspendStylePropertyChanged();

			CellImage = ConvertToStateImage(Image, ImageIndex, ImageKey);

			ElementStyle componentStyle = Component.Style;
			Style = componentStyle.Apply(theme.GetCoreStyle(CoreStyles.OuterElement));

			if (IsInMenu)
			{
				if (!IsMenuItem)
				{
					SetupTableElements();
					IsMenuItem = true;
				}

				_inputLayout.Style = theme.GetMenuStyle(MenuStyles.ItemInner);
				_inputTableLayout.Style = theme.GetCoreStyle(CoreStyles.OuterElement);

				HtmlStyle imageCellStyle = theme.GetMenuStyle(MenuStyles.ItemImageCell);
				// The image cell style for a checked item depends on whether an image is shown
				// and, without one, on the reading direction.
				if (IsChecked)
				{
					if (CellImage != null)
						imageCellStyle = theme.GetMenuStyle(MenuStyles.ToggleButtonImageCell);
					else if (!IsRightToLeft)
						imageCellStyle = theme.GetMenuStyle(MenuStyles.ToggleButtonNoImageCell);
					else
						imageCellStyle = theme.GetMenuStyle(MenuStyles.ToggleButtonRtlNoImageCell);
				}
				_imageCell.Size = theme.ScaleSize(imageCellStyle.Bounds.Size);
				_imageCell.Style = imageCellStyle;

				_textCell.Style = theme.GetMenuStyle(MenuStyles.ItemTextCell);
				_text.Style = componentStyle.Apply(theme.GetCoreStyle(CoreStyles.InnerText));

				// The arrow cell height is a fixed 24 units, scaled by the theme.
				_arrowCell.Size = new Size(theme.GetMenuStyle(MenuStyles.ItemArrowCell).Extent.Pixels, theme.ScaleLength(24));

				// The image is scaled after the cell styles are set; only the menu layout forces
				// 16x16.
				CellImage = InputUtil.ScaleImageTo16x16(CellImage);
			}
			else
			{
				// Outside a menu the layout is reset before the plain button styles are applied.
				ResetLayout();
				_inputLayout.Style = theme.GetCoreStyle(CoreStyles.ButtonInner);
				_imageCell.Style = theme.GetCoreStyle(CoreStyles.ButtonImageCell);
				_textCell.Style = theme.GetCoreStyle(CoreStyles.ButtonTextCell);
				_text.Style = componentStyle.Merge(theme, this, false);
			}

			_image.ApplyStyle(theme);
		}
		#endregion
		#region Control methods

		/// <summary>
		/// Draws focus rectangle around the button.
		/// </summary>
		/// <param name="g"><see cref="Graphics"/> object used to paint element.</param>
		/// <param name="ip">Control that renders this element.</param>
		internal override void DrawFocus(System.Drawing.Graphics g, C1.Win.C1InputPanel.C1InputPanel ip)
		{ 
			if (!IsMenuItem)
			{
				Rectangle r = ip.GetClientRectangle(_inputLayout);
				// The focus rectangle is drawn 2 pixels inside the button face, so it stays clear
				// of the border. Menu items get none.
				r.Inflate(-2, -2);
				ControlPaint.DrawFocusRectangle(g, r, Color.Black, Color.White);
			}
		}
    
		/// <summary>
		/// Synchronizes hot state of the menu item with its inner element.
		/// </summary>
		internal override void RefreshState()
		{
			if (IsMenuItem)
				Hot = _inputLayout.Hot;
		}

		/// <summary>
		/// State changed notification.
		/// </summary>
		protected override void OnStateChanged(Cell.CellState state)
		{
			// XOR compares the current hot flag with the one in the previous state, so the image
			// cell is updated only when hot actually changed, and never while the component is
			// still initializing.
			if (IsMenuItem && !Component.Initializing && (Hot ^ ((state & Cell.CellState.Hot) == Cell.CellState.Hot)))
			{
				_imageCell.SetState(Cell.CellState.Hot, Hot, false);
			}
		}

		/// <summary>
		/// Process click on the button.
		/// </summary>
		internal override void ApplyDialogResult()
		{
			// The button is kept in a local before the base call, because the action can hide the
			// button.
			InputButton button = Button;

			// If we click on the OK or Cancel buttons, we assign
			// our DialogResult to the parent form.
			if (!IsMenuItem && button.DialogResult != DialogResult.None && button.InputPanel != null)
			{
				// Get the parents topmost form.
				Form form = button.InputPanel.FindForm();

				// If one is found, assign the dialog return
				// code to that form
				if (form != null)
					form.DialogResult = button.DialogResult;
			}
            
			// action can hide button so save reference to Button
			base.ApplyDialogResult();
			// The click is raised after the dialog result is set, so handlers can read or override
			// the form's result.
			button.RaiseClick(true);
		}

		/// <summary>
		/// Mouse enter notification.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnEnter(System.EventArgs e)
		{
			if (!IsMenuItem)
				_inputLayout.Hot = true;

			base.OnEnter(e);
			Component.RaiseGotFocus();
		}

		/// <summary>
		/// Mouse leave notification.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnLeave(EventArgs e)
		{
			if (!IsMenuItem)
			{
				_inputLayout.Hot = false;

				// A checked toggle under theme painting keeps its pressed look after focus leaves;
				// every other case is released.
				if (!IsChecked || UsesInputStyle)
					_inputLayout.Pressed = false;
			}

			Component.RaiseLostFocus();
		}

		#endregion

		#region Windows Forms support
		/// <summary>
		/// Process dialog keys.
		/// </summary>
		/// <param name="keyData">Key that was pressed or released.</param>
		/// <returns>True if key is used by an element, otherwise False.</returns>
		public override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{
			switch (keyData)
			{
				// Enter is claimed here so the form does not run its accept button; OnKeyDown then
				// activates this button.
				case Keys.Enter:	// Enter is always handled by the button.
					return true;
				case Keys.Escape:	// Escape releases the pressed button.
				case Keys.Shift | Keys.Escape:
					// Escape is claimed only while a key press is held, so OnKeyUp can cancel it;
					// otherwise it goes to the form.
					if (!IsMenuItem && _inputLayout.Pressed)
						return true;
				break;
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Process key down notification.
		/// </summary>
		public override void OnKeyDown(KeyEventArgs e)
		{
			Component.RaiseKeyDown(e);

			//	Let button implementation do its job first.
			if (!e.Handled)
			{
				// Process Enter key explicitly.
				if (e.KeyData == Keys.Enter)
				{
					_inputLayout.Activate();
					e.Handled = true;
					return;
				}
				if (e.KeyCode == Keys.Space)
				{
					// Handle only exact Space
					if ((e.Modifiers == 0) || (e.Modifiers == Keys.Shift))
					{
						if (IsMenuItem)
						{
							_inputLayout.Activate();
						}
						else
						{
							// Outside menus Space only presses the button; the click fires on key
							// up, so holding Space does not repeat clicks.
							_inputLayout.Pressed = true;
						}
						e.Handled = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Process key up notification.
		/// </summary>
		public override void OnKeyUp(KeyEventArgs e)
		{
			Component.RaiseKeyUp(e);

			//	Let button implementation do its job first.
			if (!e.Handled && !IsMenuItem && _inputLayout.Pressed)
			{
				// Escape on key up cancels a Space press without clicking.
				if ((e.Modifiers == 0) || (e.Modifiers == Keys.Shift))
				{
					if (e.KeyCode == Keys.Space)
					{
						_inputLayout.Activate();
						// Under style painting the pressed look is released here; under theme
						// painting, a toggle keeps its held look.
						if (UsesInputStyle)
							_inputLayout.Pressed = false;
						e.Handled = true;
						return;
					}
					if (e.KeyCode == Keys.Escape)
					{
						_inputLayout.Pressed = false;
						e.Handled = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Process key press notification.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		public override void OnKeyPress(KeyPressEventArgs e)
		{
			Component.RaiseKeyPress(e);
		}

		/// <summary>
		/// Determines whether this element processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns><b>True</b> if this element processes the mnemonic; otherwise, <b>false</b>.</returns>
		internal override bool IsMnemonic(char charCode)
		{
			// Activate only when button is visible and enabled.
			return CanActivate && IsEnabled && Control.IsMnemonic(charCode, this.Text);
		}

		/// <summary>
		/// Processes a mnemonic character.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns><b>True</b> if this element processes the mnemonic; otherwise, <b>false</b>.</returns>
		internal override bool ProcessMnemonic(char charCode)
		{
			// Focus is taken before activation, because ExecuteAction clicks a focusable button
			// only while it is focused.
			Focus(true);
			_inputLayout.Activate();
			return true;
		}
		#endregion
	}
	#endregion
}
