/*
 * Viewport holding X and Y offsets with a Changed flag. Every offset assignment sets Changed to
 * true, even when the value does not change, and only an explicit Changed = false clears it.
 */
using Geometry.gmRender.gmRenderEntity;

namespace Geometry.gmPrimitive
{
    public class gViewport : gIViewport
    {
        private bool m_changed;

        private double m_offsetX,
                       m_offsetY;


        public bool Changed
        {
            get { return this.m_changed; }
            set { this.m_changed = value; }
        }

        public double Offset_X
        {
            get { return this.m_offsetX; }
            set
            {
                this.m_offsetX = value;
                this.m_changed = true;
            }
        }

        public double Offset_Y
        {
            get { return this.m_offsetY; }
            set
            {
                this.m_offsetY = value;
                this.m_changed = true;
            }
        }
    }
}
