/*
 * Keeps a polygon's vertexes in a list built from the constructor's array, so later changes to
 * that array do not reach the polygon.
 */
using Geometry.gmEntities.gmEntity.gmEntities;
using Geometry.gmPrimitive;
using System.Collections.Generic;

namespace Geometry.gmEntities.gmEntity.gmSquare
{
    /// <summary>
    /// Closed polygon through its vertexes, in the order given.
    /// </summary>
    public class gPolygon : gAEntity
    {
        private List<gIVertex> m_vertexes;

        public gPolygon(params gIVertex[] vertexes)
        {
            m_vertexes = new List<gIVertex>(vertexes);
        }

        public override gEntityType EntityType
        {
            get { return gEntityType.POLYGON_ID; }
        }

        public IList<gIVertex> GetVertexes()
        {
            // Returns the internal list itself, so a caller that adds or removes vertexes changes
            // the polygon and its next bounding box.
            return m_vertexes;
        }

        public override gIBoundingBox BoundingBox
        {
            get
            {
                gBoundingBox box = new gBoundingBox();
                // With no vertexes, no point is added to the box.
                foreach (gIVertex vertex in m_vertexes)
                    box.AddPoint(new gVertex(vertex.X, vertex.Y));
                return box;
            }
        }
    }
}
