/*
 * Stores a triangle as three corner vertexes, each replaceable after construction, with no
 * required order or winding, and builds the bounding box from the corners' current coordinates
 * each time it is read.
 */
using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmPrimitive;

namespace Geometry.gmEntities.gmEntity.gmSquare
{
    /// <summary>
    /// Triangle given by its three corners.
    /// </summary>
    public class gTriangle : gAEntity
    {
        private gIVertex m_firstPoint;
        private gIVertex m_secondPoint;
        private gIVertex m_thirdPoint;

        public gTriangle(gIVertex firstPoint, gIVertex secondPoint, gIVertex thirdPoint)
        {
            m_firstPoint = firstPoint;
            m_secondPoint = secondPoint;
            m_thirdPoint = thirdPoint;
        }

        public override gEntityType EntityType
        {
            get { return gEntityType.TRIANGLE_ID; }
        }

        public gIVertex FirstPoint
        {
            get { return m_firstPoint; }
            set { m_firstPoint = value; }
        }

        public gIVertex SecondPoint
        {
            get { return m_secondPoint; }
            set { m_secondPoint = value; }
        }

        public gIVertex ThirdPoint
        {
            get { return m_thirdPoint; }
            set { m_thirdPoint = value; }
        }

        public override gIBoundingBox BoundingBox
        {
            get
            {
                // The box spans the extremes of the three corners; for example, corners (0, 0),
                // (4, 1) and (2, 5) give x from 0 to 4 and y from 0 to 5, and three equal corners
                // give a box of zero size.
                gBoundingBox box = new gBoundingBox();
                box.AddPoint(new gVertex(m_firstPoint.X, m_firstPoint.Y));
                box.AddPoint(new gVertex(m_secondPoint.X, m_secondPoint.Y));
                box.AddPoint(new gVertex(m_thirdPoint.X, m_thirdPoint.Y));
                return box;
            }
        }
    }
}
