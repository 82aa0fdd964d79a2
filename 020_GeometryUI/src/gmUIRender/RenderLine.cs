/*
 * Holds the Line drawn for a line entity. Update sets its RenderTransform to the inherited
 * offsets, which Render.UpdateEntities writes through the entity's Trasformation before calling
 * it.
 */
namespace Geometry.UI.gmUIRender
{
    public class RenderLine
        : gmRender.gmRenderEntity.gmRenderLine.gARenderLineBase
    {
        private System.Windows.Shapes.Line m_line;

        public RenderLine(System.Windows.Shapes.Line l)
        {
            m_line = l;
        }

        /// <summary>
        /// Ridisegna la linea passandogli i valori di Base.
        /// </summary>
        public override void Update()
        {
            m_line.RenderTransform = new System.Windows.Media.TranslateTransform(Translate_OffsetX, Translate_OffsetY);
        }
    }
}
