/*
 * Draws step-by-step constructions of circular arcs on a picture box, using profile values from
 * the current job's string items. Each button handler loads the job data through
 * FppFileManagerClass and picks one FPR_STRING item by list position or by id. button2 and button3
 * draw straight from the raw values; the other buttons pass the item to DrawArcCut, which scales
 * Values from index 12 in place to fit the box and dispatches on ValuesNumber to Draw48Case,
 * Draw60Case or Draw72Case. Those methods turn (x, y, sagitta) triples into chords and hand them
 * to ComputeArcEdge or Draw48Case2Edge, which find the radius and centre, then draw helper lines,
 * markers, the arc and a label. Drawing goes straight to the control surface with Thread.Sleep
 * pauses between steps, so a repaint of the picture box wipes it, and the static _pen and maxY are
 * shared by all instances.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DorraLor.Core.FPPro;
using FppFileManager;
using BrareRel;

namespace DorraLor.FpReport.Forms
{
    public partial class arcTest : Form
    {
        /// <summary>
        /// Builds only the controls, leaving the picture box without an image until a button draws
        /// on it.
        /// </summary>
        public arcTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets im as the picture box's Image; anything later drawn through CreateGraphics lies
        /// over that image and disappears when the control repaints from it.
        /// </summary>
        public arcTest(Image im)
        {
            InitializeComponent();
            pbxDraw.Image = im;
        }

        private void test_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws both arcs of the job's first string item from the raw values, without DrawArcCut.
        /// The [0] index throws when the job has no FPR_STRING items. After the clear, nothing else
        /// is drawn unless ValuesNumber is 48 and the tolerance check on Values[41] passes.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // The Graphics comes from the control, so strokes go straight to the screen and are
            // not stored in pbxDraw.Image.
            var g = pbxDraw.CreateGraphics();
            g.CompositingQuality = CompositingQuality.HighQuality;
            bool bNoMsg = true;
            // Each click builds a new FppFileManagerClass from the job path, the job name and the
            // bmp folder under the temporary path, then keeps only items whose readerType is
            // FPR_STRING.
            var stringItems = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList();

            var lsa = stringItems[0];
            g.Clear(Color.LightCyan);
            // MathUtility.CheckTolerance with ToleranceCheckTypeEnum.MORE compares Values[41]
            // against 0 with tolerance 0.01, and that result together with a count of 48 decides
            // whether the construction runs at all.
            if (lsa.ValuesNumber == 48 &&
                MathUtility.CheckTolerance(lsa.Values[41], 0, ToleranceCheckTypeEnum.MORE, 0.01))
            {
                var cx = new PointF();
                var cy = new PointF();
                double ratio = 0;
                double maxX = 0;
                double maxY = 0;
                // Reads x at i and y at i+1 for i = 12, 15, ..., 45, the twelve triples from index
                // 12, to find how far the drawing extends in each direction.
                for (var i = 12; i < 48; i += 3)
                {
                    maxX = Math.Max(maxX, lsa.Values[i]);
                    maxY = Math.Max(maxY, lsa.Values[i + 1]);
                }
                // ratio is the smaller of width/maxX and height/maxY, so both extents fit. For
                // example, width 800, height 600, maxX 200 and maxY 100 give min(4, 6) = 4. The
                // int Width divided by a double is a double division.
                ratio = (pbxDraw.Width / maxX);
                ratio = Math.Min(ratio, (pbxDraw.Height / maxY));
                // cx and cy are the ends of the black straight segment drawn first; cy is also the
                // first end of the red chord.
                cx.X = (float)(lsa.Values[39] * ratio);
                cx.Y = (float)(lsa.Values[40] * ratio);
                cy.X = (float)(lsa.Values[42] * ratio);
                cy.Y = (float)(lsa.Values[43] * ratio);
                // reale here holds the scaled arc height (sagitta) and ira the radius, from r =
                // (s² + (d/2)²) / (2s). For s = 2 and chord d = 8 this gives r = (4 + 16) / 4 = 5.
                // A Values[44] of 0 makes the denominator 0, and float division then gives an
                // infinite or NaN radius.
                var reale = Math.Abs(lsa.Values[44] * ratio);
                var distance = Vector.DistanceIndouble(lsa.Values[42] * ratio, lsa.Values[43] * ratio,
                    lsa.Values[45] * ratio, lsa.Values[46] * ratio, 0.01);
                var ira = (reale * reale + ((distance / 2) * (distance / 2))) / (2 * reale);
                // Each half-second Sleep blocks the UI thread between strokes, so the construction
                // appears on screen one step at a time.
                System.Threading.Thread.Sleep(500);
                g.DrawLine(Pens.Black, cx, cy);
                var pt2 = new PointF();
                pt2.X = (float)(lsa.Values[45] * ratio);
                pt2.Y = (float)(lsa.Values[46] * ratio);
                System.Threading.Thread.Sleep(500);
                // The red line is the chord from cy to pt2; its midpoint anchors the gray
                // cross-hair drawn next.
                g.DrawLine(Pens.Red, cy, pt2);
                var middleX = (cy.X + pt2.X) / 2;
                var middleY = (pt2.Y + cy.Y) / 2;
                g.DrawLine(Pens.LightGray, new PointF(0, middleY), new PointF(pbxDraw.Width, middleY));
                g.DrawLine(Pens.LightGray, new PointF(middleX, 0), new PointF(middleX, pbxDraw.Height));
                System.Threading.Thread.Sleep(500);
                PointF waveLenght = new PointF();
                // waveLenght is the half-chord vector from the midpoint to cy, with Y flipped to
                // point up. Math.Atan of its slope gives an angle in (-90°, 90°), so when cy lies
                // left of the midpoint the angle describes the opposite vector. A vertical chord
                // gives ±90°.
                waveLenght.X = cy.X - middleX;
                waveLenght.Y = middleY - cy.Y;
                var angl = (float)MathUtility.ConvertFromRadiansToDegree(Math.Atan(waveLenght.Y / waveLenght.X));
                // sagitta is the radius minus the arc height, which is the distance from the chord
                // midpoint to the centre: 5 − 2 = 3 with the numbers above.
                var sagitta = (float)ira - (float)reale; ;
                // m rotates 90° about the chord midpoint. The BlueViolet segment of length sagitta
                // along the chord direction is drawn once plain and once through m, which shows it
                // turned onto the chord's perpendicular.
                var m = new Matrix();
                m.RotateAt(90, new PointF(middleX, middleY));
                var eCatX = sagitta * (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians(angl));
                var eCatY = sagitta * (float)Math.Sin(MathUtility.ConvertFromDegreeToRadians(angl));
                var pt4 = new PointF(eCatX + middleX, middleY - eCatY);
                g.DrawLine(Pens.BlueViolet, new PointF(middleX, middleY), pt4);
                g.Transform = m;
                g.DrawLine(Pens.BlueViolet, new PointF(middleX, middleY), pt4);
                g.ResetTransform();

                // Transforming a one-line path by m gives the rotated end point as numbers.
                // PathPoints[1] is the end of that line, and it serves as the centre for the
                // circle and the arc.
                var r = new GraphicsPath();
                r.AddLine(new PointF(middleX, middleY), pt4);
                r.Transform(m);
                var newPt4 = r.PathPoints[1];
                PointF newPt3 = new PointF();
                // newPt3 applies the 90° rotation formula by hand, with the vertical offset
                // measured upward. With cos 90° ≈ 0 and sin 90° = 1, X reduces to middleX +
                // |middleY − pt4.Y| and Y to middleY + (pt4.X − middleX). It is only drawn as a
                // DarkGreen comparison line.
                newPt3.X = middleX + Math.Abs((pt4.X - middleX) * (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians(90)) - (middleY - pt4.Y) * (float)Math.Sin(MathUtility.ConvertFromDegreeToRadians(90)));
                newPt3.Y = middleY + ((pt4.X - middleX) * (float)Math.Sin(MathUtility.ConvertFromDegreeToRadians(90)) + (middleY - pt4.Y) * (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians(90)));
                g.DrawLine(Pens.DarkGreen, new PointF(middleX, middleY), newPt3);
                System.Threading.Thread.Sleep(500);
                g.DrawLine(Pens.LightGray, new PointF(0, newPt4.Y), new PointF(pbxDraw.Width, newPt4.Y));
                g.DrawLine(Pens.LightGray, new PointF(newPt4.X, 0), new PointF(newPt4.X, pbxDraw.Height));
                System.Threading.Thread.Sleep(500);
                // The bounding square is centred on newPt4 with side 2·ira, but Size gets (int)ira
                // * 2, which truncates before doubling: an ira of 25.7 gives 50, not 51.4.
                g.DrawEllipse(Pens.Chocolate,
                    new RectangleF(new PointF(newPt4.X - (float)ira, newPt4.Y - (float)ira),
                        new Size((int)ira * 2, (int)ira * 2)));
                // ind1 compares pt2 with the centre and ind2 compares cy with the centre. The Atan
                // angle of the first, plus 180, becomes the start angle. The second, subtracted
                // from 360, becomes the end angle, and endAngl then turns into the sweep from
                // start to end.
                float ind1X = newPt4.X - pt2.X;
                float ind1Y = newPt4.Y - pt2.Y;
                float ind2X = cy.X - newPt4.X;
                float ind2Y = newPt4.Y - cy.Y;
                var startAngl = MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y / ind1X));
                startAngl = startAngl + 180;
                var endAngl = 360 - MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind2Y / ind2X));
                endAngl = endAngl - startAngl;
                System.Threading.Thread.Sleep(500);
                // Graphics.DrawArc takes degrees measured clockwise from the positive x-axis on
                // screen, and a positive sweep runs clockwise.
                g.DrawArc(Pens.Black,
                    new RectangleF(new PointF(newPt4.X - (float)ira, newPt4.Y - (float)ira),
                        new Size((int)ira * 2, (int)ira * 2)), (float)startAngl, (float)endAngl);

                // The second half repeats the construction for the arc stored at indices 12–19. It
                // draws a segment from (12, 13) to (15, 16), then a chord from there to (18, 19)
                // with its sagitta from Values[17]. This pass draws no DarkGreen comparison line.
                var p1_arco1 = new PointF();
                var p2_arco1 = new PointF();

                p1_arco1.X = (float)(lsa.Values[12] * ratio);
                p1_arco1.Y = (float)(lsa.Values[13] * ratio);


                p2_arco1.X = (float)(lsa.Values[15] * ratio);
                p2_arco1.Y = (float)(lsa.Values[16] * ratio);
                var reale_arco1 = Math.Abs(lsa.Values[17] * ratio);
                var distance_arco1 = Vector.DistanceIndouble(lsa.Values[15] * ratio, lsa.Values[16] * ratio,
                    lsa.Values[18] * ratio, lsa.Values[19] * ratio, 0.01);
                var ira_arco1 = (reale_arco1 * reale_arco1 + ((distance_arco1 / 2) * (distance_arco1 / 2))) / (2 * reale_arco1);
                System.Threading.Thread.Sleep(500);
                g.DrawLine(Pens.Black, p1_arco1, p2_arco1);
                var p3_arco1 = new PointF();
                p3_arco1.X = (float)(lsa.Values[18] * ratio);
                p3_arco1.Y = (float)(lsa.Values[19] * ratio);
                System.Threading.Thread.Sleep(500);
                g.DrawLine(Pens.Red, p2_arco1, p3_arco1);

                var middleX_arco1 = (p2_arco1.X + p3_arco1.X) / 2;
                var middleY_arco1 = (p3_arco1.Y + p2_arco1.Y) / 2;
                g.DrawLine(Pens.LightGray, new PointF(0, middleY_arco1), new PointF(pbxDraw.Width, middleY_arco1));
                g.DrawLine(Pens.LightGray, new PointF(middleX_arco1, 0), new PointF(middleX_arco1, pbxDraw.Height));
                System.Threading.Thread.Sleep(500);
                PointF waveLenght_arco1 = new PointF();
                waveLenght_arco1.X = p2_arco1.X - middleX_arco1;
                waveLenght_arco1.Y = middleY_arco1 - p2_arco1.Y;
                var angl_arco1 = (float)MathUtility.ConvertFromRadiansToDegree(Math.Atan(waveLenght_arco1.Y / waveLenght_arco1.X));
                var sagitta_arco1 = (float)ira_arco1 - (float)reale_arco1; ;
                var m_arco1 = new Matrix();
                m_arco1.RotateAt(90, new PointF(middleX_arco1, middleY_arco1));
                var eCatX_arco1 = sagitta_arco1 * (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians(angl_arco1));
                var eCatY_arco1 = sagitta_arco1 * (float)Math.Sin(MathUtility.ConvertFromDegreeToRadians(angl_arco1));
                var pt4_arco1 = new PointF(eCatX_arco1 + middleX_arco1, middleY_arco1 - eCatY_arco1);
                g.DrawLine(Pens.BlueViolet, new PointF(middleX_arco1, middleY_arco1), pt4_arco1);
                g.Transform = m_arco1;
                g.DrawLine(Pens.BlueViolet, new PointF(middleX_arco1, middleY_arco1), pt4_arco1);
                g.ResetTransform();


                var rElem = new GraphicsPath();
                rElem.AddLine(new PointF(middleX_arco1, middleY_arco1), pt4_arco1);
                rElem.Transform(m_arco1);
                var newPt4_arco1 = rElem.PathPoints[1];
                System.Threading.Thread.Sleep(500);
                g.DrawLine(Pens.LightGray, new PointF(0, newPt4_arco1.Y), new PointF(pbxDraw.Width, newPt4_arco1.Y));
                g.DrawLine(Pens.LightGray, new PointF(newPt4_arco1.X, 0), new PointF(newPt4_arco1.X, pbxDraw.Height));
                System.Threading.Thread.Sleep(500);

                g.DrawEllipse(Pens.Chocolate,
                    new RectangleF(new PointF(newPt4_arco1.X - (float)ira_arco1, newPt4_arco1.Y - (float)ira_arco1),
                        new Size((int)ira_arco1 * 2, (int)ira_arco1 * 2)));
                // Here the start angle comes from p3_arco1, the far end of the chord, and the end
                // angle from p2_arco1, matching the roles pt2 and cy have in the first arc.
                float ind1X_arco1 = newPt4_arco1.X - p3_arco1.X;
                float ind1Y_arco1 = newPt4_arco1.Y - p3_arco1.Y;
                float ind2X_arco1 = p2_arco1.X - newPt4_arco1.X;
                float ind2Y_arco1 = newPt4_arco1.Y - p2_arco1.Y;
                var startAngl_arco1 = MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y_arco1 / ind1X_arco1));
                startAngl_arco1 = startAngl_arco1 + 180;
                var endAngl_arco1 = 360 - MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind2Y_arco1 / ind2X_arco1));
                endAngl_arco1 = endAngl_arco1 - startAngl_arco1;
                System.Threading.Thread.Sleep(500);
                g.DrawArc(Pens.Black,
                    new RectangleF(new PointF(newPt4_arco1.X - (float)ira_arco1, newPt4_arco1.Y - (float)ira_arco1),
                        new Size((int)ira_arco1 * 2, (int)ira_arco1 * 2)), (float)startAngl_arco1, (float)endAngl_arco1);
            }
        }

        /// <summary>
        /// Runs button2's first construction for the item whose id equals the fixed string, then
        /// labels the arc. SingleOrDefault returns null when nothing matches, which ends the
        /// handler before the surface is cleared, and it throws when more than one item matches.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            var g = pbxDraw.CreateGraphics();
            g.CompositingQuality = CompositingQuality.HighQuality;
            bool bNoMsg = true;
            var lsa = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                    FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList()
                .SingleOrDefault(elt => elt.id == "20.0006.00.TEL.A"); ;
            if (lsa == null)
                return;
            g.Clear(Color.LightCyan);
            if (lsa.ValuesNumber == 48 &&
                MathUtility.CheckTolerance(lsa.Values[41], 0, ToleranceCheckTypeEnum.MORE, 0.01))
            {
                var cx = new PointF();
                var cy = new PointF();
                double ratio = 0;
                double maxX = 0;
                double maxY = 0;
                for (var i = 12; i < 48; i += 3)
                {
                    maxX = Math.Max(maxX, lsa.Values[i]);
                    maxY = Math.Max(maxY, lsa.Values[i + 1]);
                }
                ratio = (pbxDraw.Width / maxX);
                ratio = Math.Min(ratio, (pbxDraw.Height / maxY));
                cx.X = (float)(lsa.Values[39] * ratio);
                cx.Y = (float)(lsa.Values[40] * ratio);
                cy.X = (float)(lsa.Values[42] * ratio);
                cy.Y = (float)(lsa.Values[43] * ratio);
                var reale = Math.Abs(lsa.Values[44] * ratio);
                var distance = Vector.DistanceIndouble(lsa.Values[42] * ratio, lsa.Values[43] * ratio,
                    lsa.Values[45] * ratio, lsa.Values[46] * ratio, 0.01);
                var ira = (reale * reale + ((distance / 2) * (distance / 2))) / (2 * reale);
                System.Threading.Thread.Sleep(500);
                g.DrawLine(Pens.Black, cx, cy);
                var pt2 = new PointF();
                pt2.X = (float)(lsa.Values[45] * ratio);
                pt2.Y = (float)(lsa.Values[46] * ratio);
                System.Threading.Thread.Sleep(500);
                g.DrawLine(Pens.Red, cy, pt2);
                var middleX = (cy.X + pt2.X) / 2;
                var middleY = (pt2.Y + cy.Y) / 2;
                g.DrawLine(Pens.LightGray, new PointF(0, middleY), new PointF(pbxDraw.Width, middleY));
                g.DrawLine(Pens.LightGray, new PointF(middleX, 0), new PointF(middleX, pbxDraw.Height));
                System.Threading.Thread.Sleep(500);
                PointF waveLenght = new PointF();
                waveLenght.X = cy.X - middleX;
                waveLenght.Y = middleY - cy.Y;
                var angl = (float)MathUtility.ConvertFromRadiansToDegree(Math.Atan(waveLenght.Y / waveLenght.X));
                var sagitta = (float)ira - (float)reale; ;
                var m = new Matrix();
                m.RotateAt(90, new PointF(middleX, middleY));
                var eCatX = sagitta * (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians(angl));
                var eCatY = sagitta * (float)Math.Sin(MathUtility.ConvertFromDegreeToRadians(angl));
                var pt4 = new PointF(eCatX + middleX, middleY - eCatY);
                g.DrawLine(Pens.BlueViolet, new PointF(middleX, middleY), pt4);
                g.Transform = m;
                g.DrawLine(Pens.BlueViolet, new PointF(middleX, middleY), pt4);
                g.ResetTransform();

                var r = new GraphicsPath();
                r.AddLine(new PointF(middleX, middleY), pt4);
                r.Transform(m);
                var newPt4 = r.PathPoints[1];
                PointF newPt3 = new PointF();

                // Unlike button2, the X term keeps its sign here, so newPt3 can fall left of the
                // midpoint.
                newPt3.X = middleX + ((pt4.X - middleX) * (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians(90)) - (middleY - pt4.Y) * (float)Math.Sin(MathUtility.ConvertFromDegreeToRadians(90)));
                newPt3.Y = middleY + ((pt4.X - middleX) * (float)Math.Sin(MathUtility.ConvertFromDegreeToRadians(90)) + (middleY - pt4.Y) * (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians(90)));
                g.DrawLine(Pens.DarkGreen, new PointF(middleX, middleY), newPt3);
                System.Threading.Thread.Sleep(500);

                g.DrawLine(Pens.LightGray, new PointF(0, newPt4.Y), new PointF(pbxDraw.Width, newPt4.Y));
                g.DrawLine(Pens.LightGray, new PointF(newPt4.X, 0), new PointF(newPt4.X, pbxDraw.Height));
                System.Threading.Thread.Sleep(500);
                g.DrawEllipse(Pens.Chocolate,
                    new RectangleF(new PointF(newPt4.X - (float)ira, newPt4.Y - (float)ira),
                        new Size((int)ira * 2, (int)ira * 2)));
                float ind1X = cy.X - newPt4.X;
                float ind1Y = newPt4.Y - cy.Y;
                float ind2X = pt2.X - newPt4.X;
                float ind2Y = newPt4.Y - pt2.Y;
                // Adding the absolute Atan angle to 180 puts the start in the 180–270° band, which
                // is up and to the left of the centre in GDI+'s clockwise angles. endAngl is 360
                // minus the signed angle toward pt2, and sweepAngl is the difference.
                var startAngl = 180 + Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y / ind1X)));
                var endAngl = 360 - MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind2Y / ind2X));
                var sweepAngl = endAngl - startAngl;
                System.Threading.Thread.Sleep(500);
                // endAngl − sweepAngl / 2 equals (startAngl + endAngl) / 2, the angle halfway
                // along the arc. For example, start 200 and end 340 give a sweep of 140 and 340 −
                // 70 = 270. The cosine sets the X offset, while Math.Abs on the sine always puts
                // the "(1#)" label above the centre: at the top of the circle in that example.
                float middleEndX = (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians((float)endAngl - (float)sweepAngl / 2)) * (float)ira;
                float middleEndY = (float)Math.Abs(Math.Sin(MathUtility.ConvertFromDegreeToRadians((float)endAngl - (float)sweepAngl / 2))) * (float)ira;
                var middleEndArc = new PointF(newPt4.X + (float)middleEndX, newPt4.Y - middleEndY);
                g.DrawString("(1#)", new Font("calibri", 14, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, middleEndArc);
                // ptEndCat1 lies at distance reale (the arc height) from the midpoint along the
                // half-chord direction. The "(1')" label marks the same point turned −90° about
                // the midpoint by DrawArc.RotateAt.
                var ptEndCat1X = (float)reale * (float)Math.Cos(MathUtility.ConvertFromDegreeToRadians(angl));
                var ptEndCat1Y = (float)reale * (float)Math.Sin(MathUtility.ConvertFromDegreeToRadians(angl));
                var ptEndCat1 = new PointF(ptEndCat1X + middleX, middleY - ptEndCat1Y);
                g.DrawString("(1)", new Font("calibri", 14, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, ptEndCat1);
                var finalPoint = DrawArc.RotateAt(new PointF(middleX, middleY), -90, ptEndCat1);
                g.DrawString("(1')", new Font("calibri", 14, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, finalPoint);
                g.DrawArc(Pens.Black,
                    new RectangleF(new PointF(newPt4.X - (float)ira, newPt4.Y - (float)ira),
                        new Size((int)ira * 2, (int)ira * 2)), (float)startAngl, (float)sweepAngl);
            }
        }

        /// <summary>
        /// Draws the string item with the fixed id through DrawArcCut. A missing item, or one whose
        /// id is null or whitespace, draws nothing.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            bool bNoMsg = true;
            var lsa = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                     FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList()
                 .SingleOrDefault(elt => elt.id == "09.0168.00.TEL.A"); ;
            if (lsa != null && !string.IsNullOrWhiteSpace(lsa.id))
            {
                var g = pbxDraw.CreateGraphics();
                // ClientRectangle excludes the 3D border, so the scale fits the inside of the
                // picture box; the Rectangle converts implicitly to the RectangleF parameter.
                var boxView = pbxDraw.ClientRectangle;
                DrawArcCut(lsa, g, boxView);
            }
        }

        /// <summary>
        /// disegna i profili
        /// </summary>
        /// <param name="lsa"></param>
        /// <param name="gr"></param>
        /// <param name="boxView"></param>
        private static void DrawArcCut(FPProItemData lsa, Graphics gr, RectangleF boxView)
        {
            // Clears the surface, fits the item's coordinates into boxView, then dispatches on
            // ValuesNumber: 48 goes to Draw48Case, 60 to Draw60Case, and both 72 and 84 to
            // Draw72Case. Any other count is scaled, but nothing more is drawn.
            gr.Clear(Color.LightCyan);
            gr.SmoothingMode = SmoothingMode.HighQuality;
            gr.PageUnit = GraphicsUnit.Pixel;
            double maxX = 0;
            double ratio;
            double maxY = 0;
            // Reads x at i and y at i+1 for every third index from 12, and stops when i reaches
            // ValuesNumber. For 60 values the last pair read is (57, 58).
            for (int i = 12; i < lsa.ValuesNumber; i += 3)            {
                maxX = Math.Max(maxX, lsa.Values[i]);
                maxY = Math.Max(maxY, lsa.Values[i + 1]);
            }
            // For 60-value items, a negative Values[56] widens maxX by its magnitude before the
            // ratio is taken. For example, maxX 200 with Values[56] = −50 gives 250, which shrinks
            // the scale and leaves extra horizontal room.
            if (lsa.ValuesNumber==60 && lsa.Values[56] < 0)
            {
                maxX += Math.Abs(lsa.Values[56]);
            }
            // Uses the same fit rule as the buttons: the smaller of width/maxX and height/maxY. A
            // maxX or maxY of 0 makes that quotient infinite, so Math.Min takes the other one.
            ratio = (boxView.Width / maxX);
            ratio = Math.Min(ratio, (boxView.Height / maxY));
            // Multiplies every value from index 12 upward by ratio, in place, sagittas included.
            // The Draw*Case methods therefore read pixel coordinates, and the item keeps the
            // scaled numbers afterwards. Values below index 12 stay unscaled.
            for (int i = 12; i < lsa.ValuesNumber; i++)
                lsa.Values[i] = lsa.Values[i] * ratio;

            if (lsa.ValuesNumber == 48)
                Draw48Case(lsa, gr, boxView);
            if (lsa.ValuesNumber == 60)
                Draw60Case(lsa, gr, boxView);
            if (lsa.ValuesNumber == 72)
                Draw72Case(lsa, gr, boxView);
            if (lsa.ValuesNumber == 84)
                Draw72Case(lsa, gr, boxView);
        }

        /// <summary>
        /// Draws two chains of three arcs each. The first uses the triples at 48–58 (p1..p4,
        /// sagittas at 50, 53 and 56), labelled ARC1–ARC3; the second uses 12–22 (p12..p78,
        /// sagittas at 14, 17 and 20) with no arc label. Each sagitta is taken as an absolute
        /// value.
        /// </summary>
        private static void Draw60Case(FPProItemData lsa, Graphics gr, RectangleF boxView)
        {
            var p12 = new PointF((float)lsa.Values[12], (float)lsa.Values[13]);
            var sagp12 = Math.Abs((float)lsa.Values[14]);

            var p34 = new PointF((float)lsa.Values[15], (float)lsa.Values[16]);          
            var sagp34 = Math.Abs((float)lsa.Values[17]);

            var p56 = new PointF((float)lsa.Values[18], (float)lsa.Values[19]);
            var sagp56 = Math.Abs((float)lsa.Values[20]);

            var p78 = new PointF((float)lsa.Values[21], (float)lsa.Values[22]);


            var p1 = new PointF((float)lsa.Values[48], (float)lsa.Values[49]);
            var sag1 = Math.Abs((float)lsa.Values[50]);

            var p2 = new PointF((float)lsa.Values[51], (float)lsa.Values[52]);
            var sag2 = Math.Abs((float)lsa.Values[53]);

            var p3 = new PointF((float)lsa.Values[54], (float)lsa.Values[55]);
            var sag3 = Math.Abs((float)lsa.Values[56]);

            var p4 = new PointF((float)lsa.Values[57], (float)lsa.Values[58]);

            var yvalue = MathUtility.MaxValue(p1.Y, p2.Y, p3.Y, p4.Y, p12.Y, p34.Y, p56.Y, p78.Y);

            PointF ptArcEnum1 = new PointF();
            PointF ptOrigArc1 = new PointF();
            PointF ptArcEnum2 = new PointF();
            PointF ptOrigArc2 = new PointF();

            // r is the angle each ComputeArcEdge call uses to turn a point about the chord
            // midpoint onto the centre. It starts at 90 and becomes −90 when p1 lies right of p4,
            // p1 is above p2 on screen, and p4 is above p3.
            float r = 90;
            if ((p1.X > p4.X && p1.Y < p2.Y && p4.Y < p3.Y))
            {
                r = -90f;
            }
            // ptArcEnum1/ptOrigArc1 and ptArcEnum2/ptOrigArc2 are passed by ref and overwritten by
            // every call, so after each call they hold only that edge's label point and chord
            // midpoint.
            ComputeArcEdge(gr, p1, p2, sag1, r, EdgeSideEnum.INNER, ref ptArcEnum1, ref ptOrigArc1,
                ref boxView, "pt1", "", "ARC1");
            ComputeArcEdge(gr, p2, p3, sag2, r, EdgeSideEnum.INNER, ref ptArcEnum1, ref ptOrigArc1,
                ref boxView, "pt2", "", "ARC2");

            ComputeArcEdge(gr, p12, p34, sagp12, r, EdgeSideEnum.INNER, ref ptArcEnum2, ref ptOrigArc2,
               ref boxView, "pt1", "", "");
            ComputeArcEdge(gr, p34, p56, sagp34, r, EdgeSideEnum.INNER, ref ptArcEnum2, ref ptOrigArc2,
                ref boxView, "pt2", "", "");

            // Before the third edges, r may switch to −90: this happens when p3 and p4 lie on the
            // same side of the box's vertical centre line, with p3 above and p4 below its
            // horizontal centre line. Otherwise r keeps its earlier value.
            var middleX = boxView.Width / 2;
            var middleY = boxView.Height / 2;
            if ((p3.X > middleX && p4.X > middleX) || (p3.X < middleX && p4.X < middleX))
            {
                if (p3.Y < middleY && p4.Y > middleY)
                {
                    r = -90f;
                }
            }

            // A RoyalBlue line joins p2 and p4 before the third labelled arc is drawn.
            gr.DrawLine(Pens.RoyalBlue, p2, p4);
            ComputeArcEdge(gr, p3, p4, sag3, r, EdgeSideEnum.INNER, ref ptArcEnum1, ref ptOrigArc1, ref boxView,
                "pt3", "", "ARC3");

            // This call writes its label point into ptArcEnum1 and its chord midpoint into
            // ptOrigArc2.
            ComputeArcEdge(gr, p56, p78, sagp56, r, EdgeSideEnum.INNER, ref ptArcEnum1, ref ptOrigArc2,
             ref boxView, "pt3", "", "");
            var CrdQuota3 = Vector.Distance(p2, p4, 0.01);
        }
        /// <summary>
        /// Draws four labelled arcs, ARC1–ARC4, from indices 57–70: points at 57, 60, 63, 66 and
        /// 69, sagittas at 59, 62, 65 and 68. DrawArcCut also sends 84-value items here, and they
        /// are read at the same indices.
        /// </summary>
        private static void Draw72Case(FPProItemData lsa, Graphics gr, RectangleF boxView)
        {
            var p1 = new PointF((float)lsa.Values[57], (float)lsa.Values[58]);
            var sag1 = Math.Abs((float)lsa.Values[59]);

            var p2 = new PointF((float)lsa.Values[60], (float)lsa.Values[61]);
            var sag2 = Math.Abs((float)lsa.Values[62]);

            var p3 = new PointF((float)lsa.Values[63], (float)lsa.Values[64]);
            var sag3 = Math.Abs((float)lsa.Values[65]);

            var p4 = new PointF((float)lsa.Values[66], (float)lsa.Values[67]);
            var sag4 = Math.Abs((float)lsa.Values[68]);

            var p5 = new PointF((float)lsa.Values[69], (float)lsa.Values[70]);

            PointF ptArcEnum1 = new PointF();
            PointF ptOrigArc1 = new PointF();

            // r is −90 on every path, so each centre is turned the same way about its chord
            // midpoint.
            float r = -90;
            if ((p1.X > p4.X && p1.Y < p2.Y && p4.Y < p3.Y))
            {
                r = -90f;
            }
            ComputeArcEdge(gr, p1, p2, sag1, r, EdgeSideEnum.INNER, ref ptArcEnum1, ref ptOrigArc1, ref boxView, "pt1", "", "ARC1");
            ComputeArcEdge(gr, p2, p3, sag2, r, EdgeSideEnum.INNER, ref ptArcEnum1, ref ptOrigArc1, ref boxView, "pt2", "", "ARC2");
            ComputeArcEdge(gr, p3, p4, sag3, r, EdgeSideEnum.INNER, ref ptArcEnum1, ref ptOrigArc1, ref boxView,"pt3", "", "ARC3");
            ComputeArcEdge(gr, p4, p5, sag4, r, EdgeSideEnum.INNER, ref ptArcEnum1, ref ptOrigArc1, ref boxView, "pt4", "", "ARC4");
        }


        /// <summary>
        /// Handles 48-value items in one of two ways, chosen by the tolerance check on Values[41].
        /// When the check passes, only two angle texts are written. Otherwise four edges are built
        /// by Draw48Case2Edge, and their label segments are drawn through a vertical flip.
        /// </summary>
        private static void Draw48Case(FPProItemData lsa, Graphics gr, RectangleF boxView)
        {
            var gp = new GraphicsPath();
            if (MathUtility.CheckTolerance(lsa.Values[41], 0, ToleranceCheckTypeEnum.MORE, 0.01))
            {
                var cx = new PointF((float)lsa.Values[39], (float)lsa.Values[40]);
                var cz = new PointF((float)lsa.Values[42], (float)lsa.Values[43]);
                var cy = new PointF((float)lsa.Values[45], (float)lsa.Values[46]);
                var ptc1 = new PointF((float)lsa.Values[12], (float)lsa.Values[13]);
                var ptc2 = new PointF((float)lsa.Values[15], (float)lsa.Values[16]);
                var ptc3 = new PointF((float)lsa.Values[18], (float)lsa.Values[19]);
                var straightAngl = Math.Abs((float)lsa.Values[41]);

                gp.StartFigure();
                gp.CloseFigure();
                // The font name comes from the report style, and the size from
                // FppUtility.ConvertMmToPrinterResPoints(3).
                var font = new Font(
                        FppUtility.RepStyle.RepFontName,
                        FppUtility.ConvertMmToPrinterResPoints(3), FontStyle.Regular);
                // Values[10] and Values[11] lie below index 12, so DrawArcCut left them unscaled.
                // Each goes through MathUtility.Truncate with 1 before a degree sign is appended:
                // Values[11] is written at ptc3 and Values[10] at ptc1.
                var valPes = MathUtility.Truncate((float)lsa.Values[10], 1);
                var valAlef = MathUtility.Truncate((float)lsa.Values[11], 1);
                gr.DrawString(valAlef + "°", font, Brushes.Black, ptc3);
                gr.DrawString(valPes + "°", font, Brushes.Black, ptc1);
            }
            else
            {
                var cx = new PointF((float)lsa.Values[39], (float)lsa.Values[40]);
                var cz = new PointF((float)lsa.Values[42], (float)lsa.Values[43]);
                var cy = new PointF((float)lsa.Values[45], (float)lsa.Values[46]);
                // The edges are ptc1→ptc2 (sagitta Values[14]), ptc2→ptc3 (Values[17]), cx→cz
                // (Values[41]) and cz→cy (Values[44]), each sagitta taken as an absolute value.
                float reale_arco1 = Math.Abs((float)lsa.Values[41]);
                float reale_arco2 = Math.Abs((float)lsa.Values[44]);
                var ptc1 = new PointF((float)lsa.Values[12], (float)lsa.Values[13]);
                var ptc2 = new PointF((float)lsa.Values[15], (float)lsa.Values[16]);
                var ptc3 = new PointF((float)lsa.Values[18], (float)lsa.Values[19]);
                float reale2_arco1 = Math.Abs((float)lsa.Values[14]);
                float reale2_arco2 = Math.Abs((float)lsa.Values[17]);
                var maxP = MathUtility.MaxValue(cx.Y, cz.Y, cy.Y, ptc1.Y, ptc2.Y, ptc3.Y);
                var minP = MathUtility.MinValue(cx.Y, cz.Y, cy.Y, ptc1.Y, ptc2.Y, ptc3.Y);
                // Matrix(1, 0, 0, −1, 0, maxP) maps (x, y) to (x, maxP − y), a mirror about y =
                // maxP / 2. For example, with maxP 300 a point at y 50 moves to 250, and one at y
                // 300 moves to 0.
                var mtrx = new Matrix(1, 0, 0, -1, 0, maxP);
                gr.Transform = mtrx;
                var ptArcEnum = new PointF();
                var chrOrigArc = new PointF();
                gr.ResetTransform();
                var PathProfiles = new GraphicsPath();
                // Each Draw48Case2Edge call draws its own construction unflipped and returns, by
                // ref, the label point ptArcEnum and the chord midpoint chrOrigArc. Only the line
                // between those two goes into PathProfiles and is flipped by mtrx. On a zero
                // sagitta the callee assigns neither point, so the previous pair, or (0, 0) at
                // first, is added.
                Draw48Case2Edge(gr, ref ptc1, ref ptc2, reale2_arco1, EdgeSideEnum.INNER, boxView, ref chrOrigArc, ref ptArcEnum);
                PathProfiles.AddLine(ptArcEnum, chrOrigArc);
                PathProfiles.Transform(mtrx);
                System.Threading.Thread.Sleep(200);
                gr.DrawPath(Pens.Goldenrod, PathProfiles);
                PathProfiles = null;
                // The second path collects two segments, for ptc2→ptc3 and cx→cz, and is flipped
                // and drawn in one call.
                PathProfiles = new GraphicsPath();
                Draw48Case2Edge(gr, ref ptc2, ref ptc3, reale2_arco2, EdgeSideEnum.INNER, boxView, ref chrOrigArc, ref ptArcEnum);
                PathProfiles.AddLine(ptArcEnum, chrOrigArc);
                System.Threading.Thread.Sleep(200);
                Draw48Case2Edge(gr, ref cx, ref cz, reale_arco1, EdgeSideEnum.INNER, boxView, ref chrOrigArc, ref ptArcEnum);
                PathProfiles.AddLine(ptArcEnum, chrOrigArc);
                PathProfiles.Transform(mtrx);
                System.Threading.Thread.Sleep(200);
                gr.DrawPath(Pens.Goldenrod, PathProfiles);
                PathProfiles = null;
                PathProfiles = new GraphicsPath();
                Draw48Case2Edge(gr, ref cz, ref cy, reale_arco2, EdgeSideEnum.INNER, boxView, ref chrOrigArc, ref ptArcEnum);
                PathProfiles.AddLine(ptArcEnum, chrOrigArc);
                System.Threading.Thread.Sleep(200);
                PathProfiles.Transform(mtrx);
                gr.DrawPath(Pens.Chartreuse, PathProfiles);
                // ptArcEnum is flipped by hand with the same y → maxP − y rule, so the red 2×2
                // marker sits on the flipped end of the Chartreuse segment.
                ptArcEnum.Y = -ptArcEnum.Y;
                ptArcEnum.Y = ptArcEnum.Y + maxP;
                gr.DrawEllipse(Pens.Red, new Rectangle((int)ptArcEnum.X, (int)ptArcEnum.Y, 2, 2));
            }            
            gr.DrawPath(_pen, gp);
        }


        /// <summary>
        /// Draws one edge for Draw48Case. When sagittaArc1 is 0 it draws a plain black line.
        /// Otherwise it draws the helper construction, the arc of the circle through pt1 and pt2,
        /// and a label segment, returning the label point in ptArcEnum and the chord midpoint in
        /// chrOrigin. The straight-line path assigns neither ref.
        /// </summary>
        private static void Draw48Case2Edge(Graphics gr, ref PointF pt1, ref PointF pt2, float sagittaArc1, EdgeSideEnum edgeSideEnum,
            RectangleF boxView, ref PointF chrOrigin, ref PointF ptArcEnum)
        {
            float reale;

              // maxY is static and keeps the largest pt1.Y seen by any call from any instance.
              if ((float)pt1.Y > maxY)
                maxY = (float)Math.Max(pt1.Y, maxY);

            if (sagittaArc1 == 0)
            {
                gr.DrawLine(Pens.Black, pt1, pt2);
                return;
            }
            // distance is the chord length used for the radius in the next statement, (s² +
            // (d/2)²) / (2s): a sagitta of 2 and a chord of 8 give 5.
            var distance = Vector.Distance(pt1, pt2, 0.01);

            // formula solo circonferenza
            reale = (float)(sagittaArc1 * sagittaArc1 + ((distance / 2) * (distance / 2))) / (2 * sagittaArc1);

            var middleX = (pt1.X + pt2.X) / 2;
            var middleY = (pt2.Y + pt1.Y) / 2;
            gr.DrawLine(Pens.LightGreen, new PointF(0, middleY), new PointF((float)boxView.Width, middleY));
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGreen, pt2, pt1);
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGreen, new PointF(middleX, 0), new PointF(middleX, boxView.Height));
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(middleX, middleY), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(pt1.X - 2, pt1.Y - 2), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            gr.DrawString("Pt1", new Font("calibri", 12), Brushes.Black, new PointF(pt1.X - 2, pt1.Y - 2));
            System.Threading.Thread.Sleep(200);
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(pt2.X - 2, pt2.Y - 2), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            PointF waveLenght = new PointF();
            // waveLenght is the half-chord vector from the midpoint to whichever end lies above it
            // on screen, with Y flipped to point up. pt2 is used when pt1 is not above the
            // midpoint, which includes a horizontal chord.
            if (pt1.Y < middleY)
            {
                waveLenght.X = pt1.X - middleX;
                waveLenght.Y = middleY - pt1.Y;
            }
            else
            {
                waveLenght.X = pt2.X - middleX;
                waveLenght.Y = middleY - pt2.Y;
            }

            // Math.Atan keeps angl inside (−π/2, π/2), so its cosine is never negative and ptSag
            // lies right of the midpoint whenever sagitta is positive. A vertical chord makes X
            // zero and the angle ±π/2.
            var angl = (float)Math.Atan(waveLenght.Y / waveLenght.X);
            var tmp = (float)MathUtility.ConvertFromRadiansToDegree(angl);
            float sagitta;
            if (sagittaArc1 == 0)
            {
                sagitta = reale;
            }
            else
            {
                // sagitta is the radius minus the arc height, the distance from midpoint to
                // centre: 5 − 2 = 3 in the example. It turns negative when the arc height exceeds
                // half the chord, which puts ptSag on the other side of the midpoint.
                sagitta = reale - sagittaArc1;
            }


            // Both branches below add middleX and flip Y in the same way, turning the offset into
            // screen coordinates.
            PointF ptSag = new PointF((float)(sagitta * Math.Cos(angl)), (float)(sagitta * Math.Sin(angl)));

            if (pt1.Y < middleY)
            {
                ptSag.X += middleX;
                ptSag.Y = middleY - ptSag.Y;
            }
            else
            {
                ptSag.X += middleX;
                ptSag.Y = middleY - ptSag.Y;
            }
            gr.DrawLine(Pens.BlueViolet, ptSag, new PointF(middleX, middleY));
            System.Threading.Thread.Sleep(200);
            PointF newP;
            // ptSag is turned 90° about the midpoint onto the chord's perpendicular to give the
            // centre newP. The direction is −90 when pt1 lies right of pt2 and +90 otherwise.
            if (pt1.X > pt2.X)
            {
                newP = DrawArc.RotateAt(new PointF(middleX, middleY), -90, ptSag);
            }
            else
            {
                newP = DrawArc.RotateAt(new PointF(middleX, middleY), 90, ptSag);
            }
            gr.DrawLine(Pens.BlueViolet, newP, new PointF(middleX, middleY));
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGray, new PointF(0, newP.Y), new PointF((float)boxView.Width, newP.Y));
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGray, pt2, pt1);
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGray, new PointF(newP.X, 0), new PointF(newP.X, boxView.Height));
            System.Threading.Thread.Sleep(200);
            // ind1 and ind2 are the offsets of pt1 and pt2 from newP, with Y pointing up; Atan of
            // their ratios gives the reference angles that the quadrant rules place.
            float ind1X = pt1.X - newP.X;
            float ind1Y = newP.Y - pt1.Y;
            float ind2X = pt2.X - newP.X;
            float ind2Y = newP.Y - pt2.Y;
            float startAngl;
            // The start angle follows GDI+'s clockwise convention. An end right of and above the
            // centre gets 360 − a; left and above gets 180 + a; left and below gets 180 − a;
            // anything else keeps a. For example, centre (100, 100) and pt1 (110, 90) give a = 45
            // and a start of 315.
            if (pt1.X > newP.X && pt1.Y < MathUtility.Truncate(newP.Y, 1))
            {
                startAngl = (float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y / ind1X)));
                startAngl = 360 - startAngl;
            }
            else if (pt1.X < newP.X && pt1.Y < newP.Y)
            {
                startAngl = (float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y / ind1X)));
                startAngl = 180 + startAngl;
            }
            else if (pt1.X < newP.X && pt1.Y > newP.Y)
            {
                startAngl = (float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y / ind1X)));
                startAngl = 180 - startAngl;
            }
            else
            {
                startAngl = (float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y / ind1X)));
            }

            float endAngl = 0;

            // The end angle follows the same rules for pt2; when pt2 is right of and below the
            // centre, or on an axis that no branch catches, the absolute angle is kept.
            endAngl = (float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind2Y / ind2X)));
            if (pt2.X > newP.X && pt2.Y < newP.Y)
            {
                endAngl = 360 - endAngl;
            }
            else if (pt2.X < newP.X && pt2.Y < newP.Y)
            {
                endAngl = (float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind2Y / ind2X)));
                endAngl = 180 + endAngl;
            }
            else if (pt2.X < newP.X && pt2.Y > newP.Y)
            {
                endAngl = (float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind2Y / ind2X)));
                endAngl = 180 - endAngl;
            }

            // The sweep is the plain difference, so an end angle smaller than the start makes
            // DrawArc sweep counterclockwise.
            float angle = endAngl - startAngl;

            // r3 is the circle's bounding square, centred on newP with side 2 × reale, kept in
            // floats.
            var r3 = new RectangleF(new PointF(newP.X - reale, newP.Y - reale), new SizeF(reale * 2, reale * 2));
            gr.DrawArc(_pen, r3, startAngl, angle);


            // appo lies at the arc height sagittaArc1 from the midpoint, along the half-chord
            // direction. Turned +90° about the midpoint it gives ptEnd, the end of the black
            // segment, which is returned as ptArcEnum.
            var tmpX = sagittaArc1 * (float)Math.Cos(angl);
            var tmpY = sagittaArc1 * (float)Math.Sin(angl);
            var appo = new PointF(tmpX + middleX, middleY - tmpY);
            gr.DrawLine(Pens.Maroon, new PointF(middleX, middleY), appo);
            System.Threading.Thread.Sleep(200);
            var ptEnd = DrawArc.RotateAt(new PointF(middleX, middleY), 90, appo);
            gr.DrawLine(Pens.Black, new PointF(middleX, middleY), ptEnd);
            System.Threading.Thread.Sleep(200);

            ptArcEnum = ptEnd;
            chrOrigin = new PointF(middleX, middleY);
        }

        /// <summary>
        /// Follows the same steps as ComputeArcEdge (radius, midpoint, centre turned by rotAng,
        /// start and end angles, label point) but draws no arc, and returns the radius reale. With
        /// a sagitta of 0, the float division makes that radius infinite or NaN.
        /// </summary>
        private static float ComputeWeldedArcEdge60(
            Graphics gr,
            PointF pt1,
            PointF pt2,
            float sagitta,
            float rotAng,
            EdgeSideEnum edgeSideEnum,
            ref PointF ptArcEnum,
            ref PointF ptOrigiEnumArc,
            ref RectangleF viewBox,
string pt1Ref, string pt2Ref = "",
            string enumArc = "")
        {
            float reale;
            var distance = Vector.Distance(pt1, pt2, 0.01);

            // formula solo circonferenza
            reale = (sagitta * sagitta + ((distance / 2) * (distance / 2))) / (2 * sagitta);

            var middleX = (pt1.X + pt2.X) / 2;
            var middleY = (pt2.Y + pt1.Y) / 2;
            gr.DrawLine(Pens.LightGreen, new PointF(0, middleY), new PointF((float)viewBox.Width, middleY));
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGreen, pt2, pt1);
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGreen, new PointF(middleX, 0), new PointF(middleX, viewBox.Height));
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(middleX, middleY), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(pt1.X - 2, pt1.Y - 2), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            gr.DrawString(pt1Ref, new Font("calibri", 12), Brushes.Black, new PointF(pt1.X - 2, pt1.Y - 2));
            System.Threading.Thread.Sleep(200);
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(pt2.X - 2, pt2.Y - 2), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            PointF waveLenght = new PointF();
            if (pt1.Y < middleY)
            {
                waveLenght.X = pt1.X - middleX;
                waveLenght.Y = middleY - pt1.Y;
            }
            else
            {
                waveLenght.X = pt2.X - middleX;
                waveLenght.Y = middleY - pt2.Y;
            }

            var angl = (float)Math.Atan(waveLenght.Y / waveLenght.X);
            var tmp = (float)MathUtility.ConvertFromRadiansToDegree(angl);

            // sagitta1, the radius minus the arc height, is the distance from the chord midpoint
            // to the centre.
            float sagitta1;
            sagitta1 = reale - sagitta;
            PointF ptSag1 = new PointF((float)(sagitta1 * Math.Cos(angl)), (float)(sagitta1 * Math.Sin(angl)));
            if (pt1.Y < middleY)
            {
                ptSag1.X += middleX;
                ptSag1.Y = middleY - ptSag1.Y;
            }
            else
            {
                ptSag1.X += middleX;
                ptSag1.Y = middleY - ptSag1.Y;
            }

            gr.DrawLine(Pens.OrangeRed, ptSag1, new PointF(middleX, middleY));
            System.Threading.Thread.Sleep(200);
            PointF newP = DrawArc.RotateAt(new PointF(middleX, middleY), rotAng, ptSag1);
            gr.DrawLine(Pens.Gray, new PointF(middleX, middleY), newP);
            System.Threading.Thread.Sleep(200);

            float ind1X = pt1.X - newP.X;
            float ind1Y = newP.Y - pt1.Y;
            float ind2X = pt2.X - newP.X;
            float ind2Y = newP.Y - pt2.Y;
            float startAngl = FppUtility.Truncate((float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y / ind1X))), 1);
            if (startAngl == 0 && ind1X < 0)
            {
                startAngl = 180;
            }
            else
            if (pt1.X >= newP.X && pt1.Y < MathUtility.Truncate(newP.Y, 1))
            {
                startAngl = 360 - startAngl;
            }

            else if (pt1.X < newP.X && pt1.Y < MathUtility.Truncate(newP.Y, 1))
            {
                startAngl = 180 + startAngl;
            }
            else if (pt1.X < newP.X && pt1.Y > MathUtility.Truncate(newP.Y, 1))
            {
                startAngl = 180 - startAngl;
            }

            float endAngl = FppUtility.Truncate((float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind2Y / ind2X))), 1);
            if (endAngl == 0 && ind2X < 0)
            {
                endAngl = 180;
            }
            else
            if (pt2.X >= newP.X && pt2.Y < MathUtility.Truncate(newP.Y, 1))
            {
                endAngl = 360 - endAngl;
            }
            else if (pt2.X < newP.X && pt2.Y < MathUtility.Truncate(newP.Y, 1))
            {
                endAngl = 180 + endAngl;
            }
            else if (pt2.X < newP.X && pt2.Y > MathUtility.Truncate(newP.Y, 1))
            {
                endAngl = 180 - endAngl;
            }

            var tmpX = sagitta * (float)Math.Cos(angl);
            var tmpY = sagitta * (float)Math.Sin(angl);
            var appo = new PointF(tmpX + middleX, middleY - tmpY);
            // The label point is turned against rotAng, which puts it on the side of the chord
            // away from the centre.
            if (rotAng == -90f)
                ptArcEnum = DrawArc.RotateAt(new PointF(middleX, middleY), 90, appo);
            else
                ptArcEnum = DrawArc.RotateAt(new PointF(middleX, middleY), -90, appo);

            ptOrigiEnumArc = new PointF(middleX, middleY);

            gr.DrawString(enumArc, new Font("calibri", 14, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, ptArcEnum);
            return reale;
        }

        /// <summary>
        /// Draws one arc edge from pt1 to pt2. A zero sagitta gives a straight line with the label
        /// point at the chord midpoint. Otherwise it draws construction lines and end markers
        /// (pt1Ref beside pt1), finds the centre by turning a point rotAng degrees about the
        /// midpoint, draws the arc with _pen and writes enumArc. The label point and midpoint come
        /// back through ptArcEnum and ptOrigiEnumArc.
        /// </summary>
        private static void ComputeArcEdge(Graphics gr, PointF pt1, PointF pt2, float sagitta, float rotAng, EdgeSideEnum edgeSideEnum, ref PointF ptArcEnum, ref PointF ptOrigiEnumArc,
ref RectangleF viewBox, string pt1Ref, string pt2Ref = "",
string enumArc = "")
        {
            float reale;
            // On the straight path ptOrigiEnumArc keeps whatever the caller passed, and no enumArc
            // label is written.
            if (sagitta == 0)
            {
                gr.DrawLine(_pen, pt1, pt2);
                ptArcEnum = new PointF((pt1.X + pt2.X) / 2, (pt2.Y + pt1.Y) / 2);
                return;
            }
            var distance = Vector.Distance(pt1, pt2, 0.01);
            // The radius comes from chord and sagitta, (s² + (d/2)²) / (2s): s 2 and d 8 give 5. A
            // negative sagitta would give a negative radius, and every caller in this class passes
            // Math.Abs values.
            reale = (sagitta * sagitta + ((distance / 2) * (distance / 2))) / (2 * sagitta);

            var middleX = (pt1.X + pt2.X) / 2;
            var middleY = (pt2.Y + pt1.Y) / 2;
            gr.DrawLine(Pens.LightGreen, new PointF(0, middleY), new PointF(viewBox.Width, middleY));
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGreen, pt2, pt1);
            System.Threading.Thread.Sleep(200);
            gr.DrawLine(Pens.LightGreen, new PointF(middleX, 0), new PointF(middleX, viewBox.Height));
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(middleX, middleY), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(pt1.X - 2, pt1.Y - 2), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            gr.DrawString(pt1Ref, new Font("calibri", 12), Brushes.Black, new PointF(pt1.X - 2, pt1.Y - 2));
            System.Threading.Thread.Sleep(200);
            gr.DrawEllipse(Pens.Black, new RectangleF(new PointF(pt2.X - 2, pt2.Y - 2), new Size(4, 4)));
            System.Threading.Thread.Sleep(200);
            PointF waveLenght = new PointF();
            // The half-chord direction is taken as in Draw48Case2Edge: toward the end above the
            // midpoint on screen, with Y flipped up and the angle from Math.Atan.
            if (pt1.Y < middleY)
            {
                waveLenght.X = pt1.X - middleX;
                waveLenght.Y = middleY - pt1.Y;
            }
            else
            {
                waveLenght.X = pt2.X - middleX;
                waveLenght.Y = middleY - pt2.Y;
            }

            var angl = (float)Math.Atan(waveLenght.Y / waveLenght.X);
            var tmp = (float)MathUtility.ConvertFromRadiansToDegree(angl);

            float sagitta1;
            // sagitta1 is the midpoint-to-centre distance, 5 − 2 = 3 in the example. ptSag1 lies
            // that far from the midpoint along the chord direction before rotation.
            sagitta1 = reale - sagitta;
            PointF ptSag1 = new PointF((float)(sagitta1 * Math.Cos(angl)), (float)(sagitta1 * Math.Sin(angl)));
            if (pt1.Y < middleY)
            {
                ptSag1.X += middleX;
                ptSag1.Y = middleY - ptSag1.Y;
            }
            else
            {
                ptSag1.X += middleX;
                ptSag1.Y = middleY - ptSag1.Y;
            }

            gr.DrawLine(Pens.OrangeRed, ptSag1, new PointF(middleX, middleY));
            System.Threading.Thread.Sleep(200);
            // Rotating ptSag1 by rotAng about the midpoint moves it onto the chord's
            // perpendicular, giving the centre newP; the sign of rotAng decides which side of the
            // chord the centre falls on.
            PointF newP = DrawArc.RotateAt(new PointF(middleX, middleY), rotAng, ptSag1);
            gr.DrawLine(Pens.Gray, new PointF(middleX, middleY), newP);
            System.Threading.Thread.Sleep(200);

            float ind1X = pt1.X - newP.X;
            float ind1Y = newP.Y - pt1.Y;
            float ind2X = pt2.X - newP.X;
            float ind2Y = newP.Y - pt2.Y;
            // The Atan reference angle goes through FppUtility.Truncate with 1 before the quadrant
            // rules, and the zero test applies to that value: a result of 0 with pt1 left of the
            // centre is taken as straight left, 180°.
            float startAngl = FppUtility.Truncate((float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind1Y / ind1X))), 1);
            if (startAngl == 0 && ind1X < 0)
            {
                startAngl = 180;
            }
            else
            if (pt1.X >= newP.X && pt1.Y < MathUtility.Truncate(newP.Y, 1))
            {
                // These rules compare pt1.Y with what MathUtility.Truncate returns for newP.Y.
                // Right of or level with the centre and above gives 360 − a, so a of 45 becomes
                // 315; left and above gives 180 + a; left and below gives 180 − a; right and below
                // keeps a.
                startAngl = 360 - startAngl;
            }

            else if (pt1.X < newP.X && pt1.Y < MathUtility.Truncate(newP.Y, 1))
            {
                startAngl = 180 + startAngl;
            }
            else if (pt1.X < newP.X && pt1.Y > MathUtility.Truncate(newP.Y, 1))
            {
                startAngl = 180 - startAngl;
            }
            // The end angle uses the same truncation, zero test and quadrant rules for pt2.
            float endAngl = FppUtility.Truncate((float)Math.Abs(MathUtility.ConvertFromRadiansToDegree(Math.Atan(ind2Y / ind2X))), 1);
            if (endAngl == 0 && ind2X < 0)
            {
                endAngl = 180;
            }
            else
            if (pt2.X >= newP.X && pt2.Y < MathUtility.Truncate(newP.Y, 1))
            {
                endAngl = 360 - endAngl;
            }
            else if (pt2.X < newP.X && pt2.Y < MathUtility.Truncate(newP.Y, 1))
            {
                endAngl = 180 + endAngl;
            }
            else if (pt2.X < newP.X && pt2.Y > MathUtility.Truncate(newP.Y, 1))
            {
                endAngl = 180 - endAngl;
            }

            // When pt1 lies right of and above the centre and pt2 right of and below it, the plain
            // difference would be negative. The sweep then runs through 0° instead: start 330 and
            // end 30 give 360 − 330 + 30 = 60 rather than −300. A start of exactly 0 keeps the
            // plain difference.
            float angle = endAngl - startAngl;
            if ((pt1.X > newP.X && pt2.X > newP.X && pt1.Y < newP.Y && pt2.Y > newP.Y) && (startAngl != 0))
            {
                angle = 360 - (startAngl) + (endAngl);
            }

            // The bounding square is centred on newP with side 2 × reale, in floats.
            var r3 = new RectangleF(new PointF(newP.X - reale, newP.Y - reale), new SizeF(reale * 2, reale * 2));
            gr.DrawArc(_pen, r3, startAngl, angle);


            //********* inserimento del simbolo Ang/Mod ***********
            var tmpX = sagitta * (float)Math.Cos(angl);
            // appo lies at the arc height from the midpoint along the half-chord direction.
            var tmpY = sagitta * (float)Math.Sin(angl);
            var appo = new PointF(tmpX + middleX, middleY - tmpY);
            // Turning appo against rotAng puts the label on the side of the chord away from the
            // centre, where the middle of the arc lies when the arc is no larger than a
            // semicircle; that point is returned in ptArcEnum.
            if (rotAng == -90f)
                ptArcEnum = DrawArc.RotateAt(new PointF(middleX, middleY), 90, appo);
            else
                ptArcEnum = DrawArc.RotateAt(new PointF(middleX, middleY), -90, appo);

            ptOrigiEnumArc = new PointF(middleX, middleY);

            // enumArc is written at ptArcEnum in 14-pixel Calibri; for the chains without arc
            // labels it is an empty string.
            gr.DrawString(enumArc, new Font("calibri", 14, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, ptArcEnum);
        }
    



        /// <summary>
        /// A single black pen, shared by every static drawing method for arcs and straight edges;
        /// being static, it serves all form instances.
        /// </summary>
        private static System.Drawing.Pen _pen = new System.Drawing.Pen(Color.Black);

        /// <summary>
        /// Draws the first FPR_STRING item through DrawArcCut. An empty list makes the [0] index
        /// throw, and an item whose id is null or whitespace draws nothing.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            bool bNoMsg = true;
            var lsa = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                    FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList()[0];
            if (!String.IsNullOrWhiteSpace(lsa.id))
            {
                var g = pbxDraw.CreateGraphics();
                var boxView = pbxDraw.ClientRectangle;
                DrawArcCut(lsa, g, boxView);
            }
        }

        /// <summary>
        /// Works like button5 but takes the fifth string item, index 4, which throws when the job
        /// has fewer than five.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            bool bNoMsg = true;
            var lsa = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                     FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList()[4];
            if (!String.IsNullOrWhiteSpace(lsa.id))
            {
                var g = pbxDraw.CreateGraphics();
                var boxView = pbxDraw.ClientRectangle;
                DrawArcCut(lsa, g, boxView);
            }

        }

        /// <summary>
        /// Works like button5 but takes the third string item, index 2.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            bool bNoMsg = true;
            var lsa = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                   FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList()[2];
            if (!String.IsNullOrWhiteSpace(lsa.id))
            {
                var g = pbxDraw.CreateGraphics();
                var boxView = pbxDraw.ClientRectangle;
                DrawArcCut(lsa, g, boxView);
            }
        }

        /// <summary>
        /// Works like button5 on the first string item; what gets drawn depends only on that item's
        /// ValuesNumber.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            bool bNoMsg = true;
            var lsa = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                     FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList()[0];
            if (!String.IsNullOrWhiteSpace(lsa.id))
            {
                var g = pbxDraw.CreateGraphics();
                var boxView = pbxDraw.ClientRectangle;
                DrawArcCut(lsa, g, boxView);
            }
        }

        /// <summary>
        /// Works like button5 on the first string item.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            bool bNoMsg = true;
            var lsa = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                    FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList()[0];
            if (!String.IsNullOrWhiteSpace(lsa.id))
            {
                var g = pbxDraw.CreateGraphics();
                var boxView = pbxDraw.ClientRectangle;
                DrawArcCut(lsa, g, boxView);
            }
        }
        //Draw72Case
        private void button10_Click(object sender, EventArgs e)
        {
            // Also takes the first string item; DrawArcCut reaches Draw72Case only if that item
            // has 72 or 84 values.
            bool bNoMsg = true;
            var lsa = new FppFileManagerClass(FPProIni.System.JobPath, CurrentJob.JobName,
                      FPProIni.System.TmpPath + @"\bmp", out bNoMsg).FpProDataList.Where(x => x.readerType == FPReaderType.FPR_STRING).ToList()[0];
            if (!String.IsNullOrWhiteSpace(lsa.id))
            {
                var g = pbxDraw.CreateGraphics();
                var boxView = pbxDraw.ClientRectangle;
                DrawArcCut(lsa, g, boxView);
            }
        }
        /// <summary>
        /// Shared by every instance; it starts at 0 and is only ever raised, by Draw48Case2Edge.
        /// </summary>
        static float maxY = 0;
    }
}
