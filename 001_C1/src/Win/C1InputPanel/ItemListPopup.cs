/*
 * Drives the keyboard and mouse behaviour and the on-screen placement of a menu item's drop-down
 * list. When the popup opens, the owner menu's visible, enabled buttons and menu items are
 * gathered into _items. The arrow, page, Home and End keys then move a single selected item
 * through that list via SetCurrentItem, which also scrolls it into view. LayoutItemPopup measures
 * the rendered contents, trims the height to the owner's row limit and fits the popup beside or
 * below the owner within the screen's working area. The nested view turns mouse hover back into
 * list selection, but ignores hover for a short time after the last recorded activity.
 */
using System;
namespace C1.Win.C1InputPanel
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using C1.Framework;

	using C1.Win.C1InputPanel.Extended;

	internal class ItemListPopup : InputPopupBase
	{
		/// <summary>
		/// The item currently shown as selected. It is null when nothing is selected and is changed
		/// only through SetCurrentItem.
		/// </summary>
		private IInputElement _currentItem;
		private MenuItemElement _owner;

	    /// <summary>
	    /// Shared by every popup instance. MarkActivity stamps it in UTC ticks, and the nested view
	    /// reads it to suppress hover selection for 200 ms (2,000,000 ticks of 100 ns) afterwards.
	    /// </summary>
	    private static long _lastActivityTicks;
		internal static long GetLastActivityTicks()
	    {
	        return _lastActivityTicks;
	    }
	    internal static void MarkActivity()
	    {
	        ItemListPopup._lastActivityTicks = DateTime.UtcNow.Ticks;
	    }

	    /// <summary>
	    /// Keyboard-navigable items in menu order, rebuilt on each open and emptied on close. It
	    /// holds only InputButtonElement and MenuItemElement instances, both of which GetClickable
	    /// can map.
	    /// </summary>
	    private List<IInputElement> _items = new List<IInputElement>();

		/// <summary>
		/// Sets the popup to handle keys and to close on deactivation, on owner movement or on an
		/// outside click, and copies the owner's single-line and shadow settings.
		/// </summary>
		public ItemListPopup(MenuItemElement owner) : base(owner)
		{
			this._owner = owner;
			this.SetHandlesKeys(true);
			this.SetCloseOnDeactivate(true);
			this.SetCloseOnOwnerMove(true);
			this.SetCloseOnClickOutside(true);
			if (owner.IsSingleLine())
			{
				this.SetSingleLine(true);
			}
			if (owner.ShowShadow()) 
			{
				this.SetShadow(true);
			}
		}
		
		internal MenuItemElement GetOwner()
	    {
	        return this._owner;
	    }

		/// <summary>
		/// With the built-in theme (CustomStyle false) the background comes from the theme's
		/// drop-down style set. A non-null result here also makes LayoutItemPopup reserve a 4-pixel
		/// border.
		/// </summary>
		protected override Image GetItemImage()
		{
			C1InputPanel inputPanel = (C1InputPanel) this.GetOwnerElement().GetPanelHost().InputPanel;
			if (!inputPanel.CustomStyle)
			{
				return ((DropDownStyleSet)inputPanel.ThemeStyleSet.GetDropDownStyleSet()).GetPopupBackground();
			}
			return base.GetItemImage();
		}


		/// <summary>
		/// Resets scrolling and sizes, then renders the contents once to measure them before
		/// deriving the final size and position. It always returns true.
		/// </summary>
		protected override bool LayoutItemPopup(ref int x, ref int y, ref int width, ref int height, Rectangle ownerBounds)
		{
			StackScrollPanel panel = (StackScrollPanel) this.GetOwnerElement().GetContent();
			// Used as the maximum number of visible rows; zero or less means no limit.
			int maxItems = _owner.GetIndentLevel();
		    ScrollTargetElement contents = panel.GetScrollStackContents();
			// These resets run before the render, so the width and height read from contents
			// afterwards come from this measurement.
			panel.GetScrollStack().SetScrollPosition(Point.Empty);
			contents.SetWidth(-1);
			contents.SetHeight(-1);
			panel.GetDropDownPanel().SetWidth(-1);

			using (Graphics graphics = this.GetView().CreateGraphics())
			{
				contents.Render(graphics);
			}

			width = contents.GetWidth();
			height = contents.GetHeight();

			// Trims the height to the row limit by subtracting the heights of the trailing visible
			// rows. Example: five visible rows of 20 pixels with a limit of 3 leave count at 3 and
			// remove 40 pixels. Because rows were dropped, the scroll stack's extra height is then
			// added back.
			if (maxItems > 0 && panel.GetDropDownContents().Count > 0)
			{
				List<int> heights = new List<int>(panel.GetDropDownContents().Count);
				this.CollectVisibleHeights(heights, panel.GetDropDownContents());

				int count = heights.Count;
				while (count > maxItems)
				{
					--count;
					height = height - heights[count];
				}
				if (count < heights.Count)
				{
					height = height + panel.GetScrollStack().GetExtraHeight();
				}
			}

			((Cell) panel.GetScrollStack()).SetSize(new Size(width, height));

		    // The grip height is added to every later height figure, so it is subtracted again
		    // whenever the scroll stack height is clipped to the screen.
		    int gripHeight = 0;
		    if (this._owner.ShowGrip()) 
			{
				gripHeight = panel.GetGripPanel().GetHeight();
				panel.GetGripPanel().SetWidth(contents.GetWidth());
			}

		    // The minimum height keeps the grip plus at most 72 pixels of list. For example, a
		    // 200-pixel list with an 8-pixel grip gives a minimum of 80.
		    panel.SetMinHeight(gripHeight + Math.Min(height, 72));

		    panel.SetExtraSpacing(gripHeight + contents.GetHeight());

			height = height + gripHeight;

		    int border = 0;
			// A 4-pixel border is added to both dimensions when the popup draws a border or a
			// background image.
			if (this.HasBorder() || this.GetItemImage() != null)
			{
				border = 4;
			}

			width = width + border;
			height = height + border;
			
			Rectangle ownerRect = ownerBounds;
			Screen screen = Screen.FromRectangle(ownerRect);
			Rectangle workingArea = screen.WorkingArea;

			bool above = false;
			// Sideways popups try the owner's right side first, then its left side, and finally
			// sit flush with the working area's right edge. Vertically they align with the owner's
			// top and are shifted up if that overflows. Only when even that goes off the top are
			// they pinned to the top, with the scroll stack height shrunk to fit.
			if (this.GetOwnerElement().OpensSideways())
			{
				x = ownerRect.Right + 1;
				if (x + width > workingArea.Right)
				{
					x = ownerRect.Left - width - 1;
					if (x < workingArea.Left)
					{
						x = workingArea.Right - width;
					}
				}

				y = ownerRect.Top;
				if (y + height > workingArea.Bottom)
				{
					y = workingArea.Bottom - height;
					if (y >= workingArea.Top)
					{
						// above is handed to SetGripOnTop at the end to choose the grip's edge.
						above = true;
					}
					else
					{
						y = workingArea.Top;
						height = workingArea.Bottom - y;
						panel.GetScrollStack().SetHeight(height - gripHeight - border);
					}
				}
			}
			else
			{
				// Drop-down popups start at the owner's left edge. If they fit horizontally but
				// are narrower than the owner, they are widened to the owner's width, and the
				// inner panels get that width less the border.
				x = ownerRect.X;
				if (x + width > workingArea.Right)
				{
					x = workingArea.Right - width;
				}
				else if (width < ownerRect.Width && x >= workingArea.Left)
				{
					width = ownerRect.Width;

					int innerWidth = width - border;
					panel.GetScrollStack().SetWidth(innerWidth);
					panel.GetScrollStackContents().SetWidth(innerWidth);
					panel.GetDropDownPanel().SetWidth(innerWidth);
				}

				// The popup goes below the owner if it fits, otherwise above it. If neither fits,
				// it takes the larger gap and its height is clipped to that gap. Example: an owner
				// with top 300 and bottom 320 in a working area from 0 to 1000 picks below, giving
				// height 680.
				y = ownerRect.Bottom;
				if (y + height > workingArea.Bottom)
				{
					y = ownerRect.Top - height;
					if (y >= workingArea.Top)
					{
						above = true;
					}
					else
					{
						if (workingArea.Bottom - ownerRect.Bottom > ownerRect.Top - workingArea.Top)
						{
							y = ownerRect.Bottom;
							height = workingArea.Bottom - y;
						}
						else
						{
							y = workingArea.Top;
							height = ownerRect.Top - y;
							above = true;
						}
						panel.GetScrollStack().SetHeight(height - gripHeight - border);
					}
				}
			}
		    // Final clamp so the popup never starts left of the working area, even after the
		    // right-edge adjustments above.
		    if (x < workingArea.Left)
		    {
		        x = workingArea.Left;
		    }
		    panel.SetGripOnTop(above);
			return true;
		}

		/// <summary>
		/// Only visible rows are collected, so hidden elements play no part in the row-limit
		/// trimming.
		/// </summary>
		private void CollectVisibleHeights(List<int> heights, ElementCollection elements)
		{
			for (int i = 0; i < elements.Count; ++i)
			{
				Cell element = elements.GetItem(i);
				if (element.IsVisible())
				{
					heights.Add(element.GetHeight());
				}
			}
		}

		/// <summary>
		/// Maps an input element to the part that takes selection and activation; any other element
		/// type yields null.
		/// </summary>
		private ClickableElement GetClickable(IInputElement item)
		{
			ClickableElement clickable = null;
			if (item is InputButtonElement)
			{
				clickable = ((InputButtonElement)item).ToggleElement();
			}
			else if (item is SplitButtonElement)
			{
				clickable = ((SplitButtonElement)item).GetMainButton();
			}
			else if (item is MenuItemElement)
			{
				clickable = ((MenuItemElement)item).GetClickableElement();
			}
			return clickable;
		}

		/// <summary>
		/// With select true, the previous item is deselected first unless it has its own drop-down
		/// open, in which case it keeps its state. A null item only clears the mouse-over element.
		/// With select false, the item is unhovered and unselected, and _currentItem is cleared if
		/// it was that item. Updating is switched on around the change and then restored to its
		/// earlier value.
		/// </summary>
		internal void SetCurrentItem(IInputElement item, bool select)
		{
			if (select)
			{
				if (object.ReferenceEquals(item, this._currentItem))
				{
					return;
				}
				if (this._currentItem != null)
				{
					if (!(this._currentItem is InputElementBase) || !((InputElementBase)this._currentItem).IsDroppedDown())
					{
					    this.SetCurrentItem(this._currentItem, false);
					}
				}
			}

            if (item != null)
            {
                Cell element = this.GetClickable(item);
                bool updating = this.IsUpdating();
                this.SetUpdating(true);

                if (select)
                {
                    element.SetSelected(true);

                    this._currentItem = item;
                    StackScrollPanel panel = (StackScrollPanel) this.GetOwnerElement().GetContent();
                    // Selecting also moves focus within the scroll contents and scrolls the item
                    // into view, so keyboard moves past the visible rows bring the item on screen.
                    panel.GetScrollStackContents().SetFocusedChild((Cell)item);
                    panel.GetScrollStack().EnsureVisible((Cell)item);
                }
                else
                {
                    element.SetHovered(false);
                    element.SetSelected(false);

                    if (item == this._currentItem)
                    {
                        this._currentItem = null;
                    }
                }
                this.SetUpdating(updating);
            }
            else
            {
                IInputElement.SetMouseOverElement(null);
            }
		}

		internal override C1.Framework.XView CreateItemView()
		{
			return new ItemListView(this);
		}

		protected override void OnOpenedWithItems()
		{
			base.OnOpenedWithItems();

			// The list is rebuilt from the owner menu's components on each open, skipping hidden,
			// disabled and non-button entries, and it starts with nothing selected.
			this._items.Clear();
            InputComponentCollection components = this._owner.GetMenu().Items;
			for (int i = 0; i < components.Count; i++)
			{
                IInputElement element = components[i].XInputElement;
				if (element.IsVisible() && element.IsEnabled())
				{
					if (element is InputButtonElement || element is MenuItemElement)
					{
						this._items.Add(element);
					}
				}
			}
			
			this.SetCurrentItem(null, true);
		}

		protected override void OnClosedClearItems()
		{
			base.OnClosedClearItems();

			// Selection is cleared before the list, so the current item is deselected while it is
			// still held.
			this.SetCurrentItem(null, true);
			this._items.Clear();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

            // Alt+Up closes only a top-level popup; in a submenu it falls through to the checks
            // below.
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.Up && !this._owner.IsSubMenu() && !e.Handled) 
			{
				e.Handled = true;

				this.CloseUp();
				return;
			}

			// Keys without modifiers drive navigation. Cases that break mark the event handled at
			// the end. Right and Left return instead, marking the event handled only when they
			// act.
			if (!e.Handled && e.Modifiers == 0)
			{
				switch (e.KeyCode)
				{
					case Keys.F4:
						this.CloseAllPopups();
						break;

					case Keys.Up:
						this.MovePrevious();
						break;

					case Keys.Down:
						this.MoveNext();
						break;

					case Keys.PageUp:
						this.MovePageUp();
						break;

					case Keys.PageDown:
						this.MovePageDown();
						break;

					case Keys.Home:
						this.MoveToFirst();
						break;

					case Keys.End:
						this.MoveToLast();
						break;

					case Keys.Right:
						// Right opens the selected menu item's submenu by activating its clickable
						// part.
						if (this._currentItem is MenuItemElement)
						{
							((MenuItemElement)this._currentItem).GetClickableElement().Activate();
							e.Handled = true;
						}
						return;

					case Keys.Left:
						if (this._owner.IsSubMenu())
						{
							this.CloseSubmenu();
							e.Handled = true;
						}
						return;

					default:
						return;
				}
				e.Handled = true;
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			if (!e.Handled)
			{
				char key = e.KeyChar;
				switch (key)
				{
					// Enter closes every popup in auto-close mode and otherwise activates the
					// selected item. Space acts only in auto-close mode, where it activates the
					// selected item; otherwise it is left unhandled. Escape drops down the owner.
					case '\r':
						if (this.IsAutoCloseMode())
						{
							this.CloseAllPopups();
						}
						else if (this._currentItem != null)
						{
							this.GetClickable(this._currentItem).Activate();
						}
						e.Handled = true;
						break;

					case ' ':
						if (!this.IsAutoCloseMode())
						{
							return;
						}
						if (this._currentItem != null)
						{
							this.GetClickable(this._currentItem).Activate();
						}
						e.Handled = true;
						break;

					case '\u001b':
						this.CloseSubmenu();
						e.Handled = true;
						break;

					default:
						return;
				}
			}
		}

		/// <summary>
		/// The closing-by-keyboard flag is set only for the duration of SetDroppedDown(false) and
		/// is cleared right after.
		/// </summary>
		private void CloseSubmenu()
		{
			this._owner.SetClosingByKeyboard(true); 
			this._owner.SetDroppedDown(false);
			this._owner.SetClosingByKeyboard(false);
		}

		/// <summary>
		/// Moves up one item, wrapping from the first item to the last. With no selection, or a
		/// selection not in the list, it selects the first item. Mouse-over is cleared after each
		/// keyboard move.
		/// </summary>
		private void MovePrevious()
		{
			if (this._items.Count > 0)
			{
				int index = 0;
				if (this._currentItem != null)
				{
					index = this._items.IndexOf(this._currentItem);
					if (index > 0)
					{
						index--;
					}
					else if (index == 0)
					{
						index = this._items.Count - 1;
					}
					else
					{
						index = 0;
					}
				}

				this.SetCurrentItem(this._items[index], true);
				IInputElement.SetMouseOverElement(null);
			}
		}

		/// <summary>
		/// Moves down one item, wrapping from the last item to the first. With no selection, or one
		/// not in the list, it selects the first item.
		/// </summary>
		private void MoveNext()
		{
			if (this._items.Count > 0)
			{
				int index = 0;
				if (this._currentItem != null)
				{
					index = this._items.IndexOf(this._currentItem);
					if (index >= 0 && index < this._items.Count - 1)
					{
						index++;
					}
					else
					{
						index = 0;
					}
				}

				this.SetCurrentItem(this._items[index], true);
				IInputElement.SetMouseOverElement(null);
			}
		}

		/// <summary>
		/// Pages up by the row limit and clamps at the first item, but from the first item it wraps
		/// to the last. Example: with ten items, a limit of 3 and current index 2, the result is
		/// -1, clamped to 0. It does nothing when there is no row limit.
		/// </summary>
		private void MovePageUp()
		{
			if (this._items.Count > 0 && this._owner.GetIndentLevel() > 0)
			{
				int index = 0;
				if (this._currentItem != null)
				{
					index = this._items.IndexOf(this._currentItem);
					if (index > 0)
					{
						index = index - this._owner.GetIndentLevel();
						if (index < 0)
						{
							index = 0;
						}
					}
					else if (index == 0)
					{
						index = this._items.Count - 1;
					}
					else
					{
						index = 0;
					}
				}

				this.SetCurrentItem(this._items[index], true);
				IInputElement.SetMouseOverElement(null);
			}
		}

		/// <summary>
		/// Pages down by the row limit and clamps at the last item without wrapping. Example: with
		/// ten items, a limit of 3 and current index 8, the result is 11, clamped to 9.
		/// </summary>
		private void MovePageDown()
		{
			if (this._items.Count > 0 && this._owner.GetIndentLevel() > 0)
			{
				int index = 0;
				if (this._currentItem != null)
				{
					index = this._items.IndexOf(this._currentItem);
					if (index < 0)
					{
						index = 0;
					}
					else
					{
						index = index + this._owner.GetIndentLevel();
						if (index >= this._items.Count)
						{
							index = this._items.Count - 1;
						}
					}
				}

				this.SetCurrentItem(this._items[index], true);
				IInputElement.SetMouseOverElement(null);
			}
		}

		internal void MoveToFirst()
		{
			if (this._items.Count > 0)
			{
				this.SetCurrentItem(this._items[0], true);
				IInputElement.SetMouseOverElement(null);
			}
		}

		private void MoveToLast()
		{
			if (this._items.Count > 0)
			{
				this.SetCurrentItem(this._items[this._items.Count - 1], true);
				IInputElement.SetMouseOverElement(null);
			}
		}

		/// <summary>
		/// Routes mouse input for the popup. While the popup is not tracking the mouse, it turns
		/// hover into selection.
		/// </summary>
		private class ItemListView : C1.Framework.XView
		{
			private ItemListPopup _popup;

			internal ItemListView(ItemListPopup popup)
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

				// Outside mouse tracking, any capture taken by the base handler is released again.
				if (!this._popup.IsMouseTracking())
				{
					CapturedElement = null;
				}
			}

            protected override void OnMouseUp(MouseEventArgs e)
			{
				if (this.IsDisposed)
				{
					return;
				}

				base.OnMouseUp(e);
			}


			protected override void OnMouseMove(MouseEventArgs e)
			{
				if (this.IsDisposed)
				{
					return;
				}

				if (this._popup.IsMouseTracking())
				{
					base.OnMouseMove(e);
					return;
				}

				// Hover selection is ignored until 200 ms after the last MarkActivity call. The
				// base move runs with updating on, then the hovered part is mapped back to its
				// toggle button, menu item or split-button owner. If an owner is found it becomes
				// both the selection and the mouse-over element; otherwise the current selection
				// is cleared.
				if (DateTime.UtcNow.Ticks > ItemListPopup.GetLastActivityTicks() + 2000000L)
				{
					this._popup.SetUpdating(true);
					base.OnMouseMove(e);
					this._popup.SetUpdating(false);

					Cell hovered = this.HoveredElement;

					IInputElement item = null;
					if (hovered is ToggleButtonElement)
					{
						item = ((ToggleButtonElement)hovered).Owner();
					}
					else if (hovered is MenuItemNavigator)
					{
						item = ((MenuItemNavigator)hovered).GetMenuItem();
					}
					else if (hovered is SplitButtonMainElement)
					{
						item = ((SplitButtonMainElement)hovered).GetOwner();
					}

					if (item != null)
					{
						this._popup.SetCurrentItem(item, true);
						IInputElement.SetMouseOverElement(item);
					    return;
					}

					this._popup.SetCurrentItem(null, true);
				}
			}
		}
	}
}
