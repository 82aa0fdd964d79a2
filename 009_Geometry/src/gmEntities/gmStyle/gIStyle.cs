/*
 * Contract for an entity's look: stroke color, thickness and pattern, plus a fill color and a WPF
 * linear gradient brush.
 */
using System.Windows.Media;

namespace Geometry.gmEntities.gmStyle
{
    public interface gIStyle
    {
        #region Stroke

        gColor StrokeColor { get; set; }

        double StrokeThickness { get; set; }

        gStrokeStyle StrokeStyle { get; set; }

        #endregion Stroke

        #region Fill

        gColor FillColor { get; set; }

        LinearGradientBrush LinearGradientBrush { get; set; }

        #endregion Fill
    }
}
