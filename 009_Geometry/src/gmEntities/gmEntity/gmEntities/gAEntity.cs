using Geometry.gmConstant;
using Geometry.gmEntities.gmStyle;
using Geometry.gmPrimitive;
using Geometry.gmRender.gmRenderEntity;

namespace Geometry.gmEntities.gmEntity.gmEntities
{
    /// <summary>
    /// Base of every drawable entity: its style, fill, bounding box, and the transformation and
    /// render wrapper that a renderer links to it when it draws the entity.
    /// </summary>
    public abstract class gAEntity
    {
        private gIStyle m_entityStyle;
        private gFillTypeConstant m_filled = gFillTypeConstant.NO_FILL;
        private gITransformation m_trasformation = new gTransformation();
        private gARenderEntity m_renderEntity;

        public abstract gEntityType EntityType { get; }

        /// <summary>
        /// Made on first use: the style carries a WPF brush, so entities that are never styled or
        /// drawn also work where WPF is absent.
        /// </summary>
        public gIStyle EntityStyle
        {
            get { return m_entityStyle ?? (m_entityStyle = new EntityStyle()); }
            set { m_entityStyle = value; }
        }

        public gFillTypeConstant Filled
        {
            get { return m_filled; }
            set { m_filled = value; }
        }

        /// <summary>
        /// A new box computed from the entity's points each time it is read.
        /// </summary>
        public abstract gIBoundingBox BoundingBox { get; }

        public gITransformation Trasformation
        {
            get { return m_trasformation; }
            set { m_trasformation = value; }
        }

        public gARenderEntity RenderEntity
        {
            get { return m_renderEntity; }
            set { m_renderEntity = value; }
        }
    }
}
