/*
 * Represents one drawing entity whose coordinate fields mean different things depending on ID.
 * Lines use both end points, arcs and circles add a centre and radius, and text uses the first
 * point as its position. Queries switch on ID and return false or zero for types they do not
 * handle. Points are compared within a 0.05 box, while hit and angle tests use 0.01. Arc code
 * treats the arc as running from start to end in increasing angle.
 */
using System;
using System.Linq;

namespace BrareRel
{
    public class TEntity
    {
        public TEntityTypeEnum ID;	// Line / Circle/ Arc / Text
        public string Layer;
        public string BlockName;
        public double X1, Y1;      // Start vertex - center of circle - Text point
        public double X2, Y2;      // End vertex
        public double Xc, Yc;      // Center of arc/circle
        public double R;            // disance beteen center and start vertex
        public string Text;         // Text string
        public int HTextAlignment;
        public int VTextAlignment;
        public int Style;
        public int Color;
        public double Width;
        public double TextHeight = 3.5f;    // 3.5mm
        public bool Checked = false;

        public TEntity()
        {
            ID = TEntityTypeEnum.LINE_ID;
            Layer = "";
            BlockName = "";
            X1 = 0f; Y1 = 0.0f; X2 = 0.0f; Y2 = 0.0f;
            Xc = 0.0f; Yc = 0.0f; R = 0.0f;
            Text = "";
            HTextAlignment = 0;
            VTextAlignment = 0;
            Style = 0;
            Color = 0;
            Width = 0;
            TextHeight = 3.5f;
        }


        /// <summary>
        /// blockName defaults to null here, whereas the parameterless constructor sets it to an
        /// empty string; Checked keeps its initial false.
        /// </summary>
        public TEntity(
                        TEntityTypeEnum id,
                        double x1, 
                        double y1, 
                        double x2, 
                        double y2,
                        double xc,
                        double yc,
                        double r,
                        string text,
                        string layer,
                        int HAlign,
                        int VAlign,
                        int style = 0,
                        int color = 0,
                        double width = 0,
                        double textHeight = 3.5,
                        string blockName = null)
        {
            ID = id;
            Layer = layer;
            BlockName = blockName;
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            Xc = xc;
            Yc = yc;
            R = r;
            Text = text;
            HTextAlignment = HAlign;
            VTextAlignment = VAlign;
            Style = style;
            Color = color;
            Width = width;
            TextHeight = textHeight;
        }

        /// <summary>
        /// Copies every field except Checked, which starts false in the copy. The result is always
        /// a plain TEntity, so extra data of a derived type, such as polygon vertices, is not
        /// carried over.
        /// </summary>
        public TEntity Duplicate()
        {
            TEntity entity;
            entity = new TEntity(ID, X1, Y1, X2, Y2, Xc, Yc, R, Text, Layer, HTextAlignment, VTextAlignment, Style, Color, Width, TextHeight, BlockName);
            return entity;
        }

