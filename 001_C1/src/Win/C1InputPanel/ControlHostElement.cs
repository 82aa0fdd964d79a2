/*
 * Embeds an arbitrary Windows Forms control in an input element. Initialize adds a
 * HostedControlElement child that holds the control, and the outer element forwards size, focus
 * and enabled state to it. When the control is first attached to a parent, the child reads the
 * control's non-public DefaultSize through reflection, caches it and uses it to size itself and
 * the owning component. While the element has focus, an application-wide message filter watches
 * Tab presses inside the control so that an XView can take over focus movement. OnEnter installs
 * that filter, and OnLeave or ReleaseControl removes it.
 */
namespace C1.Win.C1InputPanel
{
    using C1.Framework;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class ControlHostElement : InputElement
    {
        /// <summary>
        /// Null until Initialize runs. Most members use it without a check and so need Initialize
        /// to have run first; only OnStateChanged guards against null.
        /// </summary>
        private ap hostCell;
        private ControlHostElement.TabKeyMessageFilter tabFilter;
        /// <summary>
        /// Guards against adding the filter twice or removing one that was never added.
        /// </summary>
        private bool filterInstalled;
        /// <summary>
        /// Set when dk() flips and cleared by ConsumeFocusRequest, so each flip yields one true
        /// result.
        /// </summary>
        private bool focusRequested;

        internal ControlHostElement(InputControlHost host) : base(host)
        {
            this.tabFilter = new TabKeyMessageFilter(this);
        }

        protected override void OnStateChanged(Cell.CellState previousState)
        {
            if (this.hostCell != null)
            {
                // The XOR with bit 16 of previousState makes this fire only when dc() actually
                // changed; the new value is passed to a() together with the hosted control.
                if (base.dc() ^ ((((short)previousState) & 16) == 16))
                {
                    this.a(this.hostCell.p(), base.dc());
                }
                if (base.dk() ^ ((((short)previousState) & 2) == 2))
                {
                    this.focusRequested = true;
                }
            }
        }

        /// <summary>
        /// Empty override, so the base OnClosing is not called.
        /// </summary>
        public override void OnClosing(CancelEventArgs e)
        {
        }

        public override void OnEnter(EventArgs e)
        {
            // The hosted control gets focus before base.OnEnter runs, and the filter is installed
            // last.
            this.HostedControl.Focus();
            base.OnEnter(e);
            this.InstallTabFilter();
        }

        internal void SetHostedControl(Control control)
        {
            this.hostCell.a(control);
        }

        internal override void ApplyStyle(InputPanelTheme.ThemeStyleSet2 styles)
        {
            this.b4();
            ElementStyle style = base.cc().Style;
            this.b(style.b(styles.GetCoreStyle(CoreStyles.OuterElement)));
            this.bj();
        }

        internal override void ApplyStyle(StyleSetBuilder builder)
        {
            this.b4();
            builder.GetInputStyle();
            ElementStyle style = base.cc().Style;
            this.b(style.a((InputElement) this, builder.GetCoreStyle(XCoreStyles.SpreadContents)));
        }

        internal override void SetHeight(int height)
        {
            this.hostCell.m(height);
        }

        internal override void SetWidth(int width)
        {
            this.hostCell.n(width);
        }

        public override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            this.RemoveTabFilter();
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.hostCell = new HostedControlElement(this);
            this.Children.Add(this.hostCell);
        }

        internal override void ReleaseControl()
        {
            // The control is captured first because SetHostedControl(null) replaces the held
            // control. The filter comes off before anything else, since PreFilterMessage reads
            // HostedControl on every matching key message. The control is handed to Host.b before
            // it is detached and disposed.
            Control control = this.HostedControl;
            if (control != null)
            {
                this.RemoveTabFilter();
                this.Host.b(control);
                this.SetHostedControl(null);
                control.Parent = null;
                control.Dispose();
            }
        }

        internal Control HostedControl
        {
            get
            {
                return this.hostCell.p();
            }
        }

        internal override int Height
        {
            get
            {
                return this.hostCell.dw();
            }
        }

        internal override Cell Element
        {
            get
            {
                return this.hostCell;
            }
        }

        internal override int Width
        {
            get
            {
                return this.hostCell.cw();
            }
        }

        internal bool ConsumeFocusRequest()
        {
            // Returns true once per request and resets the flag, so a second call returns false
            // until dk() flips again.
            if (this.focusRequested)
            {
                this.focusRequested = false;
                return true;
            }
            return false;
        }

        private void InstallTabFilter()
        {
            if (!this.filterInstalled)
            {
                Application.AddMessageFilter(this.tabFilter);
                this.filterInstalled = true;
            }
        }

        public override void OnValidated(EventArgs e)
        {
        }

        private void RemoveTabFilter()
        {
            if (this.filterInstalled)
            {
                Application.RemoveMessageFilter(this.tabFilter);
                this.filterInstalled = false;
            }
        }

