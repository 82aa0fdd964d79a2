/*
 * Abstract gARenderEntity subclass that adds no members of its own.
 */
using Geometry.gmPrimitive;

namespace Geometry.gmRender.gmRenderEntity.gmRenderLine
{
    public abstract class gARenderLineBase : gARenderEntity
    {

    }
}
