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

        [Fact]
        public void Draw_StartsAnArcAtTheAngleOfItsStartPoint()
        {
            var item = new DljJobItemInfo(new DljJobItem { IsSquare = new byte[1] });
            // Radius 40 about (50,50), from 30 degrees to the top of the circle at 90 degrees.
            item.AddPrm(new DljEntity { ID = 2, PenWidth = 30, X1 = 84.641016, Y1 = 70, X2 = 50, Y2 = 90, Xc = 50, Yc = 50, R = 40 });

            using (var bmp = new Bitmap(100, 110))
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                gr.Clear(Color.White);
                // The arc spans 10..90 on both axes, so the drawing is at scale 1 with y flipped
                // and centred in the 100 high area: the point (x, y) lands on pixel (x, 95 - y).
                new WireFrameItem(item).Draw(gr, 90, 100, false, false, false, false, true);

                // 60 degrees: (70, 84.6), inside the arc.
                Assert.True(DarkNear(bmp, 70, 10));
                // 104 degrees: (40.3, 88.8), past the top end of the arc.
                Assert.False(DarkNear(bmp, 40, 6));
            }
        }
    }
}
