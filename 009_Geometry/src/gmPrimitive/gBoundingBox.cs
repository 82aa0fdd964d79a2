/*
 * Axis-aligned 2D bounding box stored as a min vertex and a max vertex, grown by AddPoint,
 * AddPoints and AddBox and padded by AddWidth. The parameterless form starts inverted, with min at
 * double.MaxValue and max at double.MinValue, so the first added point sets both corners. The edge
 * properties read those two vertices directly, while the derived corners and the midpoint are new
 * vertices.
 */
using System;
using System.Collections.Generic;

namespace Geometry.gmPrimitive
{
    /// <summary>
    /// 包围盒
    /// </summary>
    public class gBoundingBox : gIBoundingBox
    {
        private gIVertex m_minPoint = new gVertex(double.MaxValue, double.MaxValue);
        private gIVertex m_maxPoint = new gVertex(double.MinValue, double.MinValue);

        public gBoundingBox()
        {
        }

        public gBoundingBox(gIVertex minPoint, gIVertex maxPoint)
        {
            // The passed vertices are kept as they are, so later Add calls move the caller's own
            // objects.
            this.m_minPoint = minPoint;
            this.m_maxPoint = maxPoint;
        }

        public double Bottom
        {
            get { return m_minPoint.Y; }
        }

        public double Left
        {
            get { return m_minPoint.X; }
        }

        public double Right
        {
            get { return m_maxPoint.X; }
        }

        public double Top
        {
            get { return m_maxPoint.Y; }
        }

        public gIVertex Max
        {
            // Max and Min return the live corner objects; changing them changes the box.
            get { return m_maxPoint; }
        }

        public gIVertex Min
        {
            get { return m_minPoint; }
        }

        /// <summary>
        /// Returns Right and Bottom, the lower-right corner.
        /// </summary>
        public gIVertex LowerRight
        {
            get { return new gVertex(this.Right, this.Bottom); }
        }

        public gIVertex MidPoint
        {
            // Example: min (0,0) and max (10,4) give the midpoint (5,2).
            get { return new gVertex(this.Left + this.Width / 2.0, this.Bottom + this.Height / 2.0); }
        }

        /// <summary>
        /// Returns Left and Top, the upper-left corner.
        /// </summary>
        public gIVertex UpperLeft
        {
            get { return new gVertex(this.Left, this.Top); }
        }


        /// <summary>
        /// Height.
        /// </summary>
        /// <value>The height.</value>
        public double Height
        {
            // Abs keeps Height and Width non-negative even when min and max were passed swapped.
            get { return Math.Abs(m_maxPoint.Y - m_minPoint.Y); }
        }

        /// <summary>
        /// Width.
        /// </summary>
        /// <value>The width.</value>
        public double Width
        {
            get { return Math.Abs(m_maxPoint.X - m_minPoint.X); }
        }

        public void AddBox(gIBoundingBox box)
        {
            if (box == null)
            {
                return;
            }

            // Each side grows independently and only outward; a null box is ignored.
            if (box.Left < m_minPoint.X)
            {
                m_minPoint.X = box.Left;
            }

            if (box.Bottom < m_minPoint.Y)
            {
                m_minPoint.Y = box.Bottom;
            }

            if (box.Right > m_maxPoint.X)
            {
                m_maxPoint.X = box.Right;
            }

            if (box.Top > m_maxPoint.Y)
            {
                m_maxPoint.Y = box.Top;
            }
        }

        public void AddPoint(gIVertex vertex)
        {
            if (vertex == null)
            {
                return;
            }

            // Takes the min and max on each axis, so a point already inside the box leaves it
            // unchanged; a null vertex, including one inside AddPoints, is skipped.
            this.m_minPoint.X = Math.Min(vertex.X, this.m_minPoint.X);
            this.m_minPoint.Y = Math.Min(vertex.Y, this.m_minPoint.Y);

            this.m_maxPoint.X = Math.Max(vertex.X, this.m_maxPoint.X);
            this.m_maxPoint.Y = Math.Max(vertex.Y, this.m_maxPoint.Y);
        }

        public void AddPoints(IList<gIVertex> vertexes)
        {
            if (vertexes == null)
            {
                return;
            }

            foreach (var vertex in vertexes)
            {
                AddPoint(vertex);
            }
        }

        public void AddWidth(double width)
        {
            // Pads all four sides by width: min (0,0) and max (10,10) with width 1 become (−1,−1)
            // and (11,11). A negative width shrinks the box.
            this.m_minPoint.X -= width;
            this.m_minPoint.Y -= width;
            this.m_maxPoint.X += width;
            this.m_maxPoint.Y += width;
        }
    }
}
