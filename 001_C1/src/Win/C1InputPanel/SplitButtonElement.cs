/*
 * Builds and styles a split button from a dock panel holding two parts: a main button that fills
 * the space and DropDownButton() docked to the right. The element works either on its own or
 * inside a menu. There are two styling paths: ApplyStyle with the style builder, where
 * ApplyElementStyle paints colors from state, and ApplyMenuStyle with the theme set, where
 * ApplyButtonStyles swaps the halves' styles as state changes. SetHighlighted keeps hover on only
 * one half at a time, and UpdatePressedState merges the halves back into the element's own hot
 * state for menu items. Keys and mnemonics choose which half to activate.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
	internal class SplitButtonElement : MenuItemElement
	{
		/// <summary>
		/// Left clickable half; the other half is DropDownButton().
		/// </summary>
		private SplitButtonMainElement mainButton;

		internal SplitButtonElement(InputSplitButton splitButton) : base(splitButton)
		{
		}

		protected override void BuildLayout()
		{
			this.dockPanel = new DockPanel();
			this.mainButton = new SplitButtonMainElement(this);
			this.imageCell = new DragHandlerBase();
			this.imageElement = new ImageStyleApplier(this, false);
			this.textCell = new DragHandlerBase();
			this.textElement = new ElidedTextElement(this);
			this.textElement.SetText(string.Empty);
			this.arrowElement = new DragHandlerBase();
			this.Children().Add(this.dockPanel);
			// Resulting tree: dockPanel holds DropDownButton (right, containing arrowElement) and
			// mainButton (fill, containing imageCell and textCell).
			this.dockPanel.AddElement(this.DropDownButton(), DockStyle.Right);
			this.dockPanel.AddElement(this.mainButton, DockStyle.Fill);
			this.mainButton.Children().Add(this.imageCell);
			this.mainButton.Children().Add(this.textCell);
			this.imageCell.Children().Add(this.imageElement);
			this.textCell.Children().Add(this.textElement);
			this.DropDownButton().Children().Add(this.arrowElement);
			// Image and text cells are excluded from hit testing, so the pointer hits mainButton
			// rather than its children.
			this.imageCell.SetHitTestVisible(false);
			this.textCell.SetHitTestVisible(false);
		}

		internal SplitButtonMainElement GetMainButton()
		{
			return this.mainButton;
		}

		internal override int GetCaretPosition()
		{
			// Caret and anchor are read from dockPanel and return -1 when unset.
			if (!this.dockPanel.IsCaretUnset())
			{
				return this.dockPanel.GetCaret();
			}
			return -1;
		}

		internal override void SetCaretPosition(int position)
		{
			this.dockPanel.SetCaret(position);
		}

		internal override int GetAnchorPosition()
		{
			if (!this.dockPanel.IsAnchorUnset())
			{
				return this.dockPanel.GetAnchor();
			}
			return -1;
		}

		internal override void SetAnchorPosition(int position)
		{
			this.dockPanel.SetAnchor(position);
		}

		internal override Cell GetInnerElement()
		{
			return this.dockPanel;
		}

		protected override bool ApplyElementStyle(PaintArgs args, Cell cell)
		{
			InputStyle inputStyle = ((StyleSetBuilder)args.GetStyleSet()).GetInputStyle();
			StyleColorSet colors = inputStyle.ColorSet;
			StyleColor arrowColor;
			switch (args.StyleName())
			{
			// The outer state is chosen in this order: dropped down, either half hot, enabled,
			// disabled. For example, an open drop-down paints as pressed even while a half is
			// hovered.
			case "SplitOuter":
				args.SetBorderWidths(new BorderWidths(1, 1, 1, 1));
				if (this.IsDroppedDown())
				{
					args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonPressedBorder));
					args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.ButtonPressed));
				}
				else if (this.mainButton.IsHot() || this.DropDownButton().IsHot())
				{
					args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonHotBorder));
					args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.ButtonHot));
				}
				else if (this.IsEnabled())
				{
					args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonBorder));
					args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.Button));
				}
				else
				{
					args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonDisabledBorder));
					args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.ButtonDisabled));
				}
				return true;
			case "SplitButton":
				// The main half is painted only when closed and enabled, using pushed, hot or
				// plain Button fill. The plain fill appears when only the drop-down half is hot,
				// so both halves look like buttons while either one is hovered; otherwise no
				// background is set.
				if (!this.IsDroppedDown() && this.IsEnabled())
				{
					if (this.mainButton.IsPushed())
					{
						args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.ButtonPressed));
					}
					else if (this.mainButton.IsHot())
					{
						args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.ButtonHot));
					}
					else if (this.DropDownButton().IsHot())
					{
						args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.Button));
					}
				}
				return true;
			case "SplitDropDown":
				// When closed and enabled, hovering either half adds a 1-pixel divider on the
				// drop-down half, and the hot fill goes to whichever half is hovered.
				if (!this.IsDroppedDown() && this.IsEnabled())
				{
					if (this.DropDownButton().IsHot())
					{
						args.SetBorderWidths(new BorderWidths(1, 0, 0, 0));
						args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonHotBorder));
						args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.ButtonHot));
					}
					else if (this.mainButton.IsHot())
					{
						args.SetBorderWidths(new BorderWidths(1, 0, 0, 0));
						args.SetBorderBrush(colors.GetBrush(StyleColor.ButtonHotBorder));
						args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.Button));
					}
				}
				return true;
			// The button caption color follows mainButton's hot state, while MenuText follows the
			// whole element's; disabled colors skip AdjustColor.
			case "NormalText":
				if (this.IsDroppedDown())
				{
					args.SetForeColor(this.Component().Style.AdjustColor(colors[StyleColor.ButtonPressedText]));
				}
				else if (this.mainButton.IsHot())
				{
					args.SetForeColor(this.Component().Style.AdjustColor(colors[StyleColor.ButtonHotText]));
				}
				else if (this.IsEnabled())
				{
					args.SetForeColor(this.Component().Style.AdjustColor(colors[StyleColor.ButtonText]));
				}
				else
				{
					args.SetForeColor(colors[StyleColor.ButtonDisabledText]);
				}
				return true;
			case "MenuText":
				if (this.IsDroppedDown())
				{
					args.SetForeColor(this.Component().Style.AdjustColor(colors[StyleColor.MenuPressedText]));
				}
				else if (this.IsHot())
				{
					args.SetForeColor(this.Component().Style.AdjustColor(colors[StyleColor.MenuHotText]));
				}
				else if (this.IsEnabled())
				{
					args.SetForeColor(this.Component().Style.AdjustColor(colors[StyleColor.MenuText]));
				}
				else
				{
					args.SetForeColor(colors[StyleColor.MenuDisabledText]);
				}
				return true;
			// The arrow color is chosen in this order: dropped down, disabled, drop-down half hot,
			// normal.
			case "DropDownArrow":
				if (this.IsDroppedDown())
				{
					arrowColor = StyleColor.PressedDropDownArrow;
				}
				else if (!this.IsEnabled())
				{
					arrowColor = StyleColor.DisabledDropDownArrow;
				}
				else if (this.DropDownButton().IsHot())
				{
					arrowColor = StyleColor.HotDropDownArrow;
				}
				else
				{
					arrowColor = StyleColor.DropDownArrow;
				}
				// The small arrow is never mirrored, while the submenu arrow below follows
				// right-to-left.
				args.SetImage(inputStyle.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, colors[arrowColor], false));
				return true;
			case "MenuSplit":
				if (this.IsDroppedDown())
				{
					args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.MenuPressed));
				}
				else if (this.IsHot())
				{
					args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.MenuHot));
				}
				return true;
			case "MenuSplitDropDown":
				// The menu drop-down half is styled only when closed and enabled, with its hot
				// fill or the drop-down background.
				if (!this.IsDroppedDown() && this.IsEnabled())
				{
					args.SetBorderWidths(new BorderWidths(0, 1, 1, 1));
					if (this.DropDownButton().IsHot())
					{
						args.SetBackground(inputStyle.BrushSet.GetFill(StyleBrush.MenuHot));
					}
					else
					{
						args.SetBackground(colors.GetFill(StyleColor.DropDownBackground));
					}
				}
				return true;
			case "SubmenuArrowElement":
				if (this.IsDroppedDown())
				{
					arrowColor = StyleColor.PressedSubmenuArrow;
				}
				else if (!this.IsEnabled())
				{
					arrowColor = StyleColor.DisabledSubmenuArrow;
				}
				else if (this.DropDownButton().IsHot())
				{
					arrowColor = StyleColor.HotSubmenuArrow;
				}
				else
				{
					arrowColor = StyleColor.SubmenuArrow;
				}
				args.SetImage(inputStyle.GlyphSet.GetColored(StyleGlyph.SubmenuArrow, colors[arrowColor], args.IsRightToLeft()));
				return true;
			// Any other style name is not handled here.
			default:
				return false;
			}
		}

		internal override void ApplyStyle(StyleSetBuilder styles)
		{
			// Marks the element as builder-styled, which ApplyInputPanelTheme and
			// DrawFocusRectangle check. The image is resolved from the image, its index or its key
			// before any scaling.
			this.SetUsesStyleBuilder(true);
			this.ResetStyles();
			InputStyle inputStyle = styles.GetInputStyle();
			this.SetCellImage(this.ResolveImage(this.GetImage(), this.GetImageIndex(), this.GetImageKey()));
			ElementStyle elementStyle = this.Component().Style;
			if (this.IsInMenu())
			{
				this.UpdateLayout();
				// Inside a menu, menu styles apply, the image is scaled to 16x16 and the image
				// cell is sized around a pixel-scaled 16x16 area.
				this.SetCellImage(InputUtil.ScaleImageTo16x16(this.GetCellImage()));
				this.SetStyle(styles.GetCoreStyle(XCoreStyles.SpreadContents));
				this.dockPanel.SetStyle(styles.GetMenuStyle(XMenuStyles.MenuSplit));
				this.mainButton.SetStyle(styles.GetMenuStyle(XMenuStyles.MenuSplitButton));
				this.DropDownButton().SetStyle(styles.GetMenuStyle(XMenuStyles.MenuSplitDropDown));
				this.imageCell.SetStyle(styles.GetMenuStyle(XMenuStyles.MenuImageCell));
				this.imageCell.SetSize(this.imageCell.GetStyle().GetOuterSize(styles.ToPixelSize(16, 16)));
				this.textCell.SetStyle(styles.GetMenuStyle(XMenuStyles.MenuLabelCell));
				this.arrowElement.SetStyle(styles.GetMenuStyle(XMenuStyles.SubmenuArrowElement));
				this.arrowElement.SetSize(styles.ToPixelSize(inputStyle.GlyphSet.GetSize(StyleGlyph.SubmenuArrow)));
				this.textElement.SetStyle(elementStyle.Apply(styles.GetCoreStyle(XCoreStyles.MenuText), false));
			}
			else
			{
				// Outside a menu, element styles apply and the arrow is sized from the small
				// down-arrow glyph plus its style's outer size.
				this.SetStyle(elementStyle.Apply(this, styles.GetCoreStyle(XCoreStyles.SpreadContents)));
				this.dockPanel.SetStyle(styles.GetElementStyle(XElementStyles.SplitOuter));
				this.mainButton.SetStyle(styles.GetElementStyle(XElementStyles.SplitButton));
				this.DropDownButton().SetStyle(styles.GetElementStyle(XElementStyles.SplitDropDown));
				this.imageCell.SetStyle(styles.GetElementStyle(XElementStyles.MenuImageCell));
				this.textCell.SetStyle(styles.GetElementStyle(XElementStyles.MenuTextCell));
				this.arrowElement.SetStyle(styles.GetCoreStyle(XCoreStyles.DropDownArrow));
				this.arrowElement.SetSize(this.arrowElement.GetStyle().GetOuterSize(styles.ToPixelSize(inputStyle.GlyphSet.GetSize(StyleGlyph.SmallArrowDown))));
				this.textElement.SetStyle(elementStyle.Apply(styles.GetCoreStyle(XCoreStyles.NormalText), false));
			}
			this.imageElement.ApplyStyle(styles);
		}

		internal override void ApplyMenuStyle(InputPanelTheme.ThemeStyleSet2 themeStyles)
		{
			// Theme path: clearing the builder flag lets ApplyInputPanelTheme restyle the halves
			// on later state changes.
			this.SetUsesStyleBuilder(false);
			this.ResetStyles();
			this.SetCellImage(this.ResolveImage(this.GetImage(), this.GetImageIndex(), this.GetImageKey()));
			this.ApplyButtonStyles(themeStyles);
			ElementStyle elementStyle = this.Component().Style;
			if (this.IsMenuItem())
			{
				// Menu items use item styles with a scaled 25x24 image cell and a 16x16 image.
				this.SetStyle(elementStyle.Combine(themeStyles.GetMenuStyle(MenuStyles.ItemSplitOuter)));
				this.dockPanel.SetStyle(themeStyles.GetCoreStyle(CoreStyles.OuterElement));
				this.imageCell.SetStyle(themeStyles.GetMenuStyle(MenuStyles.ItemImageCell));
				this.imageCell.SetSize(themeStyles.ScaleSize(25, 24));
				this.textCell.SetStyle(themeStyles.GetMenuStyle(MenuStyles.ItemTextCell));
				this.textElement.SetStyle(elementStyle.Combine(themeStyles.GetCoreStyle(CoreStyles.InnerText)));
				HtmlStyle arrowStyle = themeStyles.GetMenuStyle(MenuStyles.ArrowElement);
				this.arrowElement.SetStyle(arrowStyle);
				// Arrow size comes from the scaled size of the arrow style's background image.
				this.arrowElement.SetSize(themeStyles.ScaleSize(arrowStyle.GetBackgroundImage().Size));
				this.SetCellImage(InputUtil.ScaleImageTo16x16(this.GetCellImage()));
			}
			else
			{
				this.SetStyle(elementStyle.Combine(themeStyles.GetMenuStyle(MenuStyles.SplitOuter)));
				this.AdjustStyle();
				this.dockPanel.SetStyle(themeStyles.GetMenuStyle(MenuStyles.SplitDockPanel));
				this.imageCell.SetStyle(themeStyles.GetMenuStyle(MenuStyles.ImageCell));
				this.textCell.SetStyle(themeStyles.GetMenuStyle(MenuStyles.TextCell));
				this.textElement.SetStyle(elementStyle.Apply(themeStyles, this, false));
				HtmlStyle arrowStyle = themeStyles.GetMenuStyle(MenuStyles.DropDownArrow);
				this.arrowElement.SetStyle(arrowStyle);
				this.arrowElement.SetSize(themeStyles.ScaleSize(arrowStyle.GetBackgroundImage().Size));
			}
			this.imageElement.ApplyStyle(themeStyles);
		}

		internal void ApplyInputPanelTheme()
		{
			// Only theme-styled elements restyle here, because builder styles are painted from
			// state in ApplyElementStyle; without a panel nothing happens.
			if (!this.UsesStyleBuilder())
			{
				C1InputPanel panel = this.Component().InputPanel;
				if (panel != null)
				{
					this.ApplyButtonStyles(panel.ThemeStyleSet);
				}
			}
		}

		private void ApplyButtonStyles(InputPanelTheme.ThemeStyleSet2 themeStyles)
		{
			if (this.IsInMenu())
			{
				this.UpdateLayout();
			}
			HtmlStyle buttonStyle = null;
			HtmlStyle dropDownStyle = null;
			// Picks the plain or the menu-item split styles.
			if (!this.IsMenuItem())
			{
				buttonStyle = themeStyles.GetMenuStyle(MenuStyles.SplitButton);
				dropDownStyle = themeStyles.GetMenuStyle(MenuStyles.SplitDropDown);
			}
			else
			{
				buttonStyle = themeStyles.GetMenuStyle(MenuStyles.ItemSplitButton);
				dropDownStyle = themeStyles.GetMenuStyle(MenuStyles.ItemSplitDropDown);
			}
			// While the drop-down half is hot or pushed, the main half gets a clone of its style
			// with the theme's light hot background image.
			if (this.DropDownButton().IsHot() || this.DropDownButton().IsPushed())
			{
				buttonStyle = buttonStyle.Clone();
				buttonStyle.SetBackgroundImage(themeStyles.Theme().SplitButtonLightHotImage());
			}
			this.GetMainButton().SetStyle(buttonStyle);
			this.DropDownButton().SetStyle(dropDownStyle);
		}

		internal override void DrawFocusRectangle(Graphics graphics, C1InputPanel panel)
		{
			// Only standalone buttons draw a focus rectangle, placed around the main half. It is
			// inset by 2 pixels for theme styles and 1 for builder styles, so a 60x22 main half
			// gives 56x18 with theme styles.
			if (!this.IsMenuItem())
			{
				Rectangle bounds = panel.GetElementBounds(this.mainButton);
				if (!this.UsesStyleBuilder())
				{
					bounds.Inflate(-2, -2);
				}
				else
				{
					bounds.Inflate(-1, -1);
				}
				ControlPaint.DrawFocusRectangle(graphics, bounds, Color.Black, Color.White);
			}
		}

		internal override void OnFocusChanged()
		{
			base.OnFocusChanged();
		}

		internal override void RefreshState()
		{
			// Recomputes the main half's hover from the pointer before the base refresh, then
			// reapplies theme styles and the merged hot state.
			this.GetMainButton().SetHot(InputUtil.IsElementHot(this.GetMainButton()));
			base.RefreshState();
			this.ApplyInputPanelTheme();
			this.UpdatePressedState(this.IsDroppedDown());
		}

		internal override void OnDisplayChanged()
		{
			base.OnDisplayChanged();
			// When this was the active element, hover is moved onto the main half and the active
			// element is cleared.
			if (this.IsActiveElement())
			{
				this.DropDownButton().SetHot(false);
				this.GetMainButton().SetHot(true);
				IInputElement.SetActiveElement(null);
			}
			this.ApplyInputPanelTheme();
			this.UpdatePressedState(false);
		}

		internal override void SyncSelection()
		{
			base.SyncSelection();
			this.ApplyInputPanelTheme();
			this.UpdatePressedState(this.IsDroppedDown());
		}

		internal void UpdatePressedState(bool pressed)
		{
			// Menu items only: the element is hot while pressed or while either half is hot.
			// Standalone buttons are left unchanged.
			if (this.IsMenuItem())
			{
				this.SetHot(pressed || this.GetMainButton().IsHot() || this.DropDownButton().IsHot());
			}
		}

		protected override void SetHighlighted(bool highlighted)
		{
			// The main half is checked first, so only one half is ever hot. With the pointer over
			// neither half, the highlight goes to the main half.
			if (InputUtil.IsElementHot(this.GetMainButton()))
			{
				this.DropDownButton().SetHot(false);
				this.GetMainButton().SetHot(true);
				return;
			}
			if (InputUtil.IsElementHot(this.DropDownButton()))
			{
				this.GetMainButton().SetHot(false);
				this.DropDownButton().SetHot(true);
				return;
			}
			this.DropDownButton().SetHot(false);
			this.GetMainButton().SetHot(highlighted);
		}

		public override bool HandleInputKey(Keys keyData)
		{
			// While a standalone main half is pushed, Shift+Escape is claimed as an input key so
			// HandleOtherKeys can release it.
			if (keyData == (Keys.Escape | Keys.Shift) && !this.IsMenuItem() && this.GetMainButton().IsPushed())
			{
				return true;
			}
			return base.HandleInputKey(keyData);
		}

		protected override void HandleOpenKeys(KeyEventArgs e)
		{
			// Space, F4 and Alt+Down open the drop-down. KeyData equality means plain Space only;
			// Shift+Space is tested separately below.
			if (e.KeyData == Keys.Space || e.KeyData == Keys.F4 || (e.KeyCode == Keys.Down && e.Modifiers == Keys.Alt))
			{
				this.DropDownButton().Activate();
				e.Handled = true;
				return;
			}
			// Inside a menu Shift+Space clicks at once. Standalone it only pushes the main half,
			// and HandleOtherKeys then waits for a second Shift+Space to click or Shift+Escape to
			// release.
			if (e.KeyCode == Keys.Space && e.Modifiers == Keys.Shift)
			{
				if (this.IsMenuItem())
				{
					this.GetMainButton().Activate();
				}
				else
				{
					this.GetMainButton().SetPushed(true);
				}
				e.Handled = true;
				return;
			}
			if (e.KeyData == Keys.Return)
			{
				this.GetMainButton().Activate();
				e.Handled = true;
			}
		}

		protected override void HandleOtherKeys(KeyEventArgs e)
		{
			// Acts only on a pushed standalone main half with Shift held.
			if (!this.IsMenuItem() && this.GetMainButton().IsPushed() && e.Modifiers == Keys.Shift)
			{
				if (e.KeyCode == Keys.Space)
				{
					this.GetMainButton().Activate();
					e.Handled = true;
					return;
				}
				if (e.KeyCode == Keys.Escape)
				{
					this.GetMainButton().SetPushed(false);
					e.Handled = true;
				}
			}
		}

		internal override bool IsMnemonicMatch(char charCode)
		{
			// Matches only when visible and enabled, and a mnemonic always opens the drop-down
			// rather than running the main action.
			return this.IsVisible() && this.IsEnabled() && Control.IsMnemonic(charCode, this.GetText());
		}

		internal override bool HandleMnemonic(char charCode)
		{
			this.DropDownButton().Activate();
			return true;
		}

		internal InputSplitButton GetSplitButton()
		{
			return (InputSplitButton)this.Component();
		}
	}
}
