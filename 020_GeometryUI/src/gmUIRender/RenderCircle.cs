/*
 * Holds the Path drawn for a circle. On Update, it replaces the Path's RenderTransform with a
 * translation by the inherited offsets, which Render.UpdateEntities assigns just before calling
 * it.
 */
namespace Geometry.UI.gmUIRender
{
    public class RenderCircle
        : gmRender.gmRenderEntity.gmRenderCurve.gARenderCurveBase
    {
        private System.Windows.Shapes.Path m_circle;

        /// <summary>
        /// Keeps the same Path that Render added to the visualizer.
        /// </summary>
        public RenderCircle(System.Windows.Shapes.Path circle)
        {
            m_circle = circle;
        }

        /// <summary>
        /// Ridisegna il cerchio passandogli i valori di Base.
        /// </summary>
        public override void Update()
        {
            m_circle.RenderTransform = new System.Windows.Media.TranslateTransform(Translate_OffsetX, Translate_OffsetY);
        }
    }
}
