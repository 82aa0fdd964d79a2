using Geometry.gmPrimitive;

namespace Geometry.gmMath
{
    /// <summary>
    /// Intersection modes for segment tests.
    /// </summary>
    public enum SegmentIntersectType
    {
        IT_SEGMENT,

        /// <summary>
        /// The point must lie on both segments, the same as IT_SEGMENT.
        /// </summary>
        IT_NOT_RECTA = IT_SEGMENT,

        IT_RECTA,

        IT_SEGMENT_1,

        IT_SEGMENT_2
    }
}
