namespace Geometry.UI.gmUIRender
{
    /// <summary>
    /// rappresenta la vista di un arco.
    /// </summary>
    public class RenderArc
        : gmRender.gmRenderEntity.gmRenderCurve.gARenderCurveBase
    {
        /// <summary>
        /// The Path drawn by Render.DrawArc. This wrapper only moves it and never rebuilds its
        /// geometry.
        /// </summary>
        private System.Windows.Shapes.Path m_arc;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="arc"></param>
        public RenderArc(System.Windows.Shapes.Path arc)
        {
            m_arc = arc;
        }

        /// <summary>
        /// Ridisegna il Path passandogli i Valori di Base
        /// </summary>
        public override void Update()
        {
            // Replaces any earlier RenderTransform, including the one GridEX sets during measure,
            // with the offsets from the base class.
            m_arc.RenderTransform = new System.Windows.Media.TranslateTransform(Translate_OffsetX, Translate_OffsetY);
        }
    }
}
