namespace BrareRel
{
    using DorraLor.Core.FPPro;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;

    /// <summary>
    /// Holds no per-call state: the only fields are the static drawing objects below, shared by
    /// every method and every call.
    /// </summary>
    public static class DrawArc
    {
        /// <summary>
        /// Black pen for the profile outlines and for the line and arc pieces drawn by
        /// Draw48Case1Edge.
        /// </summary>
        private static Pen _pen = new Pen(Color.Black, 1f);
        /// <summary>
        /// Grey pen for the separator lines that mark where two neighbouring segments meet and are
        /// not welded into one arc.
        /// </summary>
        private static Pen _penSep = new Pen(Color.DimGray, 1f);
        /// <summary>
        /// Grey brush used for every "(n)" arc label; angle texts use the stock black brush
        /// instead.
        /// </summary>
        private static Brush _brushEnumArc = new SolidBrush(Color.DimGray);
        /// <summary>
        /// The font size is 3 mm passed through FppUtility.ConvertMmToPrinterResPoints, and the
        /// font name comes from the report style; every MeasureString centring offset in this class
        /// depends on this font.
        /// </summary>
        private static Font _fnt = new Font(FppUtility.RepStyle.RepFontName, FppUtility.ConvertMmToPrinterResPoints(3f), FontStyle.Regular);
        /// <summary>
        /// Builds the four sides as arc entities, adds the two cut lines and angle texts, then
        /// re-reads one side picked by the global CuttingListReference setting, merges its arcs and
        /// numbers them. Every entity is mirrored as configured, drawn into gr, and the numbered
        /// measurements are returned. valuesNumber, not values.Count, sets how many triples are
        /// read, so values must cover every index the loops reach; for valuesNumber 48 that is up
        /// to index 46.
        /// </summary>
        public static List<ArcInfo> DrawArcCut(List<double> values, int valuesNumber, Graphics gr, RectangleF boxView, CuttingListMeasureReference measureRef, int ProfileMirroring)
        {
            List<ArcInfo> lstArcInfo = new List<ArcInfo>();
            double X;
            double Y;
            double X2;
            double Y2;
            // Smoothing and page unit are set on the caller's Graphics and are left that way after
            // the method returns.
            gr.SmoothingMode = SmoothingMode.HighQuality;
            gr.PageUnit = GraphicsUnit.Point;
            SizeF sizeMaxArcNumberText = gr.MeasureString("359,9°", _fnt);
            // boxView arrives in the same unit the font size is given in and is passed through the
            // same FppUtility conversion, so all four box values match the Point page unit set
            // above.
            boxView.Height = FppUtility.ConvertMmToPrinterResPoints(boxView.Height);
            boxView.Width = FppUtility.ConvertMmToPrinterResPoints(boxView.Width);
            boxView.X = FppUtility.ConvertMmToPrinterResPoints(boxView.X);
            boxView.Y = FppUtility.ConvertMmToPrinterResPoints(boxView.Y);
            gr.DrawLine(Pens.White, new PointF(0f, 0f), new PointF((float)boxView.Width, (float)boxView.Height));
            // Only Width and Height of this integer rectangle are used, when the entities are
            // drawn at the end; the float sizes are truncated, so 141.7 becomes 141.
            Rectangle viewBox = new Rectangle(0, 0, (int)boxView.Width, (int)boxView.Height);
            // The division is done on integers before the result becomes double: valuesNumber 48
            // gives (48 - 12) / 12 = 3 points per side, and 50 also gives 3, so surplus values are
            // ignored.
            double arcNumber = (valuesNumber - 12) / 12;
            // The two end angles sit in the header at indices 10 and 11 and may be adjusted below
            // before they are written as text.
            double AngleC = values[10];
            double AngleD = values[11];
            // Index 12 is the first value after the header; startIndex walks through the sides in
            // the loop below and is reused later for the measured side.
            int startIndex = 12;
            double p0X = 0.0;
            double p0Y = 0.0;
            double p3X = 0.0;
            double p3Y = 0.0;
            double p8X = 0.0;
            double p8Y = 0.0;
            double p21X = 0.0;
            double p21Y = 0.0;
            string layerName = "";
            TentitiesList entList = new TentitiesList();
            TentitiesList entListAngles = new TentitiesList();
            TentitiesList entListLength = new TentitiesList();
            double X1;
            double Y1;
            double R;
            bool unified;
            int count;
            LinkedListNode<TEntity> node;
            // Each side is a run of arcNumber triples: x, y and a third value that CreateArc
            // receives as the radius of the arc starting at that point. Sides 0 and 3 are the two
            // edges the cut lines join.
            for (int side = 0; side < 4; side++)
            {
                // The loop runs arcNumber - 1 times because n points give n - 1 arcs; with
                // arcNumber 3 the curves are 0 and 1.
                for (int curve = 0; curve < arcNumber - 1.0; curve++)
                {
                    // Each arc reads five consecutive values: its start triple's x, y and radius,
                    // then the x and y of the next triple as its end point.
                    X1 = values[startIndex];
                    Y1 = values[startIndex + 1];
                    R = values[startIndex + 2];
                    X2 = values[startIndex + 3];
                    Y2 = values[startIndex + 4];
                    // The start of the first arc on side 0 becomes p0 and on side 3 becomes p21;
                    // together they are the ends of the CUT1 line.
                    if (curve == 0)
                    {
                        if (side == 0)
                        {
                            p0X = X1;
                            p0Y = Y1;
                        }
                        else if (side == 3)
                        {
                            p21X = X1;
                            p21Y = Y1;
                        }
                    }
                    // arcNumber - 2 is the index of the last arc, so its end point is the last
                    // point of the side and gives p3 or p8 for CUT2. With arcNumber 2 the first
                    // arc is also the last, and both this block and the one above run on the same
                    // pass.
                    if (curve == (arcNumber - 2.0))
                    {
                        if (side == 0)
                        {
                            p3X = X2;
                            p3Y = Y2;
                        }
                        else if (side == 3)
                        {
                            p8X = X2;
                            p8Y = Y2;
                        }
                    }
                    // Side 0 goes on layer AI, side 3 on AE and the two middle sides on ALL.
                    if (side == 0)
                    {
                        layerName = "AI";
                    }
                    else if (side == 3)
                    {
                        layerName = "AE";
                    }
                    else
                    {
                        layerName = "ALL";
                    }
                    entList.CreateArc(X1, Y1, X2, Y2, R, layerName, false);
                    // Advancing by one triple makes the next arc start where this one ended, so
                    // neighbouring arcs share their point.
                    startIndex += 3;
                }
                // The extra triple skips the side's last point, which only served as an end point,
                // so side k starts at 12 + k * arcNumber * 3; with arcNumber 3 the sides start at
                // 12, 21, 30 and 39.
                startIndex += 3;
            }
            // CUT1 joins the first point of side 0 to the first point of side 3.
            entList.CreateLine(p0X, p0Y, p21X, p21Y, "CUT1", false, 0, 0.0, 0, "");
            // The angle-C text position comes from the CUT1 segment. The vector from p0 to p21 has
            // V halved and its vertex read into X, Y; it is then re-anchored there, turned with
            // Rot270, has V doubled back and its vertex read again. That final X, Y is where the
            // text goes.
            Vector angleVector1 = new Vector();
            angleVector1.MakeVector(p0X, p0Y, p21X, p21Y);
            angleVector1.V /= 2;
            X = 0.0;
            Y = 0.0;
            angleVector1.GetVertex(ref X, ref Y);
            angleVector1.X = X;
            angleVector1.Y = Y;
            angleVector1.Rot270();
            angleVector1.V *= 2;
            angleVector1.GetVertex(ref X, ref Y);
            // With oriented profiles on, the angle values are adjusted before they become text,
            // matching the mirroring applied to all entities near the end of the method.
            if (FPProIni.General.JobShowOrientedProfiles)
            {
                switch (FPProIni.General.CuttingListMode)
                {
                    case CuttingListMode.NoRef_VMirrored:
                        // A vertical mirror reports the supplementary angle: 30 becomes 150, and
                        // 90 stays 90.
                        AngleC = 180 - AngleC;
                        AngleD = 180 - AngleD;
                        break;

                    case CuttingListMode.NoRef_HVMirrored:
                        AngleC = 180 - AngleC;
                        AngleD = 180 - AngleD;
                        // With ProfileMirroring 1 the two values also trade places; this pairs
                        // with the extra HMIRROR applied to the entities below.
                        if (ProfileMirroring == 1)
                        {
                            double tmpAngle = AngleC;
                            AngleC = AngleD;
                            AngleD = tmpAngle;
                        }
                        break;
                }
            }
            // The angle is rounded to two decimals, formatted with the current culture and placed
            // on the ANGLES layer. It is kept in entListAngles and joins entList only after the
            // arcs, so the final mirroring reaches it too.
            entListAngles.AddEntity(TEntityTypeEnum.TEXT_ID, X, Y, 10, 0, 10, 0, 0, Math.Round(AngleC, 2).ToString(), "ANGLES", true, 0, 0, 0, 0, 0.0, 3.5, "");
            // CUT2 joins the last point of side 0 to the last point of side 3.
            entList.CreateLine(p3X, p3Y, p8X, p8Y, "CUT2", false, 0, 0.0, 0, "");
            Vector angleVector2 = new Vector();
            angleVector2.MakeVector(p3X, p3Y, p8X, p8Y);
            angleVector2.V /= 2;
            X = 0.0;
            Y = 0.0;
            angleVector2.GetVertex(ref X, ref Y);
            angleVector2.X = X;
            angleVector2.Y = Y;
            // Rot90 turns the offset the opposite way to the Rot270 used for angle C.
            angleVector2.Rot90();
            angleVector2.V *= 2;
            angleVector2.GetVertex(ref X, ref Y);
            entListAngles.AddEntity(TEntityTypeEnum.TEXT_ID, X, Y, 10, 0, 10, 0, 0, Math.Round(AngleD, 2).ToString(), "ANGLES", true, 0, 0, 0, 0, 0.0, 3.5, "");
            // The measured side comes from the global FPProIni setting, not from the measureRef
            // parameter. Each case picks a side k and sets startIndex to 12 + k * arcNumber * 3.
            switch (FPProIni.General.CuttingListReference)
            {
                case CuttingListMeasureReference.AbsolutePosition:
                    X = values[2];
                    // AbsolutePosition reads side 2: with arcNumber 3 that is 12 + 2 * 3 * 3 = 30.
                    startIndex = (int)(12 + (2 * arcNumber * 3));
                    break;

                case CuttingListMeasureReference.InnerFlanges:
                    X = values[3];
                    // InnerFlanges reads side 3, which starts at index 39 when arcNumber is 3.
                    startIndex = (int)(12 + (3 * arcNumber * 3));
                    break;

                case CuttingListMeasureReference.Core:
                    X = values[1];
                    // Core reads side 1, which starts at index 21 when arcNumber is 3.
                    startIndex = (int)(12 + (1 * arcNumber * 3));
                    break;

                case CuttingListMeasureReference.HighestArcRef:
                    // HighestArcRef matches the header value at index 4 against indices 0, 1 and 2
                    // with MathUtility.EQ and takes the side whose value it equals; with no match
                    // it falls back to side 3.
                    X = values[4];
                    if (MathUtility.EQ(X, values[0]))
                    {
                        startIndex = 12;
                    }
                    else if (MathUtility.EQ(X, values[1]))
                    {
                        startIndex = (int)(12 + (1 * arcNumber * 3));
                    }
                    else if (MathUtility.EQ(X, values[2]))
                    {
                        startIndex = (int)(12 + (2 * arcNumber * 3));
                    }
                    else
                    {
                        startIndex = (int)(12 + (3 * arcNumber * 3));
                    }
                    break;

                default:
                    // Any other setting measures side 0 from index 12.
                    X = values[0];
                    startIndex = 12;
                    break;
            }
            // Only the chosen side is rebuilt, on its own list and on layer SELECTED with width
            // 10, so the merging below cannot touch the outline arcs already in entList.
            for (int curve = 0; curve < (arcNumber - 1.0); curve++)
            {
                X1 = values[startIndex];
                Y1 = values[startIndex + 1];
                R = values[startIndex + 2];
                X2 = values[startIndex + 3];
                Y2 = values[startIndex + 4];
                entListLength.CreateArc(X1, Y1, X2, Y2, R, "SELECTED", false);
                entListLength.Last.Value.Width = 10;
                startIndex += 3;
            }
            unified = false;
            // Merges neighbouring arcs that share a centre, as COMPARE_POINTS judges it, and touch
            // at an end, one pair per pass, until a pass merges nothing. Example with concentric A
            // (a to b), B (b to c) and C (c to d): pass one stretches A to a-c and deletes B, pass
            // two stretches A to a-d and deletes C, and pass three finds a single entity and
            // stops.
            do
            {
                unified = false;
                // With zero or one entity there is nothing to pair, and e.Next below would be
                // null.
                if (entListLength.EntitiesNumber <= 1)
                {
                    break;
                }
                LinkedListNode<TEntity> e = entListLength.First;
                // The condition ends the walk right after a merge: the list has just lost a node,
                // so the outer loop restarts from First instead of continuing on a changed list.
                for (int i = 0; !(unified || (i >= (entListLength.EntitiesNumber - 1))); i++)
                {
                    if (e.Value.COMPARE_POINTS(e.Value.Xc, e.Value.Yc, e.Next.Value.Xc, e.Next.Value.Yc))
                    {
                        // These four branches cover which ends meet. In each, e keeps the end that
                        // does not touch and replaces the touching end with the far end of the
                        // next arc, so e then spans both arcs with its own radius and centre.
                        if (e.Value.COMPARE_POINTS(e.Value.X2, e.Value.Y2, e.Next.Value.X1, e.Next.Value.Y1))
                        {
                            e.Value.X2 = e.Next.Value.X2;
                            e.Value.Y2 = e.Next.Value.Y2;
                            unified = true;
                        }
                        else if (e.Value.COMPARE_POINTS(e.Value.X2, e.Value.Y2, e.Next.Value.X2, e.Next.Value.Y2))
                        {
                            e.Value.X2 = e.Next.Value.X1;
                            e.Value.Y2 = e.Next.Value.Y1;
                            unified = true;
                        }
                        else if (e.Value.COMPARE_POINTS(e.Value.X1, e.Value.Y1, e.Next.Value.X1, e.Next.Value.Y1))
                        {
                            e.Value.X1 = e.Next.Value.X2;
                            e.Value.Y1 = e.Next.Value.Y2;
                            unified = true;
                        }
                        else if (e.Value.COMPARE_POINTS(e.Value.X1, e.Value.Y1, e.Next.Value.X2, e.Next.Value.Y2))
                        {
                            e.Value.X1 = e.Next.Value.X1;
                            e.Value.Y1 = e.Next.Value.Y1;
                            unified = true;
                        }
                    }
                    // e moves onto the absorbed arc so that arc can be deleted; on a pass without
                    // a merge it simply steps forward.
                    e = e.Next;
                    if (unified)
                    {
                        entListLength.DeleteEntity(e.Value);
                    }
                }
            }
            while (unified);
            // Numbering follows list order after merging and starts at (1); each label text is
            // placed at the entity's midpoint from GetMidPoint.
            count = entListLength.EntitiesNumber;
            node = entListLength.First;
            for (int entityIndex = 0; entityIndex < count; entityIndex++)
            {
                double Xc = 0.0;
                double Yc = 0.0;
                node.Value.GetMidPoint(ref Xc, ref Yc);
                string enumArc = "(" + (entityIndex + 1).ToString() + ")";
                // Entities with ARC_ID report radius and chord; any other entity is reported as
                // straight with its end-to-end length.
                if (node.Value.ID == TEntityTypeEnum.ARC_ID)
                {
                    ArcInfo ai = new ArcInfo();
                    ai.IsStraight = false;
                    ai.EnumArc = enumArc;
                    ai.RadiusInMm = (float)node.Value.R;
                    // The chord is the straight distance between the merged end points, computed
                    // in float.
                    ai.Chord = (float)Vector.Distance((float)node.Value.X1, (float)node.Value.Y1, (float)node.Value.X2, (float)node.Value.Y2);
                    lstArcInfo.Add(ai);
                }
                else
                {
                    ArcInfo ai = new ArcInfo();
                    ai.IsStraight = true;
                    ai.EnumArc = enumArc;
                    ai.Length = (float)Vector.Distance((float)node.Value.X1, (float)node.Value.Y1, (float)node.Value.X2, (float)node.Value.Y2);
                    lstArcInfo.Add(ai);
                }
                // The measured entity and its label are added after the outline arcs, so they
                // follow them in entList.
                entList.AddEntity(node.Value, true);
                entList.AddEntity(TEntityTypeEnum.TEXT_ID, Xc, Yc, 0, 0, 0, 0, 0, enumArc, "", true, 99, 0, 0, 0, 0, 3.5, "");
                node = node.Next;
            }
            // Angle texts are appended last, so they are already inside entList when the mirroring
            // below runs.
            count = entListAngles.EntitiesNumber;
            node = entListAngles.First;
            for (int angleIndex = 0; angleIndex < count; angleIndex++)
            {
                entList.AddEntity(node.Value, true);
                node = node.Next;
            }
            // The test matches the one used for the angle values: VMIRROR for both mirrored modes,
            // plus HMIRROR when ProfileMirroring is 1. It runs after every entity is in entList,
            // so arcs, labels and angle texts move together.
            if (FPProIni.General.JobShowOrientedProfiles)
            {
                switch (FPProIni.General.CuttingListMode)
                {
                    case CuttingListMode.NoRef_VMirrored:
                        entList.Mirror(TEntitiesListMirroring.VMIRROR, "");
                        break;

                    case CuttingListMode.NoRef_HVMirrored:
                        entList.Mirror(TEntitiesListMirroring.VMIRROR, "");
                        if (ProfileMirroring == 1)
                        {
                            entList.Mirror(TEntitiesListMirroring.HMIRROR, "");
                        }
                        break;
                }
            }
            // Drawing happens once, after mirroring; lstArcInfo was filled before mirroring.
            entList.Draw(ref gr, 0, 0, viewBox.Width, viewBox.Height, 2, false, 1, false, true);
            return lstArcInfo;
        }

