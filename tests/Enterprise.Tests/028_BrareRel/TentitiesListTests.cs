/*
 * Tests TentitiesList geometry. It covers building lines, ellipses, points and boxes, then
 * turning, mirroring, moving, scaling and relimiting them to the origin. It also covers cutting,
 * chaining, intersecting, orienting a layer by its local frame, and dimensions drawn by Quote.
 * Ends rounds an entity's two points to six decimals and adds 0.0, which turns a negative zero
 * into zero, and most tests compare it against expected arrays. Cut and ExtractChain are not
 * public and are reached by reflection. Tests that change CurrentCulture put it back in finally.
 */
using System.Globalization;
using System.Linq;
using BrareRel;
using Xunit;

namespace Enterprise.Tests.BrareRelTests
{
    public class TentitiesListTests
    {
        private static double[] Ends(TEntity e)
        {
            return new[] { e.X1, e.Y1, e.X2, e.Y2 }.Select(v => System.Math.Round(v, 6) + 0.0).ToArray();
        }

        [Fact]
        public void RotatesMirrorsTranslatesAndScales()
        {
            var list = new TentitiesList();
            list.CreateLine(0, 0, 10, 0, "A");
            list.CreateLine(0, 0, 0, 5, "B");

            // An empty layer acts on both layers A and B. False leaves the result where it falls:
            // A's (10,0) turns to (0,10), and B's (0,5) turns to (-5,0) with no shift to the
            // origin.
            list.Rotate(90, "", false);                  // a quarter turn about the origin
            Assert.Equal(new[] { 0.0, 0, 0, 10 }, Ends(list.First.Value));
            Assert.Equal(new[] { 0.0, 0, -5, 0 }, Ends(list.Last.Value));

            // Mirroring keeps the layer's lower-left corner; the list then goes back to the origin.
            list.Mirror(TEntitiesListMirroring.X, "B");
            // B spans x -5..0, so its ends swap within that span. The list's xmin of -5 is then
            // shifted to 0, which moves every entity by +5 and puts A at x = 5.
            Assert.Equal(new[] { 0.0, 0, 5, 0 }, Ends(list.Last.Value));
            Assert.Equal(new[] { 5.0, 0, 5, 10 }, Ends(list.First.Value));

            // Moved by (5,2) and then doubled about the origin: A's (5,0)-(5,10) becomes
            // (20,4)-(20,24), and B's (0,0)-(5,0) becomes (10,4)-(20,4).
            list.Translate(5, 2, "", false);
            list.Scale(2);
            Assert.Equal(new[] { 20.0, 4, 20, 24 }, Ends(list.First.Value));
            Assert.Equal(new[] { 10.0, 4, 20, 4 }, Ends(list.Last.Value));

            // A relimited half turn: the drawing turns over and ends at the origin.
            list.Rotate(180);
            // A half turn gives A (-20,-4)-(-20,-24) and B (-10,-4)-(-20,-4). Relimiting shifts by
            // (+20,+24) to the values checked.
            Assert.Equal(new[] { 0.0, 20, 0, 0 }, Ends(list.First.Value));
            Assert.Equal(new[] { 10.0, 20, 0, 20 }, Ends(list.Last.Value));
            // The limits now match the relimited drawing: width 10 from B and height 20 from A.
            Assert.Equal(new[] { 0.0, 0, 10, 20 }, new[] { list.xmin, list.ymin, list.xmax, list.ymax }.Select(v => System.Math.Round(v, 6)).ToArray());
        }

        [Fact]
        public void EllipseIsTurnedByTetaAndMovedToItsCentre()
        {
            // Two sample points make two half arcs of radius 20 about the origin, from (20,0) to
            // (-20,0) and back; a quarter turn sets their ends one above the other, and their
            // centre is moved to (100,50).
            var list = new TentitiesList();
            list.CreateEllipse(10, 20, 2, 90, 100, 50, 0, 0, "E");

            // One arc per sample point.
            Assert.Equal(2, list.Count);
            Assert.All(list, e => Assert.Equal(new[] { 100.0, 50 }, new[] { System.Math.Round(e.Xc, 6), System.Math.Round(e.Yc, 6) }));
            // Traced: (20,0) turns to (0,20) and moves to (100,70), while (-20,0) goes to
            // (100,30), so both ends of each arc sit at x = 100.
            Assert.All(list, e => Assert.Equal(100, e.X1, 6));
            Assert.All(list, e => Assert.Equal(100, e.X2, 6));
        }

