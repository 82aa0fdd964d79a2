/*
 * Event data naming one entity and the operation applied to it, as tagged by gDocument when it
 * forwards a layer event. For CLEARING and CLEARED the entity is null, since a clear acts on the
 * whole layer.
 */
using Geometry.gmEntities.gmEntity;
using Geometry.gmEntities.gmEntity.gmEntities;
using System;

namespace Geometry.gmDocument.gmLayer
{
    public class gOperationOnIEntityEventArgs : EventArgs
    {
        private gEntityOperationType m_entityOperationType;
        private gAEntity m_entity;

        /// <param name="entity"></param>
        /// <param name="entityOperationType"></param>
        public gOperationOnIEntityEventArgs(gAEntity entity, gEntityOperationType entityOperationType)
        {
            m_entity = entity;
            m_entityOperationType = entityOperationType;
        }

        /// <summary>
        /// Null for clear operations, so check EntityOperationType before using it.
        /// </summary>
        public gAEntity IEntity
        {
            get { return m_entity; }
        }

        public gEntityOperationType EntityOperationType
        {
            get { return m_entityOperationType; }
        }
    }
}
