/*
 * Abstract, empty gARenderEntity layer; gARenderRect and gARenderTriangle derive from it.
 */
using Geometry.gmPrimitive;

namespace Geometry.gmRender.gmRenderEntity.gmRenderSquare
{
    public abstract class gARenderSquareBase : gARenderEntity
    {

    }
}
