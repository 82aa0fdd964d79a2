/*
 * Draws the transoms that meet selectedMntTrv into TentList, in the main view, the lateral view or
 * both, depending on m_MainViewEnabled and m_LateralView. Each transom's two long sides are cut
 * where they cross the selected element's outline and then stretched by TrvLengthAfterMnt. All TOP
 * entries of indiciMontantiDaDisegnare are handled first, then all BOTTOM ones, and each position
 * builds its own chain of dimensions from piece edge to transom midpoints to piece edge.
 * Fixing-fitting sets found along the way are recorded in AlreadyAddedFixingFitting, taking
 * colours from _fixingFittingUsableColors, so later calls reuse the same colour for an identical
 * set. Corner geometry and fittings for each drawn transom are added to outMntTrvListDD.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using NorreRex.BO;
using NorreRex.Model;
using ResourceLibrary;
using FppLogManager;
using BrareRel;
using FppTranslator;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : ViewModelBase
    {
        /// <summary>
        /// draws the transoms joined to the selected mullion, with their dimensions and fixing fittings
        /// </summary>
        /// <param name="indiciMontantiDaDisegnare">list of index and position of the transoms to draw</param>
        /// <param name="MntTrvsList">list of <see cref="MntTrv"/></param>
        private void AddMntToTrv(
            ref TentitiesList TentList,
            List<Tuple<int, int>> indiciMontantiDaDisegnare,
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
            int TrvColor = 0
            )
        {
            // Lateral-view band height for each transom. It keeps 14 unless selectedMntTrv has a
            // CM_TRAVERSO component.
            double mezzeriaHeight = 14;

            // Only the first CM_TRAVERSO component counts, because of the break. Any later ones
            // are ignored.
            foreach (MntTrvComponent componente in selectedMntTrv.m_components)
            {
                if (componente.m_type == TornevioFacXMLInfoConst.CM_TRAVERSO)
                {
                    mezzeriaHeight = componente.m_width;
                    break;
                }
            }

            // Sides of the selected outline, named out of vertex order: seg1 runs v0→v1, seg4
            // v1→v2, seg2 v2→v3, and seg3 closes from the last vertex back to v0.
            Segment seg1 = new Segment();
            Segment seg2 = new Segment();
            Segment seg3 = new Segment();
            Segment seg4 = new Segment();

            // With fewer than four computed vertices the method returns before drawing anything.
            // TentList and every ref list are then left as they were passed in.
            if (selectedMntTrv.m_pathVertexComputed.Count() < 4)
            {
                return;
            }
            seg1.MakeSegment(selectedMntTrv.m_pathVertexComputed.ElementAt(0).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(0).m_y, selectedMntTrv.m_pathVertexComputed.ElementAt(1).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(1).m_y);
            seg4.MakeSegment(selectedMntTrv.m_pathVertexComputed.ElementAt(1).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(1).m_y, selectedMntTrv.m_pathVertexComputed.ElementAt(2).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(2).m_y);
            seg2.MakeSegment(selectedMntTrv.m_pathVertexComputed.ElementAt(2).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(2).m_y, selectedMntTrv.m_pathVertexComputed.ElementAt(3).m_x, selectedMntTrv.m_pathVertexComputed.ElementAt(3).m_y);
            // seg3 closes the outline. With exactly four vertices it runs v3→v0, and with more
            // vertices it joins the last one to v0.
            seg3.MakeSegment(selectedMntTrv.m_pathVertexComputed.Last().m_x, selectedMntTrv.m_pathVertexComputed.Last().m_y, selectedMntTrv.m_pathVertexComputed.First().m_x, selectedMntTrv.m_pathVertexComputed.First().m_y);

            // Chain state shared by consecutive entries at one position: prec is the piece number
            // of the last drawn transom, quotePrecX/quotePrecY its midpoint, and
            // quotePresRightPoint the right edge of that piece. -1 means nothing has been drawn
            // yet.
            int prec = -1;
            double quotePrecX = -1, quotePrecY = -1, quotePresRightPoint = -1;

            List<int> componentsByPosition = new List<int>();

            // The order is fixed: every TOP transom is processed and closed off before any BOTTOM
            // transom is looked at.
            componentsByPosition.Add(TornevioFacXMLInfoConst.MNT_POSITION_TOP);
            componentsByPosition.Add(TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM);
            foreach (int mntPosition in componentsByPosition)
            {
                // k and the chain state are reset for each position. Without this, a BOTTOM chain
                // would continue from the last TOP midpoint and piece.
                int k = -1;
                prec = -1;
                quotePrecX = -1;
                quotePrecY = -1;
                quotePresRightPoint = -1;

                // Entries are taken in list order. Two consecutive matching entries on the same
                // piece are joined by a midpoint-to-midpoint dimension, so the list order decides
                // the chaining.
                for (int i = 0; i < indiciMontantiDaDisegnare.Count(); i++)
                {
                    var el = indiciMontantiDaDisegnare.ElementAt(i);
                    if (el.Item2 == mntPosition)
                    {
                        // k is set for every entry at this position, even one that later finds no
                        // intersections. The closing dimension after the loop therefore depends
                        // only on whether any entry matched.
                        k = i;
                        // Item1 is an index into MntTrvsList, and Item2 is the position constant
                        // compared against TOP/BOTTOM.
                        MntTrv mntTrvMezzeria = MntTrvsList.ElementAt(el.Item1);
                        List<MntTrvPathVertex> pathVertexComputed = mntTrvMezzeria.m_pathVertexComputed;
                        Segment mezzeriah = new Segment();
                        Segment mezzeriaL = new Segment();
                        Segment mezzeriab1 = new Segment();
                        Segment mezzeriab2 = new Segment();

                        // mezzeriaL uses the last vertex's y for both ends, so it is always
                        // horizontal. It spans from the last vertex's x to the first vertex's x.
                        mezzeriaL.MakeSegment(pathVertexComputed.Last().m_x, pathVertexComputed.Last().m_y, pathVertexComputed.First().m_x, pathVertexComputed.Last().m_y);
                        // mezzeriab1 (v0→v1) and mezzeriab2 (v2→v3) are the two sides that get
                        // intersected and stretched. mezzeriah (v1→v2) is the short side between
                        // them.
                        mezzeriab1.MakeSegment(pathVertexComputed.ElementAt(0).m_x, pathVertexComputed.ElementAt(0).m_y, pathVertexComputed.ElementAt(1).m_x, pathVertexComputed.ElementAt(1).m_y);
                        mezzeriah.MakeSegment(pathVertexComputed.ElementAt(1).m_x, pathVertexComputed.ElementAt(1).m_y, pathVertexComputed.ElementAt(2).m_x, pathVertexComputed.ElementAt(2).m_y);
                        mezzeriab2.MakeSegment(pathVertexComputed.ElementAt(2).m_x, pathVertexComputed.ElementAt(2).m_y, pathVertexComputed.ElementAt(3).m_x, pathVertexComputed.ElementAt(3).m_y);

                        // LLB* receives the intersection with mezzeriab1 and LRB* the one with
                        // mezzeriab2. Both start at MINVALUE, so an untouched X reads as "no
                        // intersection".
                        double LLBX, LLBY, LRBX, LRBY;
                        LLBX = TornevioFacXMLInfoConst.MINVALUE;
                        LLBY = TornevioFacXMLInfoConst.MINVALUE;
                        LRBX = TornevioFacXMLInfoConst.MINVALUE;
                        LRBY = TornevioFacXMLInfoConst.MINVALUE;

                        // RT ends up on mezzeriab1 and RB on mezzeriab2. Both stay at MINVALUE
                        // unless some side of the selected outline meets both lines.
                        LDPOINT RT = new LDPOINT();
                        LDPOINT RB = new LDPOINT();
                        RT.x = TornevioFacXMLInfoConst.MINVALUE;
                        RT.y = TornevioFacXMLInfoConst.MINVALUE;
                        RB.x = TornevioFacXMLInfoConst.MINVALUE;
                        RB.y = TornevioFacXMLInfoConst.MINVALUE;

                        // Each outline side is intersected as an infinite line with both long
                        // sides of this transom. A result is kept only when both X values moved
                        // off the sentinel. Sides are tried in the order seg3, seg4, seg1, seg2,
                        // so the last side that meets both lines sets RT/RB.
                        seg3.CalcIntersection(seg3, mezzeriab1, ref LLBX, ref LLBY, SegmentIntersectType.Infinite);
                        seg3.CalcIntersection(seg3, mezzeriab2, ref LRBX, ref LRBY, SegmentIntersectType.Infinite);
                        if (LLBX != TornevioFacXMLInfoConst.MINVALUE && LRBX != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            RT.x = LLBX;
                            RT.y = LLBY;
                            RB.x = LRBX;
                            RB.y = LRBY;
                        }
                        // The outputs must be reset before each side. Otherwise values left over
                        // from a previous side would pass the sentinel check on their own.
                        LLBX = TornevioFacXMLInfoConst.MINVALUE;
                        LLBY = TornevioFacXMLInfoConst.MINVALUE;
                        LRBX = TornevioFacXMLInfoConst.MINVALUE;
                        LRBY = TornevioFacXMLInfoConst.MINVALUE;
                        seg4.CalcIntersection(seg4, mezzeriab1, ref LLBX, ref LLBY, SegmentIntersectType.Infinite);
                        seg4.CalcIntersection(seg4, mezzeriab2, ref LRBX, ref LRBY, SegmentIntersectType.Infinite);
                        if (LLBX != TornevioFacXMLInfoConst.MINVALUE && LRBX != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            RT.x = LLBX;
                            RT.y = LLBY;
                            RB.x = LRBX;
                            RB.y = LRBY;
                        }
                        LLBX = TornevioFacXMLInfoConst.MINVALUE;
                        LLBY = TornevioFacXMLInfoConst.MINVALUE;
                        LRBX = TornevioFacXMLInfoConst.MINVALUE;
                        LRBY = TornevioFacXMLInfoConst.MINVALUE;
                        seg1.CalcIntersection(seg1, mezzeriab1, ref LLBX, ref LLBY, SegmentIntersectType.Infinite);
                        seg1.CalcIntersection(seg1, mezzeriab2, ref LRBX, ref LRBY, SegmentIntersectType.Infinite);
                        if (LLBX != TornevioFacXMLInfoConst.MINVALUE && LRBX != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            RT.x = LLBX;
                            RT.y = LLBY;
                            RB.x = LRBX;
                            RB.y = LRBY;
                        }
                        LLBX = TornevioFacXMLInfoConst.MINVALUE;
                        LLBY = TornevioFacXMLInfoConst.MINVALUE;
                        LRBX = TornevioFacXMLInfoConst.MINVALUE;
                        LRBY = TornevioFacXMLInfoConst.MINVALUE;
                        seg2.CalcIntersection(seg2, mezzeriab1, ref LLBX, ref LLBY, SegmentIntersectType.Infinite);
                        seg2.CalcIntersection(seg2, mezzeriab2, ref LRBX, ref LRBY, SegmentIntersectType.Infinite);
                        if (LLBX != TornevioFacXMLInfoConst.MINVALUE && LRBX != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            RT.x = LLBX;
                            RT.y = LLBY;
                            RB.x = LRBX;
                            RB.y = LRBY;
                        }

                        // If no outline side met both long sides, nothing is drawn or recorded for
                        // this entry. The chain state is also left unchanged.
                        if (RT.x != TornevioFacXMLInfoConst.MINVALUE && RB.x != TornevioFacXMLInfoConst.MINVALUE)
                        {
                            // Vertical gap between the two crossing points. For example, RT.y 100
                            // and RB.y 80 give lengthM 20.
                            double lengthM = RT.y - RB.y;
                            if (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                            {
                                // TOP stretches the upper ends. With RT.y 100, RB.y 80 and
                                // TrvLengthAfterMnt 50, mezzeriab1.y2 becomes 170 and
                                // mezzeriab2.y1 becomes 130.
                                mezzeriab1.y2 = RT.y + lengthM + TrvLengthAfterMnt;
                                mezzeriab2.y1 = RB.y + TrvLengthAfterMnt;
                            }
                            else
                            {
                                // BOTTOM stretches the lower ends instead. With the same numbers,
                                // mezzeriab1.y1 becomes 100 − (20 + 50) = 30 and mezzeriab2.y2
                                // becomes 80 − 50 = 30.
                                mezzeriab1.y1 = RT.y - (lengthM + TrvLengthAfterMnt);
                                mezzeriab2.y2 = RB.y - TrvLengthAfterMnt;
                            }

                            // The piece number is taken from the already stretched sides. It
                            // therefore reflects where the extended transom lies on
                            // selectedMntTrv.
                            int locPies = GetTRVPieceNumFromSegments(mezzeriab2, mezzeriab1, TornevioFacXMLInfoConst.CM_TRAVERSO, selectedMntTrv, MntTrvOrigin);

                            // layerSF has no view prefix and is what gets stored with the fitting
                            // data. layerMain and layerSide carry the view prefix and receive the
                            // drawn entities.
                            string layerSF = layerMntIndex.ToString() + "_" + locPies.ToString();
                            string layerMain = TornevioFacXMLInfoConst.MAINVIEW + "_" + layerMntIndex.ToString() + "_" + locPies.ToString();
                            string layerSide = TornevioFacXMLInfoConst.LATERALVIEW + "_" + layerMntIndex.ToString() + "_" + locPies.ToString();

                            // Same piece as the previous transom at this position: only a
                            // dimension from the previous midpoint to this one is added. No
                            // piece-edge dimension is drawn here.
                            if (locPies == prec)
                            {
                                double xmezzeria = 0; double ymezzeria = 0; double yQuote = 0;
                                if (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM)
                                {
                                    // Midpoint between the two long sides. For example,
                                    // mezzeriab2.x1 200 and mezzeriab1.x1 260 give 200 + 60/2 =
                                    // 230.
                                    xmezzeria = mezzeriab2.x1 + ((mezzeriab1.x1 - mezzeriab2.x1) / 2);
                                    ymezzeria = mezzeriah.y1 + ((mezzeriab2.y1 - mezzeriah.y1) / 2);
                                    // BOTTOM dimensions sit QUOTEMEZZERIATRV below the origin. TOP
                                    // dimensions sit that far above the top face, origin.y +
                                    // m_thickness.
                                    yQuote = MntTrvOrigin.y - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                }
                                else
                                {
                                    xmezzeria = mezzeriab2.x2 + ((mezzeriab1.x2 - mezzeriab2.x2) / 2);
                                    ymezzeria = mezzeriaL.y2 + ((mezzeriab2.y1 - mezzeriaL.y2) / 2);
                                    yQuote = MntTrvOrigin.y + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                }

                                LDPOINT pQuoteMez = new LDPOINT();
                                LDPOINT pMez = new LDPOINT();
                                // pQuoteMez is the previous transom's midpoint from the chain
                                // state, and pMez is the current one.
                                pQuoteMez.x = quotePrecX; pQuoteMez.y = quotePrecY;
                                pMez.x = xmezzeria; pMez.y = ymezzeria;
                                if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_MEZZERIA_ON_MNT == 1)
                                {
                                    // The lateral view takes precedence. When m_LateralView is
                                    // set, no main-view midpoint dimension is drawn even if
                                    // m_MainViewEnabled is also set.
                                    if (m_LateralView)
                                    {
                                        LDPOINT precQside = new LDPOINT(), cqside = new LDPOINT();
                                        if (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM)
                                        {
                                            precQside.x = quotePrecX;
                                            // Lateral-view dimension points sit half a band height
                                            // above RT/RB plus _VIEW_SPACE_1 for BOTTOM. For TOP,
                                            // m_thickness is subtracted and _VIEW_SPACE_2 added.
                                            precQside.y = RT.y + _VIEW_SPACE_1 + mezzeriaHeight / 2;
                                            cqside.x = xmezzeria;
                                            cqside.y = RB.y + _VIEW_SPACE_1 + mezzeriaHeight / 2;
                                            yQuote = RB.y + _VIEW_SPACE_1 + mezzeriaHeight + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                        }
                                        else
                                        {
                                            precQside.x = quotePrecX;
                                            precQside.y = RT.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 + mezzeriaHeight / 2;
                                            cqside.x = xmezzeria;
                                            cqside.y = RB.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 + mezzeriaHeight / 2;
                                            yQuote = RB.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                        }

                                        Quote quoteAl = new Quote(1, precQside, cqside
                                                    , yQuote,
                                                    null, 2, layerSide);

                                        // Lateral dimensions are created with a scale argument of
                                        // 1. Main-view dimensions pass scaleFactor instead.
                                        quoteAl.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, false, 1);
                                    }
                                    else
                                    {
                                        if (m_MainViewEnabled)
                                        {
                                            Quote quoteAl = new Quote(1, pQuoteMez, pMez
                                                , yQuote,
                                                null, 2, layerMain);

                                            quoteAl.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, true, scaleFactor);
                                        }
                                    }
                                }
                                // Advance the chain to this midpoint. quotePresRightPoint is kept,
                                // because the piece and therefore its right edge have not changed.
                                quotePrecX = xmezzeria;
                                quotePrecY = ymezzeria;
                            }
                            else
                            {
                                // A new piece starts. If a previous piece exists, its chain is
                                // closed with a dimension from the last midpoint to that piece's
                                // right edge, both at the last midpoint's height.
                                if (prec != -1)
                                {
                                    LDPOINT pQr = new LDPOINT(), pmR = new LDPOINT();
                                    pQr.x = quotePrecX;
                                    pQr.y = quotePrecY;
                                    pmR.x = quotePresRightPoint;
                                    pmR.y = quotePrecY;

                                    // Dimension height for the closing dimension, chosen from the
                                    // current entry's position. Within one position pass this is
                                    // the same as the previous piece's position.
                                    var yQuotePrec = (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_TOP) ?
                                        MntTrvOrigin.y + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV :
                                        MntTrvOrigin.y - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;

                                    if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_MEZZERIA_ON_MNT == 1)
                                    {
                                        // The closing dimension goes on layerPrec, built from the
                                        // previous piece number with no view prefix.
                                        string layerPrec = layerMntIndex.ToString() + "_" + prec.ToString();
                                        if (m_LateralView)
                                        {
                                            LDPOINT precQside = new LDPOINT(), cqside = new LDPOINT();
                                            // This lateral layout is selected by comparing Item2
                                            // with TRV_POSITION_LEFT, not with the MNT position
                                            // constants. The _VIEW_SPACE_1 layout applies only
                                            // when those values coincide.
                                            if (el.Item2 == TornevioFacXMLInfoConst.TRV_POSITION_LEFT)
                                            {
                                                precQside.x = quotePrecX;
                                                precQside.y = RT.y + _VIEW_SPACE_1 + mezzeriaHeight / 2;
                                                cqside.x = quotePresRightPoint;
                                                cqside.y = RB.y + _VIEW_SPACE_1 + mezzeriaHeight / 2;
                                                yQuotePrec = RB.y + _VIEW_SPACE_1 + mezzeriaHeight + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                            }
                                            else
                                            {
                                                precQside.x = quotePrecX;
                                                precQside.y = RT.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 + mezzeriaHeight / 2;
                                                cqside.x = quotePresRightPoint;
                                                cqside.y = RB.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 + mezzeriaHeight / 2;
                                                yQuotePrec = RB.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                            }

                                            Quote quoteAl = new Quote(1, precQside, cqside
                                                        , yQuotePrec,
                                                        null, 2, layerPrec);

                                            quoteAl.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, false, 1);
                                        }
                                        else
                                        {
                                            if (m_MainViewEnabled)
                                            {
                                                Quote quoteQm = new Quote(1, pQr, pmR
                                                    , yQuotePrec, null,
                                                    2, layerPrec);

                                                quoteQm.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, true, scaleFactor);
                                            }
                                        }
                                    }
                                }

                                // Left and right x edges of the new piece. Both start at
                                // double.MinValue and are filled by GetTRVPieceQuoteLeftRight for
                                // piece locPies.
                                double xQl = double.MinValue, xQr = double.MinValue;
                                GetTRVPieceQuoteLeftRight(ref xQl, ref xQr,
                                    locPies, TornevioFacXMLInfoConst.CM_TRAVERSO, selectedMntTrv);

                                double mezzeria = 0, yQuote = 0, ymezzeria = 0;

                                LDPOINT pQuoteMez = new LDPOINT();
                                LDPOINT pMez = new LDPOINT();

                                // For a new piece, TOP uses the x1 ends and BOTTOM the x2 ends to
                                // find the midpoint. This is the reverse of the same-piece branch
                                // above.
                                if (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                                {
                                    mezzeria = mezzeriab1.x1 + ((mezzeriab2.x1 - mezzeriab1.x1) / 2);
                                    ymezzeria = mezzeriaL.y1 + ((mezzeriab2.y1 - mezzeriaL.y1) / 2);
                                    yQuote = MntTrvOrigin.y + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                }
                                else
                                {
                                    mezzeria = mezzeriab1.x2 + ((mezzeriab2.x2 - mezzeriab1.x2) / 2);
                                    ymezzeria = mezzeriah.y2 + ((mezzeriab2.y2 - mezzeriah.y2) / 2);
                                    yQuote = MntTrvOrigin.y - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;
                                }
                                pQuoteMez.y = ymezzeria;
                                // The first dimension of a piece runs from the piece's left edge
                                // xQl to this transom's midpoint, at the midpoint's height.
                                pQuoteMez.x = xQl;
                                pMez.x = mezzeria;
                                pMez.y = ymezzeria;
                                if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_MEZZERIA_ON_MNT == 1)
                                {
                                    if (m_LateralView)
                                    {
                                        LDPOINT precQside = new LDPOINT(), cqside = new LDPOINT();
                                        if (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM)
                                        {
                                            precQside.x = xQl;
                                            precQside.y = RT.y + _VIEW_SPACE_1 + mezzeriaHeight / 2;
                                            cqside.x = mezzeria;
                                            cqside.y = RB.y + _VIEW_SPACE_1 + mezzeriaHeight / 2;
                                            yQuote = RB.y + _VIEW_SPACE_1 + mezzeriaHeight + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                        }
                                        else
                                        {
                                            precQside.x = xQl;
                                            precQside.y = RT.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 + mezzeriaHeight / 2;
                                            cqside.x = mezzeria;
                                            cqside.y = RB.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 + mezzeriaHeight / 2;
                                            yQuote = RB.y - selectedMntTrv.m_thickness + _VIEW_SPACE_2 - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                                        }

                                        // This piece-start dimension uses kind 2, while the
                                        // midpoint-to-midpoint and closing dimensions use kind 1.
                                        Quote quoteAl = new Quote(2, precQside, cqside
                                                    , yQuote,
                                                    null, 2, layerSide);

                                        quoteAl.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, false, 1);
                                    }
                                    else
                                    {
                                        if (m_MainViewEnabled)
                                        {
                                            Quote quoteAl = new Quote(2, pQuoteMez, pMez, yQuote,
                                                null, 2, layerMain);

                                            quoteAl.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, true, scaleFactor);
                                        }
                                    }
                                }

                                // Seed the chain for the new piece: the current midpoint and the
                                // piece's right edge xQr. The final closing dimension uses xQr.
                                quotePrecX = pMez.x;
                                quotePrecY = pMez.y;
                                quotePresRightPoint = xQr;
                            }
                            // prec is updated for every drawn transom, so the next entry's piece
                            // is compared with this one.
                            prec = locPies;

                            // The two stretched long sides are drawn in TrvColor on the main-view
                            // layer.
                            if (m_MainViewEnabled)
                            {
                                TentList.CreateLine(mezzeriab1.x1, mezzeriab1.y1, mezzeriab1.x2, mezzeriab1.y2, layerMain, true, 0, 0, TrvColor, "");
                                TentList.CreateLine(mezzeriab2.x1, mezzeriab2.y1, mezzeriab2.x2, mezzeriab2.y2, layerMain, true, 0, 0, TrvColor, "");
                            }

                            if (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM)
                            {
                                if (m_LateralView)
                                {
                                    // The lateral view shows each BOTTOM transom as a closed
                                    // rectangle of height mezzeriaHeight, spanning mezzeriah's x
                                    // range. It sits _VIEW_SPACE_1 above seg1.y1.
                                    TentList.CreateLine(mezzeriah.x1, seg1.y1 + _VIEW_SPACE_1, mezzeriah.x2, seg1.y1 + _VIEW_SPACE_1, layerSide, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(mezzeriah.x1, seg1.y1 + mezzeriaHeight + _VIEW_SPACE_1, mezzeriah.x2, seg1.y1 + mezzeriaHeight + _VIEW_SPACE_1, layerSide, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(mezzeriah.x2, seg1.y1 + _VIEW_SPACE_1, mezzeriah.x2, seg1.y1 + mezzeriaHeight + _VIEW_SPACE_1, layerSide, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(mezzeriah.x1, seg1.y1 + _VIEW_SPACE_1, mezzeriah.x1, seg1.y1 + mezzeriaHeight + _VIEW_SPACE_1, layerSide, true, 0, 0, TrvColor, "");
                                }
                                // Leader dimension from RT to the lower end of mezzeriab1. Its
                                // text point is moved left from RT by the same straight-line
                                // distance.
                                LDPOINT Btp = new LDPOINT(), EBp = new LDPOINT();
                                Btp.x = RT.x; Btp.y = RT.y; EBp.x = mezzeriab1.x1; EBp.y = mezzeriab1.y1;
                                // Euclidean distance between the two points. For example, RT
                                // (100,40) and end (103,44) give 5, so Btp2 is (95,40).
                                double quoteLens = Math.Sqrt(Math.Pow((Btp.x - EBp.x), 2) + Math.Pow((Btp.y - EBp.y), 2));
                                LDPOINT Btp2 = new LDPOINT();
                                Btp2.x = RT.x - quoteLens;
                                Btp2.y = RT.y;
                                if (m_MainViewEnabled)
                                {
                                    Quote quoteLeed = new Quote(7, Btp, EBp, Btp2, layerMain);
                                    quoteLeed.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, false, scaleFactor);
                                }
                            }
                            else
                            {
                                if (m_LateralView)
                                {
                                    // The TOP lateral rectangle uses mezzeriaL's x range and is
                                    // offset by _VIEW_SPACE_2 instead of _VIEW_SPACE_1.
                                    TentList.CreateLine(mezzeriaL.x1, seg1.y1 + _VIEW_SPACE_2, mezzeriaL.x2, seg1.y1 + _VIEW_SPACE_2, layerSide, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(mezzeriaL.x1, seg1.y1 + mezzeriaHeight + _VIEW_SPACE_2, mezzeriaL.x2, seg1.y1 + mezzeriaHeight + _VIEW_SPACE_2, layerSide, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(mezzeriaL.x2, seg1.y1 + _VIEW_SPACE_2, mezzeriaL.x2, seg1.y1 + mezzeriaHeight + _VIEW_SPACE_2, layerSide, true, 0, 0, TrvColor, "");
                                    TentList.CreateLine(mezzeriaL.x1, seg1.y1 + _VIEW_SPACE_2, mezzeriaL.x1, seg1.y1 + mezzeriaHeight + _VIEW_SPACE_2, layerSide, true, 0, 0, TrvColor, "");
                                }
                                LDPOINT Btp = new LDPOINT(), EBp = new LDPOINT();
                                // For TOP the leader targets the upper end of mezzeriab1, which
                                // was stretched above.
                                Btp.x = RT.x; Btp.y = RT.y; EBp.x = mezzeriab1.x2; EBp.y = mezzeriab1.y2;
                                double quoteLens = Math.Sqrt(Math.Pow((Btp.x - EBp.x), 2) + Math.Pow((Btp.y - EBp.y), 2));
                                LDPOINT Btp2 = new LDPOINT();
                                Btp2.x = RT.x - quoteLens;
                                Btp2.y = RT.y;
                                if (m_MainViewEnabled)
                                {
                                    // Here Btp2 is passed before EBp, the reverse of the BOTTOM
                                    // leader's argument order.
                                    Quote quoteLeed = new Quote(7, Btp, Btp2, EBp, layerMain);
                                    quoteLeed.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, false, scaleFactor);
                                }
                            }

                            // Horizontal distance between the inner ends of the long sides. This
                            // sets the size of the fitting marker drawn below.
                            double trvLength = mezzeriab2.x1 - mezzeriab1.x2;
                            int k3 = -1, ki = -1;
                            List<Fixing_Fitting> TempFittingsList1 = new List<Fixing_Fitting>();

                            #region Trovare i fissaggi già aggiunti ad altre mezzerie
                            // Look for an already registered fitting set identical to this
                            // transom's set. A match reuses that set's colour and adds this layer
                            // to it.
                            for (int i2 = 0; i2 < AlreadyAddedFixingFitting.Count(); i2++)
                            {
                                // ki tracks the index being checked. It is only read when k3 !=
                                // -1, and it then points at the matching entry because the loop
                                // breaks right there.
                                ki = i2;

                                // The counts must be equal first. Each of this transom's fittings
                                // must then appear in the entry, compared by both m_Code and
                                // m_Descr.
                                if (AlreadyAddedFixingFitting.ElementAt(i2).m_Fittings.Count() == mntTrvMezzeria.m_fixingFittings.Count())
                                {
                                    foreach (Fixing_Fitting ff in mntTrvMezzeria.m_fixingFittings)
                                    {
                                        bool fittingFound = false;
                                        for (int i3 = 0; i3 < AlreadyAddedFixingFitting.ElementAt(i2).m_Fittings.Count(); i3++)
                                        {
                                            if (
                                                AlreadyAddedFixingFitting.ElementAt(i2).m_Fittings.ElementAt(i3).m_Code == ff.m_Code &&
                                                   AlreadyAddedFixingFitting.ElementAt(i2).m_Fittings.ElementAt(i3).m_Descr == ff.m_Descr
                                                )
                                            {
                                                fittingFound = true;
                                                k3 = AlreadyAddedFixingFitting.ElementAt(i2).m_ColorId;
                                                break;
                                            }
                                        }
                                        // One unmatched fitting rejects the whole entry. k3 is
                                        // cleared so the outer loop moves on to the next entry.
                                        if (!fittingFound)
                                        {
                                            k3 = -1;
                                            break;
                                        }
                                    }
                                }
                                // An empty fitting list never matches. The foreach does not run,
                                // so k3 stays -1 and a new record is always added for it.
                                if (k3 != -1)
                                {
                                    break;
                                }
                            }
                            #endregion

                            // No matching set: take the first colour whose Item2 is 0. It is moved
                            // to the end of the list with Item2 1, so it is not handed out again.
                            if (k3 == -1)
                            {
                                for (int j = 0; j < _fixingFittingUsableColors.Count(); j++)
                                {
                                    if (_fixingFittingUsableColors.ElementAt(j).Item2 == 0)
                                    {
                                        // If no colour has Item2 0, k3 stays -1. That value is
                                        // then stored as the set's colour and used for the marker.
                                        k3 = _fixingFittingUsableColors.ElementAt(j).Item1;
                                        _fixingFittingUsableColors.RemoveAt(j);
                                        _fixingFittingUsableColors.Add(new Tuple<int, int>(k3, 1));
                                        break;
                                    }
                                }

                                List<string> layerToSend = new List<string>();
                                layerToSend.Add(layerSF);
                                // Register the new set with its colour and a layer list starting
                                // with layerSF. Later transoms with the same set append their own
                                // layers here.
                                AlreadyAddedFixingFitting.Add(new Fixing_Fittings_Data(mntTrvMezzeria.m_fixingFittings, k3, layerToSend));
                                TempFittingsList1 = mntTrvMezzeria.m_fixingFittings;
                            }
                            else
                            {
                                // For a matching set, this transom's layer is added and the stored
                                // fittings are used, not the transom's own list.
                                AlreadyAddedFixingFitting.ElementAt(ki).m_Layer.Add(layerSF);
                                TempFittingsList1 = AlreadyAddedFixingFitting.ElementAt(ki).m_Fittings;
                            }

                            int color = k3;
                            if (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                            {
                                // TOP piece corners: bottom from mezzeriaL (end as left, start as
                                // right) and top from the inner ends of the stretched long sides.
                                PieceOnMntTrvDrawData pmtd = new PieceOnMntTrvDrawData();
                                pmtd.BottomLeft.x = mezzeriaL.x2;
                                pmtd.BottomLeft.y = mezzeriaL.y2;
                                pmtd.BottomRight.x = mezzeriaL.x1;
                                pmtd.BottomRight.y = mezzeriaL.y1;
                                pmtd.TopRight.x = mezzeriab2.x1;
                                pmtd.TopRight.y = mezzeriab2.y1;
                                pmtd.TopLeft.x = mezzeriab1.x2;
                                pmtd.TopLeft.y = mezzeriab1.y2;
                                pmtd.position = TornevioFacXMLInfoConst.MNT_POSITION_TOP;
                                // The corner data is recorded in outMntTrvListDD whether or not
                                // the main view is enabled.
                                outMntTrvListDD.AddPieceOnMntTrv(pmtd, TempFittingsList1, layerMain);

                                if (m_MainViewEnabled)
                                {
                                    TentList.CreateLine(mezzeriaL.x1, mezzeriaL.y1, mezzeriaL.x2, mezzeriaL.y2, layerMain, true, 0, 0, TrvColor, "");
                                    // Dashed line between the inner ends of the long sides,
                                    // starting 10 units above mezzeriab1's upper end.
                                    CreaEntitaTrattini(ref TentList, mezzeriab1.x2, mezzeriab1.y2 + 10, mezzeriab2.x1, mezzeriab2.y1, true, TrvColor, layerMain, true, true, false);

                                    // The fitting marker is a crossed box covering the middle half
                                    // of trvLength plus 5 on each side. For example, trvLength 80
                                    // gives 20 and 60, so the box spans x+15 to x+65, six units
                                    // tall.
                                    double de_int = trvLength / 4;
                                    double en_int = de_int * 3;

                                    // The box is drawn 6 to 12 units above mezzeriab1's lower end,
                                    // in the fitting-set colour rather than TrvColor.
                                    TentList.CreateLine(mezzeriaL.x2 + de_int - 5, mezzeriab1.y1 + 6, mezzeriaL.x2 + en_int + 5, mezzeriab1.y1 + 6, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriaL.x2 + de_int - 5, mezzeriab1.y1 + 12, mezzeriaL.x2 + en_int + 5, mezzeriab1.y1 + 12, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriaL.x2 + de_int - 5, mezzeriab1.y1 + 6, mezzeriaL.x2 + de_int - 5, mezzeriab1.y1 + 12, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriaL.x2 + en_int + 5, mezzeriab1.y1 + 6, mezzeriaL.x2 + en_int + 5, mezzeriab1.y1 + 12, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriaL.x2 + de_int - 5, mezzeriab1.y1 + 6, mezzeriaL.x2 + en_int + 5, mezzeriab1.y1 + 12, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriaL.x2 + de_int - 5, mezzeriab1.y1 + 12, mezzeriaL.x2 + en_int + 5, mezzeriab1.y1 + 6, layerMain, true, 0, 0, color, "");
                                }
                            }
                            else
                            {
                                // BOTTOM piece corners: bottom from the outer ends of the long
                                // sides and top from mezzeriah's two ends.
                                PieceOnMntTrvDrawData pmtd = new PieceOnMntTrvDrawData();
                                pmtd.BottomLeft.x = mezzeriab1.x1;
                                pmtd.BottomLeft.y = mezzeriab1.y1;
                                pmtd.BottomRight.x = mezzeriab2.x2;
                                pmtd.BottomRight.y = mezzeriab2.y2;
                                pmtd.TopRight.x = mezzeriah.x2;
                                pmtd.TopRight.y = mezzeriah.y2;
                                pmtd.TopLeft.x = mezzeriah.x1;
                                pmtd.TopLeft.y = mezzeriah.y1;
                                pmtd.position = TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM;
                                outMntTrvListDD.AddPieceOnMntTrv(pmtd, TempFittingsList1, layerMain);

                                if (m_MainViewEnabled)
                                {
                                    TentList.CreateLine(mezzeriah.x1, mezzeriah.y1, mezzeriah.x2, mezzeriah.y2, layerMain, true, 0, 0, TrvColor, "");
                                    // The BOTTOM dashed line starts 10 units above mezzeriab1's
                                    // lower end and runs to mezzeriab2's upper end.
                                    CreaEntitaTrattini(ref TentList, mezzeriab1.x1, mezzeriab1.y1 + 10, mezzeriab2.x2, mezzeriab2.y2, true, TrvColor, layerMain, true, true, false);
                                    double de_int = trvLength / 4;
                                    double en_int = de_int * 3;

                                    // The BOTTOM marker hangs 6 to 12 units below mezzeriab1's
                                    // upper end, measured from mezzeriah.x1.
                                    TentList.CreateLine(mezzeriah.x1 + de_int - 5, mezzeriab1.y2 - 6, mezzeriah.x1 + en_int + 5, mezzeriab1.y2 - 6, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriah.x1 + de_int - 5, mezzeriab1.y2 - 12, mezzeriah.x1 + en_int + 5, mezzeriab1.y2 - 12, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriah.x1 + de_int - 5, mezzeriab1.y2 - 6, mezzeriah.x1 + de_int - 5, mezzeriab1.y2 - 12, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriah.x1 + en_int + 5, mezzeriab1.y2 - 6, mezzeriah.x1 + en_int + 5, mezzeriab1.y2 - 12, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriah.x1 + de_int - 5, mezzeriab1.y2 - 6, mezzeriah.x1 + en_int + 5, mezzeriab1.y2 - 12, layerMain, true, 0, 0, color, "");
                                    TentList.CreateLine(mezzeriah.x1 + de_int - 5, mezzeriab1.y2 - 12, mezzeriah.x1 + en_int + 5, mezzeriab1.y2 - 6, layerMain, true, 0, 0, color, "");
                                }
                            }

                            // Optional overall dimension across the transom between the inner ends
                            // of its long sides. It sits QUOTETRV above the top face or below the
                            // origin.
                            if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_ON_MNT == 1)
                            {
                                double yQuote;
                                LDPOINT pqll = new LDPOINT(), pqsr = new LDPOINT();
                                if (el.Item2 == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                                {
                                    yQuote = MntTrvOrigin.y + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTETRV;
                                    pqll.x = mezzeriab1.x2;
                                    pqll.y = mezzeriab1.y2;

                                    pqsr.x = mezzeriab2.x1;
                                    pqsr.y = mezzeriab2.y1;
                                }
                                else
                                {
                                    yQuote = MntTrvOrigin.y - TornevioFacXMLInfoConst.QUOTETRV;
                                    pqll.x = mezzeriab1.x1;
                                    pqll.y = mezzeriab1.y1;

                                    pqsr.x = mezzeriab2.x2;
                                    pqsr.y = mezzeriab2.y2;
                                }

                                if (m_MainViewEnabled)
                                {
                                    Quote quoteRigal = new Quote(1, pqll, pqsr, yQuote, null, 2, layerMain);
                                    quoteRigal.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, true, scaleFactor);
                                }
                            }
                        }
                    }
                }
                // After all entries at this position, the last piece's chain is closed with a
                // dimension from the last midpoint to that piece's right edge. If no entry
                // produced intersections, prec and the midpoint still hold their -1 reset values
                // here.
                if (k != -1 && indiciMontantiDaDisegnare.ElementAt(k).Item2 == mntPosition)
                {
                    double xQl = double.MinValue, xQr = double.MinValue;
                    // The right edge is looked up again for prec, the last drawn piece, rather
                    // than reusing quotePresRightPoint.
                    GetTRVPieceQuoteLeftRight(ref xQl, ref xQr,
                        prec, TornevioFacXMLInfoConst.CM_TRAVERSO, selectedMntTrv);
                    LDPOINT pQl = new LDPOINT(), pQr = new LDPOINT();
                    pQl.x = quotePrecX;
                    pQl.y = quotePrecY;
                    pQr.x = xQr;
                    pQr.y = quotePrecY;

                    double yQuote = (indiciMontantiDaDisegnare.ElementAt(k).Item2 == TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM) ?
                        MntTrvOrigin.y - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV :
                        MntTrvOrigin.y + selectedMntTrv.m_thickness + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV;

                    if (TornevioFacXMLInfoConst.SHOW_QUOTE_TRV_MEZZERIA_ON_MNT == 1)
                    {
                        // Unlike in the loop, layerSF here carries the MAINVIEW prefix. Both layer
                        // names are built from the last piece number, prec.
                        string layerSF = TornevioFacXMLInfoConst.MAINVIEW + "_" + layerMntIndex.ToString() + "_" + prec.ToString();
                        string layerF = TornevioFacXMLInfoConst.LATERALVIEW + "_" + layerMntIndex.ToString() + "_" + prec.ToString();
                        if (m_LateralView)
                        {
                            LDPOINT precQside = new LDPOINT(), cqside = new LDPOINT();
                            if (indiciMontantiDaDisegnare.ElementAt(k).Item2 == TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM)
                            {
                                precQside.x = quotePrecX;
                                // The lateral closing dimension is placed from MntTrvOrigin.y, not
                                // from RT/RB as in the loop. Its two points lie at the same
                                // height.
                                precQside.y = MntTrvOrigin.y + _VIEW_SPACE_1 + mezzeriaHeight / 2;
                                cqside.x = xQr;
                                cqside.y = MntTrvOrigin.y + _VIEW_SPACE_1 + mezzeriaHeight / 2;
                                yQuote = MntTrvOrigin.y + _VIEW_SPACE_1 + mezzeriaHeight + TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                            }
                            else
                            {
                                precQside.x = quotePrecX;
                                precQside.y = MntTrvOrigin.y + _VIEW_SPACE_2 + mezzeriaHeight / 2;
                                cqside.x = xQr;
                                cqside.y = MntTrvOrigin.y + _VIEW_SPACE_2 + mezzeriaHeight / 2;
                                yQuote = MntTrvOrigin.y + _VIEW_SPACE_2 - TornevioFacXMLInfoConst.QUOTEMEZZERIATRV_MULTIVIEWS;
                            }

                            Quote quoteAl = new Quote(1, precQside, cqside
                                        , yQuote,
                                        null, 2, layerF);

                            quoteAl.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE, m_fontSize_quoteTextSize * scaleFactor, 0, false, 1);
                        }
                        else
                        {
                            if (m_MainViewEnabled)
                            {
                                Quote quoteVmez = new Quote(1, pQl, pQr, yQuote,
                                null, 2, layerSF);

                                quoteVmez.CreateQuote(TentList, true, false, TornevioFacXMLInfoConst.QUOTE_ARROW_SIZE,
                                    m_fontSize_quoteTextSize * scaleFactor, 0, true, scaleFactor);
                            }
                        }
                    }
                }
            }
        }
    }

}
