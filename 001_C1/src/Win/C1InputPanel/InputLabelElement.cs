/*
 * Wraps one label cell as the element's content and forwards text, size and position to it. The
 * label is created in Initialize. ApplyStyle and ApplyThemeStyle rebuild its text style, copying
 * in the current hotkey and mnemonic settings each time. When drawing, the label shortens its text
 * with an ellipsis until it fits, and shows the full text as a tooltip while it is cut. The
 * element also answers mnemonic keys and can pass focus to a neighbouring sibling.
 */
#nullable disable
namespace C1.Win.C1InputPanel;
#nullable restore

using System;
using System.Text;
using System.Drawing;
using C1.Framework;
using System.Drawing.Text;

internal class InputLabelElement : IInputElement
{
    private LabelCell labelText;
    /// <summary>
    /// This setting and mnemonicVisible take effect only when a style is next applied. Their
    /// setters call br() only when the value actually changes.
    /// </summary>
    private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.Show;
    private bool mnemonicVisible = true;

    internal InputLabelElement(InputLabel component)
        : base(component)
    {
    }

    protected override void Initialize()
    {
        base.Initialize();
        this.am(true);
		base.a(BreakType.None);
        this.@as(false);
        // The label is the only child, and Content returns it. Its text starts empty, not null, so
        // Text() and the length checks in DrawText have a string to work with.
        labelText = new TruncatingLabelText(this);
        labelText.a(string.Empty);
        this.Children().Add(labelText);
    }

	/// <summary>
	/// Reports the label's dw() unless dv() is true, in which case it returns -1. Left follows the
	/// same pattern with dh() and cw().
	/// </summary>
	internal override int Top()
	{
		if (!labelText.dv())
		{
			return labelText.dw();
		}
		return -1;
	}

	internal override void Top(int value)
	{
		labelText.m(value);
	}

	internal override int Left()
	{
		if (!labelText.dh())
		{
			return labelText.cw();
		}
		return -1;
	}

	internal override void Left(int value)
	{
		labelText.n(value);
	}

	internal override Cell Content()
	{
		return labelText;
	}

	internal string Text()
	{
		return labelText.c();
	}

	internal void Text(string value)
	{
		labelText.a(value);
	}

	internal HotkeyPrefix HotkeyMode()
	{
		return hotkeyPrefix;
	}

	internal void HotkeyMode(HotkeyPrefix value)
	{
		if (hotkeyPrefix != value)
		{
			hotkeyPrefix = value;
			br();
		}
	}

	internal bool MnemonicVisible()
	{
		return mnemonicVisible;
	}

	internal void MnemonicVisible(bool value)
	{
		if (mnemonicVisible != value)
		{
			mnemonicVisible = value;
			br();
		}
	}

