/*
 * Builds DXF geometry for a selected assembly and adds it to a shared entity list passed by ref.
 * AddDxfSect picks two profile files from the assembly's components. It reads, transforms and
 * appends them side by side to the right of xmax, can stack gasket profiles above them, and can
 * draw three lateral profiles in a column at that same x. One DxfDocument is reused for successive
 * profiles, so extents read with GetLimits after each placement position the next piece, and later
 * reads follow a ClearEntities call. CreaEntitaTrattini hatches a box with diagonal lines at a
 * fixed step, and GetGapBetweenOriginalPosition shifts a gasket segment outward for each
 * out-of-phase gasket it touches.
 */
using System;
using System.Collections.Generic;

using BrareRel;

using NorreRex.Model;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Counts how many out-of-phase gaskets the segment touches, and for each hit moves the
        /// segment by SpessoreGasket in place, so the caller's segment ends up displaced by Count
        /// times the thickness. Gaskets are tested in list order against the already shifted
        /// segment, so a shift can bring it into contact with a later gasket, but earlier ones are
        /// not tested again. Example: a left gasket with thickness 5 that touches two gaskets
        /// returns 2, with x1 and x2 each reduced by 10. A position matching none of the four
        /// constants still counts hits but moves nothing.
        /// </summary>
        int GetGapBetweenOriginalPosition(
            List<Fitting_Gasket> ArrayGasketOutOfPhase,
            Segment GasketSegmentToPlace,
            int SpessoreGasket,
            int GasketPosition)
        {
            int Count = 0;
            double interX = 0;
            double interY = 0;
            int Result = 0;

            Segment oSegment = null;
            foreach (Fitting_Gasket currGasket in ArrayGasketOutOfPhase)
            {
                // A fresh Segment per gasket holds its begin and end coordinates for the contact
                // test.
                oSegment = new Segment();
                oSegment.MakeSegment(currGasket.m_x_begin, currGasket.m_y_begin, currGasket.m_x_end, currGasket.m_y_end);

                // Only the four incident results count as contact. Any other result, and the
                // intersection point written to interX and interY, is ignored.
                Result = oSegment.CheckSegmentsContact(oSegment, GasketSegmentToPlace, ref interX, ref interY);
                if (Result == (int)ESP_SegmentIntersect.ESP_SI_INCIDENT ||
                    Result == (int)ESP_SegmentIntersect.ESP_SI_INCIDENT_B ||
                    Result == (int)ESP_SegmentIntersect.ESP_SI_2ND_INCIDENT_E ||
                    Result == (int)ESP_SegmentIntersect.ESP_SI_1ST_INCIDENT_E)
                {
                    // Left and bottom move toward negative x and y, right and top toward positive
                    // x and y.
                    if (GasketPosition == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_LEFT)
                    {
                        GasketSegmentToPlace.x1 -= SpessoreGasket;
                        GasketSegmentToPlace.x2 -= SpessoreGasket;
                    }
                    else if (GasketPosition == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_TOP)
                    {
                        GasketSegmentToPlace.y1 += SpessoreGasket;
                        GasketSegmentToPlace.y2 += SpessoreGasket;
                    }
                    else if (GasketPosition == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_RIGHT)
                    {
                        GasketSegmentToPlace.x1 += SpessoreGasket;
                        GasketSegmentToPlace.x2 += SpessoreGasket;
                    }
                    else if (GasketPosition == TornevioFacXMLInfoConst.FITTING_GASKET_POSITION_BOTTOM)
                    {
                        GasketSegmentToPlace.y1 -= SpessoreGasket;
                        GasketSegmentToPlace.y2 -= SpessoreGasket;
                    }

                    // The segment is rebuilt from its shifted endpoints before the next gasket is
                    // tested against it.
                    GasketSegmentToPlace.MakeSegment(GasketSegmentToPlace.x1, GasketSegmentToPlace.y1, GasketSegmentToPlace.x2, GasketSegmentToPlace.y2);
                    Count += 1;
                }
            }

            return Count;
        }

        /// <summary>
        /// Adds to Tent a diagonal hatch filling the box from (xInizio, yInizio) to (xFine, yFine),
        /// one line per strip of count units, and can add the box outline too. Strips are laid
        /// rightward from xInizio or downward from yInizio, and only strips lying fully inside the
        /// box are drawn, so the code expects xFine to the right of xInizio and yInizio above
        /// yFine.
        /// </summary>
        public void CreaEntitaTrattini(
            ref TentitiesList Tent,
            double xInizio,
            double yInizio,
            double xFine,
            double yFine,
            bool centerInizio,
            int trattiniColor,
            string layerName,
            bool fitSize = false,
            bool horizontal = false,
            bool createRectAround = false,
            string blockName = "")
        {
            // When this constant equals 1, nothing is drawn, not even the outline.
            if (TornevioFacXMLInfoConst.SHOW_ORIGINAL_POSITION_OBL == 1)
            {
                return;
            }


            int count = 10;
            double deltaY = Math.Abs(yInizio - yFine);
            double deltaX = Math.Abs(xInizio - xFine);

            // mod is the box size along the hatching direction divided by the initial step of 10.
            // It is computed before fitSize changes count, so the number of loop passes comes from
            // the step of 10 whatever step fitSize picks.
            double mod = (deltaY / count);
            if (horizontal)
            {
                mod = (deltaX / count);
            }

            if (fitSize)
            {
                if (horizontal)
                {
                    // With fitSize, count is adjusted so it divides the box size exactly, which
                    // makes the last line land on the edge. When the size is under 10, count steps
                    // down to a divisor of the size. For example, a size of 4 goes 10, 9, 8, and
                    // stops at 8. A size truncating to 0 keeps the step of 10.
                    if (deltaX < count && (int)deltaX > 0)
                    {
                        while (count % (int)deltaX != 0)
                        {   // decrement
                            count--;
                        }
                    }
                    else
                    {
                        // For sizes of 10 or more, count grows until it divides the truncated
                        // size. A size of 30 keeps 10, while 25 climbs to 25, which leaves a
                        // single strip across the box.
                        while ((int)deltaX % count != 0)
                        {   // increment
                            count++;
                        }
                    }
                }
                else
                {
                    if (deltaY < count && (int)deltaY > 0)
                    {
                        while (count % (int)deltaY != 0)
                        {   // decrement
                            count--;
                        }
                    }
                    else
                    {
                        // Unlike the horizontal branch, this one goes back to the step of 10 when
                        // the search ends at the size itself. So a size of 25 keeps count 10,
                        // while a size of 24 stops at 12.
                        int count1 = count;
                        while ((int)deltaY % count != 0)
                        {   // increment
                            count++;
                        }
                        if (count == (int)deltaY)
                            count = count1;
                    }
                }
            }

            if (horizontal)
            {
                // Centring moves yInizio down by half the height, and the outline below also uses
                // the moved value.
                if (centerInizio == true)
                {
                    yInizio = yInizio - deltaY / 2;
                }

                // Each strip spans count units in x and the full height downward from yInizio. Its
                // line runs from the strip's top-right corner to its bottom-left corner.
                double yInizioBase = yInizio;
                double xFineBase = xInizio + count;
                double yFineBase = yInizio - deltaY;

                double xInizioBase = xInizio;

                // Example: a width of 40 with count 10 gives mod 4, so strips start at offsets 0,
                // 10, 20 and 30, and all four lie inside the box. Because the int i is compared
                // with a double, a fractional mod such as 4.5 gives one extra pass.
                for (int i = 0; i < mod; i++)
                {
                    // A strip that would cross either edge is skipped as a whole, not clipped.
                    if (!(xInizioBase < xInizio) && xFineBase > xInizio && !(xInizioBase >= xFine) && xFineBase <= xFine)
                    {
                        Tent.CreateLine(xFineBase, yInizioBase, xInizioBase, yFineBase, layerName, true, 0, 0, trattiniColor, blockName);
                    }

                    // Strips are contiguous: the next one starts where this one ended.
                    xInizioBase = xFineBase;
                    xFineBase = xFineBase + count;
                }
            }
            else
            {
                // Centring moves xInizio left by half the width, and the strips then span the full
                // width from the moved value. The outline below pairs the moved xInizio with the
                // unchanged xFine.
                if (centerInizio == true)
                {
                    xInizio = xInizio - deltaX / 2;
                }

                // Each strip spans the full width and count units of height, and its line rises
                // from bottom-left to top-right. The first strip's top edge is yInizio, and each
                // pass steps down by count.
                double xInizioBase = xInizio;
                double yInizioBase = yInizio - count;
                double xFineBase = xInizio + deltaX;
                double yFineBase = yInizio;
                for (int i = 0; i < mod; i++)
                {
                    // Only strips lying wholly between yFine and yInizio are drawn.
                    if (!(yInizioBase >= yInizio) && yFineBase <= yInizio && yInizioBase >= yFine && yFineBase > yFine)
                    {
                        Tent.CreateLine(xInizioBase, yInizioBase, xFineBase, yFineBase, layerName, true, 0, 0, trattiniColor, blockName);
                    }

                    yFineBase = yInizioBase;
                    yInizioBase = yInizioBase - count;
                }
            }


            // The outline uses the possibly centred start coordinates together with the unchanged
            // end coordinates.
            if (createRectAround)
            {
                Tent.CreateLine(xInizio, yInizio, xFine, yInizio, layerName, true, 0, 0, trattiniColor, blockName);
                Tent.CreateLine(xInizio, yFine, xFine, yFine, layerName, true, 0, 0, trattiniColor, blockName);
                Tent.CreateLine(xInizio, yInizio, xInizio, yFine, layerName, true, 0, 0, trattiniColor, blockName);
                Tent.CreateLine(xFine, yInizio, xFine, yFine, layerName, true, 0, 0, trattiniColor, blockName);
            }

            return;
        }


        /// <summary>
        /// Appends to Tent the front or rear main view of the selected assembly, optional gasket
        /// profiles above it, and an optional lateral view. Everything is placed DXF_GAP_IN_VIEW to
        /// the right of xmax and lifted by gapMntTrv. Nothing is drawn unless m_MainViewEnabled is
        /// set. Gasket file paths are built from CurrEntLegendData.fitPicsDir.
        /// </summary>
        public void AddDxfSect(
            ref TentitiesList Tent,
            MntTrv selectedMntTrv,
            double gapMntTrv,
            double xmin,
            double xmax,
            double ymin,
            double ymax,
            string baseDir,
            string fitPicsDir,
            double DistRefPoint,
            string LayerPostfix,
            LegendData CurrEntLegendData)
        {

            string cod_mnt_trv = "";
            string cod_dist = "";
            string LeftRightText = "";
            string TopBottomText = "";

            // Component types choose the files: the main component supplies cod_dist, and a
            // left-right or up-down component supplies cod_mnt_trv and the two lateral label
            // texts. Which pair of translation keys is used depends on which of those two types it
            // is. When several components share a type, the last one wins.
            foreach (MntTrvComponent currComp in selectedMntTrv.m_components)
            {
                if (currComp.m_type == TornevioFacXMLInfoConst.TYPE_MAIN_M_TRV)
                {
                    string serie = currComp.m_serie;
                    string codice = currComp.m_code;
                    string src_file_dxf = currComp.m_DXFFile;

                    cod_dist = src_file_dxf;
                }

                if ((currComp.m_type == TornevioFacXMLInfoConst.TYPE_LEFT_RIGHT_M_TRV ||
                    currComp.m_type == TornevioFacXMLInfoConst.TYPE_UP_DOWN_M_TRV))
                {
                    if (currComp.m_type == TornevioFacXMLInfoConst.TYPE_LEFT_RIGHT_M_TRV)
                    {
                        LeftRightText = FppTranslator.FppTranslatorMsg.GetValue("INFERIORE_2", "");
                        TopBottomText = FppTranslator.FppTranslatorMsg.GetValue("SUPERIORE_2", "");
                    }
                    else
                    {
                        LeftRightText = FppTranslator.FppTranslatorMsg.GetValue("SINISTRA_2", "");
                        TopBottomText = FppTranslator.FppTranslatorMsg.GetValue("DESTRA_2", "");
                    }

                    string serie = currComp.m_serie;
                    string codice = currComp.m_code;
                    string src_file_dxf = currComp.m_DXFFile;

                    cod_mnt_trv = src_file_dxf;

                }
                
            }

            // Both paths join baseDir and the file name with a backslash, and every view below
            // reuses these two files.
            string srcFileMntTrvDxf = baseDir + @"\" + cod_mnt_trv;
            string srcFileMntTrvDistDxf = baseDir + @"\" + cod_dist;

            // This document's entity list EL is transformed, measured with GetLimits and appended
            // to Tent as a named block, one profile after another.
            DxfDocument dxfMain = new DxfDocument();


            if (m_MainViewEnabled)
            {
                // The comparison is exact and case-sensitive. Only "EXT" gives the front view; any
                // other value, null included, gives the rear view, where the two profiles are
                // unrotated and drawn in the opposite order.
                if ("EXT" == m_SightView)
                {
                    // main view
                    dxfMain.ReadDXFProfile(srcFileMntTrvDxf, false, "", "");


                    // The profile is turned 180 degrees and scaled before it is placed, so the
                    // translation applies to the final shape.
                    dxfMain.EL.Rotate(180, "", true, false, -1, -1);
                    dxfMain.EL.Scale(m_dxfMainMntTrvDXFScaleFactor);
                    dxfMain.EL.MoveToOrigin(true, 0);
                    dxfMain.EL.Translate(xmax + TornevioFacXMLInfoConst.DXF_GAP_IN_VIEW, gapMntTrv, "", false);

                    // The first profile's extents are kept: its xmax places the second profile
                    // beside it, and its xmin and ymax anchor the gasket column.
                    dxfMain.EL.GetLimits("", false);

                    double lim_max_dist = dxfMain.EL.xmax;
                    double lim_min_dist = dxfMain.EL.xmin;

                    double lim_max_y_distanziale = dxfMain.EL.ymax;

                    dxfMain.EL.AppendTo(ref Tent,
                        TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix,
                        true,
                        TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix +
                        "_MNTTRV");
                    dxfMain.EL.ClearEntities();


                    dxfMain.ReadDXFProfile(srcFileMntTrvDistDxf, false, "", "");
                    dxfMain.EL.Rotate(180, "", true, false, -1, -1);

                    dxfMain.EL.Scale(m_dxfMainDistDXFScaleFactor);
                    dxfMain.EL.MoveToOrigin(true, 0);
                    // The second profile starts DXF_GAP_IN_VIEW to the right of the first and is
                    // raised by DistRefPoint relative to it.
                    dxfMain.EL.Translate(lim_max_dist + TornevioFacXMLInfoConst.DXF_GAP_IN_VIEW, gapMntTrv + DistRefPoint, "", false);

                    dxfMain.EL.GetLimits("", false);

                    dxfMain.EL.AppendTo(ref Tent,
                            TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix,
                            true,
                            TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix +
                            "_DIST");


                    string text = FppTranslator.FppTranslatorMsg.GetValue("FRONTALE", "");
                    // The label sits past the right edge of the second profile, whose extents were
                    // just refreshed, at the base height gapMntTrv.
                    double text_x = dxfMain.EL.xmax + TornevioFacXMLInfoConst.DXF_TEXT_LATERAL_VIEW_GAP;
                    double text_y = gapMntTrv;
                    Tent.AddText(text_x,
                        text_y,
                        text,
                        TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix,
                        0,
                        0,
                        false,
                        0,
                        true,
                        m_fontSize_pieceLateralView);

                    if (m_showGasketOnRightMainView)
                    {
                        // m_shiftLeftGasketOnMainView is added to the first profile's xmin to give
                        // the x of every gasket in the column.
                        lim_min_dist += (m_shiftLeftGasketOnMainView);

                        int currLayerGasketIndex = 0;

                        foreach (Gasket_Fittings_Data Fitting in CurrEntLegendData.LayerAddedGasketFitting)
                        {
                            // The block index starts at 1 and rises for every fitting, including
                            // fittings whose file fails to load, so the _GASK suffixes can skip
                            // numbers.
                            currLayerGasketIndex += 1;
                            // Gasket files are looked up under brand, series and code folders.
                            string srcFileGasketDxf = CurrEntLegendData.fitPicsDir + @"\" + Fitting.m_Fitting.m_Brand + @"\" + Fitting.m_Fitting.m_Serie + @"\" + Fitting.m_Fitting.m_Code + ".dxf";


                            DxfDocument dxfMainGasketRight = new DxfDocument();
                            // A result of -1 skips the fitting and leaves the stacking height
                            // unchanged.
                            int Err = dxfMainGasketRight.ReadDXFProfile(srcFileGasketDxf, false, "", "");
                            if (Err != -1)
                            {

                                dxfMainGasketRight.EL.Scale(m_dxfGasketMainMntTrvRightScaleFactor);

                                dxfMainGasketRight.EL.MoveToOrigin(true, 0);

                                // After MoveToOrigin, each gasket is moved to 10 above the current
                                // top, and the top is then raised to the gasket's own ymax, so
                                // gaskets stack upward. Example: with a profile top of 50, the
                                // first gasket goes to 60, and if it reaches 80, the next goes to
                                // 90.
                                dxfMainGasketRight.EL.Translate(lim_min_dist, lim_max_y_distanziale + 10, "", false);

                                dxfMainGasketRight.EL.AppendTo(ref Tent, 
                                    TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix, 
                                    true, TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix + "_GASK" + currLayerGasketIndex.ToString());

                                dxfMainGasketRight.EL.GetLimits("", false);

                                lim_max_y_distanziale = dxfMainGasketRight.EL.ymax;
                            }
                        }
                    }
                }
                else
                {

                    // In the rear view, the cod_dist profile is drawn first, unrotated, right of
                    // xmax and raised by DistRefPoint. Its extents anchor the second profile and
                    // the gasket column.
                    dxfMain.ReadDXFProfile(srcFileMntTrvDistDxf, false, "", "");

                    dxfMain.EL.Scale(m_dxfMainDistDXFScaleFactor);
                    dxfMain.EL.MoveToOrigin(true, 0);
                    dxfMain.EL.Translate(xmax + TornevioFacXMLInfoConst.DXF_GAP_IN_VIEW, gapMntTrv + DistRefPoint, "", false);

                    dxfMain.EL.GetLimits("", false);

                    double lim_max_dist = dxfMain.EL.xmax;
                    double lim_min_dist = dxfMain.EL.xmin;

                    double lim_max_y_distanziale = dxfMain.EL.ymax;

                    // Block suffixes follow drawing order rather than the file: here the cod_dist
                    // profile gets _MNTTRV, and the cod_mnt_trv profile drawn next gets _DIST.
                    dxfMain.EL.AppendTo(ref Tent,
                        TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix,
                        true,
                        TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix +
                        "_MNTTRV");
                    dxfMain.EL.ClearEntities();

                    dxfMain.ReadDXFProfile(srcFileMntTrvDxf, false, "", "");
                    dxfMain.EL.Scale(m_dxfMainMntTrvDXFScaleFactor);
                    dxfMain.EL.MoveToOrigin(true, 0);
                    // The cod_mnt_trv profile goes DXF_GAP_IN_VIEW to the right of the first, at
                    // height gapMntTrv with no DistRefPoint.
                    dxfMain.EL.Translate(lim_max_dist + TornevioFacXMLInfoConst.DXF_GAP_IN_VIEW, gapMntTrv, "", false);

                    dxfMain.EL.GetLimits("", false);



                    dxfMain.EL.AppendTo(ref Tent,
                           TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix,
                           true,
                           TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix +
                           "_DIST");

                    string text = FppTranslator.FppTranslatorMsg.GetValue("POSTERIORE", "");
                    double text_x = dxfMain.EL.xmax + TornevioFacXMLInfoConst.DXF_TEXT_LATERAL_VIEW_GAP;
                    double text_y = gapMntTrv;
                    Tent.AddText(text_x,
                        text_y,
                        text,
                        TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix,
                        0,
                        0,
                        false,
                        0,
                        true,
                        m_fontSize_pieceLateralView);


                    // Gaskets stack exactly as in the front view, but here they start from the
                    // extents of the cod_dist profile.
                    if (m_showGasketOnRightMainView)
                    {
                        lim_min_dist += (m_shiftLeftGasketOnMainView);

                        int currLayerGasketIndex = 0;

                        foreach (Gasket_Fittings_Data Fitting in CurrEntLegendData.LayerAddedGasketFitting)
                        {
                            currLayerGasketIndex += 1;
                            string srcFileGasketDxf = CurrEntLegendData.fitPicsDir + @"\" + Fitting.m_Fitting.m_Brand + @"\" + Fitting.m_Fitting.m_Serie + @"\" + Fitting.m_Fitting.m_Code + ".dxf";


                            DxfDocument dxfMainGasketRight = new DxfDocument();
                            int Err = dxfMainGasketRight.ReadDXFProfile(srcFileGasketDxf, false, "", "");
                            if (Err != -1)
                            {

                                dxfMainGasketRight.EL.Scale(m_dxfGasketMainMntTrvRightScaleFactor);

                                dxfMainGasketRight.EL.MoveToOrigin(true, 0);

                                dxfMainGasketRight.EL.Translate(lim_min_dist, lim_max_y_distanziale + 10, "", false);

                                dxfMainGasketRight.EL.AppendTo(ref Tent, 
                                    TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix, true, 
                                    TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerPostfix + "_GASK" + currLayerGasketIndex.ToString());

                                dxfMainGasketRight.EL.GetLimits("", false);

                                lim_max_y_distanziale = dxfMainGasketRight.EL.ymax;
                            }
                        }
                    }
                }


                // dxfMain still holds the second main-view profile, so it is cleared first. All
                // three lateral profiles share the same x, to the right of xmax. Their heights
                // come from _VIEW_SPACE_1, _VIEW_SPACE_2 and _VIEW_SPACE_DIST plus gapMntTrv, not
                // from measured extents.
                if (m_LateralView)
                {
                    dxfMain.EL.ClearEntities();
                    dxfMain.ReadDXFProfile(srcFileMntTrvDxf, false, "", "");
                    // Unlike the main view, this profile is moved to the origin before it is
                    // scaled and rotated -90 degrees.
                    dxfMain.EL.MoveToOrigin(true, 0);
                    dxfMain.EL.Scale(m_dxfLateralBottomLeftDXFScaleFactor);
                    dxfMain.EL.Rotate(-90, "", true, false, -1, -1);

                    double space = _VIEW_SPACE_1 + gapMntTrv;

                    dxfMain.EL.Translate(xmax + TornevioFacXMLInfoConst.DXF_GAP_IN_VIEW, space, "", false);

                    dxfMain.EL.GetLimits("", false);

                    // The label goes just past this profile's right edge, at its translation
                    // height.
                    double text_x = dxfMain.EL.xmax + TornevioFacXMLInfoConst.DXF_TEXT_LATERAL_VIEW_GAP;
                    double text_y = space;

                    dxfMain.EL.AppendTo(ref Tent,
                               TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerPostfix,
                               true,
                               TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerPostfix +
                               "_MNTTRV1");

                    Tent.AddText(text_x,
                           text_y,
                           LeftRightText,
                           TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerPostfix,
                           0,
                           0,
                           false,
                           0,
                           true,
                           m_fontSize_pieceLateralView);


                    dxfMain.EL.ClearEntities();
                    // The same file is rotated -90 degrees and measured before and after scaling.
                    // dim_distanziale_scalata is the rise in ymax caused by scaling, and it is
                    // subtracted from the placement height: a top of 40 growing to 60 places the
                    // profile 20 lower.
                    dxfMain.ReadDXFProfile(srcFileMntTrvDxf, false, "", "");
                    dxfMain.EL.Rotate(-90, "", true, false, -1, -1);
                    dxfMain.EL.GetLimits("", false);


                    dxfMain.EL.MoveToOrigin(true, 0);

                    double lim_max_y = dxfMain.EL.ymax;

                    dxfMain.EL.Scale(m_dxfLateralTopRightDXFScaleFactor);

                    dxfMain.EL.GetLimits("", false);

                    double dim_distanziale_scalata = dxfMain.EL.ymax - lim_max_y;

                    // The extra -180 rotation brings this profile to -270 degrees in total, so it
                    // faces opposite to the first lateral profile.
                    dxfMain.EL.Rotate(-180, "", true, false, -1, -1);

                    space = _VIEW_SPACE_2 + gapMntTrv - dim_distanziale_scalata;

                    dxfMain.EL.Translate(xmax + TornevioFacXMLInfoConst.DXF_GAP_IN_VIEW, space, "", false);

                    dxfMain.EL.GetLimits("", false);

                    text_x = dxfMain.EL.xmax + TornevioFacXMLInfoConst.DXF_TEXT_LATERAL_VIEW_GAP;
                    text_y = space;

                    dxfMain.EL.AppendTo(ref Tent,
                           TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerPostfix,
                           true,
                           TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerPostfix +
                           "_MNTTRV2");

                    Tent.AddText(text_x,
                           text_y,
                           TopBottomText,
                           TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerPostfix,
                           0,
                           0,
                           false,
                           0,
                           true,
                           m_fontSize_pieceLateralView);

                    dxfMain.EL.ClearEntities();
                    // The third lateral profile is the cod_dist file with its own scale factor,
                    // rotated -90 degrees, and it gets no label.
                    dxfMain.ReadDXFProfile(srcFileMntTrvDistDxf, false, "", "");
                    dxfMain.EL.Scale(m_dxfLateralDistDXFScaleFactor);
                    dxfMain.EL.MoveToOrigin(true, 0);
                    dxfMain.EL.Rotate(-90, "", true, false, -1, -1);


                    dxfMain.EL.Translate(xmax + TornevioFacXMLInfoConst.DXF_GAP_IN_VIEW,
                      _VIEW_SPACE_DIST + gapMntTrv
                      ,
                      "", false);

                    dxfMain.EL.GetLimits("", false);

                    dxfMain.EL.AppendTo(ref Tent,
                           TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerPostfix,
                           true,
                           TornevioFacXMLInfoConst.LATERALVIEW + "_" + LayerPostfix +
                           "_DIST");
                    dxfMain.EL.ClearEntities();
                }
            }
        }
    }
}
