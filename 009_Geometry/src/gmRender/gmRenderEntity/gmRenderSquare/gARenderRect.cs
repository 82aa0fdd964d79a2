/*
 * Abstract subclass of gARenderSquareBase that declares no members of its own.
 */
using Geometry.gmPrimitive;

namespace Geometry.gmRender.gmRenderEntity.gmRenderSquare
{
    public abstract class gARenderRect : gARenderSquareBase
    {
       
    }
}
