/*
 * Puts a MaskedTextBox, held by a TextInputElement child, inside an input element. Initialize
 * subscribes to the box's events, and the handlers pass them on to the owning component cc().
 * savedText stores a snapshot of the text: Enter commits the current text as the new snapshot, and
 * Escape restores the snapshot. Focus changes update the box style from the theme, with a separate
 * look while focused. Keyboard focus selects all the text. Mouse focus leaves the selection until
 * the left button is released.
 */
#nullable disable
namespace C1.Win.C1InputPanel;
#nullable restore

using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Framework;

internal class MaskedTextBoxElement : IInputElement
{
    private TextInputElement textInput;

    private HorizontalAlignment textAlignment;

    /// <summary>
    /// The text restored by CancelChanges. It is set on commit, in SetText, and on focus when b5()
    /// is false.
    /// </summary>
    private String savedText;

    internal MaskedTextBoxElement(InputMaskedTextBox component):base(component)
    {
    }

    /// <summary>
    /// textInput must exist before the handlers are attached, since they reach the box through it.
    /// The handlers are attached only here, once.
    /// </summary>
    protected override void Initialize()
    {
        base.Initialize();
        textInput = new TextInputElement(this);
        this.Children().Add(textInput);
        MaskedTextBox textBox = textInput.GetTextBox();
        textBox.MaskChanged += new EventHandler(this.OnMaskChanged);
        textBox.IsOverwriteModeChanged += new EventHandler(this.OnIsOverwriteModeChanged);
        textBox.MaskInputRejected += new MaskInputRejectedEventHandler(this.OnMaskInputRejected);
        textBox.TypeValidationCompleted += new TypeValidationEventHandler(this.OnTypeValidationCompleted);
        textBox.Click += new EventHandler(OnTextBoxClick);
        textBox.DoubleClick += new EventHandler(this.OnTextBoxDoubleClick);
        textBox.TextChanged += new EventHandler(this.OnTextBoxTextChanged);
        textBox.GotFocus += new EventHandler(this.OnTextBoxGotFocus);
        textBox.LostFocus += new EventHandler(this.OnTextBoxLostFocus);
        textBox.KeyDown += new KeyEventHandler(this.OnTextBoxKeyDown);
        textBox.KeyUp += new KeyEventHandler(this.OnTextBoxKeyUp);
        textBox.KeyPress += new KeyPressEventHandler(this.OnTextBoxKeyPress);
        textBox.MouseDown += new MouseEventHandler(this.OnTextBoxMouseDown);
        textBox.MouseMove += new MouseEventHandler(this.OnTextBoxMouseMove);
        textBox.MouseUp += new MouseEventHandler(this.OnTextBoxMouseUp);
    }

    internal HorizontalAlignment TextAlignment()
    {
        return textAlignment;
    }

    internal void TextAlignment(HorizontalAlignment value)
    {
        if (textAlignment != value)
        {
            textAlignment = value;
            br();
        }
    }

    internal MaskedTextBox TextBoxControl()
    {
        return textInput.GetTextBox();
    }

    /// <summary>
    /// Returns whatever textInput.IsReadOnly() reports. SetCommitOnExit writes the same flag
    /// through SetReadOnly.
    /// </summary>
    internal bool IsEditing()
    {
        return textInput.IsReadOnly();
    }

    internal void SetCommitOnExit(bool value)
    {
        textInput.SetReadOnly(value);
    }

    internal override int Top()
    {
        if (!textInput.dv())
        {
            return textInput.dw();
        }
        return -1;
    }

    internal override void Top(int value)
    {
        textInput.m(value);
    }

    internal override int Left()
    {
        if (!textInput.dh())
        {
            return textInput.cw();
        }
        return -1;
    }

    internal override void Left(int value)
    {
        textInput.n(value);
    }

    internal override Cell Content()
    {
        return textInput;
    }

    /// <summary>
    /// Handles only the "TextBoxElement" style name, with a 1-pixel border on every side. When c1()
    /// is false it uses the disabled colours. Otherwise the border uses the active colour when bg()
    /// or di() is true.
    /// </summary>
    protected override bool ApplyElementStyle(PaintArgs args, Cell cell)
    {
        InputStyle inputStyle = ((StyleSetBuilder)args.f()).GetInputStyle();
        StyleColorSet colors = inputStyle.ColorSet;
        String styleName = args.e();
		String name = styleName;
		if (styleName != null && name == "TextBoxElement")
		{
			args.a(new BorderWidths(1, 1, 1, 1));
			if (!c1())
			{
				args.a(colors.a(StyleColor.BoxDisabledBackground));
				args.a(colors[StyleColor.BoxDisabledText]);
				args.e(colors.GetBrush(StyleColor.BoxDisabledBorder));
			}
			else
			{
				args.a(colors.a(StyleColor.BoxBackground));
				args.a(cc().Style.a(colors[StyleColor.BoxText]));
				args.e(colors.GetBrush(bg() || di() ? StyleColor.BoxActiveBorder : StyleColor.BoxBorder));
			}
			return true;
		}
        return false;
    }

