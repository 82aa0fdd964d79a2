/*
 * Concrete, empty gARenderEntity subclass; gARenderArc and gARenderCircle derive from it.
 */
using Geometry.gmPrimitive;

namespace Geometry.gmRender.gmRenderEntity.gmRenderCurve
{
    public class gARenderCurveBase : gARenderEntity
    {
      

    }
}
