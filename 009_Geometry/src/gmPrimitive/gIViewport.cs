/*
 * Viewport contract: a Changed flag plus X and Y offsets.
 */
namespace Geometry.gmPrimitive
{
    public interface gIViewport
    {
        bool Changed { get; set; }

        double Offset_X { get; set; }
        double Offset_Y { get; set; }

    }
}
