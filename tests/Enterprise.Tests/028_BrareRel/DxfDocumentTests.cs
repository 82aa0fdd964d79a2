/*
 * Tests DxfDocument reading and writing of DXF profiles. Group-code text is written to temporary
 * files and read with ReadDXFProfile into the entity list EL, then each entity's kind, ends,
 * centre, radius, layer and text are checked. The cases cover polyline vertices split into lines
 * and bulge arcs, a write-and-read round trip (once under a comma-decimal culture), colour-123
 * markers, the missing-file result, layer filtering and drawing to a bitmap. WriteProfile is
 * shared by several tests. DarkPixels counts pixels under half brightness to show that something
 * was drawn.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using BrareRel;
using Xunit;

namespace Enterprise.Tests.BrareRelTests
{
    public class DxfDocumentTests
    {
        /// <summary>
        /// A profile as a drawing program writes it: a line with the top half circle over it, a closed
        /// polyline whose right side is an outward half circle (bulge -1) and a text.
        /// </summary>
        internal static string WriteProfile(TempDir dir)
        {
            // Group codes: 0 is the entity kind, 8 the layer, 10/20 and 11/21 the first and second
            // points, and 40 the radius or text height. Codes 50/51 are the arc's start and end
            // angles, 42 the bulge, and 1 the text value. On POLYLINE, 66 marks that vertices
            // follow and 70 = 1 closes the outline.
            string[] codes =
            {
                "0", "SECTION", "2", "HEADER", "0", "ENDSEC",
                "0", "SECTION", "2", "ENTITIES",
                "0", "LINE", "8", "PROFILE", "10", "0.0", "20", "0.0", "11", "100.0", "21", "0.0",
                "0", "ARC", "8", "PROFILE", "10", "50.0", "20", "0.0", "40", "50.0", "50", "0.0", "51", "180.0",
                "0", "POLYLINE", "8", "PROFILE", "66", "1", "70", "1",
                "0", "VERTEX", "8", "PROFILE", "10", "0.0", "20", "-10.0",
                "0", "VERTEX", "8", "PROFILE", "10", "100.0", "20", "-10.0", "42", "-1.0",
                "0", "VERTEX", "8", "PROFILE", "10", "100.0", "20", "-30.0",
                "0", "VERTEX", "8", "PROFILE", "10", "0.0", "20", "-30.0",
                "0", "SEQEND",
                "0", "TEXT", "8", "NOTES", "10", "10.0", "20", "5.0", "40", "3.5", "1", "P1",
                "0", "ENDSEC", "0", "EOF"
            };
            // Returns the path of the written file, which callers hand to ReadDXFProfile.
            return dir.File("profile.dxf", string.Join("\r\n", codes) + "\r\n");
        }

        [Fact]
        public void ReadsTheProfileAndWritesItBack()
        {
            using (var dir = new TempDir())
            {
                var doc = new DxfDocument();
                // Zero means the file was read; the missing-file test expects -1.
                Assert.Equal(0, doc.ReadDXFProfile(WriteProfile(dir)));

                TEntity[] ents = doc.EL.ToArray();
                // Seven entities: the LINE, the ARC, the four polyline sides in vertex order with
                // the bulge side as an arc, and the TEXT.
                Assert.Equal(new[] { TEntityTypeEnum.LINE_ID, TEntityTypeEnum.ARC_ID, TEntityTypeEnum.LINE_ID, TEntityTypeEnum.ARC_ID,
                                     TEntityTypeEnum.LINE_ID, TEntityTypeEnum.LINE_ID, TEntityTypeEnum.TEXT_ID }, ents.Select(e => e.ID).ToArray());
                // The ARC runs counterclockwise from its start angle: (100,0) to (0,0) about (50,0).
                Assert.Equal(100, ents[1].X1, 6);
                Assert.Equal(0, ents[1].X2, 6);
                // Centre x 50 and radius 50 come straight from codes 10 and 40.
                Assert.Equal(50, ents[1].Xc, 6);
                Assert.Equal(50, ents[1].R, 6);
                // The bulge -1 side becomes a half circle of radius 10 about (100,-20), stored from (100,-30) to (100,-10).
                Assert.Equal(10, ents[3].R, 6);
                // A bulge is tan of a quarter of the included angle, so -1 is a clockwise half
                // circle. The chord from (100,-10) to (100,-30) is 20 long, which gives radius 10
                // about its midpoint (100,-20). Going clockwise downward, the arc swells to x =
                // 110.
                Assert.Equal(100, ents[3].Xc, 6);
                Assert.Equal(-20, ents[3].Yc, 6);
                Assert.Equal(-30, ents[3].Y1, 6);
                // The closing side runs from the last vertex back to the first.
                Assert.Equal(new[] { 0.0, -30, 0, -10 }, new[] { ents[5].X1, ents[5].Y1, ents[5].X2, ents[5].Y2 });
                // The text keeps its value and its own layer NOTES, separate from the PROFILE
                // entities.
                Assert.Equal("P1", ents[6].Text);
                Assert.Equal("NOTES", ents[6].Layer);

                // GetLimits sets xmin..ymax from all entities. ymax 50 is the top of the first arc
                // at (50,50), not one of its ends. xmax 110 is the bulge arc reaching 100 + 10.
                doc.EL.GetLimits();
                Assert.Equal(new[] { 0.0, -30, 110, 50 }, new[] { doc.EL.xmin, doc.EL.ymin, doc.EL.xmax, doc.EL.ymax }.Select(v => System.Math.Round(v, 6)).ToArray());

                // The list is written to a new path with Append false, then read back by a fresh
                // document.
                string copy = Path.Combine(dir.Path, "copy.dxf");
                TentitiesList list = doc.EL;
                doc.WriteDXF(copy, ref list, Append: false);
                var again = new DxfDocument();
                Assert.Equal(0, again.ReadDXFProfile(copy));
                TEntity[] read = again.EL.ToArray();
                Assert.Equal(ents.Select(e => e.ID), read.Select(e => e.ID));
                // Ends must match to three decimals and layers exactly, so the written numbers
                // keep at least that precision.
                for (int i = 0; i < ents.Length; i++)
                {
                    Assert.Equal(ents[i].X1, read[i].X1, 3);
                    Assert.Equal(ents[i].Y1, read[i].Y1, 3);
                    Assert.Equal(ents[i].X2, read[i].X2, 3);
                    Assert.Equal(ents[i].Y2, read[i].Y2, 3);
                    Assert.Equal(ents[i].Layer, read[i].Layer);
                }
                Assert.Equal("P1", read[6].Text);
            }
        }

        [Fact]
        public void TextAfterAnArcKeepsNoRotation()
        {
            using (var dir = new TempDir())
            {
                // Start and end angles 30 and 150 belong to the arc, and the TEXT that follows has
                // no code 50 of its own.
                string[] codes =
                {
                    "0", "SECTION", "2", "ENTITIES",
                    "0", "ARC", "8", "PROFILE", "10", "50.0", "20", "0.0", "40", "50.0", "50", "30.0", "51", "150.0",
                    "0", "TEXT", "8", "NOTES", "10", "10.0", "20", "5.0", "40", "3.5", "1", "P1",
                    "0", "ENDSEC", "0", "EOF"
                };
                var doc = new DxfDocument();
                Assert.Equal(0, doc.ReadDXFProfile(dir.File("arc_text.dxf", string.Join("\r\n", codes) + "\r\n")));
                // The text has no code 50, so it is not turned by the arc's start angle.
                Assert.Equal(0, doc.EL.Single(e => e.ID == TEntityTypeEnum.TEXT_ID).R);
            }
        }

        [Fact]
        public void ArcWrittenUnderADecimalCommaCultureReadsBack()
        {
            // The culture is saved first and restored in finally, so a failing assertion does not
            // leave it changed for other tests.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            using (var dir = new TempDir())
            {
                try
                {
                    string[] codes =
                    {
                        "0", "SECTION", "2", "ENTITIES",
                        "0", "ARC", "8", "PROFILE", "10", "0.0", "20", "0.0", "40", "10.0", "50", "12.5", "51", "100.25",
                        "0", "ENDSEC", "0", "EOF"
                    };
                    var doc = new DxfDocument();
                    Assert.Equal(0, doc.ReadDXFProfile(dir.File("arc.dxf", string.Join("\r\n", codes) + "\r\n")));
                    TEntity arc = doc.EL.Single();

                    // Only the write runs under it-IT, where the decimal separator is a comma. The
                    // read runs in the saved culture, so matching ends show the written numbers
                    // are not in the comma form.
                    System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
                    string copy = Path.Combine(dir.Path, "copy.dxf");
                    TentitiesList list = doc.EL;
                    doc.WriteDXF(copy, ref list, Append: false);
                    // Restored before the read so that only the writer sees it-IT.
                    System.Globalization.CultureInfo.CurrentCulture = culture;

                    var again = new DxfDocument();
                    Assert.Equal(0, again.ReadDXFProfile(copy));
                    TEntity read = again.EL.Single();
                    // Angles 12.5 and 100.25 on radius 10 give ends that are not whole numbers, so
                    // the decimal part of each coordinate is compared.
                    Assert.Equal(arc.X1, read.X1, 3);
                    Assert.Equal(arc.Y1, read.Y1, 3);
                    Assert.Equal(arc.X2, read.X2, 3);
                    Assert.Equal(arc.Y2, read.Y2, 3);
                }
                finally
                {
                    System.Globalization.CultureInfo.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public void ColourNumber123MarksAReferenceCircleAndBox()
        {
            using (var dir = new TempDir())
            {
                // The circle and the closed polyline both carry colour 123 under code 62, and the
                // circle also has the line type CONTINUOUS under code 6.
                string[] codes =
                {
                    "0", "SECTION", "2", "ENTITIES",
                    "0", "CIRCLE", "8", "PROFILE", "6", "CONTINUOUS", "62", "123", "10", "5.0", "20", "5.0", "40", "1.0",
                    "0", "POLYLINE", "8", "PROFILE", "62", "123", "66", "1", "70", "1",
                    "0", "VERTEX", "8", "PROFILE", "10", "0.0", "20", "0.0",
                    "0", "VERTEX", "8", "PROFILE", "10", "2.0", "20", "0.0",
                    "0", "VERTEX", "8", "PROFILE", "10", "2.0", "20", "2.0",
                    "0", "VERTEX", "8", "PROFILE", "10", "0.0", "20", "2.0",
                    "0", "SEQEND",
                    "0", "ENDSEC", "0", "EOF"
                };
                var doc = new DxfDocument();
                Assert.Equal(0, doc.ReadDXFProfile(dir.File("marker.dxf", string.Join("\r\n", codes) + "\r\n")));
                // The colour comes from code 62, not from the line type name under code 6.
                Assert.Single(doc.EL, e => e.ID == TEntityTypeEnum.FCIRCLE_ID);
                // The closed four-vertex outline in colour 123 becomes one BOX from (0,0) to
                // (2,2), in place of four lines.
                TEntity box = doc.EL.Single(e => e.ID == TEntityTypeEnum.BOX_ID);
                Assert.Equal(new[] { 0.0, 0, 2, 2 }, new[] { box.X1, box.Y1, box.X2, box.Y2 });
            }
        }

        [Fact]
        public void MissingFileGivesTheMissMarker()
        {
            var doc = new DxfDocument();
            // A path that does not exist gives -1, yet EL is still filled.
            Assert.Equal(-1, doc.ReadDXFProfile(Path.Combine(Path.GetTempPath(), "no_such_profile.dxf")));
            // The words are drawn with lines on layer "0".
            Assert.NotEmpty(doc.EL);
            Assert.All(doc.EL, e => Assert.Equal("0", e.Layer));
        }

        [Fact]
        public void LayerFilterKeepsOnlyThatLayer()
        {
            using (var dir = new TempDir())
            {
                var doc = new DxfDocument();
                // The last argument names the one layer kept, so of the profile only the NOTES
                // text passes. The second and third arguments stay false and empty.
                doc.ReadDXFProfile(WriteProfile(dir), false, "", "NOTES");
                Assert.Equal(new[] { TEntityTypeEnum.TEXT_ID }, doc.EL.Select(e => e.ID).ToArray());
            }
        }

        [Fact]
        public void DrawsTheProfileToAnImage()
        {
            // The ini and message files are set up for the drawing code and disposed after the
            // temporary folder.
            using (new BrareRelIni())
            using (var dir = new TempDir())
            {
                string file = WriteProfile(dir);
                // The image takes the requested 220 x 120 size, and more than 200 dark pixels
                // counts as the outline being drawn.
                using (var image = (Bitmap)new DxfDocument().CreateImageFromFile(file, 220, 120, false, false, false, 0))
                {
                    Assert.Equal(220, image.Width);
                    Assert.Equal(120, image.Height);
                    Assert.True(DarkPixels(image) > 200, "dark pixels: " + DarkPixels(image));
                }

                // Drawn straight into a caller's graphics in a 50 x 25 mm frame (189 x 94 pixels at 96 dpi), mirrored left to right.
                using (var bmp = new Bitmap(220, 120))
                using (var g = Graphics.FromImage(bmp))
                {
                    new DxfDocument().DrawDXFProfileDirectly(g, 0, 0, 50, 25, file, false, true, false, 0);
                    Assert.True(DarkPixels(bmp) > 200, "dark pixels: " + DarkPixels(bmp));
                }
            }
        }
    

        /// <summary>
        /// Scans every column and row and counts pixels whose brightness is below 0.5.
        /// </summary>
        private static int DarkPixels(Bitmap image)
        {
            int dark = 0;
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                    if (image.GetPixel(x, y).GetBrightness() < 0.5f)
                        dark++;
            return dark;
        }
    }
}
