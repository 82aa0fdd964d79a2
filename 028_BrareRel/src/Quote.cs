/*
 * Builds dimension annotations for a drawing. Each object wraps one QUOTE_RECORD and emits lines,
 * arrowheads and label text for it into a TentitiesList. A constructor fills the record and fixes
 * the measured Value. The arc constructor derives it from the angle between two radius vectors.
 * The horizontal/vertical constructor derives it from the distance between two points, optionally
 * along a rotated direction. The third constructor adopts an existing record as it is. CreateQuote
 * then reads only that record and branches on qr.Type into arc, horizontal-style or vertical-style
 * drawing. Because it never changes qr, the same object can draw again into another list.
 */
using System;
using System.Linq;
using Geometry;

namespace BrareRel
{
    /// <summary>
    /// Every drawing decision in CreateQuote comes from qr, so changing a record field before
    /// calling CreateQuote changes the output; no other field of this class is read while drawing.
    /// </summary>
    public class Quote
    {
        /// <summary>
        /// Links to neighbouring quotes; the constructors leave them null (the arc constructor
        /// through default initialisation) and no method in this class reads them.
        /// </summary>
        private Quote Previous;
        private Quote Next;
        /// <summary>
        /// Carries type, points, level, layer, text, arrow type, node number, angle and Value; the
        /// QUOTE_RECORD constructor assigns the caller's argument as given.
        /// </summary>
        private QUOTE_RECORD qr;
        private bool Checked;
        private bool m_BHndQuote;

        /// <summary>
        /// Helpers for the arc label box; LINQ Max/Min throw InvalidOperationException on an empty
        /// array, but every call here passes exactly two values.
        /// </summary>
        private double Highest(params double[] inputs)
        {
return inputs.Max();
        }
        private double Lowest(params double[] inputs)
        {
return inputs.Min();
        }


        /// <param name="Center">Punto Centro del Arco</param>
        /// <param name="pt1">Punto que define el inicio del arco</param>
        /// <param name="pt2">Punto que define la finalización del arco</param>
        public Quote(int type, LDPOINT Center, LDPOINT pt1, LDPOINT pt2, string layer = null)
        {
            // Arc dimension: Pt1 and Pt2 are the arc ends around Center. The angle between the
            // vectors Center→Pt1 and Center→Pt2 goes through RadToDeg and is stored as both Angle
            // and Value, so the label CreateQuote prints is that figure, shown without its sign if
            // negative.
            qr = new QUOTE_RECORD();
            qr.Type = (short)type;
            qr.Center = Center;
            qr.Pt1 = pt1;
            qr.Pt2 = pt2;
            // A null layer becomes an empty string, so every later drawing call receives a
            // non-null layer name.
            if (layer != null)
            {
                qr.Layer = layer;
            }
            else
            {
                qr.Layer = "";
            }

            Vector V1 = new Vector();
            V1.MakeVector(Center.x, Center.y, pt1.x, pt1.y);
            Vector V2 = new Vector();
            V2.MakeVector(Center.x, Center.y, pt2.x, pt2.y);
            qr.Angle = V1.GetAngle(ref V1, ref V2, true);
            qr.Angle = V1.RadToDeg(qr.Angle);
            qr.Value = qr.Angle;
        }