        [Fact]
        public void EllipseKeptToTheFirstQuadrantIsCutTwice()
        {
            var list = new TentitiesList();
            list.CreateEllipse(10, 20, 2, 0, 0, 0, ConstEllispeType.CEH_QUADRANT_1, 0, "E");

            // Of the two half arcs only the part in the first quadrant remains, as one arc from
            // (20,0) to (0,20).
            TEntity arc = list.Single();
            Assert.Equal(new[] { 20.0, 0, 0, 20 }, Ends(arc));
        }

        [Fact]
        public void EllipseKeptToQuadrantsTwoToFourIsCutOncePerQuadrant()
        {
            // The two half arcs of radius 20 are cut at both axes; each quadrant keeps its quarter.
            var list = new TentitiesList();
            list.CreateEllipse(10, 20, 2, 0, 0, 0, ConstEllispeType.CEH_QUADRANT_2 | ConstEllispeType.CEH_QUADRANT_3 | ConstEllispeType.CEH_QUADRANT_4, 0, "E");

            // One arc per kept quadrant, in order 2, 3, 4, each counterclockwise: (0,20) to
            // (-20,0), (-20,0) to (0,-20), and (0,-20) to (20,0).
            Assert.Equal(new[] { new[] { 0.0, 20, -20, 0 }, new[] { -20.0, 0, 0, -20 }, new[] { 0.0, -20, 20, 0 } }, list.Select(Ends).ToArray());
        }

        [Fact]
        public void EllipseOfEightSamplePointsIsAClosedChainOfEightArcs()
        {
            // Sample points at every 45 degrees, e.g. (28.284271, 21.213203) at 45 for semi-axes 40 and 30;
            // each arc goes on from the radius that ends the one before.
            var list = new TentitiesList();
            list.CreateEllipse(30, 40, 8, 0, 0, 0, 0, 0, "E");

            TEntity[] arcs = list.ToArray();
            Assert.Equal(8, arcs.Length);
            // The first arc runs from the 0-degree sample (40,0) to the 45-degree one, where x =
            // 40·cos45 = 28.284271 and y = 30·sin45 = 21.213203.
            Assert.Equal(new[] { 40.0, 0, 28.284271, 21.213203 }, Ends(arcs[0]));
            // Each arc ends where the next begins, and the modulo checks that the eighth closes
            // onto the first.
            for (int i = 0; i < 8; i++)
                Assert.Equal(Ends(arcs[i]).Skip(2), Ends(arcs[(i + 1) % 8]).Take(2));
        }

        [Fact]
        public void EntityInsertedAfterTheLastOneGoesAtTheEnd()
        {
            var list = new TentitiesList();
            list.CreateLine(0, 0, 10, 0, "A");
            list.CreateLine(10, 0, 10, 10, "A");

            // Inserting after the last entity appends, so the count goes from 2 to 3.
            list.InsertEntity(list.Last.Value, TEntityTypeEnum.LINE_ID, 10, 10, 0, 10, 0, 0, 0, "", "A", false, 0, 0, 0, 0, 0);
            Assert.Equal(new[] { 10.0, 10, 0, 10 }, Ends(list.Last.Value));
            Assert.Equal(3, list.EntitiesNumber);
        }

        [Fact]
        public void PointIsDrawnAsADotOnItsPlace()
        {
            // Points (0,0), (50,50) and (100,100) fall about (5,196), (100,100) and (196,5) in a 200 x 200 image.
            var list = new TentitiesList();
            foreach (double v in new[] { 0.0, 50, 100 })
                list.AddEntity(TEntityTypeEnum.POINT_ID, v, v, 0, 0, 0, 0, 0, "", "P");
            using (var image = (System.Drawing.Bitmap)list.CreateImage(200, 200))
            {
                // A pixel counts as drawn below brightness 0.9, and its index is column + 200 ·
                // row.
                var drawn = Enumerable.Range(0, 200 * 200).Where(i => image.GetPixel(i % 200, i / 200).GetBrightness() < 0.9f).ToArray();
                Assert.InRange(drawn.Length, 3, 60);
                // Each point lands near the line where column plus row is about 201 (5+196,
                // 100+100, 196+5), and the range leaves room for the dot's size. The count of
                // 3..60 allows at least one pixel per point and no lines joining them.
                Assert.All(drawn, i => Assert.InRange(i % 200 + i / 200, 196, 206));
            }
        }

