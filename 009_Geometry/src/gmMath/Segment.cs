/*
 * Models a 2D line segment as endpoints plus a type code, length, slope m and intercept q, and
 * compares pairs of segments. MakeSegment must run first: it fills every field and sets the type
 * that CheckSegmentsContact, CalcIntersection, areAligned and OrientSegment all branch on. The
 * codes are 0 for null, 1 vertical, 2 horizontal and 3 oblique. The pairwise methods read only
 * their two Segment arguments, not the instance they are called on. Tolerances are 0.01 through
 * MathUtility, widened to 0.1 in the oblique same-line and touch tests.
 */
using System;
namespace Geometry.gmMath
{
    public class Segment
    {
        #region Consts
        private const double DEFAULT_TOLERANCE = 0.01;

        /// <summary>
        /// Names for the literal type values that MakeSegment assigns and the other methods test.
        /// </summary>
        private const int
            SEGMENTO_NULLO = 0,
            SEGMENTO_VERTICALE = 1,
            SEGMENTO_ORIZZONTALE = 2,
            SEGMENTO_OBLIQUO = 3;

        /// <summary>
        /// Result codes of CheckSegmentsContact, from no contact up to one segment lying inside the
        /// other.
        /// </summary>
        private const int
            NO_CONTACT = 0,
            SAME_LINE = 1,
            OVERLAPPED = 2,
            COINCIDENCE = 3,
            S1_IN_S2 = 4,
            S2_IN_S1 = 5;

        /// <summary>
        /// Slope tolerance used by areAligned.
        /// </summary>
        private const double PRECISION = 0.01;
        #endregion

        #region Fields
        /// <summary>
        /// Type code from 0 to 3, set by MakeSegment.
        /// </summary>
        public int type;
        public double length;
        public double x1;
        public double y1;
        public double x2;
        public double y2;
        /// <summary>
        /// Slope and intercept of y = m·x + q. For horizontal segments m is 0 and q is their y; for
        /// vertical and null segments both are 0 and carry no position.
        /// </summary>
        public double m;
        public double q;
        #endregion

        public void MakeSegment(double x1, double y1, double x2, double y2)
        {
            this.x1 = x1;
            this.y1 = y1;

            this.x2 = x2;
            this.y2 = y2;

            // Length is tested first, so a segment shorter than 0.01 becomes type 0 even when it
            // is also vertical or horizontal.
            length = Vector.Distance(x1, y1, x2, y2);
            if (MathUtility.Equal(length, 0.0))
            {
                type = 0;
                length = m = q = 0.0;
            }
            else if (MathUtility.Equal(x1, x2))
            {
                type = 1;
                m = 0.0;
                q = 0.0;
                // Both x values are set to their mean so that x1 can be read as the line's x; the
                // y values keep their order.
                this.x1 = this.x2 = (x1 + x2) / 2.0;
            }
            else if (MathUtility.Equal(y1, y2))
            {
                type = 2;
                m = 0.0;
                // q holds the line's y so that CalcIntersection can evaluate m·x + q the same way
                // for horizontal segments.
                q = y1;
                this.y1 = this.y2 = (y1 + y2) / 2.0;
            }
            else
            {
                type = 3;
                // Example: (0,0) to (2,4) gives m = 4/2 = 2 and q = 0 − 2·0 = 0. Here the x
                // difference is at least 0.01, because smaller differences were already classified
                // as vertical.
                m = (y2 - y1) / (x2 - x1);
                q = y1 - m * x1;
            }
        }

        public void MakeSegment(Vector v)
        {
            // The start comes from v.X and v.Y; the end starts at (0,0) and is whatever
            // v.GetVertex writes into xm and ym.
            double x = 0.0, y = 0.0, xm = y, ym = y;
            ym = y;
            x = v.X;
            y = v.Y;
            v.GetVertex(ref xm, ref ym);
            MakeSegment(x, y, xm, ym);
        }

