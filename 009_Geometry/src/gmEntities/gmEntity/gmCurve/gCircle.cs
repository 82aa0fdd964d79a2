/*
 * Describes a circle entity as a centre vertex and a radius, both replaceable after construction,
 * with the bounding box derived from their current values each time it is read.
 */
using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmPrimitive;

namespace Geometry.gmEntities.gmEntity.gmCurve
{
    /// <summary>
    /// Circle given by its centre and radius.
    /// </summary>
    public class gCircle : gAEntity
    {
        private gIVertex m_center;
        private double m_radius;

        public gCircle(gIVertex center, double radius)
        {
            m_center = center;
            m_radius = radius;
        }

        public override gEntityType EntityType
        {
            get { return gEntityType.CIRCLE_ID; }
        }

        public gIVertex Center
        {
            get { return m_center; }
            set { m_center = value; }
        }

        public double Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        public override gIBoundingBox BoundingBox
        {
            get
            {
                // The square with corners at the centre minus and plus the radius on both axes;
                // for example, centre (2, 3) and radius 1 give (1, 2) and (3, 4).
                return new gBoundingBox(new gVertex(m_center.X - m_radius, m_center.Y - m_radius),
                                        new gVertex(m_center.X + m_radius, m_center.Y + m_radius));
            }
        }
    }
}
