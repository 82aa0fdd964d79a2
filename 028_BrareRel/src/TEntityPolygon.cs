/*
 * Adds a vertex array to the drawing entity. The constructor stores the given array by reference,
 * and the base fields it does not set keep the parameterless constructor's defaults.
 */
namespace BrareRel
{
    public class TEntityPolygon : TEntity
    {
        public System.Drawing.PointF[] m_Vertices;

        public TEntityPolygon(
            TEntityTypeEnum id,
            System.Drawing.PointF[] vertices,
            string layer,
            int style,
            double width,
            int color)
        {
            this.ID = id;
            this.m_Vertices = vertices;
            this.Layer = layer;
            this.Style = style;
            this.Width = width;
            this.Color = color;
        }

        /// <summary>
        /// Replaces the whole array rather than appending to it.
        /// </summary>
        public void addVertex(
            System.Drawing.PointF[] vertices)
        {
            this.m_Vertices = vertices;
        }
    }

}