        /// <summary>
        /// constructor para acotación horizontal o vertical
        /// </summary>
        /// <param name="type">1 hor principio; 2 hor final; 3 vert principio; 4 vert final</param>
        /// <param name="start">punto inicio</param>
        /// <param name="end">pinto final</param>
        /// <param name="level">coordenada  (X o Y) para dibujar la línea de acotación</param>
        /// <param name="text">Texto de la cota. Si es nulo se calcula la distancia</param>
        /// <param name="atype">1 Flecha abierta; 2 Flecha cerrada; 3 Flecha cuadrada; 4 Flecha grande</param>
        /// <param name="layer">Capa</param>
        /// <param name="nodenumber">Número de nodo al que pertenece</param>
        /// <param name="angle">Angulo de la acotación (por si estuviera inclinada)</param>
        public Quote(int type, LDPOINT start, LDPOINT end, double level, string text = null, int atype = 2, string layer = null, short nodenumber = -1, float angle = 0.0f)
        {
            // Horizontal or vertical dimension. Fields are zeroed first; NodeNumber and Angle are
            // then overwritten from the arguments further down.
            qr = new QUOTE_RECORD();
            qr.Value = 0;
            qr.NodeNumber = -1;
            qr.Angle = 0;
            qr.dummy = "";
            qr.Type = (short)type;
            qr.Start = start;
            qr.End = end;
            qr.Level = level;
            qr.ArrowType = (short)atype;
            // qr.Text is stored, but the label CreateQuote prints is always formatted from Value.
            if (text != null)
            {
                qr.Text = text;
            }
            else
            {
                qr.Text = "";
            }
            if (layer != null)
            {
                qr.Layer = layer;
            }
            else
            {
                qr.Layer = "";
            }
            qr.NodeNumber = nodenumber;
            qr.Angle = angle;

            LDPOINT pt;

            // Types outside the six listed cases keep their points but leave Value at 0.
            switch (type)
            {
                case (int)MDITipoAcotacion.DIMENS_HOR_PPIO:
                case (int)MDITipoAcotacion.DIMENS_HOR_FIN:
                case (int)MDITipoAcotacion.DIMENS_SUPERIOR:
                    //Asegurarnos de que el Start está a la izquierda y el End a la derecha
                    if (!MathUtility.Equal(qr.Start.x, qr.End.x, 0.01) && qr.End.x < qr.Start.x)
                    {
                        // Start and End swap only when MathUtility.Equal reports their x values
                        // different at tolerance 0.01 and End is further left, e.g. Start x 40,
                        // End x 10 become Start 10, End 40; nearly equal x keep their order.
                        pt = qr.Start;
                        qr.Start = qr.End;
                        qr.End = pt;
                    }
                    // A non-zero angle (beyond 0.01) measures along a rotated direction instead of
                    // the plain x span; this branch works on the start and end arguments as
                    // passed, not on the possibly swapped qr.Start and qr.End.
                    if (MathUtility.NE(angle, 0, 0.01))
                    {
                        double xp = 0, yp = 0;
                        Vector v1;
                        Segment s1;
                        v1 = new Vector();
                        s1 = new Segment();
                        // s1 runs through start along the vertical turned by angle − 90, s2
                        // through end along the vertical turned by angle, so the two are
                        // perpendicular; their crossing is the projection of end onto s1, and
                        // Value becomes the component of end − start along s1's direction.
                        v1.MakeVector(start.x, start.y, start.x, start.y + 10);
                        v1.Rotate(angle - 90);
                        s1.MakeSegment(v1);
                        Vector v2;
                        Segment s2;
                        v2 = new Vector();
                        s2 = new Segment();
                        v2.MakeVector(end.x, end.y, end.x, end.y + 10);
                        v2.Rotate(angle);
                        s2.MakeSegment(v2);

                        s2.CalcIntersection(s1, s2, ref xp, ref yp, SegmentIntersectType.IT_RECTA);
                        qr.Value = Vector.Distance((float)start.x, (float)start.y, (float)xp, (float)yp, 0.01);

                    }
                    else
                    {
                        // Unrotated: plain x span, e.g. start x 10 and end x 40 give Value 30
                        // whichever is given first.
                        qr.Value = System.Math.Abs(end.x - start.x);
                    }
                    break;
                case (int)MDITipoAcotacion.DIMENS_VER_PPIO:
                case (int)MDITipoAcotacion.DIMENS_VER_FIN:
                case (int)MDITipoAcotacion.DIMENS_TEORICAS:
                     //Asegurarnos de que el Start está a abajo y el End arriba
                    if (!MathUtility.EQ(qr.Start.y, qr.End.y, 0.01) && qr.End.y < qr.Start.y)
                    {
                        // Same ordering rule on y using MathUtility.EQ: Start ends up below End
                        // unless the two y differ by 0.01 or less.
                        pt = qr.Start;
                        qr.Start = qr.End;
                        qr.End = pt;
                    }
                    // s1 runs through start along the leftward direction turned by angle, s2
                    // through end along that direction turned by angle − 90; Value is the distance
                    // from their crossing to end, i.e. the component of end − start along s2's
                    // direction.
                    if (MathUtility.NE(angle, 0, 0.01))
                    {
                        double xp = 0, yp = 0;
                        Vector v1;
                        Segment s1;
                        v1 = new Vector();
                        s1 = new Segment();
                        v1.MakeVector(start.x, start.y, start.x - 10, start.y);
                        v1.Rotate(angle);
                        s1.MakeSegment(v1);
                        Vector v2;
                        Segment s2;
                        v2 = new Vector();
                        s2 = new Segment();
                        v2.MakeVector(end.x, end.y, end.x - 10, end.y);
                        v2.Rotate(angle);
                        v2.Rotate(-90);
                        s2.MakeSegment(v2);

                        s1.CalcIntersection(s1, s2, ref xp, ref yp, SegmentIntersectType.IT_RECTA);
                        qr.Value = Vector.Distance((float)xp, (float)yp, (float)end.x, (float)end.y, 0.01);
                    }
                    else
                    {
                        // Unrotated: plain y span, e.g. y 5 and y 25 give Value 20.
                        qr.Value = System.Math.Abs(end.y - start.y);
                    }
                    break;
            }

            Next = Previous = null;
            Checked = false;
        }

        public Quote(QUOTE_RECORD quote_record)
        {
            // Adopts a stored record without recomputing anything, so CreateQuote prints whatever
            // Value the record already holds.
            qr = quote_record;
            Previous = Next = null;
            Checked = false;
            m_BHndQuote = false;
        }

        /// <summary>
        /// Estimates label width from per-character factors of the font size: comma 0.1667, '0'
        /// 0.5, '1' 0.3333, any other character 0.6667, plus 0.3333 per gap between characters.
        /// Example "12,5" at size 3.5, scale 1: 0.3333+0.6667+0.1667+0.6667 = 1.8334, plus three
        /// gaps 0.9999 gives 2.8333, times 3.5 ≈ 9.92.
        /// </summary>
        private double getQuoteValueWidth(string quoteValue, double fontsize, double scalefactor)
        {
            double width = 0;
            foreach (char c in quoteValue)
            {
                if (c == ',')
                    width += 0.1667;
                else if (c == '0')
                    width += 0.5000;
                else if (c == '1')
                    width += 0.3333;
                else
                    width += 0.6667;

            }
            // An empty string would give Count() − 1 = −1 and a negative width; the labels
            // formatted in CreateQuote always have at least three characters, such as "0.0".
            width += 0.3333 * (quoteValue.Count() - 1);
            width *= fontsize;
            // A larger scale shrinks the result; a scale of 0 yields infinity for any non-empty
            // label.
            return width / scalefactor;
        }

