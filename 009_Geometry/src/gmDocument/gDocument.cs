/*
 * Keeps a list of layers and gathers every entity change on any of them into one document-level
 * event. For each layer it holds, it wires the six add, remove and clear events to private
 * handlers. Each handler casts the sender to a layer, takes its name, wraps the entity with a
 * matching operation type in a gILayerEventArgs and raises OnEntityOperation. A new document
 * starts with one layer with an empty name, and that layer is also the current layer. Remove
 * unwires the handlers before it drops the layer, and Clear empties each layer in turn.
 */
using Geometry.gmEntities.gmEntity;
using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmDocument.gmLayer;
using Geometry.gmRender;
using System;
using System.Collections.Generic;
using Geometry.gmMath;
using Geometry.gmConstant;

namespace Geometry.gmDocument
{
    public class gDocument : gIDocument
    {
        /// <summary>
        /// Holds the layers in insertion order, and the first is the default layer made by the
        /// constructor. LayerList returns this list itself, so a layer added to it there is not
        /// wired to the handlers the way Add wires it.
        /// </summary>
        private IList<gILayer> m_LayerList;
        /// <summary>
        /// Set only by the constructor, to the default layer; no member of this class changes it
        /// later.
        /// </summary>
        private gILayer m_currentLayer;

        public delegate void EntityOperationEventHandler(object sender, gILayerEventArgs e);

        /// <summary>
        /// Raised once for each forwarded layer event, both before and after each change, with this
        /// document as the sender rather than the layer.
        /// </summary>
        public event EntityOperationEventHandler OnEntityOperation;

        public IList<gILayer> LayerList
        {
            get { return m_LayerList; }
        }

        public gILayer CurrentLayer
        {
            get { return m_currentLayer; }
        }

        /// <summary>
        /// Chains to the render overload, passing null.
        /// </summary>
        public gDocument()
            : this(null)
        {
        }

        /// <param name="render"></param>
        public gDocument(gIRender render)
        {
            // gLayer() gives an empty name, so events from the default layer carry an empty
            // LayerName.
            gILayer layer0= new gLayer();
            layer0.OnAddingIEntity += Layer_OnAddingIEntity;
            layer0.OnAddedIEntity += Layer_OnAddedIEntity;
            layer0.OnRemovingIEntity += Layer_OnRemovingIEntity;
            layer0.OnRemovedIEntity += Layer_OnRemovedIEntity;
            layer0.OnClearingIEntity += Layer_OnClearingIEntity;
            layer0.OnClearedIEntity += Layer_OnClearedIEntity;

            // The default layer is both the first entry in the list and the current layer.
            m_LayerList = new List<gILayer>();
            m_LayerList.Add(layer0);
            m_currentLayer = layer0;
        }

        /// <param name="layer"></param>
        public void Add(gILayer layer)
        {
            // The handlers are wired before the layer joins the list. Adding the same layer twice
            // subscribes each handler twice, so every event it raises is forwarded twice.
            layer.OnAddingIEntity += Layer_OnAddingIEntity;
            layer.OnAddedIEntity += Layer_OnAddedIEntity;
            layer.OnRemovingIEntity += Layer_OnRemovingIEntity;
            layer.OnRemovedIEntity += Layer_OnRemovedIEntity;
            layer.OnClearingIEntity += Layer_OnClearingIEntity;
            layer.OnClearedIEntity += Layer_OnClearedIEntity;

            m_LayerList.Add(layer);
        }

        /// <param name="layer"></param>
        public void Remove(gILayer layer)
        {
            // Mirrors Add. If the layer was added twice, one call removes one subscription per
            // handler, and List.Remove drops only the first occurrence.
            layer.OnAddingIEntity -= Layer_OnAddingIEntity;
            layer.OnAddedIEntity -= Layer_OnAddedIEntity;
            layer.OnRemovingIEntity -= Layer_OnRemovingIEntity;
            layer.OnRemovedIEntity -= Layer_OnRemovedIEntity;
            layer.OnClearingIEntity -= Layer_OnClearingIEntity;
            layer.OnClearedIEntity -= Layer_OnClearedIEntity;

            m_LayerList.Remove(layer);
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layer_OnAddingIEntity(object sender, gIEntityEventArgs e)
        {
            // The name of the layer that raised the change goes with it.
            if (OnEntityOperation != null)
                OnEntityOperation(this, new gILayerEventArgs(
                            ((gILayer)sender).LayerName,
                            new gOperationOnIEntityEventArgs(e.IEntity, gEntityOperationType.ADDING)
                       ));
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layer_OnAddedIEntity(object sender, gIEntityEventArgs e)
        {
            // Works like the adding handler but is tagged ADDED, and it fires after the entity is
            // already in the layer's list.
            if (OnEntityOperation != null)
                OnEntityOperation(this, new gILayerEventArgs(
                           ((gILayer)sender).LayerName,
                           new gOperationOnIEntityEventArgs(e.IEntity, gEntityOperationType.ADDED)
                      ));
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layer_OnRemovingIEntity(object sender, gIEntityEventArgs e)
        {
            if (OnEntityOperation != null)
                OnEntityOperation(this, new gILayerEventArgs(
                            ((gILayer)sender).LayerName,
                            new gOperationOnIEntityEventArgs(e.IEntity, gEntityOperationType.REMOVING)
                       ));
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layer_OnRemovedIEntity(object sender, gIEntityEventArgs e)
        {
            // REMOVED is forwarded even when the entity was not in the layer, because
            // gLayer.Remove raises both events either way.
            if (OnEntityOperation != null)
                OnEntityOperation(this, new gILayerEventArgs(
                            ((gILayer)sender).LayerName,
                            new gOperationOnIEntityEventArgs(e.IEntity, gEntityOperationType.REMOVED)
                       ));
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layer_OnClearingIEntity(object sender, EventArgs e)
        {
            // A clear carries no entity, so IEntity is null for both CLEARING and CLEARED.
            if (OnEntityOperation != null)
                OnEntityOperation(this, new gILayerEventArgs(
                            ((gILayer)sender).LayerName,
                            new gOperationOnIEntityEventArgs(null, gEntityOperationType.CLEARING)
                       ));
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layer_OnClearedIEntity(object sender, EventArgs e)
        {
            if (OnEntityOperation != null)
                OnEntityOperation(this, new gILayerEventArgs(
                            ((gILayer)sender).LayerName,
                            new gOperationOnIEntityEventArgs(null, gEntityOperationType.CLEARED)
                       ));
        }

        /// <summary>
        /// Each layer raises CLEARING and CLEARED, which the handlers forward. The layers
        /// themselves stay in the list, including the default one.
        /// </summary>
        public void Clear()
        {
            foreach (gILayer layer in this.LayerList)
            {
                layer.Clear();
            }
        }
    }
}
