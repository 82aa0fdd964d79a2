/*
 * Draws small angle-template sketches of a piece's two ends into C1 preview table cells and writes
 * the angle labels beside them. RenderAngTemplate and RenderAngTemplateHORIZ are the entry points.
 * Each first passes both angles through FppUtility.IsBevelledAngle, which returns a bevel flag and
 * can rewrite the angle through its ref argument, and then rounds them. Next they size and align
 * the table columns and call DrawPieceTemplate (whole piece in one cell) or DrawPieceTemplateSX/DX
 * (left and right ends in separate cells). The drawing methods turn each angle into a horizontal
 * offset with CalcNewXStep and add RenderPolygon and RenderLine children to the target cell's
 * Area.
 */
using System;
using System.Drawing;
using C1.C1Preview;

namespace DorraLor.FpReport.Reports.Drawings
{
    /// <summary>
    /// Static and stateless: every method works only on the table or cell it is given, so calls can
    /// come in any order.
    /// </summary>
    public static class DrawingUtils
    {
        /// <summary>
        /// Disegna il templato per angoli
        /// </summary>
        /// <param name="rndCell"></param>
        /// <param name="angSx"></param>
        /// <param name="angSxBevelled"></param>
        /// <param name="angDx"></param>
        /// <param name="angDxBevelled"></param>
        /// <param name="grWidth"></param>
        /// <param name="grHeight"></param>
        /// <param name="setBackColor"></param>
        public static void DrawPieceTemplate(TableCell rndCell, double angSx, bool angSxBevelled, double angDx, bool angDxBevelled,
                                        int grWidth, int grHeight, bool setBackColor)
        {
            // The rectangle starts at (0,0), so (Right - Left) / 2 used below is both half the
            // width and the X of the centre line.
            RectangleF grRect = new RectangleF(0, 0, grWidth, grHeight);
            // Indices 0-3 hold the left half (centre top, left top, left bottom, centre bottom)
            // and 4-7 the right half (centre top, right top, right bottom, centre bottom); only
            // the non-bevelled case uses them.
            PointF[] grPts = new PointF[8];
            PointF[] mi = new PointF[2];
            PointF[] p = new PointF[5];
            // Six vertices are needed only when both ends are bevelled: three for the left edge
            // and three for the right edge.
            PointF[] vuoto = new PointF[6];

            // The four blocks that follow test the four combinations of the two bevel flags, so
            // exactly one of them draws for any call.
            if (!angSxBevelled && !angDxBevelled)
            {
                // The left edge has three shapes: a vertical edge when the CheckAbs test against
                // 90 passes, the bottom corner pushed right when the CheckPlus test passes, and
                // otherwise the top corner pushed right.
                if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckAbs, 0.01))
                {
                    grPts[1].X = grRect.Left;
                    grPts[1].Y = grRect.Top;
                    grPts[2].X = grRect.Left;
                    grPts[2].Y = grRect.Bottom;
                }
                else if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    grPts[1].X = grRect.Left;
                    grPts[1].Y = grRect.Top;
                    // The shift is the run of a slope with the cell height as its rise. It is
                    // capped at half the width so that the slanted corner never crosses the centre
                    // line. With width 100 and height 3, a 45° angle gives 3, but 1° gives about
                    // 171.9, which is clamped to 50. At 0° the step is infinite and is also
                    // clamped to 50.
                    float newrXstep = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    if (newrXstep >= (grRect.Right - grRect.Left) / 2)
                    {
                        newrXstep = (grRect.Right - grRect.Left) / 2;
                    }
                    grPts[2].X = newrXstep;
                    grPts[2].Y = grRect.Bottom;
                }
                else
                {
                    // Same capped shift as above, applied this time to the top corner, so the
                    // slant leans the other way.
                    float newrXstep = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    if (newrXstep >= (grRect.Right - grRect.Left) / 2)
                    {
                        newrXstep = (grRect.Right - grRect.Left) / 2;
                    }
                    grPts[1].X = newrXstep;
                    grPts[1].Y = grRect.Top;
                    grPts[2].X = grRect.Left;
                    grPts[2].Y = grRect.Bottom;
                }
                // The left half is a polyline that starts and ends on the centre line, so it looks
                // like a bracket open towards the middle.
                grPts[0].X = (grRect.Right - grRect.Left) / 2;
                grPts[0].Y = grRect.Top;
                grPts[3].X = (grRect.Right - grRect.Left) / 2;
                grPts[3].Y = grRect.Bottom;

                // End points of the dotted centre line. They match grPts[0] and grPts[3] before
                // the offsets below are applied.
                mi[0].X = (grRect.Right - grRect.Left) / 2;
                mi[0].Y = grRect.Top;
                mi[1].X = (grRect.Right - grRect.Left) / 2;
                mi[1].Y = grRect.Bottom;

                grPts[4].X = (grRect.Right - grRect.Left) / 2;
                grPts[4].Y = grRect.Top;
                grPts[7].X = (grRect.Right - grRect.Left) / 2;
                grPts[7].Y = grRect.Bottom;

