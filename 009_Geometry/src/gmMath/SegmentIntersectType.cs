using Geometry.gmPrimitive;

namespace Geometry.gmMath
{
    /// <summary>
    /// Intersection modes for segment tests.
    /// </summary>
    public enum SegmentIntersectType
    {
        IT_SEGMENT,

        IT_RECTA,

        IT_SEGMENT_1,

        IT_SEGMENT_2
    }
}
