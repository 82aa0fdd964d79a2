/*
 * Button cell that keeps its repeated mouse-still-down handling going only while the left button
 * is held and the cell stays hot, and calls at(true) when it gets focus.
 */
namespace C1.Win.C1InputPanel
{
    using C1.Framework;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class HotElementTracker : ButtonCell
    {
        private bool inMouseDown;

        internal HotElementTracker()
        {
        }

        public override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            base.at(true);
        }

        public override void OnMouseDown(MouseEventArgs e)
        {
            this.inMouseDown = true;
            base.OnMouseDown(e);
            this.inMouseDown = false;
        }

        protected override void OnMouseStillDown()
        {
            // inMouseDown is true only while base.OnMouseDown runs, so this also fires from inside
            // that call. Once the left button is up or the cell is no longer hot, az(false) is
            // called instead.
            if (this.inMouseDown || base.dq())
            {
                if (((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left) && InputUtil.IsElementHot(this))
                {
                    base.OnMouseStillDown();
                }
                else
                {
                    base.az(false);
                }
            }
        }
    }
}
