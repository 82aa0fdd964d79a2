/*
 * Contract for a document: the forwarded entity-change event, the current layer, and adding,
 * removing and clearing layers.
 */
using Geometry.gmDocument.gmLayer;

namespace Geometry.gmDocument
{
    public interface gIDocument
    {
        event gDocument.EntityOperationEventHandler OnEntityOperation;

        gILayer CurrentLayer { get; }

        void Add(gILayer layer);

        void Remove(gILayer layer);

        void Clear();
    }
}
