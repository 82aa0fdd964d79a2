/*
 * Quadrant bit flags: TOP (3) combines quadrants 1 and 2, and ALL (15) combines all four.
 */
namespace BrareRel
{
    public static class ConstEllispeType
    {
        public static int CEH_QUADRANT_1 = 1;
        public static int CEH_QUADRANT_2 = 2;
        public static int CEH_QUADRANT_3 = 4;
        public static int CEH_QUADRANT_4 = 8;
        public static int CEH_TOP = 3;
        public static int CEH_ALL = 15;
    }
}
