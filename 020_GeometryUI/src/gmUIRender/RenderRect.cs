/*
 * Holds the Polygon drawn for a rectangle. Update moves it by the inherited offsets, replacing any
 * earlier RenderTransform.
 */
namespace Geometry.UI.gmUIRender
{
    public class RenderRect
        : gmRender.gmRenderEntity.gmRenderSquare.gARenderSquareBase
    {
        System.Windows.Shapes.Polygon m_rect;

        public RenderRect(System.Windows.Shapes.Polygon rect)
        {
            m_rect = rect;
        }
        public override void Update()
        {
            m_rect.RenderTransform = new System.Windows.Media.TranslateTransform(Translate_OffsetX, Translate_OffsetY);
        }
    }
}
