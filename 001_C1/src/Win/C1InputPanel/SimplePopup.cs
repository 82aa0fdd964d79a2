/*
 * Shows a plain drop-down for a panel owner and positions it under the owner within the screen. It
 * closes on deactivation, on owner movement, on an outside click, or on F4 or Alt+Up.
 */
namespace C1.Win.C1InputPanel
{
	using System.Drawing;
	using System.Windows.Forms;
	using C1.Framework;
	using C1.Win.C1InputPanel.Extended;


	internal class SimplePopup : InputPopupBase
	{
		public SimplePopup(SimplePanelOwner owner) : base(owner)
		{
		    this.SetCloseOnDeactivate(true);
		    this.SetCloseOnOwnerMove(true);
		    this.SetCloseOnClickOutside(true);
            if (owner.ShowShadow()) 
			{
				this.SetShadow(true);
			}
		}

		protected override Image GetSimpleImage()
		{
			C1InputPanel inputPanel = (C1InputPanel) this.GetOwnerElement().GetPanelHost().InputPanel;
			if (!inputPanel.CustomStyle)
			{
				return ((DropDownStyleSet)inputPanel.ThemeStyleSet.GetDropDownStyleSet()).GetPopupBackground();
			}
			return base.GetSimpleImage();
		}

		internal override C1.Framework.XView CreateSimpleView()
		{
			return new SimpleView();
		}

		/// <summary>
		/// Adds a 4-pixel frame, then centres a popup at least as wide as the owner under it and
		/// right-aligns a narrower one, clamping to the screen. Example: an owner at X 50 that is
		/// 100 wide, with width 140, gives x = 50 - (40 &gt;&gt; 1) = 30. Vertically the popup goes
		/// below, else above, else flush with the screen bottom.
		/// </summary>
		protected override void LayoutSimpleBounds(ref int x, ref int y, ref int width, ref int height, Rectangle ownerBounds)
		{
            width = width + 4;
            height = height + 4;
            
            Rectangle screenBounds = Screen.FromControl(this.GetOwnerControl()).Bounds;

			if (width >= ownerBounds.Width) 
			{
				x = ownerBounds.X - (width - ownerBounds.Width >> 1);
			}
			else
			{
				x = ownerBounds.Right - width;
			}
			if (x + width > screenBounds.Right)
			{
				x = screenBounds.Right - width;
			}
			if (x < screenBounds.Left)
			{
				x = screenBounds.Left;
			}

			y = ownerBounds.Bottom;
			if (y + height > screenBounds.Bottom) 
			{
				y = ownerBounds.Top - height;
				if (y < screenBounds.Top) 
				{
					y = screenBounds.Bottom - height;
				}
			}
		}

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (!e.Handled)
            {
                if (e.KeyData == Keys.F4 || e.Modifiers == Keys.Alt && e.KeyCode == Keys.Up)
                {
                    e.Handled = true;

                    this.CloseUp();
                }
            }
        }




		private class SimpleView : C1.Framework.XView
		{
		    public SimpleView()
		    {
		        SmallChange = Size.Empty;
		    }
		    protected override void OnMouseDown(MouseEventArgs e)
		    {
				if (this.IsDisposed)
				{
					return;
				}

				base.OnMouseDown(e);

			    // Capture is released when a press lands on a calendar day cell, so the view keeps
			    // no captured element for it.
			    if (CapturedElement is CalendarPanel.DayCell)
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
		}

	}
}
