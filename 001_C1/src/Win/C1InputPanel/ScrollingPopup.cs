/*
 * Hosts a combo box's scrolling option list as a popup, sized from the combo's drop-down and list
 * heights and placed below or above the owner within the screen bounds. Key and wheel input is
 * forwarded to the panel host and the combo box while the popup is keyboard active. The nested
 * view lets the user press on an option and drag. Dragging past the top or bottom of the scroll
 * area sets a direction that a shared timer applies every 80 ms, moving the current option through
 * the combo box's OffsetOption.
 */
namespace C1.Win.C1InputPanel
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using C1.Framework;
	using C1.Win.C1InputPanel.Extended;

	internal class ScrollingPopup : InputPopupBase
	{
		private ComboBoxElement _comboBox;
	    private DropDownPanelElement _panel;
	    private InputOptionPanel _currentElement;

	    /// <summary>
	    /// The timer, target popup and direction are static, so only one popup auto-scrolls at a
	    /// time. The view sets _scrollingPopup on press and clears it on release, and a direction
	    /// of 0 makes ticks do nothing.
	    /// </summary>
	    private static Timer _scrollTimer;
	    private static ScrollingPopup _scrollingPopup;
	    private static int _scrollDirection;
	    static ScrollingPopup()
	    {
            _scrollTimer = new Timer();
            _scrollTimer.Tick += new EventHandler(ScrollingPopup.OnScrollTimerTick);
            _scrollTimer.Interval = 80;// iteration period in milliseconds
	    }
	    private static void OnScrollTimerTick(object sender, EventArgs e)
	    {
	        ScrollingPopup popup = ScrollingPopup._scrollingPopup;
	        if (popup != null && ScrollingPopup._scrollDirection != 0)
	        {
	            popup.ScrollBy(ScrollingPopup._scrollDirection);
	        }
	    }

	    public ScrollingPopup(ComboBoxElement comboBox) : base(comboBox)
		{
			this._comboBox = comboBox;
	        this._panel = comboBox.GetDropDownPanel();
			this.SetHandlesKeys(true);
			if (comboBox.ShowShadow()) 
			{
				this.SetShadow(true);
			}
			// Inline combo boxes do not get the close-on-deactivate, owner-move or outside-click
			// behaviour.
			if (!comboBox.IsInline())
			{
			    this.SetCloseOnDeactivate(true);
			    this.SetCloseOnOwnerMove(true);
			    this.SetCloseOnClickOutside(true);
			}
		}

		internal ComboBoxElement GetHost()
		{
			return this._comboBox;
		}

	    internal DropDownPanelElement GetPanel()
	    {
	        return this._panel;
	    }

	    internal InputOptionPanel GetCurrentElement()
	    {
	        return this._currentElement;
	    }
	    internal void SetCurrentElement(InputOptionPanel element)
	    {
	        this._currentElement = element;
	    }
	    /// <summary>
	    /// Moves the current option by delta (-1 or 1 from the timer) through the combo box;
	    /// nothing happens while no option is current.
	    /// </summary>
	    internal void ScrollBy(int delta)
	    {
	        InputOptionPanel current = this._currentElement;
	        if (current != null)
	        {
	            this._currentElement = this._comboBox.OffsetOption(current, delta);
	        }
	    }

		/// <summary>
		/// With the built-in theme (CustomStyle false) the list background comes from the theme's
		/// drop-down style set.
		/// </summary>
		protected override Image GetScrollingImage()
		{
			C1InputPanel inputPanel = (C1InputPanel) this.GetOwnerElement().GetPanelHost().InputPanel;
			if (!inputPanel.CustomStyle)
			{
				return ((DropDownStyleSet)inputPanel.ThemeStyleSet.GetDropDownStyleSet()).GetComboBackground();
			}
			return base.GetScrollingImage();
		}

		internal override C1.Framework.XView CreateScrollingView()
		{
			return new ScrollingView(this);
		}

		/// <summary>
		/// Resets the scroll panel to vertical scrolling at the top with widths of -1, and returns
		/// false without changing the position arguments.
		/// </summary>
		protected override bool TryLayoutPosition(ref int x, ref int y, ref int width, ref int height, Rectangle ownerBounds)
		{
		    ScrollContainer scroll = this._panel.GetScrollPanel();
		    scroll.SetScrollBars(ScrollBars.Vertical);
            scroll.GetContentElement().SetScrollPosition(Point.Empty);
		    scroll.GetContentVisual().SetWidth(-1);
			scroll.SetWidth(-1);
		    return false;
		}

		protected override void LayoutScrollingBounds(ref int x, ref int y, ref int width, ref int height, Rectangle ownerBounds)
		{
		    ScrollContainer scroll = this._panel.GetScrollPanel();

            // Height is the grip plus the configured drop-down height plus a 4-pixel frame; for
            // example, a drop-down height of 200 with no grip gives 204. The panel offset is the
            // grip plus at most 40 pixels of list height.
            int dropDownHeight = this._comboBox.GetDropDownHeight();
		    scroll.SetHeight(dropDownHeight);

            int gripHeight = this._comboBox.ShowGrip() ? this._panel.GetGripPanel().GetHeight() : 0;
		    int listHeight = this._comboBox.GetListHeight();
		    
			this._panel.SetOffset(gripHeight + Math.Min(listHeight, 40));
		    height = gripHeight + dropDownHeight + 4;

            int contentWidth = this._panel.GetWidth();
            scroll.GetContentVisual().SetWidth(contentWidth);
            width = contentWidth + 4;

		    Rectangle ownerRect = ownerBounds;
		    Screen screen = Screen.FromControl(this.GetOwnerControl());
		    Rectangle screenBounds = screen.Bounds;
            bool above = false;

            // Placement uses the full screen bounds. Below the owner is tried first, then above.
            // When neither fits, the larger gap is used and the scroll area is shrunk to it, less
            // the grip and frame.
            y = ownerRect.Bottom;
            if (y + height > screenBounds.Bottom)
		    {
                y = ownerRect.Top - height;
				if (y >= screenBounds.Top)
				{
					above = true;
				}
				else
				{
					if (ownerRect.Top - screenBounds.Top > screenBounds.Bottom - ownerRect.Bottom)
					{
						above = true;
						y = screenBounds.Top;
						height = ownerRect.Top - y;
					}
					else
					{
						y = ownerRect.Bottom;
						height = screenBounds.Bottom - y;
					}
					scroll.SetHeight(height - gripHeight - 4);
				}
		    }
            // Scroll bars stay visible when the visible area (height less grip and frame) is
            // shorter than the list, or whenever a grip is shown, and the scroll bar's width is
            // then added to the width. Example: height 204 with no grip and a list of 250 gives
            // 200 < 250, so scroll bars are shown.
            if (height - gripHeight - 4 < listHeight || this._comboBox.ShowGrip())
			{
			    scroll.SetAlwaysShowScrollBars(true);
                contentWidth = contentWidth + scroll.GetVerticalScrollBar().GetWidth(); // v scrollbar width
                scroll.SetWidth(contentWidth);
                width = contentWidth + 4;
            }
            else
            {
                scroll.SetAlwaysShowScrollBars(false);
                scroll.SetScrollBars(ScrollBars.None);
            }
		    // A list narrower than the owner is widened to match it. The content width is reduced
		    // by the frame and, when scroll bars are always shown, by the scroll bar width.
		    if (width < ownerRect.Width)
		    {
		        width = ownerRect.Width;
		        contentWidth = width - 4;
                scroll.SetWidth(contentWidth);
		        if (scroll.GetAlwaysShowScrollBars())
		        {
		            contentWidth = contentWidth - scroll.GetVerticalScrollBar().GetWidth();
		        }
                scroll.GetContentVisual().SetWidth(contentWidth);
		    }
			// The popup starts at the owner's left edge and is clamped to the screen's right and
			// then left edge.
			x = ownerRect.X;
		    if (x + width > screenBounds.Right)
		    {
                x = screenBounds.Right - width;
		    }
		    if (x < screenBounds.Left)
		    {
                x = screenBounds.Left;
		    }

			this._panel.SetTopLayout(above);
		}

		/// <summary>
		/// When the popup opened without keyboard activation, focus goes to the combo box's text
		/// box; the panel is then flagged for refresh.
		/// </summary>
		protected override void OnOpened()
		{
			base.OnOpened();
			if (!this.IsKeyboardActive())
			{
				TextBox textBox = this._comboBox.GetTextBox();
				if (!textBox.Focused)
				{
					textBox.Focus();
				}
			}
		    this._panel.SetNeedsRefresh(true);
		}
		protected override void OnClosed()
		{
		    // The hot option is cleared before the base close runs.
		    this._comboBox.SetHotOption((InputOptionPanel)null);
		    base.OnClosed();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Keys are forwarded only while the popup is keyboard active. The panel host sees them
			// first, and the combo box gets them only if they are still unhandled.
			if (this.IsKeyboardActive() && !e.Handled)
			{
				this._comboBox.GetPanelHost().ProcessKeyDown(e);
				if (!e.Handled)
				{
				    this._comboBox.HandleKeyDown(e);
				}
            }
		}

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (this.IsKeyboardActive() && !e.Handled)
            {
                this._comboBox.GetPanelHost().ProcessKeyUp(e);
            }
        }


		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (this.IsKeyboardActive() && !e.Handled)
			{
				this._comboBox.GetPanelHost().ProcessKeyPress(e);
				if (!e.Handled)
				{
				    this._comboBox.HandleKeyPress(e);
				}
			}
		}

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
			if (this.IsKeyboardActive())
			{
				this._comboBox.HandleMouseWheel(null, e);
			}
        }
       
		private class ScrollingView : C1.Framework.XView
		{
			private ScrollingPopup _popup;
		    /// <summary>
		    /// True between a press on an option and the release that follows.
		    /// </summary>
		    private bool _dragging;
	        internal ScrollingView(ScrollingPopup popup)
			{
			    this._popup = popup;
			}

		    protected override void OnMouseDown(MouseEventArgs e)
		    {
		        if (this.IsDisposed)
		        {
		            return;
		        }

		        base.OnMouseDown(e);

		        // A press on an option starts a drag. That option's panel becomes current, capture
		        // moves to the drop-down panel, and the shared timer starts with direction 0, so
		        // nothing scrolls until the pointer leaves the scroll area.
		        OptionElement option = CapturedElement as OptionElement;
		        if (option != null)
		        {
		            this._dragging = true;

		            this._popup.SetCurrentElement(option.OwnerPanel);
		            CapturedElement = this._popup.GetPanel();

		            C1.Win.C1InputPanel.ScrollingPopup._scrollDirection = 0;
		            C1.Win.C1InputPanel.ScrollingPopup._scrollingPopup = this._popup;
		            C1.Win.C1InputPanel.ScrollingPopup._scrollTimer.Start();
		        }
		    }

		    protected override void OnMouseUp(MouseEventArgs e)
		    {
		        if (this.IsDisposed)
		        {
		            return;
		        }
		        // Ending a drag stops the shared timer and clears the hot option if the release is
		        // not over an option.
		        if (this._dragging)
		        {
		            C1.Win.C1InputPanel.ScrollingPopup._scrollingPopup = null;
		            C1.Win.C1InputPanel.ScrollingPopup._scrollTimer.Stop();

		            if (this._popup.GetCurrentElement() != null && !(this.HoveredElement is OptionElement))
		            {
		                this._popup.GetHost().SetHotOption(null);
		            }
		            this._popup.SetCurrentElement(null);

		            CapturedElement = null;
		            this._dragging = false;
		        }
		        base.OnMouseUp(e);
		    }

			protected override void OnMouseMove(MouseEventArgs e)
			{
				if (IsDisposed)
				{
					return;
				}

				this._popup.SetUpdating(true);
				base.OnMouseMove(e);
				this._popup.SetUpdating(false);

				OptionElement option = this.HoveredElement as OptionElement;
			    ComboBoxElement comboBox = _popup.GetHost();
			    // Within 150 ms (1,500,000 ticks) of the combo box's last keyboard input, mouse
			    // movement stops auto-scrolling and changes nothing else.
			    if (DateTime.UtcNow.Ticks - comboBox.GetLastKeyboardTicks() < 1500000L)
			    {
			        ScrollingPopup._scrollDirection = 0;
			        return;
			    }
			    // Over an option, that option becomes hot. While dragging it also becomes current,
			    // and auto-scroll stops.
			    if (option != null)
				{
				    if (this._dragging)
					{
						ScrollingPopup._scrollDirection = 0;
					    this._popup.SetCurrentElement(option.OwnerPanel);
					}
				    comboBox.SetHotOption(option.OwnerPanel);

				    return;
				}

				// While dragging with a current option, a pointer at or above the scroll area's
				// top scrolls up and one at or below its bottom scrolls down. Leaving the area
				// sideways clears both the current and the hot option.
				if (this._dragging && this._popup.GetCurrentElement() != null)
				{
                    Rectangle bounds = this.GetElementBounds(_popup.GetPanel().GetScrollPanel());
				    if (e.Y <= bounds.Top)
				    {
				        ScrollingPopup._scrollDirection = -1;
				        return;
				    }
				    if (e.Y >= bounds.Bottom)
				    {
				        ScrollingPopup._scrollDirection = 1;
				        return;
				    }
				    ScrollingPopup._scrollDirection = 0;
				    if (!bounds.Contains(e.X, e.Y))
				    {
				        this._popup.SetCurrentElement(null);
				        comboBox.SetHotOption(null);
				    }
				}
			}


		    protected override void OnMouseWheel(MouseEventArgs e)
		    {
		        if (this.IsDisposed)
		        {
		            return;
		        }
				// The wheel goes to the innermost enabled element under the mouse that handles it,
				// walking up through parents. If one does, the event is marked handled where it
				// supports that, and the base handler is skipped.
				for (Cell element = this.GetMouseElement(); element != null; element = element.GetParent())
				{
					if (element.IsEnabled() && element.HandleMouseWheel(e))
					{
						HandledMouseEventArgs handledArgs = e as HandledMouseEventArgs;
						if (handledArgs != null)
						{
							handledArgs.Handled = true;
						}
						return;
					}
				}

		        base.OnMouseWheel(e);
		    }
		}
	}
}