        /// <summary>
        /// Label height is the font size itself over the scale, e.g. 3.5 at scale 1.
        /// </summary>
        private double getQuoteValueHeight(double fontsize, double scalefactor)
        {
            return fontsize / scalefactor;
        }

        /// <summary>
        /// Gap used to offset labels from lines: one third of the font size, e.g. 0.3333 × 3.5 ≈
        /// 1.17 at scale 1.
        /// </summary>
        private double getSpaceValueWidth(double fontsize, double scalefactor)
        {
            return 0.3333 * fontsize / scalefactor;
        }

        /// <summary>
        /// The same dimension with the parameter names the facade drawings call it by: arrowSize is
        /// the arrowhead length (no arrowheads when createArrow is false), textHeight the label size,
        /// rotateText the label angle; the extension lines are always drawn. The list comes after the
        /// flags so that calls by position keep going to the method below.
        /// </summary>
        public void CreateQuote(bool createFinalLine, bool createArrow, double arrowSize, double textHeight, TentitiesList ToDrawEntityList, double rotateText = 0)
        {
            // Maps onto the main overload: relimit true, facprecision false, ArrowLen arrowSize
            // (or 0 when createArrow is false), TextSize textHeight, TextAngle rotateText, with
            // InternalQuote false and scale 1 left at their defaults; with length 0 the arrowhead
            // lines are still added but have zero length.
            CreateQuote(ToDrawEntityList, true, false, createArrow ? arrowSize : 0, textHeight, rotateText);
        }

