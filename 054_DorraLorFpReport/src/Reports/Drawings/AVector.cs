using System;
using System.Drawing;

namespace DorraLor.FpReport.Reports.Drawings {
    /// <summary>
    /// This is a 2D segment that keeps its length, its direction cosines and, when not
    /// axis-parallel, its line coefficients y = m*x + q. All comparisons go through a tolerance of
    /// 0.01.
    /// </summary>
    class AVector {
        const double M_PI = 3.14;
        const double DEFAULT_TOLERANCE = 0.01;
        /*convenience structure to lump start, end and angle*/
        /*vector related functions*/
        public PointF start;/*start point of the vector*/
        public PointF end;/*end point of the vector*/
        public double v;/*length of the vector*/
        public double cx;/*cosine*/
        public double cy;/*sine*/
        public double m;/*angular coefficient*/
        public double q;/*linear coefficient*/

        public AVector() {
            v = 0;
            cx = 0;
            cy = 0;
            m = 0;
            q = 0;
        }

        public AVector(PointF pstart, PointF pend) {
            start = pstart;
            end = pend;
            // Points that coincide within tolerance give a zero vector, which avoids dividing by a
            // zero length below.
            if (EQ(start.X, end.X) == 1 && EQ(start.Y, end.Y) == 1) {
                v = 0;
                cx = 0;
                cy = 0;
                m = 0;/* avoid to check infinite or NAN */
                q = 0;
                return;
            }
            v = GetDistanceFrom(start, end);
            // cx and cy are taken from end to start, so their signs are opposite to the direction
            // of the segment. For example, (0,0) to (3,4) gives v 5, cx -0.6 and cy -0.8.
            cx = (start.X - end.X) / v;
            cy = (start.Y - end.Y) / v;
            // For a vertical segment the slope is undefined, so m and q are both left at zero.
            if (EQ(cx, 0) == 1) {/* y = q, line parallel to Y axix, =infinite angle*/
                m = 0;/* 0 or infinite : give an error when calculating the angle */
                q = 0;
                return;
            }
            // For a horizontal segment m is zero and q is the constant y.
            if (EQ(cy, 0) == 1) {
                /* x = q, line parallel to X axis*/
                m = 0;
                q = start.Y;
                return;
            }
            // This is the general case. For example, (0,0) to (3,4) gives m 4/3 and q 0.
            m = (end.Y - start.Y) / ((end.X - start.X));
            q = start.Y - m * start.X;
        }

        /// <summary>
        /// This is the same as the PointF constructor, except the coordinates are narrowed to float
        /// first.
        /// </summary>
        public AVector(double xstart, double ystart, double xend, double yend) {
            start = new PointF((float)xstart, (float)ystart);
            end = new PointF((float)xend, (float)yend);
            if (EQ(end.X, start.X) == 1 && EQ(start.Y, end.Y) == 1) {
                v = 0;
                cx = 0;
                cy = 0;
                m = 0;/* avoid to check infinite or NAN */
                q = 0;
                return;
            }
            v = GetDistanceFrom(start, end);
            cx = (start.X - end.X) / v;
            cy = (start.Y - end.Y) / v;
            if (EQ(cx, 0) == 1) {/* y = q, vector parallel to Y axix, =infinite angle*/
                m = 0;/* 0 or infinite : give an error when calculating the angle */
                q = 0;
                return;
            }
            if (EQ(cy, 0) == 1) {
                /* x = q, vector parallel to X axis*/
                m = 0;
                q = start.Y;
                return;
            }
            m = ((end.Y - start.Y) / (end.X - start.X));
            q = start.Y - m * start.X;
        }

        /// <summary>
        /// Axis-parallel pairs skip the square root. Points equal within tolerance give 0.
        /// </summary>
        public static double GetDistanceFrom(PointF pstart, PointF pend) {
            double len;
            if (EQ(pstart.X, pend.X) == 1) { /* parallel to Y, infinite angular coefficient */
                if (EQ(pstart.Y, pend.Y) == 1) {
                    len = 0;
                } else {
                    len = Math.Abs(pend.Y - pstart.Y);
                }
            } else if (EQ(pstart.Y, pend.Y) == 1) {  /* parallel to X */
                len = Math.Abs(pend.X - pstart.X);
            } else { /* generic case */
                len = Math.Sqrt((double)((pend.X - pstart.X) * (pend.X - pstart.X) +
                        (pend.Y - pstart.Y) * (pend.Y - pstart.Y)));
            }
            return len;
        }
        /*greater or equal*/
        public static int GE(double v1, double v2, double tolerance = DEFAULT_TOLERANCE) {
            // The tolerance widens the comparison. For example, 1.995 counts as greater or equal
            // to 2.
            if (v1 >= v2 - tolerance)
                return 1;
            else
                return 0;
        }

        /*apart form standard resolution !!*/
        public static int EQ(double v1, double v2, double tolerance = DEFAULT_TOLERANCE) {
            // The comparison is strict, so a difference of exactly the tolerance does not count as
            // equal.
            if (Math.Abs(v1 - v2) < tolerance)
                return 1;
            else
                return 0;
        }

        public static double DEG(double arad) {
            return 180.0 * arad / M_PI;
        }

        public static double RAD(double adeg) {
            return M_PI * adeg / 180.0;
        }

        /*in degrees*/
        public double GetAngle() {
            double angle_radians;
            if (GE(cy, 0) == 1)
                angle_radians = Math.Acos(cx);
            else
                angle_radians = 2 * M_PI - Math.Acos(cx);/*for convenience*/
            return DEG(angle_radians);
        }

        /*rotate a vector of angle degrees*/
        public int Rotate(double angle) {
            double current_angle;
            if (GE(cy, 0) == 1)
                current_angle = Math.Acos(cx);
            else
                current_angle = 2 * M_PI - Math.Acos(cx);
            cx = Math.Cos(current_angle + RAD(angle));
            cy = Math.Sin(current_angle + RAD(angle));
            end.X = (float)(start.X - cx * v);
            end.Y = (float)(start.Y - cy * v);
            if (EQ(cx, 0) == 1) {
                m = 0;
                q = 0;
            } else if (EQ(cy, 0) == 1) {
                m = 0;
                q = start.Y;
            } else {
                m = (end.Y - start.Y) / ((end.X - start.X));
                q = start.Y - m * start.X;
            }
            return 1;
        }

        /*set the length of the vector maintaining the angle */
        public int SetLen(double NewLen) {
            // Negative lengths are taken as their magnitude.
            v = Math.Abs(NewLen);
            if (EQ(cx, 0) == 1) {
                // For a vertical vector the new end is placed v from start on the Y axis, on the
                // side it already points to, or above start when there is no direction yet.
                cy = (cy > 0) ? 1 : -1;
                end.Y = (float)(start.Y - cy * v);
                m = 0;
                q = 0;
            } else {
                double angle_degrees = RAD(GetAngle());
                end.X = (float)(start.X - v * Math.Cos(angle_degrees));
                end.Y = (float)(start.Y - v * Math.Sin(angle_degrees));
                // A zero length keeps the direction and the line it lies on.
                if (v == 0)
                    return 1;
                cx = (start.X - end.X) / v;
                cy = (start.Y - end.Y) / v;
                if (EQ(cy, 0) == 1) {
                    m = 0;
                    q = start.Y;
                } else {
                    m = (end.Y - start.Y) / (end.X - start.X);
                    q = start.Y - m * start.X;
                }
            }
            // It always returns 1.
            return 1;
        }
    }
}
/* End of AVector.cs */
