/*
 * Lets the user drag a grip to resize a drop-down panel's popup vertically. MouseDown clears the
 * popup's region and records an offset that keeps the edge from jumping to the pointer. MouseMove
 * turns the pointer into a view height no smaller than the panel's offset and applies the same
 * delta to the scroll panel, view and popup. MouseUp rebuilds the region. In top layout the
 * popup's top edge moves with the size, so its bottom stays put.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.C1InputPanel
{
    internal class PanelResizeGrip : DragHandlerBase
    {
        /// <summary>
        /// Set at MouseDown: the pointer Y in top layout, otherwise the view height minus Y.
        /// MouseMove adds it back when computing the height.
        /// </summary>
        private int dragOffset;
        private DropDownPanelElement panel;
        private bool dragging;
        
        internal PanelResizeGrip(DropDownPanelElement pane)
            : base()
        {
            this.panel = pane;

            // Mouse capture keeps move and up events coming while the pointer is outside the grip.
            this.SetCaptureMouse(true);
        }

        public override void MouseDown(MouseEventArgs e)
        {
            base.MouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                Form popupForm = panel.GetOwner().GetPopup();
                XView view = panel.GetHostControl() as XView;
                if (popupForm != null && view != null)
                {
                    // The region stays cleared for the whole drag and is rebuilt by UpdateRegion
                    // in MouseUp.
                    popupForm.Region = null;

                    if (panel.IsTopLayout())
                    {
                        this.dragOffset = e.Y;
                    }
                    else
                    {
                        this.dragOffset = view.Height - e.Y;
                    }
                    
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
                    int height = 0;

                    if (panel.IsTopLayout())
                    {
                       // Example: view height 200, offset 10 and pointer Y -30 give 240, a growth
                       // of 40.
                       height = view.Height + this.dragOffset - e.Y;
                    }
                    else
                    {
                        height = e.Y + this.dragOffset;
                    }

                    // The panel's offset is the lower bound for the height.
                    if (height < panel.GetOffset())
                    {
                        height = panel.GetOffset();
                    }
                    int deltaHeight = height - view.Height;

                    ScrollContainer window = panel.GetScrollPanel();
                    window.SetHeight(window.GetHeight() + deltaHeight);

                    view.Height += deltaHeight;
                    if (panel.IsTopLayout())
                    {
                        // Moves the top up by the delta and grows the height by the same amount,
                        // so the bottom edge stays fixed; the mask leaves X and width alone.
                        popupForm.SetBounds(0, popupForm.Top - deltaHeight, 0, popupForm.Height + deltaHeight, BoundsSpecified.Y | BoundsSpecified.Height);
                    }
                    else
                    {
                        popupForm.Height += deltaHeight;
                    }
                }
            }
        }
    }
}