        private InputControlHost Host
        {
            get
            {
                // A cast of cc(), which throws InvalidCastException if cc() is not an
                // InputControlHost.
                return (InputControlHost)base.cc();
            }
        }

        internal class HostedControlElement : ap
        {
            private ControlHostElement owner;
            private int defaultWidth;
            private int defaultHeight;

            internal HostedControlElement(ControlHostElement owner)
            {
                // -1 marks the default size as not yet read; ApplyLayout fills in both values on
                // the first attach.
                this.defaultWidth = -1;
                this.defaultHeight = -1;
                this.owner = owner;
            }

            public int DefaultWidth
            {
                get
                {
                    return this.defaultWidth;
                }
            }

            public int DefaultHeight
            {
                get
                {
                    return this.defaultHeight;
                }
            }

            public override void UpdateEnabled()
            {
                if (this.p() != null)
                {
                    // Copies c1() onto the control's Enabled property; does nothing while no
                    // control is held.
                    this.p().Enabled = base.c1();
                }
            }

            public override void OnEnter(EventArgs e)
            {
                base.at(true);
            }

            public override void ApplyLayout()
            {
                // Captured before base.ApplyLayout, so the block below runs only on the call that
                // first gives the control a parent.
                bool flag = this.p().Parent != null;
                base.ApplyLayout();
                if (!flag && (this.p().Parent != null))
                {
                    Size size;
                    C1InputPanel inputPanel = this.owner.cc().InputPanel;
                    // DefaultSize is read once and cached, but a width of 0 or less counts as
                    // unread, so it is tried again on the next attach. When the property exists,
                    // its value goes through inputPanel.a if a panel exists; when it is missing,
                    // the control's current Size is used as it is.
                    if (this.defaultWidth <= 0)
                    {
                        System.Reflection.PropertyInfo property = this.p().GetType().GetProperty("DefaultSize", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
                        if (property != null)
                        {
                            size = (Size) property.GetValue(this.p(), new object[0]);
                            if (inputPanel != null)
                            {
                                size = inputPanel.a(size);
                            }
                        }
                        else
                        {
                            size = this.p().Size;
                        }
                        this.defaultWidth = size.Width;
                        this.defaultHeight = size.Height;
                    }
                    // When c5() holds, the cached size goes through da().a and is applied per
                    // axis: the width only when dh() holds and the height only when dv() holds.
                    // Each applied value is also passed through inputPanel.a and stored on the
                    // component.
                    if (base.c5())
                    {
                        Rectangle rectangle = base.c6();
                        rectangle.Width = this.defaultWidth;
                        rectangle.Height = this.defaultHeight;
                        rectangle = base.da().a(rectangle);
                        if (base.dh())
                        {
                            this.n(rectangle.Width);
                            if (inputPanel != null)
                            {
                                this.owner.cc().ElementWidth = inputPanel.a(rectangle.Width);
                            }
                        }
                        if (base.dv())
                        {
                            this.m(rectangle.Height);
                            if (inputPanel != null)
                            {
                                this.owner.cc().ElementHeight = inputPanel.a(rectangle.Height);
                            }
                        }
                    }
                    // Focus moves to the control only once it has a parent and owner.c0() holds.
                    if (this.owner.c0())
                    {
                        this.p().Focus();
                    }
                }
            }
        }

        private class TabKeyMessageFilter : IMessageFilter
        {
            private ControlHostElement owner;

            public TabKeyMessageFilter(ControlHostElement owner)
            {
                this.owner = owner;
            }

            public bool PreFilterMessage(ref Message m)
            {
                // Acts only on message 0x100 whose WParam is 9; every other message passes through
                // because the method returns false.
                if (m.Msg == 0x100)
                {
                    if (m.WParam.ToInt32() == 9)
                    {
                        Control control = owner.HostedControl;
                        if (control.IsHandleCreated)
                        {
                            IntPtr hWnd = m.HWnd;
                            IntPtr handle = control.Handle;
                            // Follows CaptureHelper.GetParent from the target window until it
                            // reaches the control's handle or zero, so the key counts when it was
                            // sent to the hosted control or to any window under it in that chain.
                            while ((hWnd != handle) && (hWnd != IntPtr.Zero))
                            {
                                hWnd = CaptureHelper.GetParent(hWnd);
                            }
                            if (hWnd == handle)
                            {
                                XView xview = control.Parent as XView;
                                if (((xview != null) && xview.HandleElementFocus))
                                {
                                    // Only the plain key and Shift alone are routed; with other
                                    // modifiers held, the key is left to normal processing. A true
                                    // result from the XView stops the message from being
                                    // dispatched.
                                    Keys keys = Control.ModifierKeys;
                                    if (keys == Keys.None)
                                    {
                                        return xview.IsInputKey(control, Keys.Tab);
                                    }
                                    if (keys == Keys.Shift)
                                    {
                                        return xview.IsInputKey(control, Keys.Shift | Keys.Tab);
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }
    }
}
