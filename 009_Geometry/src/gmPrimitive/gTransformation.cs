/*
 * Stores an X and a Y translation offset. When built with a render entity, every set also copies
 * the new value into that entity's matching property. The getters return the stored copy, so
 * values written directly to the entity are not seen here; without an entity the offsets are only
 * stored.
 */
using Geometry.gmRender.gmRenderEntity;

namespace Geometry.gmPrimitive
{
    /// <summary>
    /// 绘制实体变换：位移、缩放、旋转
    /// </summary>
    public class gTransformation : gITransformation
    {
        private double m_translateOffsetX, 
                       m_translateOffsetY;

        /// <summary>
        /// Optional target of the forwarding; it stays null after the parameterless constructor.
        /// </summary>
        private gARenderEntity m_renderEntity = null;

        public gTransformation()
        {}

        public gTransformation(gARenderEntity renderEntity)
        {
            this.m_renderEntity = renderEntity;
        }

        /// <summary> 绘制实体位移x </summary>
        public double Translate_OffsetX
        {
            get { return this.m_translateOffsetX; }
            set
            {
                this.m_translateOffsetX = value;
                if (this.m_renderEntity != null)
                {
                    this.m_renderEntity.Translate_OffsetX = this.m_translateOffsetX;
                }
            }
        }


        /// <summary> 绘制实体位移y </summary>
        public double Translate_OffsetY
        {
            get { return this.m_translateOffsetY; }
            set
            {
                this.m_translateOffsetY = value;
                if (this.m_renderEntity != null)
                {
                    this.m_renderEntity.Translate_OffsetY = this.m_translateOffsetY;
                }
            }
        }        
    }
}
