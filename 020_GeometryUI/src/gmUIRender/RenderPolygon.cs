/*
 * Shifts a WPF polygon on screen by the translation offsets held in the inherited base class
 * whenever Update runs.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace Geometry.UI.gmUIRender
{
    public class RenderPolygon : Geometry.gmRender.gmRenderEntity.gmRenderSquare.gARenderSquareBase
    {
        System.Windows.Shapes.Polygon m_poly = null;
        public RenderPolygon(System.Windows.Shapes.Polygon poly)
        {
            this.m_poly = poly;
        }
        public override void Update()
        {
            // Each call replaces the whole RenderTransform, so the offsets are absolute rather
            // than cumulative.
            this.m_poly.RenderTransform = new System.Windows.Media.TranslateTransform(this.Translate_OffsetX, this.Translate_OffsetY);
        }
    }
}
