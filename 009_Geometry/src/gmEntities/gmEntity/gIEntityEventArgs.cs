using Geometry.gmEntities.gmEntity.gmEntities;
using System;

namespace Geometry.gmEntities.gmEntity
{
    /// <summary>
    /// Carries the entity a layer is adding or removing.
    /// </summary>
    public class gIEntityEventArgs : EventArgs
    {
        private gAEntity m_entity;

        public gIEntityEventArgs(gAEntity entity)
        {
            m_entity = entity;
        }

        public gAEntity IEntity
        {
            get { return m_entity; }
        }
    }
}