	/// <summary>
	/// Handles only the "OuterText" style name and returns true for it. If the cell's c1() is false
	/// it uses the disabled text colour; otherwise it uses the Text colour filtered through the
	/// component style. Any other name returns false.
	/// </summary>
	protected override bool ApplyElementStyle(PaintArgs args, Cell cell)
	{
		InputStyle inputStyle = ((StyleSetBuilder)args.f()).GetInputStyle();
        StyleColorSet colors = inputStyle.ColorSet;
        String styleName = args.e();
		String name = styleName;
		if (styleName != null && name == "OuterText")
		{
			if (!cell.c1())
			{
				args.a(colors[StyleColor.DisabledText]);
			}
			else
			{
				args.a(cc().Style.a(colors[StyleColor.Text]));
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
		this.b(style.a(this, builder.GetCoreStyle(XCoreStyles.SpreadContents)));
		HtmlStyle textStyle = style.a(builder.GetCoreStyle(XCoreStyles.OuterText), true);
		textStyle.c(mnemonicVisible);
		textStyle.a(hotkeyPrefix);
		labelText.b(textStyle);
	}

    internal override void ApplyThemeStyle(InputPanelTheme.ThemeStyleSet2 styleSet)
	{
		b4();
        ElementStyle style = cc().Style;
		this.b(style.b(styleSet.GetCoreStyle(CoreStyles.InputLabel)));
		bj();
		HtmlStyle textStyle = style.a(styleSet, this, true);
		labelText.b(textStyle);
		textStyle.c(mnemonicVisible);
		textStyle.a(hotkeyPrefix);
		// The hotkey and mnemonic settings are copied onto the aj() style as well when it exists,
		// so both styles render the prefix the same way.
		if (textStyle.aj() != null)
		{
			textStyle.aj().c(mnemonicVisible);
			textStyle.aj().a(hotkeyPrefix);
		}
	}

	private InputLabel GetInputLabel()
	{
		return (InputLabel)cc();
	}

	internal override bool ProcessMnemonic(char charCode)
	{
		// Control.IsMnemonic matches the character that follows an ampersand in the label text.
		return c1() && cz() && System.Windows.Forms.Control.IsMnemonic(charCode, this.Text());
	}

	/// <summary>
	/// Tries the next sibling first, then the previous one, and stops at the first whose q(false)
	/// returns true. Returns false if this element is not found among its parent's children.
	/// </summary>
	internal override bool TryFocusSibling(char charCode)
	{
		ElementCollection siblings = cx().Children();
		int index = siblings.IndexOf(this);
		if (index > -1)
		{
			IInputElement sibling;
			if (index < siblings.Count - 1)
			{
				sibling = siblings.a(index + 1) as IInputElement;
				if (sibling != null && sibling.q(false))
				{
					return true;
				}
			}
			if (index > 0)
			{
				sibling = siblings.a(index - 1) as IInputElement;
				if (sibling != null && sibling.q(false))
				{
					return true;
				}
			}
		}
		return false;
	}

	private class TruncatingLabelText : LabelCell
	{
		private InputLabelElement owner;

		internal TruncatingLabelText(InputLabelElement owner)
		{
			this.owner = owner;
			this.a2(true);
		}

		public override void OnClick(EventArgs e)
		{
			this.owner.cc().RaiseClick(true);
		}

		/// <summary>
		/// When owner.b0() is true, drops one character per pass and puts '…' in the last kept
		/// position until the text fits. With mnemonics visible, the text is measured wrapped at
		/// the c6() width and only the height is checked against dw(). Otherwise the width must
		/// also fit within cw(). The loop never goes below one character.
		/// </summary>
		public override void DrawText(Graphics graphics, Rectangle bounds)
		{
			String text = this.c();
			HtmlStyle style = da();
			bool truncated = false;
			if (this.owner.b0())
			{
				StringBuilder builder = new StringBuilder(text);
				int length = text.Length;
				int wrapWidth = this.owner.MnemonicVisible() ? c6().Width : -1;
				while (length > 1)
				{
					Rectangle measured = Rectangle.Empty;
					measured.Size = style.a(this, graphics, text, wrapWidth);
					measured = style.a(measured);
					if (measured.Height <= dw() && (this.owner.MnemonicVisible() || measured.Width <= cw()))
					{
						break;
					}
					if (!truncated)
					{
						// The tooltip is set from the untruncated text on the first shortening
						// pass only. If no shortening happens, the tooltip is cleared further
						// down.
						this.owner.h(InputUtil.StringToToolTip(text));
						truncated = true;
					}
					length--;
					// Counts the run of '&' characters just before the ellipsis position. An odd
					// run would leave a lone prefix in front of '…', so one more character is
					// dropped. For example, "Save &As" becomes "Save …" rather than "Save &…".
					bool evenAmpersands = true;
					for (int pos = length - 2;
						pos >= 0 && builder[pos] == '&';
						pos--)
					{
						evenAmpersands = !evenAmpersands;
					}
					if (!evenAmpersands)
					{
						length--;
					}
					builder.Length = length;
					builder[length - 1] = '…';
					text = builder.ToString();
				}
			}
			if (!truncated)
			{
				this.owner.h(string.Empty);
			}
			style.a(graphics, this, text, bounds);
		}
	}
}
