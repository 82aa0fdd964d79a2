using System;
using System.Drawing;

namespace BrareRel
{
    /// <summary>
    /// Geometry's vector (start point, unit direction CX, CY, length V) with the turns, angles and
    /// distances that BrareRel uses. Angles are counterclockwise from the +X axis; Rotate takes
    /// degrees.
    /// </summary>
    public class Vector : Geometry.gmMath.Vector
    {
        /// <summary>
        /// Vector from the segment's first point to its second.
        /// </summary>
        public void MakeVector(Geometry.gmMath.Segment s)
        {
            MakeVector(s.x1, s.y1, s.x2, s.y2);
        }

        /// <summary>
        /// Turns the direction round; the start point stays.
        /// </summary>
        public void InvertVect()
        {
            CX = -CX;
            CY = -CY;
        }

        /// <summary>
        /// Turns the direction counterclockwise by the angle in degrees.
        /// </summary>
        public void Rotate(double angle)
        {
            double rad = DegToRad(angle);
            double cos = Math.Cos(rad), sin = Math.Sin(rad);
            double cx = CX * cos - CY * sin;
            double cy = CX * sin + CY * cos;
            CX = cx;
            CY = cy;
        }

        public void Rot90()
        {
            double cx = -CY;
            CY = CX;
            CX = cx;
        }

        public void Rot270()
        {
            double cx = CY;
            CY = -CX;
            CX = cx;
        }

        /// <summary>
        /// Direction angle in radians, from 0 to 2*PI.
        /// </summary>
        public double GetAngleInRadians()
        {
            double angle = Math.Atan2(CY, CX);
            if (angle < 0)
                angle += 2 * Math.PI;
            return angle;
        }

        public double GetAngleInDegree()
        {
            return RadToDeg(GetAngleInRadians());
        }

        /// <summary>
        /// Angle in radians swept from v1 to v2, from 0 to 2*PI: counterclockwise, or clockwise when
        /// clockwise is true.
        /// </summary>
        public double GetAngle(ref Vector v1, ref Vector v2, bool clockwise)
        {
            double angle = clockwise ? v1.GetAngleInRadians() - v2.GetAngleInRadians()
                                     : v2.GetAngleInRadians() - v1.GetAngleInRadians();
            if (angle < 0)
                angle += 2 * Math.PI;
            return angle;
        }

        public double RadToDeg(double angle)
        {
            return angle * 180.0 / Math.PI;
        }

        public double DegToRad(double angle)
        {
            return angle * Math.PI / 180.0;
        }

        /// <summary>
        /// Distance between two points; a distance below the precision counts as 0.
        /// </summary>
        public static double Distance(double x1, double y1, double x2, double y2, double precision = 0.0)
        {
            double distance = DistanceIndouble(x1, y1, x2, y2);
            return distance < precision ? 0.0 : distance;
        }

        public static float Distance(PointF p1, PointF p2)
        {
            return (float)DistanceIndouble(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static float Distance(PointF p1, PointF p2, double precision)
        {
            return (float)Distance(p1.X, p1.Y, p2.X, p2.Y, precision);
        }

        public static double DistanceIndouble(double x1, double y1, double x2, double y2)
        {
            return Geometry.gmMath.Vector.Distance(x1, y1, x2, y2);
        }

        /// <summary>
        /// Distance between two points; a distance below the precision counts as 0.
        /// </summary>
        public static double DistanceIndouble(double x1, double y1, double x2, double y2, double precision)
        {
            return Distance(x1, y1, x2, y2, precision);
        }

        /// <summary>
        /// Midpoint of the hypotenuse p1-p2 of a right triangle, which is as far from all three corners.
        /// </summary>
        public static PointF MedianOnHypotenuse(PointF p1, PointF p2)
        {
            return new PointF((p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}) -> ({2}, {3}) x {4}", X, Y, CX, CY, V);
        }
    }
}
