/*
 * A scroll container whose children sit in a fixed order: a "prev" button at index 0, the scroll
 * target at 1 and a "next" button at 2, and the accessors read them by those indexes.
 * Auto-repeating button clicks shift the target's scroll position by the scroll step and
 * invalidate. Paint then sizes the target to the display rectangle and sets which buttons are
 * visible and enabled from that position. It runs another layout pass after each size change and
 * writes the saved position back at the end. One static style is given to every instance's
 * buttons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Framework;

namespace C1.Framework
{
    /// <summary>
    /// A container that holds its content between two arrow buttons which scroll through the content.
    /// </summary>
    internal class StackScroller : LayoutPanel
    {
        /// <summary>
        /// One style object handed to the buttons of every instance, built once by the static
        /// constructor.
        /// </summary>
        private static HtmlStyle m_ButtonStyle;

        static StackScroller()
        {
            HtmlStyle buttonStyle = new HtmlStyle();
            buttonStyle.SetBorderWidths(new BorderWidths(1));
            buttonStyle.SetMargin(new ElementBorder(5));
            buttonStyle.SetBackColor(SystemColors.Control);
            ArrangeMode arrange = ArrangeMode.Stretch;
            buttonStyle.SetHorizontalArrange(arrange);
            buttonStyle.SetVerticalArrange(arrange);

            // The border takes the back color, so the 1-wide border blends into the button face
            // until the hot style changes the background.
            buttonStyle.SetBorderColor(buttonStyle.GetBackColor());
            buttonStyle.GetHotStyle().SetBackColor(SystemColors.ControlDark);

            m_ButtonStyle = buttonStyle;
        }

        /// <summary>
        /// Amount added to or subtracted from the scroll position per button click; 5 unless
        /// SetScrollStep changes it.
        /// </summary>
        private int m_ScrollStep = 5;
        private bool m_ScrollEnabled = true;

        /// <summary>
        /// Initializes a new instance of the StackScroller class.
        /// </summary>
        public StackScroller(HtmlStyle style) : base(style)
        {
            // Order matters: GetPrevButton, GetContentPanel and GetNextButton read children 0, 1
            // and 2, so reordering or inserting children breaks them.
            this.Children().Add(new ButtonCell(m_ButtonStyle, new object[] { "prev" }));
            this.Children().Add(new ScrollTargetElement());
            this.Children().Add(new ButtonCell(m_ButtonStyle, new object[] { "next" }));

            // The type test skips the scroll target, so only the two buttons get auto-repeat, no
            // tab stop and the click handler.
            foreach (Cell child in this.Children())
            {
                ButtonCell button = child as ButtonCell;
                if (button != null)
                {
                    button.SetAutoRepeat(true);
                    button.SetTabStop(false);
                    button.AddClickHandler(new EventHandler(ScrollBar_MouseDown));
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the StackScroller class.
        /// </summary>
        public StackScroller()
            : this((HtmlStyle)null)
        {
        }

        public override void Paint(Graphics graphics)
        {
            if (this.IsVisibleForLayout())
            {
                // The position is read before the repeated layout passes and written back at the
                // end, so the button decisions and the final paint use the same position.
                Cell prevButton = this.GetPrevButton();
                Cell nextButton = this.GetNextButton();
                ScrollTargetElement scrollingPanel = this.GetContentPanel();
                Point scrollPos = scrollingPanel.GetScrollPosition();

                base.Paint(graphics);

                // With scrolling enabled both buttons start visible; with it disabled they start
                // hidden and appear only when the position shows content to reveal. Both start
                // disabled either way.
                bool alwaysShow = this.IsScrollEnabled();
                nextButton.SetVisible(alwaysShow);
                prevButton.SetVisible(alwaysShow);
                nextButton.SetEnabled(false);
                prevButton.SetEnabled(false);

                if (this.GetOrientation() == Orientation.Vertical)
                {
                    // The target first takes the full display height. When scrolling is disabled
                    // it then loses one button height per button that turns visible, and each
                    // change is followed by another base Paint so layout matches the new size.
                    scrollingPanel.SetHeight(this.GetDisplayRectangle().Height);

                    base.Paint(graphics);

                    // Scrolling toward next moves Y negative, so any non-zero Y means content lies
                    // before the visible part.
                    if (scrollPos.Y != 0)
                    {
                        prevButton.SetVisible(true);
                        prevButton.SetEnabled(true);
                        if (!this.IsScrollEnabled())
                        {
                            scrollingPanel.SetHeight(scrollingPanel.GetHeight() - prevButton.GetHeight());
                            base.Paint(graphics);
                        }
                    }

                    // True while content still extends past the end. Example: target height 100
                    // and content 300 give a limit of -200, so Y = -50 enables next and Y = -200
                    // does not. The height used may already be reduced by the prev button above.
                    if (scrollPos.Y > scrollingPanel.GetHeight() - this.GetContentElement().GetHeight())
                    {
                        nextButton.SetVisible(true);
                        nextButton.SetEnabled(true);
                        if (!this.IsScrollEnabled())
                        {
                            scrollingPanel.SetHeight(scrollingPanel.GetHeight() - nextButton.GetHeight());
                            base.Paint(graphics);
                        }
                    }
                }
                else
                {
                    // Same steps as the vertical branch, using X and widths.
                    scrollingPanel.SetWidth(this.GetDisplayRectangle().Width);

                    base.Paint(graphics);

                    if (scrollPos.X != 0)
                    {
                        prevButton.SetVisible(true);
                        prevButton.SetEnabled(true);
                        if (!this.IsScrollEnabled())
                        {
                            scrollingPanel.SetWidth(scrollingPanel.GetWidth() - prevButton.GetWidth());
                            base.Paint(graphics);
                        }
                    }
                    
                    if (scrollPos.X > scrollingPanel.GetWidth() - this.GetContentElement().GetWidth())
                    {
                        nextButton.SetVisible(true);
                        nextButton.SetEnabled(true);
                        if (!this.IsScrollEnabled())
                        {
                            scrollingPanel.SetWidth(scrollingPanel.GetWidth() - nextButton.GetWidth());
                            base.Paint(graphics);
                        }
                    }
                }

                // Restores the position saved before the layout passes, then paints the target
                // with it.
                scrollingPanel.SetScrollPosition(scrollPos);
                scrollingPanel.Paint(graphics);

                this.SetNeedsLayout(false);
            }
        }

        /// <summary>
        /// Prev adds the step and next subtracts it. With step 5, a vertical click on next from
        /// (0,0) gives (0,-5). No range check is made here.
        /// </summary>
        void ScrollBar_MouseDown(object sender, EventArgs e)
        {
            Point pos = this.GetScrollPosition();
            int value = (sender == this.GetPrevButton()) ? this.GetScrollStep() : -this.GetScrollStep();

            if (this.GetOrientation() == Orientation.Vertical)
            {
                pos.Offset(0, value);
            }
            else
            {
                pos.Offset(value, 0);
            }

            // SetScrollPosition also invalidates, so the button states are recomputed by the next
            // Paint.
            this.SetScrollPosition(pos);
        }


        /// <summary>
        /// Gets the current scroll position.
        /// </summary> 
        public Point GetScrollPosition()
        {
            return this.GetContentPanel().GetScrollPosition();
        }

        /// <summary>
        /// Sets the current scroll position.
        /// </summary> 
        public void SetScrollPosition(Point value)
        {
            this.GetContentPanel().SetScrollPosition(value);
            this.Invalidate();
        }

        /// <summary>
        /// Gets the distance scrolled by one press of an arrow button.
        /// </summary> 
        public int GetScrollStep()
        {
            return this.m_ScrollStep;
        }

        /// <summary>
        /// Sets the distance scrolled by one press of an arrow button.
        /// </summary> 
        public void SetScrollStep(int value)
        {
            this.m_ScrollStep = value;
        }

        /// <summary>
        /// Returns the prev button's initial delay; the setter below writes the same value to both
        /// buttons.
        /// </summary>
        public int GetPrevButtonX()
        {
            return this.GetPrevButton().GetInitialDelay();
        }

        /// <summary>
        /// Writes one initial delay to both buttons so they repeat alike.
        /// </summary>
        public void SetNextButtonY(int value)
        {
            ButtonCell prevButton = this.GetPrevButton();
            int val;
            this.GetNextButton().SetInitialDelay(val = value);
            prevButton.SetInitialDelay(val);
        }

        /// <summary>
        /// Returns the prev button's max delay; SetNextButtonSize writes it to both buttons.
        /// </summary>
        public int GetPrevButtonSize()
        {
            return this.GetPrevButton().GetMaxDelay();
        }

        public void SetNextButtonSize(int value)
        {
            ButtonCell prevButton = this.GetPrevButton();
            int val;
            this.GetNextButton().SetMaxDelay(val = value);
            prevButton.SetMaxDelay(val);
        }

        /// <summary>
        /// Returns the prev button's repeat interval; SetPrevButtonY writes it to both buttons.
        /// </summary>
        public int GetPrevButtonY()
        {
            return this.GetPrevButton().GetRepeatInterval();
        }

        public void SetPrevButtonY(int value)
        {
            ButtonCell prevButton = this.GetPrevButton();
            int val;
            this.GetNextButton().SetRepeatInterval(val = value);
            prevButton.SetRepeatInterval(val);
        }

        /// <summary>
        /// Gets whether the scroll buttons are always shown.
        /// </summary>
        public bool IsScrollEnabled()
        {
            return this.m_ScrollEnabled;
        }

        /// <summary>
        /// Sets whether the scroll buttons are always shown.
        /// </summary>
        public void SetScrollEnabled(bool value)
        {
            // Invalidates only on an actual change, since the value decides button visibility and
            // target size in Paint.
            if (value != this.m_ScrollEnabled)
            {
                this.m_ScrollEnabled = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the prev scroll button.
        /// </summary> 
        public ButtonCell GetPrevButton()
        {
            // Yields null if child 0 is not a ButtonCell, for example after the children are
            // reordered.
            return this.Children().GetItem(0) as ButtonCell;
        }

        /// <summary>
        /// Gets the next scroll button.
        /// </summary> 
        public ButtonCell GetNextButton()
        {
            return this.Children().GetItem(2) as ButtonCell;
        }

        /// <summary>
        /// Gets the scrolling panel.
        /// </summary>
        public ScrollTargetElement GetContentPanel()
        {
            return this.Children().GetItem(1) as ScrollTargetElement;
        }

        /// <summary>
        /// Gets the element shown in the scrolling panel.
        /// </summary>
        public Cell GetContentElement()
        {
            return this.GetContentPanel().GetContent();
        }

        /// <summary>
        /// Sets the element shown in the scrolling panel.
        /// </summary>
        public void SetContentElement(Cell element)
        {
            this.GetContentPanel().SetContent(element);
        }

        /// <summary>
        /// Measures along the scroll axis: height when vertical, width otherwise. It reads the prev
        /// button only, relying on SetScrollButtonSize giving both buttons the same size.
        /// </summary>
        public int GetScrollButtonSize()
        {
            Cell item = this.GetPrevButton();
            if (this.GetOrientation() != Orientation.Vertical)
            {
                return item.GetWidth();
            }
            return item.GetHeight();
        }

        /// <summary>
        /// Sets only the dimension along the current orientation, so set the orientation first; a
        /// later orientation change leaves the new axis at its old size.
        /// </summary>
        public void SetScrollButtonSize(int value)
        {
            int scrollSize;
            if (this.GetOrientation() == Orientation.Vertical)
            {
                ButtonCell prevButton = this.GetPrevButton();
                this.GetNextButton().SetHeight(scrollSize = value);
                prevButton.SetHeight(scrollSize);
            }
            else
            {
                ButtonCell prevButton = this.GetPrevButton();
                this.GetNextButton().SetWidth(scrollSize = value);
                prevButton.SetWidth(scrollSize);
            }
        }       
    }
}
