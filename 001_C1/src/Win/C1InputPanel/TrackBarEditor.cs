/*
 * Edits an integer within a range through a track bar built from a dock panel that holds a minus
 * button, a plus button and a slider, with the thumb placed inside the slider. The range, value,
 * step and tick settings live in this class, and every change goes through SetValue, which checks
 * the range and raises ValueChanged. Buttons, keys, the mouse wheel and thumb or slider dragging
 * route their changes through ApplyNewValue or MoveThumbTo, which also raise Scroll. PaintContent
 * turns the value into an offset passed to the slider, then draws tick marks. Styling comes from
 * a() for custom styles or ApplyThemeStyleSet for themes, and both expect the parts that b()
 * creates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using C1.Framework;

namespace C1.Win.C1InputPanel
{
    internal class TrackBarEditor : IInputElement                  // InputTrackBar Helper class
    {
        private DockPanel _dockPanel;                // panel containing the parts of the track bar
        private HotElementTracker _minusButton;      // minus button
        private HotElementTracker _plusButton;       // plus button
        private SliderHandler _slider;               // slider element
        private ThumbHandler _thumb;                 // thumb element

        private int _min;
        /// <summary>
        /// The defaults give a range of 0 to 10 with value 0, a step of 1 and a tick every 5 units;
        /// the setters below keep _min no greater than _max and keep _value inside that range.
        /// </summary>
        private int _max = 10;
        private int _value;
        private int _stepFrequency = 1;
        private int _tickFrequency = 5;

        //--------------------------------------------------------------------
        internal TrackBarEditor(InputTrackBar track)
            : base(track)
        {
        }

        //--------------------------------------------------------------------
        protected override void b()
        {
            // The base setup runs first, then the parts are created; DockParts at the end needs
            // all of them to exist.
            base.b();

            _dockPanel = new DockPanel();
            _minusButton = new HotElementTracker();
            _minusButton.b( new System.EventHandler( OnMinusButton));
            _minusButton.a( 500);
            _minusButton.b( 150);
            // The plus button gets the same handler wiring and the same two numeric settings as
            // the minus button, so both buttons behave alike.
            _plusButton = new HotElementTracker();
            _plusButton.b( new System.EventHandler( OnPlusButton));
            _plusButton.a( 500);
            _plusButton.b( 150);
            _slider = new SliderHandler(this);
            _thumb = new ThumbHandler(this);

            this.Children().Add( _dockPanel);
            // The thumb is a child of the slider, not of the dock panel, so PaintContent places it
            // by changing the slider's BorderWidths rather than moving the thumb itself.
            _slider.Children().Add( _thumb);

            this.DockParts();
        }
        //--------------------------------------------------------------------
        internal ThumbHandler GetThumb()
        {
            return _thumb;
        }
        //--------------------------------------------------------------------
        internal SliderHandler GetSlider()
        {
            return _slider;
        }

        //--------------------------------------------------------------------
        internal bool IsReadOnly()
        {
            // Read-only state follows the owning panel; with no panel the bar counts as editable.
            C1InputPanel inputPanel = this.cc().InputPanel;
            if (inputPanel != null) return inputPanel.ReadOnly;
            return false;
        }
        //--------------------------------------------------------------------
        internal System.Windows.Forms.Orientation GetOrientation()
        {
            return ct(); 
        }

		internal void SetOrientation(System.Windows.Forms.Orientation value)
		{
			// Setting the same orientation again does nothing, so no re-docking or redraw happens.
			if (this.ct() != value)
			{
                C1InputPanel inputPanel = this.cc().InputPanel;
                // Outside design mode, or with no panel, or while updating is suppressed, only the
                // orientation changes. In design mode the two style alignments, the leading and
                // trailing offsets and the cw() and dw() values are saved first.
                if(inputPanel == null || inputPanel.UpdatingSuppressed || ! inputPanel.InDesignMode)
                    ((C1.Framework.al)this).b( value);
                else 
                {
                    ElementStyle style = GetOwnerTrackBar().Style;
                    InputContentAlignment savedHorizontal = style.d();
                    InputContentAlignment savedVertical = style.c();
                    int sizeX = GetLeadingOffset();
                    int sizeY = GetTrailingOffset();
                    int posX = cw();
                    int posY = dw();
                    ((C1.Framework.al)this).b( value);
                    // The saved values are written back crosswise: the leading offset becomes the
                    // trailing one and the other way round, so a leading 100 and trailing 20
                    // become leading 20 and trailing 100, and the cw() and dw() results go to n()
                    // and m() in swapped order.
                    style.b(savedVertical);
                    style.a(savedHorizontal);
                    SetLeadingOffset(sizeY);
                    SetTrailingOffset(sizeX);
                    base.n(posY);
                    base.m(posX);
                }
                // The parts must be docked again because their sides depend on the orientation.
                this.DockParts();
				br();
			}
		}

        //--------------------------------------------------------------------
        internal int GetButtonMargin()
        {
            // Only the plus button is read, and the setter writes the same value to both buttons
            // so the two stay equal.
            return _plusButton.d(); 
        }

		internal void SetButtonMargin(int value)
		{
			_minusButton.a(value);
			_plusButton.a(value);
		}

        //--------------------------------------------------------------------

        internal int GetButtonPadding()
        {
            return _plusButton.e(); 
        }

		internal void SetButtonPadding(int value)
		{
			_minusButton.b(value);
			_plusButton.b(value);
		}

        //--------------------------------------------------------------------
        internal int GetValue()
        {
            return _value; 
        }
        internal void SetValue(int value)
		{
			// Storing an equal value does nothing, so ValueChanged is raised only on a real
			// change.
			if (_value != value)
			{
				// A value outside the range is passed to the InputUtil constraint helpers before
				// it is stored.
				if (value < _min)
				{
					InputUtil.ConstraintGE(value, _min, "InputTrackBar.Value");
				}
				if (value > _max)
				{
					InputUtil.ConstraintLE(value, _max, "InputTrackBar.Value");
				}
				_value = value;

                dp();

				// ValueChanged is raised for every change, including programmatic ones; Scroll is
				// raised separately by ApplyNewValue and MoveThumbTo.
				GetOwnerTrackBar().RaiseValueChanged();
			}
		}
        //--------------------------------------------------------------------
        internal int GetMinimum()
        {
            return _min;
        }

		internal void SetMinimum(int value)
		{
			if (_min != value)
			{
				_min = value;
				// Order matters: _min and _max are updated before SetValue, so with min 0, max 10
				// and value 3, SetMinimum(15) sets max to 15 and then SetValue(15) passes both
				// range checks.
				if (_max < value) _max = value;
				// SetValue calls dp() itself, so dp() is called here directly only when the value
				// stays where it is.
				if (_value < value) SetValue(value);
				else dp();
			}
		}

        //--------------------------------------------------------------------
        internal int GetMaximum()
        {
            return _max; 
        }

		internal void SetMaximum(int value)
		{
			if (_max != value)
			{
				_max = value;
				// Mirror of SetMinimum: lowering the maximum below the minimum drags the minimum
				// down with it.
				if (_min > value) _min = value;
                if (_value > value)
                {
                    SetValue( value);
                    // SetValue already called dp(), so the method returns instead of calling it
                    // twice.
                    return;
                }

                dp();
			}
		}
        //--------------------------------------------------------------------
        internal int GetStepFrequency()
        {
            return _stepFrequency; 
        }

		internal void SetStepFrequency(int value)
		{
			if (_stepFrequency != value)
			{
				// Zero and negative steps go to ConstraintPositive because the step is a divisor
				// in the stepping methods. No dp() call follows, since the step only affects
				// keyboard, wheel and button steps, not drawing.
				if (value <= 0)
				{
					InputUtil.ConstraintPositive("InputTrackBar.StepFrequency");
				}
				_stepFrequency = value;
			}
		}

        //--------------------------------------------------------------------
        internal int GetTickFrequency()
        {
            return _tickFrequency; 
        }

		internal void SetTickFrequency(int value)
		{
			if (_tickFrequency != value)
			{
				// Zero is accepted and turns tick drawing off, since PaintContent draws ticks only
				// for a positive frequency.
				if (value < 0)
				{
					InputUtil.ConstraintGE(value, 0, "InputTrackBar.TickFrequency");
				}
				_tickFrequency = value;
                dp();
			}
		}

        #region ** overridden element members
        //=======================================
        internal override int GetLeadingOffset()
        { 
            // The result is -1 instead of the dock panel's cw() when dh() holds, and
            // SetOrientation can pass that -1 on to SetLeadingOffset.
            if (!_dockPanel.dh()) return _dockPanel.cw();
			return -1; 
        }
        internal override void SetLeadingOffset(int value)
        {
            _dockPanel.n( value); 
        }

        //=======================================
        internal override int GetTrailingOffset()
        { 
            if(!_dockPanel.dv()) return _dockPanel.dw();
			return -1; 
        }
        internal override void SetTrailingOffset(int value)
        {
            _dockPanel.m( value); 
        }

        //=======================================
        internal override Cell GetThumbElement()
        { 
            return _thumb; 
        }

        internal override Cell GetSliderElement()
        { 
            return _slider; 
        }
        
        #endregion

        //--------------------------------------------------------------------
        protected override bool ResolveElementGlyph( PaintArgs drawInformation, Cell element)
        {
            // The style key from drawInformation.e() chooses how an element is coloured; unknown
            // keys return false so the caller handles them.
            StyleSetBuilder values = (StyleSetBuilder) drawInformation.f();
			InputStyle style = values.GetInputStyle();
			StyleColor color;
			
			switch (drawInformation.e())
            {
				case "TrackBarButton":
                    // The checks run in order, so when c1() is false the disabled colour wins even
                    // if dq() or di() would also hold.
                    if (!element.c1()) color = StyleColor.TrackBarGlyphDisabled;
                    else if (element.dq()) color = StyleColor.TrackBarGlyphPressed;
                    else if (element.di()) color = StyleColor.TrackBarGlyphHot;
                    else color = StyleColor.TrackBarGlyph;

                    // Minus and plus buttons share the TrackBarButton key and are told apart only
                    // by reference.
                    if (element == _minusButton)
                    {
                        drawInformation.a( style.GlyphSet.GetColored( StyleGlyph.MinusButton, style.ColorSet[color], drawInformation.i()));
                    }
                    else
                    {
                        drawInformation.a( style.GlyphSet.GetColored( StyleGlyph.PlusButton, style.ColorSet[color], drawInformation.i()));
                    }
                    break;

                case "TrackBarSliderHorizontal":

                    // decrease proportional value difference
                    int widthDifference = _slider.dw();
                    // Worked example: a slider with dw() of 10 and a body of 1 pixel gives a side
                    // of (10 - 1) >> 1 = 4, so the second argument is 4 and the fourth is 10 - 4 -
                    // 1 = 5; any odd remainder goes to the fourth argument.
                    int bodyDifference = values.ScaleToPixels( 1);
                    int sideDifference = (widthDifference - bodyDifference ) >> 1;
                    drawInformation.a( new BorderWidths( 0, sideDifference, 0, widthDifference - sideDifference - bodyDifference));

                    color = _slider.c1() ? StyleColor.TrackBarSlider : StyleColor.TrackBarSliderDisabled;
                    drawInformation.a( style.ColorSet.a( color));
                    break;

                case "TrackBarSliderVertical":
                    // decrease proportional value difference
                    int heightDifference = _slider.cw();
                    int heightBodyDifference = values.ScaleToPixels( 1);
                    int heightSideDifference = ( heightDifference - heightBodyDifference) >> 1;
                    drawInformation.a( new BorderWidths( heightSideDifference, 0, heightDifference - heightSideDifference - heightBodyDifference, 0));

                    color = _slider.c1() ? StyleColor.TrackBarSlider : StyleColor.TrackBarSliderDisabled;
                    drawInformation.a( style.ColorSet.a( color));
                    break;

                case "TrackBarThumb":
                    // Unlike the button case, the enabled test here uses the editor's own c1(),
                    // not the thumb's.
                    if (!c1()) color = StyleColor.TrackBarGlyphDisabled;
					else if(element.dq()) color = StyleColor.TrackBarGlyphPressed;
					else if(element.di()) color = StyleColor.TrackBarGlyphHot;
                    else color = StyleColor.TrackBarGlyph;

                    drawInformation.a( style.ColorSet.a( color));
                    break;

                default:
                    return false;
            }

            return true;
        }
        //--------------------------------------------------------------------
        internal override void a( StyleSetBuilder format)
        {
            // Custom-style path: button sizes come from the glyph sizes, and the slider and thumb
            // styles depend on the orientation.
            b4();

            InputStyle style = format.GetInputStyle();
			ElementStyle outer = cc().Style;

            _minusButton.b( format.GetElementStyle( XElementStyles.TrackBarButton));
            System.Drawing.Size buttonSize = format.ToPixelSize( style.GlyphSet.GetSize( StyleGlyph.MinusButton));
            // Each button's pixel size is its glyph size converted by the format, so buttons grow
            // with scaling.
            _minusButton.b( _minusButton.dg().b( buttonSize));

            _plusButton.b( format.GetElementStyle( XElementStyles.TrackBarButton));
            buttonSize = format.ToPixelSize( style.GlyphSet.GetSize( StyleGlyph.PlusButton));
            _plusButton.b( _plusButton.dg().b( buttonSize));

            if (GetOrientation() == System.Windows.Forms.Orientation.Horizontal)
            {
                this.b( outer.a( this, format.GetElementStyle( XElementStyles.TrackBarHorizontal)));
                _dockPanel.b( format.GetElementStyle( XElementStyles.TrackBarDockHorizontal));

                _slider.b( format.GetElementStyle( XElementStyles.TrackBarSliderHorizontal).ae()); 
                // Horizontal bars mark the slider ProportionalWidth; the vertical branch marks
                // ProportionalHeight instead.
                _slider.a( Cell.CellState.ProportionalWidth, true); 

                buttonSize = format.ToPixelSize( style.ConstSet[ StyleConst.TrackBarThumbWidth], style.ConstSet[ StyleConst.TrackBarThumbHeight]);
            }
            else                            // Vertical
            {
                this.b( outer.a( this, format.GetElementStyle( XElementStyles.TrackBarVertical)));
                _dockPanel.b( format.GetElementStyle( XElementStyles.TrackBarDockVertical));

                _slider.b( format.GetElementStyle( XElementStyles.TrackBarSliderVertical).ae()); 
                _slider.a( Cell.CellState.ProportionalHeight, true); 

                // The thumb width and height constants are swapped for vertical bars, so the same
                // thumb is used turned on its side.
                buttonSize = format.ToPixelSize( style.ConstSet[ StyleConst.TrackBarThumbHeight], style.ConstSet[ StyleConst.TrackBarThumbWidth]);
            }
            _thumb.b( format.GetElementStyle( XElementStyles.TrackBarThumb));
            _thumb.b( buttonSize);
        }
        //--------------------------------------------------------------------
        internal override void ApplyThemeStyleSet( InputPanelTheme.ThemeStyleSet2 format) 
        {
            // Theme path: sizes come from the theme styles and are scaled through format instead
            // of from glyph sizes.
            b4();

            ElementStyle outer = cc().Style;

            format.Owner();

            HtmlStyle style = format.GetTrackBarStyle( TrackBarStyles.MinusButton);
            _minusButton.b( style);
            System.Drawing.Size buttonSize = style.b( format.ScaleSize( _minusButton.dg().avh().Size));
            // The plus button below reuses this size, so both buttons take the minus button's
            // scaled size.
            _minusButton.b( buttonSize);

            _plusButton.b( format.GetTrackBarStyle( TrackBarStyles.PlusButton));
            _plusButton.b( buttonSize);

            if (GetOrientation() == System.Windows.Forms.Orientation.Horizontal)
            {
                this.b( outer.b( format.GetTrackBarStyle( TrackBarStyles.HorizontalBar)));
                _dockPanel.b( format.GetTrackBarStyle( TrackBarStyles.HorizontalDockPanel));

                _slider.b( format.GetTrackBarStyle( TrackBarStyles.HorizontalSlider).ae()); 
                // The slider's thickness is the theme style's height for horizontal bars and its
                // width for vertical ones, scaled.
                _slider.m( format.ScaleLength( _slider.dg().avh().Height));

                _thumb.b( format.GetTrackBarStyle( TrackBarStyles.HorizontalThumb));
            }
            else                            // Vertical
            {
                this.b( outer.b( format.GetTrackBarStyle( TrackBarStyles.VerticalBar)));
                _dockPanel.b( format.GetTrackBarStyle( TrackBarStyles.VerticalDockPanel));

                _slider.b( format.GetTrackBarStyle( TrackBarStyles.VerticalSlider).ae()); 
                _slider.n( format.ScaleLength( _slider.dg().avh().Width));

                _thumb.b( format.GetTrackBarStyle( TrackBarStyles.VerticalThumb));
            }
            _thumb.b( format.ScaleSize( _thumb.dg().avh().Size));
            bj();
        }

        //--------------------------------------------------------------------
        public override void PaintContent( Graphics graphics, Rectangle bounds)
        {
            C1InputPanel panel = cc().InputPanel;
            // Without a panel nothing is painted, neither the parts nor the ticks.
            if (panel == null) return;

            // The range is held as a double so the proportions below do not use integer division.
            double diff = _max - _min;
            double valueFactor;

            if (GetOrientation() == System.Windows.Forms.Orientation.Horizontal)
            {
                int pos = _thumb.cw();
                // Travel is the dock panel's width minus dg().aw().i(), both button widths and the
                // thumb width. With min 0, max 10, value 5 and a travel of 100 the offset is 50.
                valueFactor = _dockPanel.cw() - _dockPanel.dg().aw().i() - _minusButton.cw() - _plusButton.cw() - pos;
                pos = diff > 0 ? (int)((_value - _min) * valueFactor / diff) : 0;
                BorderWidths margin = new BorderWidths( pos, 0, 0, 0);

                // The new offset is applied, dp() called and the topmost cell, found by following
                // cx() to null, painted only when BorderWidths.a reports true for the slider's
                // current and new BorderWidths.
                if (_slider.dg() != null && BorderWidths.a( _slider.dg().e(), margin))
                {
                    _slider.dg().d( margin);
                    dp();
                    Cell elem = this;
                    while (elem.cx() != null) elem = elem.cx();
                    elem.a(graphics);
                }
            }
            else
            {
                int pos = _thumb.dw();
                valueFactor = _dockPanel.dw() - _dockPanel.dg().aw().e() - _minusButton.dw() - _plusButton.dw() - pos;
                // Vertical offsets count from the maximum, so the maximum sits at the top; with
                // max 10, value 8 and a travel of 100 the offset is 20.
                pos = diff > 0 ? (int)((_max - _value) * valueFactor / diff) : 0;
                BorderWidths margin = new BorderWidths( 0, pos, 0, 0);

                if (_slider.dg() != null && BorderWidths.a( _slider.dg().e(), margin))
                {
                    _slider.dg().d( margin);
                    dp();
                    Cell elem = this;
                    while (elem.cx() != null) elem = elem.cx();
                    elem.a(graphics);
                }
            }

            base.PaintContent(graphics, bounds);

            // Ticks need a positive frequency below the range: with a range of 10, a frequency of
            // 5 draws ticks at 0, 5 and 10, while 10 or more draws none.
            if (_tickFrequency > 0 && _tickFrequency < diff)
            {
                bool rightToLeft = bp();
                Rectangle barRect = panel.d(_slider);

                Rectangle overlap = panel.d(_thumb);
                double value = 0;

                if (GetOrientation() == System.Windows.Forms.Orientation.Horizontal)
                {
                    // Half the thumb width is left at each end so a tick lines up with the thumb's
                    // centre at that value; valueFactor is then pixels per unit.
                    int half = overlap.Width >> 1;
                    int ticksY = overlap.Height / 2 + overlap.Y;
                    valueFactor = (barRect.Width - half - half) / diff;

                    if(bn())
                    {
                        InputStyle style = ci();
                        int tickWidth = panel.c( style.ConstSet[ StyleConst.TrackBarTickWidth]);
                        int tickHeight = panel.c( style.ConstSet[ StyleConst.TrackBarTickHeight]);
                        int tickY = (barRect.Height - tickHeight) / 2 + barRect.Y;

                        // TickFrequency is too small
                        if ((int)(_tickFrequency * valueFactor) <= tickWidth) return;

                        // The truncated remainder keeps the last tick at or below the range: a
                        // range of 10 with frequency 3 draws ticks at 0, 3, 6 and 9.
                        while ((int)(diff - value) >= 0)
                        {
                            int tickX = half + (int)(valueFactor * value);
                            // In right-to-left layout positions are measured from the right edge,
                            // so value 0 sits at the right.
                            tickX = rightToLeft ? barRect.Right - tickX : barRect.X + tickX;
                            tickX -= tickWidth >> 1;

                            // A tick is skipped when either end of it, taken on the thumb's centre
                            // line, falls inside the thumb's rectangle, so ticks never show
                            // through the thumb.
                            if (!overlap.Contains(tickX, ticksY) &&
                                !overlap.Contains(tickX + tickWidth - 1, ticksY))
                            {
                                StyleColor color = _slider.c1() ? StyleColor.TrackBarTick : StyleColor.TrackBarDisabledTick;
                                graphics.FillRectangle( style.ColorSet.GetBrush( color), tickX, tickY, tickWidth, tickHeight);
                            }
                            value += _tickFrequency;
                        }
                    }
                    else            // themes
                    {
                        // Theme ticks are images: horizontal bars use GripImage, vertical ones
                        // GripBackgroundImage, both scaled through panel.c.
                        InputPanelTheme style = panel.ThemeStyleSet.Theme();
                        Image tickImage = style.GripImage();
                        int tickWidth = panel.c( tickImage.Width);
                        int tickHeight = panel.c( tickImage.Height);
                        int tickY = (barRect.Height - tickHeight) / 2 + barRect.Y;

                        // TickFrequency is too small
                        if ((int)(_tickFrequency * valueFactor) <= tickWidth) return;

                        while ((int)(diff - value) >= 0)
                        {
                            int tickX = half + (int)(valueFactor * value);
                            tickX = rightToLeft ? barRect.Right - tickX : barRect.X + tickX;
                            tickX -= tickWidth >> 1;

                            if (!overlap.Contains(tickX, ticksY) &&
                                !overlap.Contains(tickX + tickWidth - 1, ticksY))
                            {
                                graphics.DrawImage(tickImage, tickX, tickY, tickWidth, tickHeight);
                            }
                            value += _tickFrequency;
                        }
                    }
                }
                else                        // Vertical
                {
                    int half = overlap.Height / 2;
                    int ticksX = overlap.Width / 2 + overlap.X;
                    valueFactor = (barRect.Height - half - half) / diff;

                    if(bn())
                    {
                        InputStyle style = ci();
                        // The width and height constants are swapped so vertical ticks lie across
                        // the bar.
                        int tickWidth = panel.c( style.ConstSet[ StyleConst.TrackBarTickHeight]);
                        int tickHeight = panel.c( style.ConstSet[ StyleConst.TrackBarTickWidth]);
                        int tickX = (barRect.Width - tickWidth) / 2 + barRect.X;

                        // TickFrequency is too small
                        if ((int)(_tickFrequency * valueFactor) <= tickHeight) return;

                        while ((int)(diff - value) >= 0)
                        {
                            int tickY = half + (int)(valueFactor * value);
                            // Vertical ticks are placed from the top with no right-to-left
                            // mirroring.
                            tickY = barRect.Y + tickY;
                            tickY -= tickHeight >> 1;

                            if (!overlap.Contains(ticksX, tickY) &&
                                !overlap.Contains(ticksX, tickY + tickHeight - 1))
                            {
                                StyleColor color = _slider.c1() ? StyleColor.TrackBarTick : StyleColor.TrackBarDisabledTick;
                                graphics.FillRectangle( style.ColorSet.GetBrush( color), tickX, tickY, tickWidth, tickHeight);
                            }
                            value += _tickFrequency;
                        }
                    }
                    else                            // theme ticks
                    {
                        InputPanelTheme style = panel.ThemeStyleSet.Theme();
                        Image tickImage = style.GripBackgroundImage();
                        int tickWidth = panel.c( tickImage.Width);
                        int tickHeight = panel.c( tickImage.Height);
                        int tickX = (barRect.Width - tickWidth) / 2 + barRect.X;

                        // TickFrequency is too small
                        if ((int)(_tickFrequency * valueFactor) <= tickHeight) return;

                        while ((int)(diff - value) >= 0)
                        {
                            int tickY = barRect.Y + half + (int)(value * valueFactor) - (tickHeight >> 1);
                            // Only the tick's top point is tested against the thumb here, unlike
                            // the other three branches.
                            if (!overlap.Contains(ticksX, tickY))
                            {
                                graphics.DrawImage(tickImage, tickX, tickY, tickWidth, tickHeight);
                            }
                            value += _tickFrequency;
                        }
                    }
                }
            }
        }

        //--------------------------------------------------------------------
        internal override void DrawFocusCue( System.Drawing.Graphics graphics, C1.Win.C1InputPanel.C1InputPanel panel)
        {
            Color textColor;
            Color backColor;

            // Colours come from the custom InputStyle when the panel uses one, otherwise from the
            // theme's core styles.
            if (panel.CustomStyle)
            {
                InputStyle inputStyle = panel.InputStyle;
                textColor = inputStyle.ColorSet[StyleColor.Text];
                backColor = inputStyle.BrushSet.a(StyleBrush.Panel).b();
            }
            else
            {
                InputPanelTheme.ThemeStyleSet2 skinStyle = panel.ThemeStyleSet;
                textColor = skinStyle.GetCoreStyle(CoreStyles.OuterText).w();
                backColor = skinStyle.GetCoreStyle(CoreStyles.InputPanel).ai();
            }

            Rectangle bounds = panel.d(_dockPanel);
            // The cue is drawn 2 pixels outside the dock panel; OnLeave invalidates the same
            // inflated rectangle to clear it.
            bounds.Inflate(2, 2);

            ControlPaint.DrawFocusRectangle( graphics, bounds, textColor, backColor);
        }

        //--------------------------------------------------------------------
        public override bool IsNavigationKey( Keys keyData)
        {
            // Arrow, Home, End, Page Up and Page Down are claimed as input keys so OnKeyDown
            // receives them.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Prior:
                case Keys.Next:
                    return true;
            }

            return base.IsNavigationKey(keyData);
        }
        //--------------------------------------------------------------------
        public override void OnEnter( System.EventArgs e)
        {
            _thumb.at(true);
            base.OnEnter(e);
            cc().RaiseGotFocus();
        }
        //--------------------------------------------------------------------
        public override void OnLeave( System.EventArgs e)
        {
            _thumb.at(false);

            C1InputPanel panel = cc().InputPanel;
            if (panel != null)
            {
                System.Drawing.Rectangle client = panel.d(_dockPanel);
                client.Inflate(2, 2);
                panel.Invalidate(client);
            }

            cc().RaiseLostFocus();
        }
        //--------------------------------------------------------------------
        public override void OnKeyDown(KeyEventArgs e)
        {
            cc().RaiseKeyDown(e);

			// KeyDown is raised on the owner first, and a handler that sets Handled stops the
			// built-in key handling.
			if(e.Handled) return; 
            switch (e.KeyData)
			{
                case Keys.Left:
                case Keys.Down:
                    DecreaseValue();
					e.Handled = true;
                    break;
                case Keys.Right:
                case Keys.Up:
                    IncreaseValue();
					e.Handled = true;
                    break;
                // Page Down lowers the value by a page and Page Up raises it, the same direction
                // as Down and Up.
                case Keys.Next:
                    DecreasePage();
					e.Handled = true;
                    break;
                case Keys.Prior:
                    IncreasePage();
					e.Handled = true;
                    break;
                case Keys.Home:
                    MoveToMinimum();
					e.Handled = true;
                    break;
                case Keys.End:
                    MoveToMaximum();
					e.Handled = true;
                    break;
            }
        }

        //--------------------------------------------------------------------
        public override void OnKeyUp(KeyEventArgs e)
        {
            cc().RaiseKeyUp(e);
        }
        //--------------------------------------------------------------------
        public override void OnKeyPress(KeyPressEventArgs e)
        {
            cc().RaiseKeyPress(e);
        }
        //--------------------------------------------------------------------
        internal override bool OnMouseWheel( System.Windows.Forms.MouseEventArgs e)
        {
			if(e.Delta < 0)
			{
				// The check is for Control alone, so Ctrl with another modifier still moves by
				// single steps. The result reports whether the step ran, which is false when
				// read-only or when Delta is 0.
				if(Control.ModifierKeys != Keys.Control)
				{
					return DecreaseValue();
				}
				return DecreasePage();
			}
			else if(e.Delta > 0)
			{
				if(Control.ModifierKeys != Keys.Control)
				{
					return IncreaseValue();
				}
				return IncreasePage();
			}
			return false;
        }

        //--------------------------------------------------------------------
        internal InputTrackBar GetOwnerTrackBar()
        {
            return (InputTrackBar)cc();
        }

        //--------------------------------------------------------------------
        private void DockParts()
        {
            // Children are cleared first so repeated calls from SetOrientation do not dock the
            // parts twice.
            _dockPanel.Children().Clear();
            if (GetOrientation() == System.Windows.Forms.Orientation.Horizontal)
            {
                _dockPanel.AddElement(_minusButton, DockStyle.Left);
                _dockPanel.AddElement(_plusButton, DockStyle.Right);
                _dockPanel.AddElement(_slider, DockStyle.Fill);
            }
            else                            // Vertical
            {
                // Vertical bars put plus at the top and minus at the bottom, matching the slider,
                // where the maximum is at the top.
                _dockPanel.AddElement(_minusButton, DockStyle.Bottom);
                _dockPanel.AddElement(_plusButton, DockStyle.Top);
                _dockPanel.AddElement(_slider, DockStyle.Fill);
            }
        }

        //--------------------------------------------------------------------
        private void OnPlusButton(object sender, System.EventArgs e)
        {
            // A step is taken only when a5() is false or q(false) returns true.
            if (!a5() || q(false)) IncreaseValue();
        }

        private void OnMinusButton(object sender, System.EventArgs e)
        {
            if (!a5() || q(false)) DecreaseValue();
        }

        //--------------------------------------------------------------------
        private void ApplyNewValue(int newValue)
        {
            // Only real changes go through; SetValue raises ValueChanged and then Scroll is
            // raised, so user-driven changes raise both events.
            if (GetValue() != newValue)
            {
                SetValue(newValue);
                GetOwnerTrackBar().RaiseScroll();
            }
        }

        private bool IncreaseValue()
        {
            if (IsReadOnly()) return false;

            // Moves to the next step boundary counted from the minimum: with min 0, step 3 and
            // value 4 the result is (1 + 1) * 3 = 6, and from 6 it is 9, capped at the maximum.
            int newValue = ((_value - _min) / _stepFrequency + 1) * _stepFrequency + _min;
            ApplyNewValue(Math.Min(newValue, _max));
            // Returns true even when the cap leaves the value unchanged.
            return true;
        }

        private bool DecreaseValue()
        {
            if (IsReadOnly()) return false;

            int steps = (_value - _min) / _stepFrequency;
            // An exact boundary steps one further down: value 6 with step 3 gives 3, while value 4
            // also gives 3.
            if (steps * _stepFrequency + _min == _value) steps--;
            int newValue = steps * _stepFrequency + _min;
            // At the minimum the result drops below it and is ignored, so the value stays put.
            if (newValue >= _min) ApplyNewValue(newValue);
            return true;
        }

        private bool IncreasePage()
        {
            if (IsReadOnly()) return false;

            // A page is five steps: value 4 with step 1 becomes 9, and with step 3 it becomes (1 +
            // 5) * 3 = 18.
            int newValue = ((_value - _min) / _stepFrequency + 5) * _stepFrequency + _min;
            ApplyNewValue(Math.Min(newValue, _max));
            return true;
        }

        private bool DecreasePage()
        {
            if (IsReadOnly()) return false;

            int steps = (_value - _min) / _stepFrequency;
            if (steps * _stepFrequency + _min == _value) steps--;
            // Together with the boundary adjustment this moves five steps down: value 9 with step
            // 1 gives 9 - 1 - 4 = 4, clamped to the minimum.
            steps -= 4;
            int newValue = steps * _stepFrequency + _min;
            ApplyNewValue(Math.Max(newValue, _min));
            return true;
        }

        private void MoveToMinimum()
        {
            // Home and End skip the stepping maths and jump straight to the range ends.
            if (!IsReadOnly()) ApplyNewValue(_min);
        }

        private void MoveToMaximum()
        {
            if (!IsReadOnly()) ApplyNewValue(_max);
        }

        internal class ThumbHandler : DecoratedCell
        {
            private TrackBarEditor _owner;
            /// <summary>
            /// Set by the slider on a left press and cleared on release, so a click that ends a
            /// drag is not reported.
            /// </summary>
            private bool _dragging;

            internal ThumbHandler( TrackBarEditor owner)
            {
                _owner = owner;
            }

            internal void SetDragging(bool value)
            {
                _dragging = value;
            }

            public override void OnClick( EventArgs e)
            {
                // Suppressed while dragging
                if (!_dragging) base.OnClick(e);
            }

            public override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown( e);
                if (e.Button == MouseButtons.Left) 
                {
                    // A left press on the thumb calls q(true) on the editor and az(true) on the
                    // thumb.
                    _owner.q(true);
                    az(true);
                }
            }

            public override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp( e);
                if (e.Button == MouseButtons.Left)
                {
                    az(false);
                }
            }

            public override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove( e);
                if (e.Button == ( MouseButtons.Left))
                {
                    // continue drag - move slider to clicked position
                    if (!_owner.a5() || _owner.c0())
                        _owner.GetSlider().MoveThumbTo( e.X, e.Y);
                }
            }

            public override void OnMouseEnter(System.EventArgs e)
            {
                at( true);
            }

            public override void OnMouseLeave(EventArgs e)
            {
                // If the mouse is captured dont indicate we have lost focus...
                if (!_owner.c0()) at( false);
            }
        } // internal class ThumbHandler


        internal class SliderHandler : DragHandlerBase
        {
            private TrackBarEditor _owner;

            internal SliderHandler( TrackBarEditor owner)
            {
                _owner = owner;

                // The slider calls a2(true) as soon as it is built.
                base.a2( true);
            }

            public override void OnSliderMouseDown(MouseEventArgs e)
            {
                base.OnSliderMouseDown( e);
                if (e.Button == MouseButtons.Left)
                {
                    // A left press on the track jumps the value to the clicked point and starts a
                    // drag.
                    if (!_owner.a5() || _owner.q(true))
                    {
                        _owner.GetThumb().SetDragging(true);
                        MoveThumbTo(e.X, e.Y);
                    }
                }
            }

            public override void OnSliderMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    _owner.GetThumb().SetDragging(false);
                }
                base.OnSliderMouseUp(e);
            }

            protected override void OnStyleChanged(Cell.CellState mask)
            {
                if (di() ^ ((mask & Cell.CellState.Hot) == Cell.CellState.Hot))
                {
                    // When c0() is false, the thumb's at() follows the slider's di() whenever di()
                    // and the Hot bit of mask differ.
                    if (!_owner.c0()) _owner.GetThumb().at(di());
                }
            }

            protected override void DrawSliderBackground(Graphics graphics)
            {
                bool proportions;
                // The proportional flag is saved and cleared only for the base drawing, then
                // restored, so the flag set by the styling methods is the same after painting.
                if (_owner.ct() == Orientation.Vertical)
                {
                    proportions = ((Cell)this).b( Cell.CellState.ProportionalWidth);
                    base.a( Cell.CellState.ProportionalWidth, false);
                }
                else
                {
                    proportions = ((Cell)this).b( Cell.CellState.ProportionalHeight);
                    base.a( Cell.CellState.ProportionalHeight, false);
                }
                base.DrawSliderBackground( graphics);
                if (_owner.ct() == Orientation.Vertical)
                {
                    base.a( Cell.CellState.ProportionalWidth, proportions);
                }
                else
                {
                    base.a( Cell.CellState.ProportionalHeight, proportions);
                }
            }

            internal void MoveThumbTo(int x, int y)
            {
                C1InputPanel panel = _owner.cc().InputPanel;
                // Points are ignored without a panel, when read-only, or when they lie outside the
                // slider.
                if (panel == null || panel.ReadOnly) return;

                Rectangle mov = panel.d(this);
                if (mov.Contains( x, y))
                {
                    Rectangle sli = panel.d(_owner.GetThumb());

                    double v;
                    int divSli;
                    if (_owner.ct() == Orientation.Horizontal)
                    {
                        divSli = sli.Width >> 1;
                        // Worked example: a slider at X 0 with width 120 and a thumb 20 wide,
                        // clicked at x 60, gives (60 - 0 - 10) / 100 = 0.5, so with a range of 0
                        // to 10 the value becomes 5.
                        v = (double)(x - mov.X - divSli) / (double)(mov.Width - divSli - divSli);

                        // When db() holds the fraction is mirrored, so value 0 is on the right.
                        if (this.db())
                        {
                            v = 1.0 - v;
                        }
                    }
                    else
                    {
                        divSli = sli.Height >> 1;
                        v = (double)(y - mov.Y - divSli) / (double)(mov.Height - divSli - divSli);
                        // Vertical fractions are inverted so the top of the slider maps to the
                        // maximum.
                        v = 1.0 - v;
                    }

                    int val = (int)Math.Round(v * (_owner.GetMaximum() - _owner.GetMinimum()));
                    val += _owner.GetMinimum();

                    // Clicks within half a thumb of either end give a fraction below 0 or above 1,
                    // so the rounded value is clamped to the range.
                    if (val < _owner.GetMinimum()) val = _owner.GetMinimum();
                    if (val > _owner.GetMaximum()) val = _owner.GetMaximum();

                    // Like ApplyNewValue, an unchanged value raises no events; a changed one
                    // raises ValueChanged and then Scroll.
                    if (_owner.GetValue() != val)
                    {
                        _owner.SetValue(val);
                        _owner.GetOwnerTrackBar().RaiseScroll();
                    }
                }
            }
        } // internal class SliderHandler
    }
}
