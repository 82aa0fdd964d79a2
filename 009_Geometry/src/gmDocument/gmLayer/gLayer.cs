/*
 * Stores entities in a list and keeps a bounding box that grows by each added entity's box. Add,
 * Remove and Clear each raise a before event, change the list, then raise an after event; any
 * event with no subscribers is skipped. Remove does not shrink the box, while Clear replaces it
 * with a new gBoundingBox.
 */
using Geometry.gmEntities.gmEntity;
using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmPrimitive;
using System;
using System.Collections.Generic;
using Geometry.gmMath;

namespace Geometry.gmDocument.gmLayer
{
    public class gLayer : gILayer
    {
        /// <summary>
        /// Stays empty unless the constructor gets a non-empty name or the setter is used.
        /// </summary>
        private string m_LayerName= string.Empty;
        private IList<gAEntity> m_EntitiesList;
        /// <summary>
        /// Built only from added entities; removals leave it unchanged, so it can be larger than
        /// the entities that remain.
        /// </summary>
        private gIBoundingBox m_bBox;

        /// <summary>
        /// gAEntity List
        /// </summary>
        public IList<gAEntity> EntitiesList
        {
            // Returns the list itself, so changes made through it raise no events and do not touch
            // the bounding box.
            get { return m_EntitiesList; }
        }

        public gIBoundingBox BoundingBox
        {
            get { return m_bBox; }
        }

        public string LayerName
        {
            get
            { return m_LayerName; }
            // The constructor rejects null and empty names, but the setter accepts both.
            set
            { m_LayerName = value; }
        }

        public gLayer()
            : this(string.Empty)
        {
        }

        /// <param name="layerName"></param>
        public gLayer(string layerName)
        {
            m_EntitiesList = new List<gAEntity>();
            m_bBox = new gBoundingBox();

            // Null or empty keeps the empty default, so LayerName is never null right after
            // construction.
            if (!string.IsNullOrEmpty(layerName))
            {
                m_LayerName = layerName;
            }
        }

        /// <param name="entity"></param>
        public void Add(gAEntity entity)
        {
            // Fires before the list changes, so handlers see the layer without the entity.
            if (OnAddingIEntity != null)
                OnAddingIEntity(this, new gIEntityEventArgs(entity));

            // Adding the same entity twice stores it twice. A null entity is added to the list and
            // then fails when its BoundingBox is read, so OnAddedIEntity is not raised.
            this.m_EntitiesList.Add(entity);
            this.m_bBox.AddBox(entity.BoundingBox);

            if (OnAddedIEntity != null)
                OnAddedIEntity(this, new gIEntityEventArgs(entity));
        }

        /// <param name="entity"></param>
        public void Remove(gAEntity entity)
        {
            if (OnRemovingIEntity != null)
                OnRemovingIEntity(this, new gIEntityEventArgs(entity));

            // List.Remove drops only the first match and does nothing if the entity is absent, but
            // both events still fire.
            this.m_EntitiesList.Remove(entity);

            if (OnRemovedIEntity != null)
                OnRemovedIEntity(this, new gIEntityEventArgs(entity));
        }

        public void Clear()
        {
            // Plain EventArgs with no entity, which gDocument forwards with a null entity.
            if (OnClearingIEntity != null)
                OnClearingIEntity(this, new EventArgs());

            this.m_EntitiesList.Clear();
            // Makes a new box rather than resetting the old one, so a box taken earlier from
            // BoundingBox keeps its old extents.
            this.m_bBox = new gBoundingBox();

            if (OnClearedIEntity != null)
                OnClearedIEntity(this, new EventArgs());
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void AddingIEntityEventHandler(object sender, gIEntityEventArgs e);

        public event AddingIEntityEventHandler OnAddingIEntity;

        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void AddedIEntityEventHandler(object sender, gIEntityEventArgs e);

        public event AddedIEntityEventHandler OnAddedIEntity;

        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void RemovingIEntityEventHandler(object sender, gIEntityEventArgs e);

        public event RemovingIEntityEventHandler OnRemovingIEntity;

        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void RemovedIEntityEventHandler(object sender, gIEntityEventArgs e);

        public event RemovedIEntityEventHandler OnRemovedIEntity;

        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ClearingIEntityEventHandler(object sender, EventArgs e);

        public event ClearingIEntityEventHandler OnClearingIEntity;

        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ClearedIEntityEventHandler(object sender, EventArgs e);

        public event ClearedIEntityEventHandler OnClearedIEntity;
    }
}
