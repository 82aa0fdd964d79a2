/*
 * Draws each crosspiece listed for one upright into TentList: it finds where the crosspiece's top
 * edge (trvLine3) and bottom edge (trvLine) cross the upright outline, trims them a set length
 * past that point, optionally rotates the result, and emits lines, a mock fixing block and
 * dimension quotes. All right-side crosspieces are processed before any left-side ones. Within one
 * side, the previous piece number and the last drawn midpoint chain the midline dimensions: from
 * the piece's Boty to the first crosspiece, between crosspieces on the same piece, and from the
 * last one to the piece's Topy. Fixing-fitting sets are matched against AlreadyAddedFixingFitting
 * so that equal sets share one color, and a new set takes the first free color from the shared
 * pool. Corner data for every drawn crosspiece is collected in outMntTrvListDD.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using ResourceLibrary;
using Geometry;
using System.Windows.Media.Media3D;
using System.Xml.XPath;
using Microsoft.Win32;
using BrareRel;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : ViewModelBase
    {
        /// <summary>
        /// Each entry of indiciTraversiDaDisegnare pairs an index into MntTrvsList (Item1) with a
        /// side constant (Item2); entries whose side is neither TRV_POSITION_RIGHT nor
        /// TRV_POSITION_LEFT are never drawn. TentList, AlreadyAddedFixingFitting,
        /// _fixingFittingUsableColors and outMntTrvListDD are changed in place and carry state
        /// across calls, so colors and layer lists stay consistent over several uprights.
        /// TrvLengthAfterMnt (default 50) is how far a crosspiece is kept beyond its far crossing
        /// point, and TrvColor (default 0) colors every crosspiece line except the mock block.
        /// </summary>
        private void AddTrvToMnt(ref TentitiesList TentList,
                                 List<Tuple<int, int>> indiciTraversiDaDisegnare,
                                 List<MntTrv> MntTrvsList,
                                 MntTrv selectedMntTrv,
                                 LDPOINT MntTrvOrigin,
                                 ref List<Fixing_Fittings_Data> AlreadyAddedFixingFitting,
                                 ref List<Tuple<int, int>> _fixingFittingUsableColors,
                                 ref MntTrvDrawDataList outMntTrvListDD,
                                 int layerMntIndex,
                                 double RotationAngle,
                                 double DeltaYFromZero,
                                 double scaleFactor,
                                 int TrvLengthAfterMnt = 50,
                                 int TrvColor = 0)
        {
            // Fallback width of 14, used when selectedMntTrv has no CM_MONTANTE component;
            // otherwise the loop below takes the width of the first such component and stops
            // there. The value sets the width of the lateral-view strip, and its half sets the x
            // of the lateral dimension lines.
            double Mntpieceheight = 14;
            Segment ss, se, es, ee;

            foreach (MntTrvComponent MntComp in selectedMntTrv.m_components)
            {
                if (MntComp.m_type == TornevioFacXMLInfoConst.CM_MONTANTE)
                {
                    Mntpieceheight = MntComp.m_width;
                    break;
                }
            }

            // The four upright edges are built from the first four computed vertices plus the
            // closing edge, so the outline is treated as a quadrilateral.
            ss = new Segment();
            se = new Segment();
            es = new Segment();
            ee = new Segment();

            // Fewer than four vertices ends the call before anything is drawn or any shared list
            // is touched; the component loop above has no side effects, so running it first does
            // no harm.
            if (selectedMntTrv.m_pathVertexComputed.Count() < 4)
                return;

            // ss runs v0→v1, es runs v1→v2, se runs v2→v3 and ee runs from the last vertex back to
            // v0, which for a four-vertex outline is v3→v0. The crossing search later tests them
            // in the order se, ss, es, ee.
            ss.MakeSegment(selectedMntTrv.m_pathVertexComputed.ElementAt(0).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(0).m_y,
                                selectedMntTrv.m_pathVertexComputed.ElementAt(1).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(1).m_y);
            es.MakeSegment(selectedMntTrv.m_pathVertexComputed.ElementAt(1).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(1).m_y,
                                selectedMntTrv.m_pathVertexComputed.ElementAt(2).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(2).m_y);
            se.MakeSegment(selectedMntTrv.m_pathVertexComputed.ElementAt(2).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(2).m_y,
                                selectedMntTrv.m_pathVertexComputed.ElementAt(3).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(3).m_y);
            ee.MakeSegment(selectedMntTrv.m_pathVertexComputed.Last().m_x, selectedMntTrv.m_pathVertexComputed.Last().m_y,
                                selectedMntTrv.m_pathVertexComputed.First().m_x, selectedMntTrv.m_pathVertexComputed.First().m_y);

            // Per-side running state: MntTrvsListIndexUP is the piece number of the last
            // crosspiece actually drawn (-1 means none yet),
            // lastxTrvDisegnato/lastylastTrvDisegnato hold that crosspiece's midline point, and
            // lastTrvDisegnatoY holds the Topy of the piece it sits on, which is needed to close
            // that piece's dimension chain.
            int MntTrvsListIndexUP = -1;
            double lastxTrvDisegnato = -1, lastylastTrvDisegnato = -1, lastTrvDisegnatoY = -1;

            //Uso due cicli per essere certo che TUTTI i traversi DX siano disegnati prima dei traversi SX
            List<int> LR = new List<int>();
            // The order of this list fixes the drawing order: every right-side crosspiece is
            // handled, and its side's chain closed, before the left side starts.
            LR.Add(TornevioFacXMLInfoConst.TRV_POSITION_RIGHT); LR.Add(TornevioFacXMLInfoConst.TRV_POSITION_LEFT);

            foreach (int LeftRight in LR)
            {
                // Everything is reset per side so that a right-side chain never links into a
                // left-side one. First ends up as the list index of the last entry on this side,
                // whether or not that crosspiece is drawn.
                int First = -1;
                MntTrvsListIndexUP = -1;
                lastxTrvDisegnato = -1; lastylastTrvDisegnato = -1; lastTrvDisegnatoY = -1;

                for (int i = 0; i < indiciTraversiDaDisegnare.Count(); i++)
                {
                    // Item1 is passed straight to ElementAt on MntTrvsList, so it must be a valid
                    // index into that list.
                    Tuple<int, int> indexAndPos = indiciTraversiDaDisegnare.ElementAt(i);
                    if (indexAndPos.Item2 == LeftRight)
                    {
                        First = i;
                        MntTrv tempTrv = MntTrvsList.ElementAt(indexAndPos.Item1);
                        List<MntTrvPathVertex> tempTrvPathVV = tempTrv.m_pathVertexComputed;

                        Segment trvLine = new Segment();
                        Segment trvLine2 = new Segment();
                        Segment trvLine3 = new Segment();
                        Segment trvLine4 = new Segment();
                        // Edge naming for the crosspiece outline: trvLine is the closing edge
                        // (last→v0), trvLine2 is v0→v1, trvLine3 is v1→v2 and trvLine4 is v2→v3.
                        // The code treats trvLine3 as the top edge and trvLine as the bottom edge
                        // that cross the upright, and it draws trvLine2 or trvLine4 as the end on
                        // the upright side.
                        trvLine.MakeSegment(tempTrvPathVV.Last().m_x, tempTrvPathVV.Last().m_y, tempTrvPathVV.First().m_x, tempTrvPathVV.First().m_y);
                        trvLine2.MakeSegment(tempTrvPathVV.ElementAt(0).m_x, tempTrvPathVV.ElementAt(0).m_y, tempTrvPathVV.ElementAt(1).m_x, tempTrvPathVV.ElementAt(1).m_y);
                        trvLine3.MakeSegment(tempTrvPathVV.ElementAt(1).m_x, tempTrvPathVV.ElementAt(1).m_y, tempTrvPathVV.ElementAt(2).m_x, tempTrvPathVV.ElementAt(2).m_y);
                        trvLine4.MakeSegment(tempTrvPathVV.ElementAt(2).m_x, tempTrvPathVV.ElementAt(2).m_y, tempTrvPathVV.ElementAt(3).m_x, tempTrvPathVV.ElementAt(3).m_y);

                        // MINVALUE is the "not found" sentinel for the top and bottom crossing
                        // points; if it survives the search, the crosspiece is skipped.
                        double topvalue = TornevioFacXMLInfoConst.MINVALUE, topvalueY = TornevioFacXMLInfoConst.MINVALUE, bottomvalue = TornevioFacXMLInfoConst.MINVALUE, bottomvalueY = TornevioFacXMLInfoConst.MINVALUE;
                        Segment mockSegment = new Segment();

                        //Satarta dalla limitazione sinistra o destra per determinare il punto di intersezione sup per ognuno dei 4 segmenti del vertex dx e sx
                        double outX1up = TornevioFacXMLInfoConst.MINVALUE, outY1up = TornevioFacXMLInfoConst.MINVALUE;
                        double outX1DIup = TornevioFacXMLInfoConst.MINVALUE, outY1DIup = TornevioFacXMLInfoConst.MINVALUE;
                        // For each upright edge, both crosspiece edges are intersected as bounded
                        // segments, and a result is kept only when trvLine3 and trvLine both hit
                        // that same edge. Later edges overwrite earlier ones, so priority runs ee
                        // > es > ss > se. For example, if both se and ee are crossed, the points
                        // on ee are used.
                        se.CalcIntersection(se, trvLine3, ref outX1up, ref outY1up, SegmentIntersectType.LIMITED_SEGMENTS);
                        se.CalcIntersection(se, trvLine, ref outX1DIup, ref outY1DIup, SegmentIntersectType.LIMITED_SEGMENTS);
                        if (outX1up != TornevioFacXMLInfoConst.MINVALUE && outX1DIup != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            topvalue = outX1up;
                            topvalueY = outY1up;
                            bottomvalue = outX1DIup;
                            bottomvalueY = outY1DIup;
                        }
                        // The outputs are reset to the sentinel before each edge so that a hit
                        // from the previous edge cannot be mistaken for a hit on this one.
                        outX1up = TornevioFacXMLInfoConst.MINVALUE; outY1up = TornevioFacXMLInfoConst.MINVALUE; outX1DIup = TornevioFacXMLInfoConst.MINVALUE; outY1DIup = TornevioFacXMLInfoConst.MINVALUE;
                        ss.CalcIntersection(ss, trvLine3, ref outX1up, ref outY1up, SegmentIntersectType.LIMITED_SEGMENTS);
                        ss.CalcIntersection(ss, trvLine, ref outX1DIup, ref outY1DIup, SegmentIntersectType.LIMITED_SEGMENTS);
                        if (outX1up != TornevioFacXMLInfoConst.MINVALUE && outX1DIup != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            topvalue = outX1up;
                            topvalueY = outY1up;
                            bottomvalue = outX1DIup;
                            bottomvalueY = outY1DIup;
                        }
                        outX1up = TornevioFacXMLInfoConst.MINVALUE; outY1up = TornevioFacXMLInfoConst.MINVALUE; outX1DIup = TornevioFacXMLInfoConst.MINVALUE; outY1DIup = TornevioFacXMLInfoConst.MINVALUE;
                        es.CalcIntersection(es, trvLine3, ref outX1up, ref outY1up, SegmentIntersectType.LIMITED_SEGMENTS);
                        es.CalcIntersection(es, trvLine, ref outX1DIup, ref outY1DIup, SegmentIntersectType.LIMITED_SEGMENTS);
                        if (outX1up != TornevioFacXMLInfoConst.MINVALUE && outX1DIup != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            topvalue = outX1up;
                            topvalueY = outY1up;
                            bottomvalue = outX1DIup;
                            bottomvalueY = outY1DIup;
                        }
                        outX1up = TornevioFacXMLInfoConst.MINVALUE; outY1up = TornevioFacXMLInfoConst.MINVALUE; outX1DIup = TornevioFacXMLInfoConst.MINVALUE; outY1DIup = TornevioFacXMLInfoConst.MINVALUE;
                        ee.CalcIntersection(ee, trvLine3, ref outX1up, ref outY1up, SegmentIntersectType.LIMITED_SEGMENTS);
                        ee.CalcIntersection(ee, trvLine, ref outX1DIup, ref outY1DIup, SegmentIntersectType.LIMITED_SEGMENTS);
                        if (outX1up != TornevioFacXMLInfoConst.MINVALUE && outX1DIup != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            topvalue = outX1up;
                            topvalueY = outY1up;
                            bottomvalue = outX1DIup;
                            bottomvalueY = outY1DIup;
                        }

                        // If no single upright edge is crossed by both crosspiece edges, nothing
                        // is drawn for this crosspiece: no color is taken and the chain state is
                        // left unchanged.
                        if (topvalue != TornevioFacXMLInfoConst.MINVALUE && bottomvalue != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            // DeltaX is the horizontal offset between the bottom crossing and the
                            // top crossing, and it sets the slope of the left-side cut line.
                            double DeltaX = bottomvalue - topvalue;

                            if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT)
                            {
                                // Right side: Quote_X1 reduces to bottomvalue + TrvLengthAfterMnt,
                                // the same as Quote_X2, so the cut line is vertical. For example,
                                // topvalue 100, bottomvalue 110 and length 50 give a cut at x =
                                // 160, spanning from the Highest to the Lowest of the four y
                                // values of the two edges.
                                double Quote_X1 = topvalue + DeltaX + TrvLengthAfterMnt, Quote_X2 = bottomvalue + TrvLengthAfterMnt, Quote_Y1 = Highest(new double[4] { trvLine3.y1, trvLine3.y2, trvLine.y1, trvLine.y2 }),
                                    Quote_Y2 = Lowest(new double[4] { trvLine3.y1, trvLine3.y2, trvLine.y1, trvLine.y2 }), x1FromPathInterSect = 0, x2FromPathInterSect = 0, y1FromPathInterSect = 0, y2FromPathInterSect = 0;

                                //lenght da specificare in input alla funz se eccede di dx (oppure dall'angolo SX nel caso dei pezzi sagomati)
                                Segment templine = new Segment();
                                templine.MakeSegment(Quote_X1, Quote_Y1, Quote_X2, Quote_Y2);
                                trvLine3.CalcIntersection(trvLine3, templine, ref x1FromPathInterSect, ref y1FromPathInterSect, SegmentIntersectType.LIMITED_SEGMENTS);
                                trvLine.CalcIntersection(trvLine, templine, ref x2FromPathInterSect, ref y2FromPathInterSect, SegmentIntersectType.LIMITED_SEGMENTS);
                                // The right-hand ends (trvLine3's end and trvLine's start) are
                                // moved onto the cut line, which drops whatever extends beyond it.
                                trvLine3.y2 = y1FromPathInterSect;
                                trvLine.y1 = y2FromPathInterSect;
                                trvLine3.x2 = x1FromPathInterSect;
                                trvLine.x1 = x2FromPathInterSect;
                            }
                            else
                            {
                                // Left side: with topvalue 100, bottomvalue 110 and length 50,
                                // Quote_X1 = 100 − (10 + 50) = 40 and Quote_X2 = 110 − 50 = 60.
                                // The cut line is therefore slanted whenever DeltaX is non-zero
                                // and vertical when DeltaX is zero.
                                double Quote_X1 = topvalue - (DeltaX + TrvLengthAfterMnt), Quote_X2 = bottomvalue - TrvLengthAfterMnt, Quote_Y1 = Highest(new double[4] { trvLine3.y1, trvLine3.y2, trvLine.y1, trvLine.y2 }),
                                    Quote_Y2 = Lowest(new double[4] { trvLine3.y1, trvLine3.y2, trvLine.y1, trvLine.y2 }), x1FromPathInterSect = 0, x2FromPathInterSect = 0, y1FromPathInterSect = 0, y2FromPathInterSect = 0;
                                //lenght da specificare in input alla funz se eccede di dx (oppure dall'angolo SX nel caso dei pezzi sagomati)
                                Segment templine = new Segment();
                                templine.MakeSegment(Quote_X1, Quote_Y1, Quote_X2, Quote_Y2);
                                trvLine3.CalcIntersection(trvLine3, templine, ref x1FromPathInterSect, ref y1FromPathInterSect, SegmentIntersectType.LIMITED_SEGMENTS);
                                trvLine.CalcIntersection(trvLine, templine, ref x2FromPathInterSect, ref y2FromPathInterSect, SegmentIntersectType.LIMITED_SEGMENTS);
                                // On the left, the opposite ends are replaced: trvLine3's start
                                // and trvLine's end.
                                trvLine3.y1 = y1FromPathInterSect;
                                trvLine.y2 = y2FromPathInterSect;
                                trvLine3.x1 = x1FromPathInterSect;
                                trvLine.x2 = x2FromPathInterSect;
                            }
                            // Trimming is done in the unrotated frame. Afterwards all four edges
                            // are rotated about (0,0) by 90 − RotationAngle and shifted up by
                            // DeltaYFromZero; for example, RotationAngle 60 gives a 30-degree
                            // turn, and 90 gives only the shift. The crossing points are carried
                            // through a temporary segment with the same transform, so the
                            // dimensions below stay aligned with the drawn lines.
                            if (TornevioFacXMLInfoConst.SHOW_ORIGINAL_POSITION_OBL == 0)//ruota le coordinate qd ho finito di fare tutti i calcoli (cosi' ho le stesse condizioni che per i trv a 90gradi uso shift per guardare dal basso)
                            {
                                trvLine4.RotateOnPivot(90 - RotationAngle, 0, 0); trvLine4.y1 += DeltaYFromZero; trvLine4.y2 += DeltaYFromZero;
                                trvLine2.RotateOnPivot(90 - RotationAngle, 0, 0); trvLine2.y1 += DeltaYFromZero; trvLine2.y2 += DeltaYFromZero;
                                trvLine3.RotateOnPivot(90 - RotationAngle, 0, 0); trvLine3.y1 += DeltaYFromZero; trvLine3.y2 += DeltaYFromZero;
                                trvLine.RotateOnPivot(90 - RotationAngle, 0, 0); trvLine.y1 += DeltaYFromZero; trvLine.y2 += DeltaYFromZero;

                                Segment tempseg2 = new Segment(); tempseg2.MakeSegment(topvalue, topvalueY, bottomvalue, bottomvalueY);
                                tempseg2.RotateOnPivot(90 - RotationAngle, 0, 0);
                                topvalue = tempseg2.x1; topvalueY = tempseg2.y1 + DeltaYFromZero; bottomvalue = tempseg2.x2; bottomvalueY = tempseg2.y2 + DeltaYFromZero;
                            }

                            // The piece number chooses the layers for this crosspiece and,
                            // compared with MntTrvsListIndexUP, decides whether the midline chain
                            // continues on the same piece or a new chain starts.
                            int MNTpieceNumPrevious = GetMNTPieceNumFromSegments(trvLine, trvLine3, TornevioFacXMLInfoConst.CM_MONTANTE, selectedMntTrv, MntTrvOrigin);

                            // Layer names follow "<layerMntIndex>_<piece>"; with index 3 and piece
                            // 2 they are "3_2", MAINVIEW + "_3_2" and LATERALVIEW + "_3_2". The
                            // unprefixed name is the one recorded against fixing-fitting entries.
                            string layername = layerMntIndex.ToString() + "_" + MNTpieceNumPrevious.ToString();
                            string layernameMainView = TornevioFacXMLInfoConst.MAINVIEW + "_" + layerMntIndex.ToString() + "_" + MNTpieceNumPrevious.ToString();
                            string layernameLateralView = TornevioFacXMLInfoConst.LATERALVIEW + "_" + layerMntIndex.ToString() + "_" + MNTpieceNumPrevious.ToString();

                            // Same piece as the previous crosspiece on this side: a dimension is
                            // drawn from the previous midline point to this one.
                            if (MntTrvsListIndexUP == MNTpieceNumPrevious)
                            {
                                double QuoteMezzTrvY = 0, QuoteMezzTrvX2 = 0, QuoteMezzTrvX1 = 0;
                                if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT)
                                {
                                    // The midline y is halfway between the bottom and top
                                    // crossings; for example, bottom 100 and top 140 give 120. On
                                    // the right, the midline x is halfway between the starts of
                                    // trvLine2 and trvLine, which are both set before the
                                    // rotation.
                                    QuoteMezzTrvY = bottomvalueY + (topvalueY - bottomvalueY) / 2;
                                    QuoteMezzTrvX2 = trvLine2.x1 + (trvLine.x1 - trvLine2.x1) / 2;
                                    // Dimension line offset: on the right it sits past the
                                    // upright's thickness plus QUOTEMEZZERIATRV, and on the left
                                    // it sits QUOTEMEZZERIATRV before MntTrvOrigin.x.
                                    QuoteMezzTrvX1 = MntTrvOrigin.x + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                }
                                else
                                {
                                    QuoteMezzTrvY = bottomvalueY + (topvalueY - bottomvalueY) / 2;
                                    QuoteMezzTrvX2 = trvLine4.x2 + (trvLine.x2 - trvLine4.x2) / 2;
                                    QuoteMezzTrvX1 = MntTrvOrigin.x - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                }
                                // The SHOW_QUOTE_TRV_MEZZERIA_ON_MNT switch controls only the
                                // midline dimensions; the last-point update below still runs when
                                // it is off, so the chain remains correct.
                                if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_MEZZERIA_ON_MNT == 1)
                                {
                                    LDPOINT ENDPOINT = new LDPOINT();
                                    ENDPOINT.x = lastxTrvDisegnato;
                                    ENDPOINT.y = lastylastTrvDisegnato;
                                    LDPOINT STARTPOINT = new LDPOINT();
                                    STARTPOINT.x = QuoteMezzTrvX2;
                                    STARTPOINT.y = QuoteMezzTrvY;

                                    // When the lateral view is on, it takes precedence and the
                                    // main-view dimension is not drawn. The lateral dimension is
                                    // vertical at the centre of the strip (_VIEW_SPACE_1 for left
                                    // crosspieces, _VIEW_SPACE_2 for right ones), and its offset
                                    // sits outside the strip: to the right of the left strip and
                                    // to the left of the right strip.
                                    if (this.m_LateralView)
                                    {
                                        LDPOINT ENDPOINTLateral = new LDPOINT();
                                        LDPOINT STARTPOINTLateral = new LDPOINT();
                                        if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_LEFT)
                                        {
                                            STARTPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight / 2;
                                            STARTPOINTLateral.y = lastylastTrvDisegnato;
                                            ENDPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight / 2;
                                            ENDPOINTLateral.y =   QuoteMezzTrvY;
                                            QuoteMezzTrvX1 = MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                        }
                                        else
                                        {
                                            STARTPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_2 + Mntpieceheight / 2;
                                            STARTPOINTLateral.y = lastylastTrvDisegnato;
                                            ENDPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_2 + Mntpieceheight / 2;
                                            ENDPOINTLateral.y = QuoteMezzTrvY;
                                            QuoteMezzTrvX1 =MntTrvOrigin.x + _VIEW_SPACE_2 - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                        }

                                        Quote Quota1 = new Quote(4, STARTPOINTLateral, ENDPOINTLateral, QuoteMezzTrvX1, null, 2, layernameLateralView, -1, 0);
                                        // The lateral call passes false and 1 as its last two
                                        // arguments, whereas the main-view call passes true and
                                        // scaleFactor; both scale the text size by scaleFactor.
                                        Quota1.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, this.m_fontSize_quoteTextSize * scaleFactor, 270, false, 1);
                                    }
                                    else if (this.m_MainViewEnabled)
                                    {
                                        // The main-view dimension runs from the previous midline
                                        // point to the current one, on this crosspiece's main-view
                                        // layer.
                                        Quote Quota1 = new Quote(4, ENDPOINT, STARTPOINT, QuoteMezzTrvX1, null, 2, layernameMainView, -1, 0);
                                        Quota1.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, this.m_fontSize_quoteTextSize * scaleFactor, 270, true, scaleFactor);
                                    }
                                }
                                // Only the midline point advances; lastTrvDisegnatoY keeps the
                                // Topy of the current piece, because the piece has not changed.
                                lastxTrvDisegnato = QuoteMezzTrvX2; lastylastTrvDisegnato = QuoteMezzTrvY;
                            }
                            else
                            {
                                //disegna la eventuale quota fra il vertice iniziale e l'ultimo traverso (solo se sono al traverso + DX)
                                double QuoteMezzTrvX1 = 0;
                                // The piece changed, and a previous crosspiece exists on this
                                // side: the old chain is closed with a dimension from its last
                                // midline point up to that piece's Topy, placed on the previous
                                // piece's layers.
                                if (MntTrvsListIndexUP != -1)//se non è il primo traverso da disegnare
                                {
                                    string layernameMainViewLast = TornevioFacXMLInfoConst.MAINVIEW + "_" + layerMntIndex.ToString() + "_" + MntTrvsListIndexUP.ToString();
                                    string layernameLateralViewLast = TornevioFacXMLInfoConst.LATERALVIEW + "_" + layerMntIndex.ToString() + "_" + MntTrvsListIndexUP.ToString();

                                    LDPOINT ENDPOINT2 = new LDPOINT(), STARTPOINT2 = new LDPOINT();
                                    ENDPOINT2.x = lastxTrvDisegnato;
                                    ENDPOINT2.y = lastylastTrvDisegnato;
                                    STARTPOINT2.x = lastxTrvDisegnato;
                                    STARTPOINT2.y = lastTrvDisegnatoY;
                                    if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT)
                                    {
                                        // The offset depends on the side of the crosspiece
                                        // currently being processed, which is the same side as the
                                        // closed chain because each pass handles one side only.
                                        QuoteMezzTrvX1 = MntTrvOrigin.x + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                    }
                                    else
                                    {
                                        QuoteMezzTrvX1 = MntTrvOrigin.x - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                    }
                                    if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_MEZZERIA_ON_MNT == 1)
                                    {
                                        if (m_LateralView)
                                        {
                                            LDPOINT ENDPOINTLateral = new LDPOINT();
                                            LDPOINT STARTPOINTLateral = new LDPOINT();
                                            if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_LEFT)
                                            {
                                                STARTPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight / 2;
                                                STARTPOINTLateral.y = lastylastTrvDisegnato;
                                                ENDPOINTLateral.x = MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight / 2;
                                                ENDPOINTLateral.y = lastTrvDisegnatoY;
                                                QuoteMezzTrvX1 = MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                            }
                                            else
                                            {
                                                STARTPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_2 + Mntpieceheight / 2;
                                                STARTPOINTLateral.y = lastylastTrvDisegnato;
                                                ENDPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_2 + Mntpieceheight / 2;
                                                ENDPOINTLateral.y = lastTrvDisegnatoY;
                                                QuoteMezzTrvX1 = MntTrvOrigin.x + _VIEW_SPACE_2 - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                            }
                                            Quote Quota1 = new Quote(4, STARTPOINTLateral, ENDPOINTLateral, QuoteMezzTrvX1, null, 2, layernameLateralViewLast, -1, 0);
                                            Quota1.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, this.m_fontSize_quoteTextSize * scaleFactor, 270, false, 1);
                                        }
                                        else if (m_MainViewEnabled)//quota da disegnare deve sempre far riferimento allo stesso trv
                                        //se disegno trv a DX e quota a SX mi riferisco all'altezza del MntTrvOrigin.x + selectedMntTrv.m_thickness + QUOTEMEZZERIATRV;
                                        //se disegno trv a SX e quota a DX mi riferisco all'altezza del MntTrvOrigin.x - QUOTEMEZZERIATRV;
                                        {
                                            // This uses ENDPOINT2 and STARTPOINT2, which share
                                            // lastxTrvDisegnato, so the closing dimension is a
                                            // vertical run on the old piece.
                                            Quote Quota1 = new Quote(4, ENDPOINT2, STARTPOINT2, QuoteMezzTrvX1, null, 2, layernameMainViewLast, -1, 0);
                                            Quota1.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 270, true, scaleFactor);
                                        }
                                    }
                                }

                                //disegno la quota fra traversi
                                double Topy, Boty, QuoteMezzTrvY = 0, QuoteMezzTrvX2 = 0;
                                // Topy and Boty start at double.MinValue and are filled by
                                // reference with the dimension limits of the new piece.
                                Topy = double.MinValue;
                                Boty = double.MinValue;

                                GetMNTPieceQuoteTopBottom(ref Topy, ref Boty, MNTpieceNumPrevious, TornevioFacXMLInfoConst.CM_MONTANTE, selectedMntTrv);
                                if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT)
                                {
                                    QuoteMezzTrvY = bottomvalueY + (topvalueY - bottomvalueY) / 2;
                                    // The midline x for a new chain: on the right it is the
                                    // midpoint of trvLine2's start and trvLine's end; on the left,
                                    // of trvLine4's end and trvLine's start.
                                    QuoteMezzTrvX2 = trvLine2.x1 + (trvLine.x2 - trvLine2.x1) / 2;
                                    QuoteMezzTrvX1 = MntTrvOrigin.x + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                }
                                else
                                {
                                    QuoteMezzTrvY = bottomvalueY + (topvalueY - bottomvalueY) / 2;
                                    QuoteMezzTrvX2 = trvLine4.x2 + (trvLine.x1 - trvLine4.x2) / 2;
                                    QuoteMezzTrvX1 = MntTrvOrigin.x - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                }
                                // The first dimension of a new chain runs from the piece's Boty up
                                // to the first crosspiece's midline, at the same x.
                                LDPOINT ENDPOINT = new LDPOINT();
                                ENDPOINT.x = QuoteMezzTrvX2;
                                ENDPOINT.y = Boty;
                                LDPOINT STARTPOINT = new LDPOINT();
                                STARTPOINT.x = QuoteMezzTrvX2;
                                STARTPOINT.y = QuoteMezzTrvY;

                                if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_MEZZERIA_ON_MNT == 1)
                                {
                                    if (this.m_LateralView)
                                    {
                                        LDPOINT ENDPOINTLateral = new LDPOINT();
                                        LDPOINT STARTPOINTLateral = new LDPOINT();
                                        if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_LEFT)
                                        {
                                            // In the lateral view, this opening dimension uses
                                            // Boty as its start and the current midline y as its
                                            // end, again at the strip centre.
                                            STARTPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight / 2;
                                            STARTPOINTLateral.y = Boty;
                                            ENDPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight / 2;
                                            ENDPOINTLateral.y =   QuoteMezzTrvY;
                                            QuoteMezzTrvX1 = MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                        }
                                        else
                                        {
                                            STARTPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_2 + Mntpieceheight / 2;
                                            STARTPOINTLateral.y = Boty;
                                            ENDPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_2 + Mntpieceheight / 2;
                                            ENDPOINTLateral.y = QuoteMezzTrvY;
                                            QuoteMezzTrvX1 =MntTrvOrigin.x + _VIEW_SPACE_2 - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                        }
                                        Quote Quota1 = new Quote(4, STARTPOINTLateral, ENDPOINTLateral, QuoteMezzTrvX1, null, 2, layernameLateralView, -1, 0);
                                        Quota1.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, this.m_fontSize_quoteTextSize * scaleFactor, 270, false, 1);
                                    }
                                    else if (m_MainViewEnabled)
                                    {
                                        Quote Quota1 = new Quote(4, ENDPOINT, STARTPOINT, QuoteMezzTrvX1, null, 2, layernameMainView, -1, 0);
                                        Quota1.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 270, true, scaleFactor);
                                    }
                                }
                                // The new chain begins here: the midline point becomes the
                                // reference for the next crosspiece on this piece, and Topy is
                                // stored so that the chain can be closed later.
                                lastxTrvDisegnato = STARTPOINT.x; lastylastTrvDisegnato = STARTPOINT.y; lastTrvDisegnatoY = Topy;

                            }
                            // This is set only after a crosspiece is actually drawn, so a skipped
                            // crosspiece never changes which piece the chain is on.
                            MntTrvsListIndexUP = MNTpieceNumPrevious;

                            if (m_MainViewEnabled)
                            {
                                // Main view: the trimmed and possibly rotated top and bottom edges
                                // of the crosspiece are drawn.
                                TentList.CreateLine(trvLine3.x1, trvLine3.y1, trvLine3.x2, trvLine3.y2, layernameMainView, true, 0, 0, TrvColor, "");
                                TentList.CreateLine(trvLine.x1, trvLine.y1, trvLine.x2, trvLine.y2, layernameMainView, true, 0, 0, TrvColor, "");
                            }

                            if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_LEFT)
                            {
                                if (m_LateralView)
                                {
                                    // The lateral view draws a closed rectangle Mntpieceheight
                                    // wide, starting at MntTrvOrigin.x + _VIEW_SPACE_1, between
                                    // the top and bottom crossing heights. With the default width
                                    // of 14 and top/bottom y of 140/100, it is a 14 × 40 box.
                                    TentList.CreateLine(MntTrvOrigin.x + _VIEW_SPACE_1, topvalueY, MntTrvOrigin.x + Mntpieceheight + _VIEW_SPACE_1, topvalueY, layernameLateralView, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(MntTrvOrigin.x + _VIEW_SPACE_1, bottomvalueY, MntTrvOrigin.x + Mntpieceheight + _VIEW_SPACE_1, bottomvalueY, layernameLateralView, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(MntTrvOrigin.x + _VIEW_SPACE_1, topvalueY, MntTrvOrigin.x + _VIEW_SPACE_1, bottomvalueY, layernameLateralView, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(MntTrvOrigin.x + Mntpieceheight + _VIEW_SPACE_1, topvalueY, MntTrvOrigin.x + Mntpieceheight + _VIEW_SPACE_1, bottomvalueY, layernameLateralView, true, 0, 0, TrvColor, "");
                                }

                                // The three-point dimension uses the top crossing, the trimmed
                                // outer end of the top edge, and a point straight above the
                                // crossing at their distance. For example, crossing (100,200) and
                                // end (40,280) give a distance of 100 and a third point at
                                // (100,300).
                                LDPOINT ENDPOINT2 = new LDPOINT(); ENDPOINT2.x = topvalue; ENDPOINT2.y = topvalueY;
                                LDPOINT STARTPOINT2 = new LDPOINT(); STARTPOINT2.x = trvLine3.x1; STARTPOINT2.y = trvLine3.y1;
                                double distance = Math.Sqrt(Math.Pow(ENDPOINT2.x - STARTPOINT2.x, 2) + Math.Pow(ENDPOINT2.y - STARTPOINT2.y, 2));
                                LDPOINT STARTPOINT3 = new LDPOINT(); STARTPOINT3.x = topvalue; STARTPOINT3.y = topvalueY + distance;
                                if (m_MainViewEnabled)
                                {
                                    Quote Quota2 = new Quote(7, ENDPOINT2, STARTPOINT2, STARTPOINT3, layernameMainView);
                                    Quota2.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 270, false, scaleFactor);
                                }
                            }
                            else
                            {
                                if (m_LateralView)
                                {
                                    // The right-side lateral rectangle is the same box, drawn in
                                    // the _VIEW_SPACE_2 strip.
                                    TentList.CreateLine(MntTrvOrigin.x + _VIEW_SPACE_2, topvalueY, MntTrvOrigin.x + Mntpieceheight + _VIEW_SPACE_2, topvalueY, layernameLateralView, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(MntTrvOrigin.x + _VIEW_SPACE_2, bottomvalueY, MntTrvOrigin.x + Mntpieceheight + _VIEW_SPACE_2, bottomvalueY, layernameLateralView, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(MntTrvOrigin.x + _VIEW_SPACE_2, topvalueY, MntTrvOrigin.x + _VIEW_SPACE_2, bottomvalueY, layernameLateralView, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(MntTrvOrigin.x + Mntpieceheight + _VIEW_SPACE_2, bottomvalueY, MntTrvOrigin.x + Mntpieceheight + _VIEW_SPACE_2, topvalueY, layernameLateralView, true, 0, 0, TrvColor, "");
                                }

                                LDPOINT ENDPOINT2 = new LDPOINT(); ENDPOINT2.x = topvalue; ENDPOINT2.y = topvalueY;
                                // On the right, the trimmed outer end of the top edge is its end
                                // point rather than its start, and the Quote receives the last two
                                // points in the opposite order to the left case.
                                LDPOINT STARTPOINT2 = new LDPOINT(); STARTPOINT2.x = trvLine3.x2; STARTPOINT2.y = trvLine3.y2;
                                double distance = Math.Sqrt(Math.Pow(ENDPOINT2.x - STARTPOINT2.x, 2) + Math.Pow(ENDPOINT2.y - STARTPOINT2.y, 2));
                                LDPOINT STARTPOINT3 = new LDPOINT(); STARTPOINT3.x = topvalue; STARTPOINT3.y = topvalueY + distance;
                                if (m_MainViewEnabled)
                                {
                                    Quote Quota2 = new Quote(7, ENDPOINT2, STARTPOINT3, STARTPOINT2, layernameMainView);
                                    Quota2.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 270, false, scaleFactor);
                                }
                            }

                            // The vertical extent from the top edge's start to the bottom edge's
                            // end, measured after trimming and rotation, sets where the mock block
                            // is placed.
                            double deltaY = trvLine3.y1 - trvLine.y2;
                            // indexInAlreadyAddedFF follows the entry being tested, so after a
                            // break it points at the matched entry. wantedIndexInAlreadyAddedFF
                            // holds the matched color, or -1 when no entry matches.
                            int indexInAlreadyAddedFF = -1, wantedIndexInAlreadyAddedFF = -1;
                            List<Fixing_Fitting> listTorealizewith = new List<Fixing_Fitting>();
                            for (int indexFF = 0; indexFF < AlreadyAddedFixingFitting.Count(); indexFF++)
                            {
                                indexInAlreadyAddedFF = indexFF;
                                // An entry matches when it has the same number of fittings and
                                // every fitting of this crosspiece finds one in the entry with an
                                // equal m_Code and m_Descr. One missing fitting resets the result
                                // to -1 and moves on to the next entry.
                                if (AlreadyAddedFixingFitting.ElementAt(indexFF).m_Fittings.Count() == tempTrv.m_fixingFittings.Count())
                                {
                                    foreach (Fixing_Fitting FF in tempTrv.m_fixingFittings)
                                    {
                                        bool equal = false;
                                        for (int indexInner = 0; indexInner < AlreadyAddedFixingFitting.ElementAt(indexFF).m_Fittings.Count(); indexInner++)
                                        {
                                            if (AlreadyAddedFixingFitting.ElementAt(indexFF).m_Fittings.ElementAt(indexInner).m_Code == FF.m_Code && AlreadyAddedFixingFitting.ElementAt(indexFF).m_Fittings.ElementAt(indexInner).m_Descr == FF.m_Descr)
                                            {
                                                equal = true;
                                                wantedIndexInAlreadyAddedFF = AlreadyAddedFixingFitting.ElementAt(indexFF).m_ColorId;
                                                break;
                                            }
                                        }
                                        if (equal == false)
                                        {
                                            wantedIndexInAlreadyAddedFF = -1;
                                            break;
                                        }
                                    }
                                }
                                if (wantedIndexInAlreadyAddedFF != -1)
                                    break;
                            }


                            // No matching entry: a new one is created. An empty fitting list never
                            // matches, because the color is set only when a fitting is found, so
                            // each crosspiece without fittings gets its own entry.
                            if (wantedIndexInAlreadyAddedFF == -1)//in questo caso ho speso un nuovo colore
                            {
                                if (tempTrv.m_fixingFittings.Count() == 0)//assegna col 8 (grigio) a tutti i TRV se non ce l'ha
                                {
                                    // A crosspiece with no fittings takes COLOR_GRAY and does not
                                    // use a pool color.
                                    wantedIndexInAlreadyAddedFF = TornevioFacXMLInfoConst.COLOR_GRAY;
                                }
                                else
                                {
                                    // Pool entries pair a color (Item1) with a used flag (Item2,
                                    // where 0 means free). The first free color is taken, removed,
                                    // and appended again with flag 1, so it is not handed out
                                    // again. If no color is free, the color stays -1.
                                    for (int kk = 0; kk < _fixingFittingUsableColors.Count(); kk++)
                                    {
                                        if (_fixingFittingUsableColors.ElementAt(kk).Item2 == 0)
                                        {
                                            wantedIndexInAlreadyAddedFF = _fixingFittingUsableColors.ElementAt(kk).Item1;
                                            _fixingFittingUsableColors.RemoveAt(kk);
                                            _fixingFittingUsableColors.Add(new Tuple<int, int>(wantedIndexInAlreadyAddedFF, 1));
                                            break;
                                        }
                                    }
                                }
                                List<string> layersPieceUse = new List<string>();
                                layersPieceUse.Add(layername);
                                // The new entry records the fitting list, the chosen color, and
                                // the unprefixed layer name of this crosspiece.
                                AlreadyAddedFixingFitting.Add(new Fixing_Fittings_Data(tempTrv.m_fixingFittings, wantedIndexInAlreadyAddedFF, layersPieceUse));
                                listTorealizewith = tempTrv.m_fixingFittings;
                            }
                            else
                            {
                                // A matched set reuses the entry's color and fitting list and adds
                                // this crosspiece's layer to the entry.
                                AlreadyAddedFixingFitting.ElementAt(indexInAlreadyAddedFF).m_Layer.Add(layername);
                                listTorealizewith = AlreadyAddedFixingFitting.ElementAt(indexInAlreadyAddedFF).m_Fittings;
                            }

                            //mock block
                            int mockBlockCol;
                            // The mock block is drawn in the fitting-set color rather than
                            // TrvColor, so crosspieces with equal fittings look alike.
                            mockBlockCol = wantedIndexInAlreadyAddedFF;
                            if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT)
                            {
                                // The corner data is added to outMntTrvListDD whatever the view
                                // flags are. It takes the bottom corners from the starts of
                                // trvLine2 and trvLine, the top right from the end of trvLine3,
                                // and the top left from the end of trvLine2.
                                PieceOnMntTrvDrawData p1 = new PieceOnMntTrvDrawData();
                                p1.BottomLeft.x = trvLine2.x1; p1.BottomLeft.y = trvLine2.y1;
                                p1.BottomRight.x = trvLine.x1; p1.BottomRight.y = trvLine.y1;
                                p1.TopRight.x = trvLine3.x2; p1.TopRight.y = trvLine3.y2;
                                p1.TopLeft.x = trvLine2.x2; p1.TopLeft.y = trvLine2.y2;
                                p1.position = TornevioFacXMLInfoConst.TRV_POSITION_RIGHT;
                                outMntTrvListDD.AddPieceOnMntTrv(p1, listTorealizewith, layernameMainView);
                                if (m_MainViewEnabled)
                                {
                                    TentList.CreateLine(trvLine2.x1, trvLine2.y1, trvLine2.x2, trvLine2.y2, layernameMainView, true, 0, 0, TrvColor, "");
                                    // CreaEntitaTrattini runs from the trimmed end of the top edge
                                    // to a point 10 units past the start of the bottom edge.
                                    CreaEntitaTrattini(ref TentList, trvLine3.x2, trvLine3.y2, trvLine.x1 + 10, trvLine.y1, true, TrvColor, layernameMainView, true, false, false);
                                    // The mock block is a 6-unit-wide box, from x+6 to x+12 beyond
                                    // trvLine2's start, with both diagonals. It spans from a
                                    // quarter of deltaY minus 5 to three quarters of deltaY plus
                                    // 5; for example, deltaY 40 gives y+5 to y+35.
                                    double deltaupdown = deltaY / 4;
                                    double Up = deltaupdown * 3;
                                    TentList.CreateLine(trvLine2.x1 + 12, trvLine2.y1 + deltaupdown - 5, trvLine2.x1 + 12, trvLine2.y1 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine2.x1 + 6, trvLine2.y1 + deltaupdown - 5, trvLine2.x1 + 6, trvLine2.y1 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine2.x1 + 12, trvLine2.y1 + deltaupdown - 5, trvLine2.x1 + 6, trvLine2.y1 + deltaupdown - 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine2.x1 + 12, trvLine2.y1 + Up + 5, trvLine2.x1 + 6, trvLine2.y1 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine2.x1 + 12, trvLine2.y1 + deltaupdown - 5, trvLine2.x1 + 6, trvLine2.y1 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine2.x1 + 6, trvLine2.y1 + deltaupdown - 5, trvLine2.x1 + 12, trvLine2.y1 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                }
                            }
                            else
                            {
                                // Left crosspieces record the same four corners as right ones and
                                // differ only in the position flag.
                                PieceOnMntTrvDrawData p1 = new PieceOnMntTrvDrawData();
                                p1.BottomLeft.x = trvLine2.x1; p1.BottomLeft.y = trvLine2.y1;
                                p1.BottomRight.x = trvLine.x1; p1.BottomRight.y = trvLine.y1;
                                p1.TopRight.x = trvLine3.x2; p1.TopRight.y = trvLine3.y2;
                                p1.TopLeft.x = trvLine2.x2; p1.TopLeft.y = trvLine2.y2;
                                p1.position = TornevioFacXMLInfoConst.TRV_POSITION_LEFT;
                                outMntTrvListDD.AddPieceOnMntTrv(p1, listTorealizewith, layernameMainView);
                                if (m_MainViewEnabled)
                                {
                                    // On the left, trvLine4 is drawn in place of trvLine2, and
                                    // CreaEntitaTrattini runs from the start of trvLine3 to 10
                                    // units beyond it at the height of trvLine's end.
                                    TentList.CreateLine(trvLine4.x1, trvLine4.y1, trvLine4.x2, trvLine4.y2, layernameMainView, true, 0, 0, TrvColor, "");
                                    CreaEntitaTrattini(ref TentList, trvLine3.x1, trvLine3.y1, trvLine3.x1 + 10, trvLine.y2, true, TrvColor, layernameMainView, true, false, false);
                                    double deltaupdown = deltaY / 4;
                                    double Up = deltaupdown * 3;
                                    // The left mock block mirrors the right one, placed 6 to 12
                                    // units before trvLine4's start and based on the y of
                                    // trvLine4's end.
                                    TentList.CreateLine(trvLine4.x1 - 12, trvLine4.y2 + deltaupdown - 5, trvLine4.x1 - 12, trvLine4.y2 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine4.x1 - 6, trvLine4.y2 + deltaupdown - 5, trvLine4.x1 - 6, trvLine4.y2 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine4.x1 - 12, trvLine4.y2 + deltaupdown - 5, trvLine4.x1 - 6, trvLine4.y2 + deltaupdown - 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine4.x1 - 12, trvLine4.y2 + Up + 5, trvLine4.x1 - 6, trvLine4.y2 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine4.x1 - 12, trvLine4.y2 + deltaupdown - 5, trvLine4.x1 - 6, trvLine4.y2 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                    TentList.CreateLine(trvLine4.x1 - 6, trvLine4.y2 + deltaupdown - 5, trvLine4.x1 - 12, trvLine4.y2 + Up + 5, layernameMainView, true, 0, 0, mockBlockCol, "");
                                }
                            }

                            // An optional main-view dimension between the top and bottom crossing
                            // points, offset by QUOTETRV on the crosspiece's side.
                            if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_ON_MNT == 1)
                            {
                                LDPOINT ENDPOINT = new LDPOINT();
                                LDPOINT STARTPOINT = new LDPOINT();
                                double QMezz = 0;
                                if (indexAndPos.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT)
                                {
                                    QMezz = MntTrvOrigin.x + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTETRV;
                                }
                                else
                                {
                                    QMezz = MntTrvOrigin.x - TornevioFacXMLInfoConst.QUOTETRV;
                                }
                                ENDPOINT.x = topvalue;
                                ENDPOINT.y = topvalueY;
                                STARTPOINT.x = bottomvalue;
                                STARTPOINT.y = bottomvalueY;
                                if (m_MainViewEnabled)
                                {
                                    Quote Quota = new Quote(4, ENDPOINT, STARTPOINT, QMezz, null, 2, layernameMainView, -1, 0);
                                    Quota.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, this.m_fontSize_quoteTextSize * scaleFactor, 270, true, scaleFactor);
                                }
                            }
                        }
                    }
                }
                // After a side's loop, the open chain is closed from the last midline point up to
                // its piece's Topy. First is set on any matching entry, but MntTrvsListIndexUP is
                // set only when a crosspiece was drawn, so both checks are needed before closing.
                if (First != -1 && MntTrvsListIndexUP != -1 && indiciTraversiDaDisegnare.ElementAt(First).Item2 == LeftRight)//disegna l'ultima quota ( se esiste il first il for loop ha trovato il primo traverso per il lato)
                {
                    double Topy, Boty;
                    Topy = double.MinValue;
                    Boty = double.MinValue;
                    GetMNTPieceQuoteTopBottom(ref Topy, ref Boty, MntTrvsListIndexUP, TornevioFacXMLInfoConst.CM_MONTANTE, selectedMntTrv);

                    LDPOINT ENDPOINT2 = new LDPOINT(), STARTPOINT2 = new LDPOINT();
                    ENDPOINT2.x = lastxTrvDisegnato;
                    ENDPOINT2.y = lastylastTrvDisegnato;
                    STARTPOINT2.x = lastxTrvDisegnato;
                    STARTPOINT2.y = Topy;
                    // For the right side this offset is MntTrvOrigin.x + QUOTEMEZZERIATRV, with no
                    // thickness term; for the left side it is MntTrvOrigin.x − QUOTEMEZZERIATRV.
                    double QuoteMezzTrvX1 = MntTrvOrigin.x + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                    if (indiciTraversiDaDisegnare.ElementAt(First).Item2 == TornevioFacXMLInfoConst.TRV_POSITION_LEFT)
                    {
                        QuoteMezzTrvX1 = MntTrvOrigin.x - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                    }
                    if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_MEZZERIA_ON_MNT == 1)
                    {
                        // The closing dimension goes on the layers of the last piece drawn on this
                        // side, not on the layers of the last list entry.
                        string layernameMainViewLast = TornevioFacXMLInfoConst.MAINVIEW + "_" + layerMntIndex.ToString() + "_" + MntTrvsListIndexUP.ToString();
                        string layernameLateralViewLast = TornevioFacXMLInfoConst.LATERALVIEW + "_" + layerMntIndex.ToString() + "_" + MntTrvsListIndexUP.ToString();

                        if (m_LateralView)
                        {
                            LDPOINT ENDPOINTLateral = new LDPOINT();
                            LDPOINT STARTPOINTLateral = new LDPOINT();
                            if (indiciTraversiDaDisegnare.ElementAt(First).Item2 == TornevioFacXMLInfoConst.TRV_POSITION_LEFT)
                            {
                                STARTPOINTLateral.x = MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight / 2;
                                STARTPOINTLateral.y = lastylastTrvDisegnato;
                                ENDPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight / 2;
                                ENDPOINTLateral.y = Topy;
                                QuoteMezzTrvX1 = MntTrvOrigin.x + _VIEW_SPACE_1 + Mntpieceheight + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                            }
                            else
                            {
                                STARTPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_2 + Mntpieceheight / 2;
                                STARTPOINTLateral.y = lastylastTrvDisegnato;
                                ENDPOINTLateral.x =MntTrvOrigin.x + _VIEW_SPACE_2 + Mntpieceheight / 2;
                                ENDPOINTLateral.y = Topy;
                                QuoteMezzTrvX1 = MntTrvOrigin.x + _VIEW_SPACE_2 - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                            }
                            Quote Quota1 = new Quote(4, STARTPOINTLateral, ENDPOINTLateral, QuoteMezzTrvX1, null, 2, layernameLateralViewLast, -1, 0);
                            Quota1.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, this.m_fontSize_quoteTextSize * scaleFactor, 270, false, 1);
                        }
                        else if (m_MainViewEnabled)//quota da disegnare deve sempre far riferimento allo stesso trv
                        //se disegno trv a DX e quota a SX mi riferisco all'altezza del MntTrvOrigin.x + selectedMntTrv.m_thickness + QUOTEMEZZERIATRV;
                        //se disegno trv a SX e quota a DX mi riferisco all'altezza del MntTrvOrigin.x - QUOTEMEZZERIATRV;
                        {
                            Quote Quota1 = new Quote(4, ENDPOINT2, STARTPOINT2, QuoteMezzTrvX1, null, 2, layernameMainViewLast, -1, 0);
                            Quota1.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 270, true, scaleFactor);
                        }
                    }
                }
            }
        }
    }
}
