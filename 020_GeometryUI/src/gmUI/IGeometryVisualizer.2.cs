/*
 * Defines what a geometry visualizer exposes: a settable document and id, a viewport, and adding
 * and clearing WPF shapes.
 */
namespace Geometry.UI.gmUI
{
    public interface IGeometryVisualizer
    {
        Geometry.gmDocument.gIDocument Document { get; set; }
        Geometry.gmPrimitive.gIViewport Viewport { get; }
        object Id { get; set; }
        void AddEntity(System.Windows.Shapes.Shape entity);
        void Clear();
    }
}
