/*
 * Reacts to the document's entity events: an added entity goes to the Draw method of the first
 * type test it passes, then UpdateEntities runs; a clear empties the visualizer.
 */
using Geometry.gmDocument.gmLayer;
using Geometry.gmEntities.gmEntity;
using Geometry.gmEntities.gmEntity.gmCurve;
using Geometry.gmEntities.gmEntity.gmLine;
using Geometry.gmEntities.gmEntity.gmSquare;

namespace Geometry.UI.gmUIRender
{
    /// <summary>
    /// The document side of Render: it draws each entity the document adds and clears the
    /// visualizer when the document is cleared.
    /// </summary>
    public partial class Render
    {
        private void Document_OnEntityOperation(object sender, gILayerEventArgs e)
        {
            // Operation types other than ADDED and CLEARED fall through the switch and change
            // nothing.
            switch (e.OperationOnEntity.EntityOperationType)
            {
                case gEntityOperationType.ADDED:
                    // Tests run in this order and only the first match draws, so an entity passing
                    // more than one test is drawn once, and an entity passing none is not drawn.
                    if (e.OperationOnEntity.IEntity is gALineBase)
                        DrawLine((gALineBase)e.OperationOnEntity.IEntity);
                    else if (e.OperationOnEntity.IEntity is gRect)
                        DrawRect((gRect)e.OperationOnEntity.IEntity);
                    else if (e.OperationOnEntity.IEntity is gTriangle)
                        DrawTriangle((gTriangle)e.OperationOnEntity.IEntity);
                    else if (e.OperationOnEntity.IEntity is gPolygon)
                        DrawPolygon((gPolygon)e.OperationOnEntity.IEntity);
                    else if (e.OperationOnEntity.IEntity is gCircle)
                        DrawCircle((gCircle)e.OperationOnEntity.IEntity);
                    else if (e.OperationOnEntity.IEntity is gArc)
                        DrawArc((gArc)e.OperationOnEntity.IEntity);
                    // Runs after every addition, whether or not a Draw method was called.
                    UpdateEntities();
                    break;
                case gEntityOperationType.CLEARED:
                    m_visualizer.Clear();
                    break;
            }
        }
    }
}
