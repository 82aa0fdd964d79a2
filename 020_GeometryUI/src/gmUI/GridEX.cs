/*
 * A Grid subclass that GeometryVisualizer places inside its Viewbox. Its Viewport holds the
 * offsets that Render lowers in UpdateViewport and that GeometryVisualizer.Viewport reads and
 * writes through to this grid. On each measure pass, when the grid sits in a Viewbox inside a
 * GeometryVisualizer that has a Document, every child is shifted by an offset taken from that
 * document's current-layer bounding box. This replaces the RenderTransform that Render gave each
 * shape. The measured size then grows by the negated viewport offsets.
 */
using System.Windows;

namespace Geometry.UI.gmUI
{
    /// <summary>
    /// Classe che estende la libreria gridEx,gestiste le opzioni di Viewport
    /// </summary>
    public class GridEX
        : System.Windows.Controls.Grid
    {
        /// <summary>
        /// Viewport gestisch le trasformazioni relative allpintero rendering geometrico. (offset,ecc..)
        /// </summary>
        public gmPrimitive.gIViewport Viewport {
            // GeometryVisualizer.Clear replaces this object with a new gViewport, which discards
            // the offsets gathered so far.
            get { return m_viewport; } set { m_viewport = value; }
            }
            

        gmPrimitive.gIViewport m_viewport = new gmPrimitive.gViewport();


        protected override Size MeasureOverride(Size constraint)
        {
            Size retVal = base.MeasureOverride(constraint);
            if (m_viewport!=null && this.Parent is System.Windows.Controls.Viewbox)
            {
                System.Windows.Controls.Viewbox viewbox = (this.Parent as System.Windows.Controls.Viewbox);
                if(viewbox.Parent is GeometryVisualizer)
                {
                    gmDocument.gIDocument doc = (viewbox.Parent as GeometryVisualizer).Document;
                    if(doc != null)
                    {
                        // The shift comes from the layer's minimum corner: a positive minimum is
                        // negated and halved, while a zero or negative one is only negated.
                        // Example: Min.X 10 gives -5, and Min.X -4 gives 4.
                        double offsetX = doc.CurrentLayer.BoundingBox.Min.X ;
                        double offsetY = doc.CurrentLayer.BoundingBox.Min.Y ;
                        if(offsetX>0)
                        {
                            offsetX = -1.0*offsetX/2.0;
                        }
                        else
                        {
                            offsetX = -1.0*offsetX;
                        }
                        if(offsetY>0)
                        {
                            offsetY = -1.0*offsetY / 2.0;
                        }
                        else
                        {
                            offsetY = -1.0*offsetY;
                        }
                        
                        foreach(object obj in Children)
                        {
                            (obj as System.Windows.UIElement).RenderTransform = new System.Windows.Media.TranslateTransform(offsetX, offsetY); ;
                        }
                    }
                }
            }
            // A negative offset enlarges the measured size. Example: Offset_X -30 adds 30 to the
            // width, while a positive offset reduces it.
            retVal.Width += -1.0 * m_viewport.Offset_X;
            retVal.Height += -1.0 * m_viewport.Offset_Y;

            return retVal;
        }
    }
}
