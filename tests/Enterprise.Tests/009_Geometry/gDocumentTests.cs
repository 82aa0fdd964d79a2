/*
 * Checks how the geometry document reports layer changes and how bounding boxes take their extent.
 * Each add, remove or clear on a layer raises a before/after pair of operation events on the
 * document. A layer joined with Add forwards its events, tagged with its name, until Remove
 * detaches it. Arc and polygon cases check the extremes a box takes from curved and vertex-based
 * shapes.
 */
using System.Collections.Generic;
using Geometry.gmDocument;
using Geometry.gmDocument.gmLayer;
using Geometry.gmEntities.gmEntity;
using Geometry.gmEntities.gmEntity.gmCurve;
using Geometry.gmEntities.gmEntity.gmLine;
using Geometry.gmEntities.gmEntity.gmSquare;
using Geometry.gmPrimitive;
using Xunit;

namespace Enterprise.Tests.GeometryTests
{
    public class gDocumentTests
    {
        [Fact]
        public void ReportsEachLayerOperationAndGrowsTheBoundingBox()
        {
            var doc = new gDocument();
            var seen = new List<gEntityOperationType>();
            doc.OnEntityOperation += (s, e) => seen.Add(e.OperationOnEntity.EntityOperationType);

            var line = new gLine(new gVertex(-5, 2), new gVertex(10, 2));
            doc.CurrentLayer.Add(line);
            // A quarter arc from (20,0) to (0,20) about the origin reaches up to y = 20.
            doc.CurrentLayer.Add(new gArc(new gVertex(0, 0), new gVertex(20, 0), new gVertex(0, 20)));
            doc.CurrentLayer.Add(new gRect(new gVertex(0, 0), 4, 30));   // runs down to y = -30
            doc.CurrentLayer.Remove(line);

            // Left stays at -5 although the line that reached it is gone, so removing an entity
            // does not shrink the box here.
            gIBoundingBox box = doc.CurrentLayer.BoundingBox;
            Assert.Equal(-5, box.Left);
            Assert.Equal(-30, box.Bottom);
            // A tolerance of 9 decimals keeps rounding in the arc's computed extent from failing
            // the check.
            Assert.Equal(20, box.Right, 9);
            Assert.Equal(20, box.Top, 9);
            Assert.Equal(2, doc.CurrentLayer.EntitiesList.Count);
            // Three adds and one remove, two events each, give these eight events in call order.
            Assert.Equal(new[] { gEntityOperationType.ADDING, gEntityOperationType.ADDED, gEntityOperationType.ADDING, gEntityOperationType.ADDED,
                                 gEntityOperationType.ADDING, gEntityOperationType.ADDED, gEntityOperationType.REMOVING, gEntityOperationType.REMOVED }, seen.ToArray());

            seen.Clear();
            // Clearing raises one CLEARING/CLEARED pair, not one pair per entity.
            doc.Clear();
            Assert.Equal(new[] { gEntityOperationType.CLEARING, gEntityOperationType.CLEARED }, seen.ToArray());
            Assert.Empty(doc.CurrentLayer.EntitiesList);
        }

        [Fact]
        public void ArcOverHalfACircleIsLargeAndItsBoxTakesThePassedExtremes()
        {
            // Counterclockwise from (10,0) to (0,-10): three quarters of the circle.
            var arc = new gArc(new gVertex(0, 0), new gVertex(10, 0), new gVertex(0, -10));
            // The arc spans 270°, so it passes (-10,0) at 180° and (0,10) at 90°, which set Left
            // and Top.
            Assert.True(arc.IsOver180);
            Assert.Equal(10, arc.Radius, 9);
            Assert.Equal(-10, arc.BoundingBox.Left, 9);
            Assert.Equal(10, arc.BoundingBox.Top, 9);
            Assert.Equal(-10, arc.BoundingBox.Bottom, 9);

            var polygon = new gPolygon(new gVertex(1, 1), new gVertex(5, 3), new gVertex(2, 8));
            // The vertices give x from 1 to 5 and y from 1 to 8, so the box is 4 by 7.
            Assert.Equal(4, polygon.BoundingBox.Width, 9);
            Assert.Equal(7, polygon.BoundingBox.Height, 9);
        }

        [Fact]
        public void AddedLayerReportsToTheDocumentUntilRemoved()
        {
            var doc = new gDocument();
            var layer = new gLayer("SECTION");
            int count = 0;
            doc.OnEntityOperation += (s, e) => count++;
            doc.Add(layer);
            layer.Add(new gCircle(new gVertex(0, 0), 3));
            doc.Remove(layer);
            layer.Add(new gTriangle(new gVertex(0, 0), new gVertex(1, 0), new gVertex(0, 1)));
            // Only the circle's ADDING/ADDED pair is counted; the triangle is added after the
            // layer left the document.
            Assert.Equal(2, count);
            Assert.Equal(-3, layer.BoundingBox.Left);
        }

        [Fact]
        public void ForwardedOperationsCarryTheNameOfTheirLayer()
        {
            var doc = new gDocument();
            var layer = new gLayer("SECTION");
            var names = new List<string>();
            doc.Add(layer);
            // The handler is subscribed after doc.Add, so only the circle's two events and the
            // clear's two are captured.
            doc.OnEntityOperation += (s, e) => names.Add(e.LayerName);
            layer.Add(new gCircle(new gVertex(0, 0), 3));
            layer.Clear();
            Assert.Equal(new[] { "SECTION", "SECTION", "SECTION", "SECTION" }, names.ToArray());
        }
    }
}
