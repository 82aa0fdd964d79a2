/*
 * Contract for a layer: a named list of entities with a running bounding box, and a before event
 * and an after event for each add, remove and clear. Its event types are the delegates declared
 * inside gLayer, so this interface depends on that class.
 */
using Geometry.gmEntities.gmEntity;
using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmPrimitive;
using System.Collections.Generic;

namespace Geometry.gmDocument.gmLayer
{
    public interface gILayer
    {
        IList<gAEntity> EntitiesList { get; }

        string LayerName { get; }

        gIBoundingBox BoundingBox { get; }

        event gLayer.AddedIEntityEventHandler OnAddedIEntity;

        event gLayer.AddingIEntityEventHandler OnAddingIEntity;

        event gLayer.ClearedIEntityEventHandler OnClearedIEntity;

        event gLayer.ClearingIEntityEventHandler OnClearingIEntity;

        event gLayer.RemovedIEntityEventHandler OnRemovedIEntity;

        event gLayer.RemovingIEntityEventHandler OnRemovingIEntity;

        void Add(gAEntity entity);

        void Remove(gAEntity entity);

        void Clear();
    }
}