        /// <summary>
        /// Repeats the DrawArcCut computation without a Graphics, using the same value layout,
        /// merging and numbering. The same global settings decide the measured side and the
        /// mirroring. Only the ArcInfo list leaves the method, so for the same values and settings
        /// it matches what DrawArcCut returns.
        /// </summary>
        public static List<ArcInfo> GetArcData(List<double> values, int valuesNumber, EnumMeasureRef measureRef, int ProfileMirroring)
        {
            List<ArcInfo> lstArcInfo = new List<ArcInfo>();
            double X;
            double Y;
            double X2;
            double Y2;
            // Same integer count as in DrawArcCut: 60 values give (60 - 12) / 12 = 4 points per
            // side.
            double arcNumber = (valuesNumber - 12) / 12;
            double AngleC = values[10];
            double AngleD = values[11];
            int startIndex = 12;
            double p0X = 0.0;
            double p0Y = 0.0;
            double p3X = 0.0;
            double p3Y = 0.0;
            double p8X = 0.0;
            double p8Y = 0.0;
            double p21X = 0.0;
            double p21Y = 0.0;
            string layerName = "";
            TentitiesList entList = new TentitiesList();
            TentitiesList entListAngles = new TentitiesList();
            TentitiesList entListLength = new TentitiesList();
            double X1;
            double Y1;
            double R;
            bool unified;
            int count;
            LinkedListNode<TEntity> node;
            // The four sides are walked exactly as in DrawArcCut, with side k starting at 12 + k *
            // arcNumber * 3 and consecutive arcs sharing a point.
            for (int side = 0; side < 4; side++)
            {
                for (int curve = 0; curve < arcNumber - 1.0; curve++)
                {
                    X1 = values[startIndex];
                    Y1 = values[startIndex + 1];
                    R = values[startIndex + 2];
                    X2 = values[startIndex + 3];
                    Y2 = values[startIndex + 4];
                    if (curve == 0)
                    {
                        if (side == 0)
                        {
                            p0X = X1;
                            p0Y = Y1;
                        }
                        else if (side == 3)
                        {
                            p21X = X1;
                            p21Y = Y1;
                        }
                    }
                    // The last arc of sides 0 and 3 supplies p3 and p8, the ends of CUT2.
                    if (curve == (arcNumber - 2.0))
                    {
                        if (side == 0)
                        {
                            p3X = X2;
                            p3Y = Y2;
                        }
                        else if (side == 3)
                        {
                            p8X = X2;
                            p8Y = Y2;
                        }
                    }
                    if (side == 0)
                    {
                        layerName = "AI";
                    }
                    else if (side == 3)
                    {
                        layerName = "AE";
                    }
                    else
                    {
                        layerName = "ALL";
                    }
                    entList.CreateArc(X1, Y1, X2, Y2, R, layerName, false);
                    startIndex += 3;
                }
                startIndex += 3;
            }
            // CUT1 and its angle-text position are built the same way as in DrawArcCut.
            entList.CreateLine(p0X, p0Y, p21X, p21Y, "CUT1", false, 0, 0.0, 0, "");
            Vector angleVector1 = new Vector();
            angleVector1.MakeVector(p0X, p0Y, p21X, p21Y);
            angleVector1.V /= 2;
            X = 0.0;
            Y = 0.0;
            angleVector1.GetVertex(ref X, ref Y);
            angleVector1.X = X;
            angleVector1.Y = Y;
            angleVector1.Rot270();
            angleVector1.V *= 2;
            angleVector1.GetVertex(ref X, ref Y);
            // Supplementary angles for a vertical mirror and a swap when ProfileMirroring is 1, as
            // in DrawArcCut.
            if (FPProIni.General.JobShowOrientedProfiles)
            {
                switch (FPProIni.General.CuttingListMode)
                {
                    case CuttingListMode.NoRef_VMirrored:
                        AngleC = 180 - AngleC;
                        AngleD = 180 - AngleD;
                        break;

                    case CuttingListMode.NoRef_HVMirrored:
                        AngleC = 180 - AngleC;
                        AngleD = 180 - AngleD;
                        if (ProfileMirroring == 1)
                        {
                            double tmpAngle = AngleC;
                            AngleC = AngleD;
                            AngleD = tmpAngle;
                        }
                        break;
                }
            }
            // Text entities here take 0 and 99 in the slots where DrawArcCut passes 10 and 0.
            entListAngles.AddEntity(TEntityTypeEnum.TEXT_ID, X, Y, 0, 0, 0, 0, 0, Math.Round(AngleC, 2).ToString(), "ANGLES", true, 99, 0, 0, 0, 0.0, 3.5, "");
            entList.CreateLine(p3X, p3Y, p8X, p8Y, "CUT2", false, 0, 0.0, 0, "");
            Vector angleVector2 = new Vector();
            angleVector2.MakeVector(p3X, p3Y, p8X, p8Y);
            angleVector2.V /= 2;
            X = 0.0;
            Y = 0.0;
            angleVector2.GetVertex(ref X, ref Y);
            angleVector2.X = X;
            angleVector2.Y = Y;
            angleVector2.Rot90();
            angleVector2.V *= 2;
            angleVector2.GetVertex(ref X, ref Y);
            entListAngles.AddEntity(TEntityTypeEnum.TEXT_ID, X, Y, 0, 0, 0, 0, 0, Math.Round(AngleD, 2).ToString(), "ANGLES", true, 99, 0, 0, 0, 0.0, 3.5, "");
            // The measured side is chosen from FPProIni.General.CuttingListReference; the
            // measureRef parameter is not consulted.
            switch (FPProIni.General.CuttingListReference)
            {
                case CuttingListMeasureReference.AbsolutePosition:
                    X = values[2];
                    startIndex = (int)(12 + (2 * arcNumber * 3));
                    break;

                case CuttingListMeasureReference.InnerFlanges:
                    X = values[3];
                    startIndex = (int)(12 + (3 * arcNumber * 3));
                    break;

                case CuttingListMeasureReference.Core:
                    X = values[1];
                    startIndex = (int)(12 + (1 * arcNumber * 3));
                    break;

                case CuttingListMeasureReference.HighestArcRef:
                    X = values[4];
                    if (MathUtility.EQ(X, values[0]))
                    {
                        startIndex = 12;
                    }
                    else if (MathUtility.EQ(X, values[1]))
                    {
                        startIndex = (int)(12 + (1 * arcNumber * 3));
                    }
                    else if (MathUtility.EQ(X, values[2]))
                    {
                        startIndex = (int)(12 + (2 * arcNumber * 3));
                    }
                    else
                    {
                        startIndex = (int)(12 + (3 * arcNumber * 3));
                    }
                    break;

                default:
                    X = values[0];
                    startIndex = 12;
                    break;
            }
            // Rebuilds only the chosen side, starting at the index set by the switch, so the
            // merging works on that side alone.
            for (int curve = 0; curve < (arcNumber - 1.0); curve++)
            {
                X1 = values[startIndex];
                Y1 = values[startIndex + 1];
                R = values[startIndex + 2];
                X2 = values[startIndex + 3];
                Y2 = values[startIndex + 4];
                entListLength.CreateArc(X1, Y1, X2, Y2, R, "SELECTED", false);
                entListLength.Last.Value.Width = 10;
                startIndex += 3;
            }
            // Same concentric merge as in DrawArcCut; the resulting order fixes the (n) numbering
            // of the returned list.
            unified = false;
            do
            {
                unified = false;
                if (entListLength.EntitiesNumber <= 1)
                {
                    break;
                }
                LinkedListNode<TEntity> e = entListLength.First;
                // The walk stops after each merge so the outer loop can restart on the shortened
                // list.
                for (int i = 0; !(unified || (i >= (entListLength.EntitiesNumber - 1))); i++)
                {
                    if (e.Value.COMPARE_POINTS(e.Value.Xc, e.Value.Yc, e.Next.Value.Xc, e.Next.Value.Yc))
                    {
                        if (e.Value.COMPARE_POINTS(e.Value.X2, e.Value.Y2, e.Next.Value.X1, e.Next.Value.Y1))
                        {
                            e.Value.X2 = e.Next.Value.X2;
                            e.Value.Y2 = e.Next.Value.Y2;
                            unified = true;
                        }
                        else if (e.Value.COMPARE_POINTS(e.Value.X2, e.Value.Y2, e.Next.Value.X2, e.Next.Value.Y2))
                        {
                            e.Value.X2 = e.Next.Value.X1;
                            e.Value.Y2 = e.Next.Value.Y1;
                            unified = true;
                        }
                        else if (e.Value.COMPARE_POINTS(e.Value.X1, e.Value.Y1, e.Next.Value.X1, e.Next.Value.Y1))
                        {
                            e.Value.X1 = e.Next.Value.X2;
                            e.Value.Y1 = e.Next.Value.Y2;
                            unified = true;
                        }
                        else if (e.Value.COMPARE_POINTS(e.Value.X1, e.Value.Y1, e.Next.Value.X2, e.Next.Value.Y2))
                        {
                            e.Value.X1 = e.Next.Value.X1;
                            e.Value.Y1 = e.Next.Value.Y1;
                            unified = true;
                        }
                    }
                    e = e.Next;
                    if (unified)
                    {
                        entListLength.DeleteEntity(e.Value);
                    }
                }
            }
            while (unified);
            count = entListLength.EntitiesNumber;
            node = entListLength.First;
            for (int entityIndex = 0; entityIndex < count; entityIndex++)
            {
                double Xc = 0.0;
                double Yc = 0.0;
                node.Value.GetMidPoint(ref Xc, ref Yc);
                string enumArc = "(" + (entityIndex + 1).ToString() + ")";
                // Arc entries carry RadiusInMm, taken from R as it stands, and Chord; any other
                // entry carries Length, exactly as DrawArcCut fills them.
                if (node.Value.ID == TEntityTypeEnum.ARC_ID)
                {
                    ArcInfo ai = new ArcInfo();
                    ai.IsStraight = false;
                    ai.EnumArc = enumArc;
                    ai.RadiusInMm = (float)node.Value.R;
                    ai.Chord = (float)Vector.Distance((float)node.Value.X1, (float)node.Value.Y1, (float)node.Value.X2, (float)node.Value.Y2);
                    lstArcInfo.Add(ai);
                }
                else
                {
                    ArcInfo ai = new ArcInfo();
                    ai.IsStraight = true;
                    ai.EnumArc = enumArc;
                    ai.Length = (float)Vector.Distance((float)node.Value.X1, (float)node.Value.Y1, (float)node.Value.X2, (float)node.Value.Y2);
                    lstArcInfo.Add(ai);
                }
                entList.AddEntity(node.Value, true);
                entList.AddEntity(TEntityTypeEnum.TEXT_ID, Xc, Yc, 0, 0, 0, 0, 0, enumArc, "", true, 99, 0, 0, 0, 0, 3.5, "");
                node = node.Next;
            }
            count = entListAngles.EntitiesNumber;
            node = entListAngles.First;
            for (int angleIndex = 0; angleIndex < count; angleIndex++)
            {
                entList.AddEntity(node.Value, true);
                node = node.Next;
            }
            // The entity list is mirrored with the same rules as DrawArcCut; only positions
            // change, after lstArcInfo is already filled.
            if (FPProIni.General.JobShowOrientedProfiles)
            {
                switch (FPProIni.General.CuttingListMode)
                {
                    case CuttingListMode.NoRef_VMirrored:
                        entList.Mirror(TEntitiesListMirroring.VMIRROR, "");
                        break;

                    case CuttingListMode.NoRef_HVMirrored:
                        entList.Mirror(TEntitiesListMirroring.VMIRROR, "");
                        if (ProfileMirroring == 1)
                        {
                            entList.Mirror(TEntitiesListMirroring.HMIRROR, "");
                        }
                        break;
                }
            }
            return lstArcInfo;
        }
        /// <summary>
        /// Draws a profile whose four sides hold two points each (indices 12 to 35). The side-3 and
        /// side-0 edges become one arc or line each, joined at both ends into a closed outline and
        /// labelled (1), and the two angles are added. It returns the ArcInfo of the side chosen by
        /// measureRef.
        /// </summary>
        private static ArcInfo Draw36ArcCase(double[] values, Graphics gr, RectangleF viewBox, SizeF angBoxView, float scaleFactor, CuttingListMeasureReference measureRef)
        {
            // 2 Arcs profile
            ArcInfo arcAngleSx = new ArcInfo();
            ArcInfo arcAngleDx = new ArcInfo();
            // Side 3 occupies indices 30 to 35 as two (x, y, sagitta) triples.
            PointF ptAngSx1 = new PointF((float)values[30], (float)values[31]);
            PointF ptAngSx2 = new PointF((float)values[33], (float)values[34]);
            // The edge has one segment, so its sagitta sits in the first triple; if that is
            // exactly zero, the second triple's third value is tried instead. The sign is kept
            // here and later decides which angle is drawn on the left.
            float sagittaAngSx = (float)values[32];
            if (sagittaAngSx == 0)
            {
                sagittaAngSx = (float)values[35];
            }
            // Side 0 occupies indices 12 to 17 and is read the same way.
            PointF ptAngDx1 = new PointF((float)values[12], (float)values[13]);
            PointF ptAngDx2 = new PointF((float)values[15], (float)values[16]);
            float sagittaAngDx = (float)values[14];
            if (sagittaAngDx == 0)
            {
                sagittaAngDx = (float)values[17];
            }

            // curveAngSx and curveAngDx each hold one edge; profile combines them into the closed
            // outline that is drawn.
            GraphicsPath curveAngSx = new GraphicsPath();
            GraphicsPath curveAngDx = new GraphicsPath();
            GraphicsPath profile = new GraphicsPath();
            // The largest y among the four edge points is taken as the profile height, and yStep
            // centres that height in the view: a view 100 high and a height of 60 give yStep 20.
            float profileRealHeight = MathUtility.MaxValue(ptAngSx1.Y, ptAngSx2.Y, ptAngDx1.Y, ptAngDx2.Y);
            float yStep = (viewBox.Height - profileRealHeight) / 2f;
            PointF pnt = new PointF();
            PointF lastPoint = new PointF();
            PointF pnt3 = new PointF();
            PointF pnt4 = new PointF();
            // Every arc here uses rotation 90, so each arc centre lies on the same side of its
            // chord relative to the chord direction.
            float rotAngle = 90f;
            // Shifts x by half the angle box width and y by yStep. It is used both as the Graphics
            // transform for drawing and to move the path points for the bounding-box texts.
            Matrix translateMatrix = new Matrix(1f, 0f, 0f, 1f, (float)angBoxView.Width / 2, yStep);
            // ComputeArcEdge receives the absolute sagitta. pnt and pnt3 come back as each edge's
            // label point: the arc's apex, or the midpoint for a straight edge.
            arcAngleSx = ComputeArcEdge(curveAngSx, ptAngSx1, ptAngSx2, Math.Abs(sagittaAngSx), rotAngle, ref pnt, ref lastPoint, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            arcAngleDx = ComputeArcEdge(curveAngDx, ptAngDx1, ptAngDx2, Math.Abs(sagittaAngDx), rotAngle, ref pnt3, ref pnt4, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            // Closes the outline: one line joins the two edges' last points, and after StartFigure
            // another joins their first points, so profile holds both edges and both ends.
            curveAngSx.AddLine(curveAngSx.GetLastPoint(), curveAngDx.GetLastPoint());
            profile.AddPath(curveAngSx, false);
            curveAngDx.StartFigure();
            curveAngDx.AddLine(curveAngSx.PathPoints[0], curveAngDx.PathPoints[0]);
            profile.AddPath(curveAngDx, false);

            // Drawing goes through gr.Transform, so the path points stay in profile units until
            // the explicit Transform below.
            gr.Transform = translateMatrix;
            gr.DrawPath(_pen, profile);

            // Moving the path points themselves gives the drawn positions, from which the bounding
            // box for the angle texts is read.
            profile.Transform(translateMatrix);

            float boundingBoxMaxWidth = profile.PathPoints.Max(pt => pt.X);
            float boundingBoxMaxHeight = profile.PathPoints.Max(pt => pt.Y);
            float boundingBoxMinWidth = profile.PathPoints.Min(pt => pt.X);

            // Angle texts anchor at the bottom corners of the drawn bounding box: left at the
            // smallest x, right at the largest x, both at the largest y.
            PointF ptAngTextOffsetLeft = new PointF(boundingBoxMinWidth, boundingBoxMaxHeight);
            PointF ptAngTextOffsetRight = new PointF(boundingBoxMaxWidth, boundingBoxMaxHeight);
            SizeF arcEnumOffset = gr.MeasureString("(1)", _fnt);
            // Half the size of "(1)" centres the label on its point, since DrawString places the
            // text's top-left corner at the point given.
            float arcEnumXStep = arcEnumOffset.Width / 2;
            float arcEnumYStep = arcEnumOffset.Height / 2;
            // The label sits midway between the two edges' label points, still in profile units;
            // the transform set on gr moves it with the outline, so ResetTransform must come after
            // this DrawString.
            PointF resPt = new PointF((pnt.X + pnt3.X) / 2 - arcEnumXStep, (pnt.Y + pnt3.Y) / 2 - arcEnumYStep);
            gr.DrawString("(1)", _fnt, _brushEnumArc, resPt);
            gr.ResetTransform();
            float angSx;
            float angDx;
            // A negative side-3 sagitta swaps which header angle is drawn on which side.
            if (sagittaAngSx >= 0)
            {
                angSx = (float)Math.Round(values[10], 2);
                angDx = (float)Math.Round(values[11], 2);
            }
            else
            {
                angSx = (float)Math.Round(values[11], 2);
                angDx = (float)Math.Round(values[10], 2);
            }
            // DrawAngleString draws its first angle at the left anchor, so angDx goes left and
            // angSx right.
            DrawAngleString(gr, angDx, angSx, ptAngTextOffsetLeft, ptAngTextOffsetRight);
            ArcInfo arc1Ae = new ArcInfo();
            // Side 1 (indices 18 to 23) and side 2 (24 to 29) are read for the Core and
            // AbsolutePosition references, with the same zero-sagitta fallback.
            PointF ptAe1 = new PointF((float)values[18], (float)values[19]);
            PointF ptAe2 = new PointF((float)values[21], (float)values[22]);
            float sagittaAe = (float)values[20];
            if (sagittaAe == 0)
            {
                sagittaAe = (float)values[23];
            }
            PointF ptXi1 = new PointF((float)values[24], (float)values[25]);
            PointF ptXi2 = new PointF((float)values[27], (float)values[28]);
            float sagittaXi = (float)values[26];
            if (sagittaXi == 0)
            {
                sagittaXi = (float)values[29];
            }
            // InnerFlanges and OuterFlanges reuse the drawn edges of side 3 and side 0. Core and
            // AbsolutePosition measure side 1 and side 2 by appending them to curveAngSx after it
            // was drawn, so they do not show. HighestArcRef keeps the drawn edge with the longer
            // chord, side 0 on a tie. Any other value returns the fresh ArcInfo created at the
            // top.
            switch (measureRef)
            {
                case CuttingListMeasureReference.InnerFlanges:
                    arc1Ae = arcAngleSx;
                    break;

                case CuttingListMeasureReference.Core:
                    arc1Ae = ComputeArcEdge(curveAngSx, ptAe1, ptAe2, Math.Abs(sagittaAe), rotAngle, ref pnt, ref lastPoint, scaleFactor, measureRef);
                    break;

                case CuttingListMeasureReference.AbsolutePosition:
                    arc1Ae = ComputeArcEdge(curveAngSx, ptXi1, ptXi2, Math.Abs(sagittaXi), rotAngle, ref pnt, ref lastPoint, scaleFactor, measureRef);
                    break;

                case CuttingListMeasureReference.OuterFlanges:
                    arc1Ae = arcAngleDx;
                    break;

                case CuttingListMeasureReference.HighestArcRef:
                    if (arcAngleSx.Chord > arcAngleDx.Chord)
                    {
                        arc1Ae = arcAngleSx;
                    }
                    else
                    {
                        arc1Ae = arcAngleDx;
                    }
                    break;
            }

            return arc1Ae;
        }
        /// <summary>
        /// Numbers arcs so that arcs with exactly equal RadiusInMm share a label. Groups follow the
        /// order in which each radius first appears, and every member of group n gets "(n)". With
        /// cloneArc, the last member of each group is cloned into the result; without it the result
        /// is empty and only the labels change. Example: radii 50, 80, 50 label the arcs (1), (2),
        /// (1) and return clones of the third and second arcs, in that order.
        /// </summary>
        private static List<ArcInfo> SearchSimilarArcs(bool cloneArc, params ArcInfo[] arcArray)
        {
            List<ArcInfo> arcList = new List<ArcInfo>();
            // Grouping uses exact float equality, so 50.0 and 50.05 form different groups;
            // ComputeArcEdge rounds RadiusInMm to one decimal, which makes close radii fall
            // together.
            var arcGroups = arcArray.GroupBy(arc => arc.RadiusInMm);
            int enum_n = 1;
            foreach (var queryGroup in arcGroups)
            {
                ArcInfo arcRes = new ArcInfo();
                foreach (var queryArc in queryGroup)
                {
                    queryArc.EnumArc = string.Format("({0})", enum_n);
                    arcRes = queryArc;
                }
                if (cloneArc) arcList.Add(arcRes.Clone);
                enum_n++;
            }
            return arcList;
        }
        /// <summary>
        /// Picks one arc out of several. A curved arc replaces the current pick when its Chord is
        /// larger; a straight one replaces it when its Length is larger than the pick's Length,
        /// whether or not the pick is curved. The comparisons start against a fresh ArcInfo, so if
        /// no argument beats its default Chord or Length, the fresh object is returned instead of
        /// any argument.
        /// </summary>
        private static ArcInfo MaxArcChordLength(params ArcInfo[] arcArray)
        {
            ArcInfo maxArc = new ArcInfo();
            foreach (var arc in arcArray)
            {
                if (arc.Chord > maxArc.Chord && !arc.IsStraight)
                {
                    maxArc = arc;
                }
                else if (arc.IsStraight && maxArc.Length < arc.Length)
                {
                    maxArc = arc;
                }
            }
            return maxArc;
        }

        /// <summary>
        /// Handles profiles with three points per side (indices 12 to 47). When side 3's first
        /// segment has no sagitta, each edge is drawn straight onto gr as a line plus an arc, and
        /// nothing is added to the returned list. Otherwise both edges are built as two-segment
        /// paths and the measured side's arcs are reported, merged into one entry when its two
        /// radii are equal.
        /// </summary>
        private static List<ArcInfo> Draw48Case(double[] values, Graphics gr, RectangleF viewBox, SizeF angBoxView, float scaleFactor, CuttingListMeasureReference measureRef)
        {
            List<ArcInfo> lstArcInfo = new List<ArcInfo>();
            // Index 41 is the sagitta of side 3's first segment; CheckTolerance with Equal tests
            // it against zero within the library's tolerance.
            if (MathUtility.CheckTolerance(values[41], 0, ToleranceCheckTypeEnum.Equal))
            {
                float sagitta;

                // Side 3 points sit at indices 39, 42 and 45 and side 0 points at 12, 15 and 18,
                // each followed by its sagitta.
                PointF ptAngSx1 = new PointF((float)values[39], (float)values[40]);
                PointF ptAngSx2 = new PointF((float)values[42], (float)values[43]);
                PointF ptAngSx3 = new PointF((float)values[45], (float)values[46]);

                PointF ptAngDx1 = new PointF((float)values[12], (float)values[13]);
                PointF ptAngDx2 = new PointF((float)values[15], (float)values[16]);
                PointF ptAngDx3 = new PointF((float)values[18], (float)values[19]);

                // Filled by Draw48Case1Edge with each edge's arc apex, for the arc label.
                PointF ptAngSxTextAle = new PointF();
                PointF ptAngDxTextAla = new PointF();

                float profileRealHeight = MathUtility.MaxValue(ptAngSx1.Y, ptAngSx2.Y, ptAngSx3.Y, ptAngDx1.Y, ptAngDx2.Y, ptAngDx3.Y);
                float yStep = (viewBox.Height - profileRealHeight) / 2f;
                // This branch only translates, and the transform stays set on gr, so every later
                // draw and string call in the branch is shifted by it.
                Matrix translateMatrix = new Matrix(1f, 0f, 0f, 1f, (float)angBoxView.Width / 2, yStep);

                gr.Transform = translateMatrix;

                // The side-3 arc takes the second segment's sagitta from index 44; the first
                // segment is drawn as a line by Draw48Case1Edge.
                sagitta = Math.Abs((float)values[44]);
                Draw48Case1Edge(gr, ptAngSx1, ptAngSx2, ptAngSx3, sagitta, EdgeSideEnum.AlettaEsterna, ref ptAngSxTextAle);
                sagitta = Math.Abs((float)values[17]);
                Draw48Case1Edge(gr, ptAngDx1, ptAngDx2, ptAngDx3, sagitta, EdgeSideEnum.AlettaInterna, ref ptAngDxTextAla);

                // The two edges are closed by lines at their first and last points, and a grey
                // separator joins the middle points where line meets arc.
                gr.DrawLine(_pen, ptAngDx1, ptAngSx1);
                gr.DrawLine(_pen, ptAngDx3, ptAngSx3);
                gr.DrawLine(_penSep, ptAngSx2, ptAngDx2);

                // angleDx holds index 10 and angleSx index 11, and the strings cross them over:
                // angDxString shows index 11 and angSxString index 10.
                float angleDx = (float)Math.Round(values[10], 2);
                float angleSx = (float)Math.Round(values[11], 2);
                string angDxString = angleSx.ToString() + "°";
                string angSxString = angleDx.ToString() + "°";
                SizeF angSxStringWidth = gr.MeasureString(angSxString, _fnt);
                SizeF angDxStringWidth = gr.MeasureString(angDxString, _fnt);

                PointF ptSxResult = ptAngDx3;
                PointF ptDxResult = ptAngDx1;
                // Which text goes where depends on which end of side 0 lies further right. The end
                // on the left has its x replaced by 1 mm in printer points, then both texts move
                // left by half a measured string width, keeping the y of their end points.
                if (ptSxResult.X > ptDxResult.X)
                {
                    ptDxResult.X = FppUtility.ConvertMmToPrinterResPoints(1f);
                    ptDxResult.X -= angSxStringWidth.Width / 2;
                    ptSxResult.X -= angDxStringWidth.Width / 2;
                }
                else
                {
                    ptSxResult.X = FppUtility.ConvertMmToPrinterResPoints(1f);
                    ptSxResult.X -= angSxStringWidth.Width / 2;
                    ptDxResult.X -= angSxStringWidth.Width / 2;
                }

                SizeF arcEnumOffset = gr.MeasureString("(1)", _fnt);
                float arcEnumXStep = arcEnumOffset.Width / 2;
                float arcEnumYStep = arcEnumOffset.Height / 2;

                // The straight-part label goes at the average of the midpoints of the two first
                // segments, and the arc label between the apex points returned by Draw48Case1Edge;
                // both are then moved by half the label size to centre them.
                PointF pt1ArcEnum = new PointF((ptAngDx1.X + ptAngDx2.X) / 2, (ptAngDx1.Y + ptAngDx2.Y) / 2);
                PointF pt2ArcEnum = new PointF((ptAngSx1.X + ptAngSx2.X) / 2, (ptAngSx1.Y + ptAngSx2.Y) / 2);
                PointF ptArcEnum = new PointF((pt1ArcEnum.X + pt2ArcEnum.X) / 2, (pt1ArcEnum.Y + pt2ArcEnum.Y) / 2);
                PointF ptArcEnumSx = new PointF((ptAngSxTextAle.X + ptAngDxTextAla.X) / 2, (ptAngSxTextAle.Y + ptAngDxTextAla.Y) / 2);

                ptArcEnumSx.X -= arcEnumXStep; ptArcEnumSx.Y -= arcEnumYStep;
                ptArcEnum.X -= arcEnumXStep; ptArcEnum.Y -= arcEnumYStep;

                // If side 3's middle point lies right of its last point, the arc gets (1) and the
                // straight part (2); otherwise the other way round.
                if (ptAngSx2.X > ptAngSx3.X)
                {
                    gr.DrawString("(1)", _fnt, _brushEnumArc, ptArcEnumSx);
                    gr.DrawString("(2)", _fnt, _brushEnumArc, ptArcEnum);
                }
                else
                {
                    gr.DrawString("(1)", _fnt, _brushEnumArc, ptArcEnum);
                    gr.DrawString("(2)", _fnt, _brushEnumArc, ptArcEnumSx);
                }

                gr.DrawString(angDxString, _fnt, Brushes.Black, ptSxResult);
                gr.DrawString(angSxString, _fnt, Brushes.Black, ptDxResult);
            }
            else
            {
                // 4 archi
                GraphicsPath profile = new GraphicsPath();
                GraphicsPath curveDx = new GraphicsPath();
                GraphicsPath curveSx = new GraphicsPath();
                GraphicsPath ptermLineSep = new GraphicsPath();
                GraphicsPath enumLineAe = new GraphicsPath();
                GraphicsPath enumLineSb = new GraphicsPath();
                GraphicsPath enumLineSx = new GraphicsPath();
                GraphicsPath enumLineSe = new GraphicsPath();

                // Same point indices as the branch above, but every segment here goes through
                // ComputeArcEdge, with side 3 built into curveDx and side 0 into curveSx.
                PointF ptAngSx1 = new PointF((float)values[39], (float)values[40]);
                PointF ptAngSx2 = new PointF((float)values[42], (float)values[43]);
                PointF ptAngSx3 = new PointF((float)values[45], (float)values[46]);
                PointF ptAngDx1 = new PointF((float)values[12], (float)values[13]);
                PointF ptAngDx2 = new PointF((float)values[15], (float)values[16]);
                PointF ptAngDx3 = new PointF((float)values[18], (float)values[19]);

                float profileRealHeight = MathUtility.MaxValue(ptAngSx1.Y, ptAngSx2.Y, ptAngSx3.Y, ptAngDx1.Y, ptAngDx2.Y, ptAngDx3.Y);

                float yStep = (viewBox.Height - profileRealHeight) / 2f;
                // Flip matrix: y becomes profileRealHeight + yStep - y, so with height 60 and
                // yStep 20 a point at y 0 lands at 80 and one at y 60 at 20. It is kept only when
                // rotAngle ends up -90.
                Matrix translateMatrix = new Matrix(1f, 0f, 0f, -1f, (float)angBoxView.Width / 2, profileRealHeight + yStep);
                PointF ptEnumAe = new PointF();
                PointF ptOriginAe = new PointF();
                PointF ptEnumSx = new PointF();
                PointF ptOriginSx = new PointF();
                PointF ptEnumSb = new PointF();
                PointF ptOriginSb = new PointF();
                PointF ptEnumSe = new PointF();
                PointF ptOriginSe = new PointF();
                float rotAngle = 90f;

                // When side 3's middle point has a larger y than both its ends, the arcs use
                // rotation -90 in ComputeArcEdge, and the outline is then shown flipped.
                if ((ptAngSx2.Y > ptAngSx3.Y) && (ptAngSx2.Y > ptAngSx1.Y))
                {
                    rotAngle = -90f;
                }
                PointF pointLeft = new PointF();
                PointF pointRight = new PointF();
                float sagittaAngDx = Math.Abs((float)values[41]);
                // pointRight and pointLeft are the path ends after each edge's first segment; the
                // separator between the two segments joins them.
                ArcInfo arc1Ae = ComputeArcEdge(curveDx, ptAngSx1, ptAngSx2, sagittaAngDx, rotAngle, ref ptEnumAe, ref ptOriginAe, scaleFactor, CuttingListMeasureReference.InnerFlanges);
                float sagittaSb1 = Math.Abs((float)values[44]);
                pointRight = curveDx.GetLastPoint();
                ArcInfo arc1Sb = ComputeArcEdge(curveDx, ptAngSx2, ptAngSx3, sagittaSb1, rotAngle, ref ptEnumSb, ref ptOriginSb, scaleFactor, CuttingListMeasureReference.InnerFlanges);
                float sagittaAngSx = Math.Abs((float)values[14]);
                ArcInfo arc1Sx = ComputeArcEdge(curveSx, ptAngDx1, ptAngDx2, sagittaAngSx, rotAngle, ref ptEnumSx, ref ptOriginSx, scaleFactor, CuttingListMeasureReference.OuterFlanges);
                float sagittaSb2 = Math.Abs((float)values[17]);
                pointLeft = curveSx.GetLastPoint();
                ArcInfo arc1Se = ComputeArcEdge(curveSx, ptAngDx2, ptAngDx3, sagittaSb2, rotAngle, ref ptEnumSe, ref ptOriginSe, scaleFactor, CuttingListMeasureReference.OuterFlanges);

                // Closing lines join the edges' last points and then, in a new figure, their first
                // points.
                curveDx.AddLine(curveDx.PathPoints[curveDx.PointCount - 1], curveSx.PathPoints[curveSx.PointCount - 1]);
                profile.AddPath(curveDx, false);
                curveSx.StartFigure();
                curveSx.AddLine(curveDx.PathPoints[0], curveSx.PathPoints[0]);
                profile.AddPath(curveSx, false);
                ptermLineSep.AddLine(pointLeft, pointRight);
                // Without the flip, the plain translation from the branch above is used.
                if (rotAngle == 90f)
                {
                    translateMatrix = new Matrix(1f, 0f, 0f, 1f, (float)angBoxView.Width / 2, yStep);
                }
                // Here the path points themselves are moved and gr.Transform is left alone, so
                // everything drawn afterwards uses transformed coordinates.
                profile.Transform(translateMatrix);
                ptermLineSep.Transform(translateMatrix);
                // Each label point is placed on a short line from its segment's chord midpoint and
                // transformed with it. The line's last point is the transformed label point, since
                // only that end point is read back.
                enumLineAe.AddLine(ptOriginAe, ptEnumAe);
                enumLineSx.AddLine(ptOriginSx, ptEnumSx);
                enumLineAe.Transform(translateMatrix);
                enumLineSx.Transform(translateMatrix);
                ptEnumAe = enumLineAe.GetLastPoint();
                ptEnumSx = enumLineSx.GetLastPoint();
                enumLineSb.AddLine(ptOriginSb, ptEnumSb);
                enumLineSe.AddLine(ptOriginSe, ptEnumSe);
                enumLineSb.Transform(translateMatrix);
                enumLineSe.Transform(translateMatrix);
                ptEnumSb = enumLineSb.GetLastPoint();
                ptEnumSe = enumLineSe.GetLastPoint();

                gr.DrawPath(_pen, profile);

                float arcEnumXStep;
                float arcEnumYStep;
                ViewBoxEnumArc(gr, out arcEnumXStep, out arcEnumYStep);
                // resPtDx sits between the label points of the two first segments and resPtSx
                // between those of the second segments; both are shifted to centre the text.
                PointF resPtDx = new PointF((ptEnumAe.X + ptEnumSx.X) / 2, (ptEnumAe.Y + ptEnumSx.Y) / 2);
                PointF resPtSx = new PointF((ptEnumSb.X + ptEnumSe.X) / 2, (ptEnumSb.Y + ptEnumSe.Y) / 2);
                resPtDx.X -= arcEnumXStep; resPtDx.Y -= arcEnumYStep;
                resPtSx.X -= arcEnumXStep; resPtSx.Y -= arcEnumYStep;

                // The angle anchors are the bottom corners of the transformed outline's bounding
                // box, as in Draw36ArcCase.
                float boundingBoxMaxWidth = profile.PathPoints.Max(pt => pt.X);
                float boundingBoxMaxHeight = profile.PathPoints.Max(pt => pt.Y);
                float boundingBoxMinWidth = profile.PathPoints.Min(pt => pt.X);

                PointF ptNoEnumMinMm = new PointF(boundingBoxMinWidth, boundingBoxMaxHeight);
                PointF ptNoEnumMaxMm = new PointF(boundingBoxMaxWidth, boundingBoxMaxHeight);
                float angSx = (float)Math.Round(values[10], 2);
                float angDx = (float)Math.Round(values[11], 2);

                DrawAngleString(gr, angSx, angDx, ptNoEnumMinMm, ptNoEnumMaxMm);

                // Side 2 (indices 30 to 38) and side 1 (21 to 29) are read only for the reference
                // cases that measure them.
                PointF ptSide2First = new PointF((float)values[30], (float)values[31]);
                PointF ptSide2Middle = new PointF((float)values[33], (float)values[34]);
                PointF ptSide2Last = new PointF((float)values[36], (float)values[37]);
                float sagittaSide2First = Math.Abs((float)values[32]);
                float sagittaSide2Second = Math.Abs((float)values[35]);
                PointF ptSide1First = new PointF((float)values[21], (float)values[22]);
                PointF ptSide1Middle = new PointF((float)values[24], (float)values[25]);
                PointF ptSide1Last = new PointF((float)values[27], (float)values[28]);
                float sagittaSide1First = Math.Abs((float)values[23]);
                float sagittaSide1Second = Math.Abs((float)values[26]);

                ArcInfo arc2Ae = new ArcInfo(), arc2Sb = new ArcInfo(), arc2Sx = new ArcInfo(), arc2Se = new ArcInfo();
                bool arcEnumDone = false;

                // In each case, two segments with equal RadiusInMm are reported as one welded
                // entry. ComputeNewWeldedArc draws its (1) label on the drawn edges, and the
                // entry's chord becomes the end-to-end distance converted to mm with scaleFactor
                // and rounded to 0.1. Unequal radii give two entries.
                switch (measureRef)
                {
                    case CuttingListMeasureReference.InnerFlanges:
                        // InnerFlanges measures side 3, whose arcs are already drawn.
                        if (arc1Ae.RadiusInMm == arc1Sb.RadiusInMm)
                        {
                            float newChord = 0f;
                            ComputeNewWeldedArc(gr, scaleFactor, measureRef, ptAngSx1, ptAngSx3, ptAngDx1, ptAngDx3, translateMatrix, rotAngle, arc1Ae, arc1Sx, arcEnumXStep, arcEnumYStep,
                                                ref arcEnumDone, ref newChord, "(1)");
                            arc1Ae.Chord = (float)Math.Round(FppUtility.ConvertPrinterResToMm(Vector.Distance(ptAngSx1, ptAngSx3), scaleFactor), 1);
                            lstArcInfo.Add(arc1Ae);
                        }
                        else
                        {
                            lstArcInfo.Add(arc1Ae);
                            lstArcInfo.Add(arc1Sb);
                        }
                        break;

                    case CuttingListMeasureReference.AbsolutePosition:
                        // AbsolutePosition appends side 2's arcs to curveDx after it was drawn, so
                        // they are measured but not shown. The label points passed in are
                        // overwritten, but resPtDx and resPtSx were already taken from them.
                        arc2Ae = ComputeArcEdge(curveDx, ptSide2First, ptSide2Middle, sagittaSide2First, rotAngle, ref ptEnumAe, ref ptOriginAe, scaleFactor, measureRef);
                        arc2Sb = ComputeArcEdge(curveDx, ptSide2Middle, ptSide2Last, sagittaSide2Second, rotAngle, ref ptEnumSb, ref ptOriginSb, scaleFactor, measureRef);
                        if (arc2Ae.RadiusInMm == arc2Sb.RadiusInMm)
                        {
                            // The entry is added before its chord is changed. ArcInfo is a class,
                            // since list entries are assigned to further down, so the list sees
                            // the new chord.
                            lstArcInfo.Add(arc2Ae);
                            float newChord = 0f;
                            ComputeNewWeldedArc(gr, scaleFactor, measureRef, ptAngSx1, ptAngSx3, ptAngDx1, ptAngDx3, translateMatrix, rotAngle, arc1Ae, arc1Sx, arcEnumXStep, arcEnumYStep,
                                                ref arcEnumDone, ref newChord, "(1)");
                            arc2Ae.Chord = (float)Math.Round(FppUtility.ConvertPrinterResToMm(Vector.Distance(ptSide2First, ptSide2Last), scaleFactor), 1);
                        }
                        else
                        {
                            lstArcInfo.Add(arc2Ae);
                            lstArcInfo.Add(arc2Sb);
                        }
                        break;

                    case CuttingListMeasureReference.Core:
                        // Core does the same with side 1.
                        arc2Sx = ComputeArcEdge(curveDx, ptSide1First, ptSide1Middle, sagittaSide1First, rotAngle, ref ptEnumAe, ref ptOriginAe, scaleFactor, measureRef);
                        arc2Se = ComputeArcEdge(curveDx, ptSide1Middle, ptSide1Last, sagittaSide1Second, rotAngle, ref ptEnumSb, ref ptOriginSb, scaleFactor, measureRef);
                        if (arc2Sx.RadiusInMm == arc2Se.RadiusInMm)
                        {
                            lstArcInfo.Add(arc2Sx);
                            float newChord = 0f;
                            ComputeNewWeldedArc(gr, scaleFactor, measureRef, ptAngSx1, ptAngSx3, ptAngDx1, ptAngDx3, translateMatrix, rotAngle, arc1Ae, arc1Sx, arcEnumXStep, arcEnumYStep,
                                                ref arcEnumDone, ref newChord, "(1)");
                            arc2Sx.Chord = (float)Math.Round(FppUtility.ConvertPrinterResToMm(Vector.Distance(ptSide1First, ptSide1Last), scaleFactor), 1);
                        }
                        else
                        {
                            lstArcInfo.Add(arc2Sx);
                            lstArcInfo.Add(arc2Se);
                        }
                        break;

                    case CuttingListMeasureReference.OuterFlanges:
                        // OuterFlanges measures side 0, which is also already drawn.
                        if (arc1Sx.RadiusInMm == arc1Se.RadiusInMm)
                        {
                            lstArcInfo.Add(arc1Sx);
                            float newChord = 0f;
                            ComputeNewWeldedArc(gr, scaleFactor, measureRef, ptAngSx1, ptAngSx3, ptAngDx1, ptAngDx3, translateMatrix, rotAngle, arc1Ae, arc1Sx, arcEnumXStep, arcEnumYStep,
                                                ref arcEnumDone, ref newChord, "(1)");
                            arc1Sx.Chord = (float)Math.Round(FppUtility.ConvertPrinterResToMm(Vector.Distance(ptAngDx1, ptAngDx3), scaleFactor), 1);
                        }
                        else
                        {
                            lstArcInfo.Add(arc1Sx);
                            lstArcInfo.Add(arc1Se);
                        }
                        break;

                    case CuttingListMeasureReference.HighestArcRef:
                        // HighestArcRef computes all four sides and uses MaxArcChordLength to
                        // pick, separately for the first and the second segment position, the
                        // entry with the longest chord or straight length.
                        arc2Sx = ComputeArcEdge(curveDx, ptSide1First, ptSide1Middle, sagittaSide1First, rotAngle, ref ptEnumAe, ref ptOriginAe, scaleFactor, measureRef);
                        arc2Se = ComputeArcEdge(curveDx, ptSide1Middle, ptSide1Last, sagittaSide1Second, rotAngle, ref ptEnumSb, ref ptOriginSb, scaleFactor, measureRef);
                        arc2Ae = ComputeArcEdge(curveDx, ptSide2First, ptSide2Middle, sagittaSide2First, rotAngle, ref ptEnumAe, ref ptOriginAe, scaleFactor, measureRef);
                        arc2Sb = ComputeArcEdge(curveDx, ptSide2Middle, ptSide2Last, sagittaSide2Second, rotAngle, ref ptEnumSb, ref ptOriginSb, scaleFactor, measureRef);
                        ArcInfo maxChordArcInitial = MaxArcChordLength(arc1Ae, arc1Sx, arc2Ae, arc2Sx);
                        ArcInfo maxChordArcFinal = MaxArcChordLength(arc1Sb, arc1Se, arc2Sb, arc2Se);
                        // Welding is decided by side 3's radii alone; the welded entry takes
                        // newChord, the larger of the two edges' end-to-end chords from
                        // ComputeNewWeldedArc.
                        if (arc1Ae.RadiusInMm == arc1Sb.RadiusInMm)
                        {
                            float newChord = 0f;
                            ComputeNewWeldedArc(gr, scaleFactor, measureRef, ptAngSx1, ptAngSx3, ptAngDx1, ptAngDx3, translateMatrix, rotAngle, arc1Ae, arc1Sx, arcEnumXStep, arcEnumYStep,
                                                ref arcEnumDone, ref newChord, "(1)");
                            maxChordArcInitial.Chord = newChord;
                            lstArcInfo.Add(maxChordArcInitial);
                            maxChordArcInitial.EnumArc = "(1)";
                        }
                        else
                        {
                            lstArcInfo.Add(maxChordArcInitial);
                            lstArcInfo.Add(maxChordArcFinal);
                        }
                        break;
                }
                // When no weld placed its label, both labels are drawn here and copied into the
                // list's EnumArc fields; under rotation -90 the numbering is reversed to match the
                // flipped outline. Each of the five handled cases adds at least one entry, and the
                // second entry is labelled only if present.
                if (!arcEnumDone)
                {
                    if (rotAngle == 90)
                    {
                        gr.DrawString("(1)", _fnt, _brushEnumArc, resPtDx);
                        lstArcInfo[0].EnumArc = "(1)";
                        gr.DrawString("(2)", _fnt, _brushEnumArc, resPtSx);
                        if (lstArcInfo.Count > 1) lstArcInfo[1].EnumArc = "(2)";
                    }
                    else
                    {
                        gr.DrawString("(2)", _fnt, _brushEnumArc, resPtDx);
                        lstArcInfo[0].EnumArc = "(2)";
                        gr.DrawString("(1)", _fnt, _brushEnumArc, resPtSx);
                        if (lstArcInfo.Count > 1) lstArcInfo[1].EnumArc = "(1)";
                    }
                    // The separator between the two segments is drawn only while arcEnumDone is
                    // still false.
                    gr.DrawPath(_penSep, ptermLineSep);
                }
            }
            return lstArcInfo;
        }
        /// <summary>
        /// Places one label for two neighbouring segments treated as a single arc from pt1 to pt3
        /// on each edge. It keeps the first arc's radius and derives the sagitta the joined chord
        /// would need, and chord receives the larger of the two edges' end-to-end distances in mm,
        /// rounded to 0.1. When the radius cannot span the chord, the label falls back to the
        /// midpoint of the first two ptNewEnumArcRef points, if at least two were given.
        /// </summary>
        private static void ComputeNewWeldedArc(Graphics gr, float scaleFactor, CuttingListMeasureReference measureRef, PointF pt1Xe, PointF pt3Xe, PointF pt1Xi, PointF pt3Xi, Matrix matrix, float rotAngle, ArcInfo arcInfo1Xe, ArcInfo arcInfo1Xi,
            float enumArcXStep, float enumArcYStep, ref bool arcEnumDone, ref float chord, string arcEnum, params PointF[] ptNewEnumArcRef)
        {
            float ptDistXe = Vector.Distance(pt1Xe, pt3Xe);
            // Sagitta for radius R and chord d is R - sqrt(R² - (d/2)²): R 50 and d 60 give 50 -
            // 40 = 10. If d/2 exceeds R, Math.Sqrt of the negative value returns NaN.
            float spanXe = arcInfo1Xe.RadiusInPrinterRes - (float)Math.Sqrt(Math.Pow(arcInfo1Xe.RadiusInPrinterRes, 2) - Math.Pow(0.5 * ptDistXe, 2));
            float ptDistXi = Vector.Distance(pt1Xi, pt3Xi);
            float spanXi = arcInfo1Xi.RadiusInPrinterRes - (float)Math.Sqrt(Math.Pow(arcInfo1Xi.RadiusInPrinterRes, 2) - Math.Pow(0.5 * ptDistXi, 2));
            // Both chords are converted with scaleFactor and rounded before Max, so the larger of
            // the two rounded mm values is kept.
            chord = Math.Max((float)Math.Round(FppUtility.ConvertPrinterResToMm(ptDistXe, scaleFactor), 1), (float)Math.Round(FppUtility.ConvertPrinterResToMm(ptDistXi, scaleFactor), 1));
            PointF resPt = new PointF();
            if (float.IsNaN(spanXe))
            {
                // With fewer than two reference points, resPt stays at (0, 0) before the centring
                // shift, and arcEnumDone is left as it was.
                if (ptNewEnumArcRef != null)
                {
                    if (ptNewEnumArcRef.Length > 1)
                    {
                        resPt = new PointF((ptNewEnumArcRef[0].X + ptNewEnumArcRef[1].X) / 2, (ptNewEnumArcRef[0].Y + ptNewEnumArcRef[1].Y) / 2);
                    }
                }
            }
            else
            {
                GraphicsPath curve = new GraphicsPath();
                GraphicsPath ptFirstLineSep = new GraphicsPath();
                GraphicsPath ptSecondLineSep = new GraphicsPath();
                PointF pt1Az1 = new PointF();
                PointF pt2Az1 = new PointF();
                PointF pt1Az2 = new PointF();
                PointF pt2Az2 = new PointF();

                // ComputeArcEdge is used here for its label points: pt1Az1 and pt1Az2 receive each
                // joined arc's apex, and pt2Az1 and pt2Az2 its chord midpoint.
                ComputeArcEdge(curve, pt1Xe, pt3Xe, spanXe, rotAngle, ref pt1Az1, ref pt2Az1, scaleFactor, measureRef);
                ComputeArcEdge(curve, pt1Xi, pt3Xi, spanXi, rotAngle, ref pt1Az2, ref pt2Az2, scaleFactor, measureRef);
                ptFirstLineSep.AddLine(pt2Az1, pt1Az1);
                ptSecondLineSep.AddLine(pt2Az2, pt1Az2);
                // The apex points are still in profile units, so each is moved with the caller's
                // matrix through a line whose last point is read back.
                ptFirstLineSep.Transform(matrix);
                ptSecondLineSep.Transform(matrix);
                pt1Az1 = ptFirstLineSep.GetLastPoint();
                pt1Az2 = ptSecondLineSep.GetLastPoint();
                // The label goes midway between the two edges' apex points.
                resPt = new PointF((pt1Az1.X + pt1Az2.X) / 2, (pt1Az1.Y + pt1Az2.Y) / 2);
                curve.Transform(matrix);
                // Tells the caller that this label has been drawn, so the per-segment labels and
                // separator are skipped.
                arcEnumDone = true;
            }
            // Shifting by half the label size centres the text on resPt, since DrawString treats
            // the point as the text's top-left corner.
            resPt.X -= enumArcXStep;
            resPt.Y -= enumArcYStep;
            gr.DrawString(arcEnum, _fnt, _brushEnumArc, resPt);
        }
        /// <summary>
        /// Returns half the width and half the height of "(1)" in the shared font; subtracting them
        /// from a point centres a label there.
        /// </summary>
        private static void ViewBoxEnumArc(Graphics gr, out float enumArcXStep, out float enumArcYStep)
        {
            SizeF arcEnumOffset = gr.MeasureString("(1)", _fnt);
            enumArcXStep = arcEnumOffset.Width / 2;
            enumArcYStep = arcEnumOffset.Height / 2;
        }

        /// <summary>
        /// Handles four points per side (indices 12 to 59). Each edge gets three segments, two
        /// separators mark the joins, and OptimizeArcEdgeCase60 uses side 3's radii to decide which
        /// neighbours are welded and how arcs are labelled and listed. The draw direction depends
        /// on whether side 3 starts right of where it ends, and it flips both the label order and
        /// the angle texts.
        /// </summary>
        private static List<ArcInfo> Draw60ArcCase(double[] values, Graphics gr, RectangleF viewBox, SizeF angBoxView, float scaleFactor, CuttingListMeasureReference measureRef)
        {
            List<ArcInfo> lstArcInfo = new List<ArcInfo>();

            GraphicsPath profile = new GraphicsPath();
            GraphicsPath curveSx = new GraphicsPath();
            GraphicsPath curveDx = new GraphicsPath();
            GraphicsPath ptFirstLineSep = new GraphicsPath();
            GraphicsPath ptSecondLineSep = new GraphicsPath();

            // Side 3 (indices 48 to 59) is read from its first point as ptSb2, ptSb1, ptSx2,
            // ptSx1, and side 0 (12 to 23) as ptAngSx1, ptAngSx2, ptAngDx1, ptAngDx2. Each point's
            // third value is the sagitta of the segment starting there, so the last points carry
            // none.
            PointF ptSb2 = new PointF((float)values[48], (float)values[49]);
            float sagittaSb2 = Math.Abs((float)values[50]);
            PointF ptSb1 = new PointF((float)values[51], (float)values[52]);
            float sagittaSb1 = Math.Abs((float)values[53]);
            PointF ptSx2 = new PointF((float)values[54], (float)values[55]);
            float sagittaSx2 = Math.Abs((float)values[56]);
            PointF ptSx1 = new PointF((float)values[57], (float)values[58]);
            PointF ptAngSx1 = new PointF((float)values[12], (float)values[13]);
            float sagittaAngSx1 = Math.Abs((float)values[14]);
            PointF ptAngSx2 = new PointF((float)values[15], (float)values[16]);
            float sagittaAngSx2 = Math.Abs((float)values[17]);
            PointF ptAngDx1 = new PointF((float)values[18], (float)values[19]);
            float sagittaAngDx1 = Math.Abs((float)values[20]);
            PointF ptAngDx2 = new PointF((float)values[21], (float)values[22]);

            float profileRealHeight = MathUtility.MaxValue(ptSb2.Y, ptSb1.Y, ptSx2.Y, ptSx1.Y, ptAngSx1.Y, ptAngSx2.Y, ptAngDx1.Y, ptAngDx2.Y);
            float yStep = (viewBox.Height - profileRealHeight) / 2f;
            Matrix translateMatrix = new Matrix(1f, 0f, 0f, 1f, (float)angBoxView.Width / 2, yStep);
            PointF ptSb2Left = new PointF();
            PointF ptSb2Right = new PointF();
            PointF ptAngSx1Left = new PointF();
            PointF ptAngSx1Right = new PointF();
            PointF ptSb1Left = new PointF();
            PointF ptSb1Right = new PointF();
            PointF ptAngSx2Left = new PointF();
            PointF ptAngSx2Right = new PointF();
            PointF ptSx2Left = new PointF();
            PointF ptSx2Right = new PointF();
            PointF ptAngDx1Left = new PointF();
            PointF ptAngDx1Right = new PointF();
            PointF lastPtAngSx1 = new PointF();
            PointF lastPtSb2 = new PointF();
            PointF lastPtAngSx2 = new PointF();
            PointF lastPtSb1 = new PointF();

            // Default rotation; it changes to -90 below in one layout only.
            float rotAngle = 90f;
            ArcDrawDirection arcDrawDirection = ArcDrawDirection.LeftToRight;
            // RightToLeft when side 3's first point lies right of its last point.
            if (ptSb2.X > ptSx1.X)
            {
                arcDrawDirection = ArcDrawDirection.RightToLeft;
            }
            // Rotation -90 needs right-to-left plus y increasing over side 3's first segment and
            // decreasing over its last; arc centres then fall on the other side of each chord, and
            // the outline is flipped below.
            if (ptSb2.X > ptSx1.X && ptSb2.Y < ptSb1.Y && ptSx1.Y < ptSx2.Y)
            {
                rotAngle = -90f;
            }
            // The first two segments of each edge use rotAngle; the path end after each one is
            // stored so the separators can join the inner and outer joints.
            ArcInfo arcSb2 = ComputeArcEdge(curveSx, ptSb2, ptSb1, sagittaSb2, rotAngle, ref ptSb2Left, ref ptSb2Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb2 = curveSx.GetLastPoint();
            ArcInfo arcSb1 = ComputeArcEdge(curveSx, ptSb1, ptSx2, sagittaSb1, rotAngle, ref ptSb1Left, ref ptSb1Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb1 = curveSx.GetLastPoint();
            ArcInfo arcAngSx1 = ComputeArcEdge(curveDx, ptAngSx1, ptAngSx2, sagittaAngSx1, rotAngle, ref ptAngSx1Left, ref ptAngSx1Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngSx1 = curveDx.GetLastPoint();
            ArcInfo arcAngSx2 = ComputeArcEdge(curveDx, ptAngSx2, ptAngDx1, sagittaAngSx2, rotAngle, ref ptAngSx2Left, ref ptAngSx2Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngSx2 = curveDx.GetLastPoint();
            float halfWidth = viewBox.Width / 2;
            float halfHeight = viewBox.Height / 2;
            // The third segments can use a different rotation. When both of side 3's last points
            // lie on the same side of half the view width, ptSx2.Y is below half the height and
            // ptSx1.Y above it, lastRotAngle becomes -90.
            float lastRotAngle = rotAngle;
            if ((ptSx2.X > halfWidth && ptSx1.X > halfWidth) || (ptSx2.X < halfWidth && ptSx1.X < halfWidth))
            {
                if (ptSx2.Y < halfHeight && ptSx1.Y > halfHeight)
                {
                    lastRotAngle = -90f;
                }
            }
            // The first separator joins the ends of the first segments and the second separator
            // the ends of the second segments.
            ptFirstLineSep.AddLine(lastPtSb2, lastPtAngSx1);
            ptSecondLineSep.AddLine(lastPtSb1, lastPtAngSx2);
            ArcInfo arcSx2 = ComputeArcEdge(curveSx, ptSx2, ptSx1, sagittaSx2, lastRotAngle, ref ptSx2Left, ref ptSx2Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            ArcInfo arcAngDx1 = ComputeArcEdge(curveDx, ptAngDx1, ptAngDx2, sagittaAngDx1, lastRotAngle, ref ptAngDx1Left, ref ptAngDx1Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            // Closes the outline between the two edges' last points and, in a new figure, between
            // their first points.
            curveSx.AddLine(curveSx.PathPoints[curveSx.PointCount - 1], curveDx.PathPoints[curveDx.PointCount - 1]);
            profile.AddPath(curveSx, false);
            curveDx.StartFigure();
            curveDx.AddLine(curveSx.PathPoints[0], curveDx.PathPoints[0]);
            profile.AddPath(curveDx, false);

            // Flip as in Draw48Case: y becomes profileRealHeight + yStep - y.
            if (rotAngle == -90f)
            {
                translateMatrix = new Matrix(1f, 0f, 0f, -1f, angBoxView.Width / 2, profileRealHeight + yStep);
            }
            profile.Transform(translateMatrix);
            ptFirstLineSep.Transform(translateMatrix);
            ptSecondLineSep.Transform(translateMatrix);
            gr.DrawPath(_pen, profile);

            // GetArcEnumPoint returns its second point transformed and ignores the first, so
            // passing the inner segment's origin for an outer point gives the same result as
            // passing that point's own origin.
            ptSb2Left = GetArcEnumPoint(ptSb2Right, ptSb2Left, translateMatrix);
            // PointEnumArc stores the transformed label point before centring;
            // OptimizeArcEdgeCase60 may replace it with the centred combined point.
            arcSb2.PointEnumArc = ptSb2Left;
            ptAngSx1Left = GetArcEnumPoint(ptSb2Right, ptAngSx1Left, translateMatrix);
            arcAngSx1.PointEnumArc = ptAngSx1Left;
            ptSb1Left = GetArcEnumPoint(ptSb1Right, ptSb1Left, translateMatrix);
            arcSb1.PointEnumArc = ptSb1Left;
            ptAngSx2Left = GetArcEnumPoint(ptSb1Right, ptAngSx2Left, translateMatrix);
            arcAngSx2.PointEnumArc = ptAngSx2Left;
            ptSx2Left = GetArcEnumPoint(ptSx2Right, ptSx2Left, translateMatrix);
            arcSx2.PointEnumArc = ptSx2Left;
            ptAngDx1Left = GetArcEnumPoint(ptSx2Right, ptAngDx1Left, translateMatrix);
            arcAngDx1.PointEnumArc = ptAngDx1Left;

            float xViewBoxStep;
            float yViewBoxStep;
            ViewBoxEnumArc(gr, out xViewBoxStep, out yViewBoxStep);

            // Each combined label point comes from Vector.MedianOnHypotenuse of an inner and an
            // outer label point and is then centred with the half-size offset; arcEnum1 to
            // arcEnum3 belong to the first to third segments.
            PointF arcEnum1 = Vector.MedianOnHypotenuse(ptSb2Left, ptAngSx1Left);
            arcEnum1.X -= xViewBoxStep; arcEnum1.Y -= yViewBoxStep;
            PointF arcEnum2 = Vector.MedianOnHypotenuse(ptSb1Left, ptAngSx2Left);
            arcEnum2.X -= xViewBoxStep; arcEnum2.Y -= yViewBoxStep;
            PointF arcEnum3 = Vector.MedianOnHypotenuse(ptSx2Left, ptAngDx1Left);
            arcEnum3.X -= xViewBoxStep; arcEnum3.Y -= yViewBoxStep;

            // The angle anchors are the bottom corners of the drawn outline's bounding box.
            float boundingBoxMaxWidthArc1_2 = profile.PathPoints.Max(pt => pt.X);
            float boundingBoxMaxHeightArc1_2 = profile.PathPoints.Max(pt => pt.Y);
            float boundingBoxMinWidthArc1_2 = profile.PathPoints.Min(pt => pt.X);
            PointF ptAngTextOffsetLeft = new PointF(boundingBoxMinWidthArc1_2, boundingBoxMaxHeightArc1_2);
            PointF ptAngTextOffsetRight = new PointF(boundingBoxMaxWidthArc1_2, boundingBoxMaxHeightArc1_2);

            float angleSx = (float)Math.Round(values[10], 2);
            float angleDx = (float)Math.Round(values[11], 2);

            // Side 2 (indices 36 to 47) feeds the AbsolutePosition case and side 1 (24 to 35) the
            // Core case.
            PointF ptAbsRef1 = new PointF((float)values[36], (float)values[37]);
            PointF ptAbsRef2 = new PointF((float)values[39], (float)values[40]);
            PointF ptAbsRef3 = new PointF((float)values[42], (float)values[43]);
            PointF ptAbsRef4 = new PointF((float)values[45], (float)values[46]);
            float sagittaAbsRef1 = Math.Abs((float)values[38]);
            float sagittaAbsRef2 = Math.Abs((float)values[41]);
            float sagittaAbsRef3 = Math.Abs((float)values[44]);
            PointF ptCore1 = new PointF((float)values[24], (float)values[25]);
            PointF ptCore2 = new PointF((float)values[27], (float)values[28]);
            PointF ptCore3 = new PointF((float)values[30], (float)values[31]);
            PointF ptCore4 = new PointF((float)values[33], (float)values[34]);
            float sagittaCore1 = Math.Abs((float)values[26]);
            float sagittaCore2 = Math.Abs((float)values[29]);
            float sagittaCore3 = Math.Abs((float)values[32]);

            ArcInfo arcAbsRef1 = new ArcInfo(), arcAbsRef2 = new ArcInfo(), arcAbsRef3 = new ArcInfo();
            ArcInfo arcCore1 = new ArcInfo(), arcCore2 = new ArcInfo(), arcCore3 = new ArcInfo();
            // Filled by OptimizeArcEdgeCase60 when labels must be drawn per arc, and read by
            // ArcEnumeration below.
            ArcInfo[] arcEnumArray = new ArcInfo[3];
            ArcInfo[] measureRefArcArray;
            bool arcEnumDone = false;

            // Every case passes the same drawn side-3 and side-0 ArcInfo objects for the welding
            // tests and differs only in measureRefArcArray, whose arcs supply the reported chords
            // and radii: side 3 for InnerFlanges, side 2 for AbsolutePosition, side 1 for Core and
            // side 0 for OuterFlanges.
            switch (measureRef)
            {
                case CuttingListMeasureReference.InnerFlanges:
                    measureRefArcArray = new ArcInfo[] { arcSb2, arcSb1, arcSx2 };
                    OptimizeArcEdgeCase60(gr, scaleFactor, measureRef, ref lstArcInfo, ptFirstLineSep, ptSecondLineSep, ref ptSb2, ref ptSb1, ref ptSx2, ref ptSx1, ref ptAngSx1, ref ptAngSx2, ref ptAngDx1, ref ptAngDx2,
                                           translateMatrix, rotAngle, arcDrawDirection, arcSb2, arcSb1, arcAngSx1, arcAngSx2, arcSx2, xViewBoxStep, yViewBoxStep, ref arcEnum1, ref arcEnum2,
                                           ref arcEnum3, ref arcEnumArray, ref arcEnumDone, measureRefArcArray);
                    break;

                case CuttingListMeasureReference.AbsolutePosition:
                    // These arcs go onto curveSx after it was drawn, so they are only measured;
                    // the third segment uses lastRotAngle like the drawn ones.
                    arcAbsRef1 = ComputeArcEdge(curveSx, ptAbsRef1, ptAbsRef2, sagittaAbsRef1, rotAngle, ref ptSb2Left, ref ptSb2Right, scaleFactor, measureRef);
                    arcAbsRef2 = ComputeArcEdge(curveSx, ptAbsRef2, ptAbsRef3, sagittaAbsRef2, rotAngle, ref ptSb1Left, ref ptSb1Right, scaleFactor, measureRef);
                    arcAbsRef3 = ComputeArcEdge(curveSx, ptAbsRef3, ptAbsRef4, sagittaAbsRef3, lastRotAngle, ref ptSx2Left, ref ptSb1Right, scaleFactor, measureRef);
                    measureRefArcArray = new ArcInfo[] { arcAbsRef1, arcAbsRef2, arcAbsRef3 };
                    OptimizeArcEdgeCase60(gr, scaleFactor, measureRef, ref lstArcInfo, ptFirstLineSep, ptSecondLineSep, ref ptSb2, ref ptSb1, ref ptSx2, ref ptSx1, ref ptAngSx1, ref ptAngSx2, ref ptAngDx1, ref ptAngDx2,
                                           translateMatrix, rotAngle, arcDrawDirection, arcSb2, arcSb1, arcAngSx1, arcAngSx2, arcSx2, xViewBoxStep, yViewBoxStep, ref arcEnum1, ref arcEnum2,
                                           ref arcEnum3, ref arcEnumArray, ref arcEnumDone, measureRefArcArray);
                    break;

                case CuttingListMeasureReference.Core:
                    // Core measures side 1 the same way, with the third segment again under
                    // lastRotAngle.
                    arcCore1 = ComputeArcEdge(curveSx, ptCore1, ptCore2, sagittaCore1, rotAngle, ref ptSb2Left, ref ptSb2Right, scaleFactor, measureRef);
                    arcCore2 = ComputeArcEdge(curveSx, ptCore2, ptCore3, sagittaCore2, rotAngle, ref ptSb1Left, ref ptSb1Right, scaleFactor, measureRef);
                    arcCore3 = ComputeArcEdge(curveSx, ptCore3, ptCore4, sagittaCore3, lastRotAngle, ref ptSx2Left, ref ptSb1Right, scaleFactor, measureRef);
                    measureRefArcArray = new ArcInfo[] { arcCore1, arcCore2, arcCore3 };
                    OptimizeArcEdgeCase60(gr, scaleFactor, measureRef, ref lstArcInfo, ptFirstLineSep, ptSecondLineSep, ref ptSb2, ref ptSb1, ref ptSx2, ref ptSx1, ref ptAngSx1, ref ptAngSx2, ref ptAngDx1, ref ptAngDx2,
                                           translateMatrix, rotAngle, arcDrawDirection, arcSb2, arcSb1, arcAngSx1, arcAngSx2, arcSx2, xViewBoxStep, yViewBoxStep, ref arcEnum1, ref arcEnum2,
                                           ref arcEnum3, ref arcEnumArray, ref arcEnumDone, measureRefArcArray);
                    break;

                case CuttingListMeasureReference.OuterFlanges:
                    measureRefArcArray = new ArcInfo[] { arcAngSx1, arcAngSx2, arcAngDx1 };
                    OptimizeArcEdgeCase60(gr, scaleFactor, measureRef, ref lstArcInfo, ptFirstLineSep, ptSecondLineSep, ref ptSb2, ref ptSb1, ref ptSx2, ref ptSx1, ref ptAngSx1, ref ptAngSx2, ref ptAngDx1, ref ptAngDx2,
                                           translateMatrix, rotAngle, arcDrawDirection, arcSb2, arcSb1, arcAngSx1, arcAngSx2, arcSx2, xViewBoxStep, yViewBoxStep, ref arcEnum1, ref arcEnum2,
                                           ref arcEnum3, ref arcEnumArray, ref arcEnumDone, measureRefArcArray);
                    break;

                // Both edges are evaluated, and for each position the arc with the longer chord
                // (or segment length) is kept. Positions with no outer entry keep the inner arc.
                case CuttingListMeasureReference.HighestArcRef:
                    List<ArcInfo> lstArcInfoXe = new List<ArcInfo>();
                    measureRefArcArray = new ArcInfo[] { arcSb2, arcSb1, arcSx2 };
                    // Both runs draw labels and separators on gr and may update the shared ArcInfo
                    // objects, arcEnumArray and arcEnumDone; the state left by the second run is
                    // what the enumeration below sees.
                    OptimizeArcEdgeCase60(gr, scaleFactor, measureRef, ref lstArcInfoXe, ptFirstLineSep, ptSecondLineSep, ref ptSb2, ref ptSb1, ref ptSx2, ref ptSx1, ref ptAngSx1, ref ptAngSx2, ref ptAngDx1, ref ptAngDx2,
                                           translateMatrix, rotAngle, arcDrawDirection, arcSb2, arcSb1, arcAngSx1, arcAngSx2, arcSx2, xViewBoxStep, yViewBoxStep, ref arcEnum1, ref arcEnum2,
                                           ref arcEnum3, ref arcEnumArray, ref arcEnumDone, measureRefArcArray);
                    List<ArcInfo> lstArcInfoXi = new List<ArcInfo>();
                    measureRefArcArray = new ArcInfo[] { arcAngSx1, arcAngSx2, arcAngDx1 };
                    OptimizeArcEdgeCase60(gr, scaleFactor, measureRef, ref lstArcInfoXi, ptFirstLineSep, ptSecondLineSep, ref ptSb2, ref ptSb1, ref ptSx2, ref ptSx1, ref ptAngSx1, ref ptAngSx2, ref ptAngDx1, ref ptAngDx2,
                                           translateMatrix, rotAngle, arcDrawDirection, arcSb2, arcSb1, arcAngSx1, arcAngSx2, arcSx2, xViewBoxStep, yViewBoxStep, ref arcEnum1, ref arcEnum2,
                                           ref arcEnum3, ref arcEnumArray, ref arcEnumDone, measureRefArcArray);
                    for (int i = 0; i < lstArcInfoXe.Count; i++)
                    {
                        // If the second list is longer than the first, its extra entries are not
                        // used.
                        lstArcInfo.Add(i < lstArcInfoXi.Count ? MaxArcChordLength(lstArcInfoXe[i], lstArcInfoXi[i]) : lstArcInfoXe[i]);
                    }
                    break;
            }
            // Labels come from arcEnumArray only when no weld has drawn them; ptSb2 and ptSx1 set
            // their order inside ArcEnumeration.
            if (!arcEnumDone)
            {
                ArcEnumeration(gr, ref ptSb2, ref ptSx1, arcEnumArray);
            }
            // Right-to-left profiles swap the angle texts so each stays at its own end.
            if (arcDrawDirection == ArcDrawDirection.RightToLeft)
            {
                float tmp = angleSx;
                angleSx = angleDx;
                angleDx = tmp;
            }
            DrawAngleString(gr, angleSx, angleDx, ptAngTextOffsetLeft, ptAngTextOffsetRight);
            return lstArcInfo;
        }
        /// <summary>
        /// Uses the three side-3 radii (arcInfo1Xe, arcInfo2Xe, arcInfo3Xe) to decide whether all,
        /// the first two, the last two or none of the segments are reported as one arc, drawing the
        /// needed labels and separators on gr and filling lstArcInfo. Measured values come from
        /// arcMeasurRefArray, which holds the three arcs of the reference side. The ArcInfo
        /// arguments are the caller's objects, so chords, radii, labels and points written here
        /// stay on them after return.
        /// </summary>
        private static void OptimizeArcEdgeCase60(Graphics gr, float scaleFactor, CuttingListMeasureReference measureRef, ref List<ArcInfo> lstArcInfo, GraphicsPath grPathFstSep, GraphicsPath grPathSndSep, ref PointF pt1Xe, ref PointF pt2Xe,
            ref PointF pt3Xe, ref PointF pt4Xe, ref PointF pt1Xi, ref PointF pt2Xi, ref PointF pt3Xi, ref PointF pt4Xi, Matrix matrix, float rotAngle, ArcDrawDirection arcDrawDirection, ArcInfo arcInfo1Xe, ArcInfo arcInfo2Xe, ArcInfo arcInfo1Xi, ArcInfo arcInfo2Xi, ArcInfo arcInfo3Xe, float enumArcXStep, float enumArcYStep, ref PointF ptEnumArc1, ref PointF ptEnumArc2, ref PointF ptEnumArc3, ref ArcInfo[] arcEnumArray, ref bool arcEnumDone, params ArcInfo[] arcMeasurRefArray)
        {
            // All three radii equal: one welded entry from the first side-3 point to the last,
            // labelled (1), with the chord measured between the reference side's first and last
            // points and that side's first radius. No separator is drawn.
            if (arcInfo1Xe.RadiusInMm == arcInfo2Xe.RadiusInMm && arcInfo2Xe.RadiusInMm == arcInfo3Xe.RadiusInMm)
            {
                float newestChord = 0f;
                ComputeNewWeldedArc(gr, scaleFactor, measureRef, pt1Xe, pt4Xe, pt1Xi, pt4Xi, matrix, rotAngle, arcInfo1Xe, arcInfo1Xi, enumArcXStep, enumArcYStep,
                                    ref arcEnumDone, ref newestChord, "(1)");
                arcInfo1Xe.Chord = (float)Math.Round(FppUtility.ConvertPrinterResToMm(Vector.Distance(arcMeasurRefArray[0].FirstArcPoint, arcMeasurRefArray[2].SecondArcPoint), scaleFactor), 1);
                arcInfo1Xe.RadiusInMm = arcMeasurRefArray[0].RadiusInMm;
                lstArcInfo.Add(arcInfo1Xe.Clone);
                arcInfo1Xe.EnumArc = "(1)";
            }
            else if (arcInfo1Xe.RadiusInMm == arcInfo2Xe.RadiusInMm)
            {
                // Equal radii weld only when the truncated centres from ComputeArcEdge match
                // exactly; equal radii around different centres are shown as separate arcs.
                if (arcInfo1Xe.PointCenterCircle == arcInfo2Xe.PointCenterCircle)
                {
                    // Left to right, the welded pair is (1) and the third arc (2); right to left,
                    // the numbers swap. The weld label falls back to the midpoint of the second
                    // separator when the radius cannot span the joined chord.
                    if (arcDrawDirection == ArcDrawDirection.LeftToRight)
                    {
                        arcInfo3Xe.EnumArc = "(2)";
                        arcInfo1Xe.EnumArc = "(1)";
                        float newChord = 0f;
                        ComputeNewWeldedArc(gr, scaleFactor, measureRef, pt1Xe, pt3Xe, pt1Xi, pt3Xi, matrix, rotAngle, arcInfo1Xe, arcInfo1Xi, enumArcXStep, enumArcYStep,
                                            ref arcEnumDone, ref newChord, "(1)", grPathSndSep.PathPoints);
                        gr.DrawString("(2)", _fnt, _brushEnumArc, ptEnumArc3);
                    }
                    else
                    {
                        arcInfo3Xe.EnumArc = "(1)";
                        arcInfo1Xe.EnumArc = "(2)";
                        float newChord = 0f;
                        ComputeNewWeldedArc(gr, scaleFactor, measureRef, pt1Xe, pt3Xe, pt1Xi, pt3Xi, matrix, rotAngle, arcInfo1Xe, arcInfo1Xi, enumArcXStep, enumArcYStep,
                                            ref arcEnumDone, ref newChord, "(2)", grPathSndSep.PathPoints);
                        gr.DrawString("(1)", _fnt, _brushEnumArc, ptEnumArc3);
                    }
                    // The welded entry's chord runs from the reference side's first point to its
                    // third point; the third arc takes the reference side's third radius, chord
                    // and length.
                    arcInfo1Xe.Chord = (float)Math.Round(FppUtility.ConvertPrinterResToMm(Vector.Distance(arcMeasurRefArray[0].FirstArcPoint, arcMeasurRefArray[1].SecondArcPoint), scaleFactor), 1);
                    arcInfo1Xe.RadiusInMm = arcMeasurRefArray[0].RadiusInMm;
                    arcInfo3Xe.RadiusInMm = arcMeasurRefArray[2].RadiusInMm;
                    arcInfo3Xe.Chord = arcMeasurRefArray[2].Chord;
                    arcInfo3Xe.Length = arcMeasurRefArray[2].Length;
                    // Marks the labels as drawn so Draw60ArcCase does not enumerate them again.
                    arcEnumDone = true;

                }
                else
                {
                    // Different centres: the three arcs are queued in arcEnumArray with their
                    // combined label points for ArcEnumeration.
                    gr.DrawPath(_penSep, grPathSndSep);
                    arcInfo1Xe.PointEnumArc = ptEnumArc1;
                    arcInfo2Xe.PointEnumArc = ptEnumArc2;
                    arcInfo3Xe.PointEnumArc = ptEnumArc3;
                    arcInfo3Xe.EnumArc = "(2)";
                    arcEnumArray[0] = arcInfo1Xe;
                    arcEnumArray[1] = arcInfo2Xe;
                    arcEnumArray[2] = arcInfo3Xe;
                }
                // In the welded sub-case this order puts the entry labelled (1) first in both
                // directions.
                if (arcDrawDirection == ArcDrawDirection.RightToLeft)
                {
                    lstArcInfo.Add(arcInfo3Xe.Clone);
                    lstArcInfo.Add(arcInfo1Xe.Clone);
                }
                else
                {
                    lstArcInfo.Add(arcInfo1Xe.Clone);
                    lstArcInfo.Add(arcInfo3Xe.Clone);
                }
                // The join between the second and third segments stays visible in both sub-cases.
                gr.DrawPath(_penSep, grPathSndSep);
            }
            else if (arcInfo2Xe.RadiusInMm == arcInfo3Xe.RadiusInMm)
            {
                // Mirror of the previous case for the last two segments: they weld when their
                // truncated centres match, and the first arc stays separate.
                if (arcInfo2Xe.PointCenterCircle == arcInfo3Xe.PointCenterCircle)
                {
                    if (arcDrawDirection == ArcDrawDirection.LeftToRight)
                    {
                        arcInfo2Xe.EnumArc = "(2)";
                        arcInfo1Xe.EnumArc = "(1)";
                        float newChord = 0f;
                        ComputeNewWeldedArc(gr, scaleFactor, measureRef, pt2Xe, pt4Xe, pt2Xi, pt4Xi, matrix, rotAngle, arcInfo2Xe, arcInfo2Xi, enumArcXStep, enumArcYStep,
                                            ref arcEnumDone, ref newChord, "(2)", grPathSndSep.PathPoints);
                        gr.DrawString("(1)", _fnt, _brushEnumArc, ptEnumArc1);
                        lstArcInfo.Add(arcInfo1Xe.Clone);
                        lstArcInfo.Add(arcInfo2Xe.Clone);
                    }
                    else
                    {
                        arcInfo2Xe.EnumArc = "(1)";
                        arcInfo1Xe.EnumArc = "(2)";
                        float newChord = 0f;
                        ComputeNewWeldedArc(gr, scaleFactor, measureRef, pt2Xe, pt4Xe, pt2Xi, pt4Xi, matrix, rotAngle, arcInfo2Xe, arcInfo2Xi, enumArcXStep, enumArcYStep,
                                            ref arcEnumDone, ref newChord, "(1)", grPathSndSep.PathPoints);
                        gr.DrawString("(2)", _fnt, _brushEnumArc, ptEnumArc1);
                        lstArcInfo.Add(arcInfo2Xe.Clone);
                        lstArcInfo.Add(arcInfo1Xe.Clone);
                    }
                    // The welded entry's chord runs from the reference side's second point to its
                    // last; the first entry takes the reference side's first radius, length and
                    // chord.
                    arcInfo2Xe.Chord = (float)Math.Round(FppUtility.ConvertPrinterResToMm(Vector.Distance(arcMeasurRefArray[1].FirstArcPoint, arcMeasurRefArray[2].SecondArcPoint), scaleFactor), 1);
                    arcInfo2Xe.RadiusInMm = arcMeasurRefArray[1].RadiusInMm;
                    arcInfo1Xe.RadiusInMm = arcMeasurRefArray[0].RadiusInMm;
                    arcInfo1Xe.Length = arcMeasurRefArray[0].Length;
                    arcInfo1Xe.Chord = arcMeasurRefArray[0].Chord;
                    arcEnumDone = true;
                }
                else
                {
                    // Different centres: label points go onto the reference arcs, arcEnumArray is
                    // filled in drawing order, and SearchSimilarArcs numbers them by radius and
                    // returns one clone per radius.
                    gr.DrawPath(_penSep, grPathSndSep);
                    arcMeasurRefArray[0].PointEnumArc = ptEnumArc1;
                    arcMeasurRefArray[1].PointEnumArc = ptEnumArc2;
                    arcMeasurRefArray[2].PointEnumArc = ptEnumArc3;
                    if (arcDrawDirection == ArcDrawDirection.LeftToRight)
                    {
                        arcEnumArray[0] = arcMeasurRefArray[0];
                        arcEnumArray[1] = arcMeasurRefArray[1];
                        arcEnumArray[2] = arcMeasurRefArray[2];
                    }
                    else
                    {
                        arcEnumArray[2] = arcMeasurRefArray[0];
                        arcEnumArray[1] = arcMeasurRefArray[1];
                        arcEnumArray[0] = arcMeasurRefArray[2];
                    }
                    lstArcInfo = SearchSimilarArcs(true, arcEnumArray);
                }
                // Here the join left visible is the first one, between the first and second
                // segments.
                gr.DrawPath(_penSep, grPathFstSep);
            }
            else
            {
                // No neighbours share a radius. Every reference arc is listed through
                // SearchSimilarArcs, so the first and third share one number and one entry when
                // their radii match, and both separators are drawn.
                arcMeasurRefArray[0].PointEnumArc = ptEnumArc1;
                arcMeasurRefArray[1].PointEnumArc = ptEnumArc2;
                arcMeasurRefArray[2].PointEnumArc = ptEnumArc3;
                arcEnumArray = arcMeasurRefArray;
                lstArcInfo = SearchSimilarArcs(true, arcMeasurRefArray);
                gr.DrawPath(_penSep, grPathFstSep);
                gr.DrawPath(_penSep, grPathSndSep);
            }
        }
        /// <summary>
        /// Draws each arc's EnumArc text, so every array entry must be set. When pt1Ae lies right
        /// of pt2Ae, each text goes at its own arc's PointEnumArc; otherwise text i goes at the
        /// point of entry Length - 1 - i, so with three arcs the first label lands at the third
        /// arc's point.
        /// </summary>
        private static void ArcEnumeration(Graphics gr, ref PointF pt1Ae, ref PointF pt2Ae, ArcInfo[] arcEnumArray)
        {
            if (pt1Ae.X > pt2Ae.X)
            {
                for (int i = 0; i < arcEnumArray.Length; i++)
                {
                    gr.DrawString(arcEnumArray[i].EnumArc, _fnt, _brushEnumArc, arcEnumArray[i].PointEnumArc);
                }
            }
            else
            {
                for (int i = 0; i < arcEnumArray.Length; i++)
                {
                    gr.DrawString(arcEnumArray[i].EnumArc, _fnt, _brushEnumArc, arcEnumArray[arcEnumArray.Length - i - 1].PointEnumArc);
                }
            }
        }
        /// <summary>
        /// Handles five points per side (indices 12 to 71): four segments per edge, three
        /// separators always drawn, labels (1) to (4) and the angles. It only draws and reports no
        /// ArcInfo. Unlike the smaller cases, it also centres horizontally with xStep.
        /// </summary>
        private static void Draw72ArcCase(double[] values, Graphics gr, RectangleF viewBox, SizeF angBoxView, float scaleFactor, CuttingListMeasureReference measurRef)
        {
            GraphicsPath profile = new GraphicsPath();
            GraphicsPath curveSx = new GraphicsPath();
            GraphicsPath curveDx = new GraphicsPath();
            GraphicsPath ptFirstLineSep = new GraphicsPath();
            GraphicsPath ptSecondLineSep = new GraphicsPath();
            GraphicsPath ptThirdLineSep = new GraphicsPath();

            // Side 3 is read from index 57 and side 0 from index 12, one (x, y, sagitta) triple
            // per point.
            PointF ptSb3 = new PointF((float)values[57], (float)values[58]);
            float sagittaSb3 = Math.Abs((float)values[59]);
            PointF ptSb2 = new PointF((float)values[60], (float)values[61]);
            float sagittaSb2 = Math.Abs((float)values[62]);
            PointF ptSb1 = new PointF((float)values[63], (float)values[64]);
            float sagittaSb1 = Math.Abs((float)values[65]);
            PointF ptSx2 = new PointF((float)values[66], (float)values[67]);
            float sagittaSx2 = Math.Abs((float)values[68]);
            PointF ptSx1 = new PointF((float)values[69], (float)values[70]);
            PointF ptAngSx1 = new PointF((float)values[12], (float)values[13]);
            float sagittaAngSx1 = Math.Abs((float)values[14]);
            PointF ptAngSx2 = new PointF((float)values[15], (float)values[16]);
            float sagittaAngSx2 = Math.Abs((float)values[17]);
            PointF ptAngDx1 = new PointF((float)values[18], (float)values[19]);
            float sagittaAngDx1 = Math.Abs((float)values[20]);
            PointF ptAngDx2 = new PointF((float)values[21], (float)values[22]);
            float sagittaAngDx2 = Math.Abs((float)values[23]);
            PointF ptAngDx3 = new PointF((float)values[24], (float)values[25]);

            float profileRealHeight = MathUtility.MaxValue(ptSb3.Y, ptSb2.Y, ptSb1.Y, ptSx2.Y, ptSx1.Y, ptAngSx1.Y, ptAngSx2.Y, ptAngDx1.Y, ptAngDx2.Y, ptAngDx3.Y);
            // profileRealWidth is the largest x, and xStep centres it: a view 200 wide and a width
            // of 120 give xStep 40, which is added to half the angle box width.
            float profileRealWidth = MathUtility.MaxValue(ptSb3.X, ptSb2.X, ptSb1.X, ptSx2.X, ptSx1.X, ptAngSx1.X, ptAngSx2.X, ptAngDx1.X, ptAngDx2.X, ptAngDx3.X);
            float yStep = (viewBox.Height - profileRealHeight) / 2f;
            float xStep = (viewBox.Width - profileRealWidth) / 2f;
            Matrix translateMatrix = new Matrix(1f, 0f, 0f, 1f, (float)angBoxView.Width / 2 + xStep, yStep);
            PointF ptSb3Left = new PointF();
            PointF ptSb3Right = new PointF();
            PointF ptAngSx1Left = new PointF();
            PointF ptAngSx1Right = new PointF();
            PointF ptSb2Left = new PointF();
            PointF ptSb2Right = new PointF();
            PointF ptAngSx2Left = new PointF();
            PointF ptAngSx2Right = new PointF();
            PointF ptSb1Left = new PointF();
            PointF ptSb1Right = new PointF();
            PointF ptAngDx1Left = new PointF();
            PointF ptAngDx1Right = new PointF();
            PointF ptSx2Left = new PointF();
            PointF ptSx2Right = new PointF();
            PointF ptAngDx2Left = new PointF();
            PointF ptAngDx2Right = new PointF();
            PointF lastPtAngSx1 = new PointF();
            PointF lastPtSb3 = new PointF();
            PointF lastPtAngSx2 = new PointF();
            PointF lastPtSb2 = new PointF();
            PointF lastPtAngDx1 = new PointF();
            PointF lastPtSb1 = new PointF();
            float rotAngle = 90f;

            // Rotation -90 when side 3's y increases over the first segment and decreases over the
            // third and fourth.
            if (ptSb3.Y < ptSb2.Y && ptSb1.Y > ptSx2.Y && ptSx2.Y > ptSx1.Y)
            {
                rotAngle = -90f;
            }
            // Only the path segments and label points produced by these calls are used here.
            ComputeArcEdge(curveSx, ptSb3, ptSb2, sagittaSb3, rotAngle, ref ptSb3Left, ref ptSb3Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb3 = curveSx.GetLastPoint();
            ComputeArcEdge(curveSx, ptSb2, ptSb1, sagittaSb2, rotAngle, ref ptSb2Left, ref ptSb2Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb2 = curveSx.GetLastPoint();
            ComputeArcEdge(curveSx, ptSb1, ptSx2, sagittaSb1, rotAngle, ref ptSb1Left, ref ptSb1Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb1 = curveSx.GetLastPoint();
            ComputeArcEdge(curveSx, ptSx2, ptSx1, sagittaSx2, rotAngle, ref ptSx2Left, ref ptSx2Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            ComputeArcEdge(curveDx, ptAngSx1, ptAngSx2, sagittaAngSx1, rotAngle, ref ptAngSx1Left, ref ptAngSx1Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngSx1 = curveDx.GetLastPoint();
            ComputeArcEdge(curveDx, ptAngSx2, ptAngDx1, sagittaAngSx2, rotAngle, ref ptAngSx2Left, ref ptAngSx2Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngSx2 = curveDx.GetLastPoint();
            ComputeArcEdge(curveDx, ptAngDx1, ptAngDx2, sagittaAngDx1, rotAngle, ref ptAngDx1Left, ref ptAngDx1Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngDx1 = curveDx.GetLastPoint();
            ComputeArcEdge(curveDx, ptAngDx2, ptAngDx3, sagittaAngDx2, rotAngle, ref ptAngDx2Left, ref ptAngDx2Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            // Each separator joins the ends of the k-th segments of the two edges.
            ptFirstLineSep.AddLine(lastPtSb3, lastPtAngSx1);
            ptSecondLineSep.AddLine(lastPtSb2, lastPtAngSx2);
            ptThirdLineSep.AddLine(lastPtSb1, lastPtAngDx1);
            curveSx.AddLine(curveSx.PathPoints[curveSx.PointCount - 1], curveDx.PathPoints[curveDx.PointCount - 1]);
            profile.AddPath(curveSx, false);
            curveDx.StartFigure();
            curveDx.AddLine(curveSx.PathPoints[0], curveDx.PathPoints[0]);
            profile.AddPath(curveDx, false);

            if (rotAngle == -90f)
            {
                translateMatrix = new Matrix(1f, 0f, 0f, -1f, angBoxView.Width / 2 + xStep, profileRealHeight + yStep);
            }
            profile.Transform(translateMatrix);
            ptFirstLineSep.Transform(translateMatrix);
            ptSecondLineSep.Transform(translateMatrix);
            ptThirdLineSep.Transform(translateMatrix);
            gr.DrawPath(_pen, profile);
            gr.DrawPath(_penSep, ptFirstLineSep);
            gr.DrawPath(_penSep, ptSecondLineSep);
            gr.DrawPath(_penSep, ptThirdLineSep);

            // Label points are transformed like the outline; the first argument of GetArcEnumPoint
            // does not affect the result.
            ptSb3Left = GetArcEnumPoint(ptSb3Right, ptSb3Left, translateMatrix);
            ptAngSx1Left = GetArcEnumPoint(ptSb3Right, ptAngSx1Left, translateMatrix);
            ptSb2Left = GetArcEnumPoint(ptSb2Right, ptSb2Left, translateMatrix);
            ptAngSx2Left = GetArcEnumPoint(ptSb2Right, ptAngSx2Left, translateMatrix);
            ptSb1Left = GetArcEnumPoint(ptSb1Right, ptSb1Left, translateMatrix);
            ptAngDx1Left = GetArcEnumPoint(ptSb1Right, ptAngDx1Left, translateMatrix);
            ptSx2Left = GetArcEnumPoint(ptSx2Right, ptSx2Left, translateMatrix);
            ptAngDx2Left = GetArcEnumPoint(ptSx2Right, ptAngDx2Left, translateMatrix);

            float xViewBoxStep, yViewBoxStep;
            ViewBoxEnumArc(gr, out xViewBoxStep, out yViewBoxStep);

            PointF arcEnum1 = Vector.MedianOnHypotenuse(ptSb3Left, ptAngSx1Left);
            arcEnum1.X -= xViewBoxStep; arcEnum1.Y -= yViewBoxStep;
            PointF arcEnum2 = Vector.MedianOnHypotenuse(ptSb2Left, ptAngSx2Left);
            arcEnum2.X -= xViewBoxStep; arcEnum2.Y -= yViewBoxStep;
            PointF arcEnum3 = Vector.MedianOnHypotenuse(ptSb1Left, ptAngDx1Left);
            arcEnum3.X -= xViewBoxStep; arcEnum3.Y -= yViewBoxStep;
            PointF arcEnum4 = Vector.MedianOnHypotenuse(ptSx2Left, ptAngDx2Left);
            arcEnum4.X -= xViewBoxStep; arcEnum4.Y -= yViewBoxStep;

            float boundingBoxMaxWidthArc1_2 = profile.PathPoints.Max(pt => pt.X);
            float boundingBoxMaxHeightArc1_2 = profile.PathPoints.Max(pt => pt.Y);
            float boundingBoxMinWidthArc1_2 = profile.PathPoints.Min(pt => pt.X);
            PointF ptAngTextOffsetLeft = new PointF(boundingBoxMinWidthArc1_2, boundingBoxMaxHeightArc1_2);
            PointF ptAngTextOffsetRight = new PointF(boundingBoxMaxWidthArc1_2, boundingBoxMaxHeightArc1_2);

            float rightPt = (float)Math.Round(values[10], 2);
            float leftPt = (float)Math.Round(values[11], 2);

            // When side 3 starts left of where it ends, labels run (1) to (4) from the first
            // segment; otherwise they run from the last segment, and the two angle texts swap
            // ends.
            if (ptSb3.X < ptSx1.X)
            {
                gr.DrawString("(1)", _fnt, _brushEnumArc, arcEnum1);
                gr.DrawString("(2)", _fnt, _brushEnumArc, arcEnum2);
                gr.DrawString("(3)", _fnt, _brushEnumArc, arcEnum3);
                gr.DrawString("(4)", _fnt, _brushEnumArc, arcEnum4);
            }
            else
            {
                float tmp = rightPt;
                rightPt = leftPt;
                leftPt = tmp;
                gr.DrawString("(1)", _fnt, _brushEnumArc, arcEnum4);
                gr.DrawString("(2)", _fnt, _brushEnumArc, arcEnum3);
                gr.DrawString("(3)", _fnt, _brushEnumArc, arcEnum2);
                gr.DrawString("(4)", _fnt, _brushEnumArc, arcEnum1);
            }

            DrawAngleString(gr, rightPt, leftPt, ptAngTextOffsetLeft, ptAngTextOffsetRight);
        }
        /// <summary>
        /// Follows the Draw72ArcCase scheme for six points per side (indices 12 to 83): five
        /// segments per edge, four separators, labels (1) to (5), and no ArcInfo returned.
        /// </summary>
        private static void Draw84ArcCase(double[] values, Graphics gr, RectangleF viewBox, SizeF angBoxView, float scaleFactor, CuttingListMeasureReference measureRef)
        {
            GraphicsPath profile = new GraphicsPath();
            GraphicsPath curveSx = new GraphicsPath();
            GraphicsPath curveDx = new GraphicsPath();
            GraphicsPath ptFirstLineSep = new GraphicsPath();
            GraphicsPath ptSecondLineSep = new GraphicsPath();
            GraphicsPath ptThirdLineSep = new GraphicsPath();
            GraphicsPath ptFourthLineSep = new GraphicsPath();

            // Side 3 is read from index 66 and side 0 from index 12.
            PointF ptSb4 = new PointF((float)values[66], (float)values[67]);
            float sagittaSb4 = Math.Abs((float)values[68]);
            PointF ptSb3 = new PointF((float)values[69], (float)values[70]);
            float sagittaSb3 = Math.Abs((float)values[71]);
            PointF ptSb2 = new PointF((float)values[72], (float)values[73]);
            float sagittaSb2 = Math.Abs((float)values[74]);
            PointF ptSb1 = new PointF((float)values[75], (float)values[76]);
            float sagittaSb1 = Math.Abs((float)values[77]);
            PointF ptSx2 = new PointF((float)values[78], (float)values[79]);
            float sagittaSx2 = Math.Abs((float)values[80]);
            PointF ptSx1 = new PointF((float)values[81], (float)values[82]);
            PointF ptAngSx1 = new PointF((float)values[12], (float)values[13]);
            float sagittaAngSx1 = Math.Abs((float)values[14]);
            PointF ptAngSx2 = new PointF((float)values[15], (float)values[16]);
            float sagittaAngSx2 = Math.Abs((float)values[17]);
            PointF ptAngDx1 = new PointF((float)values[18], (float)values[19]);
            float sagittaAngDx1 = Math.Abs((float)values[20]);
            PointF ptAngDx2 = new PointF((float)values[21], (float)values[22]);
            float sagittaAngDx2 = Math.Abs((float)values[23]);
            PointF ptAngDx3 = new PointF((float)values[24], (float)values[25]);
            float sagittaAngDx3 = Math.Abs((float)values[26]);
            PointF ptAngDx4 = new PointF((float)values[27], (float)values[28]);

            float profileRealHeight = MathUtility.MaxValue(ptSb4.Y, ptSb3.Y, ptSb2.Y, ptSb1.Y, ptSx2.Y, ptSx1.Y, ptAngSx1.Y, ptAngSx2.Y, ptAngDx1.Y, ptAngDx2.Y, ptAngDx3.Y, ptAngDx4.Y);
            float profileRealWidth = MathUtility.MaxValue(ptSb4.X, ptSb3.X, ptSb2.X, ptSb1.X, ptSx2.X, ptSx1.X, ptAngSx1.X, ptAngSx2.X, ptAngDx1.X, ptAngDx2.X, ptAngDx3.X, ptAngDx4.X);

            float yStep = (viewBox.Height - profileRealHeight) / 2f;
            float xStep = (viewBox.Width - profileRealWidth) / 2f;
            Matrix translateMatrix = new Matrix(1f, 0f, 0f, 1f, (float)angBoxView.Width / 2 + xStep, yStep);
            PointF ptSb4Left = new PointF();
            PointF ptSb4Right = new PointF();
            PointF ptAngSx1Left = new PointF();
            PointF ptAngSx1Right = new PointF();
            PointF ptSb3Left = new PointF();
            PointF ptSb3Right = new PointF();
            PointF ptAngSx2Left = new PointF();
            PointF ptAngSx2Right = new PointF();
            PointF ptSb2Left = new PointF();
            PointF ptSb2Right = new PointF();
            PointF ptAngDx1Left = new PointF();
            PointF ptAngDx1Right = new PointF();
            PointF ptSb1Left = new PointF();
            PointF ptSb1Right = new PointF();
            PointF ptAngDx2Left = new PointF();
            PointF ptAngDx2Right = new PointF();
            PointF ptSx2Left = new PointF();
            PointF ptSx2Right = new PointF();
            PointF ptAngDx3Left = new PointF();
            PointF ptAngDx3Right = new PointF();
            PointF lastPtAngSx1 = new PointF();
            PointF lastPtSb4 = new PointF();
            PointF lastPtAngSx2 = new PointF();
            PointF lastPtSb3 = new PointF();
            PointF lastPtAngDx1 = new PointF();
            PointF lastPtSb2 = new PointF();
            PointF lastPtAngDx2 = new PointF();
            PointF lastPtSb1 = new PointF();

            float rotAngle = 90f;

            // Rotation -90 when side 3's y increases over the first segment and decreases over the
            // third, fourth and fifth; the second segment is not tested.
            if (ptSb4.Y < ptSb3.Y && ptSb2.Y > ptSb1.Y && ptSb1.Y > ptSx2.Y && ptSx1.Y < ptSx2.Y)
            {
                rotAngle = -90f;
            }
            // As in Draw72ArcCase, each inner-edge segment is followed by storing the path end, so
            // the separators can join the matching joints.
            ComputeArcEdge(curveSx, ptSb4, ptSb3, sagittaSb4, rotAngle, ref ptSb4Left, ref ptSb4Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb4 = curveSx.GetLastPoint();
            ComputeArcEdge(curveSx, ptSb3, ptSb2, sagittaSb3, rotAngle, ref ptSb3Left, ref ptSb3Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb3 = curveSx.GetLastPoint();
            ComputeArcEdge(curveSx, ptSb2, ptSb1, sagittaSb2, rotAngle, ref ptSb2Left, ref ptSb2Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb2 = curveSx.GetLastPoint();
            ComputeArcEdge(curveSx, ptSb1, ptSx2, sagittaSb1, rotAngle, ref ptSb1Left, ref ptSb1Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            lastPtSb1 = curveSx.GetLastPoint();
            ComputeArcEdge(curveSx, ptSx2, ptSx1, sagittaSx2, rotAngle, ref ptSx2Left, ref ptSx2Right, scaleFactor, CuttingListMeasureReference.InnerFlanges);
            ComputeArcEdge(curveDx, ptAngSx1, ptAngSx2, sagittaAngSx1, rotAngle, ref ptAngSx1Left, ref ptAngSx1Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngSx1 = curveDx.GetLastPoint();
            ComputeArcEdge(curveDx, ptAngSx2, ptAngDx1, sagittaAngSx2, rotAngle, ref ptAngSx2Left, ref ptAngSx2Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngSx2 = curveDx.GetLastPoint();
            ComputeArcEdge(curveDx, ptAngDx1, ptAngDx2, sagittaAngDx1, rotAngle, ref ptAngDx1Left, ref ptAngDx1Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngDx1 = curveDx.GetLastPoint();
            ComputeArcEdge(curveDx, ptAngDx2, ptAngDx3, sagittaAngDx2, rotAngle, ref ptAngDx2Left, ref ptAngDx2Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            lastPtAngDx2 = curveDx.GetLastPoint();
            ComputeArcEdge(curveDx, ptAngDx3, ptAngDx4, sagittaAngDx3, rotAngle, ref ptAngDx3Left, ref ptAngDx3Right, scaleFactor, CuttingListMeasureReference.OuterFlanges);
            ptFirstLineSep.AddLine(lastPtSb4, lastPtAngSx1);
            ptSecondLineSep.AddLine(lastPtSb3, lastPtAngSx2);
            ptThirdLineSep.AddLine(lastPtSb2, lastPtAngDx1);
            ptFourthLineSep.AddLine(lastPtSb1, lastPtAngDx2);
            curveSx.AddLine(curveSx.PathPoints[curveSx.PointCount - 1], curveDx.PathPoints[curveDx.PointCount - 1]);
            profile.AddPath(curveSx, false);
            curveDx.StartFigure();
            curveDx.AddLine(curveSx.PathPoints[0], curveDx.PathPoints[0]);
            profile.AddPath(curveDx, false);

            if (rotAngle == -90f)
            {
                translateMatrix = new Matrix(1f, 0f, 0f, -1f, angBoxView.Width / 2 + xStep, profileRealHeight + yStep);
            }
            profile.Transform(translateMatrix);
            ptFirstLineSep.Transform(translateMatrix);
            ptSecondLineSep.Transform(translateMatrix);
            ptThirdLineSep.Transform(translateMatrix);
            ptFourthLineSep.Transform(translateMatrix);
            gr.DrawPath(_pen, profile);
            gr.DrawPath(_penSep, ptFirstLineSep);
            gr.DrawPath(_penSep, ptSecondLineSep);
            gr.DrawPath(_penSep, ptThirdLineSep);
            gr.DrawPath(_penSep, ptFourthLineSep);

            // Label points are transformed with the outline's matrix; each outer label shares the
            // inner segment's origin, which GetArcEnumPoint ignores.
            ptSb4Left = GetArcEnumPoint(ptSb4Right, ptSb4Left, translateMatrix);
            ptAngSx1Left = GetArcEnumPoint(ptSb4Right, ptAngSx1Left, translateMatrix);
            ptSb3Left = GetArcEnumPoint(ptSb3Right, ptSb3Left, translateMatrix);
            ptAngSx2Left = GetArcEnumPoint(ptSb3Right, ptAngSx2Left, translateMatrix);
            ptSb2Left = GetArcEnumPoint(ptSb2Right, ptSb2Left, translateMatrix);
            ptAngDx1Left = GetArcEnumPoint(ptSb2Right, ptAngDx1Left, translateMatrix);
            ptSb1Left = GetArcEnumPoint(ptSb1Right, ptSb1Left, translateMatrix);
            ptAngDx2Left = GetArcEnumPoint(ptSb1Right, ptAngDx2Left, translateMatrix);
            ptSx2Left = GetArcEnumPoint(ptSx2Right, ptSx2Left, translateMatrix);
            ptAngDx3Left = GetArcEnumPoint(ptSx2Right, ptAngDx3Left, translateMatrix);

            float xViewBoxStep, yViewBoxStep;
            ViewBoxEnumArc(gr, out xViewBoxStep, out yViewBoxStep);
            PointF arcEnum1 = Vector.MedianOnHypotenuse(ptSb4Left, ptAngSx1Left);
            arcEnum1.X -= xViewBoxStep; arcEnum1.Y -= yViewBoxStep;
            PointF arcEnum2 = Vector.MedianOnHypotenuse(ptSb3Left, ptAngSx2Left);
            arcEnum2.X -= xViewBoxStep; arcEnum2.Y -= yViewBoxStep;
            PointF arcEnum3 = Vector.MedianOnHypotenuse(ptSb2Left, ptAngDx1Left);
            arcEnum3.X -= xViewBoxStep; arcEnum3.Y -= yViewBoxStep;
            PointF arcEnum4 = Vector.MedianOnHypotenuse(ptSb1Left, ptAngDx2Left);
            arcEnum4.X -= xViewBoxStep; arcEnum4.Y -= yViewBoxStep;
            PointF arcEnum5 = Vector.MedianOnHypotenuse(ptSx2Left, ptAngDx3Left);
            arcEnum5.X -= xViewBoxStep; arcEnum5.Y -= yViewBoxStep;

            float boundingBoxMaxWidthArc1_2 = profile.PathPoints.Max(pt => pt.X);
            float boundingBoxMaxHeightArc1_2 = profile.PathPoints.Max(pt => pt.Y);
            float boundingBoxMinWidthArc1_2 = profile.PathPoints.Min(pt => pt.X);
            PointF ptAngTextOffsetLeft = new PointF(boundingBoxMinWidthArc1_2, boundingBoxMaxHeightArc1_2);
            PointF ptAngTextOffsetRight = new PointF(boundingBoxMaxWidthArc1_2, boundingBoxMaxHeightArc1_2);

            float rightAngle = (float)Math.Round(values[10], 2);
            float leftAngle = (float)Math.Round(values[11], 2);

            // The order is decided by comparing side 3's first point with its second-last point,
            // ptSx2.
            if (ptSb4.X < ptSx2.X)
            {
                gr.DrawString("(1)", _fnt, _brushEnumArc, arcEnum1);
                gr.DrawString("(2)", _fnt, _brushEnumArc, arcEnum2);
                gr.DrawString("(3)", _fnt, _brushEnumArc, arcEnum3);
                gr.DrawString("(4)", _fnt, _brushEnumArc, arcEnum4);
                gr.DrawString("(5)", _fnt, _brushEnumArc, arcEnum5);
            }
            else
            {
                float tmp = rightAngle;
                rightAngle = leftAngle;
                leftAngle = tmp;
                gr.DrawString("(1)", _fnt, _brushEnumArc, arcEnum5);
                gr.DrawString("(2)", _fnt, _brushEnumArc, arcEnum4);
                gr.DrawString("(3)", _fnt, _brushEnumArc, arcEnum3);
                gr.DrawString("(4)", _fnt, _brushEnumArc, arcEnum2);
                gr.DrawString("(5)", _fnt, _brushEnumArc, arcEnum1);
            }

            DrawAngleString(gr, rightAngle, leftAngle, ptAngTextOffsetLeft, ptAngTextOffsetRight);
        }

        /// <summary>
        /// Returns ptEdgeArcEnum mapped by matrix. The line through ptOriginEnumArc only carries
        /// the point: a transform moves each path point on its own, so the first argument never
        /// changes the result.
        /// </summary>
        private static PointF GetArcEnumPoint(PointF ptOriginEnumArc, PointF ptEdgeArcEnum, Matrix matrix)
        {
            GraphicsPath pth = new GraphicsPath();
            pth.AddLine(ptOriginEnumArc, ptEdgeArcEnum);
            pth.Transform(matrix);
            return pth.GetLastPoint();
        }
        /// <summary>
        /// Draws the first angle at ptAngSxText and the second at ptAngDxText, each followed by a
        /// degree sign and centred horizontally on its point by half its own measured width. The
        /// point's y becomes the text's top. The local names are crossed, so angSxString holds
        /// angDx, but each string is measured and drawn at the matching place: angSx 45.5 appears
        /// as "45.5°" centred on ptAngSxText.
        /// </summary>
        private static void DrawAngleString(Graphics gr, float angSx, float angDx, PointF ptAngSxText, PointF ptAngDxText)
        {
            string angSxString = angDx.ToString() + "°";
            string angDxString = angSx.ToString() + "°";
            SizeF angSxStringWidth = gr.MeasureString(angDxString, _fnt);
            SizeF angDxStringWidth = gr.MeasureString(angSxString, _fnt);
            ptAngSxText.X = ptAngSxText.X - angSxStringWidth.Width / 2;
            ptAngDxText.X = ptAngDxText.X - angDxStringWidth.Width / 2;
            gr.DrawString(angSxString, _fnt, Brushes.Black, ptAngDxText);
            gr.DrawString(angDxString, _fnt, Brushes.Black, ptAngSxText);
        }
        /// <summary>
        /// Draws one edge of the Draw48Case two-edge branch straight onto gr: a line between pt1
        /// and pt2 and an arc of the given sagitta between pt2 and pt3. ptEnumArc receives the
        /// arc's apex for labelling. The outer edge draws the arc first and the inner edge the line
        /// first, and the arc direction follows which of pt2 and pt3 is further right.
        /// </summary>
        private static void Draw48Case1Edge(Graphics gr, PointF pt1, PointF pt2, PointF pt3, float sagitta, EdgeSideEnum edgeSideEnum, ref PointF ptEnumArc)
        {
            float radius;

            float distance = Vector.Distance(pt2, pt3);
            // Arc radius.
            radius = (sagitta * sagitta + (distance / 2) * (distance / 2)) / (2 * sagitta);
            // Example for the radius above: sagitta 10 over a chord of 60 gives (100 + 900) / 20 =
            // 50. A zero sagitta divides by zero in float and gives an infinite or NaN radius.
            PointF ptMedian = new PointF((pt2.X + pt3.X) / 2, (pt3.Y + pt2.Y) / 2);
            PointF vectorDist = new PointF();
            vectorDist.X = pt2.X - ptMedian.X;
            vectorDist.Y = ptMedian.Y - pt2.Y;
            // Angle of the half-chord from the median to pt2, with y flipped to point up; a
            // vertical chord makes the division infinite, and Atan then returns plus or minus 90
            // degrees in radians.
            float angle = (float)Math.Atan((vectorDist.Y / vectorDist.X));
            // The centre lies radius - sagitta from the chord midpoint: 50 - 10 = 40 in the
            // example.
            float leg = radius - sagitta;
            PointF ptProjectionCircleCenter = new PointF(leg * (float)Math.Cos(angle), leg * (float)Math.Sin(angle));
            ptProjectionCircleCenter.X += ptMedian.X;
            ptProjectionCircleCenter.Y = ptMedian.Y - ptProjectionCircleCenter.Y;
            // The point leg away along the chord is turned 90 degrees about the chord midpoint,
            // which puts it on the perpendicular bisector where the centre must lie.
            PointF ptCircleCenter = RotateAt(ptMedian, 90f, ptProjectionCircleCenter);
            float vectX1;
            float vectY1;
            float vectX2;
            float vectY2;
            if (pt2.X > pt3.X)
            {
                vectX1 = ptCircleCenter.X - pt3.X;
                vectY1 = ptCircleCenter.Y - pt3.Y;
                vectX2 = pt2.X - ptCircleCenter.X;
                vectY2 = ptCircleCenter.Y - pt2.Y;
            }
            else
            {
                vectX1 = ptCircleCenter.X - pt2.X;
                vectY1 = ptCircleCenter.Y - pt2.Y;
                vectX2 = pt3.X - ptCircleCenter.X;
                vectY2 = ptCircleCenter.Y - pt3.Y;
            }
            // Start and end angles in degrees are derived from the left and right end points
            // relative to the centre, and sweepAngle is their difference.
            float startAngle = (float)MathUtility.ConvertFromRadiansToDegree(Math.Atan(vectY1 / vectX1)) + 180f;
            float endAngle = (float)(360 - MathUtility.ConvertFromRadiansToDegree(Math.Atan(vectY2 / vectX2)));
            float sweepAngle = endAngle - startAngle;
            // Arc rect.
            RectangleF rect = new RectangleF(new PointF(ptCircleCenter.X - radius, ptCircleCenter.Y - radius), new SizeF(radius * 2, radius * 2));
            float projectionX = sagitta * (float)Math.Cos(angle);
            float projectionY = sagitta * (float)Math.Sin(angle);
            PointF ptProjection = new PointF(projectionX + ptMedian.X, ptMedian.Y - projectionY);
            // A point sagitta away along the chord, turned -90 degrees about the midpoint, lands
            // on the side opposite the centre, at the arc's apex: 40 one way plus 10 the other
            // equals the radius of 50.
            ptEnumArc = RotateAt(ptMedian, -90f, ptProjection);
            if (edgeSideEnum == EdgeSideEnum.AlettaEsterna)
            {
                if (pt2.X > pt3.X)
                {
                    gr.DrawArc(_pen, rect, startAngle, sweepAngle);
                }
                else
                {
                    gr.DrawArc(_pen, rect, endAngle, -sweepAngle);
                }
                gr.DrawLine(_pen, pt2, pt1);
            }
            else
            {
                gr.DrawLine(_pen, pt1, pt2);
                if (pt2.X > pt3.X)
                {
                    gr.DrawArc(_pen, rect, endAngle, -sweepAngle);
                }
                else
                {
                    gr.DrawArc(_pen, rect, startAngle, sweepAngle);
                }
            }
        }
        /// <summary>
        /// Appends one segment from pt1 to pt2 to grPath and returns its measurements. A zero
        /// sagitta gives a line; otherwise the segment is an arc whose radius comes from chord and
        /// sagitta and whose centre lies on the chord's perpendicular bisector, on the side rotAng
        /// selects. ptArcEnum receives the label point (the arc's apex or the line's midpoint) and,
        /// for arcs, ptOrigiEnumArc the chord midpoint. Millimetre values are the converted printer
        /// length divided by scaleFactor.
        /// </summary>
        private static ArcInfo ComputeArcEdge(GraphicsPath grPath, PointF pt1, PointF pt2, float sagitta, float rotAng, ref PointF ptArcEnum, ref PointF ptOrigiEnumArc, float scaleFactor, CuttingListMeasureReference measureRef)
        {
            ArcInfo arcInfoLaser = new ArcInfo();
            // End points are stored in path units, before any transform; OptimizeArcEdgeCase60
            // measures reference chords from them.
            arcInfoLaser.FirstArcPoint = pt1;
            arcInfoLaser.SecondArcPoint = pt2;
            arcInfoLaser.MeasureRef = measureRef;
            // A zero sagitta reports Length instead of Chord and RadiusInMm, and leaves
            // ptOrigiEnumArc as the caller passed it.
            if (sagitta == 0)
            {
                // Line ---
                grPath.AddLine(pt1, pt2);
                ptArcEnum = new PointF((pt1.X + pt2.X) / 2, (pt2.Y + pt1.Y) / 2);
                arcInfoLaser.IsStraight = true;
                // Length is not rounded, unlike Chord and RadiusInMm.
                arcInfoLaser.Length = FppUtility.ConvertPrinterResToMm(Vector.Distance(pt1, pt2)) * 1f / scaleFactor;
            }
            else
            {
                // Arc ---
                float dist = Vector.Distance(pt1, pt2);
                // Chord in mm is rounded to 0.1: with scaleFactor 2, a chord that converts to
                // 120.46 mm becomes 60.2.
                arcInfoLaser.Chord = (float)Math.Round(FppUtility.ConvertPrinterResToMm(dist) * 1f / scaleFactor, 1);
                // Radius from sagitta s and chord d is (s² + (d/2)²) / (2s), so s 10 and d 60 give
                // 50.
                float radiusDisplay = (float)((sagitta * sagitta + (dist / 2) * (dist / 2)) / (2 * sagitta));
                // The rounded mm radius is the value that SearchSimilarArcs and the welding tests
                // compare for exact equality.
                arcInfoLaser.RadiusInMm = (float)Math.Round(FppUtility.ConvertPrinterResToMm(radiusDisplay) * 1f / scaleFactor, 1);
                // The unrounded radius is kept for ComputeNewWeldedArc, which derives a joined
                // sagitta from it.
                arcInfoLaser.RadiusInPrinterRes = radiusDisplay;
                // Arc angle setting.
                PointF ptMedian = new PointF((pt1.X + pt2.X) / 2, (pt2.Y + pt1.Y) / 2);
                PointF vectorDist = new PointF();
                // The half-chord vector points to pt1 when pt1 lies above-right of the midpoint
                // (smaller y, larger x), otherwise to pt2; y is flipped so Atan works with y
                // pointing up.
                if (pt1.Y < ptMedian.Y && pt1.X > ptMedian.X)
                {
                    vectorDist.X = pt1.X - ptMedian.X;
                    vectorDist.Y = ptMedian.Y - pt1.Y;
                }
                else
                {
                    vectorDist.X = pt2.X - ptMedian.X;
                    vectorDist.Y = ptMedian.Y - pt2.Y;
                }

                float angle = (float)Math.Atan((vectorDist.Y / vectorDist.X));
                // leg is how far the centre lies from the chord midpoint: 50 - 10 = 40 in the
                // radius example.
                float leg = radiusDisplay - sagitta;
                PointF ptProjectionCircleCenter = new PointF(leg * (float)Math.Cos(angle), leg * (float)Math.Sin(angle));
                if (pt1.Y < ptMedian.Y)
                {
                    ptProjectionCircleCenter.X += ptMedian.X;
                    ptProjectionCircleCenter.Y = ptMedian.Y - ptProjectionCircleCenter.Y;
                }
                else
                {
                    ptProjectionCircleCenter.X += ptMedian.X;
                    ptProjectionCircleCenter.Y = ptMedian.Y - ptProjectionCircleCenter.Y;
                }
                // Turning the point leg away along the chord by rotAng about the midpoint puts it
                // on the perpendicular bisector; 90 and -90 pick opposite sides of the chord.
                PointF ptCircleCenter = RotateAt(ptMedian, rotAng, ptProjectionCircleCenter);
                // The stored centre is truncated to whole units, so (100.7, 50.2) becomes (100,
                // 50); OptimizeArcEdgeCase60 compares these truncated centres, while drawing below
                // uses the exact centre.
                arcInfoLaser.PointCenterCircle = new PointF((float)Math.Truncate(ptCircleCenter.X), (float)Math.Truncate(ptCircleCenter.Y));
                float vectX1 = pt1.X - ptCircleCenter.X;
                float vectY1 = ptCircleCenter.Y - pt1.Y;
                float vectX2 = pt2.X - ptCircleCenter.X;
                float vectY2 = ptCircleCenter.Y - pt2.Y;
                // Start angle in GDI+ terms, in degrees clockwise from +x on a y-down surface:
                // |atan| is truncated to 0.1 and then moved into its quadrant. With centre (0, 0)
                // and pt1 (-10, -10), atan gives 45, pt1 is left of and above the centre, so the
                // angle becomes 180 + 45 = 225.
                float pt1Ang = MathUtility.Truncate(Math.Abs((float)MathUtility.ConvertFromRadiansToDegree(Math.Atan(vectY1 / vectX1))), 1);
                // A zero angle left of the centre is the point straight to the left, 180 degrees.
                if (pt1Ang == 0 && vectX1 < 0)
                {
                    pt1Ang = 180;
                }
                else if ((pt1.X >= ptCircleCenter.X) && (pt1.Y < MathUtility.Truncate(ptCircleCenter.Y, 1)))
                {
                    pt1Ang = 360 - pt1Ang;
                }
                else if ((pt1.X < ptCircleCenter.X) && (pt1.Y < MathUtility.Truncate(ptCircleCenter.Y, 1)))
                {
                    pt1Ang = 180 + pt1Ang;
                }
                else if ((pt1.X < ptCircleCenter.X) && (pt1.Y > MathUtility.Truncate(ptCircleCenter.Y, 1)))
                {
                    pt1Ang = 180 - pt1Ang;
                }

                // The end angle uses the same quadrant mapping.
                float pt2Ang = MathUtility.Truncate(Math.Abs((float)MathUtility.ConvertFromRadiansToDegree(Math.Atan(vectY2 / vectX2))), 1);

                if (pt2Ang == 0 && vectX2 < 0)
                {
                    pt2Ang = 180;
                }
                else if ((pt2.X >= ptCircleCenter.X) && (pt2.Y < MathUtility.Truncate(ptCircleCenter.Y, 1)))
                {
                    pt2Ang = 360 - pt2Ang;
                }
                else if ((pt2.X < ptCircleCenter.X) && (pt2.Y < MathUtility.Truncate(ptCircleCenter.Y, 1)))
                {
                    pt2Ang = 180 + pt2Ang;
                }
                else if ((pt2.X < ptCircleCenter.X) && (pt2.Y > MathUtility.Truncate(ptCircleCenter.Y, 1)))
                {
                    pt2Ang = 180 - pt2Ang;
                }

                float sweepAngle = pt2Ang - pt1Ang;

                // When the arc runs from above-right to below-right of the centre, the plain
                // difference goes the long way round: start 330 and end 30 give -300, corrected to
                // 360 - 330 + 30 = 60.
                if (pt1.X > ptCircleCenter.X && pt2.X > ptCircleCenter.X && pt1.Y < ptCircleCenter.Y && pt2.Y > ptCircleCenter.Y && pt1Ang != 0)
                {
                    sweepAngle = 360 - pt1Ang + pt2Ang;
                }
                // Arc rect.
                RectangleF rect = new RectangleF(new PointF(ptCircleCenter.X - radiusDisplay, ptCircleCenter.Y - radiusDisplay), new SizeF(radiusDisplay * 2, radiusDisplay * 2));
                // GraphicsPath.AddArc joins the arc to the figure's previous end point with a
                // line, so segments added in order form one continuous edge.
                grPath.AddArc(rect, pt1Ang, sweepAngle);
                // Label point: a point sagitta away along the chord, turned opposite to the
                // centre's rotation, which places it at the arc's apex.
                float projectionX = sagitta * (float)Math.Cos(angle);
                float projectionY = sagitta * (float)Math.Sin(angle);
                PointF ptProjection = new PointF(projectionX + ptMedian.X, ptMedian.Y - projectionY);
                if (rotAng == -90f)
                {
                    ptArcEnum = RotateAt(ptMedian, 90f, ptProjection);
                }
                else
                {
                    ptArcEnum = RotateAt(ptMedian, -90f, ptProjection);
                }
                // The chord midpoint becomes the origin of the label lines that callers build and
                // transform.
                ptOrigiEnumArc = ptMedian;
            }
            return arcInfoLaser;
        }
        /// <summary>
        /// Rotates pointToRotate by angle degrees about point and returns the result, using a GDI+
        /// Matrix applied to a two-point path. On a y-down surface, positive angles turn clockwise:
        /// rotating (1, 0) by 90 about the origin gives (0, 1).
        /// </summary>
        public static PointF RotateAt(PointF point, float angle, PointF pointToRotate)
        {
            GraphicsPath gp = new GraphicsPath();
            Matrix m = new Matrix();
            m.RotateAt(angle, point);
            gp.AddLine(point, pointToRotate);
            gp.Transform(m);
            // Index 1 is pointToRotate after the transform; index 0 is the pivot, which the
            // rotation leaves in place.
            return gp.PathPoints[1];
        }
    }
}
