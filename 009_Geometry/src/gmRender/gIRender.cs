/*
 * Contract for a renderer whose only member is Clear.
 */
namespace Geometry.gmRender
{
    public interface gIRender
    {
        void Clear();
    }
}
