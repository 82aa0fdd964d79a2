/*
 * Abstract base for render entities. It stores X and Y translation offsets, which gTransformation
 * writes, and offers a virtual Update.
 */
using Geometry.gmPrimitive;

namespace Geometry.gmRender.gmRenderEntity
{
    public abstract class gARenderEntity
    {
        private double m_translate_OffsetX,
                      m_translate_OffsetY;

        public double Translate_OffsetX
        {
            get
            {
                return m_translate_OffsetX;
            }
            set
            {
                m_translate_OffsetX = value;
            }
        }

        public double Translate_OffsetY
        {
            get
            {
                return m_translate_OffsetY;
            }
            set
            {
                m_translate_OffsetY = value;
            }
        }
              
        /// <summary>
        /// Does nothing by default; subclasses override it to add behavior.
        /// </summary>
        public virtual void Update()
        {

        }

       
    }
}