        /// <summary>
        /// For straight dimensions it adds the extension lines, the two arrowheads, the line
        /// between them and the label, in that order; for arcs it adds the arc, the two radii and
        /// the label. Each arrowhead is a closed triangle with its tip on the measured point,
        /// ArrowLen long and spread ±ArrowLen/4, e.g. 6 long and 1.5 each side by default. TextSize
        /// and scale drive the label offsets, and InternalQuote puts straight arrows outside with
        /// 20-unit tails.
        /// </summary>
        public void CreateQuote(TentitiesList lEnty, bool relimit = true, Boolean facprecision = false, double ArrowLen = 6, double TextSize = 3.5, double TextAngle = 0, Boolean InternalQuote = false, double scale = 1)
        {
            string stext;
            double x = -1, y = -1;
            double arrowlen = ArrowLen;
            double valor_cota = qr.Value;
            // Unknown types return before anything is drawn, so GetLimits is not called for them
            // either.
            switch (qr.Type)
            {
                case (int)MDITipoAcotacion.DIMENS_ARCO:
                case (int)MDITipoAcotacion.DIMENS_HOR_PPIO:
                case (int)MDITipoAcotacion.DIMENS_HOR_FIN:
                case (int)MDITipoAcotacion.DIMENS_SUPERIOR:
                case (int)MDITipoAcotacion.DIMENS_VER_PPIO:
                case (int)MDITipoAcotacion.DIMENS_VER_FIN:
                case (int)MDITipoAcotacion.DIMENS_TEORICAS:
                    break;
                default:
                    return;
            }

            // The label is Value rounded to one decimal with the current culture's separator, e.g.
            // 30.04 gives "30.0" or "30,0"; a negative Value keeps its minus sign except in the
            // arc case.
            stext = string.Format("{0:0.0}", valor_cota);
            switch (qr.Type)
            {
                case (int)MDITipoAcotacion.DIMENS_ARCO:
                    {
                        Vector Vector = new Vector();
                        double dCenter_Pt2 = Math.Sqrt(Math.Pow(qr.Center.x - qr.Pt2.x, 2) + Math.Pow(qr.Center.y - qr.Pt2.y, 2));
                        if (valor_cota < 0)
                            stext = string.Format("{0:0.0}", Math.Abs(valor_cota));
                        double distRectaCuerda = Math.Sqrt(Math.Pow(qr.Pt1.x - qr.Pt2.x, 2) + Math.Pow(qr.Pt1.y - qr.Pt2.y, 2)) / 2.0f;
                        // R is the negated sagitta, sqrt(r² − c²) − r with r the Center–Pt2
                        // distance and c the half chord. Example: r 10, chord 12 so c 6, sqrt(100
                        // − 36) = 8, R = 8 − 10 = −2. If the half chord exceeds r, Math.Sqrt
                        // returns NaN.
                        double R = Math.Sqrt(Math.Pow(dCenter_Pt2, 2) - Math.Pow(distRectaCuerda, 2)) - dCenter_Pt2;
                        lEnty.CreateArc(qr.Pt2.x, qr.Pt2.y, qr.Pt1.x, qr.Pt1.y, R, qr.Layer, false);
                        lEnty.CreateLine(qr.Center.x, qr.Center.y, qr.Pt1.x, qr.Pt1.y, qr.Layer, false);
                        lEnty.CreateLine(qr.Center.x, qr.Center.y, qr.Pt2.x, qr.Pt2.y, qr.Layer, false);
                        // Texto
                        double dMaxY = Highest(qr.Pt1.y, qr.Pt2.y);
                        // The text goes at a corner of the box spanned by Pt1 and Pt2, chosen by
                        // where Center lies. Left of or on the left edge and below the top puts it
                        // at the top-right corner. Right of the left edge and below the top puts
                        // it left of the box by the label width, at the top. Right and at or above
                        // the top puts it left and one height below the bottom. Otherwise it goes
                        // at the right edge, one height below the bottom.
                        double dMinY = Lowest(qr.Pt1.y, qr.Pt2.y);
                        double dMaxX = Highest(qr.Pt1.x, qr.Pt2.x);
                        double dMinX = Lowest(qr.Pt1.x, qr.Pt2.x);
                        double Xt = 0.0f;
                        double Yt = 0.0f;

                        if (qr.Center.x <= dMinX && qr.Center.y < dMaxY)
                        {
                            Xt = dMaxX;
                            Yt = dMaxY;
                            // Only a TextAngle of exactly 270 raises the anchor y by the label
                            // width (about 9.92 for "12,5" at size 3.5); any other angle keeps the
                            // unrotated anchor.
                            if (TextAngle == 270)
                            {
                                Yt = dMaxY + getQuoteValueWidth(stext, TextSize, scale);
                            }
                        }
                        else if (qr.Center.x >= dMinX && qr.Center.y < dMaxY)
                        {
                            Xt = dMinX - getQuoteValueWidth(stext, TextSize, scale);
                            Yt = dMaxY;
                            if (TextAngle == 270)
                            {
                                // At 270 the horizontal offset uses the text height instead of the
                                // width, and y is raised by the width.
                                Xt = dMinX - getQuoteValueHeight(TextSize, scale);
                                Yt = dMaxY + getQuoteValueWidth(stext, TextSize, scale);
                            }
                        }
                        else if (qr.Center.x > dMinX && qr.Center.y >= dMinY)
                        {
                            Xt = dMinX - getQuoteValueWidth(stext, TextSize, scale);
                            Yt = dMinY - getQuoteValueHeight(TextSize, scale);
                            if (TextAngle == 270)
                            {
                                Xt = dMinX - getQuoteValueHeight(TextSize, scale);
                                Yt = dMinY;
                            }
                        }
                        else
                        {
                            Xt = dMaxX;
                            Yt = dMinY - getQuoteValueHeight(TextSize, scale);
                            if (TextAngle == 270)
                            {
                                Yt = dMaxY;
                            }
                        }
                        lEnty.AddText(Xt, Yt, stext, qr.Layer, 0, 0, false, TextAngle, true, TextSize);
                    }
                    break;
                case (int)MDITipoAcotacion.DIMENS_HOR_PPIO:
                case (int)MDITipoAcotacion.DIMENS_HOR_FIN:
                case (int)MDITipoAcotacion.DIMENS_SUPERIOR:
                    // Rotated horizontal-style dimension; an Angle within 0.01 of zero takes the
                    // axis-aligned branch below.
                    if (MathUtility.NE(qr.Angle, 0.0, 0.01))
                    {
                        double xa = 0, ya = 0, xb = 0, yb = 0;
                        double xai = 0, yai = 0, xaf = 0, yaf = 0, xbi = 0, ybi = 0, xbf = 0, ybf = 0, axx = 0, axy = 0, axxf = 0, axyf = 0;
                        double ang1 = 0, ang2 = 0;

                        double l;
                        Vector v1, v2;
                        Segment s1, s2;

                        v1 = new Vector();
                        v2 = new Vector();
                        s1 = new Segment();
                        s2 = new Segment();

                        // Initial arrow turns are +90/−90 for HOR_PPIO and −90/+90 for HOR_FIN and
                        // SUPERIOR. They swap for angles from −270 to −90 and are forced to
                        // −90/+90 for short dimensions.
                        if (qr.Type == (int)MDITipoAcotacion.DIMENS_HOR_PPIO)
                        {
                            ang1 = 90;
                            ang2 = -90;
                        }
                        else
                        {
                            ang1 = -90;
                            ang2 = 90;
                        }
                        // l is the signed distance from Start up to the level. v1 runs from Start
                        // by l along the vertical turned by Angle, and its vertex (xa, ya) is
                        // where the start extension line ends.
                        l = qr.Level - qr.Start.y;
                        v1.MakeVector(qr.Start.x, qr.Start.y, qr.Start.x, qr.Start.y + l);
                        v1.Rotate((double)qr.Angle);
                        v1.GetVertex(ref xa, ref ya);
                        // s1 is made from v1 inverted and turned 90 degrees, giving the dimension
                        // line through (xa, ya); the Rotate(−90) and InvertVect that follow undo
                        // those two steps so v1 can be reused for the first arrowhead.
                        v1.InvertVect();
                        v1.Rotate(90);
                        s1.MakeSegment(v1);
                        v1.Rotate(-90);
                        v1.InvertVect();
                        // v2 runs from End along the same rotated direction. Its crossing with s1
                        // gives (xb, yb), the far end of the dimension line, and v2's length is
                        // set to reach exactly that point.
                        v2.MakeVector(qr.End.x, qr.End.y, qr.End.x, qr.End.y + l);
                        v2.Rotate((double)qr.Angle);
                        s2.MakeSegment(v2);

                        s1.CalcIntersection(s1, s2, ref xb, ref yb, SegmentIntersectType.IT_RECTA);
                        v2.V = Vector.Distance((float)qr.End.x, (float)qr.End.y, (float)xb, (float)yb, 0.01);
                        lEnty.CreateLine(qr.Start.x, qr.Start.y, xa, ya, qr.Layer, false);
                        lEnty.CreateLine(qr.End.x, qr.End.y, xb, yb, qr.Layer, false);

                        double distA2 = Vector.Distance((float)xa, (float)ya, (float)xb, (float)yb, 0.01);

                        // Flechas

                        if (qr.Angle <= -90 && qr.Angle >= -270)
                        {
                            // For angles from −270 to −90 inclusive the dimension line runs the
                            // other way, so the two turns swap.
                            if (qr.Type == (int)MDITipoAcotacion.DIMENS_HOR_PPIO)
                            {
                                ang1 = -90;
                                ang2 = 90;
                            }
                            else
                            {
                                ang1 = 90;
                                ang2 = -90;
                            }
                        }

                        // Short dimensions: if the line is no longer than three arrow lengths (18
                        // with the default 6), the turns become −90/+90 regardless of type or
                        // angle.
                        if (distA2 <= arrowlen * 3)
                        {
                            ang1 = -90;
                            ang2 = 90;
                        }


                        // Ooooooooooooooooooooooooooooooooooooooooooo
                        // QUE NO HAYA BASURAS
                        // Oooooooooooooooooooooooooooooooooooo

                        if (xb < xa)
                        {
                            // Reorders the ends so (xa, ya) has the smaller x, swapping v1 and v2
                            // with them so each arrowhead is still built from the vector that
                            // reaches its own point.
                            Vector Vtmp;

                            double xtmp = xa;
                            xa = xb;
                            xb = xtmp;

                            double ytmp = ya;
                            ya = yb;
                            yb = ytmp;

                            Vtmp = v1;
                            v1 = v2;
                            v2 = Vtmp;
                        }

                        // First arrowhead: v1 turned by ang1 with length ArrowLen gives (axx,
                        // axy), an end of the line between the arrows. Turning again by ang1 and
                        // taking lengths ArrowLen/4 and ArrowLen/2 gives two base points, and
                        // three lines close the triangle at (xa, ya). The alternating InvertVect
                        // calls decide which end of v1 X and Y are read from.
                        v1.InvertVect();
                        v1.Rotate(ang1);
                        v1.V = arrowlen;
                        v1.InvertVect();
                        axx = v1.X;
                        axy = v1.Y;

                        v1.Rotate(ang1);
                        v1.V = arrowlen / 4.0;
                        v1.InvertVect();
                        xai = v1.X;
                        yai = v1.Y;
                        v1.V = 2.0 * (arrowlen / 4.0);
                        v1.InvertVect();
                        xbi = v1.X;
                        ybi = v1.Y;
                        lEnty.CreateLine(xa, ya, xai, yai, qr.Layer, false);
                        lEnty.CreateLine(xa, ya, xbi, ybi, qr.Layer, false);
                        lEnty.CreateLine(xai, yai, xbi, ybi, qr.Layer, false);

                        // Ahora la otra

                        v2.InvertVect();
                        // The second arrowhead repeats the same steps on v2 with ang2, giving
                        // (axxf, axyf) and a triangle at (xb, yb).
                        v2.Rotate(ang2);
                        v2.V = arrowlen;
                        v2.InvertVect();
                        axxf = v2.X;
                        axyf = v2.Y;
                        v2.Rotate(ang2);
                        v2.V = arrowlen / 4.0;
                        v2.InvertVect();
                        xaf = v2.X;
                        yaf = v2.Y;
                        v2.V = 2.0 * (arrowlen / 4.0);
                        v2.InvertVect();
                        xbf = v2.X;
                        ybf = v2.Y;

                        lEnty.CreateLine(xb, yb, xaf, yaf, qr.Layer, false);
                        lEnty.CreateLine(xb, yb, xbf, ybf, qr.Layer, false);
                        lEnty.CreateLine(xaf, yaf, xbf, ybf, qr.Layer, false);

                        //Linea entre las flechas
                        lEnty.CreateLine(axx, axy, axxf, axyf, qr.Layer, false);

                        // Texto
                        Vector V = new Vector();
                        // Label anchor: the midpoint of the line between the arrowheads, then 2
                        // drawing units off it at a right angle, fixed whatever TextSize is.
                        V.MakeVector(axx, axy, axxf, axyf);
                        V.V = (Vector.Distance((float)axx, (float)axy, (float)axxf, (float)axyf, 0.01)) / 2.0f;
                        V.InvertVect();
                        V.Rotate(-90);
                        V.V = 2.0;
                        V.GetVertex(ref x, ref y);
                    }
                    else
                    {
                        // Axis-aligned case: vertical extension lines from Start and End to y =
                        // Level.
                        lEnty.CreateLine(qr.Start.x, qr.Start.y, qr.Start.x, qr.Level, qr.Layer, false);
                        lEnty.CreateLine(qr.End.x, qr.End.y, qr.End.x, qr.Level, qr.Layer, false);

                        //Flechas
                        double a2 = qr.End.x - qr.Start.x;
                        // InternalQuote draws the arrows outside the extension lines pointing
                        // inward, each with a 20-unit tail, and no line joins the two tips. The
                        // label sits just past End: with TextSize 3.5 and scale 1, about 1.17
                        // right of End.x and 1.17 above the level.
                        if (InternalQuote)
                        {
                            lEnty.CreateLine(qr.Start.x, qr.Level, qr.Start.x - arrowlen, qr.Level - arrowlen / 4.0, qr.Layer, false);
                            lEnty.CreateLine(qr.Start.x, qr.Level, qr.Start.x - arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                            lEnty.CreateLine(qr.Start.x - arrowlen, qr.Level - arrowlen / 4.0, qr.Start.x - arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);

                            lEnty.CreateLine(qr.Start.x - arrowlen, qr.Level, qr.Start.x - arrowlen - 20, qr.Level, qr.Layer, false);

                            lEnty.CreateLine(qr.End.x + arrowlen, qr.Level, qr.End.x + arrowlen + 20, qr.Level, qr.Layer, false);
                            lEnty.CreateLine(qr.End.x, qr.Level, qr.End.x + arrowlen, qr.Level - arrowlen / 4.0, qr.Layer, false);
                            lEnty.CreateLine(qr.End.x, qr.Level, qr.End.x + arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                            lEnty.CreateLine(qr.End.x + arrowlen, qr.Level - arrowlen / 4.0, qr.End.x + arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);

                            x = qr.End.x + getSpaceValueWidth(TextSize, scale);
                            y = qr.Level + getSpaceValueWidth(TextSize, scale);
                        }
                        else
                        {
                            // a2 is End.x − Start.x. If it is wider than three arrow lengths (e.g.
                            // 30 > 18 with ArrowLen 6), both triangles go inside with a line
                            // between their bases; otherwise they sit outside and the line runs
                            // tip to tip.
                            if (a2 > arrowlen * 3)
                            {
                                lEnty.CreateLine(qr.Start.x, qr.Level, qr.Start.x + arrowlen, qr.Level - arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.Start.x, qr.Level, qr.Start.x + arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.Start.x + arrowlen, qr.Level - arrowlen / 4.0, qr.Start.x + arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.Start.x + arrowlen, qr.Level, qr.End.x - arrowlen, qr.Level, qr.Layer, false);
                                lEnty.CreateLine(qr.End.x, qr.Level, qr.End.x - arrowlen, qr.Level - arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.End.x, qr.Level, qr.End.x - arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.End.x - arrowlen, qr.Level - arrowlen / 4.0, qr.End.x - arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                            }
                            else
                            {
                                lEnty.CreateLine(qr.Start.x, qr.Level, qr.Start.x - arrowlen, qr.Level - arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.Start.x, qr.Level, qr.Start.x - arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.Start.x - arrowlen, qr.Level - arrowlen / 4.0, qr.Start.x - arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.Start.x, qr.Level, qr.End.x, qr.Level, qr.Layer, false);
                                lEnty.CreateLine(qr.End.x, qr.Level, qr.End.x + arrowlen, qr.Level - arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.End.x, qr.Level, qr.End.x + arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                                lEnty.CreateLine(qr.End.x + arrowlen, qr.Level - arrowlen / 4.0, qr.End.x + arrowlen, qr.Level + arrowlen / 4.0, qr.Layer, false);
                            }
                            // The label sits at the span's midpoint, 1 unit above the level,
                            // whatever TextSize is.
                            x = (qr.Start.x + qr.End.x) / 2;
                            y = qr.Level + 1.0;
                        }
                    }

                    // Horizontal labels always get angle 0, so TextAngle only affects arc and
                    // vertical dimensions.
                    lEnty.AddText(x, y, stext, qr.Layer, 0, 0, false, 0, true, TextSize);
                    break;
                case (int)MDITipoAcotacion.DIMENS_VER_PPIO:
                case (int)MDITipoAcotacion.DIMENS_VER_FIN:
                case (int)MDITipoAcotacion.DIMENS_TEORICAS:
                    // Rotated vertical-style dimension: the same construction as the horizontal
                    // one, but the extension runs horizontally toward x = Level.
                    if (MathUtility.NE(qr.Angle, 0.0, 0.01))
                    {
                        double xa = 0, ya = 0, xb = 0, yb = 0;
                        double xai = 0, yai = 0, xaf = 0, yaf = 0, xbi = 0, ybi = 0, xbf = 0, ybf = 0, axx = 0, axy = 0, axxf = 0, axyf = 0;
                        double ang1 = 0, ang2 = 0;
                        double l;
                        Vector v1, v2;
                        Segment s1, s2;

                        v1 = new Vector();
                        v2 = new Vector();
                        s1 = new Segment();
                        s2 = new Segment();

                        // Turns depend on type and on whether Angle lies strictly between −180 and
                        // 0. VER_PPIO uses +90/−90 inside that range and −90/+90 outside it;
                        // VER_FIN and TEORICAS do the reverse.
                        if (qr.Type == (int)MDITipoAcotacion.DIMENS_VER_PPIO)
                        {
                            if (qr.Angle < 0 && qr.Angle > -180)
                            {
                                ang1 = 90.0;
                                ang2 = -90.0;
                            }
                            else
                            {
                                ang1 = -90.0;
                                ang2 = 90.0;
                            }
                        }
                        else
                        {
                            if (qr.Angle < 0 && qr.Angle > -180)
                            {
                                ang1 = -90.0;
                                ang2 = 90.0;
                            }
                            else
                            {
                                ang1 = 90.0;
                                ang2 = -90.0;
                            }
                        }

                        // l is the signed distance from Start left to x = Level, e.g. Start.x 100
                        // and Level 80 give 20, so v1 points toward the level.
                        l = qr.Start.x - qr.Level;
                        v1.MakeVector(qr.Start.x, qr.Start.y, qr.Start.x - l, qr.Start.y);
                        v1.Rotate((double)qr.Angle);
                        v1.GetVertex(ref xa, ref ya);
                        v1.InvertVect();
                        v1.Rotate(90.0);
                        s1.MakeSegment(v1);
                        v1.Rotate(-90.0);
                        v1.InvertVect();
                        v2.MakeVector(qr.End.x, qr.End.y, qr.End.x - l, qr.End.y);
                        v2.Rotate((double)qr.Angle);
                        s2.MakeSegment(v2);

                        s1.CalcIntersection(s1, s2, ref xb, ref yb, SegmentIntersectType.IT_RECTA);
                        v2.V = Vector.Distance((float)qr.End.x, (float)qr.End.y, (float)xb, (float)yb, 0.01);
                        lEnty.CreateLine(qr.Start.x, qr.Start.y, xa, ya, qr.Layer, false);
                        lEnty.CreateLine(qr.End.x, qr.End.y, xb, yb, qr.Layer, false);

                        double dist = Vector.Distance((float)xa, (float)ya, (float)xb, (float)yb, 0.01);

                        // Short dimensions (three arrow lengths or less) force −90/+90. Further
                        // down, they also change which end of each arrow vector becomes the end of
                        // the line between the arrows.
                        if (dist <= arrowlen * 3.0)
                        {
                            ang1 = -90.0;
                            ang2 = 90.0;
                        }


                        // Ooooooooooooooooooooooooooooooooooooooooooo
                        // QUE NO HAYA BASURAS
                        // Oooooooooooooooooooooooooooooooooooo

                        if (xb < xa)
                        {
                            // Same reordering as the horizontal case: (xa, ya) becomes the
                            // smaller-x end and the vectors follow their points.
                            Vector Vtmp;

                            double xtmp = xa;
                            xa = xb;
                            xb = xtmp;

                            double ytmp = ya;
                            ya = yb;
                            yb = ytmp;

                            Vtmp = v1;
                            v1 = v2;
                            v2 = Vtmp;
                        }

                        // An Angle of exactly −180 with the first point higher after reordering
                        // negates both turns.
                        if (ya > yb && qr.Angle == -180)
                        {
                            ang1 = -ang1;
                            ang2 = -ang2;
                        }


                        v1.InvertVect();
                        v1.Rotate(ang1);
                        v1.V = arrowlen;
                        // When short, (axx, axy) is read before inverting, from the other end of
                        // the ArrowLen vector than in the long case. Both branches invert v1 once,
                        // so the base points that follow start from the same orientation.
                        if (dist <= arrowlen * 3.0)
                        {
                            axx = v1.X;
                            axy = v1.Y;
                            v1.InvertVect();
                        }
                        else
                        {
                            v1.InvertVect();
                            axx = v1.X;
                            axy = v1.Y;
                        }
                        v1.Rotate(ang1);
                        v1.V = arrowlen / 4.0;
                        v1.InvertVect();
                        xai = v1.X;
                        yai = v1.Y;
                        v1.V = 2.0 * (arrowlen / 4.0);
                        v1.InvertVect();
                        xbi = v1.X;
                        ybi = v1.Y;
                        lEnty.CreateLine(xa, ya, xai, yai, qr.Layer, false);
                        lEnty.CreateLine(xa, ya, xbi, ybi, qr.Layer, false);
                        lEnty.CreateLine(xai, yai, xbi, ybi, qr.Layer, false);

                        // Ahora la otra

                        v2.InvertVect();
                        v2.Rotate(ang2);
                        v2.V = arrowlen;
                        // The same short/long choice is applied to the second arrow's line end.
                        if (dist <= arrowlen * 3.0)
                        {
                            axxf = v2.X;
                            axyf = v2.Y;
                            v2.InvertVect();
                        }
                        else
                        {
                            v2.InvertVect();
                            axxf = v2.X;
                            axyf = v2.Y;
                        }
                        v2.Rotate(ang2);
                        v2.V = arrowlen / 4.0;
                        v2.InvertVect();
                        xaf = v2.X;
                        yaf = v2.Y;
                        v2.V = 2.0 * (arrowlen / 4.0);
                        v2.InvertVect();
                        xbf = v2.X;
                        ybf = v2.Y;

                        lEnty.CreateLine(xb, yb, xaf, yaf, qr.Layer, false);
                        lEnty.CreateLine(xb, yb, xbf, ybf, qr.Layer, false);
                        lEnty.CreateLine(xaf, yaf, xbf, ybf, qr.Layer, false);

                        //Linea entre las flechas
                        lEnty.CreateLine(axx, axy, axxf, axyf, qr.Layer, false);

                        // Texto
                        Vector V = new Vector();
                        V.MakeVector(axx, axy, axxf, axyf);
                        V.V = (Vector.Distance((float)axx, (float)axy, (float)axxf, (float)axyf, 0.01)) / 2.0f;
                        V.InvertVect();
                        V.Rotate(-90);
                        V.V = 2.0;
                        V.GetVertex(ref x, ref y);
                    }
                    else
                    {
                        // Axis-aligned case: horizontal extension lines from Start and End to x =
                        // Level.
                        lEnty.CreateLine(qr.Start.x, qr.Start.y, qr.Level, qr.Start.y, qr.Layer, false);
                        lEnty.CreateLine(qr.End.x, qr.End.y, qr.Level, qr.End.y, qr.Layer, false);

                        // linea principal y flechas
                        double a2 = qr.End.y - qr.Start.y;
                        // Arrows go outside pointing inward with 20-unit tails. The label is at x
                        // = Level − 1 − gap for VER_PPIO, Level + 1 + gap otherwise, at the
                        // midpoint lowered by text height plus gap. Example: Start.y 0, End.y 40,
                        // size 3.5 gives y = 20 − (3.5 + 1.17) ≈ 15.33.
                        if (InternalQuote)
                        {
                            lEnty.CreateLine(qr.Level, qr.Start.y, qr.Level - arrowlen / 4.0, qr.Start.y - arrowlen, qr.Layer, false);
                            lEnty.CreateLine(qr.Level, qr.Start.y, qr.Level + arrowlen / 4.0, qr.Start.y - arrowlen, qr.Layer, false);
                            lEnty.CreateLine(qr.Level - arrowlen / 4.0, qr.Start.y - arrowlen, qr.Level + arrowlen / 4.0, qr.Start.y - arrowlen, qr.Layer, false);
                            lEnty.CreateLine(qr.Level, qr.Start.y - arrowlen, qr.Level, qr.Start.y - arrowlen - 20, qr.Layer, false);

                            lEnty.CreateLine(qr.Level, qr.End.y + arrowlen, qr.Level, qr.End.y + arrowlen + 20, qr.Layer, false);
                            lEnty.CreateLine(qr.Level, qr.End.y, qr.Level - arrowlen / 4.0, qr.End.y + arrowlen, qr.Layer, false);
                            lEnty.CreateLine(qr.Level, qr.End.y, qr.Level + arrowlen / 4.0, qr.End.y + arrowlen, qr.Layer, false);
                            lEnty.CreateLine(qr.Level - arrowlen / 4.0, qr.End.y + arrowlen, qr.Level + arrowlen / 4.0, qr.End.y + arrowlen, qr.Layer, false);

                            if (qr.Type == (int)MDITipoAcotacion.DIMENS_VER_PPIO)
                                x = qr.Level - 1.0 - getSpaceValueWidth(TextSize, scale);
                            else
                                x = qr.Level + 1.0 + getSpaceValueWidth(TextSize, scale);
                            y = (qr.Start.y + qr.End.y) / 2;
                            y -= getQuoteValueHeight(TextSize, scale) + getSpaceValueWidth(TextSize, scale);
                            // TextAngle exactly 270 moves the label to just below Start.y and only
                            // one gap away from the line.
                            if (TextAngle == 270)
                            {
                                y = qr.Start.y - getSpaceValueWidth(TextSize, scale);
                                if (qr.Type == (int)MDITipoAcotacion.DIMENS_VER_PPIO)
                                    x = qr.Level - getSpaceValueWidth(TextSize, scale);
                                else
                                    x = qr.Level + getSpaceValueWidth(TextSize, scale);
                            }
                        }
                        else
                        {
                            // a2 is End.y − Start.y. Beyond three arrow lengths the triangles go
                            // inside with a line between their bases; otherwise they sit outside
                            // with a tip-to-tip line, as in the horizontal case.
                            if (a2 > arrowlen * 3)
                            {
                                lEnty.CreateLine(qr.Level, qr.Start.y, qr.Level - arrowlen / 4.0, qr.Start.y + arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level, qr.Start.y, qr.Level + arrowlen / 4.0, qr.Start.y + arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level - arrowlen / 4.0, qr.Start.y + arrowlen, qr.Level + arrowlen / 4.0, qr.Start.y + arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level, qr.Start.y + arrowlen, qr.Level, qr.End.y - arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level, qr.End.y, qr.Level - arrowlen / 4.0, qr.End.y - arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level, qr.End.y, qr.Level + arrowlen / 4.0, qr.End.y - arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level - arrowlen / 4.0, qr.End.y - arrowlen, qr.Level + arrowlen / 4.0, qr.End.y - arrowlen, qr.Layer, false);
                            }
                            else
                            {
                                lEnty.CreateLine(qr.Level, qr.Start.y, qr.Level - arrowlen / 4.0, qr.Start.y - arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level, qr.Start.y, qr.Level + arrowlen / 4.0, qr.Start.y - arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level - arrowlen / 4.0, qr.Start.y - arrowlen, qr.Level + arrowlen / 4.0, qr.Start.y - arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level, qr.Start.y, qr.Level, qr.End.y, qr.Layer, false);
                                lEnty.CreateLine(qr.Level, qr.End.y, qr.Level - arrowlen / 4.0, qr.End.y + arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level, qr.End.y, qr.Level + arrowlen / 4.0, qr.End.y + arrowlen, qr.Layer, false);
                                lEnty.CreateLine(qr.Level - arrowlen / 4.0, qr.End.y + arrowlen, qr.Level + arrowlen / 4.0, qr.End.y + arrowlen, qr.Layer, false);
                            }
                            // The label goes 1 unit left of the line for VER_PPIO and 1 unit right
                            // for the other two types, at the vertical midpoint.
                            if (qr.Type == (int)MDITipoAcotacion.DIMENS_VER_PPIO)
                                x = qr.Level - 1.0;
                            else
                                x = qr.Level + 1.0;
                            y = (qr.Start.y + qr.End.y) / 2;
                        }
                    }
                    // Vertical labels pass TextAngle through, unlike horizontal ones.
                    lEnty.AddText(x, y, stext, qr.Layer, 0, 0, false, TextAngle, true, TextSize);
                    break;
            }
            // With relimit false, GetLimits is not called on the list, leaving that call to the
            // caller.
            if (relimit)
                lEnty.GetLimits("", false);
            return;
        }
    }
}
