/*
 * Contract for a view with settable X and Y offsets and a settable Changed flag.
 */
namespace Geometry.gmPrimitive
{
    public interface gIViewport
    {
        #region Changed

        bool Changed { get; set; }

        #endregion Changed

        #region Offset_X

        double Offset_X { get; set; }

        #endregion Offset_X

        #region Offset_Y

        double Offset_Y { get; set; }

        #endregion Offset_Y
    }
}
