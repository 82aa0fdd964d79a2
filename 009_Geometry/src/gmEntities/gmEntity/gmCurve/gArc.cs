using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmPrimitive;
using System;

namespace Geometry.gmEntities.gmEntity.gmCurve
{
    /// <summary>
    /// Arc given by its centre, start and end point, running counterclockwise from start to end
    /// as in a DXF drawing. The radius is the distance from the centre to the start point.
    /// </summary>
    public class gArc : gAEntity
    {
        private gIVertex m_center;
        private gIVertex m_startPoint;
        private gIVertex m_endPoint;

        public gArc(gIVertex center, gIVertex startPoint, gIVertex endPoint)
        {
            m_center = center;
            m_startPoint = startPoint;
            m_endPoint = endPoint;
        }

        public override gEntityType EntityType
        {
            get { return gEntityType.ARC_ID; }
        }

        public gIVertex Center
        {
            get { return m_center; }
            set { m_center = value; }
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

        public double Radius
        {
            get { return Math.Sqrt(Math.Pow(m_startPoint.X - m_center.X, 2) + Math.Pow(m_startPoint.Y - m_center.Y, 2)); }
        }

        public double StartAngle
        {
            get { return Math.Atan2(m_startPoint.Y - m_center.Y, m_startPoint.X - m_center.X); }
        }

        /// <summary>
        /// Counterclockwise sweep from start to end, in radians, between 0 and 2*PI.
        /// </summary>
        public double SweepAngle
        {
            get
            {
                double sweep = Math.Atan2(m_endPoint.Y - m_center.Y, m_endPoint.X - m_center.X) - StartAngle;
                while (sweep < 0)
                    sweep += 2 * Math.PI;
                return sweep;
            }
        }

        public bool IsOver180
        {
            get { return SweepAngle > Math.PI; }
        }

        /// <summary>
        /// Both end points plus each axis extreme of the circle that the sweep passes.
        /// </summary>
        public override gIBoundingBox BoundingBox
        {
            get
            {
                gBoundingBox box = new gBoundingBox();
                box.AddPoint(new gVertex(m_startPoint.X, m_startPoint.Y));
                box.AddPoint(new gVertex(m_endPoint.X, m_endPoint.Y));
                double radius = Radius, start = StartAngle, sweep = SweepAngle;
                for (int quadrant = 0; quadrant < 4; quadrant++)
                {
                    double angle = quadrant * Math.PI / 2.0 - start;
                    while (angle < 0)
                        angle += 2 * Math.PI;
                    if (angle <= sweep)
                        box.AddPoint(new gVertex(m_center.X + radius * Math.Cos(quadrant * Math.PI / 2.0),
                                                 m_center.Y + radius * Math.Sin(quadrant * Math.PI / 2.0)));
                }
                return box;
            }
        }
    }
}
