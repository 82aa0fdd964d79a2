/*
 * Names the stroke patterns that gStyleConstant gives dash arrays for, plus UNKNOWN at 99.
 */
namespace Geometry.gmEntities.gmStyle
{
    public enum gStrokeStyle
    {
        SOLID = 0,

        DASH,

        DOT,

        DASH_DOT,

        DASH_DOT_DOT,

        UNKNOWN = 99
    }
}