        /// <summary>
        /// Classifies how two segments relate and can also write a representative contact point.
        /// Segments that do not lie on one line return NO_CONTACT. xm and ym are written only when
        /// both arrive non-zero, so passing 0 in either returns the code without a point.
        /// </summary>
        public int CheckSegmentsContact(Segment s1, Segment s2, ref double xm, ref double ym)
        {
            double s1MinX = 0.0, s1MinY = 0.0, s1MaxX = 0.0, s1MaxY = 0.0,
                   s2MinX = 0.0, s2MinY = 0.0, s2MaxX = 0.0, s2MaxY = 0.0;
            int retVal = NO_CONTACT;
            bool isSameLine = false;
            // Two obliques count as one line when slope and intercept each differ by less than
            // 0.1; other pairs need the same type and m and q within 0.01. Because all vertical
            // segments have m = q = 0, every vertical pair passes here and case 1 compares their
            // x; two null segments also pass and reach the default branch.
            if (s1.type == s2.type && s1.type == 3)//如果都是斜线
            {
                if (Math.Abs(s1.m - s2.m) < 0.1 && 
                    Math.Abs(s1.q - s2.q) < 0.1)
                    isSameLine = true;
            }               
            else if (s1.type == s2.type && MathUtility.Equal(s1.m, s2.m) && 
                MathUtility.Equal(s1.q, s2.q))
                isSameLine = true;
            if (isSameLine)
            {
                s1MinX = s1.x1;
                s1MinY = s1.y1;
                s1MaxX = s1.x2;
                s1MaxY = s1.y2;
                s2MinX = s2.x1;
                s2MinY = s2.y1;
                s2MaxX = s2.x2;
                s2MaxY = s2.y2;
                // Each axis is sorted on its own, so the Min and Max values below are the bounding
                // limits of each segment, not necessarily its endpoints.
                if (s1MinX > s1MaxX)
                {
                    double temp = s1MinX;
                    s1MinX = s1MaxX;
                    s1MaxX = temp;
                }
                if (s1MinY > s1MaxY)
                {
                    double temp = s1MinY;
                    s1MinY = s1MaxY;
                    s1MaxY = temp;
                }
                if (s2MinX > s2MaxX)
                {
                    double temp = s2MinX;
                    s2MinX = s2MaxX;
                    s2MaxX = temp;
                }
                if (s2MinY > s2MaxY)
                {
                    double temp = s2MinY;
                    s2MinY = s2MaxY;
                    s2MaxY = temp;
                }
                // Tests run in order: coincidence, s2 inside s1, s1 inside s2, then partial
                // overlap or end-to-end touch from either side. The first match wins, and
                // collinear segments with a gap fall through as NO_CONTACT.
                switch (s1.type)
                {
                case 1:
                    // Vertical pairs must also share x within 0.01; otherwise they are parallel
                    // and stay NO_CONTACT. Example: s1 with y 0..10 and s2 with y 2..5 gives
                    // S2_IN_S1 with the point (x, 3.5).
                    if (MathUtility.Equal(s1MinX, s2MinX))
                    {
                        if (MathUtility.Equal(s1MinY, s2MinY) && MathUtility.Equal(s1MaxY, s2MaxY))
                        {
                            retVal = COINCIDENCE;
                            if (xm != 0 && ym != 0)
                            {
                                xm = s1MinX;
                                ym = (s1MinY + s1MaxY) / 2.0;
                            }
                        }
                        else if ((MathUtility.Equal(s1MinY, s2MinY) || (s2MinY > s1MinY)) && (MathUtility.Equal(s1MaxY, s2MaxY) || (s2MaxY < s1MaxY)))
                        {
                            retVal = S2_IN_S1;
                            if (xm != 0 && ym != 0)
                            {
                                xm = s1MinX;
                                ym = (s2MinY + s2MaxY) / 2.0;
                            }
                        }
                        else if ((MathUtility.Equal(s1MinY, s2MinY) || (s2MinY < s1MinY)) && (MathUtility.Equal(s1MaxY, s2MaxY) || (s2MaxY > s1MaxY)))
                        {
                            retVal = S1_IN_S2;
                            if (xm != 0 && ym != 0)
                            {
                                xm = s1MinX;
                                ym = (s1MinY + s1MaxY) / 2.0;
                            }
                        }
                        else if ((MathUtility.Equal(s1MinY, s2MaxY) || (s1MinY < s2MaxY)) && (MathUtility.Equal(s1MinY, s2MinY) || (s1MinY > s2MinY)))
                        {
                            // Here s2 starts below s1 and reaches s1's bottom. If the ends meet
                            // within 0.01 the result is SAME_LINE with the point at s1's bottom
                            // end; otherwise it is OVERLAPPED with the point midway through the
                            // shared span.
                            if (MathUtility.Equal(s1MinY, s2MaxY) || MathUtility.Equal(s2MinY, s1MaxY))
                            {
                                retVal = SAME_LINE;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = s1MinX;
                                    ym = s1MinY;
                                }
                            }
                            else
                            {
                                retVal = OVERLAPPED;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = s1MinX;
                                    ym = (s1MinY + s2MaxY) / 2.0;
                                }
                            }
                        }
                        else if ((MathUtility.Equal(s2MinY, s1MaxY) || (s2MinY < s1MaxY)) && (MathUtility.Equal(s2MinY, s1MinY) || (s2MinY > s1MinY)))
                        {
                            // The mirror case, with s1 below s2. Example: s1 y 0..5 and s2 y 5..8
                            // give SAME_LINE at (x, 5), while s2 y 3..8 gives OVERLAPPED at (x,
                            // 4). With s2 y 6..8 no branch matches and NO_CONTACT stays.
                            if (MathUtility.Equal(s1MinY, s2MaxY) || MathUtility.Equal(s2MinY, s1MaxY))
                            {
                                retVal = SAME_LINE;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = s2MinX;
                                    ym = s2MinY;
                                }
                            }
                            else
                            {
                                retVal = OVERLAPPED;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = s1MinX;
                                    ym = (s2MinY + s1MaxY) / 2.0;
                                }
                            }
                        }
                    }
                    break;
                    
