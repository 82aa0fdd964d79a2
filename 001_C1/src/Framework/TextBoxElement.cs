/*
 * Hosts a Windows Forms TextBox inside a cell. The constructor creates the control through an
 * overridable factory, sets it up as a hidden, borderless, multiline box and stores it through
 * base.a, so TextBoxControl can read it back from p(). The cell's size is measured from a string
 * of zeros rather than from the actual text. Style state is pushed onto the control as word wrap,
 * horizontal alignment and, for vertical alignment, a shifted formatting rectangle sent through
 * native messages; the line count is remembered so that a new handle can trigger realignment. A
 * nested TextBox subclass hands Tab, Return and Escape decisions to an enclosing XView and
 * forwards key events to the owning element.
 */
namespace C1.Framework
{
    using C1.Win.C1InputPanel;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class TextBoxElement : ap
    {
        private const int EM_CHARFROMPOS = 0xd7;
        private const int EM_LINEFROMCHAR = 0xc9;
        private const int EM_GETLINECOUNT = 0xba;
        private const int EM_GETRECT = 0xb2;
        private const int EM_SETRECT = 0xb3;
        /// <summary>
        /// Line count recorded by the last ApplyTextAlignment that shifted the rectangle. The value
        /// -1 means nothing is recorded, which turns off the check in OnHandleCreated.
        /// </summary>
        private int lineCount;

        public TextBoxElement(string text) : this(null, text)
        {
        }

        public TextBoxElement(HtmlStyle style) : this(style, string.Empty)
        {
        }

        public TextBoxElement() : this(null, string.Empty)
        {
        }

        public TextBoxElement(HtmlStyle style, string text) : base(style)
        {
            this.lineCount = -1;
            // CreateTextBox is virtual and is called here, so an override runs before the derived
            // class's constructor body has set its own fields.
            base.a(this.CreateTextBox());
            this.TextBoxControl.Visible = false;
            this.TextBoxControl.AutoSize = false;
            this.TextBoxControl.BorderStyle = BorderStyle.None;
            this.TextBoxControl.Margin = Padding.Empty;
            this.TextBoxControl.Multiline = true;
            this.TextBoxControl.AcceptsReturn = true;
            this.SetText(text);
        }

        public override void Render(Graphics g)
        {
            if (base.@do())
            {
                if (base.c5())
                {
                    // Width is measured from a run of num+2 zeros, where num is MaxLength if it
                    // lies in 1..50 and otherwise the text length plus 2, with a floor of 8.
                    // Example: with MaxLength above 50 and text "hello", num is max(8, 7) = 8 and
                    // the string has 10 zeros; MaxLength 20 gives 22 zeros.
                    int num = this.TextBoxControl.MaxLength;
                    if ((num <= 0) || (num > 50))
                    {
                        num = Math.Max(8, this.TextBoxControl.Text.Length + 2);
                    }
                    HtmlStyle presenter = base.da();
                    Rectangle size = Rectangle.Empty;
                    size.Size = presenter.a(this, g, new string('0', num + 2), base.dh() ? -1 : size.Width);
                    size = presenter.a(size);
                    base.c(size.Size);
                }
                base.ay(false);
            }
        }

        public override void ApplyState()
        {
            // ApplyState can run before the control exists; without a TextBox neither the base
            // state nor the word wrap is applied.
            if (this.TextBoxControl != null)
            {
                base.ApplyState();
                this.ApplyWordWrap();
            }
        }

        protected virtual TextBox CreateTextBox()
        {
            return new ElementTextBox();
        }

        public void SetText(string value)
        {
            if (this.TextBoxControl != null)
            {
                this.TextBoxControl.Text = value;
            }
        }

        protected virtual void ApplyWordWrap()
        {
            if (this.TextBoxControl != null)
            {
                this.ApplyTextAlignment();
                // A single flag from da().t() sets WordWrap, Multiline and AcceptsReturn together,
                // overriding the Multiline and AcceptsReturn set in the constructor.
                bool multiline = base.da().t();
                this.TextBoxControl.WordWrap = multiline;
                this.TextBoxControl.Multiline = multiline;
                this.TextBoxControl.AcceptsReturn = multiline;
            }
        }

        public override void OnHandleCreated(EventArgs e)
        {
            // Realigns only when the handle exists, a line count was recorded earlier and the
            // current count differs; otherwise the vertical offset stays as it was.
            if ((base.p().IsHandleCreated && (this.lineCount > -1)) && (this.lineCount != this.LineCount))
            {
                this.ApplyTextAlignment();
            }
            base.OnHandleCreated(e);
        }

        protected void ApplyTextAlignment()
        {
            ArrangeMode wrapping;
            System.Drawing.Rectangle client;
            int num2;
            int y;
            ArrangeMode ar2;
            ar2 = base.da().ag();
            // Horizontal alignment comes from da().ag(): ArrangeMode.d maps to Center,
            // ArrangeMode.c maps to Right, and any other value maps to Left.
            switch (ar2)
            {
                case ArrangeMode.d:
                    this.TextBoxControl.TextAlign = HorizontalAlignment.Center;
                    break;

                case ArrangeMode.c:
                    this.TextBoxControl.TextAlign = HorizontalAlignment.Right;
                    break;

                default:
                    this.TextBoxControl.TextAlign = HorizontalAlignment.Left;
                    break;
            }
            wrapping = base.da().l();
            // Vertical placement moves the formatting rectangle down inside the client area. The
            // text needs lines times font height plus 2 pixels. Example: 2 lines at font height 15
            // need 32 pixels; in a 50-pixel client the spare 18 pixels are applied in full for
            // ArrangeMode.c and halved to 9 for ArrangeMode.d. The spare space never goes below 0.
            if ((wrapping == ArrangeMode.d) || (wrapping == ArrangeMode.c))
            {
                this.lineCount = this.LineCount;
                client = this.TextBoxControl.ClientRectangle;
                num2 = (this.lineCount * this.TextBoxControl.Font.Height) + 2;
                y = Math.Max(0, client.Height - num2);
                ArrangeMode num4 = wrapping;
                if (num4 != ArrangeMode.c)
                {
                    if (num4 != ArrangeMode.d)
                    {
                        this.lineCount = -1;
                    }
                    else
                    {
                        client.Offset(0, y / 2);
                    }
                }
                else
                {
                    client.Offset(0, y);
                }
                // 0xb3 matches EM_SETRECT above; the shifted rectangle is passed by reference to
                // the native call.
                SendMessage(this.p().Handle, 0xb3, IntPtr.Zero, ref client);
            }
        }

        public TextBox TextBoxControl
        {
            get
            {
                // Null when p() is not a TextBox, which is why the callers above check it.
                return (this.p() as TextBox);
            }
        }

        public string Text
        {
            get
            {
                if (this.TextBoxControl == null)
                {
                    return string.Empty;
                }
                return this.TextBoxControl.Text;
            }
        }

        protected int LineCount
        {
            get
            {
                // 0xba matches EM_GETLINECOUNT. Reading Handle creates the control's handle if it
                // does not exist yet.
                return SendMessage(this.p().Handle, 0xba, IntPtr.Zero, IntPtr.Zero);
            }
        }

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref Rectangle lParam);
        internal class ElementTextBox : TextBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                // Special keys are routed only when the parent is an XView with HandleElementFocus
                // set; otherwise the standard TextBox rules apply.
                XView parent = this.Parent as XView;
                if (parent != null && parent.HandleElementFocus)
                {
                    switch (keyData)
                    {
                        // The XView decides Tab and Shift+Tab unless the box accepts tabs, and
                        // Return unless it accepts returns. Escape always goes to the XView.
                        case Keys.Tab:
                        case (Keys.Shift | Keys.Tab):
                            if (!base.AcceptsTab)
                            {
                                return parent.IsInputKey(this, keyData);
                            }
                            break;

                        case Keys.Return:
                            if (!base.AcceptsReturn)
                            {
                                return parent.IsInputKey(this, keyData);
                            }
                            break;

                        // Ctrl+Return is claimed as input whenever the box is multiline.
                        case (Keys.Control | Keys.Return):
                            if (base.Multiline)
                            {
                                return true;
                            }
                            break;

                        case Keys.Escape:
                            return parent.IsInputKey(this, keyData);
                    }
                }
                return base.IsInputKey(keyData);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                // Tag is expected to hold the owning TextBoxElement; without one, the events pass
                // straight to the base handlers.
                TextBoxElement tag = this.Tag as TextBoxElement;
                if (tag != null)
                {
                    tag.a(e);
                }
                // When tabs are not accepted, the Tab key press is suppressed so that no tab
                // character is typed.
                if (((e.KeyData == Keys.Tab) || (e.KeyData == (Keys.Shift | Keys.Tab))) && !base.AcceptsTab)
                {
                    e.SuppressKeyPress = true;
                }
                base.OnKeyDown(e);
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                TextBoxElement tag = this.Tag as TextBoxElement;
                if (tag != null)
                {
                    tag.a(e);
                }
                base.OnKeyPress(e);
            }

            protected override void OnKeyUp(KeyEventArgs e)
            {
                TextBoxElement tag = this.Tag as TextBoxElement;
                if (tag != null)
                {
                    tag.b(e);
                }
                base.OnKeyUp(e);
            }
        }
    }
}
