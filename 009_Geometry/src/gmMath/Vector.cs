using System;

namespace Geometry.gmMath
{
    /// <summary>
    /// Vector from a start point (X, Y) along the unit direction (CX, CY) for the length V; used
    /// by Segment.
    /// </summary>
    public class Vector
    {
        private const double DEFAULT_TOLERANCE = 0.01;

        public double X;
        public double Y;
        public double CX = 1.0;
        public double CY;
        public double V;

        public void MakeVector(double x1, double y1, double x2, double y2)
        {
            X = x1;
            Y = y1;
            V = Distance(x1, y1, x2, y2);
            if (V > 0.0)
            {
                CX = (x2 - x1) / V;
                CY = (y2 - y1) / V;
            }
            else
            {
                CX = 1.0;
                CY = 0.0;
            }
        }

        /// <summary>
        /// Writes the end point of the vector.
        /// </summary>
        public void GetVertex(ref double x, ref double y)
        {
            x = X + CX * V;
            y = Y + CY * V;
        }

        public static double Distance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        /// <summary>
        /// True when (x, y) lies on the segment (x1, y1)-(x2, y2) within the tolerance.
        /// </summary>
        public static bool isOnSegment(double x1, double y1, double x2, double y2, double x, double y, double tolerance = DEFAULT_TOLERANCE)
        {
            double length = Distance(x1, y1, x2, y2);
            return Math.Abs(Distance(x1, y1, x, y) + Distance(x, y, x2, y2) - length) <= tolerance;
        }
    }
}
