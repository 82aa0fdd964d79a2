/*
 * Contract for a translation with settable X and Y offsets.
 */
namespace Geometry.gmPrimitive
{
    public interface gITransformation
    {
        #region Translate_OffsetX

        double Translate_OffsetX { get; set; }

        #endregion Translate_OffsetX

        #region Translate_OffsetY

        double Translate_OffsetY { get; set; }

        #endregion Translate_OffsetY
    }
}
