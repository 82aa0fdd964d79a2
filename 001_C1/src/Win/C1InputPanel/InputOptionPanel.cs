/*
 * Builds one option row of a combo box from a chain of cells: this panel, then an OptionElement,
 * then a drag cell, then a label holding the text. It is styled either from a custom input style
 * set or from a theme style set, and the input-styled flag records which path ran last. On the
 * theme path, SyncText copies the option's hover or normal foreground onto the label. SyncText
 * reruns on every layout update, which OptionElement triggers when the hover state changes.
 * Opening the popup also raises the owning option's click.
 */
namespace C1.Win.C1InputPanel
{
	using System;
	using C1.Framework;

	internal class InputOptionPanel : InputElement
	{
		private OptionElement m_element;
		private DragHandlerBase m_cell;
		private LabelCell m_text;

		internal InputOptionPanel(InputOption ownerElement)
			: base(ownerElement)
		{
		}

		protected override void Initialize()
		{
			base.Initialize();

			this.HideVerticalScrollBar(false);
			this.m_element = new OptionElement(this);
			this.m_cell = new DragHandlerBase();

			this.m_text = new LabelCell();
			this.m_text.SetDisplayText(string.Empty);

			// Nesting order: the option element receives hover and press, and the label sits
			// inside the drag cell.
			this.m_element.Children().Add(this.m_cell);
			this.m_cell.Children().Add(this.m_text);
			this.Children().Add(this.m_element);
		}

		internal string GetOptionText()
		{
			return this.m_text.GetDisplayText();
		}

		internal void SetOptionText(string str)
		{
			this.m_text.SetDisplayText(str);
		}

		internal ComboBoxElement OwnerComboBox
		{
			get
			{
				// Returns null when the owner's owner is not an InputComboBox.
				InputComboBox comboBox = this.Owner.Owner as InputComboBox;
				if (comboBox == null)
					return null;

				return comboBox.XInputComboBox;
			}
		}

		/// <summary>
		/// Colours the parts by element name: the option element gets the hot menu brush only while
		/// hovered, and the text gets the menu text colour or the disabled colour. Any other name
		/// returns false and is left unhandled.
		/// </summary>
		protected override bool ApplyElementStyle(PaintArgs e, Cell target)
		{
			InputStyle istyle = ((StyleSetBuilder)e.Context).GetInputStyle();
			StyleColorSet colorSet = istyle.ColorSet;

			switch (e.Element)
			{
				case "OptionElement":
					if (this.m_element.IsHover())
						e.Set(istyle.BrushSet.GetBrush(StyleBrush.MenuHot));
					break;
				case "OptionText":
					if (this.IsEnabled())
						e.Set(this.Owner.Style.Resolve(colorSet[StyleColor.MenuText]));
					else
						e.Set(colorSet[StyleColor.MenuDisabledText]);
					break;
				default:
					return false;
			}

			return true;
		}

		internal override void ApplyStyleSet(StyleSetBuilder layout)
		{
			// Marks the custom-style path, which makes SyncText a no-op.
			if (!this.IsInputStyled())
				this.SetInputStyled(true);

			this.EndSkinLayoutNeedsRefresh();

			ElementStyle panelStyle = this.Owner.Style;
			this.SetSkinLayout(layout.GetCoreStyle(XCoreStyles.SpreadContents));
			this.m_element.SetSkinLayout(layout.GetElementStyle(XElementStyles.OptionElement));
			this.m_cell.SetSkinLayout(layout.GetCoreStyle(XCoreStyles.TextCell));
			// The label style is resolved against the owner's style, so panel-level settings such
			// as font apply to the text.
			this.m_text.SetSkinLayout(panelStyle.Resolve(layout.GetElementStyle(XElementStyles.OptionText), false));
		}

		internal override void ApplyComboStyleSet(InputPanelTheme.ThemeStyleSet2 layout)
		{
			// Clearing the flag enables SyncText, which runs right after the styles are assigned.
			if (this.IsInputStyled())
				this.SetInputStyled(false);

			this.EndSkinLayoutNeedsRefresh();

			ElementStyle panelStyle = this.Owner.Style;
			this.SetSkinLayout(panelStyle.Resolve(layout.GetComboBoxStyle(ComboBoxStyles.OptionOuter)));
			this.m_element.SetSkinLayout(layout.GetComboBoxStyle(ComboBoxStyles.OptionElement));
			this.m_cell.SetSkinLayout(layout.GetComboBoxStyle(ComboBoxStyles.OptionTextCell));
			this.m_text.SetSkinLayout(panelStyle.Resolve(layout.GetComboBoxStyle(ComboBoxStyles.OptionText)));

			this.SyncText();
		}

		internal override void UpdateLayout()
		{
			base.UpdateLayout();
			this.SyncText();
		}

		internal override void OpenPopup()
		{
			// During auto-completion the base popup is not opened, but the option's click is still
			// raised.
			if (!this.OwnerComboBox.IsAutoCompleting)
				base.OpenPopup();

			this.GetOption().RaiseClick(true);
		}

		private InputOption GetOption()
		{
			return (InputOption)this.Owner;
		}

		internal void SetOptionVisible(bool value)
		{
			// The combo box's current design mode is saved, forced on for the state changes, and
			// then restored; without a combo box the changes run with no mode switch.
			bool oldDesignMode = false;
			if (this.GetComboBox() != null)
			{
				oldDesignMode = this.GetComboBox().IsDesignMode();
				this.GetComboBox().SetDesignMode(true);
			}

			if (value)
				this.m_element.SetHover(true);
			else
			{
				// Hiding clears both pressed and hover, so the row does not come back looking
				// pressed.
				this.m_element.SetPressed(false);
				this.m_element.SetHover(false);
			}

			if (this.GetComboBox() != null)
				this.GetComboBox().SetDesignMode(oldDesignMode);
		}

		private void SyncText()
		{
			if (!this.IsInputStyled())
			{
				HtmlStyle style = this.m_element.GetSkinLayout();

				// Acts only when a hot style exists and its foreground is a different object from
				// the normal one. The label then takes the hot foreground while the option element
				// is hovered and the normal foreground otherwise.
				if (style != null && style.GetHotStyle() != null && !Object.ReferenceEquals(style.GetForeground(), style.GetHotStyle().GetForeground()))
					this.m_text.GetSkinLayout().SetForeground(this.m_element.IsHover() ? style.GetHotStyle().GetForeground() : style.GetForeground());
			}
		}
	}
}
