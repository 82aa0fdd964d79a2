/*
 * Contract for a point with settable X, Y and Z coordinates and a settable Bulge value.
 */
namespace Geometry.gmPrimitive
{
    public interface gIVertex
    {
        #region X

        double X { get; set; }

        #endregion X

        #region Y

        double Y { get; set; }

        #endregion Y

        #region Z

        double Z { get; set; }

        #endregion Z

        #region Bulge

        double Bulge { get; set; }

        #endregion Bulge
    }
}
