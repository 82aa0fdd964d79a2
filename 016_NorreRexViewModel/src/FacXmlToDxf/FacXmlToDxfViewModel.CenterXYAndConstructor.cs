/*
 * Computes the centre point of a piece's outline or of one band of it, and sets up the view
 * model's export settings. GetCenterXY works only from its arguments and the piece. It builds line
 * entities and returns the midpoint of their bounding box. With jointIdx -1 it uses all four
 * edges. Otherwise it uses the band between two neighbouring joint cuts, or between an outer edge
 * and the nearest joint. The constructor copies its arguments into fields and parses
 * pipe-separated font sizes and legend scales with per-entry defaults. It then derives the view
 * spacing values, which depend on the quote text size parsed just before.
 */
#region "USING DIRECTIVES"
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using BrareRel;
using NorreRex.BO;
using NorreRex.Model;
#endregion

namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : ViewModelBase
    {
        #region "Methods"
        #region Topography to Facilitaheva
        /// <summary>
        /// Get the center of a piece.
        /// </summary>
        private Tuple<double, double> GetCenterXY(double topx_1, double topy_1, double topx_2, double topy_2,
                                                        double leftx_1, double lefty_1, double leftx_2, double lefty_2,
                                                        double bottomx_1, double bottomy_1, double bottomx_2, double bottomy_2,
                                                        double rightx_1, double righty_1, double rightx_2, double righty_2,
                                                        MntTrv piece, int jointIdx)
        {

            // A jointIdx of -1 selects the whole piece, so all four edges go into the entity list
            // and the centre of their combined bounding box is returned. Any other value must lie
            // between 0 and the joint count, because the branches below index m_MntTrvJoint with
            // jointIdx or jointIdx - 1.
            if (jointIdx == -1)
            {
                TentitiesList _list = new TentitiesList();
                _list.CreateLine(topx_1, topy_1,
                    topx_2, topy_2, "", true, 0, 0, 0, "");
                _list.CreateLine(leftx_1, lefty_1,
                    leftx_2, lefty_2, "", true, 0, 0, 0, "");
                _list.CreateLine(bottomx_1, bottomy_1,
                    bottomx_2, bottomy_2, "", true, 0, 0, 0, "");
                _list.CreateLine(rightx_1, righty_1,
                    rightx_2, righty_2, "", true, 0, 0, 0, "");
                // GetLimits fills xmin, xmax, ymin and ymax from the four lines added above; these
                // limits are read right after.
                _list.GetLimits("", false);
                double x = 0, y = 0;
                if (piece.m_type == (int)ETipologiaMntTrv.COMPOSTO)
                {
                    // xmax - (xmax - xmin) / 2 equals (xmin + xmax) / 2. For example, xmin 10 and
                    // xmax 50 give 50 - 20 = 30. Both piece types use this same formula.
                    x = _list.xmax - (_list.xmax - _list.xmin) / 2;
                    y = _list.ymax - (_list.ymax - _list.ymin) / 2;
                }
                else
                {
                    x = _list.xmax - (_list.xmax - _list.xmin) / 2;
                    y = _list.ymax - (_list.ymax - _list.ymin) / 2;
                }
                return new Tuple<double, double>(x, y);
            }

            // Collects only the two lines that bound the selected band. Their bounding box gives
            // the result after the branches.
            TentitiesList li = new TentitiesList();
            // For COMPOSTO pieces each joint value is a Y coordinate and the cuts are horizontal.
            // Example: joints [100, 200], bottom at y 0, top at y 300, left edge at x 0, right
            // edge at x 50. Index 0 gives the band from y 0 to 100, centre (25, 50). Index 1 gives
            // 100 to 200, centre (25, 150). Index 2 gives 200 to 300, centre (25, 250).
            if (piece.m_type == (int)ETipologiaMntTrv.COMPOSTO)
            {
                Segment sl = new Segment();
                sl.MakeSegment(leftx_1, lefty_1, leftx_2, lefty_2);
                // Leftmost X of the left edge, the start of every horizontal cut.
                double x_min_l = (leftx_1 < leftx_2) ? leftx_1 : leftx_2;

                Segment sr = new Segment();
                sr.MakeSegment(rightx_1, righty_1, rightx_2, righty_2);
                // Rightmost X of the right edge, the end of every horizontal cut.
                double x_max_r = (rightx_1 > rightx_2) ? rightx_1 : rightx_2;

                // VERTICALE
                if (jointIdx == 0)
                {
                    Segment s_1 = new Segment();
                    // The cut runs one unit past the left and right edges, so it crosses both edge
                    // segments instead of ending on them.
                    s_1.MakeSegment(x_min_l - 1, piece.m_MntTrvJoint[jointIdx],
                                    x_max_r + 1, piece.m_MntTrvJoint[jointIdx]);
                    double lx_i = TornevioFacXMLInfoConst.MINVALUE, ly_i = TornevioFacXMLInfoConst.MINVALUE,
                            rx_i = TornevioFacXMLInfoConst.MINVALUE, ry_i = TornevioFacXMLInfoConst.MINVALUE;
                    // Lines are added only when both intersection calls return true. If either
                    // returns false, li stays empty for this band.
                    bool l_isEmpty = sl.CalcIntersection(sl, s_1, ref lx_i, ref ly_i, SegmentIntersectType.Segment);
                    bool r_isEmpty = sr.CalcIntersection(sr, s_1, ref rx_i, ref ry_i, SegmentIntersectType.Segment);
                    if (l_isEmpty && r_isEmpty)
                    {
                        // Band 0 lies between the bottom edge and the first joint. The bottom edge
                        // is added whole, and the cut is trimmed to the points where it meets the
                        // left and right edges.
                        li.CreateLine(bottomx_1, bottomy_1,
                            bottomx_2, bottomy_2, "", true, 0, 0, 0, "");
                        li.CreateLine(lx_i, ly_i,
                            rx_i, ry_i, "", true, 0, 0, 0, "");
                    }
                }
                // GIUNTED INTERMEDIO
                else if (jointIdx < piece.m_MntTrvJoint.Count())
                {
                    // An intermediate band lies between joint jointIdx - 1 and joint jointIdx.
                    // Both cuts are built the same way, each one unit wider than the edges on each
                    // side.
                    Segment s_1 = new Segment();
                    s_1.MakeSegment(x_min_l - 1, piece.m_MntTrvJoint[jointIdx - 1],
                                    x_max_r + 1, piece.m_MntTrvJoint[jointIdx - 1]);

                    Segment s_2 = new Segment();
                    s_2.MakeSegment(x_min_l - 1, piece.m_MntTrvJoint[jointIdx],
                                    x_max_r + 1, piece.m_MntTrvJoint[jointIdx]);

                    double lx_i = TornevioFacXMLInfoConst.MINVALUE, ly_i = TornevioFacXMLInfoConst.MINVALUE,
                            rx_i = TornevioFacXMLInfoConst.MINVALUE, ry_i = TornevioFacXMLInfoConst.MINVALUE,
                            lx_2 = TornevioFacXMLInfoConst.MINVALUE, ly_2 = TornevioFacXMLInfoConst.MINVALUE,
                            rx_2 = TornevioFacXMLInfoConst.MINVALUE, ry_2 = TornevioFacXMLInfoConst.MINVALUE;
                    // Only the results for the lower cut s_1 decide whether lines are added. The
                    // return values of the two calls on s_2 are not checked.
                    bool l_isEmpty = sl.CalcIntersection(sl, s_1, ref lx_i, ref ly_i, SegmentIntersectType.Segment);
                    bool r_isEmpty = sr.CalcIntersection(sr, s_1, ref rx_i, ref ry_i, SegmentIntersectType.Segment);

                    sl.CalcIntersection(sl, s_2, ref lx_2, ref ly_2, SegmentIntersectType.Segment);
                    sr.CalcIntersection(sr, s_2, ref rx_2, ref ry_2, SegmentIntersectType.Segment);

                    if (l_isEmpty && r_isEmpty)
                    {
                        // Both trimmed cuts are added, so the bounding box spans exactly the band
                        // between the two joints.
                        li.CreateLine(lx_i, ly_i,
                            rx_i, ry_i, "", true, 0, 0, 0, "");
                        li.CreateLine(lx_2, ly_2,
                            rx_2, ry_2, "", true, 0, 0, 0, "");
                    }
                }
                // GIUNTED FINALE
                else
                {
                    // Reached when jointIdx is at least the joint count. The band lies between the
                    // last joint, at index jointIdx - 1, and the top edge. A jointIdx above the
                    // count would index past the joint collection.
                    Segment s_1 = new Segment();
                    s_1.MakeSegment(x_min_l - 1, piece.m_MntTrvJoint[jointIdx - 1],
                                    x_max_r + 1, piece.m_MntTrvJoint[jointIdx - 1]);
                    double lx_i = TornevioFacXMLInfoConst.MINVALUE, ly_i = TornevioFacXMLInfoConst.MINVALUE,
                            rx_i = TornevioFacXMLInfoConst.MINVALUE, ry_i = TornevioFacXMLInfoConst.MINVALUE;
                    bool l_isEmpty = sl.CalcIntersection(sl, s_1, ref lx_i, ref ly_i, SegmentIntersectType.Segment);
                    bool r_isEmpty = sr.CalcIntersection(sr, s_1, ref rx_i, ref ry_i, SegmentIntersectType.Segment);
                    if (l_isEmpty && r_isEmpty)
                    {
                        // The top edge is added whole beside the trimmed last cut, closing the
                        // final band.
                        li.CreateLine(topx_1, topy_1,
                            topx_2, topy_2, "", true, 0, 0, 0, "");
                        li.CreateLine(lx_i, ly_i,
                            rx_i, ry_i, "", true, 0, 0, 0, "");
                    }
                }
            }
            else
            {
                // For other piece types each joint value is an X coordinate and the cuts are
                // vertical, trimmed against the top and bottom edges.
                Segment s1 = new Segment();
                s1.MakeSegment(topx_1, topy_1, topx_2, topy_2);
                // The vertical cuts run from y_min_t + 1 to y_max_b - 1. These are the largest
                // top Y and the smallest bottom Y, each shifted by 1 unit.
                double y_min_t = (topy_1 > topy_2) ? topy_1 : topy_2;

                Segment s2 = new Segment();
                s2.MakeSegment(bottomx_1, bottomy_1, bottomx_2, bottomy_2);
                // The smallest Y of the bottom edge sets the other end of each vertical cut.
                double y_max_b = (bottomy_1 < bottomy_2) ? bottomy_1 : bottomy_2;

                // VERTICALE
                if (jointIdx == 0)
                {
                    Segment s_1 = new Segment();
                    // Example: joint at x 40, top edge at y 300 and bottom edge at y 0. The cut
                    // runs from (40, 301) to (40, -1), so it crosses both edges.
                    s_1.MakeSegment(piece.m_MntTrvJoint[jointIdx], y_min_t + 1,
                                    piece.m_MntTrvJoint[jointIdx], y_max_b - 1);
                    double tx_i = TornevioFacXMLInfoConst.MINVALUE, ty_i = TornevioFacXMLInfoConst.MINVALUE,
                            bx_i = TornevioFacXMLInfoConst.MINVALUE, by_i = TornevioFacXMLInfoConst.MINVALUE;
                    // Both results must be true before the left edge and the trimmed cut are
                    // added.
                    bool t_isEmpty = s1.CalcIntersection(s1, s_1, ref tx_i, ref ty_i, SegmentIntersectType.Segment);
                    bool b_isEmpty = s2.CalcIntersection(s2, s_1, ref bx_i, ref by_i, SegmentIntersectType.Segment);
                    if (t_isEmpty && b_isEmpty)
                    {
                        // Band 0 lies between the left edge and the first joint.
                        li.CreateLine(leftx_1, lefty_1,
                            leftx_2, lefty_2, "", true, 0, 0, 0, "");
                        li.CreateLine(tx_i, ty_i,
                            bx_i, by_i, "", true, 0, 0, 0, "");
                    }
                }
                // GIUNTED INTERMEDIO
                else if (jointIdx < piece.m_MntTrvJoint.Count())
                {
                    Segment s_1 = new Segment();
                    // s_1 is the previous joint at jointIdx - 1, and s_2 is the current joint at
                    // jointIdx.
                    s_1.MakeSegment(piece.m_MntTrvJoint[jointIdx - 1], y_min_t + 1,
                                    piece.m_MntTrvJoint[jointIdx - 1], y_max_b - 1);

                    Segment s_2 = new Segment();
                    s_2.MakeSegment(piece.m_MntTrvJoint[jointIdx], y_min_t + 1,
                                    piece.m_MntTrvJoint[jointIdx], y_max_b - 1);

                    double tx_i = TornevioFacXMLInfoConst.MINVALUE, ty_i = TornevioFacXMLInfoConst.MINVALUE,
                            bx_i = TornevioFacXMLInfoConst.MINVALUE, by_i = TornevioFacXMLInfoConst.MINVALUE,
                            tx_2 = TornevioFacXMLInfoConst.MINVALUE, ty_2 = TornevioFacXMLInfoConst.MINVALUE,
                            bx_2 = TornevioFacXMLInfoConst.MINVALUE, by_2 = TornevioFacXMLInfoConst.MINVALUE;
                    // In this branch the booleans come from the current joint s_2. The results for
                    // s_1 on the next two lines are not checked.
                    bool t_isEmpty = s1.CalcIntersection(s1, s_2, ref tx_i, ref ty_i, SegmentIntersectType.Segment);
                    bool b_isEmpty = s2.CalcIntersection(s2, s_2, ref bx_i, ref by_i, SegmentIntersectType.Segment);

                    s1.CalcIntersection(s1, s_1, ref tx_2, ref ty_2, SegmentIntersectType.Segment);
                    s2.CalcIntersection(s2, s_1, ref bx_2, ref by_2, SegmentIntersectType.Segment);

                    if (t_isEmpty && b_isEmpty)
                    {
                        // Adds the trimmed cut at the current joint, then the one at the previous
                        // joint. The bounding box covers the band between them.
                        li.CreateLine(tx_i, ty_i,
                            bx_i, by_i, "", true, 0, 0, 0, "");
                        li.CreateLine(tx_2, ty_2,
                            bx_2, by_2, "", true, 0, 0, 0, "");
                    }
                }
                // GIUNTED FINALE
                else
                {
                    // The final band lies between the last joint and the right edge. jointIdx is
                    // then at least the joint count.
                    Segment s_1 = new Segment();
                    s_1.MakeSegment(piece.m_MntTrvJoint[jointIdx - 1], y_min_t + 1,
                                    piece.m_MntTrvJoint[jointIdx - 1], y_max_b - 1);
                    double tx_i = TornevioFacXMLInfoConst.MINVALUE, ty_i = TornevioFacXMLInfoConst.MINVALUE,
                            bx_i = TornevioFacXMLInfoConst.MINVALUE, by_i = TornevioFacXMLInfoConst.MINVALUE;
                    bool t_isEmpty = s1.CalcIntersection(s1, s_1, ref tx_i, ref ty_i, SegmentIntersectType.Segment);
                    bool b_isEmpty = s2.CalcIntersection(s2, s_1, ref bx_i, ref by_i, SegmentIntersectType.Segment);
                    if (t_isEmpty && b_isEmpty)
                    {
                        // The right edge is added whole beside the trimmed last cut.
                        li.CreateLine(rightx_1, righty_1,
                            rightx_2, righty_2, "", true, 0, 0, 0, "");
                        li.CreateLine(tx_i, ty_i,
                            bx_i, by_i, "", true, 0, 0, 0, "");
                    }
                }
            }
            // The midpoint of li's bounding box is the band centre. For example, lines spanning x
            // 0 to 50 and y 100 to 200 give (25, 150). If no line was added, li holds nothing when
            // its limits are read.
            li.GetLimits("", false);
            double halfx = 0;
            double halfy = 0;
            halfx = li.xmax - (li.xmax - li.xmin) / 2;
            halfy = li.ymax - (li.ymax - li.ymin) / 2;

            return new Tuple<double, double>(halfx, halfy);
        }

        /// <summary>
        /// Set up class
        /// </summary>
        public FacXmlToDxfViewModel(string _FacXMLInfoFilePath,
                                        string[] filenames, List<int> itemIndexs,
                                        int mntNum, string fileoutdxf,
                                        string dxfDir, string fitPicsDir,
                                        double dxfViewsScaleFactor, double dxfProfileScaleFactor, double dxfLegendScaleFactor, string dxfLegendDXFAndTileScaleFactor,
                                        int dxfViewsType,
                                        string dxfCanvas, string fontSizes, string legendFontSizes, string prefixes, int UIDShowType,
                                        double dxfLateralTopRightDXFScaleFactor, double dxfLateralBottomLeftDXFScaleFactor,
                                        double dxfLateralDistDXFScaleFactor, double dxfMainMntTrvDXFScaleFactor,
                                        double dxfMainDistDXFScaleFactor,
                                        int dxfLateralVSpaceBtwElem,
                                        int gasketHeight,
                                        double dxfGasketMainMntTrvScaleFactor, double dxfGasketMainMntTrvRightScaleFactor,
                                        bool showDxfGasketOnMainView, bool showGasketOnRightMainView, int shiftLeftGasketOnMainView,
                                        bool assemblingSchema
                                        )
        {
            // The sight view text starts empty.
            m_SightView = "";

            // Progress starts at zero for a new export.
            PercentageComplete = 0;
            m_mntNum = mntNum;
            m_fileoutdxf = fileoutdxf;
            m_dxfDir = dxfDir;
            m_fitPicsDir = fitPicsDir;
            m_FacXMLInfoFilePath = _FacXMLInfoFilePath;
            m_FileNames = filenames;
            m_itemIndexs = itemIndexs;

            m_dxfViewsScaleFactor = dxfViewsScaleFactor;
            m_dxfProfileScaleFactor = dxfProfileScaleFactor;
            m_dxfLegendScaleFactor = dxfLegendScaleFactor;

            m_dxfLateralTopRightDXFScaleFactor = dxfLateralTopRightDXFScaleFactor;
            m_dxfLateralBottomLeftDXFScaleFactor = dxfLateralBottomLeftDXFScaleFactor;
            m_dxfLateralDistDXFScaleFactor = dxfLateralDistDXFScaleFactor;
            m_dxfMainMntTrvDXFScaleFactor = dxfMainMntTrvDXFScaleFactor;
            m_dxfMainDistDXFScaleFactor = dxfMainDistDXFScaleFactor;

            m_dxfLateralVSpaceBtwElem = dxfLateralVSpaceBtwElem;
            m_Prefixes = prefixes;
            m_UIDShowType = UIDShowType;
            // Entries are separated by '|' and read by position. Missing trailing entries take the
            // defaults below. For example, "4|5" sets the date size to 4 and the scale-views size
            // to 5, and the rest fall back to 3 (16 for the quote text size). Split always returns
            // at least one element, so index 0 is always parsed. An empty string gives one empty
            // entry, and double.Parse throws FormatException on it. Parsing uses the current
            // culture's number format.
            string[] arr_fontSize = fontSizes.Split('|');
            m_fontSize_date = (arr_fontSize.Count() > 0) ? double.Parse(arr_fontSize[0]) : 3;
            m_fontSize_scaleViews = (arr_fontSize.Count() > 1) ? double.Parse(arr_fontSize[1]) : 3;
            m_fontSize_scaleProfile = (arr_fontSize.Count() > 2) ? double.Parse(arr_fontSize[2]) : 3;
            m_fontSize_customer = (arr_fontSize.Count() > 3) ? double.Parse(arr_fontSize[3]) : 3;
            m_fontSize_user = (arr_fontSize.Count() > 4) ? double.Parse(arr_fontSize[4]) : 3;
            m_fontSize_site = (arr_fontSize.Count() > 5) ? double.Parse(arr_fontSize[5]) : 3;
            m_fontSize_jobName = (arr_fontSize.Count() > 6) ? double.Parse(arr_fontSize[6]) : 3;
            m_fontSize_sightview = (arr_fontSize.Count() > 7) ? double.Parse(arr_fontSize[7]) : 3;
            m_fontSize_pieceLateralView = (arr_fontSize.Count() > 8) ? double.Parse(arr_fontSize[8]) : 3;
            m_fontSize_pieceType = (arr_fontSize.Count() > 9) ? double.Parse(arr_fontSize[9]) : 3;
            // The quote text size defaults to 16 rather than 3. It also feeds the view spacing
            // computed at the end of the constructor.
            m_fontSize_quoteTextSize = (arr_fontSize.Count() > 10) ? double.Parse(arr_fontSize[10]) : 16;
            m_fontSize_quoteTextSizeOnProfile = (arr_fontSize.Count() > 11) ? double.Parse(arr_fontSize[11]) : 3;

            // Legend layer font sizes use the same positional '|' format, with ten entries that
            // each default to 20.
            string[] arr_legend_fontSize = legendFontSizes.Split('|');
            m_fontSize_Layer_COMPOSTO = (arr_legend_fontSize.Count() > 0) ? double.Parse(arr_legend_fontSize[0]) : 20;
            m_fontSize_Layer_COMPONENTE_MNTTRV = (arr_legend_fontSize.Count() > 1) ? double.Parse(arr_legend_fontSize[1]) : 20;
            m_fontSize_Layer_COMPONENTE_DIST = (arr_legend_fontSize.Count() > 2) ? double.Parse(arr_legend_fontSize[2]) : 20;
            m_fontSize_Layer_COMPONENTE_PRESS = (arr_legend_fontSize.Count() > 3) ? double.Parse(arr_legend_fontSize[3]) : 20;
            m_fontSize_Layer_COMPONENTE_CART = (arr_legend_fontSize.Count() > 4) ? double.Parse(arr_legend_fontSize[4]) : 20;
            m_fontSize_Layer_COMPONENTE_GEN_COMP = (arr_legend_fontSize.Count() > 5) ? double.Parse(arr_legend_fontSize[5]) : 20;
            m_fontSize_Layer_FIXING = (arr_legend_fontSize.Count() > 6) ? double.Parse(arr_legend_fontSize[6]) : 20;
            m_fontSize_Layer_GASKET = (arr_legend_fontSize.Count() > 7) ? double.Parse(arr_legend_fontSize[7]) : 20;
            m_fontSize_Layer_UNIQUEID = (arr_legend_fontSize.Count() > 8) ? double.Parse(arr_legend_fontSize[8]) : 20;
            m_fontSize_Layer_NELEM = (arr_legend_fontSize.Count() > 9) ? double.Parse(arr_legend_fontSize[9]) : 20;

            // Legend scale factors use the same format, with eleven entries at indices 0 to 10,
            // each defaulting to 1. The first eight are DXF scales and the last three are tile
            // scales.
            string[] arr_legend_scale = dxfLegendDXFAndTileScaleFactor.Split('|');
            m_scale_legend_COMPOSTO_DXF = (arr_legend_scale.Count() > 0) ? double.Parse(arr_legend_scale[0]) : 1;
            m_scale_legend_COMPMNTTRV_DXF = (arr_legend_scale.Count() > 1) ? double.Parse(arr_legend_scale[1]) : 1;
            m_scale_legend_DIST_DXF = (arr_legend_scale.Count() > 2) ? double.Parse(arr_legend_scale[2]) : 1;
            m_scale_legend_PRESS_DXF = (arr_legend_scale.Count() > 3) ? double.Parse(arr_legend_scale[3]) : 1;
            m_scale_legend_CART_DXF = (arr_legend_scale.Count() > 4) ? double.Parse(arr_legend_scale[4]) : 1;
            m_scale_legend_GEN_COMP_DXF = (arr_legend_scale.Count() > 5) ? double.Parse(arr_legend_scale[5]) : 1;
            m_scale_legend_FIXINGS_DXF = (arr_legend_scale.Count() > 6) ? double.Parse(arr_legend_scale[6]) : 1;
            m_scale_legend_GASKET_DXF = (arr_legend_scale.Count() > 7) ? double.Parse(arr_legend_scale[7]) : 1;
            m_scale_legend_DIST_TILE = (arr_legend_scale.Count() > 8) ? double.Parse(arr_legend_scale[8]) : 1;
            m_scale_legend_FIXINGS_TILE = (arr_legend_scale.Count() > 9) ? double.Parse(arr_legend_scale[9]) : 1;
            m_scale_legend_GASKET_TILE = (arr_legend_scale.Count() > 10) ? double.Parse(arr_legend_scale[10]) : 1;
            m_dxfCanvas = dxfCanvas;
            // The integer is treated as a flags value. Each view option is enabled when its bit is
            // set, so one value can turn on several views at once.
            DxfViewsType _DxfViewsType = (DxfViewsType)dxfViewsType;
            m_MainViewEnabled = (_DxfViewsType & DxfViewsType.MainView) != 0;
            m_LateralView = (_DxfViewsType & DxfViewsType.LateralView) != 0;
            m_DxfView = (_DxfViewsType & DxfViewsType.DxfView) != 0;
            m_ExportAll = (_DxfViewsType & DxfViewsType.ExportAll) != 0;

            m_gasketHeight = gasketHeight;
            m_dxfGasketMainMntTrvScaleFactor = dxfGasketMainMntTrvScaleFactor;
            m_dxfGasketMainMntTrvRightScaleFactor = dxfGasketMainMntTrvRightScaleFactor;
            m_showDxfGasketOnMainView = showDxfGasketOnMainView;
            m_showGasketOnRightMainView = showGasketOnRightMainView;
            m_shiftLeftGasketOnMainView = shiftLeftGasketOnMainView;

            // spazio laterale rispetto la vista laterale
            _VIEW_SPACE_1 = (m_dxfLateralVSpaceBtwElem + 140 + m_fontSize_quoteTextSize +
                                2 * (0.3333 * m_fontSize_quoteTextSize));
            // This spacing needs m_dxfLateralVSpaceBtwElem and the quote text size to be set
            // first, which is why it comes last. Example: a vertical space of 10 and a quote size
            // of 16 give 10 + 140 + 16 + 2 × 5.3328 = 176.6656 for _VIEW_SPACE_1. _VIEW_SPACE_2 is
            // then 176.6656 × 3 + 10.6656 = 540.6624.
            _VIEW_SPACE_2 = (_VIEW_SPACE_1 * 3 +
                                2 * (0.3333 * m_fontSize_quoteTextSize));
            // The distance spacing is twice _VIEW_SPACE_1, 353.3312 in the example above.
            _VIEW_SPACE_DIST = (_VIEW_SPACE_1 * 2);

            // Stores the assembling-schema flag as given.
            m_assemblingSchema = assemblingSchema;
        }
        #endregion
        #endregion
    }
}