        [Fact]
        public void BoxWithBothCornersReversedIsFilled()
        {
            // The box from (100,50) back to (0,0), beside a line that sets the drawing's limits.
            var list = new TentitiesList();
            list.CreateLine(0, 0, 100, 100, "L");
            list.AddEntity(TEntityTypeEnum.BOX_ID, 100, 50, 0, 0, 0, 0, 0, "", "B");
            using (var image = (System.Drawing.Bitmap)list.CreateImage(200, 200))
                Assert.True(image.GetPixel(60, 170).GetBrightness() < 0.5f);
        }

        [Fact]
        public void CutKeepsThePartLeftOfTheLine()
        {
            var list = new TentitiesList();
            list.CreateLine(-10, 0, 10, 0, "A");
            list.CreateLine(-10, 5, -2, 5, "A");
            var cut = typeof(TentitiesList).GetMethod("Cut", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            // Returns true. The crossing line loses its part beyond x = 0, and the line lying
            // wholly at negative x stays as it was.
            Assert.True((bool)cut.Invoke(list, new object[] { 0.0, 1, false }));
            // Sorting on Y1 makes the check independent of the order the list is left in.
            Assert.Equal(new[] { new[] { -10.0, 0, 0, 0 }, new[] { -10.0, 5, -2, 5 } }, list.Select(Ends).OrderBy(e => e[1]).ToArray());
        }

        [Fact]
        public void ExtractChainOrdersPiecesJoinedAtBothEnds()
        {
            var list = new TentitiesList();
            list.CreateLine(0, 0, 10, 0, "A");
            list.CreateLine(10, 0, 10, 10, "A");
            list.CreateLine(-10, 0, 0, 0, "A");         // joins at the start end of the first piece
            var extract = typeof(TentitiesList).GetMethod("ExtractChain", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // The by-ref slots are read back from args after Invoke, and args[0] receives the
            // chain.
            var args = new object[] { new TentitiesList(), null, false, new LDPOINT(), new LDPOINT() };

            Assert.True((bool)extract.Invoke(list, args));
            // The piece joined at the first piece's start goes first, so the chain runs from
            // (-10,0) through (0,0) and (10,0) up to (10,10).
            Assert.Equal(new[] { new[] { -10.0, 0, 0, 0 }, new[] { 0.0, 0, 10, 0 }, new[] { 10.0, 0, 10, 10 } }, ((TentitiesList)args[0]).Select(Ends).ToArray());
            // The chained pieces are taken out of the source list, which ends empty.
            Assert.Equal(0, list.EntitiesNumber);
        }

        [Fact]
        public void IntersectsLinesAndArcsLimitedOrExtended()
        {
            var list = new TentitiesList();
            list.CreateLine(0, 0, 10, 0, "");
            list.CreateLine(5, -5, 5, 5, "");
            list.CreateLine(20, -5, 20, 5, "");
            list.Connect(10, 0, -10, 0, 1, "");           // upper half circle of radius 10 about the origin
            list.CreateLine(-20, 5, 20, 5, "");
            list.CreateLine(-20, -5, 20, -5, "");
            TEntity[] e = list.ToArray();

            // Limited keeps a crossing only within both segments' ends; here it is (5,0).
            INTERSECT_RESULT cross = list.Intersect(e[0], IntersectType.IM_LIMITED, e[1], IntersectType.IM_LIMITED);
            Assert.Equal(1, cross.Count);
            Assert.Equal(5, cross.Intersection[0].x, 6);
            Assert.Equal(0, cross.Intersection[0].y, 6);

            Assert.Equal(0, list.Intersect(e[0], IntersectType.IM_LIMITED, e[2], IntersectType.IM_LIMITED).Count);
            // x = 20 lies past the first segment's end at 10, so the crossing is found only with
            // that segment extended.
            INTERSECT_RESULT beyond = list.Intersect(e[0], IntersectType.IM_EXTENDED, e[2], IntersectType.IM_LIMITED);
            Assert.Equal(1, beyond.Count);
            Assert.Equal(20, beyond.Intersection[0].x, 6);

            INTERSECT_RESULT over = list.Intersect(e[4], IntersectType.IM_LIMITED, e[3], IntersectType.IM_LIMITED);
            Assert.Equal(2, over.Count);
            // y = 5 meets the radius-10 circle where x² = 100 - 25, so x = ±8.660254, both on the
            // upper half.
            Assert.Equal(new[] { -8.660254, 8.660254 }, over.Intersection.Select(p => System.Math.Round(p.x, 6)).OrderBy(x => x).ToArray());
            Assert.All(over.Intersection, p => Assert.Equal(5, p.y, 6));

            // Below the centre only the full circle is crossed.
            Assert.Equal(0, list.Intersect(e[5], IntersectType.IM_LIMITED, e[3], IntersectType.IM_LIMITED).Count);
            // The extended arc is its whole circle, which y = -5 also meets at x = ±8.660254.
            Assert.Equal(2, list.Intersect(e[5], IntersectType.IM_LIMITED, e[3], IntersectType.IM_EXTENDED).Count);
        }

        [Fact]
        public void OrientAndMoveTurnsTheLayerAndPutsItsOriginOnTheGivenPoint()
        {
            // A layer's entities and its frame markers must lie next to each other in the list.
            var list = new TentitiesList();
            list.CreateLine(0, 0, 0, 50, "OTHER");
            list.CreateLine(0, 0, 30, 0, "S");
            list.CreateLine(30, 0, 30, 10, "S");
            list.AddLocalCoordinateSystem("S");

            // The quarter turn and the move by DH and DI act on layer S alone, and the frame's
            // origin ends at (100,40).
            list.OrientAndMove(new ROTOTRAS { Rot90 = 1, DH = 100, DI = 40 }, "S");

            var cs = new TCoordinateSystem(0, 0, 1, 0, 0, 1);
            Assert.True(list.GetLocalCoordinateSystem(ref cs, "S"));
            Assert.Equal(100, cs.Ox, 6);
            Assert.Equal(40, cs.Oy, 6);
            // First.Next is the first S line, 30 long along x before the turn.
            TEntity side = list.First.Next.Value;
            Assert.Equal(side.X1, side.X2, 6);                  // the 30-long side now stands upright
            Assert.Equal(30, System.Math.Abs(side.Y2 - side.Y1), 6);
            Assert.Equal(new[] { 0.0, 0, 0, 50 }, Ends(list.Single(x => x.Layer == "OTHER")));
        }

        [Fact]
        public void HorizontalQuoteDrawsItsLinesAndTheMeasuredValue()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The invariant culture makes the dimension text use a decimal point.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var start = new LDPOINT { x = 0, y = 0 };
                var end = new LDPOINT { x = 125, y = 0 };
                var list = new TentitiesList();
                // Horizontal dimension from (0,0) to (125,0) at offset 20: the text is the length
                // with one decimal, and a line rises 20 from each end.
                new Quote((int)MDITipoAcotacion.DIMENS_HOR_PPIO, start, end, 20).CreateQuote(list);

                Assert.Equal("125.0", list.Single(e => e.ID == TEntityTypeEnum.TEXT_ID).Text);
                Assert.Contains(list, e => e.ID == TEntityTypeEnum.LINE_ID && Ends(e).SequenceEqual(new[] { 0.0, 0, 0, 20 }));
                Assert.Contains(list, e => e.ID == TEntityTypeEnum.LINE_ID && Ends(e).SequenceEqual(new[] { 125.0, 0, 125, 20 }));

                // The facade form, without arrowheads, draws the same measure.
                var facade = new TentitiesList();
                new Quote((int)DrawQuote.Vertical_Left_External, start, new LDPOINT { x = 0, y = 42.25 }, -15).CreateQuote(ToDrawEntityList: facade, createFinalLine: true, createArrow: false, arrowSize: 4, textHeight: 2.5, rotateText: 270);
                // 42.25 is shown to one decimal as 42.3.
                Assert.Equal("42.3", facade.Single(e => e.ID == TEntityTypeEnum.TEXT_ID).Text);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ArcQuoteDrawsTheArcAboutItsCentre()
        {
            // A quarter arc of radius 10 from (10,0) round to (0,10) about the origin.
            var list = new TentitiesList();
            new Quote((int)MDITipoAcotacion.DIMENS_ARCO, new LDPOINT { x = 0, y = 0 }, new LDPOINT { x = 0, y = 10 }, new LDPOINT { x = 10, y = 0 }).CreateQuote(list);

            TEntity arc = list.Single(e => e.ID == TEntityTypeEnum.ARC_ID);
            // Radius 10 is the distance from the centre (0,0) to either point.
            Assert.Equal(10, arc.R, 6);
            Assert.Equal(new[] { 0.0, 0 }, new[] { System.Math.Round(arc.Xc, 6) + 0.0, System.Math.Round(arc.Yc, 6) + 0.0 });
        }
    }
}