        /// <summary>
        /// Hit test within toll. For arcs, the angle checks use a fixed 0.01 whatever toll is, and
        /// any ID other than the four handled gives false.
        /// </summary>
        public bool PassesThrough(double x, double y, double toll = 0.01)
        {
            bool Retval = false;
            Vector V = new Vector();
            switch (ID)
            {
                case TEntityTypeEnum.ARC_ID:
                    V.MakeVector(Xc, Yc, x, y);
                    double a1, a2, a;
                    
                    a = V.GetAngleInDegree();
                    // Only points within toll of the radius go on to the angle test.
                    if (Math.Abs(V.V - R) < toll)
                    {
                        V.MakeVector(Xc, Yc, X1, Y1);
                        a1 = V.GetAngleInDegree();

                        V.MakeVector(Xc, Yc, X2, Y2);
                        a2 = V.GetAngleInDegree();
                        // A smaller end angle means the arc crosses 0°, so 360 is added to it, and
                        // the point's angle is then tried both as is and plus 360. Example: start
                        // 350 and end 10 become 350 to 370, and a point at 5 passes because 365
                        // lies inside.
                        if (MathUtility.LT(a2, a1, 0.01))
                        {
                            a2 += 360;
                        }

                        if ((MathUtility.GT(a,a1, 0.01)   && MathUtility.LT(a, a2, 0.01)) ||
                            (MathUtility.GT(a + 360,a1, 0.01) && MathUtility.LT(a + 360, a2, 0.01)) ||
                            MathUtility.EQ(a, a1, 0.01) ||
                            MathUtility.EQ(a, a2, 0.01) ||
                            MathUtility.EQ(a + 360, a1, 0.01) ||
                            MathUtility.EQ(a + 360, a2, 0.01))
                        {
                            Retval = true;
                        }

                    }
                    break;

                case TEntityTypeEnum.CIRCLE_ID:
                    V.MakeVector(Xc, Yc, x, y);
                    if (Math.Abs(V.V - R) < toll)
                    {
                        Retval = true;
                    }
                    break;
                case TEntityTypeEnum.LINE_ID:
                    if(Vector.isOnSegment(X1,Y1,X2,Y2,x,y,toll))
                    {
                        Retval = true;
                    }
                    break;

                case TEntityTypeEnum.TEXT_ID:
                    // Text is hit only near its insertion point X1, Y1; the float casts drop
                    // precision before the distance is taken.
                    if (Vector.Distance((float)X1, (float)Y1, (float)x, (float)y) < toll)
                    {
                        Retval = true;
                    }
                    break;
            }
            return Retval;
        }

        /// <summary>
        /// Writes the midpoint into x and y and returns true for lines and for arcs whose midpoint
        /// is found. Circles, text and failed arc cases return false and leave x and y unchanged.
        /// </summary>
        public bool GetMidPoint(ref double x, ref double y)
        {
            bool Retval = false;
            double MidMidX, MidMidY, PerpendicularX = 0, PerpendicularY = 0;
            double PP1x = 0, PP1y = 0;
            INTERSECT_RESULT iresult = new INTERSECT_RESULT();
            Vector V = new Vector();
            

            switch (ID)
            {
                case TEntityTypeEnum.LINE_ID:
                    x = (X1 + X2) / 2;
                    y = (Y1 + Y2) / 2;
                    Retval = true;
                    break;

                case TEntityTypeEnum.ARC_ID:
                    // Start and end within 0.05 of each other mean a full turn. The midpoint is
                    // then the point opposite the start: the start-to-centre vector stretched to
                    // 2R.
                    if (COMPARE_POINTS(X1, Y1, X2, Y2))
                    {
                        V.MakeVector(X1, Y1, Xc, Yc);
                        V.V = 2 * R;
                        V.GetVertex(ref PP1x,ref PP1y);
                        x = PP1x;
                        y = PP1y;
                        Retval = true;
                    }
                    else
                    {
                        MidMidX = (X1 + X2) / 2;
                        MidMidY = (Y1 + Y2) / 2;

                        // The chord vector, moved to the chord midpoint and turned by 270 degrees,
                        // is a perpendicular through that midpoint, and it passes through the
                        // arc's midpoint.
                        V.MakeVector(X1, Y1, X2, Y2);
                        V.X = MidMidX;
                        V.Y = MidMidY;
                        V.Rot270();
                        V.GetVertex(ref PerpendicularX, ref PerpendicularY);

                        // The temporary list holds this arc first and the perpendicular second,
                        // and the Intersect call reads them in that order via First and
                        // First.Next. The arc is limited to its extent while the line is extended,
                        // so exactly one hit is expected.
                        TentitiesList TEL = new TentitiesList();
                        TEL.AddEntity(this, false);
                        TEL.CreateLine(MidMidX, MidMidY, PerpendicularX, PerpendicularY, "0", false, 0, 0.0, 0, "");


                        iresult = TEL.Intersect(
                            TEL.First.Value, IntersectType.IM_LIMITED,
                            TEL.First.Next.Value, IntersectType.IM_EXTENDED);
                        if (iresult.Count == 1)
                        {
                            x = iresult.Intersection[0].x;
                            y = iresult.Intersection[0].y;
                            Retval = true;
                        }
                    }
                    break;
            }
            return Retval;
        }