                case 2:
                    // Horizontal pairs repeat the vertical logic on x ranges, after requiring the
                    // same y within 0.01.
                    if (MathUtility.Equal(s1MinY, s2MinY))
                    {
                        if (MathUtility.Equal(s1MinX, s2MinX) && MathUtility.Equal(s1MaxX, s2MaxX))
                        {
                            retVal = COINCIDENCE;
                            if (xm != 0 && ym != 0)
                            {
                                xm = (s1MinX + s1MaxX) / 2.0;
                                ym = s1MinY;
                            }
                        }
                        else	// non coincidenti
                        {
                            if ((MathUtility.Equal(s1MinX, s2MinX) || (s2MinX > s1MinX)) && (MathUtility.Equal(s1MaxX, s2MaxX) || (s2MaxX < s1MaxX)))
                            {
                                retVal = S2_IN_S1;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = (s2MinX + s2MaxX) / 2.0;
                                    ym = s2MinY;
                                }
                            }
                            else if ((MathUtility.Equal(s1MinX, s2MinX) || (s2MinX < s1MinX)) && (MathUtility.Equal(s1MaxX, s2MaxX) || (s2MaxX > s1MaxX)))
                            {
                                retVal = S1_IN_S2;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = (s1MinX + s1MaxX) / 2.0;
                                    ym = s1MinY;
                                }
                            }
                            else if ((MathUtility.Equal(s1MinX, s2MaxX) || (s1MinX < s2MaxX)) && (MathUtility.Equal(s1MinX, s2MinX) || (s1MinX > s2MinX)))
                            {
                                // Example: s1 x 4..9 and s2 x 1..4 meet at 4 and give SAME_LINE,
                                // with the point at s1's left end (4, y).
                                if (MathUtility.Equal(s1MinX, s2MaxX) || MathUtility.Equal(s2MinX, s1MaxX))
                                {
                                    retVal = SAME_LINE;
                                    if (xm != 0 && ym != 0)
                                    {
                                        xm = s1MinX;
                                        ym = s1MinY;
                                    }
                                }
                                else
                                {
                                    retVal = OVERLAPPED;
                                    if (xm != 0 && ym != 0)
                                    {
                                        xm = (s1MinX + s2MaxX) / 2.0;
                                        ym = s1MinY;
                                    }
                                }
                            }
                            else if ((MathUtility.Equal(s2MinX, s1MaxX) || (s2MinX < s1MaxX)) && (MathUtility.Equal(s2MinX, s1MinX) || (s2MinX > s1MinX)))
                            {
                                if (MathUtility.Equal(s1MinX, s2MaxX) || MathUtility.Equal(s2MinX, s1MaxX))
                                {
                                    retVal = SAME_LINE;
                                    if (xm != 0 && ym != 0)
                                    {
                                        xm = s2MinX;
                                        ym = s2MinY;
                                    }
                                }
                                else
                                {
                                    retVal = OVERLAPPED;
                                    if (xm != 0 && ym != 0)
                                    {
                                        xm = (s2MinX + s1MaxX) / 2.0;
                                        ym = s1MinY;
                                    }
                                }
                            }
                        }
                    }
                    break;
                    
                default:
                    // Oblique and null pairs on one line compare only x ranges, because y follows
                    // from x along the line; the contact point averages both axes.
                    if (MathUtility.Equal(s1MinX, s2MinX) && MathUtility.Equal(s1MaxX, s2MaxX))
                    {
                        retVal = COINCIDENCE;
                        if (xm != 0 && ym != 0)
                        {
                            xm = (s1MinX + s1MaxX) / 2.0;
                            ym = (s1MinY + s1MaxY) / 2.0;
                        }
                    }
                    else	// non coincidenti
                    {
                        if ((MathUtility.Equal(s1MinX, s2MinX) || (s2MinX > s1MinX)) && (MathUtility.Equal(s1MaxX, s2MaxX) || (s2MaxX < s1MaxX)))
                        {
                            retVal = S2_IN_S1;
                            if (xm != 0 && ym != 0)
                            {
                                xm = (s2MinX + s2MaxX) / 2.0;
                                ym = (s2MinY + s2MaxY) / 2.0;
                            }
                        }
                        else if ((MathUtility.Equal(s1MinX, s2MinX) || (s2MinX < s1MinX)) && (MathUtility.Equal(s1MaxX, s2MaxX) || (s2MaxX > s1MaxX)))
                        {
                            retVal = S1_IN_S2;
                            if (xm != 0 && ym != 0)
                            {
                                xm = (s1MinX + s1MaxX) / 2.0;
                                ym = (s1MinY + s1MaxY) / 2.0;
                            }
                        }
                        else if ((MathUtility.Equal(s1MinX, s2MaxX) || (s1MinX < s2MaxX)) && (MathUtility.Equal(s1MinX, s2MinX) || (s1MinX > s2MinX)))
                        {
                            // Touching ends use the looser 0.1 here. For example, s1 x 2..5 and s2
                            // x 0..2.05 fail every earlier test, reach this branch and count as
                            // SAME_LINE.
                            if ((Math.Abs(s1MinX - s2MaxX) < 0.1) || (Math.Abs(s2MinX - s1MaxX) < 0.1))
                            {
                                retVal = SAME_LINE;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = s1MinX;
                                    ym = s1MinY;
                                }
                            }
                            else
                            {
                                retVal = OVERLAPPED;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = (s1MinX + s2MaxX) / 2.0;
                                    ym = (s1MinY + s2MaxY) / 2.0;
                                }
                            }
                        }
                        else if ((MathUtility.Equal(s2MinX, s1MaxX) || (s2MinX < s1MaxX)) && (MathUtility.Equal(s2MinX, s1MinX) || (s2MinX > s1MinX)))
                        {
                            if ((Math.Abs(s1MinX - s2MaxX) < 0.1) || (Math.Abs(s2MinX - s1MaxX) < 0.1))
                            {
                                retVal = SAME_LINE;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = s2MinX;
                                    ym = s2MinY;
                                }
                            }
                            else
                            {
                                retVal = OVERLAPPED;
                                if (xm != 0 && ym != 0)
                                {
                                    xm = (s2MinX + s1MaxX) / 2.0;
                                    ym = (s2MinY + s1MaxY) / 2.0;
                                }
                            }
                        }
                    }
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Intersects the lines through s1 and s2, then keeps the point only if it lies where IType
        /// requires; x and y change only when the method returns true.
        /// </summary>
        public bool CalcIntersection(Segment s1, Segment s2, ref double x, ref double y, SegmentIntersectType IType)
        {
            bool bRetval = false;
            double xi = 0.0, yi = 0.0;
            // Parallel pairs cannot meet: obliques with slopes within 0.01, two horizontals or two
            // verticals all return false at once.
            if (s1.type == 3 && s2.type == 3 && MathUtility.Equal(s1.m, s2.m)) //segments are parallel
                return false;
            if (s1.type == 2 && s2.type == 2)
                return false;
            if (s1.type == 1 && s2.type == 1)
                return false;
            // A vertical segment fixes x at its stored x1, which is the averaged x, and the other
            // line supplies y. This also works when the other segment is horizontal, because its m
            // is 0 and its q is its y.
            if (s1.type == 1)
            {
                xi = s1.x1;
                yi = s2.m * xi + s2.q;
            }
            else if (s2.type == 1)
            {
                xi = s2.x1;
                yi = s1.m * xi + s1.q;
            }
            else
            {
                // Solves m1·x + q1 = m2·x + q2. Example: s1 on y = 2x and a horizontal s2 at y = 4
                // give xi = (4 − 0)/(2 − 0) = 2 and yi = 4.
                xi = (s2.q - s1.q) / (s1.m - s2.m);
                yi = s1.m * xi + s1.q;
            }
            // IT_NOT_RECTA needs the point on both segments, and IT_SEGMENT_1 or IT_SEGMENT_2 only
            // on that one. IT_RECTA accepts any point of the two infinite lines, and any other
            // IType yields false.
            if (IType == SegmentIntersectType.IT_NOT_RECTA)
            {
                if (Vector.isOnSegment(
                    s1.x1, s1.y1, s1.x2, s1.y2, xi, yi) && 
                    Vector.isOnSegment(s2.x1, s2.y1, s2.x2, s2.y2, xi, yi))
                    bRetval = true;
            }
            else if (IType == SegmentIntersectType.IT_SEGMENT_1)
            {
                if (Vector.isOnSegment(s1.x1, s1.y1, s1.x2, s1.y2, xi, yi))
                    bRetval = true;
            }
            else if (IType == SegmentIntersectType.IT_SEGMENT_2)
            {
                if (Vector.isOnSegment(s2.x1, s2.y1, s2.x2, s2.y2, xi, yi))
                    bRetval = true;
            }                
            else if (IType == SegmentIntersectType.IT_RECTA)
                bRetval = true;
            if (bRetval)
            {
                x = xi;
                y = yi;
            }
            return bRetval;
        }

        /// <summary>
        /// Tests only that the segments are parallel, never that they share a line, since q is not
        /// compared. Obliques need slopes within PRECISION and two horizontals or two verticals
        /// always pass; mixed types and null segments give false.
        /// </summary>
        public bool areAligned(Segment s1, Segment s2)
        {
            bool bRetval = false;
            if (s1.type == 3 && s2.type == 3)
            {
                if (Math.Abs(s1.m - s2.m) < PRECISION)
                    bRetval = true;
            }
            else if (s1.type == 2 && s2.type == 2)
                bRetval = true;
            else if (s1.type == 1 && s2.type == 1)
                bRetval = true;
            return bRetval;
        }

        /// <summary>
        /// Puts the endpoints in ascending order, bottom to top for vertical and left to right
        /// otherwise, and returns true only if it swapped them. Oblique segments swap both
        /// coordinates so each x stays paired with its y. Vertical and horizontal segments swap
        /// only the axis that varies, because the other is already equal. m, q and length stay
        /// valid because the line is unchanged, and type 0 is left as it is.
        /// </summary>
        public bool OrientSegment()
        {
            bool bRetval = false;
            double x = 0.0;
            switch (type)
            {
            case 1://segment is vertical
                if (y1 > y2)
                {
                    x = y1;
                    y1 = y2;
                    y2 = x;
                    bRetval = true;
                }
                break;
                
            case 2: //segment is horizontal
                if (x1 > x2)
                {
                    x = x1;
                    x1 = x2;
                    x2 = x;
                    bRetval = true;
                }
                break;
                
            case 3: //segment is oblique
                if (x1 > x2)
                {
                    x = x1;
                    x1 = x2;
                    x2 = x;
                    x = y1;
                    y1 = y2;
                    y2 = x;
                    bRetval = true;
                }
                break;
            }
            return bRetval;
        }
    }
}
