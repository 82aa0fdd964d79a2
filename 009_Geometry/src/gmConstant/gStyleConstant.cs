/*
 * Holds shared drawing constants: a default stroke thickness, one length array per named stroke
 * pattern built from a dash size of 6 and a dot size of 2, and the three kinds of fill.
 */
using System.Windows.Media;

namespace Geometry.gmConstant
{
    public class gStyleConstant
    {
        public const double STROKE_THICKNESS_DEFAULT_VALUE = 5.0;

        private const double DASH_SIZE = 6;
        private const double DOT_SIZE = 2;

        /// <summary>
        /// SOLID is an empty array, and each other array lists its dash and dot sizes in pattern
        /// order.
        /// </summary>
        public static readonly double[] SOLID = new double[0];
        public static readonly double[] DASH = new double[] { DASH_SIZE };
        public static readonly double[] DOT = new double[] { DOT_SIZE };
        public static readonly double[] DASH_DOT = new double[] { DASH_SIZE, DOT_SIZE };
        public static readonly double[] DASH_DOT_DOT = new double[] { DASH_SIZE, DOT_SIZE, DOT_SIZE };
    }

    public enum gFillTypeConstant
    {
        NO_FILL,

        STD_FILL,

        LINEAR_GRADIENT_FILL
    }
}