        /// <summary>
        /// For an arc, gives the four points of a cubic Bezier approximation. The first and last
        /// are the end points; the inner two are where the end tangents meet a line parallel to the
        /// chord. Returns false and leaves all outputs unchanged for non-arcs or when no midpoint
        /// is found.
        /// </summary>
        bool GetBezierControlPoints(
                                    ref double x1, ref double y1,
                                    ref double x2, ref double y2,
                                    ref double x3, ref double y3,
                                    ref double x4, ref double y4
                                    )
        {
            bool Retval = false;
            double MidMidX = 0, MidMidY = 0, ChordMiddleX, ChordMiddleY;
            Vector V = new Vector();
            Vector Vdummy = new Vector();
            Segment S1 = new Segment();
            Segment S2 = new Segment();

            if (ID == TEntityTypeEnum.ARC_ID && GetMidPoint(ref MidMidX, ref MidMidY))
            {
                 ChordMiddleX = (X1 + X2) / 2;
                 ChordMiddleY = (Y1 + Y2) / 2;
                 // The distance from the chord middle to the arc midpoint is divided by 0.75, so a
                 // height of 3 becomes 4. The line S1 through that point, parallel to the chord,
                 // carries both inner control points.
                 V.MakeVector(ChordMiddleX, ChordMiddleY, MidMidX, MidMidY);
                 V.V = V.V / 0.75;
                 V.GetVertex(ref ChordMiddleX, ref ChordMiddleY);
                 V.Rot90();
                 V.X = ChordMiddleX;
                 V.Y = ChordMiddleY;
                 S1.MakeSegment(V);
                 
                 // The radius vector, turned 90 degrees and moved to the start point, is the
                 // tangent there. Intersecting it with S1 as infinite lines gives the second
                 // control point.
                 Vdummy.MakeVector(Xc, Yc, X1, Y1);
                 Vdummy.Rot90();

                 Vdummy.X = X1;
                 Vdummy.Y = Y1;
                 S2.MakeSegment(Vdummy);

                 S1.CalcIntersection(S1, S2, ref x2, ref y2, SegmentIntersectType.IT_RECTA);

                 Vdummy.MakeVector(Xc, Yc, X2, Y2);
                 Vdummy.Rot90();

                 Vdummy.X = X2;
                 Vdummy.Y = Y2;
                 S2.MakeSegment(Vdummy);

                 S1.CalcIntersection(S1, S2, ref x3, ref y3, SegmentIntersectType.IT_RECTA);

                 x1 = X1;
                 y1 = Y1;
                 x4 = X2;
                 y4 = Y2;

                 Retval = true;
            }

            return Retval;

        }

        /// <summary>
        /// Returns the arc's angle from start to end in radians; non-arcs give 0. A negative
        /// difference gets 2π added: start 6.109 (350°) and end 0.175 (10°) give -5.934 + 6.283 ≈
        /// 0.349, which is 20°. A difference within 0.01 of zero stays zero, so an arc that closes
        /// on itself has sweep 0.
        /// </summary>
        double GetSweepAngle()
        {
            double sweep = 0;
            double startAngle = 0;
            Vector V = new Vector();

            if (ID == TEntityTypeEnum.ARC_ID)
            {
                V.MakeVector(Xc,Yc, X1, Y1);
                startAngle = V.GetAngleInRadians();
                V.MakeVector(Xc,Yc, X2, Y2);
                sweep = V.GetAngleInRadians() - startAngle;
                if (MathUtility.NE(sweep, 0, 0.01) && MathUtility.LT(sweep, 0, 0.01)) sweep += 6.283185307;
            }
            
            return sweep;
        }

