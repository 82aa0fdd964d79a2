/*
 * Specializes the text box cell for input elements. It measures itself from a fixed string and, on
 * each ApplyState, keeps read-only state, colors, font, right-to-left and alignment in step with
 * the owning InputElement. It also holds a cue banner text that is sent to the native control once
 * a handle exists. Its nested TextBox subclass intercepts several window messages so that a
 * NumericBoxElement owner can handle those operations itself and the input panel can handle the
 * context menu. The focus and selection helpers act only when dk() holds.
 */
namespace C1.Win.C1InputPanel
{
    using C1.Framework;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    internal class EditableTextElement : TextBoxElement
    {
        /// <summary>
        /// Eight zeros, so the measured size depends on the style and not on the text or MaxLength.
        /// </summary>
        private static readonly string measureText;
        private InputElement element;
        private string cueBannerText;
        private bool readOnly;
        /// <summary>
        /// Set when the banner text could not be sent or when a new handle is created; ApplyState
        /// sends the text and clears the flag once a handle exists.
        /// </summary>
        private bool cueBannerPending;

        static EditableTextElement()
        {
            measureText = "00000000";
        }

        internal EditableTextElement(InputElement element)
        {
            this.cueBannerText = string.Empty;
            this.element = element;
            base.a2(true);
        }

        public override void Render(Graphics g)
        {
            if (base.@do())
            {
                if (base.c5())
                {
                    HtmlStyle presenter = base.da();
                    System.Drawing.Rectangle size = System.Drawing.Rectangle.Empty;
                    // A fixed text and a width argument of -1 mean that, unlike in the base class,
                    // the size does not change as the text grows.
                    size.Size = presenter.a(this, g, measureText, -1);
                    size = presenter.a(size);
                    this.c(size.Size);
                }
                base.ay(false);
            }
        }

        public override void OnHandleShown(EventArgs e)
        {
            // df() runs only when di() is false, a((CellState)0x200, true) returns true, and both
            // dg() and its al() are non-null; base.OnHandleShown always runs afterwards.
            if ((!base.di() && this.a((Cell.CellState)0x200, true)) && ((base.dg() != null) && (base.dg().al() != null)))
            {
                this.df();
            }
            base.OnHandleShown(e);
        }

        /// <summary>
        /// Called from the TextBoxElement constructor, before this class's constructor has assigned
        /// element and cueBannerText.
        /// </summary>
        protected override TextBox CreateTextBox()
        {
            return new CommandTextBox();
        }

        internal bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                // A change reaches the control at once only while element is null or element.c1()
                // holds; otherwise ApplyState later sets ReadOnly from both values.
                if (this.readOnly != value)
                {
                    this.readOnly = value;
                    if ((this.element == null) || this.element.c1())
                    {
                        base.TextBoxControl.ReadOnly = value;
                    }
                }
            }
        }

        internal string Text2
        {
            get
            {
                return this.cueBannerText;
            }
            set
            {
                // Null is stored as empty. When the control has a handle, the text goes out at
                // once with message 0x1501; otherwise the send is left to ApplyState through
                // cueBannerPending.
                if (value == null)
                {
                    value = string.Empty;
                }
                if (this.cueBannerText != value)
                {
                    this.cueBannerText = value;
                    Control control = base.p();
                    if ((control != null) && control.IsHandleCreated)
                    {
                        CaptureHelper.a(control.Handle, 0x1501, IntPtr.Zero, this.cueBannerText);
                    }
                    else
                    {
                        this.cueBannerPending = true;
                    }
                }
            }
        }

        public override void OnDeactivate(EventArgs e)
        {
            // Both az and at receive false; base.OnDeactivate is not called.
            bool state;
            this.az(state = false);
            this.at(state);
        }

        public override void ApplyState()
        {
            TextBox textbox = base.TextBoxControl;
            if ((this.element != null) && (textbox != null))
            {
                bool flag2 = this.element.c1();
                // If element.c1() turns false while this box has focus, focus moves to the panel.
                // f(null) is called first, and HandleElementFocus is switched off for the Focus
                // call and restored right after it.
                if (!flag2 && textbox.Focused)
                {
                    C1InputPanel panel = this.element.cc().InputPanel;
                    if (panel != null)
                    {
                        panel.f(null);
                        bool handleElementFocus = panel.HandleElementFocus;
                        panel.HandleElementFocus = false;
                        panel.Focus();
                        panel.HandleElementFocus = handleElementFocus;
                    }
                }
                // Read-only when element.c1() is false or ReadOnly was set, so a ReadOnly value
                // set while c1() was false takes effect here.
                textbox.ReadOnly = !flag2 || this.readOnly;
                // Alpha is forced to 255, so the control always gets opaque colors.
                textbox.ForeColor = Color.FromArgb(0xff, HtmlStyle.b(this));
                textbox.BackColor = Color.FromArgb(0xff, HtmlStyle.a(this));
                textbox.RightToLeft = base.db() ? RightToLeft.Yes : RightToLeft.No;
                // The font is assigned only when o() is false, between c(true) and c(false).
                if (!base.o())
                {
                    base.c(true);
                    base.TextBoxControl.Font = HtmlStyle.d(this);
                    base.c(false);
                }
                if (this.cueBannerPending && textbox.IsHandleCreated)
                {
                    CaptureHelper.a(textbox.Handle, 0x1501, IntPtr.Zero, this.cueBannerText);
                    this.cueBannerPending = false;
                }
                // base.ApplyState is not called, so ApplyWordWrap does not run from here; the
                // alignment is reapplied directly instead.
                base.ApplyTextAlignment();
            }
        }

        protected override void OnKeyFlagsChanged(Cell.CellState previousState)
        {
            // Each XOR compares the current flag with its bit in previousState (16 for dc(), 0x200
            // for di()) and reacts only to a change.
            if (base.dc() ^ ((((short)previousState) & 16) == 16))
            {
                this.df();
            }
            if (base.di() ^ ((((short)previousState) & 0x200) == 0x200))
            {
                InputTextBoxElement textBoxElement = this.element as InputTextBoxElement;
                if (textBoxElement != null)
                {
                    textBoxElement.RefreshThemeStyle();
                }
            }
        }

        public override void OnEnter(EventArgs e)
        {
            base.at(true);
        }

        public override void OnActivate()
        {
            // Focus is taken only on the call where base.OnActivate gives the control a parent and
            // element.c0() holds.
            bool flag = base.p().Parent != null;
            base.OnActivate();
            if ((this.element.c0() && !flag) && (base.p().Parent != null))
            {
                base.p().Focus();
            }
        }

        internal void SelectAllText()
        {
            if (base.dk())
            {
                base.TextBoxControl.SelectAll();
            }
        }

        public override void OnLeave(EventArgs e)
        {
            base.at(false);
        }

        /// <summary>
        /// Unlike SelectAllText, this first gives the box focus if it does not already have it.
        /// </summary>
        internal void FocusAndSelectAll()
        {
            if (base.dk())
            {
                if (!base.TextBoxControl.Focused)
                {
                    base.TextBoxControl.Focus();
                }
                base.TextBoxControl.SelectAll();
            }
        }

        /// <summary>
        /// Called from CommandTextBox.CreateHandle, so every new handle gets the cue banner text
        /// sent again on the next ApplyState.
        /// </summary>
        internal void MarkTextDirty()
        {
            this.cueBannerPending = true;
        }

        private class CommandTextBox : TextBoxElement.ElementTextBox
        {
            /// <summary>
            /// Null when Tag is not an EditableTextElement or when its element is null.
            /// </summary>
            private InputElement OwnerElement
            {
                get
                {
                    EditableTextElement tag = this.Tag as EditableTextElement;
                    if (tag == null)
                    {
                        return null;
                    }
                    return tag.element;
                }
            }

            protected override void CreateHandle()
            {
                base.CreateHandle();
                EditableTextElement tag = this.Tag as EditableTextElement;
                if (tag != null)
                {
                    tag.MarkTextDirty();
                }
            }

            private bool HandleContextMenu(uint position)
            {
                InputElement owner = this.OwnerElement;
                if (owner != null)
                {
                    InputComponent component = owner.cc();
                    C1InputPanel inputPanel = component.InputPanel;
                    if (inputPanel != null)
                    {
                        // LParam holds x in its low 16 bits and y in its high 16 bits, and each is
                        // cast to short, so values above 0x7FFF become negative. Example:
                        // 0x00C80064 gives (100, 200), and 0xFFFFFFFF gives (-1, -1).
                        int x = (short)(position & 0xffff);
                        int y = (short)(position >> 0x10);
                        return inputPanel.a(component, x, y);
                    }
                }
                return false;
            }

            private bool HandlePaste()
            {
                // Handled only for a NumericBoxElement owner for which ac() is false; returning
                // false lets the TextBox process the message normally.
                NumericBoxElement numeric = this.OwnerElement as NumericBoxElement;
                if ((numeric != null) && !numeric.ac())
                {
                    numeric.a1();
                    return true;
                }
                return false;
            }

            private bool HandleClear()
            {
                NumericBoxElement numeric = this.OwnerElement as NumericBoxElement;
                if ((numeric != null) && !numeric.ac())
                {
                    numeric.ad();
                    return true;
                }
                return false;
            }

            private bool HandleCut()
            {
                NumericBoxElement numeric = this.OwnerElement as NumericBoxElement;
                // Runs the same x() call as HandleCopy and then the same ad() call as HandleClear.
                if ((numeric != null) && !numeric.ac())
                {
                    numeric.x();
                    numeric.ad();
                    return true;
                }
                return false;
            }

            private bool HandleCopy()
            {
                // Unlike the other three handlers, this one does not check ac().
                NumericBoxElement numeric = this.OwnerElement as NumericBoxElement;
                if (numeric != null)
                {
                    numeric.x();
                    return true;
                }
                return false;
            }

            [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            protected override void WndProc(ref Message m)
            {
                // Messages 0x302, 0x303, 0x300, 0x301 and 0x7b go to HandlePaste, HandleClear,
                // HandleCut, HandleCopy and HandleContextMenu. A true result returns without
                // calling base.WndProc, so the TextBox's own handling is skipped.
                switch (m.Msg)
                {
                    case 0x302:
                        if (this.HandlePaste())
                        {
                            return;
                        }
                        break;

                    case 0x303:
                        if (this.HandleClear())
                        {
                            return;
                        }
                        break;

                    case 0x300:
                        if (this.HandleCut())
                        {
                            return;
                        }
                        break;

                    case 0x301:
                        if (this.HandleCopy())
                        {
                            return;
                        }
                        break;

                    case 0x7b:
                        // The unchecked cast keeps the low 32 bits of LParam, which is also
                        // correct in a 64-bit process.
                        if (this.HandleContextMenu(unchecked((uint) m.LParam.ToInt64())))
                        {
                            return;
                        }
                        break;
                }
                base.WndProc(ref m);
            }
        }
    }
}
