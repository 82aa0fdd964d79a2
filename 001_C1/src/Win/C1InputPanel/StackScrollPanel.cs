/*
 * Builds a resizable drop-down panel: a StackScrollHost whose scroll target is a DropDownPanel
 * holding the items, with arrow cells inside its two buttons, and a ComboGripResizer strip above
 * or below it. ApplyStyle (from a StyleSetBuilder) and ApplyStyleSet (from a theme set) each style
 * the stack, items, buttons, arrows and grip, and hide the grip when the owner is not resizable.
 * After painting, StackScrollHost corrects the scroll position for a pending element and marks the
 * buttons under the cursor as hot. ComboGripResizer resizes the popup, view and stack together
 * while dragging, keeping the view at least the panel's minimum height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
    internal class StackScrollPanel : StyleableElement
    {
        private StackScrollHost scrollStack;
        private DragHandlerBase prevArrow;
        private DragHandlerBase nextArrow;
        private DropDownPanel dropDownPanel;
        private ComboGripResizer gripPanel;
        private DragHandlerBase gripHandle;
        /// <summary>
        /// Lower bound for the view height during a grip drag; 0 until SetMinHeight is called.
        /// </summary>
        private int minHeight;
        private int extraSpacing;
        /// <summary>
        /// Decides the child order and which grip panel style is chosen.
        /// </summary>
        private bool gripOnTop;
        
        internal StackScrollPanel(MenuItemElement owner)
            : base(owner)
        {
            this.scrollStack = new StackScrollHost(owner);
            // With scrolling disabled the buttons appear only when there is content to reveal, and
            // the scroll target shrinks for each shown button.
            this.scrollStack.SetScrollEnabled(false);
            // Step 5, then initial delay 200, repeat interval 50 and max delay 200 on both buttons
            // through the setters that write those timings.
            this.scrollStack.SetScrollStep(5);
            this.scrollStack.SetNextButtonY(200);
            this.scrollStack.SetPrevButtonY(50);
            this.scrollStack.SetNextButtonSize(200);
            this.dropDownPanel = new DropDownPanel();
            this.gripPanel = new ComboGripResizer(this);
            this.gripHandle = new DragHandlerBase();
            this.prevArrow = new DragHandlerBase();
            this.nextArrow = new DragHandlerBase();

            // The buttons' default contents are replaced by the arrow cells, which get their own
            // glyph styles in the styling methods.
            this.scrollStack.GetPrevButton().Children().Clear();
            this.scrollStack.GetPrevButton().Children().Add(this.prevArrow);
            this.scrollStack.GetNextButton().Children().Clear();
            this.scrollStack.GetNextButton().Children().Add(this.nextArrow);

            // The stack is added before the grip, matching the default gripOnTop of false.
            this.Children().Add(this.scrollStack);

            this.scrollStack.SetContentElement(this.dropDownPanel);

            this.Children().Add(this.gripPanel);

            this.gripPanel.Children().Add(this.gripHandle);
        }

        internal MenuItemElement GetHost()
        {
            return (MenuItemElement)this.GetOwner();
        }

        internal ElementCollection GetDropDownContents()
        {
            return this.dropDownPanel.Children();
        }

        internal int GetMinHeight()
        {
            return this.minHeight;
        }

        internal void SetMinHeight(int value)
        {
            this.minHeight = value;
        }

        internal int GetExtraSpacing()
        {
            return this.extraSpacing;
        }

        internal void SetExtraSpacing(int value)
        {
            this.extraSpacing = value;
        }

        internal StackScrollHost GetScrollStack()
        {
            return this.scrollStack;
        }

        internal ScrollTargetElement GetScrollStackContents()
        {
            return this.scrollStack.GetContentPanel();
        }

        internal DropDownPanel GetDropDownPanel()
        {
            return this.dropDownPanel;
        }

        internal ComboGripResizer GetGripPanel()
        {
            return this.gripPanel;
        }

        internal bool IsGripOnTop()
        {
            return this.gripOnTop;
        }

        internal void SetGripOnTop(bool value)
        {
            if (this.gripOnTop != value)
            {
                // Both children are re-added in the new order, since the order places the grip
                // above or below the stack.
                this.Children().Clear();
                this.gripOnTop = value;
                if (value)
                {
                    this.Children().Add(this.gripPanel);
                    this.Children().Add(this.scrollStack);
                }
                else
                {
                    this.Children().Add(this.scrollStack);
                    this.Children().Add(this.gripPanel);
                }
                
                this.ApplyPanelStyle();
            }            
        }

        /// <summary>
        /// Reports the drop-down items, not the stack and grip, so item traversal reaches the menu
        /// items directly.
        /// </summary>
        internal override ElementCollection GetChildren()
        {
            return this.GetDropDownContents();
        }

        /// <summary>
        /// Supplies the named styles this panel uses, returning true for a handled name and false
        /// otherwise.
        /// </summary>
        protected override bool ApplyNamedStyle(PaintArgs style, Cell parent)
        {
            // The style context must be a StyleSetBuilder, or this cast throws.
            InputStyle styleSheet = ((StyleSetBuilder)style.GetContext()).GetInputStyle();
            StyleColorSet colorSet = styleSheet.ColorSet;
            switch (style.GetStyleName())
            {
                case "StackScrollButton":
                    style.SetBorderWidths(new BorderWidths(1, 1, 1, 1));
                    // The button gets the hot border and background only while the mouse is over
                    // it.
                    if (parent.IsMouseOver())
                    {
                        style.SetBorderBrush(colorSet.GetBrush(StyleColor.ButtonBoxHotBorder));
                        style.SetBackground(styleSheet.BrushSet.GetBrush(StyleBrush.ButtonHot));
                    }
                    else
                    {
                        style.SetBorderBrush(colorSet.GetBrush(StyleColor.ButtonBoxBorder));
                    }
                    return true;

                case "StackScrollArrowVPrev":
                    // An arrow is drawn in the foreground color while its button is under the
                    // mouse, otherwise in the disabled color.
                    style.SetBackgroundImage(styleSheet.GlyphSet.GetColored(StyleGlyph.SmallArrowUp, colorSet[this.scrollStack.GetPrevButton().IsMouseOver() ? StyleColor.InputForeground : StyleColor.InputDisable], false));
                    return true;

                case "StackScrollArrowVNext":
                    style.SetBackgroundImage(styleSheet.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, colorSet[this.scrollStack.GetNextButton().IsMouseOver() ? StyleColor.InputForeground : StyleColor.InputDisable], false));
                    return true;

                case "ComboGripHandle":
                    // Only the gripper glyph passes the right-to-left flag; the arrows pass false.
                    style.SetBackgroundImage(styleSheet.GlyphSet.GetColored(StyleGlyph.PopupResizeGripper, styleSheet.ColorSet[StyleColor.MenuResizeGripper], style.IsRightToLeft()));
                    return true;
            }

            return false;
        }

        internal override void ApplyStyle(StyleSetBuilder styles)
        {
            InputStyle styleSheet = styles.GetInputStyle();

            this.SetStyle(styles.GetDropDownStyle(XDropDownStyles.Panel));

            // change the style
            this.scrollStack.SetStyle(styles.GetMenuStyle(XMenuStyles.ScrollableStack));
            this.dropDownPanel.SetStyle(styles.GetDropDownStyle(XDropDownStyles.Panel));

            // Only children implementing IInputElement are styled here; others keep their styles.
            foreach (Cell child in this.GetDropDownContents())
            {
                IInputElement element = child as IInputElement;
                if (element != null)
                {
                    element.ApplyStyle(styles);
                }
            }            

            HtmlStyle buttonStyle = styles.GetMenuStyle(XMenuStyles.StackScrollButton);
            this.scrollStack.GetPrevButton().SetStyle(buttonStyle);
            this.scrollStack.GetNextButton().SetStyle(buttonStyle);

            // The button size comes from a style constant scaled to pixels and is applied along
            // the stack's orientation.
            this.scrollStack.SetScrollButtonSize(styles.ScaleToPixels(styleSheet.ConstSet[StyleConst.StackScrollButtonHeight]));

            this.prevArrow.SetStyle(styles.GetMenuStyle(XMenuStyles.StackScrollArrowVPrev));
            ((Cell)this.prevArrow).SetSize(this.prevArrow.GetLocalStyle().GetOuterSize(styles.ToPixelSize(styleSheet.GlyphSet.GetSize(StyleGlyph.SmallArrowUp))));
            this.nextArrow.SetStyle(styles.GetMenuStyle(XMenuStyles.StackScrollArrowVNext));
            ((Cell)this.nextArrow).SetSize(this.nextArrow.GetLocalStyle().GetOuterSize(styles.ToPixelSize(styleSheet.GlyphSet.GetSize(StyleGlyph.SmallArrowDown))));

            // When the owner is not resizable the grip is hidden but stays among the children.
            if (!this.GetOwner().IsResizable())
            {
                this.gripPanel.SetVisible(false);
            }
            else
            {
                this.gripPanel.SetStyle(this.gripOnTop ? styles.GetDropDownStyle(XDropDownStyles.ComboGripTopPanel) : styles.GetDropDownStyle(XDropDownStyles.ComboGripPanel));
                // set the height after changing the style or the height might be changed to its original setting.
                this.gripPanel.SetHeight(styles.ScaleToPixels(styleSheet.ConstSet[StyleConst.GripPanelHeight]));
                this.gripHandle.SetStyle(styles.GetDropDownStyle(XDropDownStyles.ComboGripHandle));
                ((Cell)this.gripHandle).SetSize(styles.ToPixelSize(styleSheet.GlyphSet.GetSize(StyleGlyph.PopupResizeGripper)));
                this.gripPanel.SetVisible(true);
            }
        }

        internal override void ApplyStyleSet(InputPanelTheme.ThemeStyleSet2 styles)
        {
            // root container
            this.SetBackColor(styles.GetMenuStyle(MenuStyles.Pane).GetBackColor());
            // The owner may be null, in which case the font is left unchanged.
            C1InputPanel panel = styles.Owner();
            if (panel != null)
            {
                this.GetLocalStyle().SetFont(panel.Font);
            }

            // change the style
            this.scrollStack.SetStyle(styles.GetMenuStyle(MenuStyles.ScrollableStackV));
            this.dropDownPanel.SetStyle(styles.GetMenuStyle(MenuStyles.Pane));

            foreach (Cell child in this.GetDropDownContents())
            {
                IInputElement element = child as IInputElement;
                if (element != null)
                {
                    element.ApplyStyleSet(styles);
                }
            }

            HtmlStyle style;

            style = styles.GetMenuStyle(MenuStyles.StackScrollButton);
            this.scrollStack.GetPrevButton().SetStyle(style);
            this.scrollStack.GetNextButton().SetStyle(style);

            // Unlike ApplyStyle, the button size here is a fixed 12 scaled by the theme.
            this.scrollStack.SetScrollButtonSize(styles.ScaleLength(12));

            style = styles.GetMenuStyle(MenuStyles.StackScrollArrowVPrev);
            this.prevArrow.SetStyle(style);
            ((Cell)this.prevArrow).SetSize(style.GetOuterSize(styles.ScaleSize(style.GetBackgroundImage().Size)));
            style = styles.GetMenuStyle(MenuStyles.StackScrollArrowVNext);
            this.nextArrow.SetStyle(style);
            ((Cell)this.nextArrow).SetSize(style.GetOuterSize(styles.ScaleSize(style.GetBackgroundImage().Size)));

            if (!this.GetOwner().IsResizable())
            {
                this.gripPanel.SetVisible(false);
            }
            else
            {
                this.gripPanel.SetStyle(this.gripOnTop ? styles.GetMenuStyle(MenuStyles.MenuGripTopPanel) : styles.GetMenuStyle(MenuStyles.MenuGripPanel));
                // set the height after changing the style or the height might be changed to its original setting.
                this.gripPanel.SetHeight(styles.ScaleLength(this.gripPanel.GetLocalStyle().GetBackgroundImage().Height));
                this.gripHandle.SetStyle(styles.GetMenuStyle(MenuStyles.MenuGripHandle));
                ((Cell)this.gripHandle).SetSize(styles.ScaleSize(this.gripHandle.GetLocalStyle().GetBackgroundImage().Size));
                this.gripPanel.SetVisible(true);
            }
        }
    }

    
    /// <summary>
    /// Scroller inside a menu popup. After each paint it corrects the scroll position once for a
    /// pending element and sets hot and pressed again on buttons under the cursor.
    /// </summary>
    internal class StackScrollHost : StackScroller
    {
        private MenuItemElement owner;
        /// <summary>
        /// Set by SetPendingElement and cleared after the next Paint that finds a popup view.
        /// </summary>
        private Cell pendingElement;
        
        internal StackScrollHost(MenuItemElement owner)
            : base()
        {
            this.owner = owner;
        }

        
        internal void SetPendingElement(Cell element)
        {
            this.pendingElement = element;
        }
        
        
        public override void Paint(Graphics graphics)
        {
            XView popupView = null;

            if (this.owner.GetPopup() != null)
            {
                popupView = this.owner.GetPopup().GetView();
            }

            // Both flags are read before base.Paint, which resets button visibility and enabled
            // state, so the code after it can compare before and after.
            bool needRecal = this.GetPrevButton().IsEnabled();
            bool needCheck = this.GetPrevButton().IsMouseOver() || this.GetNextButton().IsMouseOver();

            base.Paint(graphics);

            // recalculate the position of children after the size of panel gets changed.
            if (this.pendingElement != null && popupView != null)
            {
                // Runs only when this paint just enabled prev while next is enabled too. If the
                // pending element then fits between both buttons, Y drops by one button size.
                // Example: host 120 and buttons 12 leave 96, so an element 90 high moves Y down by
                // 12.
                if (!needRecal && this.GetPrevButton().IsEnabled() && this.GetNextButton().IsEnabled())
                {
                    int itemsHeight = this.pendingElement.GetHeight();
                    int panelHeight = this.GetHeight() - this.GetScrollButtonSize() * 2;
                    
                    if (itemsHeight <= panelHeight)
                    {
                        Point scrollPos = this.GetContentPanel().GetScrollPosition();
                        scrollPos.Y -= this.GetScrollButtonSize();
                        this.GetContentPanel().SetScrollPosition(scrollPos);
                    }                    
                }

                this.pendingElement = null;
            }

            // check mouse-over state
            if (needCheck && popupView != null)
            {
                // Runs only when a button was under the mouse before painting; the cursor is
                // converted to popup client coordinates to test against item bounds.
                Point mousePos = popupView.PointToClient(Control.MousePosition);

                // check the state of buttons
                CheckMouseOverState(popupView, this.GetPrevButton(), mousePos);
                CheckMouseOverState(popupView, this.GetNextButton(), mousePos);
            }
        }

        /// <summary>
        /// Only sets states, never clears them; disabled buttons and buttons away from the cursor
        /// are left as they are.
        /// </summary>
        private static void CheckMouseOverState(XView popupView, ButtonCell button, Point mousePos)
        {
            if (button.IsEnabled())
            {
                if (popupView.GetItemBounds(button).Contains(mousePos))
                {
                    button.SetHot(true);
                    button.SetPressed(true);
                }
            }
        }
    }

    /// <summary>
    /// Grip that resizes the popup by dragging. Each move is measured from a snapshot taken at
    /// MouseDown rather than from the previous move.
    /// </summary>
    internal class ComboGripResizer : DragHandlerBase
    {
        private StackScrollPanel panel;
        /// <summary>
        /// Screen point where the drag began; the remaining start fields hold the popup top and
        /// height, view height and stack height at that moment.
        /// </summary>
        private Point startPoint;
        private int startTop;
        private int startHeight;
        private int startViewHeight;
        private int startStackHeight;
        private bool dragging;

        internal ComboGripResizer(StackScrollPanel panel)
            : base()
        {
            this.panel = panel;

            this.SetCaptureMouse(true);
        }

        public override void MouseDown(MouseEventArgs e)
        {
            base.MouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                InputPopupBase popupForm = panel.GetOwner().GetPopup();
                XView view = panel.GetHostControl() as XView;
                if (popupForm != null && view != null)
                {
                    popupForm.Region = null;

                    // Screen coordinates keep the delta valid while the popup itself moves under
                    // the pointer, as it does when the grip is on top.
                    this.startPoint = view.PointToScreen(e.Location);                   
                    this.startTop = popupForm.Top;
                    this.startHeight = popupForm.Height;
                    this.startViewHeight = view.Height;
                    this.startStackHeight = panel.GetScrollStack().GetHeight();

                    // Resizing mode stays on until MouseUp turns it off and rebuilds the region.
                    popupForm.SetResizing(true);

                    this.dragging = true;
                }

            }
        }

        public override void MouseUp(MouseEventArgs e)
        {
            base.MouseUp(e);
            
            if (e.Button == MouseButtons.Left)
            {
                InputPopupBase popupForm = panel.GetOwner().GetPopup();
                if (popupForm != null)
                {
                    popupForm.SetResizing(false);                   
                    popupForm.UpdateRegion();
                }

                this.dragging = false;
            }
        }

        public override void MouseMove(MouseEventArgs e)
        {
            base.MouseMove(e);

            if (this.dragging)
            {
                InputPopupBase popupForm = panel.GetOwner().GetPopup();
                XView view = panel.GetHostControl() as XView;
                if (popupForm != null && view != null)
                {
                    Point p = view.PointToScreen(e.Location);

                    // Total movement since MouseDown, positive downward.
                    int delta = p.Y - this.startPoint.Y;
                    
                    if (panel.IsGripOnTop())
                    {
                        // Example: start view 200, minimum 80, delta 150 gives 50, so delta
                        // becomes 120 and the view ends at exactly 80.
                        if (this.startViewHeight - delta < panel.GetMinHeight())
                        {
                            delta = this.startViewHeight - panel.GetMinHeight();
                        }

                        // The top follows the pointer and the height shrinks by the same delta, so
                        // the bottom edge stays fixed.
                        popupForm.SetBounds(0, this.startTop + delta, 0, this.startHeight - delta, BoundsSpecified.Y | BoundsSpecified.Height);
                        view.Height = this.startViewHeight - delta;

                        panel.GetScrollStack().SetHeight(this.startStackHeight - delta);                        
                    }
                    else
                    {
                        // Example: start view 200, minimum 80, delta -150 gives 50, so delta
                        // becomes -120 and the view ends at 80.
                        if (this.startViewHeight + delta < panel.GetMinHeight())
                        {
                            delta = panel.GetMinHeight() - this.startViewHeight;
                        }

                        popupForm.Height = this.startHeight + delta;
                        view.Height = this.startViewHeight + delta;

                        // The stack takes the same delta as the popup and view, so the drop-down
                        // contents area grows or shrinks with the popup.
                        panel.GetScrollStack().SetHeight(this.startStackHeight + delta);
                    }
                }
            }
        }
    }
}