        /// <summary>
        /// Lines use the float distance between their end points, and arcs use sweep times radius;
        /// circles and text give 0.
        /// </summary>
        public double GetLength()
        {
            double Retval = 0;

            switch (ID)
            {
                case TEntityTypeEnum.LINE_ID:
                    Retval = Vector.Distance((float) X1, (float) Y1, (float) X2, (float) Y2);
                    break;

                case TEntityTypeEnum.ARC_ID:
                    Retval = GetSweepAngle() * R;
                    break;
            }
            return Retval;
        }

        /// <summary>
        /// Moves the three point pairs only; R and any geometry held by derived types stay
        /// untouched.
        /// </summary>
        public void Translate(double dx, double dy)
        {
            X1 += dx;
            Y1 += dy;
            X2 += dx;
            Y2 += dy;
            Xc += dx;
            Yc += dy;
        }

        /// <summary>
        /// Points count as equal when each coordinate differs by less than 0.05, a square box
        /// rather than a circular distance. S_COMPARE_POINTS below is the same test for static use.
        /// </summary>
        public bool COMPARE_POINTS(double x1, double y1, double x2, double y2)
        {
            return Math.Abs(x1 - x2) < 0.05 && Math.Abs(y1 - y2) < 0.05;
        }

        public static bool S_COMPARE_POINTS(double x1, double y1, double x2, double y2)
        {
            return Math.Abs(x1 - x2) < 0.05 && Math.Abs(y1 - y2) < 0.05;
        }


        /// <summary>
        /// Tests the pairs in the order end-start, end-end, start-start, start-end and reports the
        /// first match using this entity's own coordinates. Returns false and leaves x and y
        /// unchanged when no pair matches.
        /// </summary>
        public bool GetCommonPointWith(
                            TEntity another,
                            ref double x,
                            ref double y
                            )
        {
            bool Retval = false;

            if (COMPARE_POINTS(X2, Y2, another.X1, another.Y1))
            {
                x = X2;
                y = Y2;
                Retval = true;
            }
            else
                if (COMPARE_POINTS(X2, Y2, another.X2, another.Y2))
                {
                    x = X2;
                    y = Y2;
                    Retval = true;
                }
            else
                        if (COMPARE_POINTS(X1, Y1, another.X1, another.Y1))
                        {
                            x = X1;
                            y = Y1;
                            Retval = true;
                        }
                    else
                            if (COMPARE_POINTS(X1, Y1, another.X2, another.Y2))
                            {
                                x = X1;
                                y = Y1;
                                Retval = true;
                            }


            return Retval;
        }

        /// <summary>
        /// Entities with different IDs never overlap. Lines match in either direction. Arcs and
        /// circles need start, end and centre equal in the same order, and R is not compared. Text
        /// always gives false.
        /// </summary>
        public bool Overlaps( TEntity Another )
        {
            bool Retval = false;

            if (this.ID == Another.ID)
            {
                switch (this.ID)
                {
                    case TEntityTypeEnum.LINE_ID:
                        if(this.COMPARE_POINTS(this.X1, this.Y1, Another.X1, Another.Y1) &&
                            this.COMPARE_POINTS(this.X2, this.Y2, Another.X2, Another.Y2))
                            {
                                Retval = true;
                                break;
                            }
                        if (this.COMPARE_POINTS(this.X1, this.Y1, Another.X2, Another.Y2) &&
                            this.COMPARE_POINTS(this.X2, this.Y2, Another.X1, Another.Y1)) 
                            {
                                Retval = true;
                                break;
                            }
                        break;
                    case TEntityTypeEnum.ARC_ID:
                    case TEntityTypeEnum.CIRCLE_ID:
                        if(this.COMPARE_POINTS(this.X1, this.Y1, Another.X1, Another.Y1) &&
                            this.COMPARE_POINTS(this.X2, this.Y2, Another.X2, Another.Y2) &&
                            this.COMPARE_POINTS(this.Xc, this.Yc, Another.Xc, Another.Yc)) 
                            {
                                Retval = true;
                                break;
                            }
                        break;
                }
            }


            return Retval;
        }
    }
}
