/*
 * A line entity reuses the end points and bounding box of gALineBase and adds only its LINE_ID
 * type.
 */
using Geometry.gmPrimitive;

namespace Geometry.gmEntities.gmEntity.gmLine
{
    /// <summary>
    /// Straight line between two points.
    /// </summary>
    public class gLine : gALineBase
    {
        public gLine(gIVertex startPoint, gIVertex endPoint)
            : base(startPoint, endPoint)
        {
        }

        public override gEntityType EntityType
        {
            get { return gEntityType.LINE_ID; }
        }
    }
}
