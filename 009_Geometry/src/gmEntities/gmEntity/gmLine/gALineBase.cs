/*
 * Holds the two end points shared by straight entities, so a subclass supplies only its entity
 * type, and the box comes from whichever points are set when it is read.
 */
using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmPrimitive;

namespace Geometry.gmEntities.gmEntity.gmLine
{
    /// <summary>
    /// Entity running from a start point to an end point.
    /// </summary>
    public abstract class gALineBase : gAEntity
    {
        private gIVertex m_startPoint;
        private gIVertex m_endPoint;

        protected gALineBase(gIVertex startPoint, gIVertex endPoint)
        {
            m_startPoint = startPoint;
            m_endPoint = endPoint;
        }

        public gIVertex StartPoint
        {
            get { return m_startPoint; }
            set { m_startPoint = value; }
        }

        public gIVertex EndPoint
        {
            get { return m_endPoint; }
            set { m_endPoint = value; }
        }

        public override gIBoundingBox BoundingBox
        {
            get
            {
                gBoundingBox box = new gBoundingBox();
                // Passes the stored vertex objects themselves, not new gVertex instances built
                // from their coordinates.
                box.AddPoint(m_startPoint);
                box.AddPoint(m_endPoint);
                return box;
            }
        }
    }
}
