/*
 * Wraps a single-line WinForms TextBox in an input-panel element. It passes the box's focus, key,
 * mouse and text events on to the owning component, and it styles the box from either the panel's
 * color set or its theme. User edits set a modified flag, and committedText holds the last
 * accepted value for rollback. Enter validates and commits the edit; Escape restores committedText
 * and reports a cancel. InitializeElement must run before the other members, since nearly all of
 * them go through editElement, which it creates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
	internal class InputTextBoxElement : IInputElement
	{
		/// <summary>
		/// Inner cell that owns the actual TextBox. It is null until InitializeElement runs, which
		/// is why OnStateChangedBase checks it.
		/// </summary>
		private EditableTextElement editElement;

		/// <summary>
		/// Mapped onto the inner text style only when styles are applied; changing it just
		/// invalidates layout.
		/// </summary>
		private HorizontalAlignment textAlignment;

		/// <summary>
		/// Value that CancelEdit rolls back to. It is set on focus when no edit is pending, on
		/// commit, and by SetCommittedText.
		/// </summary>
		private string committedText;

		internal InputTextBoxElement(InputTextBox textBox) : base(textBox)
		{
		}

		protected override void InitializeElement()
		{
			base.InitializeElement();
			this.editElement = new EditableTextElement(this);
			this.Children().Add(this.editElement);
			TextBox textBox = this.editElement.TextBoxControl();
			// Limits input to 250 characters and keeps the box single-line without accepting Tab
			// or Enter, so Enter and Escape reach the key handlers below.
			textBox.MaxLength = 250;
			textBox.AcceptsTab = false;
			textBox.TabStop = false;
			textBox.AcceptsReturn = false;
			textBox.Multiline = false;
			// Each handler either re-raises the event on the component or drives the modified and
			// commit state.
			textBox.Click += this.OnTextBoxClick;
			textBox.DoubleClick += this.OnTextBoxDoubleClick;
			textBox.TextChanged += this.OnTextBoxTextChanged;
			textBox.GotFocus += this.OnTextBoxGotFocus;
			textBox.LostFocus += this.OnTextBoxLostFocus;
			textBox.KeyDown += this.OnTextBoxKeyDown;
			textBox.KeyUp += this.OnTextBoxKeyUp;
			textBox.KeyPress += this.OnTextBoxKeyPress;
			textBox.MouseDown += this.OnTextBoxMouseDown;
			textBox.MouseMove += this.OnTextBoxMouseMove;
			textBox.MouseUp += this.OnTextBoxMouseUp;
		}

		internal HorizontalAlignment GetTextAlignment()
		{
			return this.textAlignment;
		}

		internal void SetTextAlignment(HorizontalAlignment alignment)
		{
			// Skips the relayout when the alignment has not changed.
			if (this.textAlignment != alignment)
			{
				this.textAlignment = alignment;
				this.InvalidateLayout();
			}
		}

		internal TextBox GetTextControl()
		{
			return this.editElement.TextBoxControl();
		}

		internal bool IsTextFocused()
		{
			return this.editElement.ReadOnly();
		}

		internal void SetEditable(bool value)
		{
			this.editElement.SetReadOnly(value);
		}

		internal string GetText()
		{
			return this.editElement.Text2();
		}

		internal void SetText(string text)
		{
			this.editElement.SetText(text);
		}

		internal override int GetCaretPosition()
		{
			// Returns -1 when no caret is set, so callers can tell "no position" apart from
			// position 0; the anchor getter below works the same way.
			if (!this.editElement.IsCaretUnset())
			{
				return this.editElement.GetCaret();
			}
			return -1;
		}

		internal override void SetCaretPosition(int position)
		{
			this.editElement.SetCaret(position);
		}

		internal override int GetAnchorPosition()
		{
			if (!this.editElement.IsAnchorUnset())
			{
				return this.editElement.GetAnchor();
			}
			return -1;
		}

		internal override void SetAnchorPosition(int position)
		{
			this.editElement.SetAnchor(position);
		}

		internal override Cell GetInnerElement()
		{
			return this.editElement;
		}

		protected override bool ApplyElementStyle(PaintArgs args, Cell cell)
		{
			InputStyle inputStyle = ((StyleSetBuilder)args.GetStyleSet()).GetInputStyle();
			StyleColorSet colors = inputStyle.ColorSet;
			// Only the TextBoxElement part is painted here, with a 1-pixel border on every side;
			// any other style name returns false.
			if (args.StyleName() == "TextBoxElement")
			{
				args.SetBorderWidths(new BorderWidths(1, 1, 1, 1));
				if (!this.IsEnabled())
				{
					args.SetBackground(colors.GetFill(StyleColor.BoxDisabledBackground));
					args.SetForeColor(colors[StyleColor.BoxDisabledText]);
					args.SetBorderBrush(colors.GetBrush(StyleColor.BoxDisabledBorder));
				}
				else
				{
					args.SetBackground(colors.GetFill(StyleColor.BoxBackground));
					// Only the enabled text color goes through AdjustColor; the border turns hot
					// while the element is focused or hovered.
					args.SetForeColor(this.Component().Style.AdjustColor(colors[StyleColor.BoxText]));
					args.SetBorderBrush(colors.GetBrush((this.HasFocus() || this.IsHot()) ? StyleColor.BoxHotBorder : StyleColor.BoxBorder));
				}
				return true;
			}
			return false;
		}

		internal override void ApplyStyle(StyleSetBuilder styles)
		{
			this.ResetStyles();
			ElementStyle elementStyle = this.Component().Style;
			this.SetStyle(elementStyle.Apply(this, styles.GetCoreStyle(XCoreStyles.TopAlignedContents)));
			HtmlStyle textStyle = elementStyle.Apply(styles.GetElementStyle(XElementStyles.TextBoxElement), true);
			// An alignment other than Left, Center or Right leaves the arrange mode as the style
			// provides it.
			switch (this.textAlignment)
			{
			case HorizontalAlignment.Left:
				textStyle.SetArrange(ArrangeMode.Left);
				break;
			case HorizontalAlignment.Center:
				textStyle.SetArrange(ArrangeMode.Center);
				break;
			case HorizontalAlignment.Right:
				textStyle.SetArrange(ArrangeMode.Right);
				break;
			}
			this.editElement.SetStyle(textStyle);
		}

		internal override void ApplyMenuStyle(InputPanelTheme.ThemeStyleSet2 themeStyles)
		{
			this.ResetStyles();
			ElementStyle elementStyle = this.Component().Style;
			// Theme path: the alignment is mapped to Near, Center or Far on a top-aligned clone of
			// the component style. That clone is then combined with the theme's TextBoxElement
			// style to style the inner text.
			this.SetStyle(elementStyle.Combine(themeStyles.GetCoreStyle(CoreStyles.TopAlignedElement)));
			this.AdjustStyle();
			ElementStyle textStyle = elementStyle.Clone();
			textStyle.SetVerticalAlignment(InputContentAlignment.Near);
			switch (this.textAlignment)
			{
			case HorizontalAlignment.Left:
				textStyle.SetHorizontalAlignment(InputContentAlignment.Near);
				break;
			case HorizontalAlignment.Center:
				textStyle.SetHorizontalAlignment(InputContentAlignment.Center);
				break;
			case HorizontalAlignment.Right:
				textStyle.SetHorizontalAlignment(InputContentAlignment.Far);
				break;
			}
			this.editElement.SetStyle(textStyle.Combine(themeStyles.GetCoreStyle(CoreStyles.TextBoxElement)));
		}

		internal override void SyncSelection()
		{
			// Custom-styled elements only repaint. Otherwise the inner style's background image
			// and border brush switch between the theme style and its hot variant. Without a panel
			// or a style, nothing happens, not even a repaint.
			if (this.IsCustomStyled())
			{
				this.Invalidate();
				return;
			}
			HtmlStyle style = this.editElement.GetStyle();
			C1InputPanel panel = this.Component().InputPanel;
			if (panel != null && style != null)
			{
				InputPanelTheme.ThemeStyleSet2 themeStyles = panel.ThemeStyleSet;
				HtmlStyle themeStyle = themeStyles.GetCoreStyle(CoreStyles.TextBoxElement);
				if (this.editElement.IsHot() || this.HasFocus())
				{
					style.SetBackgroundImage(themeStyle.GetHotStyle().GetBackgroundImage());
					style.SetBorderBrush(themeStyle.GetHotStyle().GetBorderBrush());
				}
				else
				{
					style.SetBackgroundImage(themeStyle.GetBackgroundImage());
					style.SetBorderBrush(themeStyle.GetBorderBrush());
				}
				this.Invalidate();
			}
		}

		protected override void OnStateChangedBase(Cell.CellState previousState)
		{
			// The XOR compares the current and previous Selected flags, so the element repaints
			// only when selection actually flips.
			if (this.editElement != null && (this.IsSelected() ^ ((previousState & Cell.CellState.Selected) == Cell.CellState.Selected)))
			{
				this.Invalidate();
			}
		}

		public override void HandleValidating(CancelEventArgs e)
		{
			// Runs only for a pending edit or after an earlier cancelled validation. The flag is
			// cleared first and restored on cancel so a later attempt retries; on success,
			// modified text is committed.
			if (this.IsModified() || this.NeedsValidation())
			{
				this.SetNeedsValidation(false);
				base.HandleValidating(e);
				if (e.Cancel)
				{
					this.SetNeedsValidation(true);
					return;
				}
				if (this.IsModified())
				{
					this.CommitText();
				}
			}
		}

		public override bool HandleInputKey(Keys keyData)
		{
			if (this.IsModified())
			{
				// While an edit is pending, Return and Escape are claimed here instead of going to
				// the base handler, so OnTextBoxKeyDown can commit or cancel.
				if (keyData == Keys.Return || keyData == Keys.Escape)
				{
					return true;
				}
			}
			return base.HandleInputKey(keyData);
		}

		public override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// Entering the element moves keyboard focus into the inner TextBox.
			this.editElement.TextBoxControl().Focus();
		}

		private void CommitText()
		{
			this.SetModified(false);
			this.committedText = this.GetTextControl().Text;
			this.Component().RaiseChangeCommitted();
		}

		private void CancelEdit()
		{
			// The comparison avoids resetting the component text when nothing changed.
			if (this.GetTextControl().Text != this.committedText)
			{
				this.Component().Text = this.committedText;
			}
			this.SetModified(false);
			this.Component().RaiseChangeCanceled();
			this.editElement.SelectAllText();
		}

		private void EndEdit(bool commit)
		{
			// If Validating is cancelled, NeedsValidation stays set so HandleValidating retries
			// later, and neither the commit nor Validated happens. Otherwise the text is committed
			// and selected when commit is true, and Validated is raised in both cases.
			this.SetNeedsValidation(false);
			CancelEventArgs args = new CancelEventArgs(false);
			this.Component().RaiseValidating(args);
			if (args.Cancel)
			{
				this.SetNeedsValidation(true);
				return;
			}
			if (commit)
			{
				this.CommitText();
				this.editElement.SelectAllText();
			}
			this.Component().RaiseValidated(EventArgs.Empty);
		}

		internal void SetCommittedText(string text)
		{
			this.committedText = text;
			this.SetModified(false);
			// The updating flag makes OnTextBoxTextChanged skip marking the text modified, so a
			// value set through code counts as already committed.
			this.SetUpdatingText(true);
			this.GetTextControl().Text = text;
			this.SetUpdatingText(false);
		}

		private void OnTextBoxClick(object sender, EventArgs e)
		{
			this.Component().RaiseClick(true);
		}

		private void OnTextBoxDoubleClick(object sender, EventArgs e)
		{
			this.Component().RaiseDoubleClick(true);
		}

		private void OnTextBoxTextChanged(object sender, EventArgs e)
		{
			// TextChanged is always re-raised, but only user edits mark the element modified.
			if (!this.IsUpdatingText())
			{
				this.SetModified(true);
			}
			this.Component().RaiseTextChanged();
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			// The component's KeyDown handlers run first; if they set Handled, all the key
			// handling below is skipped.
			this.Component().RaiseKeyDown(e);
			if (!e.Handled)
			{
				if (e.KeyData == Keys.Delete)
				{
					TextBox textBox = this.GetTextControl();
					// Delete with no selection and the caret before the end selects the next
					// character and leaves the key unhandled. For example, with the caret at 1 in
					// "abc", "b" is selected.
					if (!textBox.Multiline && textBox.SelectionLength == 0 && textBox.SelectionStart < textBox.Text.Length)
					{
						textBox.Select(textBox.SelectionStart, 1);
						return;
					}
				}
				else if (e.KeyData == Keys.Return && !this.GetTextControl().AcceptsReturn)
				{
					// Enter is always swallowed in single-line mode, and it commits through
					// EndEdit only when the text was modified.
					e.Handled = true;
					if (this.IsModified())
					{
						this.EndEdit(true);
						return;
					}
				}
				else if (e.KeyData == Keys.Escape)
				{
					e.Handled = true;
					if (this.IsModified())
					{
						this.CancelEdit();
						// When an earlier validation was cancelled, EndEdit(false) validates the
						// restored text again without committing it.
						if (this.NeedsValidation())
						{
							this.EndEdit(false);
						}
					}
				}
			}
		}

		private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			this.Component().RaiseKeyPress(e);
			if (!e.Handled)
			{
				// Escape, and Enter in single-line mode, are marked handled here as well, since
				// KeyDown already acted on them.
				if (e.KeyChar == '\u001b' || (e.KeyChar == '\r' && !this.GetTextControl().AcceptsReturn))
				{
					e.Handled = true;
				}
			}
		}

		private void OnTextBoxKeyUp(object sender, KeyEventArgs e)
		{
			this.Component().RaiseKeyUp(e);
		}

		private void OnTextBoxGotFocus(object sender, EventArgs e)
		{
			// Ignored while suspended or closing. On first focus the current text is saved as
			// committedText unless an edit is pending, so a later Escape can roll back to it.
			if (!this.IsSuspended() && !this.IsClosing())
			{
				if (!this.HasFocus())
				{
					this.SetHasFocus(true);
					if (!this.IsModified())
					{
						this.committedText = this.GetTextControl().Text;
					}
					this.SyncSelection();
					this.Component().RaiseGotFocus();
				}
				// Focus gained by keyboard selects all text. Focus from a mouse press starts mouse
				// selection instead, which OnTextBoxMouseUp ends.
				if (!InputUtil.IsMouseDownInControl(this.editElement.TextBoxControl()))
				{
					this.editElement.TextBoxControl().SelectAll();
				}
				else
				{
					this.SetMouseSelecting(true);
				}
			}
		}

		private void OnTextBoxLostFocus(object sender, EventArgs e)
		{
			TextBox textBox = this.editElement.TextBoxControl();
			// Collapses the selection to the start and scrolls there, so the unfocused box shows
			// the beginning of its text.
			textBox.Select(0, 0);
			textBox.ScrollToCaret();
			if (this.HasFocus())
			{
				this.SetHasFocus(false);
				this.SyncSelection();
				this.Component().RaiseLostFocus();
			}
		}

		private void OnTextBoxMouseDown(object sender, MouseEventArgs e)
		{
			this.ForwardMouseDown(e, this.GetTextControl());
		}

		private void OnTextBoxMouseMove(object sender, MouseEventArgs e)
		{
			this.ForwardMouseMove(e, this.GetTextControl());
		}

		private void OnTextBoxMouseUp(object sender, MouseEventArgs e)
		{
			this.ForwardMouseUp(e, this.GetTextControl());
			// Select-all on a left-button release depends on ShouldSelectAll, but mouse selection
			// ends on every release.
			if (e.Button == MouseButtons.Left && this.ShouldSelectAll())
			{
				this.editElement.TextBoxControl().SelectAll();
			}
			this.SetMouseSelecting(false);
		}
	}
}
