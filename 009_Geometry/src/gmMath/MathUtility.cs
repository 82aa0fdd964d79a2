/*
 * Static helpers for comparing doubles with a tolerance, converting angles, truncating decimals
 * and finding the min or max among numbers and vertices. Two values count as equal when they
 * differ by less than the tolerance, which is 0.01 unless a value is given. The ordered tests move
 * their threshold by that tolerance instead of comparing exactly. The vertex searches return one
 * of the vertex objects passed in, or a fresh gVertex when no point beats its starting value.
 */
using System;
using System.Linq;
using Geometry.gmPrimitive;

namespace Geometry.gmMath
{
    public static class MathUtility
    {
        /// <summary>
        /// Default for every optional tolerance here; a difference of 0.01 or more counts as
        /// unequal.
        /// </summary>
        private const double DEFAULT_TOLERANCE = 0.01;

        /// <summary>
        /// 检查数据的匹配性
        /// </summary>
        /// <param name="v1">数据1</param>
        /// <param name="v2">数据2</param>
        /// <param name="toleranceType">比较方式</param>
        /// <param name="tolerance">误差范围</param>
        public static bool CheckTolerance(double v1, double v2, ToleranceCheckTypeEnum toleranceType, double tolerance = DEFAULT_TOLERANCE)
        {
            // Uses the same formulas as EQ, NE, GT, GE, LT and LE. With tolerance 0.01, v1 = 1.005
            // and v2 = 1.0 give Equal true, GreaterThan false, GreaterOrEqual true, LessThan false
            // and LessOrEqual true.
            switch (toleranceType)
            {
                case ToleranceCheckTypeEnum.Equal:
                    return Math.Abs(v1 - v2) < tolerance;
                case ToleranceCheckTypeEnum.NotEqual:
                    return (Math.Abs(v1 - v2) >= tolerance);
                case ToleranceCheckTypeEnum.GreaterThan:
                    return v1 >= v2 + tolerance;
                case ToleranceCheckTypeEnum.GreaterOrEqual:
                    return v1 >= v2 - tolerance;
                case ToleranceCheckTypeEnum.LessThan:
                    return v1 < v2 - tolerance;
                case ToleranceCheckTypeEnum.LessOrEqual:
                    return v1 < v2 + tolerance;
            }
            // Reached only for an enum value outside the six cases, which then compares as false.
            return false;
        }

        public static bool Equal(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return Math.Abs(v1 - v2) < tolerance;
        }

        public static bool EQ(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return Math.Abs(v1 - v2) < tolerance;
        }

        public static bool NE(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return Math.Abs(v1 - v2) >= tolerance;
        }

        //Greate Than 
        public static bool GT(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            // True only when v1 is at least tolerance above v2, so GT and EQ never hold together.
            return v1 >= v2 + tolerance;
        }

        /// <summary>
        /// 大于等于
        /// </summary>
        public static bool GE(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            // True whenever v1 is no more than tolerance below v2, so EQ implies GE.
            return v1 >= v2 - tolerance;
        }

        /// <summary>
        /// 小于
        /// </summary>
        public static bool LT(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            // Mirrors GT: v1 must be more than tolerance below v2, while LE accepts anything less
            // than tolerance above it.
            return v1 < v2 - tolerance;
        }

        public static bool LE(double v1, double v2, double tolerance = DEFAULT_TOLERANCE)
        {
            return v1 < v2 + tolerance;
        }
               
        /// <summary>
        /// 弧度转换为角度
        /// </summary>
        public static double ConvertFromRadiansToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        /// <summary>
        /// 角度转换为弧度
        /// </summary>
        public static double ConvertFromDegreeToRadians(double angle)
        {
            return angle * (Math.PI / 180.0);
        }

        /// <summary>
        /// 截取double小数点位数，默认为1
        /// </summary>
        public static double Truncate(double Value, int precision = 1)
        {
            // Scales by 10^precision, drops the fraction toward zero with the int cast, then
            // scales back. For example, 3.79 with precision 1 becomes 37.9, then 37, then 3.7, and
            // -3.79 becomes -3.7.
            return (int)(Value * (Math.Pow(10, precision))) / (Math.Pow(10, precision));
        }

        /// <summary>
        /// 返回一组数中的最大值
        /// </summary>
        public static double MaxValue(params double[] list)
        {
            // Starts from double.MinValue so any element replaces it; an empty call returns
            // double.MinValue itself.
            double value = double.MinValue;
            for (int i = 0; i < list.Count(); i++)
                value = Math.Max(list[i], value);

            return value;
        }

        /// <summary>
        /// 返回一组数中的最小值
        /// </summary>
        public static double MinValue(params double[] list)
        {
            // Starts from double.MaxValue so any element replaces it; an empty call returns
            // double.MaxValue.
            double value = double.MaxValue;
            for (int i = 0; i < list.Count(); i++)
                value = Math.Min(list[i], value);

            return value;
        }
        
        public static gIVertex PointWithMaxXValue(params gIVertex[] points)
        {
            // The seed is a new vertex with X at double.MinValue. The strict comparison keeps the
            // first of several points that share the largest X, and an empty call returns the
            // seed.
            gIVertex retPoint = new gVertex();
            retPoint.X = double.MinValue;
            foreach (var point in points)
            {
                if (retPoint.X < point.X)
                    retPoint = point;
            }
            return retPoint;
        }

        public static gIVertex PointWithMaxYValue(params gIVertex[] points)
        {
            // Same search on Y; ties keep the earliest point, and an empty call returns the seed
            // vertex.
            gIVertex retPoint = new gVertex();
            retPoint.Y = double.MinValue;
            foreach (var point in points)
            {
                if (retPoint.Y < point.Y)
                    retPoint = point;
            }
            return retPoint;
        }
        public static gIVertex PointWithMinXValue(params gIVertex[] points)
        {
            // Seeded with X at double.MaxValue; the strict comparison keeps the first point with
            // the smallest X.
            gIVertex retPoint = new gVertex();
            retPoint.X = double.MaxValue;
            foreach (var point in points)
            {
                if (retPoint.X > point.X)
                    retPoint = point;
            }
            return retPoint;
        }
        public static gIVertex PointWithMinYValue(params gIVertex[] points)
        {
            // Seeded with Y at double.MaxValue; ties keep the earliest point, and an empty call
            // returns the seed.
            gIVertex retPoint = new gVertex();
            retPoint.Y = double.MaxValue;
            foreach (var point in points)
            {
                if (retPoint.Y > point.Y)
                    retPoint = point;
            }
            return retPoint;
        }

    }
}
