/*
 * Provides tolerance-based comparisons of doubles, angle conversion, float truncation and searches
 * for the largest or smallest float or point coordinate. The comparisons use a default tolerance
 * of 0.01, and CheckTolerance selects by enum the same formulas that the short helpers apply
 * directly.
 */
using System;
using System.Linq;
using System.Drawing;

namespace BrareRel
{
    public static class MathUtility
    {
        const double DEFAULT_TOLERANCE = 0.01;

        #region Status Compare

        /// <summary>
        /// Each case moves the bound by the tolerance: with 0.01, GreaterThan needs v1 at least v2
        /// + 0.01, while GreaterOrEqual accepts v1 down to v2 - 0.01; an unknown enum value returns
        /// false.
        /// </summary>
        public static bool CheckTolerance(double v1, double v2, ToleranceCheckTypeEnum toleranceType, double tolerance = DEFAULT_TOLERANCE)
        {
            switch (toleranceType)
            {
                case ToleranceCheckTypeEnum.Equal:
                    return System.Math.Abs(v1 - v2) < tolerance;
                case ToleranceCheckTypeEnum.NotEqual:
                    return System.Math.Abs(v1 - v2) >= tolerance;
                case ToleranceCheckTypeEnum.GreaterThan:
                    return v1 >= (v2 + tolerance);
                case ToleranceCheckTypeEnum.GreaterOrEqual:
                    return v1 >= (v2 - tolerance);
                case ToleranceCheckTypeEnum.LessThan:
                    return v1 < (v2 - tolerance);
                case ToleranceCheckTypeEnum.LessOrEqual:
                    return v1 < (v2 + tolerance);
                default:
                    return false;
            }
        }

        //Equal
        public static bool Equal(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return System.Math.Abs(v1 - v2) < tolerance;
        }

        /// <summary>
        /// Same test as Equal: EQ(1.004, 1.0) is true and EQ(1.02, 1.0) is false.
        /// </summary>
        public static bool EQ(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return System.Math.Abs(v1 - v2) < tolerance;
        }

        // v1(result) != v2(correct value)
        public static bool NE(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return System.Math.Abs(v1 - v2) >= tolerance;
        }

        

        // v1(result) > v2(correct value)
        public static bool GT(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            // v1 must clear v2 by the full tolerance, so GT(1.005, 1.0) is false while GT(1.02,
            // 1.0) is true.
            return v1 >= (v2 + tolerance);
        }

        // v1(result) >= v2(correct value)
        public static bool GE(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return v1 >= (v2 - tolerance);
        }



        //  v1(result) < v2(correct value)
        public static bool LT(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            // LT(0.995, 1.0) is false because v1 must fall below v2 - tolerance; LE is true up to,
            // but not including, v2 + tolerance.
            return v1 < (v2 - tolerance);
        }

        //  v1(result) <= v2(correct value)
        public static bool LE(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return v1 < (v2 + tolerance);
        }

        #endregion Status Compare

        public static double ConvertFromRadiansToDegree(double angle)
        {
            return angle * (180.0f / System.Math.PI);
        }

        public static double ConvertFromDegreeToRadians(double angle)
        {
            return angle * (System.Math.PI / 180.0f);
        }

        public static float Truncate(float Value, int precision = 1)
        {
            // Scales by 10^precision, drops the fraction with the int cast (toward zero) and
            // scales back: 2.678f becomes 26.78, then 26, then 2.6; -2.678f gives -2.6.
            return (float)((int)((Value) * System.Math.Pow(10, precision)) / System.Math.Pow(10, precision));
        }

        public static float MaxValue(params float[] list)
        {
            // Starts at float.MinValue, so no arguments return float.MinValue; MinValue likewise
            // returns float.MaxValue.
            float result = float.MinValue;

            for (int i = 0; i < list.Count(); i++)
            {
                result = System.Math.Max(list[i], result);
            }

            return result;
        }

        public static float MinValue(params float[] list)
        {
            float result = float.MaxValue;

            for (int i = 0; i < list.Count(); i++)
            {
                result = System.Math.Min(list[i], result);
            }

            return result;
        }

        public static PointF PointWithMaxXValue(params PointF[] points)
        {
            PointF result = new PointF();

            foreach (PointF point in points)
            {
                // The strict comparison keeps the first of several points that share the largest
                // X; the other three searches keep the first tie in the same way.
                if (result.X < point.X)
                {
                    result = point;
                }
            }
            return result;
        }

        public static PointF PointWithMaxYValue(params PointF[] points)
        {
            PointF result = new PointF();

            foreach (PointF point in points)
            {
                if (result.Y < point.Y)
                {
                    result = point;
                }
            }
            return result;
        }

        public static PointF PointWithMinXValue(params PointF[] points)
        {
            PointF result = new PointF();
            // Only X is preset, so with no points the result is (float.MaxValue, 0);
            // PointWithMinYValue gives (0, float.MaxValue) in that case.
            result.X = float.MaxValue;

            foreach (PointF point in points)
            {
                if (result.X > point.X)
                {
                    result = point;
                }
            }
            return result;
        }

        public static PointF PointWithMinYValue(params PointF[] points)
        {
            PointF result = new PointF();
            result.Y = float.MaxValue;

            foreach (PointF point in points)
            {
                if (result.Y > point.Y)
                {
                    result = point;
                }
            }
            return result;
        }
    }
}
