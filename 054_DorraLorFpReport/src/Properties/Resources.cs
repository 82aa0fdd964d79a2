using System.Drawing;

namespace DorraLor.FpReport.Properties
{
    /// <summary>
    /// The images of the template chooser (SelectTempUC): the arrows that page to the previous and
    /// the next template. Drawn here, as the picture files are not part of the sources.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap previous
        {
            get { return Arrow(false); }
        }

        internal static Bitmap next
        {
            get { return Arrow(true); }
        }

        private static Bitmap Arrow(bool right)
        {
            Bitmap bmp = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                Point[] pts = right
                    ? new Point[] { new Point(8, 4), new Point(26, 16), new Point(8, 28) }
                    : new Point[] { new Point(24, 4), new Point(6, 16), new Point(24, 28) };
                g.FillPolygon(Brushes.Gray, pts);
            }
            return bmp;
        }
    }
}
