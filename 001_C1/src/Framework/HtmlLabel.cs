/*
 * Hosts an HTML fragment, held in the control's Text, as a painted Windows Forms control that
 * sizes itself to the content and reports clicks on anchors. Every property change funnels into
 * SetStyleChangesFlag, which edits an HtmlStyle and hands it to AssignHtmlStyleObject. That method
 * builds a fresh HtmlDocument and calls RebuildDocument, which loads the text, starts or stops the
 * animation timer, resizes and repaints. Screen painting, measuring and hit testing all go through
 * the shared HtmlDocument in _object. Drawing onto a surface whose DPI differs from the screen's
 * goes through a separate, lazily created HtmlRenderer instead.
 */
namespace C1.Framework
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using C1.Framework.Html;
    using C1.Util.Licensing;
    using C1.Win.C1InputPanel;

    [ToolboxItem(false)]
    /// <summary>
    /// Base control class for C1.Win.C1InputPanel assembly.
    /// </summary>
    internal class HtmlLabel : Control
    {
        #region Fields

        /// <summary>
        /// Window style bits OR-ed into CreateParams; the two border bits are chosen by
        /// _borderStyle.
        /// </summary>
        private const int WS_CLIPCHILDREN = 0x02000000;
        private const int WS_CLIPSIBLINGS = 0x04000000;
        private const int WS_BORDER = 0x00800000;
        private const int WS_EX_CLIENTEDGE = 0x00000200;

        /// <summary>
        /// The live document that is painted, measured and hit-tested; it is replaced whole on each
        /// style change, so other code should not hold on to it.
        /// </summary>
        HtmlDocument _object;
        BorderStyle _borderStyle;
        Image _backgroundImage;
        BackgroundLayout _backgroundImageLayout;
        ImageCollection _images;

        bool _wordWrap = true;
        bool _settingCursor;
        /// <summary>
        /// The cursor to restore when the mouse is over content with no cursor of its own; only
        /// cursor changes made from outside OnMouseMove update it.
        /// </summary>
        Cursor _cursor;

        Timer _animationTimer;
        /// <summary>
        /// Frame counter handed to the document on each tick; it only grows.
        /// </summary>
        int _animationStep;

        bool _rightToLeft;

        LinkClickHandler _linkClicked;
        HtmlRenderer _renderer;
        
        #endregion

        #region Constructor
        /// <summary>
        /// HtmlLabel constructor
        /// </summary>
        public HtmlLabel()
        {
            // The label never takes focus itself; ProcessMnemonic passes focus on to the next
            // control instead.
            SetStyle(ControlStyles.Selectable, false);

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            AutoSize = false;

            SetBackgroundLayout(BackgroundLayout.Tile);
            // Forces a full style pass so _object exists even if the layout call above changed
            // nothing; most other methods dereference _object without a null check.
            SetStyleChangesFlag(RefreshFlags.All);

            _cursor = this.Cursor;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ValidateLicense()
        {
            LicenseChecker.Check(this);
        }
        #endregion
        #region Public properties

        internal void AddLinkClicked(LinkClickHandler handler)
        {
            _linkClicked += handler;
        }

        internal void RemoveLinkClicked(LinkClickHandler handler)
        {
            _linkClicked -= handler;
        }

        public BorderStyle GetBorderStyle()
        {
            return _borderStyle;
        }

        public void SetBorderStyle(BorderStyle value)
        {
            if (_borderStyle == value) return;
            _borderStyle = value;

            // UpdateStyles re-reads CreateParams, which adds WS_BORDER or WS_EX_CLIENTEDGE, and
            // the client area shrinks. So the size is recomputed afterwards.
            UpdateStyles();
            ResizeToContent();
        }

        public string GetHtmlText()
        {
            return base.Text;
        }

        public void SetHtmlText(string value)
        {
            base.Text = value;
        }

        public ImageCollection GetImageList()
        {
            return _images;
        }

        public void SetImageList(ImageCollection value)
        {
            // The collection is copied into the document only by RebuildDocument, so a new image
            // list shows after the next rebuild.
            _images = value;
        }

        public bool GetWordWrap()
        {
            return _wordWrap;
        }

        public void SetWordWrap(bool value)
        {
            if (_wordWrap != value)
            {
                _wordWrap = value;
                // None resets no style values, but the pass still builds a new document that picks
                // up the new _wordWrap.
                SetStyleChangesFlag(RefreshFlags.None);
            }
        }

        protected virtual void OnLinkClicked(LinkClickEventArgs e)
        {
            if (_linkClicked != null)
            {
                _linkClicked(this, e);
            }
        }

        public Size MeasureContent()
        {
            // A width and height of -1 are used as the unbounded case, unlike MeasureAtWidth,
            // which fixes the width. GetMaxSize then returns the laid-out extent.
            using (Graphics g = this.CreateGraphics())
            {
                ((Cell)_object).Width = -1;
                ((Cell)_object).Height = -1;
                ((Cell)_object).RenderGraphics(g);

                return ((Cell)_object).GetMaxSize();
            }
        }

        public Size MeasureAtWidth(int maxwidth)
        {
            using (Graphics g = this.CreateGraphics())
            {
                Cell r = _object;
                r.Width = maxwidth;
                r.Height = -1;
                r.RenderGraphics(g);

                return r.GetMaxSize();
            }
        }

        public void DrawInto(Graphics g, Rectangle rect)
        {
            // Same-DPI targets, such as the screen, are rendered directly through the live
            // document. Any other DPI, for example a 600 dpi printer against a 96 dpi screen, goes
            // through DrawPage starting at index 0.
            float curDpiX = 0f;
            using (Graphics gg = this.CreateGraphics())
            {
                curDpiX = gg.DpiX;
            }


            if (g.DpiX == curDpiX)
            {
                Region oldclip = g.Clip;
                // The clip is narrowed so rendering stays inside rect, then restored at the end.
                // Width and Height go back to -1 so later measuring starts unbounded.
                g.IntersectClip(rect);
                _object.Width = rect.Width;
                _object.Height = rect.Height;

                ((Cell)_object).RenderGraphics(g, rect);

                HtmlDocument r = _object;
                _object.Height = -1;
                r.Width = -1;

                g.Clip = oldclip;
            }
            else
            {
                DrawPage(g, rect, 0);
            }
        }


        public int DrawPage(Graphics g, RectangleF rect, int startIndex)
        {
            // Text color falls back to black when the document has no style.
            Brush brush = (_object.GetIHtmlStyle() != null && _object.GetIHtmlStyle() != null) ? 
                _object.GetIHtmlStyle().GetForeGround() : Brushes.Black;

            Renderer.Update(GetHtmlText(), this.Font, brush, rect.Width);

            int PrinterActualPageNo;
            Image image = Renderer.RenderMetafile(rect, startIndex, out PrinterActualPageNo);

            g.DrawImage(image, rect);
            // Int32.MaxValue means the position reported for this page has reached the renderer's
            // layout height; otherwise that position is returned as is.
            if (PrinterActualPageNo >= Renderer.LayoutHeight)
                return Int32.MaxValue;
            return PrinterActualPageNo;
        }

        /// <summary>
        /// Created on first use with the current right-to-left setting; AssignHtmlStyleObject
        /// clears it so the next use picks up new settings.
        /// </summary>
        private HtmlRenderer Renderer
        {
            get
            {
                if (_renderer == null)
                {
                    _renderer = new HtmlRenderer();
                    _renderer.SetRightToLeft(_rightToLeft);
                }
                return _renderer;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDocument() { return _object; }
        #endregion

        #region Base override methods
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);

            // Only RightToLeft.Yes counts; Inherit is treated as left-to-right here. The None pass
            // rebuilds the document with the new direction.
            _rightToLeft = this.RightToLeft == RightToLeft.Yes;
            SetStyleChangesFlag(RefreshFlags.None);
        }

        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // Resizes only on a real change, so the constructor's assignment does nothing if
                // AutoSize is already false.
                if (base.AutoSize != value)
                {
                    base.AutoSize = value;
                    ResizeToContent();
                }
            }
        }

        public BackgroundLayout GetBackgroundLayout()
        {
            return _backgroundImageLayout;
        }

        public void SetBackgroundLayout(BackgroundLayout value)
        {
            if (value != _backgroundImageLayout)
            {
                _backgroundImageLayout = value;
                SetStyleChangesFlag(RefreshFlags.Layout);
                // The base event is raised directly because the layout is kept in a private field,
                // not in the base BackgroundImageLayout.
                base.OnBackgroundImageLayoutChanged(EventArgs.Empty);
            }
        }

        public Image GetBackgroundImage()
        {
            return _backgroundImage;
        }

        public void SetBackgroundImage(Image value)
        {
            if (_backgroundImage != value)
            {
                _backgroundImage = value;
                SetStyleChangesFlag(RefreshFlags.BackgroundImage);
                OnBackgroundImageChanged(EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Content is laid out inside the padding: a 100x40 client area with padding 3 on every
            // side gives a rect of (3,3,94,34), and the document width becomes 94.
            Rectangle rect = this.ClientRectangle;
            rect.X = rect.X + this.Padding.Left;
            rect.Y = rect.Y + this.Padding.Top;
            rect.Width = rect.Width - (this.Padding.Left + this.Padding.Right);
            rect.Height = rect.Height - (this.Padding.Top + this.Padding.Bottom);

            _object.Width = rect.Width;
            ((Cell)_object).RenderGraphics(e.Graphics, rect);
            base.OnPaint(e);
        }

        [UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
        protected override bool ProcessMnemonic(char charCode)
        {
            // Reacts only when this label and every ancestor are enabled and visible, and the text
            // holds the mnemonic for charCode.
            if (IsUseable(this) && IsMnemonic(charCode, GetHtmlText()))
            {
                Control parentControl = this.Parent;
                if (parentControl != null)
                {
                    // Moves focus forward to the next control after this one, without requiring a
                    // tab stop, searching nested children and without wrapping. If that succeeds
                    // but focus left the parent, the parent is focused. True is returned whenever
                    // a parent exists, even if nothing was selected.
                    if (parentControl.SelectNextControl(this, true, false, true, false)
                        && !parentControl.ContainsFocus)
                    {
                        parentControl.Focus();
                    }

                    return true;
                }
            }
            return false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Rebuilds before raising the event, so handlers see the new layout and size.
            RebuildDocument();
            base.OnTextChanged(e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            SetStyleChangesFlag(RefreshFlags.BackColor);
            base.OnBackColorChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            SetStyleChangesFlag(RefreshFlags.ForeColor);
            base.OnForeColorChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            SetStyleChangesFlag(RefreshFlags.Font);
            base.OnFontChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // With AutoSize on, ResizeToContent may set Size, which brings control back here. The
            // Size != check there ends that loop once the size is stable.
            ResizeToContent();
            base.OnSizeChanged(e);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            ResizeToContent();            
            base.OnPaddingChanged(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (!this.Enabled)
                return;

            // Mouse coordinates are moved into document space by removing the padding offset,
            // matching the rect used in OnPaint.
            Point p = new Point(e.X - this.Padding.Left, e.Y - this.Padding.Top);
            Cell render = ((Cell)_object).FindResponseObject(p);
           
            if (render != null && render.Parent != null)
            {
                ElementCollection cl = render.Parent.GetHtmlCollection();
                // Walks back through the hit cell's siblings, starting from the cell itself, to
                // the nearest anchor. Only that anchor is considered: a disabled one ends the
                // search with no event.
                for (int i = cl.IndexOf(render);
                    i >= 0; i--)
                {
                    HtmlAnchor A = cl.GetItem(i) as HtmlAnchor;
                    if (A == null) continue;
                    if (!A.pEnable) 
                        break;

                    LinkClickEventArgs arg = new LinkClickEventArgs(e.Button, A.pHRef, A.pTarget);
                    OnLinkClicked(arg);

                    break;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!this.Enabled)
                return;

            Cursor cursor = null;

            Point p = new Point(e.X - this.Padding.Left, e.Y - this.Padding.Top);
            // Takes the cursor of the innermost cell, or the nearest ancestor, whose style defines
            // one.
            for (Cell render = ((Cell)_object).FindResponseObject(p); render != null; render = render.Parent)
            {
                Cursor tmp = render.GetStyle().GetCursor();
                if (tmp != null)
                {
                    cursor = tmp;
                    break;
                }
            }

            // The flag stops OnCursorChanged from treating these assignments as a new default
            // cursor.
            _settingCursor = true;
            if (cursor != null)
            {
                this.Cursor = cursor;
            }
            else if (this.Cursor != _cursor)
            {
                this.Cursor = _cursor;
            }
            _settingCursor = false;
        }

        protected override void OnCursorChanged(EventArgs e)
        {
            base.OnCursorChanged(e);

            if (!_settingCursor)
            {
                _cursor = this.Cursor;
            }
        }

        protected override CreateParams CreateParams
        {
            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
            get
            {
                CreateParams cp = base.CreateParams;
                // Child and sibling clipping are always on; BorderStyle.None adds no border bits.
                cp.Style |= WS_CLIPCHILDREN | WS_CLIPSIBLINGS;

                switch (_borderStyle)
                {
                    case BorderStyle.FixedSingle:
                        cp.Style |= WS_BORDER;
                        break;
                    case BorderStyle.Fixed3D:
                        cp.ExStyle |= WS_EX_CLIENTEDGE;
                        break;
                }
                return cp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is released whatever the value of disposing.
            if (_animationTimer != null)
            {
                _animationTimer.Dispose();
                _animationTimer = null;
            }

            base.Dispose(disposing);
        }

        #endregion
        #region private methods
        private void SetStyleChangesFlag(RefreshFlags flag)
        {
            bool isNew;
            // A style that had to be created counts as a full refresh, so every branch below runs.
            // All is -1, which sets every bit.
            HtmlStyle newStyle = NewHtmlStyle(out isNew);

            if (isNew)
                flag = RefreshFlags.All;
            if ((flag & RefreshFlags.BackColor) == RefreshFlags.BackColor)
            {
                newStyle.ResetBackGround(new SolidBrush(BackColor));
            }
            if ((flag & RefreshFlags.ForeColor) == RefreshFlags.ForeColor)
            {
                newStyle.ResetForGround(new SolidBrush(ForeColor));
            }
            if ((flag & RefreshFlags.Font) == RefreshFlags.Font)
            {
                newStyle.ResetFont(Font);
            }
            if ((flag & RefreshFlags.Content) == RefreshFlags.Content)
            {
                // Content is reached only through All, since no caller passes it alone. It gives
                // the document a fixed padding of 3.
                newStyle.SetPadding(new BorderWidths(3));
            }
            if ((flag & RefreshFlags.BackgroundImage) == RefreshFlags.BackgroundImage)
            {
                newStyle.ResetBackGroundImage(GetBackgroundImage());
            }
            if ((flag & RefreshFlags.Layout) == RefreshFlags.Layout)
            {
                // Stretch and Zoom override this repeat mode; the other layouts keep Normal and
                // differ only in alignment.
                newStyle.SetBackgroundRepeat(BackgroundRepeat.Normal);

                switch (GetBackgroundLayout())
                {
                    case BackgroundLayout.None:
                        newStyle.SetBackgroundAlignment(BackgroundAlignment.TopLeft);
                        break;
                    case BackgroundLayout.TileVertical:
                        newStyle.SetBackgroundAlignment(BackgroundAlignment.RepeatY);
                        break;
                    case BackgroundLayout.Stretch:
                        newStyle.SetBackgroundRepeat(BackgroundRepeat.Stretch);
                        newStyle.SetBackgroundAlignment(BackgroundAlignment.TopLeft);
                        break;
                    case BackgroundLayout.TileHorizontal:
                        newStyle.SetBackgroundAlignment(BackgroundAlignment.RepeatX);
                        break;
                    case BackgroundLayout.Zoom:
                        newStyle.SetBackgroundRepeat(BackgroundRepeat.Stretch);
                        newStyle.SetBackgroundAlignment(BackgroundAlignment.Center);
                        break;
                    case BackgroundLayout.Tile:
                        newStyle.SetBackgroundAlignment(BackgroundAlignment.Repeat);
                        break;
                    default:
                        break;
                }

            }
            // Whatever flag was given, a new document is built from the edited style.
            AssignHtmlStyleObject(newStyle);
        }

        private HtmlStyle NewHtmlStyle(out bool isNew)
        {
            HtmlStyle h;
            if (_object == null || _object.GetIHtmlStyle() == null)
            {
                h = new HtmlStyle();
                isNew = true;
            }
            else
            {
                h = _object.GetIHtmlStyle();
                // An existing style is unfrozen before the Reset and Set calls above modify it.
                h.Freeze(false);
                isNew = false;
            }

            return h;
        }

        private void AssignHtmlStyleObject(HtmlStyle style)
        {
            // The document takes its direction and word wrap when it is built, which is why those
            // settings need a full rebuild. The cached renderer is dropped so it is recreated with
            // current settings.
            _object = new HtmlDocument(style, _rightToLeft);
            _object.WordWrap = _wordWrap;
            _renderer = null;

            RebuildDocument();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RebuildDocument()
        {
            if (_images != null)
            {
                _object.SetIHTMLImage(_images.ToDictionary());
            }

            // Empty text is replaced by a non-breaking space, so the document always has content
            // to lay out and measure.
            _object.Html = GetHtmlText().Length > 0 ? GetHtmlText() : "&nbsp;";
            // When the document reports animated content, one 80 ms timer is created and kept.
            // When it no longer does, the timer is removed.
            if (_object.CheckRenderer())
            {
                if (_animationTimer == null)
                {
                    _animationTimer = new Timer();
                    _animationTimer.Interval = 80;
                    _animationTimer.Tick += new System.EventHandler(AnimationTick);
                    _animationTimer.Start();
                }
            }
            else if (_animationTimer != null)
            {
                _animationTimer.Dispose();
                _animationTimer.Stop();
                _animationTimer = null;
            }
            // Resize comes before Invalidate so the repaint uses the final size.
            this.ResizeToContent();
            this.Invalidate();
        }

        private void AnimationTick(object sender, EventArgs e)
        {
            // Hands over the value before the increment, so ticks pass 0, 1, 2 and so on, and
            // repaints each frame.
            _object.AnimationStep = _animationStep++;
            this.Invalidate();
        }

        private bool IsUseable(Control c)
        {
            if (!c.Enabled || !c.Visible)
                return false;
            // Recurses up the parent chain; a top-level control counts as usable when it is
            // enabled and visible itself.
            return ((c.Parent == null) ? true : IsUseable(c.Parent));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResizeToContent()
        {
            if (this.AutoSize)
            {
                using (Graphics g = CreateGraphics())
                {
                    HtmlDocument r = _object;
                    _object.Width = -1;
                    _object.Height = -1;
                    ((Cell)r).RenderGraphics(g);

                    Padding padding = this.Padding;
                    // The border is padding plus the non-client frame. With padding 3 per side,
                    // Width 102 and ClientSize.Width 100, borderWidth is 6 + 2 = 8, and 200 px of
                    // content gives a width of 208.
                    int borderWidth = padding.Horizontal + this.Width - this.ClientSize.Width;
                    int borderHeight = padding.Vertical + this.Height - this.ClientSize.Height;
                    Size maxSize = r.GetMaxSize();
                    maxSize.Width += borderWidth;
                    maxSize.Height += borderHeight;

                    // Docked edges keep the size the parent gives them: Top and Bottom keep the
                    // width, Left and Right keep the height, Fill keeps both.
                    switch (this.Dock)
                    {
                        case DockStyle.Top:
                        case DockStyle.Bottom:
                            maxSize.Width = this.Width;
                            break;
                        case DockStyle.Left:
                        case DockStyle.Right:
                            maxSize.Height = this.Height;
                            break;
                        case DockStyle.Fill:
                            maxSize = Size;
                            break;
                        default:
                            int maxWidth = MaximumSize.Width;
                            // If the unbounded layout is wider than MaximumSize.Width, say 208
                            // against 150, the content is laid out again at 150 - 8 = 142 and
                            // measured again. This lets word wrap make it taller.
                            if (maxWidth > 0 && maxSize.Width > maxWidth)
                            {
                                _object.Height = -1;
                                _object.Width = maxWidth - borderWidth;
                                ((Cell)r).RenderGraphics(g);
                                maxSize = r.GetMaxSize();
                                maxSize.Width += borderWidth;
                                maxSize.Height += borderHeight;
                            }
                            break;
                    }

                    if (Size != maxSize)
                        Size = maxSize;
                }
            }
        }
        #endregion

        [Flags]
        private enum RefreshFlags
        {
            /// <summary>
            /// Bits that pick which style values SetStyleChangesFlag resets; All is -1, so it has
            /// every bit set.
            /// </summary>
            None = 0,
            BackColor = 1,
            ForeColor = 2,
            Font = 4,
            Content = 8,
            BackgroundImage = 16,
            Layout = 32,
            All = -1,
        }
    }
}
