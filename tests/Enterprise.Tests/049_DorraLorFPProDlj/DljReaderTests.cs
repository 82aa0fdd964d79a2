/*
 * Writes a small job file field by field in the binary layout the reader expects. It holds one
 * header and one item with two outline vertices, two pieces, one entity and one label. DljReader
 * then reads it back, and the test checks the decoded fields and the item-count loop. Helper
 * methods pad each text field with zero bytes to its fixed size.
 */
using System.IO;
using System.Text;
using DorraLor.FPPro.Dlj;
using Xunit;

namespace Enterprise.Tests.Dlj
{
    public class DljReaderTests
    {
        /// <summary>
        /// Copies the ASCII bytes into a zeroed buffer of the field size, so shorter strings end in
        /// zero padding; a string longer than the size makes GetBytes throw.
        /// </summary>
        private static void Text(BinaryWriter w, string s, int size)
        {
            byte[] b = new byte[size];
            Encoding.ASCII.GetBytes(s, 0, s.Length, b, 0);
            w.Write(b);
        }

        /// <summary>
        /// Each point is two eight-byte doubles, x then y.
        /// </summary>
        private static void Point(BinaryWriter w, double x, double y)
        {
            w.Write(x);
            w.Write(y);
        }

        [Fact]
        public void ReadsTheItemsOfAJobFile()
        {
            using (var dir = new TempDir())
            {
                string file = Path.Combine(dir.Path, "J01.DLJ");
                using (var w = new BinaryWriter(File.Create(file)))
                {
                    w.Write(new byte[17]);
                    // header: items, description, bar code, filler
                    w.Write((ushort)1); Text(w, "Villa", 100); Text(w, "0000000000017", 13); Text(w, "", 140);
                    // item: size, square, description, pieces, xmax, ymax, vertices, item, label, bar code, filler
                    w.Write(255u); w.Write((byte)1); Text(w, "Window", 100); w.Write((ushort)2);
                    // Writes the width and height as doubles, then vertex count 2 and item 1 as
                    // 16-bit values.
                    w.Write(1200.0); w.Write(1400.0); w.Write((short)2); w.Write((short)1);
                    Text(w, "W1", 20); Text(w, "123", 13); Text(w, "", 95);
                    Point(w, 0, 0); Point(w, 1200, 1400);
                    // pieces: type, vertices, id, bar code, filler; then their vertices
                    w.Write((ushort)1); w.Write((ushort)1); w.Write((short)7); Text(w, "G7", 20); Text(w, "", 6);
                    // The first piece declares one vertex, so one point follows its record; the
                    // second declares zero, so the entity header follows it directly.
                    Point(w, 10, 20);
                    w.Write((ushort)4); w.Write((ushort)0); w.Write((short)8); Text(w, "", 20); Text(w, "", 6);
                    // entity header: prm, quote, section, labels
                    w.Write(1); w.Write(0); w.Write(0); w.Write(1);
                    // An entity with ID 2, then eight doubles from 0 to 7; the assert below reads
                    // the last of them, 7, as R.
                    w.Write(2); w.Write(0); for (int i = 0; i < 8; i++) w.Write((double)i); Text(w, "A", 81);
                    Point(w, 5, 6); Text(w, "L1", 50);
                }

                var reader = new DljReader(file);
                Assert.Equal(1, reader.Header.ItemsNumber);
                Assert.Equal("Villa", reader.Header.JobDescription);
                // The header declares one item, so CanRead turns false after the first
                // GetNextItem.
                Assert.True(reader.CanRead());
                DljJobItemInfo item = reader.GetNextItem();
                Assert.False(reader.CanRead());

                Assert.True(item.IsSquare);
                Assert.Equal("Window", item.Description);
                Assert.Equal("W1", item.Label);
                Assert.Equal(1400.0, item.YMax);
                Assert.Equal(2, item.Vertices.Count);
                Assert.Equal(2, item.Components.Count);
                // Piece type 1 decodes as Glass, and type 4 as Unknown.
                Assert.Equal(DljPieceType.Glass, item.Components[0].Type);
                Assert.Equal(20f, item.Components[0].Vertices[0].Y);
                Assert.Equal(DljPieceType.Unknown, item.Components[1].Type);
                Assert.Single(item.PrmEntities);
                Assert.Equal(7.0, item.PrmEntities[0].R);
                Assert.Equal("L1", item.AssemblyLabels[0].Text);
                Assert.Equal(9, reader.Readcount);
            }
        }
    }
}