    internal override void ApplyStyle(StyleSetBuilder builder)
    {
        b4();
        builder.GetInputStyle();
        ElementStyle style = cc().Style;
        this.b(style.a(this, builder.GetCoreStyle(XCoreStyles.TopAlignedContents)));
        HtmlStyle textStyle = style.a(builder.GetElementStyle(XElementStyles.TextBoxElement), true);
        // Left, Center and Right map to Near, Center and Far. Any other value leaves the style's
        // arrangement as it is.
        switch (textAlignment)
        {
        case HorizontalAlignment.Left:
            textStyle.a(ArrangeMode.Near);
            break;
        case HorizontalAlignment.Center:
            textStyle.a(ArrangeMode.Center);
            break;
        case HorizontalAlignment.Right:
            textStyle.a(ArrangeMode.Far);
            break;
        }
        textInput.b(textStyle);
    }

    internal override void ApplyThemeStyle(InputPanelTheme.ThemeStyleSet2 styleSet)
    {
        b4();
        ElementStyle style = cc().Style;
        this.b(style.b(styleSet.GetCoreStyle(CoreStyles.TopAlignedElement)));
        bj();
        // a() is always set to Near, while b() follows textAlignment. The result is layered over
        // the theme's TextBoxElement style.
        ElementStyle textStyle = style.g();
        textStyle.a(InputContentAlignment.Near);
        switch (textAlignment)
        {
        case HorizontalAlignment.Left:
            textStyle.b(InputContentAlignment.Near);
            break;
        case HorizontalAlignment.Center:
            textStyle.b(InputContentAlignment.Center);
            break;
        case HorizontalAlignment.Right:
            textStyle.b(InputContentAlignment.Far);
            break;
        }
        textInput.b(textStyle.b(styleSet.GetCoreStyle(CoreStyles.TextBoxElement)));
    }

    /// <summary>
    /// When bn() is true, only df() runs. Otherwise it copies two values from the theme's
    /// TextBoxElement style onto the box's current style. The values come from its al() variant
    /// while textInput.di() or bg() is true. Nothing changes if the panel or the current style is
    /// null.
    /// </summary>
    internal override void UpdateStyle()
    {
        if (bn())
        {
            df();
            return;
        }
        HtmlStyle currentStyle = textInput.dg();
        C1InputPanel panel = cc().InputPanel;
        if (panel != null && currentStyle != null)
        {
            InputPanelTheme.ThemeStyleSet2 styleSet = panel.ThemeStyleSet;
            HtmlStyle themeStyle = styleSet.GetCoreStyle(CoreStyles.TextBoxElement);
            if (textInput.di() || bg())
            {
                currentStyle.a(themeStyle.al().avh());
                currentStyle.d(themeStyle.al().z());
            }
            else
            {
                currentStyle.a(themeStyle.avh());
                currentStyle.d(themeStyle.z());
            }
            df();
        }
    }

    protected override void OnStateChanged(Cell.CellState state)
    {
        // Because == binds tighter than ^, this compares dc() with whether state includes Focused,
        // and calls df() only when they differ. The null check covers calls made before Initialize
        // has created textInput.
        if (textInput != null && dc() ^ (state & Cell.CellState.Focused) == Cell.CellState.Focused)
        {
            df();
        }
    }

	/// <summary>
	/// Runs only when b5() or be() is true. A cancelled validation sets ae(true) and skips the
	/// commit, which happens only when b5() is true.
	/// </summary>
	public override void OnValidating(CancelEventArgs e)
	{
		if (b5() || this.be())
		{
			this.ae(false);
			base.OnValidating(e);
			if (e.Cancel)
			{
				this.ae(true);
				return;
			}
			if (b5())
			{
				this.CommitChanges();
			}
		}
	}

	public override bool IsInputKey(Keys keyData)
	{
		// Enter and Escape are claimed as input keys only when b5() is true, so that they reach
		// the box's KeyDown handler.
		if (b5())
		{
			if (keyData == Keys.Return || keyData == Keys.Escape)
			{
				return true;
			}
		}
		return base.IsInputKey(keyData);
	}

	public override void OnEnter(EventArgs e)
	{
		base.OnEnter(e);
		textInput.GetTextBox().Focus();
	}

	private InputMaskedTextBox GetMaskedTextBox()
	{
		return (InputMaskedTextBox)cc();
	}

	private void CommitChanges()
	{
		this.an(false);
		savedText = this.TextBoxControl().Text;
		cc().RaiseChangeCommitted();
	}

	private void CancelChanges()
	{
		// cc().Text is assigned only when the text really differs. an(false) then clears the flag
		// that the text change would otherwise have set.
		if (this.TextBoxControl().Text != savedText)
		{
			cc().Text = savedText;
		}
		this.an(false);
		cc().RaiseChangeCanceled();
		textInput.SelectAllText();
	}

