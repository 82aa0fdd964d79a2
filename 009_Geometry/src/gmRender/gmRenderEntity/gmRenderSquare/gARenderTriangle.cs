/*
 * Abstract subclass of gARenderSquareBase with no members, alongside gARenderRect.
 */
using Geometry.gmPrimitive;

namespace Geometry.gmRender.gmRenderEntity.gmRenderSquare
{
    public abstract class gARenderTriangle : gARenderSquareBase
    {

    }
}
