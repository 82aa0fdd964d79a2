/*
 * Event data that pairs the name of the layer where an entity change happened with the change
 * itself. gDocument builds one for each layer event it forwards. Both values are fixed at
 * construction.
 */
using System;

namespace Geometry.gmDocument.gmLayer
{
    public class gILayerEventArgs : EventArgs
    {
        private gOperationOnIEntityEventArgs m_operationOnEntity;
        /// <summary>
        /// The constructor always replaces this empty default, so a null name passed in stays null.
        /// </summary>
        private string m_layerName = string.Empty;

        /// <param name="layerName"></param>
        /// <param name="operationOnEntity"></param>
        public gILayerEventArgs(string layerName, gOperationOnIEntityEventArgs operationOnEntity)
        {
            m_layerName = layerName;
            m_operationOnEntity = operationOnEntity;
        }

        public string LayerName
        {
            get { return m_layerName; }
        }

        public gOperationOnIEntityEventArgs OperationOnEntity
        {
            get { return m_operationOnEntity; }
        }
    }
}
