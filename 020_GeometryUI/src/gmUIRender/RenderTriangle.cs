/*
 * Shifts a WPF polygon on screen by the translation offsets held in the inherited base class
 * whenever Update runs.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace Geometry.UI.gmUIRender
{
    public class RenderTriangle : Geometry.gmRender.gmRenderEntity.gmRenderSquare.gARenderSquareBase
    {
        System.Windows.Shapes.Polygon m_poly = null;
        public RenderTriangle(System.Windows.Shapes.Polygon poly)
        {
            this.m_poly = poly;
        }
        public override void Update()
        {
            // A new transform replaces any earlier one, and the polygon given to the constructor
            // must not be null here.
            this.m_poly.RenderTransform = new System.Windows.Media.TranslateTransform(this.Translate_OffsetX, this.Translate_OffsetY);
        }
    }
}
