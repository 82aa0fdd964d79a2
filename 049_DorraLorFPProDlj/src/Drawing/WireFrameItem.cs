/*
 * Renders one job item as a wireframe into a Graphics surface of a given size. Draw first measures
 * the extent of the component outlines and of whichever entity lists are enabled, through
 * CalcBounds and GetMinMaxXY. It then picks one uniform scale that fits that extent into width by
 * height, and installs a transform that flips y upward and centres the result. Next it strokes all
 * component polygons as a single path and walks the PRM entities by ID, where marker texts open
 * and close a clip path. Finally it draws the quote entities as thin lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DorraLor.FPPro.Dlj.Drawing
{
    public class WireFrameItem
    {
        /// <summary>
        /// Marker strings carried in the Text of ID 8 entities. The clip markers bracket lines and
        /// arcs that shape a clip path rather than visible strokes; the node markers are matched
        /// and ignored.
        /// </summary>
        private const string START_NODE = "START_NODE";
        private const string START_CLIP_PATH = "START_CLIP_PATH";
        private const string END_CLIP_PATH = "END_CLIP_PATH";
        private const string END_NODE = "END_NODE";

        private DljJobItemInfo _dljJobItemInfo;
        
        public WireFrameItem(DljJobItemInfo dljJobItemInfo)
        {
            // The copy is taken so that the drawn item stays as it was when this was built; Draw
            // scales a further copy of the component vertices for each call.
            _dljJobItemInfo = dljJobItemInfo.DeepClone();
        }

        /// <summary>
        /// Each call scales a copy of the stored vertices, so drawing the same instance again draws
        /// the same outlines.
        /// </summary>
        public void Draw(Graphics gr, float width, float height, 
                         bool drwFittings, bool drwQuote, 
                         bool drwOpeningDirection, bool drwSection, bool drwPrm)
        {
            var pen = new Pen(Color.Black, 0.1f);
            var brush = new SolidBrush(Color.Black);
            gr.SmoothingMode = SmoothingMode.HighQuality;

            // Starting at 0 means the extent always includes the origin; component vertices with
            // negative coordinates do not enlarge it.
            float maxX = 0, maxY = 0;

            foreach (var item in _dljJobItemInfo.Components)
            {
                for (int i = 0; i < item.Vertices.Count; i++)
                {
                    var p = item.Vertices[i];

                    maxY = Math.Max(maxY, p.Y);
                    maxX = Math.Max(maxX, p.X);
                }
            }

            // calculate max y and max x 

            bool clipStarted = false;
            // maxNegX and maxNegY hold the largest distance any counted entity reaches below zero
            // on each axis.
            float maxNegX = 0;
            float maxNegY = 0;

            // clipStarted is passed by reference through each CalcBounds call. A clip marker
            // opened in one list therefore still holds for the next list, and for the start of the
            // PRM drawing loop below.
            if (drwPrm)
            {
                CalcBounds(ref maxX, ref maxY, ref clipStarted, ref maxNegX, ref maxNegY, _dljJobItemInfo.PrmEntities);
            }

            if (drwQuote)
            {
                CalcBounds(ref maxX, ref maxY, ref clipStarted, ref maxNegX, ref maxNegY, _dljJobItemInfo.QuoteEntities);
            }

            if (drwSection)
            {
                CalcBounds(ref maxX, ref maxY, ref clipStarted, ref maxNegX, ref maxNegY, _dljJobItemInfo.SectionEtities);
            }

            // Adding the negative reach turns the extent into the full span from lowest to highest
            // coordinate; lines reaching x from -50 to 300 give maxX 300 and maxNegX 50, so the
            // span is 350.
            maxX += maxNegX;
            maxY += maxNegY;

            // calculate ratio

            float ratioX = width / maxX;
            float ratioY = height / maxY;
            // The smaller ratio keeps the aspect ratio and fits both axes. For width 400, height
            // 300 and an extent of 2000 by 1000, ratioX is 0.2 and ratioY is 0.3, so ratio is 0.2
            // and the drawing becomes 400 by 200.
            float ratio = Math.Min(ratioX, ratioY);

            // maxvalue is the device y that world y = 0 maps to after the flip: half the unused
            // height, plus the scaled height, minus the scaled negative reach. With the numbers
            // above and no negative reach it is (300 - 200) / 2 + 200 = 250, so y = 0 lands at 250
            // and the scaled top at 200 lands at 50, leaving 50 free above and below.
            float maxvalue = (height - (maxY * ratio)) / 2.0f
                                + maxY * ratio - maxNegY * ratio;

            // The matrix negates y so larger world y appears higher, and shifts x by half the
            // unused width. Coordinates are multiplied by ratio before drawing rather than through
            // this matrix, so pen widths are not scaled by ratio.
            var translation = new Matrix(1, 0, 0, -1, (width - (maxX * ratio)) / 2.0f, maxvalue);
            gr.Transform = translation;

            // Ridimensiona le coordinate.

            var components = _dljJobItemInfo.DeepClone().Components;
            foreach (var item in components)
            {
                for (int i = 0; i < item.Vertices.Count; i++)
                {
                    var p = item.Vertices[i];
                    p.X *= ratio;
                    p.Y *= ratio;
                    // PointF is a struct, so p is a copy, and the scaled value must be written
                    // back into the list.
                    item.Vertices[i] = p;
                }
            }

            var path = new GraphicsPath();

            foreach (var item in components)
            {
                // Outlines with two or fewer vertices are left out because they form no polygon.
                // All remaining outlines go into one path and are stroked together with the
                // 0.1-wide pen.
                if (item.Vertices.Count > 2)
                {
                    path.AddPolygon(item.Vertices.ToArray());
                }
            }

            gr.DrawPath(pen, path);

            // PRM Entities

            var clipPath = new GraphicsPath();

            // Entities are drawn in file order, and that order matters. Marker texts switch
            // clipStarted on and off, and a clip set by END_CLIP_PATH stays active for following
            // lines until a later arc, point, rect, circle or triangle entity calls ResetClip.
            if (drwPrm)
            {
                foreach (var entity in _dljJobItemInfo.PrmEntities)
                {
                    float x1 = (float)entity.X1 * ratio;
                    float x2 = (float)entity.X2 * ratio;
                    float y1 = (float)entity.Y1 * ratio;
                    float y2 = (float)entity.Y2 * ratio;
                    float xc = (float)entity.Xc * ratio;
                    float yc = (float)entity.Yc * ratio;
                    float R  = (float)entity.R  * ratio;
                    float penWidth = 0;

                    // A positive PenWidth is divided by 10 and multiplied by the smaller of extent
                    // per width and extent per height. For an extent of 2000 by 1000 drawn into
                    // 400 by 300 that factor is min(5, 3.33) = 3.33, so a PenWidth of 3 gives a
                    // pen of about 1.0.
                    if (entity.PenWidth > 0)
                    {
                        // riproporziona il pen con lo stesso ratio usato nel disegno
                        float mnX = maxX / width;
                        float mnY = maxY / height;
                        float mn = Math.Min(mnX, mnY);
                        penWidth = (float)entity.PenWidth / 10 * mn;
                    }

                    switch (entity.ID)
                    {
                        // Inside a clip bracket a line becomes a segment of the clip path instead
                        // of a stroke. Otherwise it is drawn with width 1 when PenWidth is 0, and
                        // Style 2 makes it dash-dot.
                        case 1: // line
                            if (clipStarted)
                            {
                                clipPath.AddLine(x1, y1, x2, y2);
                            }
                            else
                            {
                                var penLine = new Pen(Color.Black, (float)entity.PenWidth == 0 ? 1 : penWidth);    

                                if (entity.Style == 2)
                                {
                                    penLine.DashStyle = DashStyle.DashDot;
                                }

                                gr.DrawLine(penLine, x1, y1, x2, y2);
                            }
                            break;

                        case 2: // arc
                            // Any exception raised while building or drawing an arc is caught and
                            // ignored, so that entity is skipped and the loop continues with the
                            // next one.
                            try
                            {
                                // The arc lies on the circle of radius R around (xc, yc); AddArc
                                // and DrawArc take that circle's bounding square.
                                float diameter = 2.0f * R;
                                float arcHeight = diameter;
                                RectangleF rect = new RectangleF(xc - R, yc - R, diameter, arcHeight);

                                float chgX = y1 - yc;
                                float dltX = x1 - xc;
                                float chgY = y2 - yc;
                                float dltY = x2 - xc;

                                // The start angle is the direction of the start point as seen from
                                // the centre. Ordinary directions go through Atan2. Straight up or
                                // down give an infinite slope and map to 90 or -90, and a
                                // horizontal direction gives -180 when the point lies left of the
                                // centre, else 0. A start point equal to the centre gives NaN and
                                // leaves the angle at 0.
                                float derivX = chgX / dltX;
                                float startAngle = 0;

                                if ((derivX != 0) && !(float.IsInfinity(derivX) || float.IsNaN(derivX)))
                                {
                                    startAngle = Utility.RadianToDegree((float)Math.Atan2(chgX, dltX));

                                }
                                else if (float.IsNegativeInfinity(derivX))
                                {
                                    // angolo di 90 gradi.
                                    startAngle = -90;
                                }
                                else if (float.IsPositiveInfinity(derivX))
                                {
                                    // angolo di 90 gradi.
                                    startAngle = 90;
                                }
                                else if (derivX == 0)
                                {
                                    if (x1 < xc)
                                    {
                                        startAngle = -180;
                                    }
                                    else
                                    {
                                        startAngle = 0;
                                    }
                                }

                                // The end angle follows the same rules, using the end point.
                                float derivY = chgY / dltY;
                                float endAngle = 0;

                                if ((derivY != 0) && !(float.IsInfinity(derivY) || float.IsNaN(derivY)))
                                {
                                    endAngle = Utility.RadianToDegree((float)Math.Atan2(chgY, dltY));

                                }
                                else if (float.IsNegativeInfinity(derivY))
                                {
                                    // angolo di 90 gradi.
                                    endAngle = -90;
                                }
                                else if (float.IsPositiveInfinity(derivY))
                                {
                                    // angolo di 90 gradi.
                                    endAngle = 90;
                                }
                                else if (derivY == 0)
                                {
                                    if (x2 < xc)
                                    {
                                        endAngle = -180;
                                    }
                                    else
                                    {
                                        endAngle = 0;
                                    }
                                }

                                // The arc runs in the positive angle direction from the start point
                                // to the end point, so an end angle below the start angle goes
                                // once more round the circle.
                                float sweepAngle = endAngle - startAngle;

                                // For example, a start at 90 and an end at 0 gives -90, which
                                // becomes a 270-degree sweep; equal start and end angles give a
                                // sweep of 0.
                                if (sweepAngle < 0)
                                {
                                    sweepAngle += 360;
                                }

                                if (clipStarted)
                                {
                                    clipPath.AddArc(rect, startAngle, sweepAngle);
                                }
                                else
                                {
                                    // An arc drawn outside a clip bracket first removes any clip
                                    // set earlier, so it is never clipped.
                                    gr.ResetClip();
                                    var penEl = new Pen(Color.Black, (float)entity.PenWidth == 0 ? 1 : penWidth);                                        
                                    gr.DrawArc(penEl, rect, startAngle, sweepAngle);
                                }
                            }
                            catch (Exception)
                            {
                            }
                            break;

                        case 8: // text
                            // START_CLIP_PATH clears the current clip and starts an empty path,
                            // which the following lines and arcs extend. END_CLIP_PATH installs
                            // that path as the clip region for what comes after. Any text other
                            // than the four markers is drawn.
                            if (entity.Text == START_CLIP_PATH)
                            {
                                gr.ResetClip();
                                clipPath = new GraphicsPath();
                                clipStarted = true;

                            }
                            else if (entity.Text == END_CLIP_PATH)
                            {
                                gr.SetClip(clipPath);
                                clipStarted = false;
                            }
                            else if (entity.Text == START_NODE)
                            {

                            }
                            else if (entity.Text == END_NODE)
                            {

                            }
                            else
                            {
                                // Text is placed at the scaled centre point, with y flipped back
                                // about it so the text reads upright with the point at its top left.
                                gr.MultiplyTransform(new Matrix(1, 0, 0, -1, 0, 2 * yc));
                                // Text uses an 8-point font. The plain flip-and-centre transform
                                // is restored afterwards, so the extra flip does not carry over to
                                // later entities.
                                gr.DrawString(entity.Text, new Font("calibri", 8), Brushes.Black, new PointF(xc, yc));
                                gr.Transform = translation;
                            }

                            break;

                        case 9: // Point
                            {
                                gr.ResetClip();

                                float width2 = 2;
                                float height2 = 2;

                                // A fixed 2 by 2 dot centred on (x1, y1); its size does not follow
                                // ratio.
                                RectangleF circle = new RectangleF(x1 - 1, y1 - 1, width2, height2);
                                gr.FillEllipse(Brushes.Black, circle);
                            }
                            break;

                        case 10: // Rect
                            {
                                gr.ResetClip();

                                // The rectangle spans from (x1, y1) to (x2, y2), with width and
                                // height taken as differences, so the order of the corners decides
                                // their sign.
                                float width2 = x2 - x1;
                                float height2 = y2 - y1;

                                var brush2 = new SolidBrush(Color.Black);                                
                                RectangleF rect = new RectangleF(x1, y1, width2, height2);
                                gr.FillRectangle(brush2, rect);
                            }
                            break;

                        case 11: // Circle
                            {
                                gr.ResetClip();

                                float diameter = 2.0f * R;
                                float circleHeight = diameter;

                                // A filled disc of radius R around (xc, yc).
                                RectangleF circle = new RectangleF(xc - R, yc - R, diameter, circleHeight);

                                gr.FillEllipse(Brushes.Black, circle);
                            }
                            break;

                        case 12: // Triangle
                            {
                                gr.ResetClip();

                                // The three corners are the two end points and the centre point.
                                gr.FillPolygon(Brushes.Black, new PointF[]
                                        {
                                            new PointF(x1, y1),
                                            new PointF(x2, y2),
                                            new PointF(xc, yc),
                                        });
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            // Quote entities are drawn as plain lines from (X1, Y1) to (X2, Y2) with a 0.01-wide
            // pen whatever their ID. They come after all PRM entities, under whatever clip the PRM
            // pass left set.
            if (drwQuote)
            {
                foreach (var entity in _dljJobItemInfo.QuoteEntities)
                {
                    float x1 = (float)entity.X1 * ratio;
                    float x2 = (float)entity.X2 * ratio;
                    float y1 = (float)entity.Y1 * ratio;
                    float y2 = (float)entity.Y2 * ratio;

                    var penLine = new Pen(Color.Black, 0.01f);
                    
                    gr.DrawLine(penLine, x1, y1, x2, y2);
                }
            }
        }

        /// <summary>
        /// Grows the running extent with each entity in the list: positive reach goes into maxX and
        /// maxY, and the magnitude of negative reach into maxNegX and maxNegY. Lines and arcs
        /// inside a clip bracket are skipped because they only shape a clip. Rects, circles and
        /// triangles count whether a bracket is open or not, while points and texts never enlarge
        /// the extent. An arc counts its whole circle, not only the swept part.
        /// </summary>
        private void CalcBounds(ref float maxX, ref float maxY, 
                                ref bool clipStarted, 
                                ref float maxNegX, ref float maxNegY,
                                List<DljEntity> entities)
        {
            foreach (var entity in entities)
            {
                float x1 = (float)entity.X1;
                float x2 = (float)entity.X2;
                float y1 = (float)entity.Y1;
                float y2 = (float)entity.Y2;
                float xc = (float)entity.Xc;
                float yc = (float)entity.Yc;
                float R = (float)entity.R;

                switch (entity.ID)
                {
                    case 1: // line
                        if (!clipStarted)
                        {
                            // Only the positive parts of the end points reach maxX and maxY; a
                            // line from (-50, 20) to (300, -10) raises maxX to at least 300,
                            // maxNegX to 50, maxY to 20 and maxNegY to 10.
                            maxX = Math.Max(maxX, Math.Max(x1 > 0 ? x1 : 0, x2 > 0 ? x2 : 0));
                            
                            if (x1 < 0)
                            {
                                maxNegX = Math.Max(maxNegX, Math.Abs(x1));
                            }

                            if (x2 < 0)
                            {
                                maxNegX = Math.Max(maxNegX, Math.Abs(x2));
                            }                        
     
                            maxY = Math.Max(maxY, Math.Max(y1 > 0 ? y1 : 0, y2 > 0 ? y2 : 0));
                            
                            if (y1 < 0)
                            {
                                maxNegY = Math.Max(maxNegY, Math.Abs(y1));
                            }
                            
                            if (y2 < 0)
                            {
                                maxNegY = Math.Max(maxNegY, Math.Abs(y2));
                            }
                        }
                        break;

                    case 2: // arc
                        if (!clipStarted)
                        {
                            float diameter = 2.0f * R;
                            float height = diameter;
                            RectangleF rect = new RectangleF(xc - R, yc - R, diameter, height);

                            if (rect.X < 0)
                            {
                                maxNegX = Math.Max(maxNegX, Math.Abs(rect.X));
                            }

                            // The right and top edges of the circle's bounding square go in even
                            // when they lie below zero, in which case Math.Max keeps the earlier
                            // value.
                            maxX = Math.Max(maxX, rect.X + diameter);
                            maxY = Math.Max(maxY, rect.Y + height);

                            if (rect.Y < 0)
                            {
                                maxNegY = Math.Max(maxNegY, Math.Abs(rect.Y));
                            }                            
                        }
                        break;

                    case 8: // text
                        // Only the clip markers matter here. They switch clipStarted just as the
                        // drawing loop does, so both passes agree on which lines and arcs shape
                        // clip paths.
                        if (entity.Text == START_CLIP_PATH)
                        {
                            clipStarted = true;
                        }
                        else if (entity.Text == END_CLIP_PATH)
                        {
                            clipStarted = false;
                        }
                        break;

                    case 10: // Rect
                        {
                            float width = x2 - x1;
                            float height = y2 - y1;
                            RectangleF rect = new RectangleF(x1, y1, width, height);
                            GetMinMaxXY(ref maxX, ref maxY, ref maxNegX, ref maxNegY, width, height, rect);
                        }
                        break;

                    case 11: // Circle
                        {
                            float diameter = 2.0f * R;
                            float height = diameter;
                            RectangleF rect = new RectangleF(xc - R, yc - R, diameter, height);

                            GetMinMaxXY(ref maxX, ref maxY, ref maxNegX, ref maxNegY, diameter, height, rect);
                        }
                        break;

                    case 12: // Triangle
                        {
                            // Each corner adds to the negative reach when it is below zero and to
                            // the positive maximum otherwise, on both axes.
                            if (xc < 0)
                            {
                                maxNegX = Math.Max(Math.Abs(xc), maxNegX);
                            }
                            else
                            {
                                maxX = Math.Max(maxX, xc);
                            }

                            if (x1 < 0)
                            {
                                maxNegX = Math.Max(Math.Abs(x1), maxNegX);
                            }
                            else
                            {
                                maxX = Math.Max(maxX, x1 );
                            }

                            if (x2 < 0)
                            {
                                maxNegX = Math.Max(Math.Abs(x2), maxNegX);
                            }
                            else
                            {
                                maxX = Math.Max(maxX, x2);
                            }
                                                      
                            if (yc < 0)
                            {
                                maxNegY = Math.Max(Math.Abs(yc), maxNegY); ;
                            }
                            else
                            {
                                maxY = Math.Max(yc, maxY);
                            }

                            if (y1 < 0)
                            {
                                maxNegY = Math.Max(Math.Abs(y1), maxNegY);
                            }
                            else
                            {
                                maxY = Math.Max(y1, maxY);
                            }
                            
                            if (y2 < 0)
                            {
                                maxNegY = Math.Max(Math.Abs(y2), maxNegY);
                            }
                            else
                            {
                                maxY = Math.Max(y2, maxY);
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        // Rect, Circle.
        private void GetMinMaxXY(ref float maxX, ref float maxY, ref float maxNegX, ref float maxNegY, float widthRect, float heightRect, RectangleF rect)
        {
            // Shared by rects and circles: the left and bottom edges add to the negative reach
            // when below zero, and rect.X + widthRect and rect.Y + heightRect raise the positive
            // maxima. For a circle at (10, -5) with R 20 the square starts at (-10, -25), so
            // maxNegX reaches 10, maxNegY 25, maxX 30 and maxY 15.
            if (rect.X < 0)
            {
                maxNegX = Math.Max(maxNegX, Math.Abs(rect.X));
            }

            maxX = Math.Max(maxX, rect.X + widthRect);
            maxY = Math.Max(maxY, rect.Y + heightRect);

            if (rect.Y < 0)
            {
                maxNegY = Math.Max(maxNegY, Math.Abs(rect.Y));
            }
        }

    }
}