                // Mirror of the left edge. Here the shift is subtracted from Right, and the clamp
                // keeps the result at or to the right of the centre.
                if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckAbs, 0.01))
                {
                    grPts[5].X = grRect.Right;
                    grPts[5].Y = grRect.Top;
                    grPts[6].X = grRect.Right;
                    grPts[6].Y = grRect.Bottom;
                }
                else if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    grPts[5].X = grRect.Right;
                    grPts[5].Y = grRect.Top;
                    // With width 100, height 3 and a step of 3, the bottom corner lands at X 97. A
                    // step of 60 would give 40, which is raised to 50 so it stays on the right
                    // half.
                    float newrXstep = grRect.Right - (float)CalcNewXStep(grRect.Height, angDx);
                    if (newrXstep <= (grRect.Right - grRect.Left) / 2)
                    {
                        newrXstep = (grRect.Right - grRect.Left) / 2;
                    }
                    grPts[6].X = newrXstep;
                    grPts[6].Y = grRect.Bottom;
                }
                else
                {
                    float newrXstep = grRect.Right - (float)CalcNewXStep(grRect.Height, angDx);
                    if (newrXstep <= (grRect.Right - grRect.Left) / 2)
                    {
                        newrXstep = (grRect.Right - grRect.Left) / 2;
                    }
                    grPts[5].X = newrXstep;
                    grPts[5].Y = grRect.Top;
                    grPts[6].X = grRect.Right;
                    grPts[6].Y = grRect.Bottom;
                }


                // poligono
                RenderPolygon line = new RenderPolygon();
                // Corner points move 1 unit inward and the centre points move 1 unit left, which
                // leaves a gap of about 2 units around the centre line. Every Y moves down 0.5 so
                // the top stroke is not cut off at the cell edge.
                line.Line.Points = new UnitPoint[]
                            {
                                new UnitPoint(grPts[0].X - 1, grPts[0].Y + 0.5),
                                new UnitPoint(grPts[1].X + 1, grPts[1].Y + 0.5),
                                new UnitPoint(grPts[2].X + 1, grPts[2].Y + 0.5),
                                new UnitPoint(grPts[3].X - 1, grPts[3].Y + 0.5),
                            };
                // Left open so that no stroke is drawn along the centre, where the dotted line
                // goes instead.
                line.Line.Closed = false;
                rndCell.Area.Children.Add(line);

                // linea tratteggiata
                LineDef lineDef = new LineDef(0.5, Color.Black, System.Drawing.Drawing2D.DashStyle.Dot);
                // Half-unit dotted black line at the centre X, from top to bottom, with the same
                // 0.5 Y shift as the polygons.
                RenderLine renderLine = new RenderLine(mi[0].X, mi[0].Y + 0.5, mi[1].X, mi[1].Y + 0.5, lineDef);
                rndCell.Area.Children.Add(renderLine);

                // poligono ago
                RenderPolygon shape = new RenderPolygon();
                // Mirror of the left polygon: centre points move 1 right and corners move 1 left,
                // which keeps the right half off the centre line.
                shape.Line.Points = new UnitPoint[]
                            {
                                new UnitPoint(grPts[4].X + 1, grPts[4].Y + 0.5),
                                new UnitPoint(grPts[5].X - 1, grPts[5].Y + 0.5),
                                new UnitPoint(grPts[6].X - 1, grPts[6].Y + 0.5),
                                new UnitPoint(grPts[7].X + 1, grPts[7].Y + 0.5),
                            };
                shape.Line.Closed = false;
                rndCell.Area.Children.Add(shape);
            }


            // Left end bevelled, right end plain. The piece is drawn as one closed outline, and
            // the centre line is then covered and redrawn dotted.
            if (angSxBevelled && !angDxBevelled)
            {
                // The bevelled left edge has an extra vertex at the left side, halfway down, so it
                // is drawn as two segments. Only the CheckPlus test is made here: when it passes
                // the bottom point moves right, and otherwise the top point does. No clamp is
                // applied.
                if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    p[0].X = grRect.Left;
                    p[0].Y = grRect.Top;
                    p[1].X = grRect.Left;
                    p[1].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    p[2].X = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    p[2].Y = grRect.Bottom;
                }
                else
                {
                    p[0].X = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    p[0].Y = grRect.Top;
                    p[1].X = grRect.Left;
                    p[1].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    p[2].X = grRect.Left;
                    p[2].Y = grRect.Bottom;
                }

                // Here the shift is added to Right, so a slanted corner sits to the right of the
                // cell width. The -5 applied to these points below pulls them back inside.
                if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckAbs, 0.01))
                {
                    p[4].X = grRect.Right;
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right;
                    p[3].Y = grRect.Bottom;
                }
                else if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    p[4].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right;
                    p[3].Y = grRect.Bottom;
                }
                else
                {
                    p[4].X = grRect.Right;
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[3].Y = grRect.Bottom;
                }

                // poligono
                RenderPolygon lineSmussato = new RenderPolygon();
                // Vertex order runs down the left edge, along the bottom, up the right edge, and
                // back to the start across the top. Left points move 1 right, right points move 5
                // left, and every Y moves down 0.5.
                lineSmussato.Line.Points = new UnitPoint[]
                            {
				                new UnitPoint(p[0].X + 1, p[0].Y + 0.5),
                                new UnitPoint(p[1].X + 1, p[1].Y + 0.5),
                                new UnitPoint(p[2].X + 1, p[2].Y + 0.5),
                                new UnitPoint(p[3].X - 5, p[3].Y + 0.5),
                                new UnitPoint(p[4].X - 5, p[4].Y + 0.5),
                            };
                // Closed, so the top side is drawn as well. This is unlike the non-bevelled case,
                // where the two open halves meet only through the dotted line.
                lineSmussato.Line.Closed = true;
                rndCell.Area.Children.Add(lineSmussato);
                
		        // linea verticale
                mi[0].X = (grRect.Right - grRect.Left) / 2;
                mi[0].Y = grRect.Top;
                mi[1].X = (grRect.Right - grRect.Left) / 2;
                mi[1].Y = grRect.Bottom;
                LineDef lineDef;
                // The 2-unit cover line uses the section-header colour when the caller paints the
                // cell with that background (as RenderAngTemplate does), and white otherwise, so
                // the line blends with whatever is behind the outline.
                if (setBackColor)
                {
                    lineDef = new LineDef(2, BrareRel.FppUtility.RepStyle.SectionHeaderBackgroundColor, System.Drawing.Drawing2D.DashStyle.Solid);
                }
                else
                {
                    lineDef = new LineDef(2, Color.White, System.Drawing.Drawing2D.DashStyle.Solid);
                }
                // It starts at the exact Top rather than Top + 0.5, so it reaches slightly higher
                // than the dotted line drawn after it.
                RenderLine renderLine = new RenderLine(mi[0].X, mi[0].Y, mi[1].X, mi[1].Y + 0.5, lineDef);
                rndCell.Area.Children.Add(renderLine); // questo lo rimetto bianco per "cancellare" la linea sottostante

                // linea tratteggiata
                LineDef dottedLineDef = new LineDef(0.5, Color.Black, System.Drawing.Drawing2D.DashStyle.Dot);
                // Added after the cover line, so it is the last child in the cell and the dotted
                // stroke is what remains along the centre.
                RenderLine dottedLine = new RenderLine(mi[0].X, mi[0].Y + 0.5, mi[1].X, mi[1].Y + 0.5, dottedLineDef);
                rndCell.Area.Children.Add(dottedLine);
            }

            // The single & on two bools evaluates both operands but gives the same result as &&.
            // This block handles a plain left end with a bevelled right end.
            if (!angSxBevelled & angDxBevelled)
            {
                // Plain left edge, with the same three cases as the non-bevelled block but without
                // the half-width clamp.
                if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckAbs, 0.01))
                {
                    p[0].X = grRect.Left;
                    p[0].Y = grRect.Top;
                    p[1].X = grRect.Left;
                    p[1].Y = grRect.Bottom;
                }
                else if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    p[0].X = grRect.Left;
                    p[0].Y = grRect.Top;
                    p[1].X = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    p[1].Y = grRect.Bottom;
                }
                else
                {
                    p[0].X = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    p[0].Y = grRect.Top;
                    p[1].X = grRect.Left;
                    p[1].Y = grRect.Bottom;
                }

                // The bevelled right edge has its middle vertex at Right + step, halfway down.
                // When the CheckPlus test passes, the top corner also moves out by the step;
                // otherwise the bottom corner does.
                if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    p[4].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[3].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    p[2].X = grRect.Right;
                    p[2].Y = grRect.Bottom;
                }
                else
                {
                    p[4].X = grRect.Right;
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[3].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    p[2].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[2].Y = grRect.Bottom;
                }

                // poligono
                RenderPolygon lineSmussato = new RenderPolygon();
                // Five vertices: left top, left bottom, then the right edge from bottom through
                // the middle to top. The right points move 5 left and the left points 1 right.
                lineSmussato.Line.Points = new UnitPoint[]
                            {
				                new UnitPoint(p[0].X + 1, p[0].Y + 0.5),
				                new UnitPoint(p[1].X + 1, p[1].Y + 0.5),
				                new UnitPoint(p[2].X - 5, p[2].Y + 0.5),
                                new UnitPoint(p[3].X - 5, p[3].Y + 0.5),
                                new UnitPoint(p[4].X - 5, p[4].Y + 0.5),
                            };
                lineSmussato.Line.Closed = true;
                rndCell.Area.Children.Add(lineSmussato);

		        // linea verticale
                mi[0].X = (grRect.Right - grRect.Left) / 2;
                // Centre line end points for the cover and dotted lines below, computed as in the
                // other bevel blocks.
                mi[0].Y = grRect.Top;
                mi[1].X = (grRect.Right - grRect.Left) / 2;
                mi[1].Y = grRect.Bottom;
                LineDef lineDef;
                // Chooses the same colour as the matching step of the left-bevelled block.
                if (setBackColor)
                {
                    lineDef = new LineDef(2, BrareRel.FppUtility.RepStyle.SectionHeaderBackgroundColor, System.Drawing.Drawing2D.DashStyle.Solid);
                }
                else
                {
                    lineDef = new LineDef(2, Color.White, System.Drawing.Drawing2D.DashStyle.Solid);
                }
                RenderLine renderLine = new RenderLine(mi[0].X, mi[0].Y, mi[1].X, mi[1].Y + 0.5, lineDef);
                // The cover line is added before the dotted line so that the dotted stroke is the
                // one left on top.
                rndCell.Area.Children.Add(renderLine); // questo lo rimetto bianco per "cancellare" la linea sottostante

                // linea tratteggiata
                LineDef dottedLineDef = new LineDef(0.5, Color.Black, System.Drawing.Drawing2D.DashStyle.Dot);
                RenderLine dottedLine = new RenderLine(mi[0].X, mi[0].Y + 0.5, mi[1].X, mi[1].Y + 0.5, dottedLineDef);
                rndCell.Area.Children.Add(dottedLine);
            }

            // Both ends bevelled: one closed six-vertex outline followed by the same cover and
            // dotted centre lines.
            if (angSxBevelled & angDxBevelled)
            {
                // Left edge built exactly as in the left-bevelled block, with the middle vertex at
                // Left, halfway down.
                if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    vuoto[0].X = grRect.Left;
                    vuoto[0].Y = grRect.Top;
                    vuoto[1].X = grRect.Left;
                    vuoto[1].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    vuoto[2].X = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    vuoto[2].Y = grRect.Bottom;
                }
                else
                {
                    vuoto[0].X = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    vuoto[0].Y = grRect.Top;
                    vuoto[1].X = grRect.Left;
                    vuoto[1].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    vuoto[2].X = grRect.Left;
                    vuoto[2].Y = grRect.Bottom;
                }

                // Right edge built exactly as in the right-bevelled block, listed from top
                // (vuoto[5]) down to bottom (vuoto[3]) so the outline can be walked in index
                // order.
                if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    vuoto[5].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    vuoto[5].Y = grRect.Top;
                    vuoto[4].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    vuoto[4].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    vuoto[3].X = grRect.Right;
                    vuoto[3].Y = grRect.Bottom;
                }
                else
                {
                    vuoto[5].X = grRect.Right;
                    vuoto[5].Y = grRect.Top;
                    vuoto[4].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    vuoto[4].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    vuoto[3].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    vuoto[3].Y = grRect.Bottom;
                }

                // poligono
                RenderPolygon lineSmussato = new RenderPolygon();
                // Indices 0-2 go down the left side and 3-5 go up the right side. Closing the
                // outline joins vuoto[5] back to vuoto[0] across the top.
                lineSmussato.Line.Points = new UnitPoint[]
                            {
                                new UnitPoint(vuoto[0].X + 1, vuoto[0].Y + 0.5),
                                new UnitPoint(vuoto[1].X + 1, vuoto[1].Y + 0.5),
                                new UnitPoint(vuoto[2].X + 1, vuoto[2].Y + 0.5),
                                new UnitPoint(vuoto[3].X - 5, vuoto[3].Y + 0.5),
                                new UnitPoint(vuoto[4].X - 5, vuoto[4].Y + 0.5),
                                new UnitPoint(vuoto[5].X - 5, vuoto[5].Y + 0.5),
                            };
                lineSmussato.Line.Closed = true;
                rndCell.Area.Children.Add(lineSmussato);
		
		        // linea verticale
                mi[0].X = (grRect.Right - grRect.Left) / 2;
                // Same centre X of half the width as every other block.
                mi[0].Y = grRect.Top;
                mi[1].X = (grRect.Right - grRect.Left) / 2;
                mi[1].Y = grRect.Bottom;
                LineDef lineDef;
                // The cover colour follows setBackColor in the same way as in the other bevel
                // blocks.
                if (setBackColor)
                {
                    lineDef = new LineDef(2, BrareRel.FppUtility.RepStyle.SectionHeaderBackgroundColor, System.Drawing.Drawing2D.DashStyle.Solid);
                }
                else
                {
                    lineDef = new LineDef(2, Color.White, System.Drawing.Drawing2D.DashStyle.Solid);
                }
                RenderLine renderLine = new RenderLine(mi[0].X, mi[0].Y, mi[1].X, mi[1].Y + 0.5, lineDef);
                // The cover line is drawn before the dotted line, as in the other bevel blocks.
                rndCell.Area.Children.Add(renderLine); // questo lo rimetto bianco per "cancellare" la linea sottostante

                // linea tratteggiata
                LineDef dottedLineDef = new LineDef(0.5, Color.Black, System.Drawing.Drawing2D.DashStyle.Dot);
                // The last child added, so the dotted centre line sits over both the outline and
                // the cover line.
                RenderLine dottedLine = new RenderLine(mi[0].X, mi[0].Y + 0.5, mi[1].X, mi[1].Y + 0.5, dottedLineDef);
                rndCell.Area.Children.Add(dottedLine);
            }
        }

        /// <summary>
        /// Disegna il templato per angoli
        /// </summary>
        /// <param name="rndCell"></param>
        /// <param name="angSx"></param>
        /// <param name="angSxBevelled"></param>
        /// <param name="angDx"></param>
        /// <param name="angDxBevelled"></param>
        /// <param name="grWidth"></param>
        /// <param name="grHeight"></param>
        /// <param name="setBackColor"></param>
        public static void DrawPieceTemplateSX(TableCell rndCell, double angSx, bool angSxBevelled, double angDx, bool angDxBevelled,
                                        int grWidth, int grHeight, bool setBackColor)
        {
            // Only the left end is drawn, in a rectangle of the given width and height with its
            // origin at (0,0).
            RectangleF grRect = new RectangleF(0, 0, grWidth, grHeight);
            PointF[] grPts = new PointF[8];
            PointF[] p = new PointF[5];

            // The two if statements test opposite values of the same flag, so exactly one of them
            // adds a shape.
            if (!angSxBevelled)
            {
                if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckAbs, 0.01))
                {
                    grPts[1].X = grRect.Left;
                    grPts[1].Y = grRect.Top;
                    grPts[2].X = grRect.Left;
                    grPts[2].Y = grRect.Bottom;
                }
                else if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    grPts[1].X = grRect.Left;
                    grPts[1].Y = grRect.Top;
                    // The same capped shift as in DrawPieceTemplate: the slanted corner stays at
                    // or left of the centre, width / 2.
                    float newrXstep = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    if (newrXstep >= (grRect.Right - grRect.Left) / 2)
                    {
                        newrXstep = (grRect.Right - grRect.Left) / 2;
                    }
                    grPts[2].X = newrXstep;
                    grPts[2].Y = grRect.Bottom;
                }
                else
                {
                    float newrXstep = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    if (newrXstep >= (grRect.Right - grRect.Left) / 2)
                    {
                        newrXstep = (grRect.Right - grRect.Left) / 2;
                    }
                    grPts[1].X = newrXstep;
                    grPts[1].Y = grRect.Top;
                    grPts[2].X = grRect.Left;
                    grPts[2].Y = grRect.Bottom;
                }
                // The open polyline starts and ends at the centre X, outlining only the left half
                // of the piece.
                grPts[0].X = (grRect.Right - grRect.Left) / 2;
                grPts[0].Y = grRect.Top;
                grPts[3].X = (grRect.Right - grRect.Left) / 2;
                grPts[3].Y = grRect.Bottom;

                // poligono
                RenderPolygon line = new RenderPolygon();
                // Only the two corner points move 1 unit inward. The centre points stay exactly on
                // width / 2, unlike the 1-unit pull-back in DrawPieceTemplate.
                int offset = 1;
                line.Line.Points = new UnitPoint[]
                            {
                                new UnitPoint(grPts[0].X, grPts[0].Y + 0.5),
                                new UnitPoint(grPts[1].X + offset, grPts[1].Y + 0.5),
                                new UnitPoint(grPts[2].X + offset, grPts[2].Y + 0.5),
                                new UnitPoint(grPts[3].X, grPts[3].Y + 0.5),
                            };
                line.Line.Closed = false;
                rndCell.Area.Children.Add(line);
            }

            // The bevelled left end is drawn as the same closed five-vertex outline that
            // DrawPieceTemplate uses for this case, so angDx still shapes the right side here. No
            // centre cover line or dotted line is added.
            if (angSxBevelled)
            {
                if (BrareRel.MathUtility.CheckTolerance(angSx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    p[0].X = grRect.Left;
                    p[0].Y = grRect.Top;
                    p[1].X = grRect.Left;
                    p[1].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    p[2].X = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    p[2].Y = grRect.Bottom;
                }
                else
                {
                    p[0].X = grRect.Left + (float)CalcNewXStep(grRect.Height, angSx);
                    p[0].Y = grRect.Top;
                    p[1].X = grRect.Left;
                    p[1].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    p[2].X = grRect.Left;
                    p[2].Y = grRect.Bottom;
                }

                // The right edge follows the three angDx cases, and any shift is added beyond
                // Right, as in DrawPieceTemplate.
                if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckAbs, 0.01))
                {
                    p[4].X = grRect.Right;
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right;
                    p[3].Y = grRect.Bottom;
                }
                else if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    p[4].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right;
                    p[3].Y = grRect.Bottom;
                }
                else
                {
                    p[4].X = grRect.Right;
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[3].Y = grRect.Bottom;
                }

                // poligono
                RenderPolygon lineSmussato = new RenderPolygon();
                // Left points move 1 right and right points move 5 left. Every Y moves down 0.5.
                lineSmussato.Line.Points = new UnitPoint[]
                            {
				                new UnitPoint(p[0].X + 1, p[0].Y + 0.5),
                                new UnitPoint(p[1].X + 1, p[1].Y + 0.5),
                                new UnitPoint(p[2].X + 1, p[2].Y + 0.5),
                                new UnitPoint(p[3].X - 5, p[3].Y + 0.5),
                                new UnitPoint(p[4].X - 5, p[4].Y + 0.5),
                            };
                lineSmussato.Line.Closed = true;
                rndCell.Area.Children.Add(lineSmussato);
            }
        }

        /// <summary>
        /// Disegna il templato per angoli
        /// </summary>
        /// <param name="rndCell"></param>
        /// <param name="angSx"></param>
        /// <param name="angSxBevelled"></param>
        /// <param name="angDx"></param>
        /// <param name="angDxBevelled"></param>
        /// <param name="grWidth"></param>
        /// <param name="grHeight"></param>
        /// <param name="setBackColor"></param>
        public static void DrawPieceTemplateDX(TableCell rndCell, double angSx, bool angSxBevelled, double angDx, bool angDxBevelled,
                                        int grWidth, int grHeight, bool setBackColor)
        {
            // The width is fixed at 10 whatever grWidth is, so the centre X is always 5.
            RectangleF grRect = new RectangleF(0, 0, 10, grHeight);
            PointF[] grPts = new PointF[8];
            PointF[] p = new PointF[5];

            // Only the right end is drawn. One of the two opposite tests on angDxBevelled adds a
            // shape.
            if (!angDxBevelled)
            {
                grPts[4].X = (grRect.Right - grRect.Left) / 2;
                grPts[4].Y = grRect.Top;
                grPts[7].X = (grRect.Right - grRect.Left) / 2;
                grPts[7].Y = grRect.Bottom;
                // The right edge has the same three angle cases as the right half of
                // DrawPieceTemplate.
                if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckAbs, 0.01))
                {
                    grPts[5].X = grRect.Right;
                    grPts[5].Y = grRect.Top;
                    grPts[6].X = grRect.Right;
                    grPts[6].Y = grRect.Bottom;
                }
                else if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    grPts[5].X = grRect.Right;
                    grPts[5].Y = grRect.Top;
                    // The shift is subtracted from Right and kept at or above 5. With a step of 3
                    // the corner lands at 7, and a step of 8 would give 2, which is raised to 5.
                    float newrXstep = grRect.Right - (float)CalcNewXStep(grRect.Height, angDx);
                    if (newrXstep <= (grRect.Right - grRect.Left) / 2)
                    {
                        newrXstep = (grRect.Right - grRect.Left) / 2;
                    }
                    grPts[6].X = newrXstep;
                    grPts[6].Y = grRect.Bottom;
                }
                else
                {
                    float newrXstep = grRect.Right - (float)CalcNewXStep(grRect.Height, angDx);
                    if (newrXstep <= (grRect.Right - grRect.Left) / 2)
                    {
                        newrXstep = (grRect.Right - grRect.Left) / 2;
                    }
                    grPts[5].X = newrXstep;
                    grPts[5].Y = grRect.Top;
                    grPts[6].X = grRect.Right;
                    grPts[6].Y = grRect.Bottom;
                }


                // poligono
                RenderPolygon line = new RenderPolygon();
                // Every point moves 4 left. For a vertical edge and height 3 this gives (1,0.5),
                // (6,0.5), (6,3.5) and (1,3.5): a bracket open to the left.
                int offset = 4;
                line.Line.Points = new UnitPoint[]
                            {
                                new UnitPoint(grPts[4].X - offset, grPts[4].Y + 0.5),
                                new UnitPoint(grPts[5].X - offset, grPts[5].Y + 0.5),
                                new UnitPoint(grPts[6].X - offset, grPts[6].Y + 0.5),
                                new UnitPoint(grPts[7].X - offset, grPts[7].Y + 0.5),
                            };
                line.Line.Closed = false;
                rndCell.Area.Children.Add(line);
            }

            if (angDxBevelled)
            {
                // The middle vertex is always at Right + step, halfway down. When the CheckPlus
                // test passes, the top corner also moves out by the step; otherwise the bottom
                // corner does.
                if (BrareRel.MathUtility.CheckTolerance(angDx, 90, BrareRel.ToleranceCheckTypeEnum.CheckPlus, 0.01))
                {
                    p[4].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[3].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    p[2].X = grRect.Right;
                    p[2].Y = grRect.Bottom;
                }
                else
                {
                    p[4].X = grRect.Right;
                    p[4].Y = grRect.Top;
                    p[3].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[3].Y = grRect.Top + (grRect.Bottom - grRect.Top) / 2;
                    p[2].X = grRect.Right + (float)CalcNewXStep(grRect.Height, angDx);
                    p[2].Y = grRect.Bottom;
                }

                // poligono
                RenderPolygon lineSmussato = new RenderPolygon();
                // The first and last points both take their X from p[2].X - 14, so the top and
                // bottom strokes start at the same X. In the non-CheckPlus case with step s, the
                // points are (s-4,3.5), (s+3,3.5), (s+3,2), (3,0.5) and (s-4,0.5).
                int offset = 7;
                lineSmussato.Line.Points = new UnitPoint[]
                            {
				                new UnitPoint(p[2].X - (offset * 2), p[2].Y + 0.5),
				                new UnitPoint(p[2].X - offset, p[2].Y + 0.5),
				                new UnitPoint(p[3].X - offset, p[3].Y + 0.5),
                                new UnitPoint(p[4].X - offset, p[4].Y + 0.5),
                                new UnitPoint(p[2].X - (offset * 2), p[4].Y + 0.5),                                
                            };
                // Left open, so no stroke joins the two left-hand ends.
                lineSmussato.Line.Closed = false;
                rndCell.Area.Children.Add(lineSmussato);
            }
        }

        /// <summary>
        /// Renderizza un templato per angoli
        /// </summary>
        /// <param name="rndTable"></param>
        /// <param name="grWidth"></param>
        /// <param name="grHeight"></param>
        /// <param name="fontSize"></param>
        /// <param name="angSx"></param>
        /// <param name="angDx"></param>
        /// <param name="bottomBorderDashed"></param>
        /// <param name="setBackColor"></param>
        public static void RenderAngTemplate(ref RenderTable rndTable, int grWidth, int grHeight, int fontSize, double angSx, double angDx, bool bottomBorderDashed, bool setBackColor, bool chkManualMachine)
        {
            // se l'angolo è smussato devo trattarlo come un angolo normale
            bool intogliatoSX = BrareRel.FppUtility.IsBevelledAngle(angSx, ref angSx);
            // Both angles pass through IsBevelledAngle. The returned flag chooses the bevelled
            // drawing and the "! " label prefix, and the angle may be rewritten through ref before
            // it is used.
            bool intogliatoDX = BrareRel.FppUtility.IsBevelledAngle(angDx, ref angDx);
            // Rounding to two decimals sets the label text: 44.999 becomes "45". The rounded value
            // is also what the CheckTolerance tests see in the drawing.
            angSx = System.Math.Round(angSx, 2);
            angDx = System.Math.Round(angDx, 2);

            // Table borders are removed so that only the dashed bottom border set below remains
            // around the sketch.
            rndTable.Style.Borders.All = null;

            // Three columns are used: 8 for the left label, grWidth - 16 for the sketch, and 8 for
            // the right label, so together they span grWidth. The table needs at least three
            // columns and one row.
            rndTable.Cols[0].Width = 8;
            rndTable.Cols[1].Width = grWidth - 16;
            rndTable.Cols[2].Width = 8;
            rndTable.Cells[0, 2].Style.TextAlignHorz = AlignHorzEnum.Center;
            rndTable.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Center;

            // The aspect-ratio setting is made on both CellStyle and Style of the sketch cell.
            rndTable.Cells[0, 1].CellStyle.ImageAlign.KeepAspectRatio = true;
            rndTable.Cells[0, 1].Style.ImageAlign.KeepAspectRatio = true;
            // A failure while drawing is written to the console and does not stop the method, so
            // the labels and styles below are still applied.
            try
            {
                // The sketch gets the middle column's width and a fixed height of 3, which is the
                // rise that CalcNewXStep turns into corner shifts.
                DrawingUtils.DrawPieceTemplate(rndTable.Cells[0, 1], angSx, intogliatoSX, angDx, intogliatoDX, grWidth - 16, 3, setBackColor);
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Failed");
	            System.Console.WriteLine(ex);
            }
            // This background colour matches the cover-line colour that DrawPieceTemplate picks
            // when setBackColor is true, which keeps the centre cover line invisible against the
            // cell.
            if (setBackColor)
            {
                rndTable.Cells[0, 1].RenderObject.Style.BackColor = BrareRel.FppUtility.RepStyle.SectionHeaderBackgroundColor;
            }
            // The dashed bottom border is applied on every call.
            rndTable.Cells[0, 1].CellStyle.Borders.Bottom = BrareRel.FppUtility.RepStyle.GridLineDashedStyle;

            // For manual machines the label shows the complement 90 - angle: an angle of 60 is
            // shown as "30", or "! 30" when that end is bevelled.
            if (chkManualMachine)
            {
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 0], (intogliatoSX ? "! " + (90 - angSx).ToString() : (90 - angSx).ToString()), true, setBackColor, fontSize);
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 2], (intogliatoDX ? "! " + (90 - angDx).ToString() : (90 - angDx).ToString()), true, setBackColor, fontSize);
            }
            else
            {
                // Otherwise the rounded angle is shown as it is, for example "45" or "! 45".
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 0], (intogliatoSX ? "! " + angSx.ToString() : angSx.ToString()), true, setBackColor, fontSize);
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 2], (intogliatoDX ? "! " + angDx.ToString() : angDx.ToString()), true, setBackColor, fontSize);
            }
        }

        /// <summary>
        /// Renderizza un templato per angoli
        /// </summary>
        /// <param name="rndTable"></param>
        /// <param name="grWidth"></param>
        /// <param name="fontSize"></param>
        /// <param name="angSx"></param>
        /// <param name="angDx"></param>
        public static void RenderAngTemplateHORIZ(ref RenderTable rndTable, int grWidth, int fontSize, double angSx, double angDx,
            bool chkManualMachine, string measure, bool isMeasureBold, string qtronc, bool isQtroncBold)
        {
            // se l'angolo è smussato devo trattarlo come un angolo normale
            bool intogliatoSX = BrareRel.FppUtility.IsBevelledAngle(angSx, ref angSx);
            // As in RenderAngTemplate, the bevel flags come from IsBevelledAngle and the angles
            // are rounded. Here a value such as 0.004 rounds to 0 and then fails the > 0 tests
            // below.
            bool intogliatoDX = BrareRel.FppUtility.IsBevelledAngle(angDx, ref angDx);
            angSx = System.Math.Round(angSx, 2);
            angDx = System.Math.Round(angDx, 2);

            rndTable.Style.Borders.All = null;

            // Six columns are used: left sketch, left label, measure, qtronc, right label, right
            // sketch. When either angle is not positive, the four angle columns shrink to 1
            // instead of being removed.
            if (angSx > 0 && angDx > 0)
            {
                rndTable.Cols[0].Width = 5;
                rndTable.Cols[1].Width = 8;
                rndTable.Cols[4].Width = 8;
                rndTable.Cols[5].Width = 5;
            }
            else
            {
                rndTable.Cols[0].Width = 1;
                rndTable.Cols[1].Width = 1;
                rndTable.Cols[4].Width = 1;
                rndTable.Cols[5].Width = 1;
            }            
            
            // Each text column is 11 wide when it has text and shrinks to 1 when the string is
            // null or empty.
            if (!string.IsNullOrEmpty(measure))
            {
                rndTable.Cols[2].Width = 11;
            }
            else
            {
                rndTable.Cols[2].Width = 1;
            }
            if (!string.IsNullOrEmpty(qtronc))
            {
                rndTable.Cols[3].Width = 11;
            }
            else
            {
                rndTable.Cols[3].Width = 1;
            }
            
            // The outer cells align to the table edges and the inner four are centred.
            rndTable.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
            rndTable.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Center;
            rndTable.Cells[0, 2].Style.TextAlignHorz = AlignHorzEnum.Center;
            rndTable.Cells[0, 3].Style.TextAlignHorz = AlignHorzEnum.Center;

            rndTable.Cells[0, 4].Style.TextAlignHorz = AlignHorzEnum.Center;
            rndTable.Cells[0, 5].Style.TextAlignHorz = AlignHorzEnum.Right;

            // The aspect-ratio setting goes on cell [0,1], which holds the left angle label in
            // this layout.
            rndTable.Cells[0, 1].CellStyle.ImageAlign.KeepAspectRatio = true;
            rndTable.Cells[0, 1].Style.ImageAlign.KeepAspectRatio = true;
            try
            {
                // The ends are drawn only when both angles are positive, the same test that gives
                // their columns width. This keeps a zero angle, whose CalcNewXStep result would be
                // infinite, away from the drawing methods. Errors are logged and the labels are
                // still written.
                if (angSx > 0 && angDx > 0)
                {
                    DrawingUtils.DrawPieceTemplateSX(rndTable.Cells[0, 0], angSx, intogliatoSX, angDx, intogliatoDX, grWidth, 3, false);
                    DrawingUtils.DrawPieceTemplateDX(rndTable.Cells[0, 5], angSx, intogliatoSX, angDx, intogliatoDX, grWidth, 3, false);
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Failed");
	            System.Console.WriteLine(ex);
            }

            // The label rule matches RenderAngTemplate: the complement 90 - angle for manual
            // machines, with "! " for bevelled ends. The labels go into cells 1 and 4 even when
            // those columns have shrunk to 1.
            if (chkManualMachine)
            {
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 1], (intogliatoSX ? "! " + (90 - angSx).ToString() : (90 - angSx).ToString()), true, false, fontSize);
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 4], (intogliatoDX ? "! " + (90 - angDx).ToString() : (90 - angDx).ToString()), true, false, fontSize);
            }
            else
            {
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 1], (intogliatoSX ? "! " + angSx.ToString() : angSx.ToString()), true, false, fontSize);
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 4], (intogliatoDX ? "! " + angDx.ToString() : angDx.ToString()), true, false, fontSize);
            }

            // The bold flags choose between the bold and the regular cell style for the measure
            // and qtronc texts. The text is passed through even when it is empty.
            if (isMeasureBold)
            {
                BrareRel.FppUtility.RepStyle.SetBoldCellStyle(rndTable.Cells[0, 2], measure, false, fontSize);
            }
            else
            {
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 2], measure, true, false, fontSize);
            }
            if (isQtroncBold)
            {
                BrareRel.FppUtility.RepStyle.SetBoldCellStyle(rndTable.Cells[0, 3], qtronc, false, fontSize);
            }
            else
            {
                BrareRel.FppUtility.RepStyle.SetCellStyle(rndTable.Cells[0, 3], qtronc, true, false, fontSize);
            }
        }

        /// <summary>
        /// Returns the horizontal run that a line at the given angle (in degrees) covers over the
        /// given height, that is |height / tan(angle)|. With height 3: 45° gives 3, 60° gives about
        /// 1.73, 90° gives about 0, and 0° gives infinity, because 1/0.0 is infinite in double
        /// arithmetic.
        /// </summary>
        private static double CalcNewXStep(double height, double angle)
        {
            // Abs makes angles above 90, whose cotangent is negative, give the same positive run
            // as their supplement. For example, 120° gives the same run as 60°.
            return System.Math.Abs(1 / System.Math.Tan(System.Math.PI * angle / 180) * height);// calcolo il cateto in base all'altezza
        }
    }
}
