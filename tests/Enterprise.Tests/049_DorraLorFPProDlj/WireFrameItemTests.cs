using System.Drawing;
using DorraLor.FPPro.Dlj;
using DorraLor.FPPro.Dlj.Drawing;
using Xunit;

namespace Enterprise.Tests.Dlj
{
    public class WireFrameItemTests
    {
        private static bool DarkNear(Bitmap bmp, int x, int y)
        {
            for (int i = x - 2; i <= x + 2; i++)
                for (int j = y - 2; j <= y + 2; j++)
                    if (bmp.GetPixel(i, j).GetBrightness() < 0.5f)
                        return true;
            return false;
        }

        /// <summary>
        /// Draws one arc of radius 40 about (50,50), pen width 30, in a 90 by 100 area of a 100 by
        /// 110 picture. Its circle spans 10..90 on both axes, so the drawing is at scale 1 with y
        /// flipped and centred in the 100 high area: the point (x, y) lands on pixel (x, 95 - y).
        /// </summary>
        private static Bitmap DrawArc(double x1, double y1, double x2, double y2)
        {
            var item = new DljJobItemInfo(new DljJobItem { IsSquare = new byte[1] });
            item.AddPrm(new DljEntity { ID = 2, PenWidth = 30, X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Xc = 50, Yc = 50, R = 40 });
            var bmp = new Bitmap(100, 110);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                gr.Clear(Color.White);
                new WireFrameItem(item).Draw(gr, 90, 100, false, false, false, false, true);
            }
            return bmp;
        }

        [Fact]
        public void Draw_StartsAnArcAtTheAngleOfItsStartPoint()
        {
            // Radius 40 about (50,50), from 30 degrees to the top of the circle at 90 degrees.
            using (Bitmap bmp = DrawArc(84.641016, 70, 50, 90))
            {
                // 60 degrees: (70, 84.6), inside the arc.
                Assert.True(DarkNear(bmp, 70, 10));
                // 104 degrees: (40.3, 88.8), past the top end of the arc.
                Assert.False(DarkNear(bmp, 40, 6));
            }
        }

        [Fact]
        public void Draw_SecondCallDrawsTheOutlineInTheSamePlace()
        {
            var item = new DljJobItemInfo(new DljJobItem { IsSquare = new byte[1] });
            var component = new DljComponentInfo(new DljPiece());
            component.AddVertex(new DljPoint { X = 60, Y = 60 });
            component.AddVertex(new DljPoint { X = 80, Y = 60 });
            component.AddVertex(new DljPoint { X = 80, Y = 80 });
            component.AddVertex(new DljPoint { X = 60, Y = 80 });
            item.AddComponent(component);
            // A line along y = 90 from x = 0 to 90 sets the bounds to 90 by 90.
            item.AddPrm(new DljEntity { ID = 1, X1 = 0, Y1 = 90, X2 = 90, Y2 = 90 });

            var wireFrame = new WireFrameItem(item);
            using (var bmp = new Bitmap(100, 110))
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                // In a 45 by 50 area the scale is 0.5 and the point (x, y) lands on pixel
                // (x / 2, 47.5 - y / 2), so the left side of the outline runs along pixel x 30.
                wireFrame.Draw(gr, 45, 50, false, false, false, false, true);
                gr.ResetTransform();
                gr.Clear(Color.White);
                wireFrame.Draw(gr, 45, 50, false, false, false, false, true);

                Assert.True(DarkNear(bmp, 30, 12));
            }
        }

        [Fact]
        public void Draw_EndsAnArcOnTheLeftOfItsCentre()
        {
            // Radius 40 about (50,50), from the right end of the circle at 0 degrees to its left
            // end at 180 degrees.
            using (Bitmap bmp = DrawArc(90, 50, 10, 50))
            {
                // 90 degrees: (50, 90), the top of the circle, halfway along the arc.
                Assert.True(DarkNear(bmp, 50, 5));
            }
        }

        [Fact]
        public void Draw_RunsAnArcWhoseEndAngleIsBelowItsStartAngleOnRoundTheCircle()
        {
            // Radius 40 about (50,50), from the top of the circle at 90 degrees on to 30 degrees.
            using (Bitmap bmp = DrawArc(50, 90, 84.641016, 70))
            {
                // 180 degrees: (10, 50), on the arc from 90 round to 390 degrees.
                Assert.True(DarkNear(bmp, 10, 45));
                // 60 degrees: (70, 84.6), between the end and the start.
                Assert.False(DarkNear(bmp, 70, 10));
            }
        }

        [Fact]
        public void Draw_WritesTextUprightBelowItsPoint()
        {
            // A lone vertex at (90,100) sets the bounds without drawing, so in a 90 by 100 area the
            // point (x, y) lands on pixel (x, 100 - y) and the text's point (20,50) on (20,50).
            var item = new DljJobItemInfo(new DljJobItem { IsSquare = new byte[1] });
            var component = new DljComponentInfo(new DljPiece());
            component.AddVertex(new DljPoint { X = 90, Y = 100 });
            item.AddComponent(component);
            item.AddPrm(new DljEntity { ID = 8, Xc = 20, Yc = 50, Text = "MMMM" });
            using (var bmp = new Bitmap(100, 110))
            {
                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    gr.Clear(Color.White);
                    new WireFrameItem(item).Draw(gr, 90, 100, false, false, false, false, true);
                }
                // The point is the text's top left, as DrawString takes it: the letters lie
                // below it on the picture, and nothing is drawn above it.
                Assert.True(DarkNear(bmp, 26, 56));
                Assert.False(DarkNear(bmp, 26, 45));
            }
        }
    }
}
