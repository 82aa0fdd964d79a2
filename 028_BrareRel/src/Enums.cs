using System.Linq;

namespace BrareRel
{
    public enum ToleranceCheckTypeEnum
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterOrEqual,
        LessThan,
        LessOrEqual,
        /// <summary>
        /// Names the report drawings use: CheckAbs for a value equal to another within the
        /// tolerance, CheckPlus and MORE for a value above it.
        /// </summary>
        CheckAbs = Equal,
        CheckPlus = GreaterThan,
        MORE = GreaterThan
    }


    public enum TEntitiesListMirroring
    {
        HMIRROR,VMIRROR,
        // X flips the X coordinates (HMIRROR), Y the Y coordinates (VMIRROR).
        X = HMIRROR,
        Y = VMIRROR
    }

    /// <summary>
    /// Dxf entity type codes.
    /// </summary>
    public enum TEntityTypeEnum
    {
        /// <summary>
        /// Values count up from 0 in declaration order, so inserting or reordering a member
        /// renumbers every later code and changes any stored integer value.
        /// </summary>
        LINE_ID = 0,
        ARC_ID,
        CIRCLE_ID,
        POLYLINE_ID,
        VERTEX_ID,
        SEQEND_ID,
        ATTDEF_ID,
        TEXT_ID,
        POINT_ID,
        FILL_ID,
        BOX_ID,
        FCIRCLE_ID,
        TRIANGLE_ID,
        POLYGON_ID,
        /// <summary>
        /// NONE takes the value after the last type, so it moves whenever a type is added.
        /// </summary>
        NONE
    }


    /// <summary>
    /// Intersection algorithm inputs and 
    /// outputs.
    /// </summary>
    public enum SegmentIntersectType
    {
        IT_SEGMENT, //Default is Line segment to segment

        /// <summary>
        /// Line treated as unbounded rather than as a segment.
        /// </summary>
        IT_RECTA,

        IT_SEGMENT_1, //Segment from first argument needed
        IT_SEGMENT_2, //Segment from second argument needed

        // Names the facade drawings use: Segment and LIMITED_SEGMENTS need the point on both
        // segments, Infinite takes the unbounded lines, Calc_Offsetted_Intersection_Points cuts the
        // first segment with the unbounded second line.
        Segment = IT_SEGMENT,
        LIMITED_SEGMENTS = IT_SEGMENT,
        Infinite = IT_RECTA,
        Calc_Offsetted_Intersection_Points = IT_SEGMENT_1
    }
}
