using System;

namespace BrareRel
{
    /// <summary>
    /// BrareRel's segment: the Geometry segment, built from BrareRel vectors, with the intersection
    /// modes of BrareRel.SegmentIntersectType and rotation about a pivot.
    /// </summary>
    public class Segment : Geometry.gmMath.Segment
    {
        /// <summary>
        /// Builds the segment from the vector's start point to its end point.
        /// </summary>
        public void MakeSegment(Vector v)
        {
            double xe = 0.0, ye = 0.0;
            v.GetVertex(ref xe, ref ye);
            MakeSegment(v.X, v.Y, xe, ye);
        }

        /// <summary>
        /// Intersection of the two segments as segments (IT_SEGMENT, the default mode).
        /// </summary>
        public bool CalcIntersection(Segment s1, Segment s2, ref double x, ref double y)
        {
            return CalcIntersection(s1, s2, ref x, ref y, SegmentIntersectType.IT_SEGMENT);
        }

        public bool CalcIntersection(Segment s1, Segment s2, ref double x, ref double y, SegmentIntersectType IType)
        {
            Geometry.gmMath.SegmentIntersectType type;
            switch (IType)
            {
                case SegmentIntersectType.IT_RECTA:
                    type = Geometry.gmMath.SegmentIntersectType.IT_RECTA;
                    break;
                case SegmentIntersectType.IT_SEGMENT_1:
                    type = Geometry.gmMath.SegmentIntersectType.IT_SEGMENT_1;
                    break;
                case SegmentIntersectType.IT_SEGMENT_2:
                    type = Geometry.gmMath.SegmentIntersectType.IT_SEGMENT_2;
                    break;
                default:
                    type = Geometry.gmMath.SegmentIntersectType.IT_NOT_RECTA;
                    break;
            }
            return base.CalcIntersection(s1, s2, ref x, ref y, type);
        }

        /// <summary>
        /// Turns both end points counterclockwise by the angle in degrees about (px, py).
        /// </summary>
        public void RotateOnPivot(double angle, double px, double py)
        {
            double rad = angle * Math.PI / 180.0;
            double cos = Math.Cos(rad), sin = Math.Sin(rad);
            double nx1 = px + (x1 - px) * cos - (y1 - py) * sin;
            double ny1 = py + (x1 - px) * sin + (y1 - py) * cos;
            double nx2 = px + (x2 - px) * cos - (y2 - py) * sin;
            double ny2 = py + (x2 - px) * sin + (y2 - py) * cos;
            MakeSegment(nx1, ny1, nx2, ny2);
        }
    }
}
