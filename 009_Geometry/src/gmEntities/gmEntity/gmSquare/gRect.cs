/*
 * Stores a rectangle as an insertion point plus a width and a height, and derives the opposite
 * corner only when the bounding box is read.
 */
using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmPrimitive;

namespace Geometry.gmEntities.gmEntity.gmSquare
{
    /// <summary>
    /// Rectangle from its upper-left insertion point, running right by Width and down by Height.
    /// </summary>
    public class gRect : gAEntity
    {
        private gIVertex m_insertionPoint;
        private double m_width;
        private double m_height;

        public gRect(gIVertex insertionPoint, double width, double height)
        {
            m_insertionPoint = insertionPoint;
            m_width = width;
            m_height = height;
        }

        public override gEntityType EntityType
        {
            get { return gEntityType.BOX_ID; }
        }

        /// <summary>
        /// Replacing the insertion point moves the whole rectangle, because the other corner is
        /// always taken from it.
        /// </summary>
        public gIVertex InsertionPoint
        {
            get { return m_insertionPoint; }
            set { m_insertionPoint = value; }
        }

        public double Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        public double Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        public override gIBoundingBox BoundingBox
        {
            get
            {
                gBoundingBox box = new gBoundingBox();
                box.AddPoint(new gVertex(m_insertionPoint.X, m_insertionPoint.Y));
                // The opposite corner lies Width to the right and Height lower on Y; for example,
                // insertion (10, 20), width 4 and height 3 give the corner (14, 17).
                box.AddPoint(new gVertex(m_insertionPoint.X + m_width, m_insertionPoint.Y - m_height));
                return box;
            }
        }
    }
}
