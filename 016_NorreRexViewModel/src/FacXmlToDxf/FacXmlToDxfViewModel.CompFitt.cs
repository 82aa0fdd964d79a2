/*
 * Builds a profile-view DXF of one assembly out of two component profiles and the fittings that
 * touch them. The TURUNCIO component's DXF file (TREV_filename_cod) goes into
 * docNeckFlange_filename. The file named by the MANICOT/TUBAZZIONE component (TREV_filename) goes
 * into docTREV_filename. The two profiles are placed side by side, with vertical offsets taken
 * from their contact strings. Gasket, former and fixing fittings whose contact guids match a
 * profile are then loaded by AddDxfCompSingleFitt and snapped onto that profile's contact labels.
 * Name labels gather in one CoordTextInfo list, which PiecesDescrPlacesDefinition stacks above or
 * below the extents before leaders and texts are drawn and everything is appended to Tent.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace NorreRex.ViewModel.FacXmlToDxf
{
    public partial class FacXmlToDxfViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// The result is appended to Tent only at the very end. All intermediate geometry lives in
        /// the local TentFitt list. The two profile documents must be translated into their final
        /// places before any fitting is placed, because fitting positions are read from the labels
        /// of those documents.
        /// </summary>
        public void AddDxfCompFitt(
            ref BrareRel.TentitiesList Tent, MntTrv selectedMntTrv,
            MntTrvDrawDataList DDMntTrvList, string CurLayerName, string baseDir, string fitPicsDir
            )
        {
            // Draw data for the current layer. It supplies GasketFits (a filter for gaskets),
            // PieceOnMntTrvDD (former fittings with a side) and FixingFits later in this method.
            MntTrvDrawData curMntTrvDrawData = DDMntTrvList.GetMntTrvDDFromLayer(CurLayerName);
            // Stays true unless a MANICOT component is met. When false, the vertical axis (m_y,
            // m_y_begin, MNT_POSITION_TOP) replaces the horizontal one for the midpoint and for
            // the side tests.
            bool IsPipe = true;
            string TREV_filename = "";
            string MNT_filename = "";
            string MNT_ContactDIST = "";
            int MNT_ContactDIST_type = 0;
            double MNT_ContactDIST_pos1 = 0;
            double MNT_ContactDIST_pos2 = 0;
            double MNT_C = 0;
            double MNT_AI = 0;
            double MNT_AE = 0;
            double MNT_width = 0;
            List<string> MNT_ContactGuids = new List<string>();
            double MNT_OffsetX = 0;
            double TREV_OffsetX = 0;
            double MNT_MidXPos = 0;
            string TREV_filename_cod = "";
            string TREV_ContactMNT = "";
            string TREV_FittCode = "";
            int TREV_ContactMNT_type = 0;
            double TREV_ContactMNT_pos1 = 0;
            double TREV_ContactMNT_pos2 = 0;
            double TREV_C = 0;
            double TREV_AI = 0;
            double TREV_AE = 0;
            double TREV_width = 0;
            List<string> TREV_ContactGuids = new List<string>();
            // Tuple layout for both lists: Item1 code, Item2 OffsetX, Item3 OffsetY, Item4 width,
            // Item5 C, Item6 AE, Item7 AI. MNT_components is filled from TURUNCIO subcomponents
            // and labels the docNeckFlange_filename profile. TREV_components is filled from
            // MANICOT/TUBAZZIONE subcomponents and labels docTREV_filename.
            List<Tuple<string, double, double, double, double, double, double>> MNT_components = new List<Tuple<string, double, double, double, double, double, double>>();
            List<Tuple<string, double, double, double, double, double, double>> TREV_components = new List<Tuple<string, double, double, double, double, double, double>>();
            List<CoordTextInfo> CoordText = new List<CoordTextInfo>();
            // If several components share a type, the scalar fields keep the values of the last
            // one seen. Subcomponent tuples keep accumulating across all of them. Components of
            // any other type are ignored.
            foreach (MntTrvComponent c in selectedMntTrv.m_components)
            {
                /// TURUNCIO
                if (c.m_type == (int)TornevioFacXMLInfoConst.SNC_Type.TURUNCIO)
                {
                    TREV_FittCode = c.m_code;
                    string c_serie = c.m_serie;
                    TREV_filename_cod = c.m_DXFFile;
                    TREV_ContactMNT = c.m_ContactMNTTRV;
                    TREV_C = c.m_C;
                    TREV_AI = c.m_AI;
                    TREV_AE = c.m_AE;
                    TREV_width = c.m_width;
                    TREV_ContactGuids = c.m_ContactGuids;
                    if (c.m_subComponents != null)
                    {
                        foreach (MntTrvComponent sc in c.m_subComponents)
                        {
                            // Subcomponents of the TURUNCIO component feed the first profile's
                            // labels. Their offsets are later added to that profile's xmin/ymin.
                            MNT_components.Add(new Tuple<string, double, double, double, double, double, double>(sc.m_code, sc.m_OffsetX, sc.m_OffsetY, sc.m_width, sc.m_C, sc.m_AE, sc.m_AI));
                        }
                    }
                }
                /// MANICOT E TUBAZIONE PROFILO
                if (c.m_type == (int)TornevioFacXMLInfoConst.SNC_Type.MANICOT || c.m_type == (int)TornevioFacXMLInfoConst.SNC_Type.TUBAZZIONE)
                {
                    MNT_filename = c.m_code;
                    string c_serie = c.m_serie;
                    TREV_filename = c.m_DXFFile;
                    MNT_ContactDIST = c.m_ContactDIST;
                    MNT_C = c.m_C;
                    MNT_AI = c.m_AI;
                    MNT_AE = c.m_AE;
                    MNT_width = c.m_width;
                    MNT_ContactGuids = c.m_ContactGuids;
                    // Once a MANICOT is seen, IsPipe stays false for the rest of the method, even
                    // if a TUBAZZIONE follows.
                    if (c.m_type == (int)TornevioFacXMLInfoConst.SNC_Type.MANICOT)
                    {
                        IsPipe = false;
                    }
                    int curIndex = 0;
                    // A pipe spans from computed vertex 0 to its last computed vertex. A MANICOT
                    // uses only vertices 0 and 1. If the computed list is shorter than lastIndex +
                    // 1, maxPos stays 0.
                    int lastIndex = selectedMntTrv.m_pathVertexComputed.Count() - 1;
                    if (!IsPipe)
                    {
                        lastIndex = 1;
                    }
                    double minPos = 0;
                    double maxPos = 0;
                    // The loop is bounded by m_pathVertex but reads m_pathVertexComputed at the
                    // same index, so both lists are expected to be at least as long as the indexes
                    // used.
                    for (int i = 0; i < selectedMntTrv.m_pathVertex.Count(); i++)
                    {
                        if (i == curIndex)
                        {
                            if (IsPipe)
                            {
                                minPos = selectedMntTrv.m_pathVertexComputed.ElementAt(i).m_x;
                            }
                            else
                            {
                                minPos = selectedMntTrv.m_pathVertexComputed.ElementAt(i).m_y;
                            }
                        }
                        if (i == lastIndex)
                        {
                            if (IsPipe)
                            {
                                maxPos = selectedMntTrv.m_pathVertexComputed.ElementAt(i).m_x;
                            }
                            else
                            {
                                maxPos = selectedMntTrv.m_pathVertexComputed.ElementAt(i).m_y;
                            }
                        }
                    }
                    // Midpoint along the chosen axis, later used to split gaskets into left and
                    // right. Example: minPos 100 and maxPos 500 give 100 + 400/2 = 300.
                    MNT_MidXPos = minPos + (maxPos - minPos) / 2;
                    if (c.m_subComponents != null)
                    {
                        foreach (MntTrvComponent sc in c.m_subComponents)
                        {
                            TREV_components.Add(new Tuple<string, double, double, double, double, double, double>(sc.m_code, sc.m_OffsetX, sc.m_OffsetY, sc.m_width, sc.m_C, sc.m_AE, sc.m_AI));
                        }
                    }
                }
            }

            /// Definizione dati di contatto
            char[] Slash = new char[] { '|' };
            // Contact strings have the form type|pos1|pos2 and are parsed with the invariant
            // culture. Any other number of pieces leaves type and positions at 0. A non-numeric
            // piece makes Parse throw.
            if (TREV_ContactMNT != "")
            {
                string[] slashWords = TREV_ContactMNT.Split(Slash);
                if (slashWords.Length == 3)
                {
                    TREV_ContactMNT_type = int.Parse(slashWords[0]);
                    TREV_ContactMNT_pos1 = double.Parse(slashWords[1], System.Globalization.CultureInfo.InvariantCulture);
                    TREV_ContactMNT_pos2 = double.Parse(slashWords[2], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            if (MNT_ContactDIST != "")
            {
                string[] slashWords = MNT_ContactDIST.Split(Slash);
                if (slashWords.Length == 3)
                {
                    MNT_ContactDIST_type = int.Parse(slashWords[0]);
                    MNT_ContactDIST_pos1 = double.Parse(slashWords[1], System.Globalization.CultureInfo.InvariantCulture);
                    MNT_ContactDIST_pos2 = double.Parse(slashWords[2], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            /// Definizione offset estradosso
            if (MNT_ContactDIST != "")
            {
                // Base offset by contact type: 1 is C+AE, 2 is AE, 3 is C+AE+AI, 4 or any other
                // value is 0. pos2 is then added. Example: type 1 with C 10, AE 3 and pos2 2 gives
                // 15.
                switch (MNT_ContactDIST_type)
                {
                    case 1:
                        MNT_OffsetX = MNT_C + MNT_AE;
                        break;
                    case 2:
                        MNT_OffsetX = MNT_AE;
                        break;
                    case 3:
                        MNT_OffsetX = MNT_C + MNT_AE + MNT_AI;
                        break;
                    case 4:
                        MNT_OffsetX = 0;
                        break;
                }
                // Applied only when a contact string exists. Without one, the offset stays 0 even
                // if the parse left pos2 at 0 anyway.
                MNT_OffsetX += MNT_ContactDIST_pos2;
            }
            if (TREV_ContactMNT != "")
            {
                switch (TREV_ContactMNT_type)
                {
                    case 1:
                        TREV_OffsetX = TREV_C + TREV_AE;
                        break;
                    case 2:
                        TREV_OffsetX = TREV_AE;
                        break;
                    case 3:
                        TREV_OffsetX = TREV_C + TREV_AE + TREV_AI;
                        break;
                    case 4:
                        TREV_OffsetX = 0;
                        break;
                }
                TREV_OffsetX += TREV_ContactMNT_pos2;
            }
            /// Differenza invertita per cambio SIDE
            if (MNT_OffsetX > TREV_OffsetX)
            {
                // Only the difference between the two offsets is kept. It moves to the profile
                // with the smaller offset, and the other becomes 0 so the two contact levels line
                // up. Example: MNT 15 and TREV 5 give TREV_OffsetX 10 and MNT_OffsetX 0. Equal
                // values take the else branch and both end at 0.
                MNT_OffsetX -= TREV_OffsetX;
                TREV_OffsetX = MNT_OffsetX;
                MNT_OffsetX = 0;
            }
            else
            {
                TREV_OffsetX -= MNT_OffsetX;
                MNT_OffsetX = TREV_OffsetX;
                TREV_OffsetX = 0;
            }
            // File names are resolved under baseDir with a backslash separator. Both reads use the
            // PROFILEVIEW layer.
            string TREV_filename_complete = baseDir + "\\" + TREV_filename;
            string neckFlange_filename_complete = baseDir + "\\" + TREV_filename_cod;
            BrareRel.DxfDocument docTREV_filename = new BrareRel.DxfDocument();
            BrareRel.DxfDocument docNeckFlange_filename = new BrareRel.DxfDocument();
            docNeckFlange_filename.ReadDXFProfile(neckFlange_filename_complete, false, TornevioFacXMLInfoConst.PROFILEVIEW);
            docNeckFlange_filename.EL.GetLimits();
            double NeckFlange_filename_xwidth = docNeckFlange_filename.EL.xmax;
            docTREV_filename.ReadDXFProfile(TREV_filename_complete, false, TornevioFacXMLInfoConst.PROFILEVIEW);
            docTREV_filename.EL.GetLimits();
            double TREV_filename_xwidth = docTREV_filename.EL.xmax;
            // M1 is the sum of both profiles' xmax as read, before moving to the origin. It is
            // used as the x shift of the first profile and as the base for the second profile's x.
            double M1 = NeckFlange_filename_xwidth + TREV_filename_xwidth;
            double Y1 = 0;
            // The TURUNCIO profile goes to the origin and is then shifted by (M1, TREV_OffsetX).
            // The same pair is passed as XPos/YPos when fittings are placed on this profile, so
            // label coordinates get the identical shift.
            docNeckFlange_filename.EL.MoveToOrigin(true);
            docNeckFlange_filename.EL.Translate(M1, TREV_OffsetX, "");
            if (TREV_ContactMNT != "")
            {
                // X position of the second profile: the contacts are aligned through their pos1
                // values. Example: M1 300, TREV pos1 40 and MNT pos1 10 give 330. Without a
                // contact string, the second profile starts one first-profile width further right.
                Y1 = M1 + TREV_ContactMNT_pos1 - MNT_ContactDIST_pos1;
            }
            else
            {
                Y1 = M1 + NeckFlange_filename_xwidth;
            }
            // Limits are refreshed after the translation because the label anchors below use this
            // profile's xmin, ymin and ymax.
            docNeckFlange_filename.EL.GetLimits();
            // Starting side for labels. It alternates through the rest of the method and is
            // overwritten by the per-subcomponent side decisions.
            int curPosition = TornevioFacXMLInfoConst.NAME_POSITION_DOWN;

            /// DEFINIZIONE NOME SEZIONE ALBERO MAIN
            if (MNT_components.Count() > 0)
            {
                foreach (Tuple<string, double, double, double, double, double, double> t in MNT_components)
                {
                    /// INSERISCO IL NOME
                    double Xa = docNeckFlange_filename.EL.xmin + t.Item2 + t.Item4 / 2;
                    // Top candidate for the label: the subcomponent's OffsetY plus its full
                    // thickness AE+AI+C above the profile's ymin. YaD below is the bottom
                    // candidate at OffsetY alone.
                    double Ya = docNeckFlange_filename.EL.ymin + t.Item3 + (t.Item6 + t.Item7 + t.Item5);
                    double width_n = t.Item4;
                    double Offsetx_n = t.Item2;
                    double YaD = docNeckFlange_filename.EL.ymin + t.Item3;
                    string nameP = t.Item1;
                    double minName = 0;
                    double maxName = 0;
                    // The side is the edge whose candidate lies closer to the profile's own outer
                    // edge. Example: ymin 0, ymax 50, top candidate 45 and bottom candidate 5 give
                    // distances 5 and 5. The comparison is strict, so a tie picks DOWN.
                    if (Math.Abs(docNeckFlange_filename.EL.ymax - Ya) < Math.Abs(docNeckFlange_filename.EL.ymin - YaD))
                    {
                        minName = Xa;
                        maxName = Ya;
                        curPosition = TornevioFacXMLInfoConst.NAME_POSITION_UP;
                    }
                    else
                    {
                        minName = Xa;
                        maxName = YaD;
                        curPosition = TornevioFacXMLInfoConst.NAME_POSITION_DOWN;
                    }
                    // The anchor is passed as the first two arguments. The last argument tags the
                    // label with the TURUNCIO component type.
                    CoordTextInfo ctI = new CoordTextInfo(minName, maxName, nameP, curPosition, 0, 0, (int)TornevioFacXMLInfoConst.SNC_Type.TURUNCIO);
                    CoordText.Add(ctI);
                }
            }
            else
            {
                // With no subcomponents, a single label is written with the fitting code. It sits
                // at half the component width and at full thickness above ymin, on the current
                // side.
                double Xa_n = docNeckFlange_filename.EL.xmin + TREV_width / 2;
                double Ya_n = docNeckFlange_filename.EL.ymin + (TREV_AE + TREV_AI + TREV_C);
                string nameF = TREV_FittCode;
                CoordTextInfo ctI = new CoordTextInfo(Xa_n, Ya_n, nameF, curPosition, 0, 0, (int)TornevioFacXMLInfoConst.SNC_Type.TURUNCIO);
                CoordText.Add(ctI);
            }
            // The side flips after each section, so the next label tends to start on the opposite
            // edge.
            curPosition = curPosition == TornevioFacXMLInfoConst.NAME_POSITION_UP ? TornevioFacXMLInfoConst.NAME_POSITION_DOWN : TornevioFacXMLInfoConst.NAME_POSITION_UP;

            // Collects both profiles, all fittings, leaders and texts of this assembly before they
            // are appended to Tent.
            BrareRel.TentitiesList TentFitt = new BrareRel.TentitiesList();
            /// AGGIUNGO FLANGIA DI COLLO COME SAGOMA
            docNeckFlange_filename.EL.AppendTo(ref TentFitt, null, true, TornevioFacXMLInfoConst.PROFILEVIEW);
            // Second profile goes to the origin, then x Y1 and y MNT_OffsetX. Y1 is an x shift
            // despite its name. The same pair is passed to AddDxfCompSingleFitt for contacts on
            // this profile.
            docTREV_filename.EL.MoveToOrigin(true);
            docTREV_filename.EL.Translate(Y1, MNT_OffsetX, "");
            docTREV_filename.EL.GetLimits();

            /// DEFINIZIONE NOME SEZIONE ALBERO CORPO
            if (TREV_components.Count() > 0)
            {
                foreach (Tuple<string, double, double, double, double, double, double> t in TREV_components)
                {
                    /// INSERISCO IL NOME
                    double Xa = docTREV_filename.EL.xmin + t.Item2 + t.Item4 / 2;
                    // Same top/bottom candidate and closest-edge rule as for the first profile,
                    // applied to docTREV_filename after its translation.
                    double Ya = docTREV_filename.EL.ymin + t.Item3 + (t.Item6 + t.Item7 + t.Item5);
                    double width_n = t.Item4;
                    double Offsetx_n = t.Item2;
                    double YaD = docTREV_filename.EL.ymin + t.Item3;
                    double minName = 0;
                    double maxName = 0;
                    if (Math.Abs(docTREV_filename.EL.ymax - Ya) < Math.Abs(docTREV_filename.EL.ymin - YaD))
                    {
                        minName = Xa;
                        maxName = Ya;
                        curPosition = TornevioFacXMLInfoConst.NAME_POSITION_UP;
                    }
                    else
                    {
                        minName = Xa;
                        maxName = YaD;
                        curPosition = TornevioFacXMLInfoConst.NAME_POSITION_DOWN;
                    }
                    string nameP = t.Item1;
                    CoordTextInfo ctI = new CoordTextInfo(minName, maxName, nameP, curPosition, 0, 0, (int)TornevioFacXMLInfoConst.SNC_Type.TUBAZZIONE);
                    CoordText.Add(ctI);
                }
            }
            else
            {
                // Fallback label centred horizontally on the second profile at its top edge, named
                // with the MANICOT/TUBAZZIONE component's code.
                double Xa_n = docTREV_filename.EL.xmin + (docTREV_filename.EL.xmax - docTREV_filename.EL.xmin) / 2;
                double Ya_n = docTREV_filename.EL.ymax;
                double YaD_n = docTREV_filename.EL.ymin;
                string nameF = MNT_filename;
                CoordTextInfo ctI = new CoordTextInfo(Xa_n, Ya_n, nameF, curPosition, 0, 0, (int)TornevioFacXMLInfoConst.SNC_Type.TUBAZZIONE);
                CoordText.Add(ctI);
            }
            // Flips the side again before fittings are placed.
            curPosition = curPosition == TornevioFacXMLInfoConst.NAME_POSITION_UP ? TornevioFacXMLInfoConst.NAME_POSITION_DOWN : TornevioFacXMLInfoConst.NAME_POSITION_UP;

            /// AGGIUNGO MANICOT O TUBAZIONE COME SAGOMA
            docTREV_filename.EL.AppendTo(ref TentFitt, null, true, TornevioFacXMLInfoConst.PROFILEVIEW);
            /// CALCOLO POTENZIALI VERTICI RACCORDERIA SULLE SAGOME
            List<Tuple<bool, Fitting_Gasket>> GasketListCheckController = new List<Tuple<bool, Fitting_Gasket>>();
            // Only gaskets that also appear in the layer draw data's GasketFits are drawn. IndexOf
            // uses the type's equality.
            foreach (Fitting_Gasket ng in selectedMntTrv.m_fittingGasket)
            {
                /// PER OGNI RACCORDERIA CONTROLLO SE ESISTE UNA RELAZIONE CON EL IN DDCOMPONENT ( REFERENZA QUADRO CHE ACCOMPAGNO L ALBERO IN ESAME )
                if (curMntTrvDrawData.GasketFits.IndexOf(ng) != -1)
                {
                    bool IsToTheRight = false;
                    double posName = ng.m_x_begin;
                    if (!IsPipe)
                    {
                        posName = ng.m_y_begin;
                    }
                    // Side for a gasket: its begin coordinate (x for pipe, y for MANICOT) beyond
                    // the midpoint counts as right. Example: with midpoint 300, an x_begin of 420
                    // is right and 300 is not.
                    if (posName > MNT_MidXPos)
                    {
                        IsToTheRight = true;
                    }
                    bool AlreadyPresent = false;
                    foreach (var item in GasketListCheckController)
                    {
                        // Duplicates are matched on brand, code, description, series, fitting type
                        // and side. The same gasket on both sides is placed twice, once per side.
                        if (item.Item2.m_Brand == ng.m_Brand && item.Item2.m_Code == ng.m_Code && item.Item2.m_Descr == ng.m_Descr && item.Item2.m_Serie == ng.m_Serie && item.Item2.m_FittingType == ng.m_FittingType && item.Item1 == IsToTheRight)
                        {
                            AlreadyPresent = true;
                            break;
                        }
                    }
                    if (!AlreadyPresent)
                    {
                        GasketListCheckController.Add(new Tuple<bool, Fitting_Gasket>(IsToTheRight, ng));
                        /// PER OGNI CODA DELLA RACCORDERIA CHE ABBIA UN CONTATTO TUTTO OK. ALTRIMENTI NON SONO COERENTI E NON INSERISCO NULLA
                        foreach (string cg in ng.m_ContactGuids)
                        {
                            /// SE C E' UN CONTATTO SUL TUBO
                            if (MNT_ContactGuids.Contains(cg))
                            {
                                // Contact on the MANICOT/TUBAZZIONE profile: labels are read from
                                // docTREV_filename and shifted by its translation (Y1,
                                // MNT_OffsetX). That component's C/AI/AE are passed for the
                                // contact-type offset and the side filter.
                                AddDxfCompSingleFitt(ref TentFitt, cg, docTREV_filename.EL, Y1, MNT_OffsetX, MNT_C, MNT_AI, MNT_AE, IsToTheRight, fitPicsDir, ng.m_Brand, ng.m_Serie, ng.m_Code, ref CoordText, curPosition);
                                curPosition = curPosition == TornevioFacXMLInfoConst.NAME_POSITION_UP ? TornevioFacXMLInfoConst.NAME_POSITION_DOWN : TornevioFacXMLInfoConst.NAME_POSITION_UP;
                            }
                            /// SE C E' UN CONTATTO SUL COLLARE
                            if (TREV_ContactGuids.Contains(cg))
                            {
                                // Contact on the TURUNCIO profile: same call with
                                // docNeckFlange_filename, its shift (M1, TREV_OffsetX) and the
                                // TREV dimensions. A guid listed on both components places the
                                // fitting on both profiles.
                                AddDxfCompSingleFitt(ref TentFitt, cg, docNeckFlange_filename.EL, M1, TREV_OffsetX, TREV_C, TREV_AI, TREV_AE, IsToTheRight, fitPicsDir, ng.m_Brand, ng.m_Serie, ng.m_Code, ref CoordText, curPosition);
                                curPosition = curPosition == TornevioFacXMLInfoConst.NAME_POSITION_UP ? TornevioFacXMLInfoConst.NAME_POSITION_DOWN : TornevioFacXMLInfoConst.NAME_POSITION_UP;
                            }
                        }
                    }
                }
            }
            /// INSERIMENTO RACCORDERIE DI SAGOMA
            List<Tuple<bool, Fixing_Fitting>> FormerFittingListCheckController = new List<Tuple<bool, Fixing_Fitting>>();
            // Former fittings take their side from the piece position rather than from
            // coordinates: TRV_POSITION_RIGHT for a pipe, MNT_POSITION_TOP for a MANICOT.
            for (int i = 0; i < curMntTrvDrawData.PieceOnMntTrvDD.Count(); i++)
            {
                bool IsToTheRight = false;
                if (IsPipe)
                {
                    if (curMntTrvDrawData.PieceOnMntTrvDD[i].position == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT)
                    {
                        IsToTheRight = true;
                    }
                }
                else
                {
                    if (curMntTrvDrawData.PieceOnMntTrvDD[i].position == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                    {
                        IsToTheRight = true;
                    }
                }
                foreach (Fixing_Fitting nff in curMntTrvDrawData.PieceOnMntTrvDD[i].FixingFits)
                {
                    bool AlreadyPresent = false;
                    foreach (var item in FormerFittingListCheckController)
                    {
                        // Same duplicate key as for gaskets, including side, shared across all
                        // pieces of the layer.
                        if (item.Item2.m_Brand == nff.m_Brand && item.Item2.m_Code == nff.m_Code && item.Item2.m_Descr == nff.m_Descr && item.Item2.m_Serie == nff.m_Serie && item.Item2.m_FittingType == nff.m_FittingType && item.Item1 == IsToTheRight)
                        {
                            AlreadyPresent = true;
                            break;
                        }
                    }
                    if (!AlreadyPresent)
                    {
                        FormerFittingListCheckController.Add(new Tuple<bool, Fixing_Fitting>(IsToTheRight, nff));
                        foreach (string cg in nff.m_ContactGuids)
                        {
                            /// SE C E' UN CONTATTO SUL TUBO
                            if (MNT_ContactGuids.Contains(cg))
                            {
                                AddDxfCompSingleFitt(ref TentFitt, cg, docTREV_filename.EL, Y1, MNT_OffsetX, MNT_C, MNT_AI, MNT_AE, IsToTheRight, fitPicsDir, nff.m_Brand, nff.m_Serie, nff.m_Code, ref CoordText, curPosition);
                                curPosition = curPosition == TornevioFacXMLInfoConst.NAME_POSITION_UP ? TornevioFacXMLInfoConst.NAME_POSITION_DOWN : TornevioFacXMLInfoConst.NAME_POSITION_UP;
                            }
                            if (TREV_ContactGuids.Contains(cg))
                            {
                                AddDxfCompSingleFitt(ref TentFitt, cg, docNeckFlange_filename.EL, M1, TREV_OffsetX, TREV_C, TREV_AI, TREV_AE, IsToTheRight, fitPicsDir, nff.m_Brand, nff.m_Serie, nff.m_Code, ref CoordText, curPosition);
                                curPosition = curPosition == TornevioFacXMLInfoConst.NAME_POSITION_UP ? TornevioFacXMLInfoConst.NAME_POSITION_DOWN : TornevioFacXMLInfoConst.NAME_POSITION_UP;
                            }
                        }
                    }
                }
            }

            /// INSERIMENTO RACCORDERIE DI FISSAGGIO
            List<Tuple<Fixing_Fitting>> FixingFittingListCheckController = new List<Tuple<Fixing_Fitting>>();
            // The duplicate list persists across outer iterations. Only the first pass over
            // FixingFits places anything, and the later passes find every entry already present.
            for (int i = 0; i < curMntTrvDrawData.FixingFits.Count(); i++)
            {
                foreach (Fixing_Fitting t in curMntTrvDrawData.FixingFits)
                {
                    bool AlreadyPresent = false;
                    foreach (var item in FixingFittingListCheckController)
                    {
                        if (item.Item1.m_Brand == t.m_Brand && item.Item1.m_Code == t.m_Code && item.Item1.m_Descr == t.m_Descr && item.Item1.m_Serie == t.m_Serie && item.Item1.m_FittingType == t.m_FittingType)
                        {
                            AlreadyPresent = true;
                            break;
                        }
                    }
                    if (!AlreadyPresent)
                    {
                        // Fixing fittings are deduplicated without a side. Passing null as
                        // CheckMaggiore disables the above/below midline filter in
                        // AddDxfCompSingleFitt.
                        FixingFittingListCheckController.Add(new Tuple<Fixing_Fitting>(t));
                        foreach (string cg in t.m_ContactGuids)
                        {
                            /// SE C E' UN CONTATTO SUL TUBO
                            if (MNT_ContactGuids.Contains(cg))
                            {
                                AddDxfCompSingleFitt(ref TentFitt, cg, docTREV_filename.EL, Y1, MNT_OffsetX, MNT_C, MNT_AI, MNT_AE, null, fitPicsDir, t.m_Brand, t.m_Serie, t.m_Code, ref CoordText, curPosition);
                                curPosition = curPosition == TornevioFacXMLInfoConst.NAME_POSITION_UP ? TornevioFacXMLInfoConst.NAME_POSITION_DOWN : TornevioFacXMLInfoConst.NAME_POSITION_UP;
                            }
                            if (TREV_ContactGuids.Contains(cg))
                            {
                                AddDxfCompSingleFitt(ref TentFitt, cg, docNeckFlange_filename.EL, M1, TREV_OffsetX, TREV_C, TREV_AI, TREV_AE, null, fitPicsDir, t.m_Brand, t.m_Serie, t.m_Code, ref CoordText, curPosition);
                                curPosition = curPosition == TornevioFacXMLInfoConst.NAME_POSITION_UP ? TornevioFacXMLInfoConst.NAME_POSITION_DOWN : TornevioFacXMLInfoConst.NAME_POSITION_UP;
                            }
                        }
                    }
                }
            }

            // This comes after every call that reads labels from docNeckFlange_filename.
            docNeckFlange_filename.EL.ClearEntities();
            /// Aggiunta definitiva testi scognosciuti
            TentFitt.GetLimits();
            // The assembly's total extents decide how far above or below each label's leader must
            // reach.
            PiecesDescrPlacesDefinition(CoordText, TentFitt.xmin, TentFitt.ymin, TentFitt.xmax, TentFitt.ymax);
            // Each label becomes a light-gray leader from its anchor to its end point plus a text.
            // Text height is m_fontSize_quoteTextSizeOnProfile times m_dxfProfileScaleFactor.
            foreach (CoordTextInfo cti in CoordText)
            {
                TentFitt.CreateLine(cti.x_begin, cti.y_begin, cti.x_end, cti.y_end, TornevioFacXMLInfoConst.PROFILEVIEW, true, 0, 0.0, TornevioFacXMLInfoConst.COLOR_LIGHT_GRAY);
                // For position 0 the text is set one text height plus 1 below the leader end.
                // Otherwise it starts 1 above it.
                if (cti.position == 0)
                {
                    TentFitt.AddText(cti.x_end, cti.y_end - (m_fontSize_quoteTextSizeOnProfile * m_dxfProfileScaleFactor) - 1, cti.code, TornevioFacXMLInfoConst.PROFILEVIEW, 1, 0, false, 0, true, m_fontSize_quoteTextSizeOnProfile * m_dxfProfileScaleFactor);
                }
                else
                {
                    TentFitt.AddText(cti.x_end, cti.y_end + 1, cti.code, TornevioFacXMLInfoConst.PROFILEVIEW, 1, 0, false, 0, true, m_fontSize_quoteTextSizeOnProfile * m_dxfProfileScaleFactor);
                }
            }
            TentFitt.AppendTo(ref Tent);
        }

        /// <summary>
        /// Rewrites each label's end point and side in list order, without sorting. A label is only
        /// compared with the previous label on the same side, so overlap detection relies on labels
        /// being added roughly left to right.
        /// </summary>
        public void PiecesDescrPlacesDefinition(List<CoordTextInfo> inputCoordText, double xmin, double ymin, double xmax, double ymax)
        {
            // The previous label's right edge per side starts at -1000. A first label therefore
            // counts as overlapping only if its left edge lies below -1000.
            double XBeginNewPosLeft = -1000;
            double XBeginNewPosRight = -1000;
            int totalOverlyingLeftText = 0;
            int totalOverlyingRightText = 0;
            foreach (CoordTextInfo CoordText in inputCoordText)
            {
                // Estimated half width: character count times text height, halved. Example: a
                // 4-character code at height 2.5 gives 5.
                double halfTextWidth = CoordText.code.Count() * (m_fontSize_quoteTextSizeOnProfile * m_dxfProfileScaleFactor) / 2;
                if (CoordText.position == TornevioFacXMLInfoConst.NAME_POSITION_UP)
                {
                    if (XBeginNewPosLeft > CoordText.x_begin - halfTextWidth)
                    {
                        totalOverlyingLeftText++;
                        // An overlapping label is pushed further out by one text height plus
                        // DXF_PROFILE_DISTANCE_WHEN_OVERLYING for each consecutive overlap.
                        // Example: base end 70, height 2.5, spacing 3 and a second consecutive
                        // overlap give 70 + 5.5*2 = 81.
                        CoordText.y_end = CoordText.y_begin + Math.Abs(ymax - CoordText.y_begin + TornevioFacXMLInfoConst.DXF_PROFILE_DISTANCE) + ((m_fontSize_quoteTextSizeOnProfile * m_dxfProfileScaleFactor) + TornevioFacXMLInfoConst.DXF_PROFILE_DISTANCE_WHEN_OVERLYING) * totalOverlyingLeftText;
                    }
                    else
                    {
                        // With y_begin at or below ymax, this puts the end exactly
                        // DXF_PROFILE_DISTANCE above ymax. Example: y_begin 40, ymax 60 and
                        // distance 10 give 70. A non-overlap resets the counter.
                        CoordText.y_end = CoordText.y_begin + Math.Abs(ymax - CoordText.y_begin + TornevioFacXMLInfoConst.DXF_PROFILE_DISTANCE);
                        totalOverlyingLeftText = 0;
                    }
                    /// SEMPRE CON POSIZIONE SUPERIORE
                    CoordText.position = TornevioFacXMLInfoConst.NAME_POSITION_UP;
                    // Leaders are vertical: the end keeps the anchor's x. The right edge is
                    // remembered for the next label on this side.
                    CoordText.x_end = CoordText.x_begin;
                    XBeginNewPosLeft = CoordText.x_begin + halfTextWidth;
                }
                else
                {
                    // Every label that is not UP is treated as below and forced to
                    // NAME_POSITION_DOWN, with its own overlap tracking.
                    if (XBeginNewPosRight > CoordText.x_begin - halfTextWidth)
                    {
                        totalOverlyingRightText++;
                        // Mirror of the upper case. The base end sits DXF_PROFILE_DISTANCE below
                        // ymin when y_begin is at or above ymin, and stacked labels go further
                        // down.
                        CoordText.y_end = CoordText.y_begin - Math.Abs(ymin - CoordText.y_begin - TornevioFacXMLInfoConst.DXF_PROFILE_DISTANCE) - ((m_fontSize_quoteTextSizeOnProfile * m_dxfProfileScaleFactor) + TornevioFacXMLInfoConst.DXF_PROFILE_DISTANCE_WHEN_OVERLYING) * totalOverlyingRightText;
                    }
                    else
                    {
                        CoordText.y_end = CoordText.y_begin - Math.Abs(ymin - CoordText.y_begin - TornevioFacXMLInfoConst.DXF_PROFILE_DISTANCE);
                        totalOverlyingRightText = 0;
                    }
                    /// SEMPRE CON POSIZIONE INFERIORE
                    CoordText.position = TornevioFacXMLInfoConst.NAME_POSITION_DOWN;
                    CoordText.x_end = CoordText.x_begin;
                    XBeginNewPosRight = CoordText.x_begin + halfTextWidth;
                }
            }
        }

        /// <summary>
        /// Places one fitting drawing for every entity of ProfEL whose text contains ContactGuid.
        /// The same fitting can therefore be inserted several times. CheckMaggiore true keeps only
        /// contacts above the component midline, false only those below, and null keeps all.
        /// </summary>
        public void AddDxfCompSingleFitt(ref BrareRel.TentitiesList Tent, 
            string ContactGuid, BrareRel.TentitiesList ProfEL, double XPos, double YPos, double C, double AI, double AE, bool? CheckMaggiore, 
            string fitPicsDir, string FittingBrand, string FittingSerie, string FittingCode, ref List<CoordTextInfo> CoordText, int positionUp)
        {
            /// LETTURA TENT Guid FITTING
            foreach (BrareRel.TEntity e in ProfEL)
            {
                // Contact labels are expected as four pipe-separated parts. The second part is
                // x,y,mirror code,rotation. The fourth part is the contact type. Other shapes are
                // skipped.
                if (e.Text.Contains(ContactGuid))
                {
                    double xPosFitt = 0;
                    double yPosFitt = 0;
                    int NGart = 0;
                    double RotAngle = 0;
                    int ContactIntMNT = 0;
                    string TEnt = e.Text;
                    char[] Slash = new char[] { '|' };
                    string[] slashWords = TEnt.Split(Slash);
                    if (slashWords.Length == 4)
                    {
                        char[] Coma = new char[] { ',' };
                        string[] commaWords = slashWords[1].Split(Coma);
                        if (commaWords.Length == 4)
                        {
                            // Label coordinates are local to the profile file, so the profile's
                            // own translation (XPos, YPos) is added to land on the drawn profile.
                            // If the second part does not have four values, position, mirror code
                            // and rotation stay 0.
                            xPosFitt = double.Parse(commaWords[0], System.Globalization.CultureInfo.InvariantCulture);
                            yPosFitt = double.Parse(commaWords[1], System.Globalization.CultureInfo.InvariantCulture);
                            /// SOMMARE POSIZIONI REALI 
                            xPosFitt += XPos;
                            yPosFitt += YPos;

                            NGart = int.Parse(commaWords[2]);
                            RotAngle = double.Parse(commaWords[3], System.Globalization.CultureInfo.InvariantCulture);
                        }
                        // The third part is parsed only when it has two values, and the results
                        // are discarded.
                        string[] commaWords2 = slashWords[2].Split(Coma);
                        if (commaWords2.Length == 2)
                        {
                            double.Parse(commaWords2[0], System.Globalization.CultureInfo.InvariantCulture);
                            double.Parse(commaWords2[1], System.Globalization.CultureInfo.InvariantCulture);
                        }
                        // Contact type selects a vertical offset, using the same table as the
                        // profile offsets: 1 is C+AE, 2 is AE, 3 is C+AE+AI, 4 or any other value
                        // is 0.
                        ContactIntMNT = int.Parse(slashWords[3]);
                        double YOffset = 0;
                        switch (ContactIntMNT)
                        {
                            case 1: /// Lato Main
                                YOffset = C + AE;
                                break;
                            case 2: /// Lato Estradosso
                                YOffset = AE;
                                break;
                            case 3:
                                YOffset = C + AE + AI;
                                break;
                            case 4:
                                YOffset = 0;
                                break;
                        }
                        /// Applico l'offset delle dims scelte dall'utente
                        yPosFitt += YOffset;

                        bool OK = false;
                        double TreeNegLoc = yPosFitt;
                        // The midline is AE plus half of C. Example: AE 3 and C 10 give 8, so with
                        // CheckMaggiore true a y of 12 is kept and 5 is dropped. The y being
                        // compared already includes YPos and the contact offset.
                        double TreePosLoc = AE + (C / 2);
                        if (!CheckMaggiore.HasValue)
                        {
                            OK = true;
                        }
                        else
                        {
                            if ((CheckMaggiore == true && TreeNegLoc > TreePosLoc) || (CheckMaggiore == false && TreeNegLoc < TreePosLoc))
                            {
                                OK = true;
                            }
                        }
                        if (OK)
                        {
                            /// SE TROVA LA LABEL ALLORA ESEGUE LE OPERAZIONI
                            BrareRel.DxfDocument docFitting = new BrareRel.DxfDocument();
                            // Fitting drawings are looked up as fitPicsDir\Brand\Serie\Code.DXF.
                            // They are read with an empty layer argument and moved to the origin,
                            // so their label coordinates are relative to that origin.
                            string filename = fitPicsDir + "\\" + FittingBrand + "\\" + FittingSerie + "\\" + FittingCode + ".DXF";
                            docFitting.ReadDXFProfile(filename, false, "");
                            docFitting.EL.MoveToOrigin(true);
                            double xFitt_Just = 0;
                            double yFitt_Just = 0;
                            // Finds the fitting's own justification point from a label of two
                            // pipe-separated parts whose second part is x,y. The last matching
                            // label wins. If none matches, the point stays at (0,0).
                            foreach (BrareRel.TEntity nEnt in docFitting.EL)
                            {
                                if (nEnt.Text.Contains(ContactGuid))
                                {
                                    string TEnt2 = nEnt.Text;
                                    string[] slashWords2 = TEnt2.Split(Slash);
                                    if (slashWords2.Length == 2)
                                    {
                                        char[] ComaJust = new char[] { ',' };
                                        string[] commaWordsJust = slashWords2[1].Split(ComaJust);
                                        if (commaWordsJust.Length == 2)
                                        {
                                            xFitt_Just = double.Parse(commaWordsJust[0], System.Globalization.CultureInfo.InvariantCulture);
                                            yFitt_Just = double.Parse(commaWordsJust[1], System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                    }
                                }
                            }

                            /// ROTEA SE INTERNO
                            if (RotAngle != 0 && RotAngle != 360 && RotAngle != -360)
                            {
                                // Before rotating, the index of the first entity whose start point
                                // equals the justification point is recorded, using exact floating
                                // equality. After Rotate, the entity at the same index gives the
                                // rotated point, so this relies on Rotate keeping entity order.
                                // With no match, the old point is kept.
                                int intEnt = 0;
                                foreach (BrareRel.TEntity nEnt in docFitting.EL)
                                {
                                    if (nEnt.X1 == xFitt_Just && nEnt.Y1 == yFitt_Just)
                                    {
                                        break;
                                    }
                                    intEnt++;
                                }
                                docFitting.EL.Rotate(RotAngle, "", true, false, -1, -1);
                                int intEnt2 = 0;
                                foreach (BrareRel.TEntity nEnt in docFitting.EL)
                                {
                                    if (intEnt2 == intEnt)
                                    {
                                        /// Assegno la nuova posizione giusta per tutti i rifeirmenti piu spino del fitting
                                        xFitt_Just = nEnt.X1;
                                        yFitt_Just = nEnt.Y1;
                                        break;
                                    }
                                    intEnt2++;
                                }
                            }
                            /// LE POSIZIONI RICORRENTI SONO IN POSIZIONE 1
                            /// IN DISEGNO SONO LE "ROTTE"
                            bool Flip_mirroring_Y = false;
                            bool Flip_mirroring_X = false;
                            // Mirror code 1 mirrors X, 2 mirrors Y, 3 does both. Any other value
                            // leaves the drawing as read.
                            switch (NGart)
                            {
                                case 1:
                                    Flip_mirroring_X = true;
                                    break;
                                case 2:
                                    Flip_mirroring_Y = true;
                                    break;
                                case 3:
                                    Flip_mirroring_X = true;
                                    Flip_mirroring_Y = true;
                                    break;
                            }

                            // After mirroring, the justification coordinate is recomputed from the
                            // new limits. Example: ymax 20 and y 5 give 15.
                            if (Flip_mirroring_Y)
                            {
                                docFitting.EL.Mirror(BrareRel.TEntitiesListMirroring.Y, "");
                                docFitting.EL.GetLimits();
                                yFitt_Just = docFitting.EL.ymax - yFitt_Just;
                            }
                            if (Flip_mirroring_X)
                            {
                                docFitting.EL.Mirror(BrareRel.TEntitiesListMirroring.X, "");
                                docFitting.EL.GetLimits();
                                xFitt_Just = docFitting.EL.xmax - xFitt_Just;
                            }

                            /// EFFETTUO LA TRASLAZIONE FINALE INCREMENTANDO X E Y COL VATTORE CALCOLATO
                            double deltaX = xPosFitt - xFitt_Just;
                            // Translates the whole fitting so that its justification point lands
                            // on the contact point. Example: contact (330, 18) and point (4, 15)
                            // give a shift of (326, 3).
                            double deltaY = yPosFitt - yFitt_Just;
                            docFitting.EL.Translate(deltaX, deltaY, "", false);
                            docFitting.EL.GetLimits();

                            /// INSERIMENTO NOME RACCORDERIA UNA SOLA VOLTA, ALTRIMENTI COINCIDIREBBE CON PRECEDENTI
                            bool AlreadyWritten = false;
                            // A name label is skipped when one already exists with the same code,
                            // position 0 and an anchor at exactly the fitting's horizontal centre
                            // and its top or bottom edge. This prevents coinciding labels for
                            // fittings placed at the same spot.
                            foreach (CoordTextInfo cti in CoordText)
                            {
                                if (cti.x_begin == docFitting.EL.xmin + ((docFitting.EL.xmax - docFitting.EL.xmin) / 2))
                                {
                                    if (cti.y_begin == docFitting.EL.ymax || cti.y_begin == docFitting.EL.ymin)
                                    {
                                        if (cti.code == FittingCode && cti.position == 0)
                                        {
                                            AlreadyWritten = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!AlreadyWritten)
                            {
                                double Xa_n = docFitting.EL.xmin + (docFitting.EL.xmax - docFitting.EL.xmin) / 2;
                                double Ya_n = 0;
                                // Limits of the accumulated list are refreshed because they decide
                                // the side. At this point the list holds both profiles and the
                                // fittings placed so far.
                                Tent.GetLimits();
                                // The label goes to whichever fitting edge lies closer to the
                                // matching edge of the accumulated drawing. Ties go down. The side
                                // passed in by the caller is replaced here before use.
                                if (Math.Abs(Tent.ymax - docFitting.EL.ymax) < Math.Abs(Tent.ymin - docFitting.EL.ymin))
                                {
                                    Ya_n = docFitting.EL.ymax;
                                    positionUp = TornevioFacXMLInfoConst.NAME_POSITION_UP;
                                }
                                else
                                {
                                    Ya_n = docFitting.EL.ymin;
                                    positionUp = TornevioFacXMLInfoConst.NAME_POSITION_DOWN;
                                }
                                string nameF = FittingCode;
                                // The label is tagged -1, so it does not carry either component
                                // type.
                                CoordTextInfo ctI = new CoordTextInfo(Xa_n, Ya_n, nameF, positionUp, 0, 0, -1);
                                CoordText.Add(ctI);
                            }
                            // The fitting's entities join the caller's list, so later placements
                            // and label side checks see them.
                            docFitting.EL.AppendTo(ref Tent, TornevioFacXMLInfoConst.PROFILEVIEW, true, null);
                        }
                    }
                }
            }
        }
    }
}
