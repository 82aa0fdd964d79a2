/*
 * Holds the settings of a facade drawing export (scale factors, font sizes, legend scales, view
 * flags), exposes progress and close state to a bound WPF view through MVVM Light change
 * notifications, and provides geometry helpers over MntTrv shapes. SearchMntTrvOnTrvMnt finds
 * which other shapes lie along which side of a selected four-sided shape. The piece-number helpers
 * walk a component's cumulative joint positions to find the piece that contains a coordinate. The
 * quote helpers start from the bounding box computed by GetMntTrvLimits and step through the same
 * joint lists to give a piece's extent. CheckJointDist copies joint data into side-distance
 * components that have none of their own.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using BrareRel;
using GalaSoft.MvvmLight;
using NorreRex.BO;
using FppFileManager;
using System.Windows.Interop;
using NorreRex.Model;


namespace NorreRex.ViewModel.FacXmlToDxf
{
    /// <summary>
    ///  ViewModel of FacDwg component
    /// </summary>
    public partial class FacXmlToDxfViewModel : ViewModelBase
    {
        public BackgroundWorker Worker;
        public bool Cancelled;
        private bool _closeSignal;

        private double percentageComplete;


        #region -------------------------- Dichiarazione variabili --------------------------

        // Variabili acquisite da riga di comando
        private JobGenericInfo m_JobGenericInfo = new JobGenericInfo();
        /// <summary>
        /// The setter raises the change notification on every assignment, even when the value is
        /// unchanged, so a bound view is told about each set.
        /// </summary>
        public bool CloseSignal { get => _closeSignal; set { _closeSignal = value; RaisePropertyChanged("CloseSignal"); } }
        private string m_SightView;
        private string m_FacXMLInfoFilePath;
        private string[] m_FileNames;
        private List<int> m_itemIndexs;
        private int m_mntNum;
        private string m_fileoutdxf;
        private string m_dxfDir;
        // Variabili usate nella Main

        List<MntTrv> m_MntTrvs = new List<MntTrv>();

        // Fit pictures directory
        private string m_fitPicsDir;

        // Dxf scale factors
        private double m_dxfViewsScaleFactor;
        private double m_dxfProfileScaleFactor;
        private double m_dxfLegendScaleFactor;
        private double m_dxfLateralTopRightDXFScaleFactor;
        private double m_dxfLateralBottomLeftDXFScaleFactor;
        private double m_dxfLateralDistDXFScaleFactor;
        private double m_dxfMainMntTrvDXFScaleFactor;
        private double m_dxfMainDistDXFScaleFactor;

        // Max space between the elements which occupied limit spaces (fixing, gasket, dist, square tubes) into the mntTrv
        private int m_dxfLateralVSpaceBtwElem;
        private int m_gasketHeight;
        private double m_dxfGasketMainMntTrvScaleFactor;
        private double m_dxfGasketMainMntTrvRightScaleFactor;

        private bool m_showDxfGasketOnMainView;
        private bool m_showGasketOnRightMainView;
        private int m_shiftLeftGasketOnMainView;

        // Shows how dxf is authored when in xml there isn't any gasket
        private bool m_assemblingSchema;

        // Min space between views
        private double _VIEW_SPACE_1;
        private double _VIEW_SPACE_2;
        private double _VIEW_SPACE_DIST;

        private string m_dxfCanvas;
        private string m_Prefixes;

        private int m_UIDShowType;

        // Font size

        private double m_fontSize_sightview;

        private double m_fontSize_date;

        private double m_fontSize_scaleViews;

        private double m_fontSize_scaleProfile;

        private double m_fontSize_customer;

        private double m_fontSize_user;

        private double m_fontSize_site;

        private double m_fontSize_jobName;

        private double m_fontSize_pieceLateralView;

        private double m_fontSize_pieceType;

        private double m_fontSize_quoteTextSize;

        private double m_fontSize_quoteTextSizeOnProfile;


        private double m_fontSize_Layer_COMPOSTO;

        private double m_fontSize_Layer_COMPONENTE_MNTTRV;

        private double m_fontSize_Layer_COMPONENTE_DIST;

        private double m_fontSize_Layer_COMPONENTE_PRESS;

        private double m_fontSize_Layer_COMPONENTE_CART;

        private double m_fontSize_Layer_COMPONENTE_GEN_COMP;

        private double m_fontSize_Layer_FIXING;

        private double m_fontSize_Layer_GASKET;

        private double m_fontSize_Layer_UNIQUEID;

        private double m_fontSize_Layer_NELEM;

        // Legend scale factors

        private double m_scale_legend_COMPOSTO_DXF;
        private double m_scale_legend_COMPMNTTRV_DXF;

        private double m_scale_legend_DIST_DXF;

        private double m_scale_legend_PRESS_DXF;

        private double m_scale_legend_CART_DXF;

        private double m_scale_legend_GEN_COMP_DXF;

        private double m_scale_legend_FIXINGS_DXF;

        private double m_scale_legend_GASKET_DXF;

        private double m_scale_legend_DIST_TILE;

        private double m_scale_legend_FIXINGS_TILE;

        private double m_scale_legend_GASKET_TILE;

        // Controls visualization

        private bool m_MainViewEnabled;

        private bool m_LateralView;

        private bool m_DxfView;

        private bool m_ExportAll;

        #endregion

        #region -------------------------- Variabili FORM --------------------------

        /// <summary>
        /// Enumerable.Max throws InvalidOperationException when called with no arguments, so at
        /// least one value must be passed; Lowest below has the same rule.
        /// </summary>
        double Highest(params double[] inputs)
        {
            return inputs.Max();
        }

        double Lowest(params double[] inputs)
        {
            return inputs.Min();
        }

        public double PercentageComplete
        {
            get { return percentageComplete; }
            // Notification is raised on every set with no equality check, so repeated progress
            // updates with the same percentage still reach the view.
            set { percentageComplete = value; RaisePropertyChanged("PercentageComplete"); }
        }

        #endregion


        #region -------------------------- Function --------------------------

        /// <summary>
        /// The result grows linearly with font size and scale: for example, fontsize 12 and scale 1
        /// give 0.3333 * 12 * 1 = 3.9996, and scale 2 gives 7.9992.
        /// </summary>
        public double getSpaceWidth(double fontsize, double scale = 1)
        {
            return 0.3333 * fontsize * scale;
        }
        #endregion

        public FacXmlToDxfViewModel()
        {
        }

        #region -------------------------- Ausiliarie --------------------------

        /// <summary>
        /// Returns pairs of (index into MntTrvsList, side constant) for every shape whose edge lies
        /// along one of the selected shape's four sides. A vertical selection is paired only with
        /// non-vertical shapes and reports LEFT or RIGHT; any other selection skips horizontal
        /// shapes and reports TOP or BOTTOM. The side is chosen from the index of the matching
        /// segment of the selected shape.
        /// </summary>
        public List<Tuple<int, int>> SearchMntTrvOnTrvMnt(List<MntTrv> MntTrvsList, MntTrv SelectedMntTrv)
        {
            // This flag selects both which shapes are skipped and which side constants are
            // reported.
            bool isVerticalTrvMnt = false;
            if (SelectedMntTrv.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_VERT_RULE)
            {
                isVerticalTrvMnt = true;
            }

            // Build segments of SelectedMntTrv
            List<Segment> SelectedMntTrvSegments = new List<Segment>();
            for (int i = 0; i < SelectedMntTrv.m_pathVertex.Count(); i++)
            {
                MntTrvPathVertex pathVertex0;
                MntTrvPathVertex pathVertex1;
                // The closing edge from the last vertex back to the first is taken at index 3, so
                // for a four-vertex path the segments are numbered 0 to 3 in path order, and the
                // side mapping below depends on that numbering.
                if (i == 3)
                {
                    pathVertex0 = SelectedMntTrv.m_pathVertex.Last();
                    pathVertex1 = SelectedMntTrv.m_pathVertex.First();
                }
                else
                {
                    pathVertex0 = SelectedMntTrv.m_pathVertex.ElementAt(i);
                    pathVertex1 = SelectedMntTrv.m_pathVertex.ElementAt(i + 1);
                }
                Segment segment = new Segment();
                segment.MakeSegment(pathVertex0.m_x, pathVertex0.m_y, pathVertex1.m_x, pathVertex1.m_y);
                SelectedMntTrvSegments.Add(segment);
            }

            // Search between mntTrv and trvTrv a possible joint. Returns the index of mnttrv and if is top or right for important mntTrv, if is bottom or left for trvMnts
            List<Tuple<int, int>> founds = new List<Tuple<int, int>>();

            for (int i = 0; i < MntTrvsList.Count; i++)
            {
                // Shapes of the same orientation family are not joint candidates: vertical rules
                // skip other vertical rules, and everything else skips horizontal shapes.
                if (isVerticalTrvMnt && MntTrvsList.ElementAt(i).m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_VERT_RULE) continue;
                if (!isVerticalTrvMnt && MntTrvsList.ElementAt(i).m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_HORIZ_MNT_TRV) continue;
                for (int j = 0; j < MntTrvsList.ElementAt(i).m_pathVertex.Count(); j++)
                {
                    MntTrvPathVertex pathVertex0, pathVertex1;
                    // The other shape's edges are closed generically on its own vertex count, so
                    // its last edge runs from its last vertex back to its first.
                    if (j == MntTrvsList.ElementAt(i).m_pathVertex.Count() - 1)
                    {
                        pathVertex0 = MntTrvsList.ElementAt(i).m_pathVertex.Last();
                        pathVertex1 = MntTrvsList.ElementAt(i).m_pathVertex.First();
                    }
                    else
                    {
                        pathVertex0 = MntTrvsList.ElementAt(i).m_pathVertex.ElementAt(j);
                        pathVertex1 = MntTrvsList.ElementAt(i).m_pathVertex.ElementAt(j + 1);
                    }

                    // Search mntTrv
                    for (int sg = 0; sg < SelectedMntTrvSegments.Count; sg++)
                    {
                        Segment SelectedMntTrvSegment = SelectedMntTrvSegments.ElementAt(sg);
                        // An edge counts as lying on a side only when both of its endpoints are
                        // within 0.1 of that side segment; touching at a single point does not
                        // count.
                        bool PX0OnSeg = BrareRel.Vector.isOnSegment(SelectedMntTrvSegment.x1, SelectedMntTrvSegment.y1, SelectedMntTrvSegment.x2, SelectedMntTrvSegment.y2, pathVertex0.m_x, pathVertex0.m_y, 0.1);
                        bool PX1OnSeg = BrareRel.Vector.isOnSegment(SelectedMntTrvSegment.x1, SelectedMntTrvSegment.y1, SelectedMntTrvSegment.x2, SelectedMntTrvSegment.y2, pathVertex1.m_x, pathVertex1.m_y, 0.1);
                        if (PX0OnSeg && PX1OnSeg)
                        {

                            if (isVerticalTrvMnt)
                            {
                                // Segments 0 and 2 map straight to LEFT and RIGHT; segments 1 and
                                // 3 are decided by their direction below.
                                if (sg == 0)           // The vertical mntTrv has a joint on the left side
                                {
                                    founds.Add(new Tuple<int, int>(i, TornevioFacXMLInfoConst.TRV_POSITION_LEFT));
                                } else if (sg == 2) // The vertical mntTrv has a joint on the right side
                                {
                                    founds.Add(new Tuple<int, int>(i, TornevioFacXMLInfoConst.TRV_POSITION_RIGHT));
                                } else if (sg == 1)
                                {
                                    // On segments 1 and 3 a downward-running segment (y2 below y1)
                                    // yields RIGHT and any other direction yields LEFT.
                                    if (SelectedMntTrvSegment.y2 < SelectedMntTrvSegment.y1)
                                    {
                                        founds.Add(new Tuple<int, int>(i, TornevioFacXMLInfoConst.TRV_POSITION_RIGHT));
                                    } else
                                    {
                                        founds.Add(new Tuple<int, int>(i, TornevioFacXMLInfoConst.TRV_POSITION_LEFT));
                                    }
                                }else if (sg == 3)
                                {
                                    if (SelectedMntTrvSegment.y2 < SelectedMntTrvSegment.y1)
                                    {
                                        founds.Add(new Tuple<int, int>(i, TornevioFacXMLInfoConst.TRV_POSITION_RIGHT));
                                    } else
                                    {
                                        founds.Add(new Tuple<int, int>(i, TornevioFacXMLInfoConst.TRV_POSITION_LEFT));
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                                // This break only leaves the segment loop; the loop over the other
                                // shape's edges goes on, so the same index i can be added more
                                // than once if several of its edges lie on the selected sides.
                                break;
                            } else
                            {

                                // For a non-vertical selection only segments 1 and 3 produce a
                                // result; a match on segment 0 or 2 is ignored and the remaining
                                // segments are still tested.
                                if (sg == 1)
                                {
                                    founds.Add(new Tuple<int, int>(i, TornevioFacXMLInfoConst.MNT_POSITION_TOP));
                                    break;
                                } else if (sg == 3)
                                {
                                    founds.Add(new Tuple<int, int>(i, TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM));
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return founds;
        }

        /// <summary>
        /// Finds the 1-based piece of the selected shape whose upper boundary lies at or above both
        /// ends of Top. Boundaries sit in the middle of each gap: piece i ends at the running sum
        /// of joints plus half the gap size at index i+1. Only vertical-rule components are walked,
        /// whatever JointType says, and bottom is not read.
        /// </summary>
        public int GetMNTPieceNumFromSegments(Segment bottom, Segment Top, int JointType, MntTrv selectedMntTrv, LDPOINT MntTrvOrigin)
        {
            int currentMntTrvJoint = 0;
            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                double joint = 0;
                // The running position restarts at the origin for each matching component, so
                // several such components are measured independently from the same origin.
                joint += MntTrvOrigin.y;
                if (component.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_VERT_RULE)
                {
                    for (int i = 0; i < component.m_componentJoint.Count(); i++)
                    {
                        joint += component.m_componentJoint.ElementAt(i);
                        // Only half of the gap after piece i is added before the test, so a
                        // coordinate inside the lower half of a gap belongs to the piece below;
                        // the other half is added after the test. Example: origin 0, joints [1000,
                        // 1200], sizes [0, 20, 20] give boundaries 1010 and 2230, so Top at y 1500
                        // returns 2.
                        if (component.m_componentJointSize.Count() > i + 1) joint += component.m_componentJointSize.ElementAt(i + 1) / 2;

                        if (Top.y2 <= joint && Top.y1 <= joint) return i + 1;

                        if (component.m_componentJointSize.Count() > i + 1) joint += component.m_componentJointSize.ElementAt(i + 1) / 2;
                        currentMntTrvJoint++;
                    }
                }
            }

            // When nothing matches, the count of joints walked is returned (2 in the example above
            // for a Top above 2230), and 1 is returned when no vertical-rule component had any
            // joints.
            if (currentMntTrvJoint == 0) return 1;
            else return currentMntTrvJoint;
        }

        /// <summary>
        /// Horizontal counterpart of GetMNTPieceNumFromSegments: walks horizontal components along
        /// x from the origin and tests both x ends of left against the mid-gap boundaries. right
        /// and JointType are not read.
        /// </summary>
        public int GetTRVPieceNumFromSegments(Segment right, Segment left, int JointType, MntTrv selectedMntTrv, LDPOINT MntTrvOrigin)
        {
            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                double joint = 0;
                joint += MntTrvOrigin.x;
                if (component.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_HORIZ_MNT_TRV)
                {
                    for (int i = 0; i < component.m_componentJoint.Count(); i++)
                    {
                        joint += component.m_componentJoint.ElementAt(i);
                        if (component.m_componentJointSize.Count() > i + 1) joint += component.m_componentJointSize.ElementAt(i + 1) / 2;

                        if (left.x2 <= joint && left.x1 <= joint) return i + 1;

                        if (component.m_componentJointSize.Count() > i + 1) joint += component.m_componentJointSize.ElementAt(i + 1) / 2;
                    }
                }
            }
            // With no match the result is one past the shape's own joint count, i.e. the last
            // piece.
            return selectedMntTrv.m_MntTrvJoint.Count() + 1;
        }

        /// <summary>
        /// Point-based variant: only components of the given JointType are walked, and the larger y
        /// of the two points is compared against the mid-gap boundaries.
        /// </summary>
        public int GetMNTPieceNumFromPoints(LDPOINT point1, LDPOINT point2, int JointType, MntTrv selectedMntTrv, LDPOINT MntTrvOrigin)
        {
            double miny = 0;
            // Despite its name, miny ends up holding the higher of the two y values, so the piece
            // is chosen by the upper point.
            if (point1.y > point2.y) miny = point1.y;
            else miny = point2.y;

            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                double joint = 0;
                joint += MntTrvOrigin.y;
                if (component.m_type == JointType)
                {
                    for (int i = 0; i < component.m_componentJoint.Count(); i++)
                    {
                        joint += component.m_componentJoint.ElementAt(i);
                        if (component.m_componentJointSize.Count() > i + 1) joint += component.m_componentJointSize.ElementAt(i + 1) / 2;

                        if (miny <= joint) return i + 1;

                        if (component.m_componentJointSize.Count() > i + 1) joint += component.m_componentJointSize.ElementAt(i + 1) / 2;
                    }
                }
            }
            return selectedMntTrv.m_MntTrvJoint.Count() + 1;
        }
        /// <summary>
        /// Horizontal point-based variant: the larger x of the two points is compared against
        /// mid-gap boundaries along x from the origin, for components of JointType only.
        /// </summary>
        public int GetTRVPieceNumFromPoints(LDPOINT point1, LDPOINT point2, int JointType, MntTrv selectedMntTrv, LDPOINT MntTrvOrigin)
        {
            double minx = 0;
            if (point1.x > point2.x) minx = point1.x;
            else minx = point2.x;

            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                double joint = 0;
                joint += MntTrvOrigin.x;
                if (component.m_type == JointType)
                {
                    for (int i = 0; i < component.m_componentJoint.Count(); i++)
                    {
                        joint += component.m_componentJoint.ElementAt(i);
                        if (component.m_componentJointSize.Count() > i + 1) joint += component.m_componentJointSize.ElementAt(i + 1) / 2;

                        if (minx <= joint) return i + 1;
                        if (component.m_componentJointSize.Count() > i + 1) joint += component.m_componentJointSize.ElementAt(i + 1) / 2;
                    }
                }
            }
            return selectedMntTrv.m_MntTrvJoint.Count() + 1;
        }

        /// <summary>
        /// Computes the bottom and top y of the 1-based piece PieceNum in the first component of
        /// JointType, starting from the shape's bounding box. Each step moves the bottom past the
        /// previous piece and its full gap, and sets the top one joint length above that bottom;
        /// past the last joint the top is the box top.
        /// </summary>
        public void GetMNTPieceQuoteTopBottom(ref double QuoteTop, ref double QuoteBottom, int PieceNum, int JointType, MntTrv selectedMntTrv)
        {
            QuoteTop = double.MinValue;
            QuoteBottom = double.MinValue;
            double DoubleMinValue = double.MinValue;

            double m_xmin = DoubleMinValue;
            double m_xmax = DoubleMinValue;
            double m_ymin = DoubleMinValue;
            double m_ymax = DoubleMinValue;
            // Only the y limits are read here, so the order of the two x arguments has no effect
            // on the result.
            GetMntTrvLimits(selectedMntTrv, ref m_xmax, ref m_xmin, ref m_ymin, ref m_ymax);

            QuoteBottom = m_ymin;
            QuoteTop = m_ymax;
            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                if (component.m_type == JointType)
                {
                    // Example: ymin 0, ymax 2500, joints [1000, 1200], sizes [0, 20, 20]. Piece 1
                    // gives 0 to 1000, piece 2 gives 1020 to 2220, and piece 3 gives 2240 to 2500
                    // because index 2 is past the joint list.
                    for (int i = 0; i < PieceNum; i++)
                    {
                        if (i != 0)
                        {
                            QuoteBottom = QuoteBottom + component.m_componentJoint.ElementAt(i - 1);
                            if (component.m_componentJointSize.Count() > i) QuoteBottom = QuoteBottom + component.m_componentJointSize.ElementAt(i);
                        }

                        if (i >= component.m_componentJoint.Count())
                        {
                            QuoteTop = m_ymax;
                        }
                        else
                        {
                            QuoteTop = QuoteBottom + component.m_componentJoint.ElementAt(i);
                        }
                    }
                    // Only the first component of JointType is used; if none matches or PieceNum
                    // is 0 or less, the quotes stay at the bounding box limits.
                    break;
                }
            }
        }

        /// <summary>
        /// Horizontal counterpart of GetMNTPieceQuoteTopBottom: the left edge starts at the box's
        /// xmin and steps past each previous piece and its full gap, and the right edge is one
        /// joint length further, or xmax past the last joint.
        /// </summary>
        public void GetTRVPieceQuoteLeftRight(ref double QuoteLeft, ref double QuoteRight, int PieceNum, int JointType, MntTrv selectedMntTrv)
        {
            QuoteLeft = double.MinValue;
            QuoteRight = double.MinValue;
            double DoubleMinValue = double.MinValue;

            double m_xmin = DoubleMinValue;
            double m_xmax = DoubleMinValue;
            double m_ymin = DoubleMinValue;
            double m_ymax = DoubleMinValue;
            // Unlike the vertical variant, the limits are passed here in the declared xmin, xmax
            // order, which matters because the x limits are the ones read.
            GetMntTrvLimits(selectedMntTrv, ref m_xmin, ref m_xmax, ref m_ymin, ref m_ymax);

            QuoteRight = m_xmax;
            QuoteLeft = m_xmin;
            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                if (component.m_type == JointType)
                {
                    for (int i = 0; i < PieceNum; i++)
                    {
                        if (i != 0)
                        {
                            QuoteLeft = QuoteLeft + component.m_componentJoint.ElementAt(i - 1);
                            if (component.m_componentJointSize.Count() > i) QuoteLeft = QuoteLeft + component.m_componentJointSize.ElementAt(i);
                        }

                        if (i >= component.m_componentJoint.Count())
                        {
                            QuoteRight = m_xmax;
                        }
                        else
                        {
                            QuoteRight = QuoteLeft + component.m_componentJoint.ElementAt(i);
                        }
                    }
                    break;
                }
            }
        }


        /// <summary>
        /// Picks the two end points used to dimension a piece. For a vertical piece (IsMnt) pt1 is
        /// the upper end of topRight and pt2 the lower end of bottomLeft; otherwise pt1 is the left
        /// end of bottomLeft and pt2 the right end of topRight.
        /// </summary>
        public void GetQuotePointFromSegments(Segment bottomLeft, Segment topRight, bool IsMnt, ref LDPOINT pt1, ref LDPOINT pt2)
        {
            if (IsMnt)
            {
                // On equal y values the first endpoint is taken for pt1, while the lower-end test
                // below takes the second endpoint on a tie.
                if (topRight.y1 >= topRight.y2)
                {
                    pt1.x = topRight.x1;
                    pt1.y = topRight.y1;
                }
                else
                {
                    pt1.x = topRight.x2;
                    pt1.y = topRight.y2;
                }

                if (bottomLeft.y2 <= bottomLeft.y1)
                {
                    pt2.x = bottomLeft.x2;
                    pt2.y = bottomLeft.y2;
                }
                else
                {
                    pt2.x = bottomLeft.x1;
                    pt2.y = bottomLeft.y1;
                }
            }
            else
            {
                // On equal x values the first endpoint of bottomLeft and the second endpoint of
                // topRight are taken.
                if (bottomLeft.x1 <= bottomLeft.x2)
                {
                    pt1.x = bottomLeft.x1;
                    pt1.y = bottomLeft.y1;
                }
                else
                {
                    pt1.x = bottomLeft.x2;
                    pt1.y = bottomLeft.y2;
                }

                if (topRight.x2 >= topRight.x1)
                {
                    pt2.x = topRight.x2;
                    pt2.y = topRight.y2;
                }
                else
                {
                    pt2.x = topRight.x1;
                    pt2.y = topRight.y1;
                }
            }
        }


        /// <summary>
        /// Computes the axis-aligned bounding box of a shape from its computed path. A vertical
        /// rule whose first side is not at exactly 90 degrees is first rotated upright; the box
        /// then comes from the outline's line entities, and the values passed in through the ref
        /// parameters are ignored.
        /// </summary>
        public void GetMntTrvLimits(MntTrv selectedMntTrv, ref double xmin, ref double xmax, ref double ymin, ref double ymax)
        {
            // Build segments of SelectedMntTrv
            List<Segment> MntTrvSegments = new List<Segment>();
            // The number of segments follows m_pathVertex while the coordinates come from
            // m_pathVertexComputed; once the index reaches the last computed vertex, the closing
            // edge from last to first is used.
            for (int i = 0; i < selectedMntTrv.m_pathVertex.Count(); i++)
            {
                Segment segment = new Segment();
                MntTrvPathVertex pathVertex0, pathVertex1;

                if (i < selectedMntTrv.m_pathVertexComputed.Count() - 1)
                {
                    // 0, 1, 2, 3
                    pathVertex0 = selectedMntTrv.m_pathVertexComputed.ElementAt(i);
                    pathVertex1 = selectedMntTrv.m_pathVertexComputed.ElementAt(i + 1);
                }
                else
                {
                    // 3
                    pathVertex0 = selectedMntTrv.m_pathVertexComputed.Last();
                    pathVertex1 = selectedMntTrv.m_pathVertexComputed.First();
                }

                segment.MakeSegment(pathVertex0.m_x, pathVertex0.m_y, pathVertex1.m_x, pathVertex1.m_y);
                MntTrvSegments.Add(segment);
            }



            // Handle rotation if necessary
            double angolo = 0;
            // The reference direction is side 0 for vertical rules and side 1 for all other types;
            // the rotation below needs at least four segments, and ElementAt throws
            // ArgumentOutOfRangeException when fewer exist.
            if (selectedMntTrv.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_VERT_RULE)
            {
                BrareRel.Vector dir0 = new BrareRel.Vector();
                dir0.MakeVector(MntTrvSegments.ElementAt(0));
                angolo = dir0.GetAngleInDegree();
            }
            else
            {
                BrareRel.Vector dir0 = new BrareRel.Vector();
                dir0.MakeVector(MntTrvSegments.ElementAt(1));
                angolo = dir0.GetAngleInDegree();
            }

            // Every side is rotated by 90 minus the measured angle so that side 0 ends up
            // vertical. Shapes of other types are never rotated, and the comparison with 90 is
            // exact.
            if (selectedMntTrv.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_VERT_RULE && angolo != 90)
            {
                // 🠙
                BrareRel.Vector dir0 = new BrareRel.Vector();
                dir0.MakeVector(MntTrvSegments.ElementAt(0));
                dir0.Rotate(90 - angolo);

                MntTrvSegments.ElementAt(0).MakeSegment(dir0);


                // 🠛
                BrareRel.Vector dir2 = new BrareRel.Vector();
                // Sides 2 and 3 are reversed before rotating and reversed back when rebuilt, so
                // each rotated segment keeps its original start and end order.
                dir2.MakeVector(MntTrvSegments.ElementAt(2).x2, MntTrvSegments.ElementAt(2).y2, MntTrvSegments.ElementAt(2).x1, MntTrvSegments.ElementAt(2).y1);
                dir2.Rotate(90 - angolo);

                Segment newSeg2 = new Segment();
                newSeg2.MakeSegment(dir2);
                MntTrvSegments.ElementAt(2).MakeSegment(newSeg2.x2, newSeg2.y2, newSeg2.x1, newSeg2.y1);

                // 🠚
                BrareRel.Vector dir1 = new BrareRel.Vector();
                dir1.MakeVector(MntTrvSegments.ElementAt(1));
                dir1.Rotate(90 - angolo);

                MntTrvSegments.ElementAt(1).MakeSegment(dir1);

                // 🠘
                BrareRel.Vector dir3 = new BrareRel.Vector();
                dir3.MakeVector(MntTrvSegments.ElementAt(3).x2, MntTrvSegments.ElementAt(3).y2, MntTrvSegments.ElementAt(3).x1, MntTrvSegments.ElementAt(3).y1);
                dir3.Rotate(90 - angolo);

                Segment newSeg3 = new Segment();
                newSeg3.MakeSegment(dir3);
                MntTrvSegments.ElementAt(3).MakeSegment(newSeg3.x2, newSeg3.y2, newSeg3.x1, newSeg3.y1);


                // If the rotated side 3 reaches below y 0, all four sides are shifted up by that
                // side's vertical extent before the limits are measured.
                if (newSeg3.y2 < 0 || newSeg3.y1 < 0)
                {
                    double diffsMin = Math.Abs(newSeg3.y2 - newSeg3.y1);
                    MntTrvSegments.ElementAt(0).y1 = MntTrvSegments.ElementAt(0).y1 + diffsMin;
                    MntTrvSegments.ElementAt(0).y2 = MntTrvSegments.ElementAt(0).y2 + diffsMin;
                    MntTrvSegments.ElementAt(1).y1 = MntTrvSegments.ElementAt(1).y1 + diffsMin;
                    MntTrvSegments.ElementAt(1).y2 = MntTrvSegments.ElementAt(1).y2 + diffsMin;
                    MntTrvSegments.ElementAt(2).y1 = MntTrvSegments.ElementAt(2).y1 + diffsMin;
                    MntTrvSegments.ElementAt(2).y2 = MntTrvSegments.ElementAt(2).y2 + diffsMin;
                    MntTrvSegments.ElementAt(3).y1 = MntTrvSegments.ElementAt(3).y1 + diffsMin;
                    MntTrvSegments.ElementAt(3).y2 = MntTrvSegments.ElementAt(3).y2 + diffsMin;
                }
            }

            // The box is measured on line entities built from the sides, so xmin to ymax reflect
            // the rotated and shifted outline rather than the raw path.
            TentitiesList ents = new TentitiesList();
            for (int i = 0; i < MntTrvSegments.Count(); i++)
            {
                ents.CreateLine(MntTrvSegments.ElementAt(i).x1, MntTrvSegments.ElementAt(i).y1, MntTrvSegments.ElementAt(i).x2, MntTrvSegments.ElementAt(i).y2);
            }
            ents.GetLimits();
            xmin = ents.xmin;
            xmax = ents.xmax;
            ymin = ents.ymin;
            ymax = ents.ymax;
        }


        /// <summary>
        /// Fills side-distance components that have no joints with the joints and gap sizes of the
        /// shape's first vertical-rule or horizontal component, and marks them as carrying that
        /// copied data.
        /// </summary>
        public void CheckJointDist(ref MntTrv selectedMntTrv)
        {
            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                // If any side-distance component already has joints, nothing changes; this also
                // makes a repeat call a no-op once joints have been copied.
                if (component.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_SIDE_DIST && component.m_componentJoint.Count() != 0)
                {
                    return;
                }
            }

            List<double> newJointDist = new List<double>();
            List<double> oldJoint = new List<double>();
            // Only the first vertical-rule or horizontal component found is copied from; if there
            // is none, both lists stay empty.
            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                if (component.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_VERT_RULE ||
                    component.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_HORIZ_MNT_TRV)
                {
                    foreach (double joint in component.m_componentJoint)
                    {
                        oldJoint.Add(joint);
                    }

                    foreach (double dist in component.m_componentJointSize)
                    {
                        newJointDist.Add(dist);
                    }

                    break;
                }
            }

            // Values are appended, so a side-distance component that had gap sizes but no joints
            // keeps its old sizes in front of the copied ones.
            foreach (MntTrvComponent component in selectedMntTrv.m_components)
            {
                if (component.m_type == TornevioFacXMLInfoConst.COMPONENT_GROUP_SIDE_DIST)
                {
                    foreach (double vert in oldJoint)
                    {
                        component.m_componentJoint.Add(vert);
                    }
                    foreach (double horiz in newJointDist)
                    {
                        component.m_componentJointSize.Add(horiz);
                    }

                    // The flag is set on every side-distance component, even when the source lists
                    // were empty and nothing was copied.
                    component.m_componentJointComingFromMntTrv = true;
                }
            }

        }

        #endregion
    }
}