	/// <summary>
	/// The component's Validating handlers can cancel, which sets ae(true) and stops here.
	/// Otherwise the text is committed if asked, and Validated is raised last.
	/// </summary>
	private void ValidateInput(bool commit)
	{
		this.ae(false);
		CancelEventArgs args = new CancelEventArgs(false);
		cc().RaiseValidating(args);
		if (args.Cancel)
		{
			this.ae(true);
			return;
		}
		if (commit)
		{
			this.CommitChanges();
			textInput.SelectAllText();
		}
		cc().RaiseValidated(EventArgs.Empty);
	}

	internal void SetText(String text)
	{
		// savedText is stored before the box text is assigned, so a later cancel restores this
		// value.
		savedText = text;
		this.an(false);
		this.v(true);
		this.TextBoxControl().Text = text;
		this.v(false);
	}

	private void OnMaskChanged(Object sender, EventArgs e)
	{
		this.GetMaskedTextBox().NotifyMaskChanged(e);
	}

	private void OnIsOverwriteModeChanged(Object sender, EventArgs e)
	{
		this.GetMaskedTextBox().NotifyIsOverwriteModeChanged(e);
	}

	private void OnMaskInputRejected(Object sender, MaskInputRejectedEventArgs e)
	{
		this.GetMaskedTextBox().NotifyMaskInputRejected(e);
	}

	private void OnTypeValidationCompleted(Object sender, TypeValidationEventArgs e)
	{
		this.GetMaskedTextBox().NotifyTypeValidationCompleted(e);
	}

	private void OnTextBoxClick(Object sender, EventArgs e)
	{
		cc().RaiseClick(true);
	}

	private void OnTextBoxDoubleClick(Object sender, EventArgs e)
	{
		cc().RaiseDoubleClick(true);
	}

	private void OnTextBoxTextChanged(Object sender, EventArgs e)
	{
		// an(true) is skipped while bk() is true. TextChanged is raised to the component either
		// way.
		if (!bk())
		{
			this.an(true);
		}
		cc().RaiseTextChanged();
	}

	private void OnTextBoxKeyDown(Object sender, KeyEventArgs e)
	{
		cc().RaiseKeyDown(e);
		// Component handlers run first and can mark the key handled. Enter and Escape are always
		// consumed, but they act only when b5() is true. Escape restores the snapshot and then
		// validates without committing if be() is true.
		if (!e.Handled)
		{
			if (e.KeyData == Keys.Return)
			{
				e.Handled = true;
				if (b5())
				{
					this.ValidateInput(true);
				}
			}
			else if (e.KeyData == Keys.Escape)
			{
				e.Handled = true;
				if (b5())
				{
					this.CancelChanges();
					if (this.be())
					{
						this.ValidateInput(false);
					}
				}
			}
		}
	}

	private void OnTextBoxKeyPress(Object sender, KeyPressEventArgs e)
	{
		cc().RaiseKeyPress(e);
		if (!e.Handled)
		{
			int keyChar = e.KeyChar;
			// Characters 13 and 27 are marked handled, so the masked box does not process them as
			// typed input.
			if (keyChar == 13 || keyChar == 27)
			{
				e.Handled = true;
			}
		}
	}

	private void OnTextBoxKeyUp(Object sender, KeyEventArgs e)
	{
		cc().RaiseKeyUp(e);
	}

	private void OnTextBoxGotFocus(Object sender, EventArgs e)
	{
		// Returns early when ck() or cl() is true. The focus snapshot, restyle and GotFocus event
		// happen only when bg() is false, and bg() becomes true through ab(true).
		if (ck() || cl())
		{
			return;
		}
		if (!bg())
		{
			this.ab(true);
			if (!b5())
			{
				savedText = this.TextBoxControl().Text;
			}
			this.UpdateStyle();
			cc().RaiseGotFocus();
		}
		// For keyboard focus the whole text is selected now. For mouse focus y(true) defers this,
		// and MouseUp selects all if the left button was used and b8() is true.
		if (!InputUtil.IsMouseDownInControl(textInput.GetTextBox()))
		{
			textInput.GetTextBox().SelectAll();
			return;
		}
		this.y(true);
	}

	private void OnTextBoxLostFocus(Object sender, EventArgs e)
	{
		// The selection is cleared on every focus loss. The restyle and LostFocus event happen
		// only if the focused state was set.
		textInput.GetTextBox().Select(0, 0);
		if (bg())
		{
			this.ab(false);
			this.UpdateStyle();
			cc().RaiseLostFocus();
		}
	}

	private void OnTextBoxMouseDown(Object sender, MouseEventArgs e)
	{
		this.a(e, this.TextBoxControl());
	}

	private void OnTextBoxMouseMove(Object sender, MouseEventArgs e)
	{
		this.b(e, this.TextBoxControl());
	}

	private void OnTextBoxMouseUp(Object sender, MouseEventArgs e)
	{
		this.c(e, this.TextBoxControl());
		if (e.Button == MouseButtons.Left && b8())
		{
			textInput.GetTextBox().SelectAll();
		}
		this.y(false);
	}
}
