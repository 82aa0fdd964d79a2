/*
 * Keeps an ordered list of drawing entities (points, lines, arcs, circles, texts, boxes, fills,
 * triangles, polygons and attribute markers) together with a bounding box, and performs the
 * geometry work on them: adding and splicing entities, limits, intersections, arcs from bulge
 * values, stroke lettering, rotation, mirroring, translation, cutting and chaining. The public
 * fields xmin, ymin, xmax and ymax are shared state. GetLimits writes them, and MoveToOrigin,
 * AutoScale, Rotate, Mirror and AddLocalCoordinateSystem read them, so the limits must be current
 * before those run; many methods refresh them when their relimit flag is set. AutoScale turns the
 * limits into a pixel size and origin, and Draw uses those to map entities onto a GDI+ Graphics.
 * The DrawWpf overloads instead pass entities in model coordinates to a Geometry document,
 * renderer or list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using C1.C1Preview;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BrareRel
{
    /// <summary>
    /// A LinkedList&lt;TEntity&gt; whose order has meaning: Cut and ExtractChain treat it as a
    /// chain of joined segments, InsertEntity splices after a reference node, and Draw reads
    /// clip-path marker texts in list order. EntitiesNumber is counted separately from the
    /// inherited Count, so adding or removing through the base LinkedList methods does not update
    /// it.
    /// </summary>
    public class TentitiesList:LinkedList<TEntity>
    {
        /// <summary>
        /// Marker texts for the three ATTDEF entities that together store a layer's local
        /// coordinate system. AddLocalCoordinateSystem writes them, GetLocalCoordinateSystem reads
        /// them back by Text, and DeleteLocalCoordinateSystem removes them.
        /// </summary>
        private const string LS_ORIG = "FP_LCS_ORIG";
        private const string LS_INTERN = "FP_LCS_INTERN";
        private const string LS_HOT = "FP_LCS_HOT";

        // COSTANTI PER I COSTRUTTORI
        private const string VC_DEF = "VC_";
        /// <summary>
        /// For the exact 90 and 270 degree turns about the origin, Rotate swaps these texts on
        /// ATTDEF entities: VC_START with HC_START, VC_END with HC_END, VW_START with HW_START and
        /// VW_END with HW_END. Half turns and general angles leave the texts as they are.
        /// </summary>
        private const string VC_START = "VC_START";
        private const string VC_END = "VC_END";
        private const string HC_DEF = "HC_";
        private const string HC_START = "HC_START";
        private const string HC_END = "HC_END";
        private const string VW_START = "VW_START";
        private const string VW_END = "VW_END";
        private const string HW_START = "HW_START";
        private const string HW_END = "HW_END";
        private const string PTO_GLASS = "PTO_GLASS";
        private const string PTO_ANTA = "PTO_ANTA";

        // ALLINEAMENTO DEL TESTO
        private const int THA_LEFT = 0;
        /// <summary>
        /// Alignment codes compared against TEntity.HTextAlignment and VTextAlignment in AddText
        /// and Draw. Both defaults are 0 (THA_LEFT, TVA_BASELINE), and AddText treats that pair
        /// specially.
        /// </summary>
        private const int THA_CENTER = 1;
        private const int THA_RIGHT = 2;
        private const int THA_FIT = 5;
        private const int TVA_BASELINE = 0;
        private const int TVA_BOTTOM = 1;
        private const int TVA_MIDDLE = 2;
        private const int TVA_TOP = 3;
        /// <summary>
        /// A special HTextAlignment value. Draw first fills a white box the size of the text behind
        /// it, then draws the text over it.
        /// </summary>
        private const int TF_WHITEFILL = 99;
        /// <summary>
        /// Tolerance passed to the MathUtility comparisons and Vector.Distance calls throughout the
        /// class. It sets the 0.01-unit resolution for snapping limits to zero, matching endpoints
        /// and checking whether a point lies on an entity.
        /// </summary>
        private const double PRECISION = 0.01;

        /// <summary>
        /// Counts the entities added, inserted, deleted and cleared through this class's own
        /// methods. The loops in Cut and ExtractChain run on this count rather than on Count.
        /// </summary>
        public Int32 EntitiesNumber;
        /// <summary>
        /// Bounding box of the entities. On an empty list it holds the sentinels 1e15 and -1e15, so
        /// min is above max.
        /// </summary>
        public double xmin;
        public double ymin;
        public double xmax;
        public double ymax;
        /// <summary>
        /// x0 and y0 are the model coordinates at the drawing rectangle's lower-left pixel, xlim
        /// and ylim at its far corner, and pixel is model units per pixel. AutoScale sets all five
        /// and Draw reads them.
        /// </summary>
        public double x0;
        public double y0;
        public double xlim;
        public double ylim;
        public double pixel;
        public int ProfileMirroring;

        /// <summary>
        /// Starts with an inverted box (min 1e15, max -1e15), so the first coordinate GetLimits
        /// sees replaces all four limits.
        /// </summary>
        public TentitiesList()
        {
            EntitiesNumber = 0;
            xmin = ymin = 1e15;
            xmax = ymax = -1e15;
            ProfileMirroring = -1;
        }

        /// <summary>
        /// Passes model's fields to the full overload, which builds a new TEntity, so the list
        /// never holds model itself. Cut depends on this: it appends a copy and then shortens the
        /// original. A TEntityPolygon passed here becomes a plain TEntity, because its vertices are
        /// not passed on.
        /// </summary>
        public TEntity AddEntity(TEntity model, bool relimit)
        {
            return AddEntity(model.ID, model.X1, model.Y1, model.X2, model.Y2, model.Xc, model.Yc, model.R,
                             model.Text, model.Layer, relimit, model.HTextAlignment,
                             model.VTextAlignment, model.Style, model.Color, model.Width, model.TextHeight, model.BlockName);
        }

        /// <summary>
        /// Builds the entity, appends it at the tail, increments EntitiesNumber, and with Relimit
        /// rescans the whole list through GetLimits. Adding n entities with Relimit therefore costs
        /// n full scans, so bulk builders pass false and call GetLimits once at the end. The new
        /// entity is returned so callers can set more fields on it, as AddText does with
        /// TextHeight.
        /// </summary>
        public TEntity AddEntity(TEntityTypeEnum id, double x1, double y1, double x2, double y2, double xc, double yc, double r,
                   string text, string layer, bool Relimit = true, int HAlign = 0, int VAlign = 0, int Style = 0, int Color = 0, double Width = 0,double TextHeight=3.5,string blockName="")
        {
            TEntity ent;
            ent = new TEntity(id, x1, y1, x2, y2, xc, yc, r, text, layer, HAlign, VAlign, Style, Color, Width, TextHeight,blockName);
            AddLast(ent);
            EntitiesNumber++;
            if (Relimit)
                GetLimits();
            return ent;
        }

        /// <summary>
        /// Appends a TEntityPolygon and does not call GetLimits. GetLimits skips POLYGON_ID anyway,
        /// so polygons never widen the box.
        /// </summary>
        public TEntity AddEntityPolygon(TEntityTypeEnum id, PointF[] vertices, string layer, int Style = 0, double Width = 0, int Color = 0)
        {
            TEntity ent;
            ent = new TEntityPolygon(id, vertices,layer, Style, Width, Color);
            AddLast(ent);
            EntitiesNumber++;
            return ent;
        }

        /// <summary>
        /// With CheckDuplicate, the first TEXT_ID whose Text equals Text is moved to (x, y) and
        /// given LayerName, and nothing new is added. On that path the angle, alignment and height
        /// are kept and the limits are not refreshed. Without a match a new TEXT_ID is created.
        /// </summary>
        public void AddText(double x, double y, string Text, string LayerName, int HAlign = 0, int VAlign = 0, bool CheckDuplicate = true, double angle = 0, bool relimit = true, double Height = 3.5, double x2 = 0, double y2=0)
        {
            int Control = 0;
            if (CheckDuplicate)
                foreach (TEntity ent in this)
                {
                    if ((ent.ID == TEntityTypeEnum.TEXT_ID) && (ent.Text == Text))
                    {
                        ent.X1 = x;
                        ent.Y1 = y;
                        ent.Layer = LayerName;
                        Control = 1;
                        break;
                    }
                }
            if (Control == 0)
            {
                // The optional second point rides in X2 and Y2. For the default left/baseline
                // alignment it is forced to (0, 0) whatever x2 and y2 were.
                double xx=x2;
                double yy=y2;
                if (HAlign == THA_LEFT && VAlign == TVA_BASELINE)
                {
                    xx = 0;
                    yy = 0;
                }
                // The angle goes into the R slot, which is where Rotate and Draw read a text's
                // rotation. AddEntity's own TextHeight argument keeps its default of 3.5 and is
                // then overwritten with Height on the returned entity.
                AddEntity(TEntityTypeEnum.TEXT_ID, x, y, xx ,yy , 0, 0, angle,
                              Text, LayerName, relimit, HAlign, VAlign, 0, 0, 0).TextHeight = Height;
            }
        }
        
        /// <summary>
        /// Only POINT, LINE, ARC and TEXT entities count, optionally only those on LayerName;
        /// circles, boxes, fills, triangles, polygons and attributes are ignored. Points and texts
        /// contribute (X1, Y1), lines and arcs both endpoints, and arcs also any axis extreme
        /// inside their sweep. If nothing matches, the sentinels 1e15 and -1e15 remain.
        /// </summary>
        public void GetLimits(string LayerName="",bool ScanAll=false)
        {
            double xc, yc, alpha, ap, as1;
            Vector v = new Vector();
            xmin = ymin = 1e15;
            xmax = ymax = -1e15;
            foreach (TEntity ent in this)
            {
                if (ent.ID == TEntityTypeEnum.POINT_ID || ent.ID == TEntityTypeEnum.LINE_ID || ent.ID == TEntityTypeEnum.ARC_ID || ent.ID == TEntityTypeEnum.TEXT_ID)
                {
                    if (LayerName == "" || LayerName == ent.Layer)
                    {
                        if (ent.X1 > xmax)
                            xmax = ent.X1;
                        if (ent.X1 < xmin)
                            xmin = ent.X1;
                        if (ent.Y1 > ymax)
                            ymax = ent.Y1;
                        if (ent.Y1 < ymin)
                            ymin = ent.Y1;
                        if (ent.ID != TEntityTypeEnum.TEXT_ID && ent.ID != TEntityTypeEnum.POINT_ID)
                        {
                            if (ent.X2 > xmax)
                                xmax = ent.X2;
                            if (ent.X2 < xmin)
                                xmin = ent.X2;
                            if (ent.Y2 > ymax)
                                ymax = ent.Y2;
                            if (ent.Y2 < ymin)
                                ymin = ent.Y2;
                        }
                        // An arc's endpoints can miss its outermost extent, so the points at
                        // 90-degree steps around the centre that fall inside the sweep are added
                        // as well.
                        if (ent.ID == TEntityTypeEnum.ARC_ID)
                        {
                            // Arcs whose endpoints are 1 unit apart or less skip the extreme scan
                            // and contribute only their endpoints.
                            if (Vector.Distance((float)ent.X1, (float)ent.Y1, (float)ent.X2, (float)ent.Y2, PRECISION) > 1)
                            {
                                // ap is the direction from the centre to the start point and as1
                                // the direction to the end point, both in degrees. The sweep is
                                // taken from ap upward to as1.
                                v.MakeVector(ent.Xc, ent.Yc, ent.X1, ent.Y1);
                                ap = v.GetAngleInDegree();
                                v.MakeVector(ent.Xc, ent.Yc, ent.X2, ent.Y2);
                                as1 = v.GetAngleInDegree();
                                // An end angle below the start means the sweep crosses 0 degrees,
                                // so 360 is added: start 300, end 30 becomes the range 300 to 390.
                                if (MathUtility.LT(as1, ap, PRECISION))
                                    as1 = as1 + 360;
                                // The candidates are 90, 180, 270, 360 and so on up to 720, which
                                // also covers ranges lifted past 360. Example: centre (0,0), R 5,
                                // ap 300, as1 390: only 360 is in range, giving (5, 0), which
                                // raises xmax to 5 if it was lower. An arc starting exactly at 0
                                // already contributes that point as its start endpoint.
                                for (alpha = 90; MathUtility.LE(alpha, 360 * 2, PRECISION); alpha = alpha + 90)
                                {
                                    if (MathUtility.GE(alpha, ap, PRECISION) && MathUtility.LE(alpha, as1, PRECISION))
                                    {
                                        xc = (ent.Xc + Math.Cos(MathUtility.ConvertFromDegreeToRadians(alpha)) * ent.R);
                                        yc = (ent.Yc + Math.Sin(MathUtility.ConvertFromDegreeToRadians(alpha)) * ent.R);
                                        if (MathUtility.GT(xc, xmax, PRECISION))
                                            xmax = xc;
                                        if (MathUtility.LT(xc, xmin, PRECISION))
                                            xmin = xc;
                                        if (MathUtility.GT(yc, ymax, PRECISION))
                                            ymax = yc;
                                        if (MathUtility.LT(yc, ymin, PRECISION))
                                            ymin = yc;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Limits within PRECISION of zero snap to exactly 0, so a value such as 0.004 does not
            // leave a small offset in MoveToOrigin or Translate.
            if (MathUtility.EQ(xmin, 0, PRECISION))
                xmin = 0;
            if (MathUtility.EQ(ymin, 0, PRECISION))
                ymin = 0;
            if (MathUtility.EQ(xmax, 0, PRECISION))
                xmax = 0;
            if (MathUtility.EQ(ymax, 0, PRECISION))
                ymax = 0;
        }

        /// <summary>
        /// Passes NewEntity's geometry, text, layer, alignment, style, colour and width to the raw
        /// overload. Its TextHeight and BlockName are not passed, so the inserted entity gets
        /// height 3.5.
        /// </summary>
        public void InsertEntity(TEntity RefEntity, TEntity NewEntity, bool relimit)
        {
            InsertEntity(RefEntity, NewEntity.ID, NewEntity.X1, NewEntity.Y1, NewEntity.X2, NewEntity.Y2, NewEntity.Xc, NewEntity.Yc, NewEntity.R,
                         NewEntity.Text, NewEntity.Layer, relimit, NewEntity.HTextAlignment, NewEntity.VTextAlignment, NewEntity.Style,
                         NewEntity.Color, NewEntity.Width);
        }

        /// <summary>
        /// An empty list or a null RefEntity falls back to AddEntity at the tail. Otherwise
        /// RefEntity is located with Equals while walking the list, Find returns its node, and the
        /// new entity is built with height 3.5 and a null block name.
        /// </summary>
        public void InsertEntity(TEntity RefEntity, TEntityTypeEnum id, double x1, double y1, double x2, double y2, double xc, double yc, double r,
                   string text, string layer, Boolean Relimit, int HAlign, int VAlign, int Style, int Color, double Width)
        {
            TEntity Ent1;
            if (EntitiesNumber == 0 || RefEntity == null)
                AddEntity(id, x1, y1, x2, y2, xc, yc, r, text, layer,Relimit, HAlign, VAlign, Style, Color, Width,3.5);
            else
            {
                foreach (TEntity ent in this)
                {
                    if (ent.Equals(RefEntity))
                    {
                        LinkedListNode<TEntity> ll = Find(ent);
                        Ent1 = new TEntity(id, x1, y1, x2, y2, xc, yc, r, text, layer, HAlign, VAlign, Style, Color, Width, 3.5, null);
                        double xRef = 0, yRef = 0;
                        if (ll.Next != null)
                        {
                            // xRef and yRef start at 0, and GetCommonPointWith fills them from
                            // RefEntity and the entity after it. The endpoint tests below compare
                            // against that shared point.
                            RefEntity.GetCommonPointWith(ll.Next.Value, ref xRef, ref yRef);
                            // The neighbour after RefEntity is joined to the new entity. Whichever
                            // end of the neighbour touches RefEntity is moved to the far end of the
                            // new entity, so the chain stays connected. After the last entity there
                            // is no neighbour to join.
                            if (MathUtility.EQ(ll.Next.Value.X1, xRef, PRECISION)
                            && MathUtility.EQ(ll.Next.Value.Y1, yRef, PRECISION))
                            {
                                // Example: shared point (10,0), new entity from (10,0) to (10,5),
                                // and a neighbour starting at (10,0). The neighbour's start moves
                                // to (10,5), the new entity's far end. If neither end of the new
                                // entity sits on the shared point, the else branch still uses its
                                // X1 and Y1.
                                if (MathUtility.EQ(Ent1.X1, xRef, PRECISION)
                                && MathUtility.EQ(Ent1.Y1, yRef, PRECISION))
                                {
                                    ll.Next.Value.X1 = Ent1.X2;
                                    ll.Next.Value.Y1 = Ent1.Y2;
                                }
                                else
                                {
                                    ll.Next.Value.X1 = Ent1.X1;
                                    ll.Next.Value.Y1 = Ent1.Y1;
                                }
                            }
                            else
                            {
                                // Same choice for a neighbour that touches the shared point with
                                // its end instead of its start: its X2 and Y2 take the new
                                // entity's endpoint that is away from the shared point.
                                if (MathUtility.EQ(Ent1.X1, xRef, PRECISION)
                                && MathUtility.EQ(Ent1.Y1, yRef, PRECISION))
                                {
                                    ll.Next.Value.X2 = Ent1.X2;
                                    ll.Next.Value.Y2 = Ent1.Y2;
                                }
                                else
                                {
                                    ll.Next.Value.X2 = Ent1.X1;
                                    ll.Next.Value.Y2 = Ent1.Y1;
                                }
                            }
                        }
                        // AddAfter runs even when RefEntity has no next node, so the new entity
                        // then becomes the tail.
                        AddAfter(ll, Ent1);
                        break;
                    }
                }
                EntitiesNumber++;
                if (Relimit)
                    GetLimits();
            }
        }

        /// <summary>
        /// Removes the first node whose value Equals EntityToDelete and decrements EntitiesNumber.
        /// Nothing happens when the count is zero or nothing matches. LinkedList.Remove drops only
        /// the first occurrence, so a reference held twice needs two calls.
        /// </summary>
        public void DeleteEntity(TEntity EntityToDelete)
        {
            if (EntitiesNumber != 0)
            {
                foreach (TEntity ent in this)
                {
                    if (ent.Equals(EntityToDelete))
                    {
                        LinkedListNode<TEntity> ll = Find(ent);
                        Remove(ent);
                        EntitiesNumber--;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Matching ATTDEF entities are collected first and deleted afterwards, because removing
        /// nodes inside a foreach over this list would break the enumerator. An empty LayerName or
        /// AttText matches anything, so DeleteAttributes("", "") removes every attribute.
        /// </summary>
        public void DeleteAttributes(string LayerName, string AttText)
        {
            ArrayList al = new ArrayList();
            foreach (TEntity ent in this)
            {
                if (ent.ID == TEntityTypeEnum.ATTDEF_ID)
                {
                    if (LayerName == "" || ent.Layer == LayerName)
                        if (AttText == "" || ent.Text == AttText)
                            al.Add(ent);
                }
            }
            foreach (TEntity ent in al)
                DeleteEntity(ent);
        }

        /// <summary>
        /// Counts only LINE_ID and ARC_ID entities, so the result can be lower than EntitiesNumber.
        /// </summary>
        public int EnumEntities()
        {
            int Count = 0;
            foreach (TEntity ent in this)
            {
                if (ent.ID == TEntityTypeEnum.LINE_ID || ent.ID == TEntityTypeEnum.ARC_ID)
                    Count++;
            }
            return Count;
        }

        /// <summary>
        /// Unlike the inherited Clear, this also resets EntitiesNumber to 0 and the limits to their
        /// sentinels.
        /// </summary>
        public void ClearEntities()
        {
            Clear();
            EntitiesNumber = 0;
            xmin = ymin = 1e15;
            xmax = ymax = -1e15;
        }

        /// <summary>
        /// Returns up to two points in res.Intersection, with the number found in res.Count. The
        /// pair of types picks chk: 1 for line/line, 2 for a line with an arc or circle in either
        /// order, 3 for two arcs or circles. Any other pair leaves chk at 0 and Count at 0.
        /// IM_EXTENDED treats an entity as an unbounded line or a full circle; any other mode keeps
        /// a point only if PassesThrough accepts it. Circles are always treated as IM_EXTENDED.
        /// </summary>
        public INTERSECT_RESULT Intersect(TEntity first, IntersectType first_mode,
                                          TEntity second, IntersectType second_mode)
        {
            INTERSECT_RESULT res = new INTERSECT_RESULT();
            int chk = 0;
            double x21 = 0;
            double y21 = 0;
            double x1 = 0;
            double y1 = 0;
            double x22 = 0;
            double y22 = 0;
            double x2 = 0;
            double y2 = 0;
            double xc = 0;
            double yc = 0;
            double xs = 0;
            double ys = 0;
            double r= 0;
            double x,y;
            double xx = 0;
            double a, b, d;
            double xi = 0;
            double yi = 0;
            TEntity SegmentEntity=new TEntity();
            TEntity SecondSegmentEntity=new TEntity();
            TEntity ArcCircleEntity=new TEntity();
            TEntity SecondArcCircleEntity=new TEntity();
            TEntity Origin = new TEntity();
            IntersectType SegmentEntityInt=IntersectType.IM_EXTENDED;
            IntersectType SecondSegmentEntityInt=IntersectType.IM_EXTENDED;
            IntersectType ArcCircleEntityInt=IntersectType.IM_EXTENDED;
            IntersectType SecondArcCircleEntityInt=IntersectType.IM_EXTENDED;
            // The type tests in the four if blocks exclude each other, so at most one of them sets
            // chk and fills the role variables.
            if (first.ID == TEntityTypeEnum.LINE_ID && second.ID == TEntityTypeEnum.LINE_ID)
            {
                SegmentEntity = first;
                SegmentEntityInt = first_mode;
                SecondSegmentEntity = second;
                SecondSegmentEntityInt = second_mode;
                chk = 1;
            }
            if (first.ID == TEntityTypeEnum.LINE_ID && (second.ID == TEntityTypeEnum.ARC_ID || second.ID == TEntityTypeEnum.CIRCLE_ID))
            {
                SegmentEntity = first;
                SegmentEntityInt = first_mode;
                ArcCircleEntity = second;
                if (ArcCircleEntity.ID == TEntityTypeEnum.CIRCLE_ID)
                    ArcCircleEntityInt = IntersectType.IM_EXTENDED;
                else
                    ArcCircleEntityInt = second_mode;
                chk = 2;
            }
            if ((first.ID == TEntityTypeEnum.ARC_ID || first.ID == TEntityTypeEnum.CIRCLE_ID) && second.ID == TEntityTypeEnum.LINE_ID)
            {
                ArcCircleEntity = first;
                if (ArcCircleEntity.ID == TEntityTypeEnum.CIRCLE_ID)
                    ArcCircleEntityInt = IntersectType.IM_EXTENDED;
                else
                    ArcCircleEntityInt = first_mode;
                SegmentEntity = second;
                SegmentEntityInt = second_mode;
                chk = 2;
            }
            if ((first.ID == TEntityTypeEnum.ARC_ID || first.ID == TEntityTypeEnum.CIRCLE_ID) && (second.ID == TEntityTypeEnum.ARC_ID || second.ID == TEntityTypeEnum.CIRCLE_ID))
            {
                ArcCircleEntity = first;
                if (ArcCircleEntity.ID == TEntityTypeEnum.CIRCLE_ID)
                    ArcCircleEntityInt = IntersectType.IM_EXTENDED;
                else
                    ArcCircleEntityInt = first_mode;
                SecondArcCircleEntity = second;
                if (SecondArcCircleEntity.ID == TEntityTypeEnum.CIRCLE_ID)
                    SecondArcCircleEntityInt = IntersectType.IM_EXTENDED;
                else
                    SecondArcCircleEntityInt = second_mode;
                chk = 3;
            }
            switch (chk)
            {
                case 1:
                    x1 = SegmentEntity.X1;
                    y1 = SegmentEntity.Y1;
                    x2 = SegmentEntity.X2;
                    y2 = SegmentEntity.Y2;
                    x21 = SecondSegmentEntity.X1;
                    y21 = SecondSegmentEntity.Y1;
                    x22 = SecondSegmentEntity.X2;
                    y22 = SecondSegmentEntity.Y2;
                    // The two lines are solved as P1 + Ua(P2 - P1) = Q1 + Ub(Q2 - Q1). b is the
                    // shared denominator (the cross product of the two directions), d is Ua's
                    // numerator and a is Ub's numerator. Example: (0,0)-(2,0) against (1,-1)-(1,1)
                    // gives d = 2, b = 4, Ua = 0.5, point (1, 0).
                    d = (x22 - x21) * (y1 - y21)
                        -
                        (y22 - y21) * (x1 - x21);

                    a = (x2 - x1) * (y1 - y21)
                        -
                        (y2 - y1) * (x1 - x21);

                    b = (y22 - y21) * (x2 - x1)
                        - (x22 - x21) * (y2 - y1);

                    // Parallel or collinear lines give b close to 0, and no point is reported even
                    // when the segments overlap.
                    if (!MathUtility.Equal(b, 0, PRECISION))
                    {
                        double Ua = d / b;
                        double Ub = a / b;
                        xi = x1 + Ua * (x2 - x1);
                        yi = y1 + Ua * (y2 - y1);
                        // The point is kept only if each side is either extended or actually
                        // passes through it, both checked at PRECISION.
                        if (SegmentEntityInt == IntersectType.IM_EXTENDED || SegmentEntity.PassesThrough(xi, yi, PRECISION))
                        {
                            if (SecondSegmentEntityInt == IntersectType.IM_EXTENDED || SecondSegmentEntity.PassesThrough(xi, yi, PRECISION))
                            {
                                res.Count = 1;
                                res.Intersection[0].x = xi;
                                res.Intersection[0].y = yi;
                            }
                        }
                    }
                    break;

                case 2:
                    x1 = SegmentEntity.X1;
                    y1 = SegmentEntity.Y1;
                    x2 = SegmentEntity.X2;
                    y2 = SegmentEntity.Y2;
                    xc = ArcCircleEntity.Xc;
                    yc = ArcCircleEntity.Yc;
                    r = ArcCircleEntity.R;
                    // bisogna verificare che il segmento incrocia la circonferenza:
                    // d (retta contenente il segmento) = |y2-y1|*xc + |x1-x2|*yc + (x2*y1 -x1*y2)
                    //                                   ---------------------------------------
                    //                                   sqrt( (y2-y1)^2 + (x1-x2)^2)
                    // il segmento interseca la circonferenza se d <= r
                    a = y2 - y1;
                    // a, b and d are the coefficients of the line a x + b y + d = 0 through the
                    // segment's endpoints. xx becomes the centre's distance from that line.
                    b = x1 - x2;
                    d = x2 * y1 - x1 * y2;
                    // A zero-length segment has a zero normal, so its distance is set to 0 rather
                    // than divided by zero.
                    if (Math.Pow(a, 2) + Math.Pow(b, 2) > 0)
                        xx = Math.Abs(a * xc + b * yc + d) / Math.Sqrt(Math.Pow(a, 2) + Math.Pow(b, 2));
                    else
                        xx = 0;
                    // Tangent case: when the distance equals r, the single contact point is the
                    // foot of the perpendicular, U = -b / (2a), the vertex of the quadratic below.
                    // Example: segment (-5,3)-(5,3), centre (0,0), r 3: a = 100, b = -100, U =
                    // 0.5, point (0, 3).
                    if (MathUtility.EQ(xx, r, PRECISION))
                    {
                        a = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
                        b = 2 * ((x2 - x1) * (x1 - xc) + (y2 - y1) * (y1 - yc));
                        double Ua = -b / (2 * a);
                        xi = x1 + Ua * (x2 - x1);
                        yi = y1 + Ua * (y2 - y1);
                        if ((SegmentEntityInt == IntersectType.IM_EXTENDED
                            || SegmentEntity.PassesThrough(xi, yi, PRECISION)) &&
                        (ArcCircleEntityInt == IntersectType.IM_EXTENDED
                            || ArcCircleEntity.PassesThrough(xi, yi, PRECISION)))
                        {
                            res.Count = 1;
                            res.Intersection[0].x = xi;
                            res.Intersection[0].y = yi;
                        }
                    }
                    else
                    {
                        // Otherwise, |P1 + U(P2 - P1) - C|^2 = r^2 is solved as a U^2 + b U + d =
                        // 0, with d = |P1 - C|^2 - r^2 written out; xx is the discriminant.
                        // Example: segment (-5,0)-(5,0), centre (0,0), r 3: a = 100, b = -100, d =
                        // 16, xx = 3600, so U is 0.8 or 0.2, giving (3,0) and (-3,0).
                        a = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);
                        b = 2 * ((x2 - x1) * (x1 - xc) + (y2 - y1) * (y1 - yc));
                        d = xc * xc + yc * yc + x1 * x1 + y1 * y1 - 2 * (xc * x1 + yc * y1) - r * r;
                        xx = b * b - 4 * a * d;
                        // A discriminant not above 0 at PRECISION means the line misses the
                        // circle, and Count stays 0.
                        if (MathUtility.GT(xx, 0, PRECISION))
                        {
                            double Ua = (-b + (Math.Sqrt(xx))) / (2 * a);
                            double Ub = (-b - (Math.Sqrt(xx))) / (2 * a);
                            xi = x1 + Ua * (x2 - x1);
                            yi = y1 + Ua * (y2 - y1);
                            if (SegmentEntityInt == IntersectType.IM_EXTENDED
                                || SegmentEntity.PassesThrough(xi, yi, PRECISION))
                            {
                                if (ArcCircleEntityInt == IntersectType.IM_EXTENDED
                                    || ArcCircleEntity.PassesThrough(xi, yi, PRECISION))
                                {
                                    // Each root is filtered separately and kept points are packed
                                    // from index 0, so Count ends at 0, 1 or 2.
                                    res.Intersection[res.Count].x = xi;
                                    res.Intersection[res.Count].y = yi;
                                    res.Count++;
                                }
                            }
                            xi = x1 + Ub * (x2 - x1);
                            yi = y1 + Ub * (y2 - y1);
                            if (SegmentEntityInt == IntersectType.IM_EXTENDED
                                || SegmentEntity.PassesThrough(xi, yi, PRECISION))
                            {
                                if (ArcCircleEntityInt == IntersectType.IM_EXTENDED
                                    || ArcCircleEntity.PassesThrough(xi, yi, PRECISION))
                                {
                                    res.Intersection[res.Count].x = xi;
                                    res.Intersection[res.Count].y = yi;
                                    res.Count++;
                                }
                            }
                        }
                    }
                    break;

                case 3:
                    // The larger circle is moved into the first role, so r >= rs and r - rs below
                    // is never negative.
                    if (MathUtility.LT(ArcCircleEntity.R, SecondArcCircleEntity.R, PRECISION))
                    {
                        TEntity tmp;
                        tmp = ArcCircleEntity;
                        ArcCircleEntity = SecondArcCircleEntity;
                        SecondArcCircleEntity = tmp;
                    }
                    xc = ArcCircleEntity.Xc;
                    yc = ArcCircleEntity.Yc;
                    r = ArcCircleEntity.R;
                    xs = SecondArcCircleEntity.Xc;
                    ys = SecondArcCircleEntity.Yc;
                    double rs = SecondArcCircleEntity.R;
                    // d is the distance between centres. Vector.Distance takes floats, so the
                    // centres are rounded to single precision for this step.
                    d = Vector.Distance((float)xc, (float)yc, (float)xs, (float)ys, PRECISION);
                    // Concentric circles (d of 0) and circles whose centres are farther apart than
                    // r + rs produce no points.
                    if (MathUtility.NE(d, 0, PRECISION) && MathUtility.LE(d, r + rs, PRECISION))
                    {
                        // External tangency: the single point lies r along the line from the first
                        // centre toward the second. Example: C (0,0) r 3, S (5,0) rs 2 gives (3,
                        // 0).
                        if (MathUtility.EQ(d, r + rs, PRECISION))
                        {
                            xi = xc + r * ((xs - xc) / d);
                            yi = yc + r * ((ys - yc) / d);
                            if ((ArcCircleEntityInt == IntersectType.IM_EXTENDED
                                || ArcCircleEntity.PassesThrough(xi, yi, PRECISION))
                                && (SecondArcCircleEntityInt == IntersectType.IM_EXTENDED
                                || SecondArcCircleEntity.PassesThrough(xi, yi, PRECISION)))
                            {
                                res.Count = 1;
                                res.Intersection[0].x = xi;
                                res.Intersection[0].y = yi;
                            }
                        }
                        else
                            if (MathUtility.EQ(d, Math.Abs(r - rs), PRECISION))
                            {
                                // Internal tangency: d is set to r - rs, which here equals the
                                // centre distance, and the point again lies r along C to S.
                                // Example: C (0,0) r 5, S (2,0) rs 3: d 2, point (5, 0).
                                d = r - rs;
                                xi = xc + r * ((xs - xc) / d);
                                yi = yc + r * ((ys - yc) / d);
                                if ((ArcCircleEntityInt == IntersectType.IM_EXTENDED
                                    || ArcCircleEntity.PassesThrough(xi, yi, PRECISION))
                                    && (SecondArcCircleEntityInt == IntersectType.IM_EXTENDED
                                    || SecondArcCircleEntity.PassesThrough(xi, yi, PRECISION)))
                                {
                                    res.Count = 1;
                                    res.Intersection[0].x = xi;
                                    res.Intersection[0].y = yi;
                                }
                            }
                            else
                            {
                                // With p = (d^2 - rs^2 + r^2) / (2d), the distance from C to the
                                // common chord along C to S, a = sqrt(r^2 - p^2) is half the chord
                                // and b = sqrt(r^2 - a^2) recovers p, which is non-negative
                                // because r >= rs. (x, y) is the chord's midpoint, and the two
                                // points lie a to either side along the perpendicular. Example: C
                                // (0,0) r 5, S (8,0) rs 5: p 4, a 3, points (4,-3) and (4,3).
                                a = Math.Sqrt(r * r - ((d * d - rs * rs + r * r) / (2 * d) * ((d * d - rs * rs + r * r) / (2 * d))));
                                b = Math.Sqrt(r * r - a * a);
                                x = xc + b * (xs - xc) / d; y = yc + b * (ys - yc) / d;
                                xi = x + a * (ys - yc) / d;
                                yi = y - a * (xs - xc) / d;
                                if (ArcCircleEntityInt == IntersectType.IM_EXTENDED
                                    || ArcCircleEntity.PassesThrough(xi, yi, PRECISION))
                                {
                                    if (SecondArcCircleEntityInt == IntersectType.IM_EXTENDED
                                        || SecondArcCircleEntity.PassesThrough(xi, yi, PRECISION))
                                    {
                                        res.Intersection[res.Count].x = xi;
                                        res.Intersection[res.Count].y = yi;
                                        res.Count++;
                                    }
                                }

                                // The second point, on the other side of the centre line, is
                                // filtered on its own just like the first.
                                xi = x - a * (ys - yc) / d;
                                yi = y + a * (xs - xc) / d;
                                if (ArcCircleEntityInt == IntersectType.IM_EXTENDED
                                    || ArcCircleEntity.PassesThrough(xi, yi, PRECISION))
                                {
                                    if (SecondArcCircleEntityInt == IntersectType.IM_EXTENDED
                                        || SecondArcCircleEntity.PassesThrough(xi, yi, PRECISION))
                                    {
                                        res.Intersection[res.Count].x = xi;
                                        res.Intersection[res.Count].y = yi;
                                        res.Count++;
                                    }
                                }
                            }
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// Adds a line, or an arc whose bulge is its sagitta: the height of the arc above its
        /// chord, with the sign choosing the side. Connect, by contrast, reads bulge as the tangent
        /// of a quarter of the included angle. A bulge within PRECISION of 0 gives a straight line.
        /// </summary>
        public void CreateArc(double x1, double y1, double x2, double y2, double bulge, string LayerName, bool relimit)
        {
            double Alfa = 0;
            double dis, xm, ym, rr, xc = 0, yc = 0;
            double bulge1 = 0;
            Vector Offset = new Vector();
            if (MathUtility.EQ(bulge, 0, PRECISION))
                AddEntity(TEntityTypeEnum.LINE_ID, x1, y1, x2, y2, 0, 0, 0, "", LayerName, relimit, 0, 0, 0, 0, 0);
            else
            {
                // rr = (4h^2 + c^2) / (8h) is the radius of the circle through both endpoints with
                // sagitta h over chord c. Example: chord 10, h 1 gives rr = 104 / 8 = 13, with the
                // centre 12 from the chord's midpoint.
                bulge1 = Math.Abs(bulge);
                xm = (x1 + x2) / 2;
                ym = (y1 + y2) / 2;
                dis = Vector.Distance((float)x1, (float)y1, (float)x2, (float)y2, PRECISION);
                rr = (4 * bulge1 * bulge1 + dis * dis) / (8 * bulge1);
                // h equal to rr is a half circle, so the centre is the chord's midpoint. Example:
                // chord (0,0)-(10,0) with bulge 5 gives rr 5 and centre (5, 0).
                if (MathUtility.EQ(bulge1, rr, PRECISION))
                {
                    xc = xm;
                    yc = ym;
                }
                else
                {
                    // For h < rr (less than a half circle) the centre lies rr - h from the
                    // midpoint. For h > rr it lies h - rr away on the opposite side, which is why
                    // the two branches rotate in opposite directions. Offset keeps the chord
                    // direction, is re-based at the midpoint, resized to that distance and turned
                    // a quarter turn; its tip is the centre.
                    if (MathUtility.LT(bulge1, rr, PRECISION))
                    {
                        Alfa = rr - bulge1;
                        Offset.MakeVector(x1, y1, x2, y2);
                        Offset.X = xm;
                        Offset.Y = ym;
                        Offset.V = Alfa;
                        if (MathUtility.LT(bulge, 0, PRECISION))
                            Offset.Rotate(90);
                        else
                            Offset.Rotate(-90);
                        Offset.GetVertex(ref xc, ref yc);
                    }
                    else
                    {
                        Alfa = bulge1 - rr;
                        Offset.MakeVector(x1, y1, x2, y2);
                        Offset.X = xm;
                        Offset.Y = ym;
                        Offset.V = Alfa;
                        if (MathUtility.LT(bulge, 0, PRECISION))
                            Offset.Rotate(-90);
                        else
                            Offset.Rotate(90);
                        Offset.GetVertex(ref xc, ref yc);
                    }
                }
                // A negative bulge stores the arc from (x1, y1) to (x2, y2); a positive bulge
                // swaps the endpoints, so the stored start is (x2, y2).
                if (MathUtility.LT(bulge, 0, PRECISION))
                    AddEntity(TEntityTypeEnum.ARC_ID, x1, y1, x2, y2, xc, yc, rr, "", LayerName, relimit, 0, 0, 0, 0, 0);
                else
                    AddEntity(TEntityTypeEnum.ARC_ID, x2, y2, x1, y1, xc, yc, rr, "", LayerName, relimit, 0, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Adds a LINE_ID with text height 3.5. Relimit defaults to true, so each call rescans the
        /// limits unless false is passed.
        /// </summary>
        public void CreateLine(double x1, double y1, double x2, double y2, string LayerName = "", bool relimit = true, int Style = 0, double Width = 0.0, int Color = 0,string blockName="")
        {
            AddEntity(TEntityTypeEnum.LINE_ID, x1, y1, x2, y2, 0, 0, 0, "", LayerName, relimit, 0, 0, Style, Color, Width,3.5,blockName);
        }
        /// <summary>
        /// Polygon counterpart of CreateLine. The limits are not recomputed.
        /// </summary>
        public void CreatePolygon(PointF[] vertices, string layerName, int Style = 0, double Width = 0.0, int Color = 0)
        {
            AddEntityPolygon(TEntityTypeEnum.POLYGON_ID, vertices, layerName, Style, Width, Color);
        }
        /// <summary>
        /// Spells text with straight-line strokes instead of a TEXT entity. Each glyph uses a grid
        /// 3 grand wide and 6 grand tall, with grand 10, and the pen advances 4 * grand = 40 units
        /// per character. Characters are matched after ToUpper. Every stroke goes through
        /// CreateLine with relimit true, so each stroke costs a full limits scan. Example: "AB" at
        /// (0,0) puts A between x 0 and 30 and starts B at x 40.
        /// </summary>
        public void CreateText(double x, double y, string text, string layer_name)
        {
            double st_x, st_y;
            double grand = 10;
            st_x = x;
            st_y = y;
            for (int i = 0; i < text.Length; i++, st_x = st_x + 4 * grand)
            {
                switch (Char.ToUpper(text[i]))
                {
                    // These characters, including the space, only advance the pen. Among the
                    // digits, only 0 and 5 have strokes; unlisted characters fall to default and
                    // also draw nothing.
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case ':':
                    case ';':
                    case '<':
                    case '=':
                    case '>':
                    case '?':
                    case '@':
                    case ' ':
                        break;
                    // '5' uses exactly the same eleven strokes as 'S'.
                    case '5':
                        CreateLine(st_x, st_y + grand, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 3 * grand, st_y + 2 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 2 * grand, st_x + 2 * grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 3 * grand, st_x + grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 3 * grand, st_x, st_y + 4 * grand, layer_name);
                        CreateLine(st_x, st_y + 4 * grand, st_x, st_y + 5 * grand, layer_name);
                        CreateLine(st_x, st_y + 5 * grand, st_x + grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        break;                        
                    // '0' and 'O' share the same eight-stroke octagon, and 'Q' is that octagon
                    // plus a short tail.
                    case '0':
                        CreateLine(st_x, st_y + grand, st_x, st_y + 5 * grand, layer_name);
                        CreateLine(st_x, st_y + 5 * grand, st_x + grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 5 * grand, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x, st_y + grand, layer_name);
                        break;                        
                    // Glyph coordinates run from st_x to st_x + 3 * grand in x and from st_y (the
                    // baseline) to st_y + 6 * grand in y. Rounded corners are cut back by one
                    // grand.
                    case 'A':
                        CreateLine(st_x, st_y, st_x, st_y + 5 * grand, layer_name);
                        CreateLine(st_x, st_y + 5 * grand, st_x + grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 5 * grand, st_x + 3 * grand, st_y, layer_name);
                        CreateLine(st_x, st_y + 3 * grand, st_x + 3 * grand, st_y + 3 * grand, layer_name);
                        break;
                    case 'B':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 5 * grand, st_x + 3 * grand, st_y + 4 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 4 * grand, st_x + 2 * grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 3 * grand, st_x, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 3 * grand, st_x + 3 * grand, st_y + 2 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 2 * grand, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x, st_y, layer_name);
                        break;
                    case 'C':
                        CreateLine(st_x, st_y + grand, st_x, st_y + 5 * grand, layer_name);
                        CreateLine(st_x, st_y + 5 * grand, st_x + grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x, st_y + grand, layer_name);
                        break;
                    case 'D':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 5 * grand, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x, st_y, layer_name);
                        break;
                    case 'E':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 3 * grand, st_x + 2 * grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x, st_y, st_x + 3 * grand, st_y, layer_name);
                        break;
                    case 'F':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 3 * grand, st_x + 2 * grand, st_y + 3 * grand, layer_name);
                        break;
                    case 'G':
                        CreateLine(st_x, st_y + grand, st_x, st_y + 5 * grand, layer_name);
                        CreateLine(st_x, st_y + 5 * grand, st_x + grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 3 * grand, st_x + 3 * grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 3 * grand, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x, st_y + grand, layer_name);
                        break;
                    case 'H':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 3 * grand, st_x + 3 * grand, st_y + 3 * grand, layer_name);
                        break;
                    // (3 * grand) / 2 is the centre column, 15 units right of st_x; I, M, T, V, W
                    // and Y use it.
                    case 'I':
                        CreateLine(st_x + (3 * grand) / 2, st_y, st_x + (3 * grand) / 2, st_y + 6 * grand, layer_name);
                        break;
                    case 'J':
                        CreateLine(st_x + 3 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x, st_y + grand, layer_name);
                        CreateLine(st_x, st_y + grand, st_x, st_y + 2 * grand, layer_name);
                        break;
                    case 'K':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 3 * grand, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 3 * grand, st_x + 3 * grand, st_y, layer_name);
                        break;
                    case 'L':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y, st_x + 3 * grand, st_y, layer_name);
                        break;
                    case 'M':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + (3 * grand) / 2, st_y + 4 * grand, layer_name);
                        CreateLine(st_x + (3 * grand) / 2, st_y + 4 * grand, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        break;
                    case 'N':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 3 * grand, st_y, layer_name);
                        break;
                    case 'O':
                        CreateLine(st_x, st_y + grand, st_x, st_y + 5 * grand, layer_name);
                        CreateLine(st_x, st_y + 5 * grand, st_x + grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 5 * grand, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x, st_y + grand, layer_name);
                        break;
                    case 'P':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 5 * grand, st_x + 3 * grand, st_y + 4 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 4 * grand, st_x + 2 * grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 3 * grand, st_x, st_y + 3 * grand, layer_name);
                        break;
                    case 'Q':
                        CreateLine(st_x, st_y + grand, st_x, st_y + 5 * grand, layer_name);
                        CreateLine(st_x, st_y + 5 * grand, st_x + grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 5 * grand, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x, st_y + grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + grand, st_x + 3 * grand, st_y, layer_name);
                        break;
                    case 'R':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 5 * grand, st_x + 3 * grand, st_y + 4 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 4 * grand, st_x + 2 * grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 3 * grand, st_x, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 3 * grand, st_x + 3 * grand, st_y, layer_name);
                        break;
                    case 'S':
                        CreateLine(st_x, st_y + grand, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 3 * grand, st_y + 2 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 2 * grand, st_x + 2 * grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 3 * grand, st_x + grand, st_y + 3 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 3 * grand, st_x, st_y + 4 * grand, layer_name);
                        CreateLine(st_x, st_y + 4 * grand, st_x, st_y + 5 * grand, layer_name);
                        CreateLine(st_x, st_y + 5 * grand, st_x + grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + grand, st_y + 6 * grand, st_x + 2 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 2 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + 5 * grand, layer_name);
                        break;
                    case 'T':
                        CreateLine(st_x + (3 * grand) / 2, st_y, st_x + (3 * grand) / 2, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        break;
                    case 'U':
                        CreateLine(st_x, st_y + grand, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 6 * grand, st_x + 3 * grand, st_y + grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + grand, st_x + 2 * grand, st_y, layer_name);
                        CreateLine(st_x + 2 * grand, st_y, st_x + grand, st_y, layer_name);
                        CreateLine(st_x + grand, st_y, st_x, st_y + grand, layer_name);
                        break;
                    case 'V':
                        CreateLine(st_x, st_y + 6 * grand, st_x + (3 * grand) / 2, st_y, layer_name);
                        CreateLine(st_x + 3 * grand, st_y + 6 * grand, st_x + (3 * grand) / 2, st_y, layer_name);
                        break;
                    case 'W':
                        CreateLine(st_x, st_y, st_x, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y, st_x + (3 * grand) / 2, st_y + 2 * grand, layer_name);
                        CreateLine(st_x + 3 * grand, st_y, st_x + (3 * grand) / 2, st_y + 2 * grand, layer_name);
                        break;
                    case 'X':
                        CreateLine(st_x, st_y, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y + 6 * grand, st_x + 3 * grand, st_y, layer_name);
                        break;
                    case 'Y':
                        CreateLine(st_x, st_y + 6 * grand, st_x + (3 * grand) / 2, st_y + 4 * grand, layer_name);
                        CreateLine(st_x + (3 * grand) / 2, st_y + 4 * grand, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x + (3 * grand) / 2, st_y + 4 * grand, st_x + (3 * grand) / 2, st_y, layer_name);
                        break;
                    case 'Z':
                        CreateLine(st_x, st_y + 6 * grand, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        CreateLine(st_x, st_y, st_x + 3 * grand, st_y, layer_name);
                        CreateLine(st_x, st_y, st_x + 3 * grand, st_y + 6 * grand, layer_name);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a line or an arc from a bulge taken as the tangent of a quarter of the included
        /// angle, so theta = 4 * atan(|bulge|). A |bulge| of 1e-6 or less gives a line. Entities
        /// are added with relimit false, so limits need a GetLimits call afterwards.
        /// </summary>
        public void Connect(double x1, double y1, double x2, double y2, double bulge, string layer)
        {
            int dist = 0;
            int sign = 0;
            Vector VectorDistance = new Vector();
            double L, xHOT, yHOT;
            double xC = 0; double yC = 0;
            if (Math.Abs(bulge) > 0.000001)
            {
                // dist keeps the sign of bulge (1 or -1) and decides the stored endpoint order.
                // sign starts at 1 and flips when theta exceeds pi, and the sign of their product
                // chooses which side of the chord the centre goes.
                if (bulge > 0)
                { dist = 1; sign = 1; bulge = 1 * bulge; }
                if (bulge < 0)
                { dist = -1; sign = 1; bulge = -1 * bulge; }
                VectorDistance.MakeVector(x1, y1, x2, y2);
                L = VectorDistance.V;
                // Example: bulge 1 gives theta = 4 * atan(1) = pi, a half circle; sin(theta / 2) =
                // 1, so R = L / 2 and the centre offset d is 0.
                double theta = 4 * Math.Atan(bulge);
                // Angles above pi (|bulge| > 1) are replaced by 2pi - theta. This keeps the same
                // radius, since sin(pi - theta/2) = sin(theta/2), and sign flips so the centre
                // moves to the other side of the chord.
                if (theta > 3.1415926535)
                {
                    theta = 6.283185307 - theta;
                    sign = -sign;
                }
                xHOT = (x1 + x2) / 2;
                yHOT = (y1 + y2) / 2;
                double R; double d;
                // A nearly zero angle would divide by a tiny sine, so the centre goes to the
                // midpoint with R = L / 2.
                if (Math.Abs(Math.Sin(theta / 2)) < 0.01)
                {
                    R = L / 2;
                    xC = xHOT;
                    yC = yHOT;
                }
                else
                {
                    // From L / 2 = R sin(theta / 2) follows R, and d = sqrt(R^2 - (L/2)^2) is the
                    // centre's distance from the midpoint. Example: L 10, theta pi/2 (bulge about
                    // 0.414): R is about 7.07 and d = 5.
                    R = L / 2 / (Math.Sin(theta / 2));
                    d = Math.Sqrt(Math.Pow(R, 2) - Math.Pow(L / 2, 2));
                    // VectorDistance still has the chord direction from MakeVector. Moved to the
                    // midpoint, resized to d and turned a quarter turn one way or the other, its
                    // tip gives the centre.
                    VectorDistance.V = d;
                    VectorDistance.X = xHOT;
                    VectorDistance.Y = yHOT;
                    if ((sign * dist) < 0)
                        VectorDistance.Rot270();
                    else
                        VectorDistance.Rot90();
                    VectorDistance.GetVertex(ref xC, ref yC);
                }

                // For a negative bulge the arc is stored from (x2, y2) to (x1, y1).
                if (dist == 1)
                    AddEntity(TEntityTypeEnum.ARC_ID, x1, y1, x2, y2, xC, yC, R, "", layer, false, 0, 0, 0, 0, 0);
                else
                    AddEntity(TEntityTypeEnum.ARC_ID, x2, y2, x1, y1, xC, yC, R, "", layer, false, 0, 0, 0, 0, 0);
            }
            else
                AddEntity(TEntityTypeEnum.LINE_ID, x1, y1, x2, y2, 0, 0, 0, "", layer, false, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Shifts entities so the box's minimum corner lands on 0. dir 0 moves both axes, 1 only x,
        /// 2 only y, and any other value moves nothing. With Calc false the stored xmin and ymin
        /// are used as they are, so they must already be current. Only X1/Y1, X2/Y2 and Xc/Yc move.
        /// </summary>
        public void MoveToOrigin(Boolean Calc=true, int dir = 0)
        {
            if (Calc)
                GetLimits();
            foreach (TEntity ent in this)
            {
                if (dir == 0 || dir == 1)
                {
                    ent.X1 = ent.X1 - xmin;
                    ent.X2 = ent.X2 - xmin;
                    ent.Xc = ent.Xc - xmin;
                }
                if (dir == 0 || dir == 2)
                {
                    ent.Y1 = ent.Y1 - ymin;
                    ent.Y2 = ent.Y2 - ymin;
                    ent.Yc = ent.Yc - ymin;
                }
            }
            // The box is shifted in place rather than rescanned: x limits of 12 to 52 become 0 to
            // 40.
            if (dir == 0 || dir == 1)
            {
                xmax = xmax - xmin;
                xmin = 0;
            }
            if (dir == 0 || dir == 2)
            {
                ymax = ymax - ymin;
                ymin = 0;
            }
        }

        /// <summary>
        /// Scales about (0,0), not about the box. ATTDEF moves only its anchor, LINE both
        /// endpoints, and ARC and TEXT their endpoints, centre and R. Other types are not changed,
        /// and neither the limits nor EntitiesNumber are updated.
        /// </summary>
        public void Scale(double scaling_factor)
        {
            foreach (TEntity ent in this)
                switch (ent.ID)
                {
                    case TEntityTypeEnum.ATTDEF_ID:
                        ent.X1 = ent.X1 * scaling_factor;
                        ent.Y1 = ent.Y1 * scaling_factor;
                        break;
                    case TEntityTypeEnum.LINE_ID:
                        ent.X1 = ent.X1 * scaling_factor;
                        ent.Y1 = ent.Y1 * scaling_factor;
                        ent.X2 = ent.X2 * scaling_factor;
                        ent.Y2 = ent.Y2 * scaling_factor;
                        break;
                    case TEntityTypeEnum.ARC_ID:
                    case TEntityTypeEnum.TEXT_ID:
                        ent.X1 = ent.X1 * scaling_factor;
                        ent.Y1 = ent.Y1 * scaling_factor;
                        ent.X2 = ent.X2 * scaling_factor;
                        ent.Y2 = ent.Y2 * scaling_factor;
                        ent.Xc = ent.Xc * scaling_factor;
                        ent.Yc = ent.Yc * scaling_factor;
                        ent.R = ent.R * scaling_factor;
                        break;
                }
        }

        /// <summary>
        /// Derives the drawing scale from the current limits, so GetLimits must run first; Draw
        /// does this. pixel is the larger of the two model-per-pixel ratios, so the whole box fits,
        /// and Percent then scales it by (200 - Percent) / 100. Percent 95 gives 1.05, about a 5%
        /// margin.
        /// </summary>
        public void AutoScale(Rectangle Rect, int Percent)
         {
             int Dx, Cy;
             double d1, d2;
             double d1display, d2display;
             double xm, ym, xd, yd;
             double xleft, ybottom;

             // The +1 counts both border pixels, so a Rectangle 200 wide gives Dx 201.
             Dx = Rect.Right - Rect.Left + 1;
             Cy = Rect.Bottom - Rect.Top + 1;
             d1 = Math.Abs(xmax - xmin);
             d2 = Math.Abs(ymax - ymin);
             d1display = d1 / Dx;
             d2display = d2 / Cy;
             if (d1display > d2display)
                 pixel = d1display;
             else
                 pixel = d2display;
             pixel = pixel * (200 - Percent) / 100;
             xm = (xmax + xmin) / 2;
             ym = (ymax + ymin) / 2;
             xd = xmin + Dx * pixel / 2;
             yd = ymin + Cy * pixel / 2;
             // xmin cancels out, so x0 = xm - Dx * pixel / 2 and the box ends up centred. Example:
             // box 0..100 by 0..50 in a 200 by 100 Rect gives pixel about 0.5224, x0 about -2.5
             // and y0 about -1.38.
             xleft = xmin + xm - xd;
             ybottom = ymin + ym - yd;
             x0 = xleft;
             y0 = ybottom;
             xlim = x0 + pixel * (Dx - 1);
             ylim = y0 + pixel * (Cy - 1);
         }

         /// <summary>
         /// Clears the Graphics to white, recomputes the limits and runs AutoScale at 95 on
         /// (startx, starty, wid, hei). Each coordinate is then mapped as px = Rect.Left + (X - x0)
         /// / pixel and py = Rect.Top + (Y - y0) / pixel - 1, and drawn at hei - py so model y
         /// grows upward. Colour, Style and Width choose the pen. START_CLIP_PATH and END_CLIP_PATH
         /// texts build a clip from the lines and arcs between them, so list order matters.
         /// </summary>
         public void Draw(ref Graphics graphics, int startx, int starty, int wid, int hei, double altezzaFont = 2.0, Boolean drawdebug = false, int lineWidth = 1, bool sectiontext = false, bool getFontFromCache = true)
         {
                  /******************************
                  ***** VARIABILI LOCALI:  ******
                  *******************************/
                  double x1 = 0, y1 = 0, x2 = 0, y2 = 0, xc = 0, yc = 0, r = 0, x = 0, y = 0;
                  /*******************************/

                 graphics.SmoothingMode = SmoothingMode.HighQuality;
                 graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                 graphics.Clear(Color.White);
                 Rectangle Rect = new Rectangle(startx, starty, wid, hei);
                 // Every call overwrites the limits, pixel, x0, y0, xlim and ylim.
                 GetLimits();
                 AutoScale(Rect, 95);
                 // The border rectangle uses -starty. In debug mode it is red with width 2,
                 // otherwise white with width 1.
                 Rectangle borderRect = new Rectangle(startx, -starty, wid, hei);
                 if (drawdebug)
                 {
                     graphics.DrawRectangle(new Pen(new SolidBrush(Color.Red), 2), borderRect);
                 }
                 else
                 {
                     graphics.DrawRectangle(new Pen(new SolidBrush(Color.White), 1), borderRect);
                 }
                 int gsize = lineWidth;
                 Color GraphicsColor = Color.Black;
                 Pen pen = new Pen(Color.Black, gsize);
                 // Font height in pixels is altezzaFont millimetres converted to inches by the C1
                 // Unit type, times the vertical DPI. Example: 2 mm at 96 dpi is about 0.0787 in *
                 // 96, about 7.56, truncated to 7 for the cache.
                 double dpiy = graphics.DpiY;
                 Unit UnitResult = new Unit(altezzaFont, UnitTypeEnum.Mm);
                 double altezzaFontPixel = ((float)UnitResult.ConvertUnit(UnitTypeEnum.Inch)) * dpiy;
                
                 Font font = null;
                
                 // The font comes from FontCache only when getFontFromCache is true. Text drawing
                 // and the debug radius label use it.
                 if (getFontFromCache)
                 {
                     font = FontCache.GetFontObject(FppUtility.RepStyle.RepFontName, (int)altezzaFontPixel, FontStyle.Bold);
                     Font fontcache = FontCache.GetFontObject(FppUtility.RepStyle.RepFontName, (int)altezzaFontPixel, FontStyle.Bold);
                 }
                 // path gathers line and arc outlines while clipPath is true. Both are declared
                 // outside the loop, so they carry across entities until END_CLIP_PATH.
                 GraphicsPath path = new GraphicsPath(); bool clipPath = false;
                 foreach (TEntity ent in this)
                 {
                     gsize = lineWidth; 
                     // A non-zero Width is in model units and becomes a pixel width by dividing by
                     // pixel and flooring; a result of 0 falls back to lineWidth. Example: Width 2
                     // with pixel 0.5 gives 4 px.
                     if (MathUtility.Equal(ent.Width, 0, PRECISION) == false)
                     {
                         gsize = (int)Math.Floor(ent.Width / this.pixel);
                         if (gsize == 0)
                             gsize = lineWidth;
                     }
                     // Colour codes 0 to 10 map to fixed colours, with 10 black like 0. Any other
                     // code keeps the colour of the previous entity, because GraphicsColor lives
                     // outside the loop.
                     switch (ent.Color)
                     {
                         case 0:
                             GraphicsColor = Color.Black;
                             break;
                         case 1:
                             GraphicsColor = Color.Gray;
                             break;
                         case 2:
                             GraphicsColor = Color.LightGray;
                             break;
                         case 3:
                             GraphicsColor = Color.White;
                             break;
                         case 4:
                             GraphicsColor = Color.LightYellow;
                             break;
                         case 5:
                             GraphicsColor = Color.LightCyan;
                             break;
                         case 6:
                             GraphicsColor = Color.LightBlue;
                             break;
                         case 7:
                             GraphicsColor = Color.LightGreen;
                             break;
                         case 8:
                             GraphicsColor = Color.OrangeRed;
                             break;
                         case 9:
                             GraphicsColor = Color.DarkMagenta;
                             break;
                         case 10:
                             GraphicsColor = Color.Black;
                             break;
                     }
                     // Styles 0 to 2 create a new pen; any other style reuses the previous
                     // entity's pen. Styles 1 and 2 ignore gsize, using lineWidth with an 8-on,
                     // 12-off dash.
                     switch (ent.Style)
                     {
                         case 0:
                             pen = new Pen(GraphicsColor, gsize);
                             break;
                         case 1:
                             pen = new Pen(GraphicsColor, lineWidth);
                             pen.DashStyle = DashStyle.Custom;
                             pen.DashPattern = new float[] { 8, 12 };
                             break;
                         case 2:
                             pen = new Pen(GraphicsColor, lineWidth);
                             pen.DashStyle = DashStyle.Custom;
                             pen.DashPattern = new float[] { 8, 12 };
                             break;
                     }
                     switch (ent.ID)
                     {
                         // A point is drawn as a 2-pixel circle centred on its mapped position.
                         case TEntityTypeEnum.POINT_ID:
                             x = Rect.Left + (ent.X1 - x0) / pixel;
                             y = Rect.Top + (ent.Y1 - y0) / pixel - 1;
                             graphics.DrawEllipse(pen, (float)(x - 1), (float)(hei - y - 1), 2, 2);
                             break;
                         case TEntityTypeEnum.LINE_ID:
                             x1 = Rect.Left + (ent.X1 - x0) / pixel;
                             y1 = Rect.Top + (ent.Y1 - y0) / pixel - 1;
                             x2 = Rect.Left + (ent.X2 - x0) / pixel;
                             y2 = Rect.Top + (ent.Y2 - y0) / pixel - 1;
                             graphics.DrawLine(pen, (float)x1, (float)(hei - y1), (float)x2, (float)(hei - y2));
                             // While a clip path is open, the same screen line is also added to
                             // path.
                             if (clipPath)
                             {
                                 path.AddLine((float)x1, (float)(hei - y1), (float)x2, (float)(hei - y2));
                             }
                             break;
                         case TEntityTypeEnum.ARC_ID:
                             {
                                 Vector v1 = new Vector();
                                 Vector v2 = new Vector();
                                 // Both vectors start at the centre, so ap and as1 are the
                                 // directions of the start and end points. Theta is the angle
                                 // between them from Vector.GetAngle, converted from radians to
                                 // degrees.
                                 v1.MakeVector(ent.Xc - x0, ent.Yc - y0, ent.X1 - x0, ent.Y1 - y0);
                                 v2.MakeVector(ent.Xc - x0, ent.Yc - y0, ent.X2 - x0, ent.Y2 - y0);
                                 double ap = v1.GetAngleInDegree();
                                 double as1 = v2.GetAngleInDegree();
                                 double Theta = MathUtility.ConvertFromRadiansToDegree(v1.GetAngle(ref v1, ref v2, false));

                                 x1 = Rect.Left + (ent.X1 - x0) / pixel;
                                 y1 = Rect.Top + (ent.Y1 - y0) / pixel - 1;
                                 x2 = Rect.Left + (ent.X2 - x0) / pixel;
                                 y2 = Rect.Top + (ent.Y2 - y0) / pixel - 1;
                                 x = Rect.Left + (ent.Xc - x0) / pixel;
                                 y = Rect.Top + (ent.Yc - y0) / pixel - 1;
                                 r = (ent.R / pixel);

                                 // Arcs whose mapped endpoints are 0.1 pixel or less apart are not
                                 // drawn.
                                 if (Vector.Distance((float)x1, (float)y1, (float)x2, (float)y2, PRECISION) > 0.1)
                                 {
                                     if (drawdebug)
                                     {
                                         graphics.DrawLine(new Pen(new SolidBrush(Color.Red), gsize * 2), (float)x1, (float)(hei - y1), (float)x2, (float)(hei - y2));

                                         graphics.DrawLine(new Pen(new SolidBrush(Color.Green), gsize * 2), (float)x - 10, (float)(hei - y), (float)x + 10, (float)(hei - y));
                                         graphics.DrawLine(new Pen(new SolidBrush(Color.Green), gsize * 2), (float)x, (float)(hei - y - 10), (float)x, (float)(hei - y + 10));

                                         Rectangle arcCircleRect = (new Rectangle((int)x - (int)r, hei - (int)y - (int)r, (int)r * 2, (int)r * 2));
                                         graphics.DrawRectangle(new Pen(new SolidBrush(Color.Red), gsize * 2), arcCircleRect);
                                         graphics.DrawLine(new Pen(new SolidBrush(Color.Blue), gsize * 2), (float)x, (float)(hei - y), (float)x1, (float)(hei - y1));
                                         graphics.DrawLine(new Pen(new SolidBrush(Color.Blue), gsize * 2), (float)x, (float)(hei - y), (float)x2, (float)(hei - y2));
                                         graphics.DrawString("(r=" + ent.R + ")", font, new SolidBrush(GraphicsColor), (float)x1, hei - (float)y1);
                                     }


                                     r = Math.Abs(r);
                                     // Screen y runs downward, so GDI+ angles grow clockwise in
                                     // model terms. Starting at -as1 (the stored end point) and
                                     // sweeping a positive Theta clockwise traces the arc back to
                                     // its start. The ellipse rectangle is the circle's bounding
                                     // square in screen coordinates.
                                     graphics.DrawArc(pen, (float)x - (float)r, hei - (float)y - (float)r, (float)r * 2, (float)r * 2, (float)(-as1), (float)Theta);
                                     if (clipPath)
                                     {
                                         path.AddArc((float)x - (float)r, hei - (float)y - (float)r, (float)r * 2, (float)r * 2, (float)(-as1), (float)Theta);
                                         if (drawdebug)
                                         {
                                             graphics.DrawPath(new Pen(Color.Violet, gsize*2), path);
                                         }
                                     }
                                 }
                                 break;
                             }
                         // In this renderer FILL entities are only outlined. The flip uses
                         // Rect.Height, which equals hei here, and the rectangle is skipped when
                         // its mapped corners are 1 pixel or less apart.
                         case TEntityTypeEnum.FILL_ID:
                             x1 = Rect.Left + (ent.X1 - x0) / pixel;
                             y1 = Rect.Top + (ent.Y1 - y0) / pixel - 1;
                             x2 = Rect.Left + (ent.X2 - x0) / pixel;
                             y2 = Rect.Top + (ent.Y2 - y0) / pixel - 1;
                             xc = Rect.Left + (ent.Xc - x0) / pixel;
                             yc = Rect.Top + (ent.Yc - y0) / pixel - 1;
                             if (Vector.Distance((float)x1, (float)y1, (float)x2, (float)y2, PRECISION) > 1)
                             {
                                 Rectangle rect = new Rectangle((int)x1, Rect.Height - (int)y1, (int)x2 - (int)x1, (int)y2 - (int)y1);
                                 graphics.DrawRectangle(pen, rect);
                             }
                             break;
                         // BOX is a filled rectangle between the mapped corners (X1, Y1) and (X2,
                         // Y2), in the current colour.
                         case TEntityTypeEnum.BOX_ID:
                             x1 = Rect.Left + (ent.X1 - x0) / pixel;
                             y1 = Rect.Top + (ent.Y1 - y0) / pixel - 1;
                             x2 = Rect.Left + (ent.X2 - x0) / pixel;
                             y2 = Rect.Top + (ent.Y2 - y0) / pixel - 1;
                             xc = Rect.Left + (ent.Xc - x0) / pixel;
                             yc = Rect.Top + (ent.Yc - y0) / pixel - 1;
                             int boxWidth = (int)x2 - (int)x1;
                             int boxHeight = (int)y2 - (int)y1;
                             int xstart = (int)x1;
                             // ystart starts from the higher model corner, because screen y is hei
                             // minus the mapped y.
                             int ystart = hei - (int)y2;
                             // The box is normalised so that width and height are positive before
                             // FillRectangle.
                             if (x2 < x1)
                             {
                                 boxWidth = (int)x1 - (int)x2;
                                 xstart = (int)x2;
                             }
                             if (y2 < y1)
                             {
                                 boxHeight = (int)y1 - (int)y2;
                                 ystart = hei - (int)y1;
                             }
                             SolidBrush brush = new SolidBrush(GraphicsColor);
                             Rectangle boxRect = new Rectangle(xstart, ystart, boxWidth, boxHeight);
                             graphics.FillRectangle(brush, boxRect);
                             break;
                         // The triangle's corners are (X1, Y1), (X2, Y2) and (Xc, Yc). It is
                         // flipped with Rect.Bottom instead of hei and filled with the current
                         // colour.
                         case TEntityTypeEnum.TRIANGLE_ID:
                             Point[] Points = new Point[3];
                             Points[0].X = (int)(Rect.Left + (ent.X1 - x0) / pixel);
                             Points[0].Y = (int)(Rect.Bottom - (ent.Y1 - y0) / pixel - 1);
                             Points[1].X = (int)(Rect.Left + (ent.X2 - x0) / pixel);
                             Points[1].Y = (int)(Rect.Bottom - (ent.Y2 - y0) / pixel - 1);
                             Points[2].X = (int)(Rect.Left + (ent.Xc - x0) / pixel);
                             Points[2].Y = (int)(Rect.Bottom - (ent.Yc - y0) / pixel - 1);
                             SolidBrush triangleBrush = new SolidBrush(GraphicsColor);
                             graphics.FillPolygon(triangleBrush, Points);
                             break;
                         // Unless sectiontext is true, texts containing the translated word for
                         // SEZIONE or NODO are skipped. Both sides are upper-cased, so case does
                         // not matter.
                         case TEntityTypeEnum.TEXT_ID:
                             string upperText = ent.Text.ToUpper();
                             if (sectiontext || (!upperText.Contains(FppTranslator.FppTranslatorMsg.GetValue("SEZIONE", "").ToUpper()) && !upperText.Contains(FppTranslator.FppTranslatorMsg.GetValue("NODO", "").ToUpper())))
                             {
                                 // Some texts are commands, not labels. START_CLIP_PATH empties
                                 // path and starts collecting outlines. END_CLIP_PATH stops
                                 // collecting and replaces the clip with the collected region.
                                 // UNCLIP and END_NODE texts draw nothing.
                                 if (ent.Text == "START_CLIP_PATH")
                                 {
                                     clipPath = true;
                                     path.Reset();
                                     // In Alternate fill mode, overlapping outlines in path toggle
                                     // between inside and outside of the clip region.
                                     path.FillMode = FillMode.Alternate;
                                 }
                                 else
                                 {
                                     if (ent.Text == "END_CLIP_PATH")
                                     {
                                         clipPath = false;
                                         if (drawdebug)
                                         {
                                             graphics.DrawPath(new Pen(Color.Violet, gsize * 2), path);
                                         }
                                         // All later drawing is clipped to the collected outline
                                         // until an ATTDEF with text UNCLIP calls ResetClip.
                                         graphics.SetClip(new Region(path), CombineMode.Replace);
                                     }
                                     else if (ent.Text != "UNCLIP" && ent.Text != "END_NODE")
                                     {
                                         x = Rect.Left + (ent.X1 - x0) / pixel;
                                         y = Rect.Top + (ent.Y1 - y0) / pixel - 1;
                                         if (drawdebug)
                                         {
                                             graphics.DrawLine(new Pen(new SolidBrush(Color.Blue), gsize * 2), (float)x - 40, (float)(hei - y), (float)x + 40, (float)(hei - y));
                                             graphics.DrawLine(new Pen(new SolidBrush(Color.Blue), gsize * 2), (float)x, (float)(hei - y - 40), (float)x, (float)(hei - y + 40));
                                         }
                                         // StringFormat centres the string on its anchor, so the
                                         // alignment code below shifts the anchor by half the
                                         // measured width or height to get left, right, top or
                                         // bottom placement. A non-zero R switches the text to
                                         // vertical direction.
                                         StringFormat sf = new StringFormat();
                                         sf.LineAlignment = StringAlignment.Center;
                                         sf.Alignment = StringAlignment.Center;
                                         if (ent.R != 0)
                                         {
                                             sf.FormatFlags = StringFormatFlags.DirectionVertical;
                                         }
                                         double xTemp = x;
                                         // yTemp is the flipped screen y, measured from
                                         // Rect.Height.
                                         double yTemp = Rect.Height - y;  
                                         float larghezza = graphics.MeasureString(ent.Text, font).Width;
                                         float altezza = graphics.MeasureString(ent.Text, font).Height;

                                         if (ent.VTextAlignment == TVA_MIDDLE && ent.HTextAlignment == THA_CENTER)
                                         {
                                             graphics.DrawString("" + ent.Text, font, new SolidBrush(GraphicsColor), (float)xTemp, (float)yTemp, sf);
                                         }
                                         else
                                         {

                                             // For R 270 the anchor only moves half a text height
                                             // in x, and the alignment codes are not applied.
                                             if (ent.R == 270)
                                             {
                                                 xTemp = xTemp + altezza / 2;
                                             }
                                             else
                                             {
                                                 // Left alignment moves the centre right by half the
                                                 // width, so the text begins at the anchor. Example:
                                                 // a 40 px wide string moves 20 px.
                                                 if (ent.HTextAlignment == THA_LEFT)
                                                 {
                                                     xTemp = xTemp + larghezza / 2;
                                                 }
                                                 if (ent.HTextAlignment == THA_RIGHT)
                                                 {
                                                     xTemp = xTemp - larghezza / 2;
                                                 }
                                                 // Top alignment moves the centre down half a height,
                                                 // because screen y grows downward, so the text hangs
                                                 // below the anchor. Bottom alignment does the
                                                 // opposite.
                                                 if (ent.VTextAlignment == TVA_TOP)
                                                 {
                                                     yTemp = yTemp + altezza / 2;
                                                 }
                                                 if (ent.VTextAlignment == TVA_BOTTOM)
                                                 {
                                                     yTemp = yTemp - altezza / 2;
                                                 }
                                             }

                                             // For R 90 the anchor moves half a height left. The
                                             // Graphics is then translated to the text box's
                                             // centre, rotated 180 degrees, and the string is
                                             // drawn into a rectangle with width and height
                                             // swapped. ResetTransform restores the identity, so
                                             // later entities are not affected.
                                             if (ent.R == 90)
                                             {
                                                 xTemp = xTemp - altezza / 2;
                                                 float sampleWidth = graphics.MeasureString("999999.9", font).Width; ;
                                                 Rectangle textRect = new Rectangle((int)xTemp, (int)yTemp, (int)larghezza+1, (int)altezza+1);
                                                 graphics.TranslateTransform(textRect.X + textRect.Width / 2, textRect.Y + textRect.Height / 2);
                                                 graphics.RotateTransform(180);
                                                 Rectangle rotatedRect = new Rectangle(textRect.Height / 2, -textRect.Width / 2, textRect.Height, textRect.Width);
                                                 graphics.DrawString("" + ent.Text, font, new SolidBrush(GraphicsColor), rotatedRect, sf);
                                                 graphics.ResetTransform();
                                             }
                                             else
                                             {
                                                 // The white box is centred on the anchor with the
                                                 // measured text size plus one pixel, so it hides
                                                 // strokes under the label.
                                                 if (ent.HTextAlignment == TF_WHITEFILL)
                                                 {

                                                     float textWidth = graphics.MeasureString(ent.Text, font).Width; ;
                                                     Rectangle whiteBox = new Rectangle((int)xTemp - (int)(textWidth / 2), (int)yTemp - (int)(altezza / 2), (int)larghezza+1, (int)altezza + 1);

                                                     SolidBrush whiteBrush = new SolidBrush(Color.White);
                                                     graphics.FillRectangle(whiteBrush, whiteBox);
                                                 }
                                                 graphics.DrawString("" + ent.Text, font, new SolidBrush(GraphicsColor), (float)xTemp, (float)yTemp, sf);
                                             }
                                         }
                                     }
                                 }
                             }
                             break;
                         // A filled circle on the mapped centre (Xc, Yc), with its pixel radius
                         // enlarged by 2.
                         case TEntityTypeEnum.FCIRCLE_ID:
                            x1 = Rect.Left + (ent.X1 - x0) / pixel;
                            y1 = Rect.Top + (ent.Y1 - y0) / pixel - 1;
                            x2 = Rect.Left + (ent.X2 - x0) / pixel;
                            y2 = Rect.Top + (ent.Y2 - y0) / pixel - 1;
                            xc = Rect.Left + (ent.Xc - x0) / pixel;
                            yc = Rect.Top + (ent.Yc - y0) / pixel - 1;
                            r = (ent.R / (pixel))+2;

                            SolidBrush fcirclebrush = new SolidBrush(GraphicsColor);
                            Rectangle fcircleRect = (new Rectangle((int)xc - (int)r, hei - (int)yc - (int)r, (int)r * 2, (int)r * 2));

                            if (drawdebug)
                            {
                                graphics.DrawLine(new Pen(new SolidBrush(Color.Red), gsize * 2), (float)x1, (float)(hei - y1), (float)x2, (float)(hei - y2));

                                graphics.DrawLine(new Pen(new SolidBrush(Color.Green), gsize * 2), (float)xc - 10, (float)(hei - yc), (float)xc + 10, (float)(hei - yc));
                                graphics.DrawLine(new Pen(new SolidBrush(Color.Green), gsize * 2), (float)xc, (float)(hei - yc - 10), (float)xc, (float)(hei - yc + 10));

                                
                                graphics.DrawRectangle(new Pen(new SolidBrush(Color.Red), gsize * 2), fcircleRect);
                            }
                            graphics.FillEllipse(fcirclebrush, fcircleRect);
                             break;
                         // ATTDEF entities draw nothing. One with text UNCLIP removes the clip set
                         // by END_CLIP_PATH.
                         case TEntityTypeEnum.ATTDEF_ID:
                             if (ent.Text == "UNCLIP")
                             {
                                 graphics.ResetClip();
                             }
                             break;
                     }
                 }
         }

        

        /// <summary>
        /// Draws the list into a new wid by hei bitmap using Draw's default options, then disposes
        /// the Graphics. The caller receives the Bitmap and owns it.
        /// </summary>
        public System.Drawing.Image CreateImage(int wid, int hei)
        {
            Bitmap img = new Bitmap(wid, hei);
            /*******************************
             ***** VARIABILI LOCALI:  ******
             *******************************/
            Graphics graph = Graphics.FromImage(img);
            int startx = 0, starty = 0;
            /********************************/

            Draw(ref graph, startx, starty, wid, hei);
            graph.Dispose();
            return img;
        }
        
        /// <summary>
        /// Rotates all entities, or only those on LayerName. Angles of 0, 360 and -360 do nothing.
        /// With the default pivot (-1, -1), the exact 90, 180 and 270 cases swap and negate
        /// coordinates, turning about (0,0). Any other angle, or any explicit pivot, rotates each
        /// point about (Rot_x, Rot_y) with Vector.Rotate. TEXT angles stored in R advance by Angle.
        /// </summary>
        public void Rotate(double Angle, string LayerName = "", Boolean Relimit = true, bool Rot_ATTDEF = false, double Rot_x = -1.0, double Rot_y = -1.0)
        {
            double xsx, ysx, xdx, ydx, xc, yc;
            // These x0 and y0 are locals that hide the AutoScale fields of the same name. They
            // keep the layer's minimum corner from before the turn, and stay 0 when Relimit is
            // false.
            double x0 = 0;
            double y0 = 0;
            Vector v = new Vector();
            if (MathUtility.Equal(Angle, 0, PRECISION) == false && MathUtility.Equal(Angle, 360, PRECISION) == false && MathUtility.Equal(Angle, -360, PRECISION) == false)
            {
                // Negative quarter turns become their positive equivalents so the exact branches
                // catch them; other negative angles reach the general branch unchanged.
                if (MathUtility.Equal(Angle, -90, PRECISION))
                    Angle = 270;
                else if (MathUtility.Equal(Angle, -180, PRECISION))
                    Angle = 180;
                else if (MathUtility.Equal(Angle, -270, PRECISION))
                    Angle = 90;
                if (Relimit)
                {
                    GetLimits(LayerName);
                    x0 = xmin;
                    y0 = ymin;
                }
                foreach (TEntity ent in this)
                {
                    if (LayerName == "" || LayerName == ent.Layer)
                    {
                        xsx = ent.X1;
                        ysx = ent.Y1;
                        xdx = ent.X2;
                        ydx = ent.Y2;
                        xc = ent.Xc;
                        yc = ent.Yc;
                        // Exact quarter turn about the origin: (x, y) becomes (-y, x), so (2, 0)
                        // becomes (0, 2). Horizontal and vertical marker texts swap, because after
                        // the turn each lies along the other axis.
                        if (MathUtility.Equal(Angle, 90, PRECISION) && MathUtility.Equal(Rot_x, -1.0, PRECISION) && MathUtility.Equal(Rot_y, -1.0, PRECISION))
                        {
                            ent.X1 = -ysx;
                            ent.Y1 = xsx;
                            ent.X2 = -ydx;
                            ent.Y2 = xdx;
                            ent.Xc = -yc;
                            ent.Yc = xc;
                            if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == VC_START)
                                ent.Text = HC_START;
                            else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == VC_END)
                                ent.Text = HC_END;
                            else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == HC_START)
                                ent.Text = VC_START;
                            else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == HC_END)
                                ent.Text = VC_END;

                            else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == VW_START)
                                ent.Text = HW_START;
                            else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == VW_END)
                                ent.Text = HW_END;
                            else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == HW_START)
                                ent.Text = VW_START;
                            else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == HW_END)
                                ent.Text = VW_END;

                        }
                        else
                            if (MathUtility.Equal(Angle, 180, PRECISION) && MathUtility.Equal(Rot_x, -1.0, PRECISION) && MathUtility.Equal(Rot_y, -1.0, PRECISION))
                            {
                                // Half turn about the origin: both coordinates are negated and
                                // marker texts stay as they are.
                                ent.X1 = -xsx;
                                ent.Y1 = -ysx;
                                ent.X2 = -xdx;
                                ent.Y2 = -ydx;
                                ent.Xc = -xc;
                                ent.Yc = -yc;
                            }
                            else
                                if (MathUtility.Equal(Angle, 270, PRECISION) && MathUtility.Equal(Rot_x, -1.0, PRECISION) && MathUtility.Equal(Rot_y, -1.0, PRECISION))
                                {
                                    // Three-quarter turn: (x, y) becomes (y, -x), so (2, 0)
                                    // becomes (0, -2). The same marker swap applies as at 90.
                                    ent.X1 = ysx;
                                    ent.Y1 = -xsx;
                                    ent.X2 = ydx;
                                    ent.Y2 = -xdx;
                                    ent.Xc = yc;
                                    ent.Yc = -xc;
                                    if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == VC_START)
                                        ent.Text = HC_START;
                                    else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == VC_END)
                                        ent.Text = HC_END;
                                    else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == HC_START)
                                        ent.Text = VC_START;
                                    else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == HC_END)
                                        ent.Text = VC_END;

                                    else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == VW_START)
                                        ent.Text = HW_START;
                                    else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == VW_END)
                                        ent.Text = HW_END;
                                    else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == HW_START)
                                        ent.Text = VW_START;
                                    else if (ent.ID == TEntityTypeEnum.ATTDEF_ID && ent.Text == HW_END)
                                        ent.Text = VW_END;
                                }
                                else
                                    if (Rot_ATTDEF || (!Rot_ATTDEF && ent.ID != TEntityTypeEnum.ATTDEF_ID))
                                    {
                                        // General case, also used for exact angles when a pivot is
                                        // given. Each of the three points becomes a vector from
                                        // the pivot, is turned by Angle and read back. With the
                                        // default pivot this turns about (-1, -1). ATTDEF entities
                                        // are skipped here unless Rot_ATTDEF is set.
                                        v.MakeVector(Rot_x, Rot_y, xsx, ysx);
                                        v.Rotate(Angle);
                                        v.GetVertex(ref xsx, ref ysx);
                                        v.MakeVector(Rot_x, Rot_y, xdx, ydx);
                                        v.Rotate(Angle);
                                        v.GetVertex(ref xdx, ref ydx);
                                        v.MakeVector(Rot_x, Rot_y, xc, yc);
                                        v.Rotate(Angle);
                                        v.GetVertex(ref xc, ref yc);
                                        ent.X1 = xsx;
                                        ent.Y1 = ysx;
                                        ent.X2 = xdx;
                                        ent.Y2 = ydx;
                                        ent.Xc = xc;
                                        ent.Yc = yc;
                                    }
                        // A text's angle lives in R and wraps into 0..360: 300 + 90 = 390 becomes
                        // 30, and exactly 360 becomes 0. A text with R of -1 keeps it.
                        if (ent.ID == TEntityTypeEnum.TEXT_ID && ent.R != (-1))
                        {
                            ent.R += Angle;
                            if (MathUtility.Equal(ent.R, 360, PRECISION))
                                ent.R = 0;
                            else if (ent.R > 360)
                                ent.R -= 360;
                        }
                    }
                }
                // Relimit re-bases: the layer's limits are rescanned and Translate moves it by the
                // old minimum minus the new one. Translate's default Relimit then runs
                // MoveToOrigin over all layers, so the list's minimum corner ends at (0, 0).
                if (Relimit)
                {
                    GetLimits(LayerName);
                    Translate(x0 - xmin, y0 - ymin, LayerName);
                }
            }
        }

        /// <summary>
        /// HMIRROR negates x (reflection across the y axis) and VMIRROR negates y, for all entities
        /// or those on LayerName. As in Rotate, the layer is then translated back by the change in
        /// its minimum corner, and Translate's default Relimit follows with MoveToOrigin over the
        /// whole list.
        /// </summary>
        public void Mirror(TEntitiesListMirroring MirrID, string LayerName = "")
        {
            double xx = 0;
            double x0 = 0;
            double y0 = 0;
            GetLimits(LayerName);
            x0 = xmin;
            y0 = ymin;
            foreach (TEntity ent in this)
            {
                if (LayerName == "" || LayerName == ent.Layer)
                {
                    switch (MirrID)
                    {
                        case TEntitiesListMirroring.HMIRROR:
                            ent.X1 = -ent.X1;
                            ent.X2 = -ent.X2;
                            ent.Xc = -ent.Xc;
                            break;
                        case TEntitiesListMirroring.VMIRROR:
                            ent.Y1 = -ent.Y1;
                            ent.Y2 = -ent.Y2;
                            ent.Yc = -ent.Yc;
                            break;
                    }
                    // A reflection reverses an arc's turning direction, so its endpoints are
                    // swapped to describe the mirrored arc with the same start-to-end convention.
                    if (ent.ID == TEntityTypeEnum.ARC_ID)
                    {
                        xx = ent.X1;
                        ent.X1 = ent.X2;
                        ent.X2 = xx;
                        xx = ent.Y1;
                        ent.Y1 = ent.Y2;
                        ent.Y2 = xx;
                    }
                }
            }
            GetLimits(LayerName);
            Translate(x0 - xmin, y0 - ymin, LayerName);
        }

        /// <summary>
        /// Moves matching entities with TEntity.Translate. With Relimit true (the default),
        /// MoveToOrigin then rescans every layer and shifts the whole list so its limits start at
        /// (0, 0). Pass false to keep the plain offset, as CreateEllipse does.
        /// </summary>
        public void Translate(double dx, double dy, string LayerName = "", bool Relimit = true)
        {
            foreach (TEntity ent in this)
            {
                if (LayerName == "" || LayerName == ent.Layer)
                    ent.Translate(dx, dy);
            }
            if (Relimit)
                MoveToOrigin(true, 0);
        }

        /// <summary>
        /// Like Translate, but matches layers whose name starts with LayerName using an ordinal
        /// comparison, so "A" also moves "A1" and "AB".
        /// </summary>
        public void TranslatePartial(double dx, double dy, string LayerName = "", bool Relimit = true)
        {
            foreach (TEntity ent in this)
            {
                if (LayerName == "" || ent.Layer.StartsWith(LayerName, StringComparison.Ordinal))
                    ent.Translate(dx, dy);
            }
            if (Relimit)
                MoveToOrigin(true, 0);
        }

        /// <summary>
        /// Adds the three marker ATTDEFs only when GetLocalCoordinateSystem finds no complete set
        /// on the layer. LS_ORIG goes at the layer's minimum corner, LS_HOT 10 units along x and
        /// LS_INTERN 10 units along y.
        /// </summary>
        public void AddLocalCoordinateSystem(string LayerName)
        {
            double temp = 0;
            TCoordinateSystem cs = new TCoordinateSystem(0, 0, 1, 0, 0, 1);
            if (GetLocalCoordinateSystem(ref cs, LayerName) == false)
            {
                GetLimits(LayerName);
                AddEntity(TEntityTypeEnum.ATTDEF_ID, xmin, ymin, temp, temp, temp, temp, temp, LS_ORIG, LayerName);
                AddEntity(TEntityTypeEnum.ATTDEF_ID, xmin + 10, ymin, temp, temp, temp, temp, temp, LS_HOT, LayerName);
                AddEntity(TEntityTypeEnum.ATTDEF_ID, xmin, ymin + 10, temp, temp, temp, temp, temp, LS_INTERN, LayerName);
            }
        }

        /// <summary>
        /// Removes the origin, intern and hot markers from the layer, or from every layer when
        /// LayerName is empty.
        /// </summary>
        public void DeleteLocalCoordinateSystem(string LayerName)
        {
            DeleteAttributes(LayerName, LS_ORIG);
            DeleteAttributes(LayerName, LS_INTERN);
            DeleteAttributes(LayerName, LS_HOT);
        }

        public bool GetLocalCoordinateSystem(ref TCoordinateSystem cs, string LayerName)
        {
            int Origin_CS = 0, Intern_CS = 0, Hot_CS = 0;
            int record_corrente = 0;
            bool ret = false;

            foreach (TEntity ent in this)
            {
                if (LayerName == "" || LayerName == ent.Layer)
                {
                    // record_corrente becomes 1 once an entity of the requested layer has been
                    // seen; the stop test below uses it.
                    record_corrente = 1;
                    if (ent.Text == LS_ORIG)
                    {
                        if (MathUtility.EQ(ent.X1, 0, PRECISION))
                            cs.Ox = 0;
                        else
                            cs.Ox = ent.X1;
                        if (MathUtility.EQ(ent.Y1, 0, PRECISION))
                            cs.Oy = 0;
                        else
                            cs.Oy = ent.Y1;
                        Origin_CS++;
                    }
                    else if (ent.Text == LS_INTERN)
                    {
                        if (MathUtility.EQ(ent.X1, 0, PRECISION))
                            cs.Ix = 0;
                        else
                            cs.Ix = ent.X1;
                        if (MathUtility.EQ(ent.Y1, 0, PRECISION))
                            cs.Iy = 0;
                        else
                            cs.Iy = ent.Y1;
                        Intern_CS++;
                    }
                    else if (ent.Text == LS_HOT)
                    {
                        if (MathUtility.EQ(ent.X1, 0, PRECISION))
                            cs.Hx = 0;
                        else
                            cs.Hx = ent.X1;
                        if (MathUtility.EQ(ent.Y1, 0, PRECISION))
                            cs.Hy = 0;
                        else
                            cs.Hy = ent.Y1;
                        Hot_CS++;
                    }
                }
                // Checked after every entity, so true is returned as soon as one of each marker
                // has been seen. A duplicate marker seen before completion pushes its counter to
                // 2, and the result is then false.
                if ((Origin_CS == 1 && Intern_CS == 1 && Hot_CS == 1))
                {
                    ret = true;
                    break;
                }
                else
                {
                    // Once the requested layer has started, the first entity from another layer
                    // ends the scan. A layer's markers are therefore found only inside its first
                    // contiguous run. With an empty LayerName this stop never applies.
                    if (LayerName != "" && record_corrente == 1 && ent.Layer != LayerName)
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Applies rt's flags in a fixed order: quarter turn, horizontal mirror, vertical mirror.
        /// Each step re-bases the list through Translate. Then, if the layer has a complete local
        /// coordinate system, the layer is translated by (DH - Ox, DI - Oy) using Translate's
        /// default Relimit.
        /// </summary>
        public void OrientAndMove(ROTOTRAS rt, string LayerName)
        {
            TCoordinateSystem cs = new TCoordinateSystem(0, 0, 1, 0, 0, 1);
            if (rt.Rot90 > 0)
                Rotate(90, LayerName);
            if (rt.HMirror > 0)
                Mirror(TEntitiesListMirroring.HMIRROR, LayerName);
            if (rt.IMirror > 0)
                Mirror(TEntitiesListMirroring.VMIRROR, LayerName);
            if (GetLocalCoordinateSystem(ref cs, LayerName))
                Translate(rt.DH - cs.Ox, rt.DI - cs.Oy, LayerName);
        }

        /// <summary>
        /// Reads s1layer's local coordinate system and combines it with rt1 and rt2 through
        /// RelativeToGlobalRotoTras into one ROTOTRAS, which OrientAndMove applies to s2layer. The
        /// result of GetLocalCoordinateSystem is not tested: cs holds whatever it wrote, or the
        /// values it was constructed with.
        /// </summary>
        public void Locate(string s1layer, string s2layer, ROTOTRAS rt1, ROTOTRAS rt2)
        {
            TCoordinateSystem cs;
            ROTOTRAS GlobalRotoTras;
            cs = new TCoordinateSystem(0, 0, 1, 0, 0, 1);
            GlobalRotoTras = new ROTOTRAS();
            GetLocalCoordinateSystem(ref cs, s1layer);
            cs.RelativeToGlobalRotoTras(rt1, rt2, ref GlobalRotoTras);
            OrientAndMove(GlobalRotoTras, s2layer);
        }

        /// <summary>
        /// Copies each entity into EntitiesList with Relimit false, optionally overriding layer and
        /// block name on the copy just added (EntitiesList.Last). EntitiesList is rescanned once at
        /// the end if Relimit. The copies are built as plain TEntity, so polygon vertices are not
        /// carried over.
        /// </summary>
        public void AppendTo(ref TentitiesList EntitiesList, string ForceLayerName = null, Boolean Relimit = true, string ForceBlockName = null)
        {
            foreach (TEntity ent in this)
            {
                EntitiesList.AddEntity(ent.ID, ent.X1, ent.Y1, ent.X2, ent.Y2, ent.Xc, ent.Yc, ent.R, ent.Text,
                                       ent.Layer, false, ent.HTextAlignment, ent.VTextAlignment, ent.Style,
                                       ent.Color, ent.Width, ent.TextHeight, ent.BlockName);
                if (ForceLayerName != null)
                    EntitiesList.Last.Value.Layer = ForceLayerName;
                if (ForceBlockName != null)
                    EntitiesList.Last.Value.BlockName = ForceBlockName;
            }
            if (Relimit)
                EntitiesList.GetLimits();
        }


        /// <summary>
        /// Creates a Geometry document with a Render for the given visualizer and adds one Geometry
        /// entity, in model coordinates, for each LINE, ARC, FILL, BOX, TRIANGLE, CIRCLE, FCIRCLE
        /// and POLYGON; points, texts and attributes are not converted. The three DrawWpf overloads
        /// share this mapping and differ only in where the entities go.
        /// </summary>
        public void DrawWpf(ref Geometry.UI.gmUI.GeometryVisualizer visualizator, double lineWidth = 1.0, bool sectiontext = false)
        {
            Geometry.gmDocument.gIDocument document = new Geometry.gmDocument.gDocument();
            new Geometry.UI.gmUIRender.Render(document, visualizator);

            int gsize = (int)lineWidth;
            Geometry.gmEntities.gmStyle.gColor GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
            Geometry.gmEntities.gmStyle.gStrokeStyle lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
            foreach (TEntity ent in this)
            {
                double Width = 1.0;
                Width = lineWidth;
                // Stroke width stays in model units: ent.Width when non-zero, otherwise lineWidth.
                // Style 5 forces a solid stroke of width 0.
                if (MathUtility.Equal(ent.Width, 0, PRECISION) == false)
                {
                    Width = ent.Width;
                    if (Width == 0)
                        Width = lineWidth;
                }
                // Colour codes 0 to 10 map to the Geometry palette, with 10 black like 0. Unlisted
                // colour or style codes keep the previous entity's values, because both variables
                // live outside the loop.
                switch (ent.Color)
                {
                    case 0:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
                        break;
                    case 1:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GRIGIO_SCURO;
                        break;
                    case 2:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GRIGIO;
                        break;
                    case 3:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.BIANCO;
                        break;
                    case 4:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GIALLO;
                        break;
                    case 5:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.CIANO;
                        break;
                    case 6:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.BLU;
                        break;
                    case 7:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.VERDE;
                        break;
                    case 8:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.ROSSO;
                        break;
                    case 9:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.MAGENTA;
                        break;
                    case 10:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
                        break;
                }
                switch (ent.Style)
                {
                    case 0:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
                        break;
                    case 1:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DOT;
                        break;
                    case 2:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH;
                        break;
                    case 3:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH_DOT;
                        break;
                    case 4:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH_DOT_DOT;
                        break;
                    case 5:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
                        Width = 0;
                        break;
                }
                switch (ent.ID)
                {
                    case TEntityTypeEnum.LINE_ID:
                        Geometry.gmEntities.gmEntity.gmLine.gLine line = new Geometry.gmEntities.gmEntity.gmLine.gLine(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2));
                        line.EntityStyle.StrokeThickness = Width;
                        line.EntityStyle.StrokeStyle = lineStyle;
                        line.EntityStyle.StrokeColor = GraphicsColor;
                        document.CurrentLayer.Add(line);
                        break;
                    case TEntityTypeEnum.ARC_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gArc arc = new Geometry.gmEntities.gmEntity.gmCurve.gArc(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2));
                        arc.EntityStyle.StrokeThickness = Width;
                        arc.EntityStyle.StrokeStyle = lineStyle;
                        arc.EntityStyle.StrokeColor = GraphicsColor;
                        document.CurrentLayer.Add(arc);
                        break;
                    // FILL is anchored at (X1, Y1) with signed sizes X2 - X1 and Y2 - Y1, so its
                    // corner order is passed through as given.
                    case TEntityTypeEnum.FILL_ID:
                        double fillWidth = ent.X2 - ent.X1; double fillHeight = ent.Y2 - ent.Y1;
                        Geometry.gmEntities.gmEntity.gmSquare.gRect fillRect = new Geometry.gmEntities.gmEntity.gmSquare.gRect(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), fillWidth, fillHeight);
                        fillRect.EntityStyle.StrokeThickness = Width;
                        fillRect.EntityStyle.StrokeStyle = lineStyle;
                        fillRect.EntityStyle.StrokeColor = GraphicsColor;
                        fillRect.EntityStyle.FillColor = GraphicsColor;
                        fillRect.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        document.CurrentLayer.Add(fillRect);
                        break;
                    case TEntityTypeEnum.BOX_ID:
                        // BOX corners may come in any order. The rectangle is anchored at the
                        // smaller x and larger y with positive sizes: (10, 0) and (0, 5) give
                        // anchor (0, 5), width 10, height 5.
                        double xMin = ent.X2 < ent.X1 ? ent.X2 : ent.X1;
                        double yMax = ent.Y2 > ent.Y1 ? ent.Y2 : ent.Y1;
                        double boxWidth = ent.X2 < ent.X1 ? ent.X1 - ent.X2 : ent.X2 - ent.X1;
                        double boxHeight = ent.Y2 < ent.Y1 ? ent.Y1 - ent.Y2 : ent.Y2 - ent.Y1;

                        Geometry.gmEntities.gmEntity.gmSquare.gRect box = new Geometry.gmEntities.gmEntity.gmSquare.gRect(new Geometry.gmPrimitive.gVertex(xMin, yMax), boxWidth, boxHeight);
                        box.EntityStyle.StrokeThickness = Width;
                        box.EntityStyle.StrokeStyle = lineStyle;
                        box.EntityStyle.StrokeColor = GraphicsColor;
                        box.EntityStyle.FillColor = GraphicsColor;
                        box.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        document.CurrentLayer.Add(box);
                        break;
                    case TEntityTypeEnum.TRIANGLE_ID:
                        Geometry.gmEntities.gmEntity.gmSquare.gTriangle triangle = new Geometry.gmEntities.gmEntity.gmSquare.gTriangle(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2), new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc));
                        triangle.EntityStyle.StrokeThickness = Width;
                        triangle.EntityStyle.StrokeStyle = lineStyle;
                        triangle.EntityStyle.StrokeColor = GraphicsColor;
                        triangle.EntityStyle.FillColor = GraphicsColor;
                        triangle.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        document.CurrentLayer.Add(triangle);
                        break;
                    case TEntityTypeEnum.CIRCLE_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gCircle circle = new Geometry.gmEntities.gmEntity.gmCurve.gCircle(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), ent.R);
                        circle.EntityStyle.StrokeThickness = Width;
                        circle.EntityStyle.StrokeStyle = lineStyle;
                        circle.EntityStyle.StrokeColor = GraphicsColor;
                        circle.Filled = Geometry.gmConstant.gFillTypeConstant.NO_FILL;
                        document.CurrentLayer.Add(circle);
                        break;
                    case TEntityTypeEnum.FCIRCLE_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gCircle filledCircle = new Geometry.gmEntities.gmEntity.gmCurve.gCircle(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), ent.R);
                        filledCircle.EntityStyle.StrokeThickness = Width;
                        filledCircle.EntityStyle.StrokeStyle = lineStyle;
                        filledCircle.EntityStyle.StrokeColor = GraphicsColor;
                        filledCircle.EntityStyle.FillColor = GraphicsColor;
                        filledCircle.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        document.CurrentLayer.Add(filledCircle);
                        break;
                    // Vertices are copied from the PointF array into new gVertex objects. The fill
                    // is a grey, white-smoke, grey gradient from (0,0) to (1,1), which the WPF
                    // brush reads relative to the shape's bounding box by default.
                    case TEntityTypeEnum.POLYGON_ID:
                        Geometry.gmPrimitive.gVertex[] vertices = new Geometry.gmPrimitive.gVertex[(((TEntityPolygon)ent).m_Vertices).Count()];
                        for (int i = 0; i < (((TEntityPolygon)ent).m_Vertices).Count(); i++)
                        {
                            vertices[i] = new Geometry.gmPrimitive.gVertex();
                            vertices[i].X = ((TEntityPolygon)ent).m_Vertices[i].X;
                            vertices[i].Y = ((TEntityPolygon)ent).m_Vertices[i].Y;
                        }
                        Geometry.gmEntities.gmEntity.gmSquare.gPolygon polygon = new Geometry.gmEntities.gmEntity.gmSquare.gPolygon(vertices);
                        polygon.EntityStyle.StrokeColor = GraphicsColor;
                        polygon.EntityStyle.StrokeThickness = Width;
                        polygon.Filled = Geometry.gmConstant.gFillTypeConstant.LINEAR_GRADIENT_FILL;
                        System.Windows.Media.LinearGradientBrush linearGradient = new System.Windows.Media.LinearGradientBrush();
                        linearGradient.StartPoint = new System.Windows.Point(0, 0);
                        linearGradient.EndPoint = new System.Windows.Point(1, 1);
                        System.Windows.Media.GradientStop gradientStop1 = new System.Windows.Media.GradientStop();
                        gradientStop1.Color = System.Windows.Media.Colors.Gray;
                        gradientStop1.Offset = 0;
                        linearGradient.GradientStops.Add(gradientStop1);
                        System.Windows.Media.GradientStop gradientStop2 = new System.Windows.Media.GradientStop();
                        gradientStop2.Color = System.Windows.Media.Colors.WhiteSmoke;
                        gradientStop2.Offset = 0.5;
                        linearGradient.GradientStops.Add(gradientStop2);
                        System.Windows.Media.GradientStop gradientStop3 = new System.Windows.Media.GradientStop();
                        gradientStop3.Color = System.Windows.Media.Colors.Gray;
                        gradientStop3.Offset = 1;
                        linearGradient.GradientStops.Add(gradientStop3);
                        polygon.EntityStyle.LinearGradientBrush = linearGradient;
                        document.CurrentLayer.Add(polygon);
                        break;
                }
            }
        }

        /// <summary>
        /// Same conversion as the visualizer overload, but it adds to CurrentLayer of a document
        /// the caller supplies and creates no renderer.
        /// </summary>
        public void DrawWpf(ref Geometry.gmDocument.gDocument document, double lineWidth = 1.0, bool sectiontext = false)
        {
            int gsize = (int)lineWidth;
            Geometry.gmEntities.gmStyle.gColor GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
            Geometry.gmEntities.gmStyle.gStrokeStyle lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
            foreach (TEntity ent in this)
            {
                double Width = 1.0;
                Width = lineWidth;
                if (MathUtility.Equal(ent.Width, 0, PRECISION) == false)
                {
                    Width = ent.Width;
                    if (Width == 0)
                        Width = lineWidth;
                }
                switch (ent.Color)
                {
                    case 0:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
                        break;
                    case 1:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GRIGIO_SCURO;
                        break;
                    case 2:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GRIGIO;
                        break;
                    case 3:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.BIANCO;
                        break;
                    case 4:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GIALLO;
                        break;
                    case 5:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.CIANO;
                        break;
                    case 6:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.BLU;
                        break;
                    case 7:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.VERDE;
                        break;
                    case 8:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.ROSSO;
                        break;
                    case 9:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.MAGENTA;
                        break;
                    case 10:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
                        break;
                }
                switch (ent.Style)
                {
                    case 0:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
                        break;
                    case 1:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DOT;
                        break;
                    case 2:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH;
                        break;
                    case 3:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH_DOT;
                        break;
                    case 4:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH_DOT_DOT;
                        break;
                    case 5:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
                        Width = 0;
                        break;
                }
                switch (ent.ID)
                {
                    case TEntityTypeEnum.LINE_ID:
                        Geometry.gmEntities.gmEntity.gmLine.gLine line = new Geometry.gmEntities.gmEntity.gmLine.gLine(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2));
                        line.EntityStyle.StrokeThickness = Width;
                        line.EntityStyle.StrokeStyle = lineStyle;
                        line.EntityStyle.StrokeColor = GraphicsColor;
                        document.CurrentLayer.Add(line);
                        break;
                    case TEntityTypeEnum.ARC_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gArc arc = new Geometry.gmEntities.gmEntity.gmCurve.gArc(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2));
                        arc.EntityStyle.StrokeThickness = Width;
                        arc.EntityStyle.StrokeStyle = lineStyle;
                        arc.EntityStyle.StrokeColor = GraphicsColor;
                        document.CurrentLayer.Add(arc);
                        break;
                    case TEntityTypeEnum.FILL_ID:
                        double fillWidth = ent.X2 - ent.X1; double fillHeight = ent.Y2 - ent.Y1;
                        Geometry.gmEntities.gmEntity.gmSquare.gRect fillRect = new Geometry.gmEntities.gmEntity.gmSquare.gRect(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), fillWidth, fillHeight);
                        fillRect.EntityStyle.StrokeThickness = Width;
                        fillRect.EntityStyle.StrokeStyle = lineStyle;
                        fillRect.EntityStyle.StrokeColor = GraphicsColor;
                        fillRect.EntityStyle.FillColor = GraphicsColor;
                        fillRect.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        document.CurrentLayer.Add(fillRect);
                        break;
                    case TEntityTypeEnum.BOX_ID:
                        double xMin = ent.X2 < ent.X1 ? ent.X2 : ent.X1;
                        double yMax = ent.Y2 > ent.Y1 ? ent.Y2 : ent.Y1;
                        double boxWidth = ent.X2 < ent.X1 ? ent.X1 - ent.X2 : ent.X2 - ent.X1;
                        double boxHeight = ent.Y2 < ent.Y1 ? ent.Y1 - ent.Y2 : ent.Y2 - ent.Y1;

                        Geometry.gmEntities.gmEntity.gmSquare.gRect box = new Geometry.gmEntities.gmEntity.gmSquare.gRect(new Geometry.gmPrimitive.gVertex(xMin, yMax), boxWidth, boxHeight);
                        box.EntityStyle.StrokeThickness = Width;
                        box.EntityStyle.StrokeStyle = lineStyle;
                        box.EntityStyle.StrokeColor = GraphicsColor;
                        box.EntityStyle.FillColor = GraphicsColor;
                        box.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        document.CurrentLayer.Add(box);
                        break;
                    case TEntityTypeEnum.TRIANGLE_ID:
                        Geometry.gmEntities.gmEntity.gmSquare.gTriangle triangle = new Geometry.gmEntities.gmEntity.gmSquare.gTriangle(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2), new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc));
                        triangle.EntityStyle.StrokeThickness = Width;
                        triangle.EntityStyle.StrokeStyle = lineStyle;
                        triangle.EntityStyle.StrokeColor = GraphicsColor;
                        triangle.EntityStyle.FillColor = GraphicsColor;
                        triangle.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        document.CurrentLayer.Add(triangle);
                        break;
                    case TEntityTypeEnum.CIRCLE_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gCircle circle = new Geometry.gmEntities.gmEntity.gmCurve.gCircle(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), ent.R);
                        circle.EntityStyle.StrokeThickness = Width;
                        circle.EntityStyle.StrokeStyle = lineStyle;
                        circle.EntityStyle.StrokeColor = GraphicsColor;
                        circle.Filled = Geometry.gmConstant.gFillTypeConstant.NO_FILL;
                        document.CurrentLayer.Add(circle);
                        break;
                    case TEntityTypeEnum.FCIRCLE_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gCircle filledCircle = new Geometry.gmEntities.gmEntity.gmCurve.gCircle(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), ent.R);
                        filledCircle.EntityStyle.StrokeThickness = Width;
                        filledCircle.EntityStyle.StrokeStyle = lineStyle;
                        filledCircle.EntityStyle.StrokeColor = GraphicsColor;
                        filledCircle.EntityStyle.FillColor = GraphicsColor;
                        filledCircle.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        document.CurrentLayer.Add(filledCircle);
                        break;
                    case TEntityTypeEnum.POLYGON_ID:
                        Geometry.gmPrimitive.gVertex[] vertices = new Geometry.gmPrimitive.gVertex[(((TEntityPolygon)ent).m_Vertices).Count()];
                        for (int i = 0; i < (((TEntityPolygon)ent).m_Vertices).Count(); i++)
                        {
                            vertices[i] = new Geometry.gmPrimitive.gVertex();
                            vertices[i].X = ((TEntityPolygon)ent).m_Vertices[i].X;
                            vertices[i].Y = ((TEntityPolygon)ent).m_Vertices[i].Y;
                        }
                        Geometry.gmEntities.gmEntity.gmSquare.gPolygon polygon = new Geometry.gmEntities.gmEntity.gmSquare.gPolygon(vertices);
                        polygon.EntityStyle.StrokeColor = GraphicsColor;
                        polygon.EntityStyle.StrokeThickness = Width;
                        polygon.Filled = Geometry.gmConstant.gFillTypeConstant.LINEAR_GRADIENT_FILL;
                        System.Windows.Media.LinearGradientBrush linearGradient = new System.Windows.Media.LinearGradientBrush();
                        linearGradient.StartPoint = new System.Windows.Point(0, 0);
                        linearGradient.EndPoint = new System.Windows.Point(1, 1);
                        System.Windows.Media.GradientStop gradientStop1 = new System.Windows.Media.GradientStop();
                        gradientStop1.Color = System.Windows.Media.Colors.Gray;
                        gradientStop1.Offset = 0;
                        linearGradient.GradientStops.Add(gradientStop1);
                        System.Windows.Media.GradientStop gradientStop2 = new System.Windows.Media.GradientStop();
                        gradientStop2.Color = System.Windows.Media.Colors.WhiteSmoke;
                        gradientStop2.Offset = 0.5;
                        linearGradient.GradientStops.Add(gradientStop2);
                        System.Windows.Media.GradientStop gradientStop3 = new System.Windows.Media.GradientStop();
                        gradientStop3.Color = System.Windows.Media.Colors.Gray;
                        gradientStop3.Offset = 1;
                        linearGradient.GradientStops.Add(gradientStop3);
                        polygon.EntityStyle.LinearGradientBrush = linearGradient;
                        document.CurrentLayer.Add(polygon);
                        break;
                }
            }
        }
        /// <summary>
        /// Same conversion again, appending to a plain list instead of a document layer.
        /// </summary>
        public void DrawWpf(ref List<Geometry.gmEntities.gmEntity.gmEntities.gAEntity> gment, double lineWidth = 1.0, bool sectiontext = false)
        {
            int gsize = (int)lineWidth;
            Geometry.gmEntities.gmStyle.gColor GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
            Geometry.gmEntities.gmStyle.gStrokeStyle lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
            foreach (TEntity ent in this)
            {
                double Width = 1.0;
                Width = lineWidth;
                if (MathUtility.Equal(ent.Width, 0, PRECISION) == false)
                {
                    Width = ent.Width;
                    if (Width == 0)
                        Width = lineWidth;
                }
                switch (ent.Color)
                {
                    case 0:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
                        break;
                    case 1:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GRIGIO_SCURO;
                        break;
                    case 2:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GRIGIO;
                        break;
                    case 3:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.BIANCO;
                        break;
                    case 4:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.GIALLO;
                        break;
                    case 5:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.CIANO;
                        break;
                    case 6:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.BLU;
                        break;
                    case 7:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.VERDE;
                        break;
                    case 8:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.ROSSO;
                        break;
                    case 9:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.MAGENTA;
                        break;
                    case 10:
                        GraphicsColor = Geometry.gmEntities.gmStyle.gColor.NERO;
                        break;
                }
                switch (ent.Style)
                {
                    case 0:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
                        break;
                    case 1:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DOT;
                        break;
                    case 2:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH;
                        break;
                    case 3:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH_DOT;
                        break;
                    case 4:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.DASH_DOT_DOT;
                        break;
                    case 5:
                        lineStyle = Geometry.gmEntities.gmStyle.gStrokeStyle.SOLID;
                        Width = 0;
                        break;
                }
                switch (ent.ID)
                {
                    case TEntityTypeEnum.LINE_ID:
                        Geometry.gmEntities.gmEntity.gmLine.gLine line = new Geometry.gmEntities.gmEntity.gmLine.gLine(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2));
                        line.EntityStyle.StrokeThickness = Width;
                        line.EntityStyle.StrokeStyle = lineStyle;
                        line.EntityStyle.StrokeColor = GraphicsColor;
                        gment.Add(line);
                        break;
                    case TEntityTypeEnum.ARC_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gArc arc = new Geometry.gmEntities.gmEntity.gmCurve.gArc(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2));
                        arc.EntityStyle.StrokeThickness = Width;
                        arc.EntityStyle.StrokeStyle = lineStyle;
                        arc.EntityStyle.StrokeColor = GraphicsColor;
                        gment.Add(arc);
                        break;
                    case TEntityTypeEnum.FILL_ID:
                        double fillWidth = ent.X2 - ent.X1; double fillHeight = ent.Y2 - ent.Y1;
                        Geometry.gmEntities.gmEntity.gmSquare.gRect fillRect = new Geometry.gmEntities.gmEntity.gmSquare.gRect(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), fillWidth, fillHeight);
                        fillRect.EntityStyle.StrokeThickness = Width;
                        fillRect.EntityStyle.StrokeStyle = lineStyle;
                        fillRect.EntityStyle.StrokeColor = GraphicsColor;
                        fillRect.EntityStyle.FillColor = GraphicsColor;
                        fillRect.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        gment.Add(fillRect);
                        break;
                    case TEntityTypeEnum.BOX_ID:
                        double xMin = ent.X2 < ent.X1 ? ent.X2 : ent.X1;
                        double yMax = ent.Y2 > ent.Y1 ? ent.Y2 : ent.Y1;
                        double boxWidth = ent.X2 < ent.X1 ? ent.X1 - ent.X2 : ent.X2 - ent.X1;
                        double boxHeight = ent.Y2 < ent.Y1 ? ent.Y1 - ent.Y2 : ent.Y2 - ent.Y1;

                        Geometry.gmEntities.gmEntity.gmSquare.gRect box = new Geometry.gmEntities.gmEntity.gmSquare.gRect(new Geometry.gmPrimitive.gVertex(xMin, yMax), boxWidth, boxHeight);
                        box.EntityStyle.StrokeThickness = Width;
                        box.EntityStyle.StrokeStyle = lineStyle;
                        box.EntityStyle.StrokeColor = GraphicsColor;
                        box.EntityStyle.FillColor = GraphicsColor;
                        box.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        gment.Add(box);
                        break;
                    case TEntityTypeEnum.TRIANGLE_ID:
                        Geometry.gmEntities.gmEntity.gmSquare.gTriangle triangle = new Geometry.gmEntities.gmEntity.gmSquare.gTriangle(new Geometry.gmPrimitive.gVertex(ent.X1, ent.Y1), new Geometry.gmPrimitive.gVertex(ent.X2, ent.Y2), new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc));
                        triangle.EntityStyle.StrokeThickness = Width;
                        triangle.EntityStyle.StrokeStyle = lineStyle;
                        triangle.EntityStyle.StrokeColor = GraphicsColor;
                        triangle.EntityStyle.FillColor = GraphicsColor;
                        triangle.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        gment.Add(triangle);
                        break;
                    case TEntityTypeEnum.CIRCLE_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gCircle circle = new Geometry.gmEntities.gmEntity.gmCurve.gCircle(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), ent.R);
                        circle.EntityStyle.StrokeThickness = Width;
                        circle.EntityStyle.StrokeStyle = lineStyle;
                        circle.EntityStyle.StrokeColor = GraphicsColor;
                        circle.Filled = Geometry.gmConstant.gFillTypeConstant.NO_FILL;
                        gment.Add(circle);
                        break;
                    case TEntityTypeEnum.FCIRCLE_ID:
                        Geometry.gmEntities.gmEntity.gmCurve.gCircle filledCircle = new Geometry.gmEntities.gmEntity.gmCurve.gCircle(new Geometry.gmPrimitive.gVertex(ent.Xc, ent.Yc), ent.R);
                        filledCircle.EntityStyle.StrokeThickness = Width;
                        filledCircle.EntityStyle.StrokeStyle = lineStyle;
                        filledCircle.EntityStyle.StrokeColor = GraphicsColor;
                        filledCircle.EntityStyle.FillColor = GraphicsColor;
                        filledCircle.Filled = Geometry.gmConstant.gFillTypeConstant.STD_FILL;
                        gment.Add(filledCircle);
                        break;
                    case TEntityTypeEnum.POLYGON_ID:
                        Geometry.gmPrimitive.gVertex[] vertices = new Geometry.gmPrimitive.gVertex[(((TEntityPolygon)ent).m_Vertices).Count()];
                        for (int i = 0; i < (((TEntityPolygon)ent).m_Vertices).Count(); i++)
                        {
                            vertices[i] = new Geometry.gmPrimitive.gVertex();
                            vertices[i].X = ((TEntityPolygon)ent).m_Vertices[i].X;
                            vertices[i].Y = ((TEntityPolygon)ent).m_Vertices[i].Y;
                        }
                        Geometry.gmEntities.gmEntity.gmSquare.gPolygon polygon = new Geometry.gmEntities.gmEntity.gmSquare.gPolygon(vertices);
                        polygon.EntityStyle.StrokeColor = GraphicsColor;
                        polygon.EntityStyle.StrokeThickness = Width;
                        polygon.Filled = Geometry.gmConstant.gFillTypeConstant.LINEAR_GRADIENT_FILL;
                        System.Windows.Media.LinearGradientBrush linearGradient = new System.Windows.Media.LinearGradientBrush();
                        linearGradient.StartPoint = new System.Windows.Point(0, 0);
                        linearGradient.EndPoint = new System.Windows.Point(1, 1);
                        System.Windows.Media.GradientStop gradientStop1 = new System.Windows.Media.GradientStop();
                        gradientStop1.Color = System.Windows.Media.Colors.Gray;
                        gradientStop1.Offset = 0;
                        linearGradient.GradientStops.Add(gradientStop1);
                        System.Windows.Media.GradientStop gradientStop2 = new System.Windows.Media.GradientStop();
                        gradientStop2.Color = System.Windows.Media.Colors.WhiteSmoke;
                        gradientStop2.Offset = 0.5;
                        linearGradient.GradientStops.Add(gradientStop2);
                        System.Windows.Media.GradientStop gradientStop3 = new System.Windows.Media.GradientStop();
                        gradientStop3.Color = System.Windows.Media.Colors.Gray;
                        gradientStop3.Offset = 1;
                        linearGradient.GradientStops.Add(gradientStop3);
                        polygon.EntityStyle.LinearGradientBrush = linearGradient;
                        gment.Add(polygon);
                        break;
                }
            }
        }
        /// <summary>
        /// Approximates an ellipse with n circular arcs. Points s[0..n] lie at angles start, start
        /// + 360/n and so on, on an ellipse with semi-axis ro2 along x and ro1 along y. Each arc
        /// joins s[i] to s[i+1] with its centre on the line through s[i] and the previous centre,
        /// so neighbouring arcs share a normal. The arcs are optionally trimmed to quadrants by
        /// hold, rotated by teta, moved to (xc, yc) and appended here with colour 0.
        /// </summary>
        public void CreateEllipse(double ro1, double ro2, int n, double teta, double xc, double yc, int hold, int start, string LayerName)
        {
            Boolean GoOn = true;
            int i, j;
            double alfa, dz;
            LDPOINT[] s;
            LDPOINT Intersection, Temp, qq;
            Vector v1, v2;
            Segment seg1 = new Segment();
            Segment seg2 = new Segment();
            v1 = new Vector();
            v2 = new Vector();
            Intersection = new LDPOINT();
            Temp = new LDPOINT();
            qq = new LDPOINT();
            // start is reduced by 360 only once, so values up to 719 map into 0..359.
            if (start >= 360)
                start = start - 360;
            TentitiesList EntitiesListTmp;
            TentitiesList EntitiesListTmp1 = new TentitiesList();
            // n + 1 points are taken so the last one returns to the start angle. Example: n 4,
            // start 0 gives (ro2,0), (0,ro1), (-ro2,0), (0,-ro1) and (ro2,0) again.
            alfa = 360.0 / n;
            j = n + 1;
            s = new LDPOINT[j];
            double angolorettangolo = start;
            for (i = 0; i < j; i++)
            {
                // Points at the four axis angles are written directly.
                if (MathUtility.Equal(angolorettangolo, 0, PRECISION))
                {
                    s[i].x = ro2;
                    s[i].y = 0;
                }
                else if (MathUtility.Equal(angolorettangolo, 90, PRECISION))
                {
                    s[i].x = 0;
                    s[i].y = ro1;
                }
                else if (MathUtility.Equal(angolorettangolo, 180, PRECISION))
                {
                    s[i].x = -ro2;
                    s[i].y = 0;
                }
                else if (MathUtility.Equal(angolorettangolo, 270, PRECISION))
                {
                    s[i].x = 0;
                    s[i].y = -ro1;
                }
                else
                {
                    // Other angles use the classic two-circle construction: a horizontal line
                    // through the ro1 circle's point meets a vertical line through the ro2
                    // circle's point at (ro2 cos a, ro1 sin a).
                    v1.MakeVector(0, 0, ro1, 0);
                    v1.Rotate(angolorettangolo);
                    v1.GetVertex(ref Temp.x, ref Temp.y);
                    seg1.MakeSegment(Temp.x, Temp.y, Temp.x + 1, Temp.y);

                    v1.MakeVector(0, 0, ro2, 0);
                    v1.Rotate(angolorettangolo);
                    v1.GetVertex(ref Temp.x, ref Temp.y);
                    seg2.MakeSegment(Temp.x, Temp.y, Temp.x, Temp.y + 1);

                    seg1.CalcIntersection(seg1, seg2, ref s[i].x, ref s[i].y, SegmentIntersectType.IT_RECTA);
                }
                angolorettangolo = angolorettangolo + alfa;
                // The running angle is wrapped back below 360 after each step.
                if (MathUtility.GE(angolorettangolo, 360, PRECISION))
                            angolorettangolo = angolorettangolo - 360;
            }

            /* GENERAZIONE DELL'ELLISSE (n archi) */
            seg1.MakeSegment(s[0].x, s[0].y, 0, 0);
            // The first arc's centre is sought on the line from s[0] toward the origin.
            v1.MakeVector(s[0].x, s[0].y, 0, 0);
            for (i = 0; GoOn && i < n; i++)
            {
                v2.MakeVector(s[i].x, s[i].y, s[i + 1].x, s[i + 1].y);
                // v1 points from s[i] toward the current centre line and v2 along the chord. An
                // arc is built only when their angle is at most 90 degrees; otherwise GoOn stops
                // the loop and the later arcs are not added.
                if (MathUtility.LE(MathUtility.ConvertFromRadiansToDegree(v1.GetAngle(ref v1, ref v2, true)), 90, PRECISION))
                {
                    // v2 is halved, and its tip, the chord's midpoint, becomes its base. Turned 90
                    // degrees it gives a second point on the perpendicular bisector, so seg2 is
                    // that bisector. The centre is where seg2 meets seg1, and dz, its distance to
                    // s[i], is the radius.
                    v2.V = v2.V / 2;
                    v2.GetVertex(ref Temp.x, ref Temp.y);
                    v2.X = Temp.x;
                    v2.Y = Temp.y;
                    v2.Rotate(90);
                    v2.GetVertex(ref qq.x, ref qq.y);
                    seg2.MakeSegment(Temp.x, Temp.y, qq.x, qq.y);
                    seg1.CalcIntersection(seg1, seg2, ref Intersection.x, ref Intersection.y, SegmentIntersectType.IT_RECTA);
                    dz = Vector.Distance((float)Intersection.x, (float)Intersection.y, (float)s[i].x, (float)s[i].y, PRECISION);
                    // Each arc goes from s[i] to s[i+1] and is added with Relimit true, so the
                    // temporary list is rescanned after every arc.
                    EntitiesListTmp1.AddEntity(TEntityTypeEnum.ARC_ID, s[i].x, s[i].y, s[i + 1].x, s[i + 1].y, Intersection.x, Intersection.y, dz, "", LayerName, true);
                    // The next centre is sought on the line through s[i+1] and this arc's centre,
                    // the normal the two arcs share.
                    seg1.MakeSegment(s[i + 1].x, s[i + 1].y, Intersection.x, Intersection.y);
                    v1.MakeVector(s[i + 1].x, s[i + 1].y, Intersection.x, Intersection.y);
                }
                else
                    GoOn = false;
            }
            /* Cancellazione delle Entità non strettamente necessarie */
            if (hold != ConstEllispeType.CEH_ALL && hold != 0)
            {
                // hold picks quadrants by bit flags. For each chosen flag, a fresh copy of all
                // arcs is cut twice at 0 with Cut (one horizontal, one vertical) and the remainder
                // is appended to EntitiesListTmp2. EntitiesListTmp2 then replaces the arcs. hold 0
                // or CEH_ALL keeps every arc.
                EntitiesListTmp = new TentitiesList();
                TentitiesList EntitiesListTmp2 = new TentitiesList();
                    // Quadrant 1 keeps y > 0, then x > 0.
                    if ((hold & ConstEllispeType.CEH_QUADRANT_1) == 1)
                    {
                        EntitiesListTmp.Clear();
                        EntitiesListTmp1.AppendTo(ref EntitiesListTmp, null, false);
                        EntitiesListTmp.Cut(0, 2, false);
                        EntitiesListTmp.Cut(0, 3, false);
                        EntitiesListTmp.AppendTo(ref EntitiesListTmp2, null, false);
                    }
                    // Quadrant 2 keeps y > 0, then x < 0.
                    if ((hold & ConstEllispeType.CEH_QUADRANT_2) != 0)
                    {
                        EntitiesListTmp.ClearEntities();
                        EntitiesListTmp1.AppendTo(ref EntitiesListTmp, null, false);
                        EntitiesListTmp.Cut(0, 2, false);
                        EntitiesListTmp.Cut(0, 1, false);
                        EntitiesListTmp.AppendTo(ref EntitiesListTmp2, null, false);
                    }
                    // Quadrant 3 keeps y < 0, then x < 0.
                    if ((hold & ConstEllispeType.CEH_QUADRANT_3) != 0)
                    {
                        EntitiesListTmp.ClearEntities();
                        EntitiesListTmp1.AppendTo(ref EntitiesListTmp, null, false);
                        EntitiesListTmp.Cut(0, 4, false);
                        EntitiesListTmp.Cut(0, 1, false);
                        EntitiesListTmp.AppendTo(ref EntitiesListTmp2, null, false);
                    }
                    // Quadrant 4 keeps y < 0, then x > 0.
                    if ((hold & ConstEllispeType.CEH_QUADRANT_4) != 0)
                    {
                        EntitiesListTmp.ClearEntities();
                        EntitiesListTmp1.AppendTo(ref EntitiesListTmp, null, false);
                        EntitiesListTmp.Cut(0, 4, false);
                        EntitiesListTmp.Cut(0, 3, false);
                        EntitiesListTmp.AppendTo(ref EntitiesListTmp2, null, false);
                    }
                    EntitiesListTmp1.Clear();
                    EntitiesListTmp2.AppendTo(ref EntitiesListTmp1, null, false);
            }
            // The arcs are built around the origin with the unrotated axes. The rotation by teta
            // and the move to (xc, yc) are applied only at the end. Rotate is called with
            // Relimit=false, so the arcs turn about the origin, the centre of the ellipse.
            EntitiesListTmp1.Rotate(teta, "", false);
            EntitiesListTmp1.Translate(xc, yc, "", false);
            // Copied in with Relimit false and colour 0, followed by one GetLimits for the whole
            // list.
            foreach (TEntity ent in EntitiesListTmp1)
            {
                AddEntity(ent.ID, ent.X1, ent.Y1, ent.X2, ent.Y2, ent.Xc, ent.Yc, ent.R, ent.Text, ent.Layer, false, ent.HTextAlignment, ent.VTextAlignment, 
                                                         ent.Style, 0, ent.Width,ent.TextHeight);
            }
            GetLimits();
        }

        /*
        NOME FUNZIONE :	Cut

        PARAMETRI 			:	(xy, double) 				coordinata del taglio
                            (hold, int) 				parte tenuta
                            (close, bool) 			richiude la catena dopo il taglio

        TIPO RITORNO		: (ret, bool) 		false se la catena non può essere richiusa

        FUNZIONE			:	cut ha il compito di tagliare la catena automaticamente
        */

        private bool Cut(double xy, int hold, bool close = false)
        {
            // Appends a temporary line on layer <CUT_LINE> at x = xy (hold 1 or 3) or y = xy (hold
            // 2 or 4) and splits every line or arc that crosses it. The line is then deleted, and
            // only pieces whose midpoint lies on the kept side survive: 1 keeps x < xy, 3 x > xy,
            // 2 y > xy, 4 y < xy.
            bool ret = true;
            Boolean GoOn;
            int i;
            double x = 0, y = 0;
            LDPOINT pto;
            pto = new LDPOINT();
            LDPOINT end1;
            end1 = new LDPOINT();
            x = y = 0;

            INTERSECT_RESULT res, res1 = new INTERSECT_RESULT();

            switch (hold)
            {
                case 1:
                case 3:
                    // The cut line is only one unit long, but it is intersected as IM_EXTENDED, so
                    // it acts as the whole line x = xy or y = xy.
                    CreateLine(xy, 0, xy, 1, "<CUT_LINE>", false);
                    break;
                case 2:
                case 4:
                    CreateLine(0, xy, 1, xy, "<CUT_LINE>", false);
                    break;
            }


            TEntity ent, ent1, last1;
            // last1 is the cut line, since CreateLine just appended it at the tail.
            last1 = Enumerable.Last(this);
            do
            {
                GoOn = false;
                ent = Enumerable.First(this);
                i = 0;
                // Walks by index with ElementAtOrDefault, which counts from the head on every
                // step, so a pass is quadratic. Pieces appended during the pass are visited too,
                // because AddEntity raises EntitiesNumber.
                while (i < EntitiesNumber)
                {
                    if (ent != last1)
                    {
                        if (ent.ID == TEntityTypeEnum.LINE_ID || ent.ID == TEntityTypeEnum.ARC_ID)
                        {
                            // The cut line is extended while the entity is limited to its real
                            // extent.
                            res = this.Intersect(last1, IntersectType.IM_EXTENDED, ent, IntersectType.IM_LIMITED);
                            /* eliminazione degli incroci futili */
                            res1.Count = 0;

                            for (int g = 0; g < res.Count; g++)
                            {
                                // Crossings at the entity's own endpoints are dropped, so a piece
                                // already ending on the cut line is not split again; this is what
                                // lets the repeat loop end.
                                if (MathUtility.NE(res.Intersection[g].x, ent.X1, PRECISION) || MathUtility.NE(res.Intersection[g].y, ent.Y1, PRECISION))
                                    if (MathUtility.NE(res.Intersection[g].x, ent.X2, PRECISION) || MathUtility.NE(res.Intersection[g].y, ent.Y2, PRECISION))
                                    {
                                        res1.Intersection[(res1.Count)] = res.Intersection[g];
                                        res1.Count++;
                                    }
                            }
                            /* fine eliminazione */

                            if (res1.Count != 0)
                            {
                                // Split: a copy of ent is appended, ent is shortened to end at the
                                // first crossing, and the copy starts there. Example: line
                                // (-5,0)-(5,0) cut at x 0 becomes (-5,0)-(0,0) plus (0,0)-(5,0).
                                // With two crossings, GoOn requests another pass to split the
                                // rest.
                                if (res1.Count == 2) GoOn = true;
                                x = res1.Intersection[0].x;
                                y = res1.Intersection[0].y;
                                AddEntity(ent, true);
                                ent.X2 = x;
                                ent.Y2 = y;
                                Enumerable.Last(this).X1 = x;
                                Enumerable.Last(this).Y1 = y;
                            }
                        }
                    }
                    i++;
                    ent = this.ElementAtOrDefault(i);

                }
            }
            while (GoOn);
            // The cut line is removed, and the list is rebuilt from a copy so that entities can be
            // kept or dropped one by one.
            DeleteEntity(last1);
            TentitiesList TempList = new TentitiesList();
            AppendTo(ref TempList, null, false);
            ClearEntities();
            ent1 = Enumerable.First(TempList);
            for (i = 0; i < TempList.EntitiesNumber; i++)
            {
                // ciclo su tutte le entità
                // controllo il midpoint delle stesse
                // se tale punto cade in uno dei quadranti scelti mantengo l'entità
                TEntityTypeEnum tt = ent1.ID;
                if (tt == TEntityTypeEnum.LINE_ID || tt == TEntityTypeEnum.ARC_ID)
                {
                    // Lines and arcs are judged by their midpoint, so a piece touching the cut at
                    // one end is still placed on the correct side. Other types are judged by (X1,
                    // Y1).
                    ent1.GetMidPoint(ref x, ref y);
                }
                else
                {
                    x = ent1.X1;
                    y = ent1.Y1;
                }
                switch (hold)
                {
                    // Example: cut x 0, hold 1: piece (-5,0)-(0,0) has midpoint x -2.5 < 0 and is
                    // kept; (0,0)-(5,0) has midpoint 2.5 and is dropped.
                    case 1:
                        if (MathUtility.LT(x, xy, PRECISION))
                            AddEntity(ent1, false);
                        break;
                    case 3:
                        if (MathUtility.GT(x, xy, PRECISION))
                            AddEntity(ent1, false);
                        break;
                    case 2:
                        if (MathUtility.GT(y, xy, PRECISION))
                            AddEntity(ent1, false);
                        break;
                    case 4:
                        if (MathUtility.LT(y, xy, PRECISION))
                            AddEntity(ent1, false);
                        break;
                }
                ent1 = TempList.ElementAtOrDefault(i + 1);

            }
            // With close, the kept pieces are reassembled through ExtractChain. If the chain's two
            // free ends differ, a closing line joins them, and the list is replaced by the chain.
            // If chaining fails, false is returned and the limits are not refreshed.
            if (close)
            {
                TentitiesList Chain;
                Chain = new TentitiesList();
                TEntity first;
                first = new TEntity();
                if (ExtractChain(ref Chain, ref first, false, ref pto, ref end1))
                {
                    this.RemoveFirst();
                    this.AddFirst(first);
                    // The two ends are joined only when they are farther apart than PRECISION.
                    if (MathUtility.NE(pto.x, end1.x, PRECISION) || MathUtility.NE(pto.y, end1.y, PRECISION))
                    {
                        Chain.CreateLine(pto.x, pto.y, end1.x, end1.y, Enumerable.Last(Chain).Layer, true);
                    }
                    Clear();
                    foreach (TEntity chainEnt in Chain)
                    {
                        AddEntity(chainEnt.ID, chainEnt.X1, chainEnt.Y1, chainEnt.X2, chainEnt.Y2, chainEnt.Xc, chainEnt.Yc, chainEnt.R, chainEnt.Text,
                                  chainEnt.Layer, false, chainEnt.HTextAlignment, chainEnt.VTextAlignment, chainEnt.Style, 0, chainEnt.Width,chainEnt.TextHeight);
                    }
                }
                else
                    ret = false;
            }
            if (ret)
                GetLimits();
            return ret;
        }

        /*
        NOME FUNZIONE :	ExtractChain

        PARAMETRI 			:	(Chain,TentitiesList) TentitiesList che conterrà la catena ordinata
                            (first,TEntity)	prima entità della catena utilizzata come referimento per ordinarla
                            (closed_chain,Boolean)	se si vuole una catena chiusa = true altrimenti false
                            (start,LDPOINT)			valore di ritorno delle coordinate di un estremo della catena
                            (end,LDPOINT)			valore di ritorno delle coordinate dell'altro estremo della catena
        TIPO RITORNO		:	(ret, BOOL)

        FUNZIONE			:	assembla un TentitiesList in ordine geometrico
                                            Le entità che vengono convertite nella chain vengono quindi cancellate
                                            Se il ritorno è false, allora la catena non può essere chiusa
        */
        private bool ExtractChain(ref TentitiesList Chain, ref TEntity first, bool closed_chain, ref LDPOINT start, ref LDPOINT end)
        {
            // Grows a chain from first. Each pass searches the remaining entities for an endpoint
            // matching the chain's tail end pto or head end pto1 (S_COMPARE_POINTS) and moves one
            // match from this list into Chain. The loop stops when nothing matches or the list is
            // empty. Success requires an empty list, plus pto equal to pto1 for closed_chain. On
            // failure, Chain's entities are copied back here and Chain is cleared.
            Boolean ret = false;
            int start_flag;
            Boolean GoOn;
            TEntity p, pp, ppp, pppp;
            LDPOINT pto, pto1;
            p = new TEntity();
            pp = new TEntity();
            ppp = new TEntity();
            pppp = new TEntity();
            pto = new LDPOINT();
            pto1 = new LDPOINT();

            /////// RICERCA DEL PRIMO ELEMENTO SE NON è SPECIFICATO!
            if (first == null) first = Enumerable.First(this);

            // first is copied into Chain and removed from this list. pto1 starts at its start
            // point (the head) and pto at its end point (the tail).
            Chain.AddEntity(first, true);
            DeleteEntity(first);

            pppp = Enumerable.First(Chain);

            pto1.x = pppp.X1;
            pto1.y = pppp.Y1;
            pto.x = pppp.X2;
            pto.y = pppp.Y2;
            GoOn = false;
            /////// STEP A : spara catene da entrambe le estremità
            do
            {
                /* catene dispari */
                p = Enumerable.First(this);
                pp = Enumerable.Last(this);
                ppp = null;
                start_flag = 0;
                // Each pass scans from both ends at once, p from the head and pp from the tail,
                // for EntitiesNumber / 2 + 1 steps, so together they reach every entity. The order
                // of the tests gives tail matches on p first, then head matches on pp and p, then
                // tail matches on pp.
                for (int j = 0; ppp == null && j < EntitiesNumber / 2 + 1; j++)
                {
                    // When pto meets p's start, the tail moves to p's end, and the other way
                    // round. The matched entity is not reversed, so chain members can run in
                    // either direction.
                    if (TEntity.S_COMPARE_POINTS(pto.x, pto.y, p.X1, p.Y1))
                    {
                        ppp = p;
                        pto.x = p.X2;
                        pto.y = p.Y2;
                    }
                    else
                  if (TEntity.S_COMPARE_POINTS(pto.x, pto.y, p.X2, p.Y2))
                    {
                        ppp = p;
                        pto.x = p.X1;
                        pto.y = p.Y1;
                    }
                    else
                  if (TEntity.S_COMPARE_POINTS(pto1.x, pto1.y, pp.X2, pp.Y2))
                    {
                        ppp = pp;
                        pto1.x = pp.X1;
                        pto1.y = pp.Y1;
                        start_flag = 1;
                    }
                    else
                  if (TEntity.S_COMPARE_POINTS(pto1.x, pto1.y, pp.X1, pp.Y1))
                    {
                        ppp = pp;
                        pto1.x = pp.X2;
                        pto1.y = pp.Y2;
                        start_flag = 1;
                    }
                    else
                  if (TEntity.S_COMPARE_POINTS(pto1.x, pto1.y, p.X1, p.Y1))
                    {
                        ppp = p;
                        pto1.x = p.X2;
                        pto1.y = p.Y2;
                        start_flag = 1;
                    }
                    else
                  if (TEntity.S_COMPARE_POINTS(pto1.x, pto1.y, p.X2, p.Y2))
                    {
                        ppp = p;
                        pto1.x = p.X1;
                        pto1.y = p.Y1;
                        start_flag = 1;
                    }
                    else
                  if (TEntity.S_COMPARE_POINTS(pto.x, pto.y, pp.X1, pp.Y1))
                    {
                        ppp = pp;
                        pto.x = pp.X2;
                        pto.y = pp.Y2;
                    }
                    else
                  if (TEntity.S_COMPARE_POINTS(pto.x, pto.y, pp.X2, pp.Y2))
                    {
                        ppp = pp;
                        pto.x = pp.X1;
                        pto.y = pp.Y1;
                    }
                    // ElementAt counts from the head on every step, while pp walks backward from
                    // the tail.
                    p = this.ElementAtOrDefault(j + 1);
                    pp = this.ElementAt(EntitiesNumber - (j + 1));
                }

                if (ppp != null)
                {
                    Chain.AddEntity(ppp, true);
                    DeleteEntity(ppp);
                    // A head match is moved from Chain's tail to its front, so the chain stays
                    // ordered from pto1 to pto.
                    if (start_flag != 0)
                    {
                        TEntity moved = Chain.ElementAt(Chain.EntitiesNumber - 1);
                        Chain.RemoveLast();
                        Chain.AddFirst(moved);
                    }
                }
                else
                    GoOn = true;
            }
            while (!GoOn && EntitiesNumber > 0);
            if (!GoOn)
            {
                if (closed_chain)
                {
                    // A closed chain has to end where it began: pto must equal pto1.
                    if (TEntity.S_COMPARE_POINTS(pto.x, pto.y, pto1.x, pto1.y)) ret = true;
                }
                else
                    ret = true;
            }

            //////////////////////////////////////////////////
            /////// STEP B: riordino se la catena è riuscita!
            if (ret)
            {
                // Head and tail are taken off and put back at the same ends, and the chain's
                // limits are rescanned.
                TEntity head = Enumerable.First(Chain), tail = Enumerable.Last(Chain);
                Chain.RemoveFirst();
                Chain.AddFirst(head);
                Chain.RemoveLast();
                Chain.AddLast(tail);
                Chain.GetLimits();
            }
            else
            {
                // The restored entities are appended at the tail with colour 0, and the list's
                // limits are recomputed.
                foreach (TEntity ent in Chain)
                {
                    AddEntity(ent.ID, ent.X1, ent.Y1, ent.X2, ent.Y2, ent.Xc, ent.Yc, ent.R, ent.Text,
                              ent.Layer, false, ent.HTextAlignment, ent.VTextAlignment, ent.Style, 0, ent.Width,ent.TextHeight);
                }
                GetLimits();
                Chain.Clear();
            }
            // start returns the tail end pto and end returns the head end pto1.
            start = pto;
            end = pto1;
            return ret;
        }

        /// <summary>
        /// Returns a new list of duplicates of the entities on exactly LayerName (no prefix match),
        /// renamed to layer "0" when ResetLayer is true. The new list's limits are not computed.
        /// </summary>
        public TentitiesList GetLayer(string LayerName, Boolean ResetLayer = false)
        {
            TentitiesList LayerList = new TentitiesList();
            foreach (TEntity item in this)
            {
                if (item.Layer == LayerName)
                {
                    TEntity ent = item.Duplicate();
                    if (ResetLayer)
                    {
                        ent.Layer = "0";
                    }
                    LayerList.AddEntity(ent, false);
                }
            }
            return LayerList;
        }

        /// <summary>
        /// Distinct layer names in first-seen order, compared with string.Equals (case-sensitive).
        /// Each entity is checked with a linear search, so cost grows with entities times layers.
        /// </summary>
        public List<string> GetLayers()
        {
            List<string> layers = new List<string>();
            foreach (TEntity ent in this)
            {
                if (layers.FirstOrDefault(stringToCheck => stringToCheck.Equals(ent.Layer)) == null)
                    layers.Add(ent.Layer);
            }
            return layers;
        }

        /// <summary>
        /// Collects first and deletes afterwards, as DeleteAttributes does, so the foreach over the
        /// list is not disturbed. Each DeleteEntity walks from the head again.
        /// </summary>
        public void RemoveLayerEntities(string LayerName)
        {
            ArrayList al = new ArrayList();
            foreach (TEntity ent in this)
            {
                if (ent.Layer == LayerName)
                {
                    al.Add(ent);
                }
            }
            foreach (TEntity ent in al)
            {
                DeleteEntity(ent);
            }
        }
    }
}
