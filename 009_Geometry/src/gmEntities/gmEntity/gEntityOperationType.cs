/*
 * Holds two enums. Entity operations use one bit each, so they can be combined, though no Flags
 * attribute is set. Entity types are numeric codes from 1 to 13, with 99 for an unknown type.
 */
namespace Geometry.gmEntities.gmEntity
{
    public enum gEntityOperationType
    {
        NOTHING = 0x00,
        ADDING = 0x01,
        ADDED = 0x02,
        REMOVING = 0x04,
        REMOVED = 0x08,
        CLEARING = 0x10,
        CLEARED = 0x20
    }

    public enum gEntityType
    {
        LINE_ID = 1,
        ARC_ID = 2,
        CIRCLE_ID = 3,
        POLYLINE_ID = 4,
        VERTEX_ID = 5,
        SEQEND_ID = 6,
        ATTDEF_ID = 7,
        TEXT_ID = 8,
        POINT_ID = 9,
        BOX_ID = 10,
        FCIRCLE_ID = 11,
        TRIANGLE_ID = 12,
        POLYGON_ID = 13,
        UNKONWN = 99
    }
}
