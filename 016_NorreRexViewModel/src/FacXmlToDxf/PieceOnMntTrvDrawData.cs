/*
 * Holds the geometry and fitting data for a profile and the parts drawn with it, to build a dxf
 * drawing: pieces on the profile, cart, press and dist. MntTrvDrawData aggregates the others and
 * adds two comparisons that decide whether two profiles can be treated alike. HasSameFixing first
 * checks series and code, then matches fixing contact GUIDs at profile level and, side by side,
 * for each piece. HasSameGasket does the same for gasket contacts, matched by position. The Clone
 * methods copy scalar fields and append the source's list elements into the receiver's existing
 * lists, so the fitting and piece objects end up shared between both instances.
 */
using System;
using System.Collections.Generic;

namespace NorreRex.ViewModel.FacXmlToDxf
{
    //***************************************************
    // PieceOnMntTrv data needed to build the dxf file when performing
    // the FacXML to dfx conversion.
    //****************************************************
    public class PieceOnMntTrvDrawData
    {
        public BrareRel.LDPOINT TopLeft;
        public BrareRel.LDPOINT TopRight;
        public BrareRel.LDPOINT BottomLeft;
        public BrareRel.LDPOINT BottomRight;
        /// <summary>
        /// Side of the profile the piece sits on, compared in HasSameFixing with the TRV left/right
        /// and MNT top/bottom constants; the constructor starts it at -1.
        /// </summary>
        public int position;

        /// <summary>
        /// Compared by contact GUIDs in checkFixingFittings, not by object identity.
        /// </summary>
        public List<Fixing_Fitting> FixingFits;

        public PieceOnMntTrvDrawData()
        {
            FixingFits = new List<Fixing_Fitting>();
            position = -1;
        }

        /// <summary>
        /// Copies the four corners and appends C's fittings to this instance's list as the same
        /// objects; position keeps its own value, and calling Clone twice adds every fitting twice.
        /// </summary>
        public void Clone(PieceOnMntTrvDrawData C)
        {
            TopLeft = C.TopLeft;
            TopRight = C.TopRight;
            BottomLeft = C.BottomLeft;
            BottomRight = C.BottomRight;
            // Appending rather than replacing keeps any fittings this instance already held.
            foreach (Fixing_Fitting f in C.FixingFits)
            {
                FixingFits.Add(f);
            }
        }

    }

    //**************************************************
    // Cart data needed to build the dxf file when performing
    // the FacXML to dfx conversion.
    //**************************************************
    public class CartDrawData
    {
        public string m_serie;
        public string m_code;
        
        public string CompressedID;
        public string SuperCompId;
        public double MaxLength;

        public double JointSize;
        /// <summary>
        /// Leaves the strings null and the doubles at 0 until the caller sets them.
        /// </summary>
        public CartDrawData()
        {
        }

    }

    //**************************************************
    // Press data needed to build the dxf file when performing
    // the FacXML to dfx conversion.
    //**************************************************
    public class PressDrawData
    {
        public string m_serie;
        public string m_code;

        public string CompressedID;
        public string SuperCompId;
        public double MaxLength;

        public double JointSize;
        public PressDrawData()
        {
        }

    }

    //**************************************************
    // Dist data needed to build the dxf file when performing
    // the FacXML to dfx conversion.
    //**************************************************
    public class DistDrawData
    {
        public BrareRel.LDPOINT BottomLeft;
        public BrareRel.LDPOINT TopLeft;
        public BrareRel.LDPOINT TopRight;
        public BrareRel.LDPOINT BottomRight;

        public string m_serie;
        public string m_code;

        public string CompressedID;

        /// <summary>
        /// Copies all seven fields, so afterwards both instances hold the same corner values,
        /// series, code and id strings.
        /// </summary>
        public void Clone(DistDrawData C)
        {


            BottomLeft = C.BottomLeft;
            TopLeft = C.TopLeft;
            TopRight = C.TopRight;
            BottomRight = C.BottomRight;
            m_serie = C.m_serie;
            m_code = C.m_code;
            CompressedID = C.CompressedID;
        }
        public DistDrawData()
        {

        }
    }

    //*************************************************
    // Mnt/Trv data needed to build the dxf file when performing
    // the FacXML to dfx conversion.
    //*************************************************
    public class MntTrvDrawData
    {
        /// <summary>
        /// Point used as the centre for the profile's text.
        /// </summary>
        public double XCenterForText;
        public double YCenterForText;
        public BrareRel.LDPOINT BottomLeft;
        public BrareRel.LDPOINT TopLeft;
        public BrareRel.LDPOINT TopRight;
        public BrareRel.LDPOINT BottomRight;
        public double Angle;
        public int m_type;

        public string m_serie;
        public string m_code;

        public string CompressedID;
        public string SuperCompID;
        public double MaxLength;

        /// <summary>
        /// Cart and Press are not created by the constructor and stay null until assigned, and
        /// Clone does not copy them.
        /// </summary>
        public CartDrawData Cart;
        public PressDrawData Press;
        /// <summary>
        /// Created in the constructor because Clone calls DistDD.Clone without a null check.
        /// </summary>
        public DistDrawData DistDD;
        public List<PieceOnMntTrvDrawData> PieceOnMntTrvDD;
        public List<Fitting_Gasket> GasketFits;

        public List<Fixing_Fitting> FixingFits;

        public string FacadeFileName;
        public int IdxJobItemFacade;
        public string Layer;
        public double JointSize;

        /// <summary>
        /// Creates all three lists empty, so the comparison and Clone methods can read Count and
        /// iterate them without null checks.
        /// </summary>
        public MntTrvDrawData()
        {
            DistDD = new DistDrawData();
            PieceOnMntTrvDD = new List<PieceOnMntTrvDrawData>();
            GasketFits = new List<Fitting_Gasket>();
            FixingFits = new List<Fixing_Fitting>();
        }

        //*************************************************
        // Verifica se a MntTrv actual tem os mesmos fixings que a MntTrv
        // c. Ou seja, se tem os mesmos contactos Fixing_Fitting.
        //*************************************************
        public bool HasSameFixing(MntTrvDrawData C)
        {
            // Profiles of a different series or code never share fixings, whatever their contacts
            // are.
            if (m_serie != C.m_serie || m_code != C.m_code)
                return false;

            // Profile-level fixings must agree first; piece-level fixings are only compared after
            // this passes.
            if (!checkFixingFittings(FixingFits, C.FixingFits))
                return false;

            // checkFixingFittings has passed here; with no profile-level fixings and no pieces on
            // either side there is nothing more to compare.
            if (FixingFits.Count == 0 && PieceOnMntTrvDD.Count == 0 && C.PieceOnMntTrvDD.Count == 0)
                return true;

            int mTLeft = 0, mTRight = 0;
            int mTTop = 0, mTBottom = 0;


            foreach (PieceOnMntTrvDrawData p in PieceOnMntTrvDD)
            {
                if (p.position == TornevioFacXMLInfoConst.TRV_POSITION_LEFT || p.position == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                {
                    mTTop++;
                }
                else
                {
                    mTBottom++;
                }
            }

            foreach (PieceOnMntTrvDrawData p in C.PieceOnMntTrvDD)
            {
                if (p.position == TornevioFacXMLInfoConst.TRV_POSITION_LEFT || p.position == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                {
                    mTLeft++;
                }
                else
                {
                    mTRight++;
                }
            }


            //PieceMntLeft  - PieceTrvTop
            List<PieceOnMntTrvDrawData> maxL = PieceOnMntTrvDD;
            // Here maxL is always this instance's list and minL is C's, whatever their sizes,
            // unlike in checkFixingFittings.
            List<PieceOnMntTrvDrawData> minL = C.PieceOnMntTrvDD;

            foreach (PieceOnMntTrvDrawData p in maxL)
            {
                // Only top/left pieces are handled in this pass; a piece whose position equals
                // none of the four constants is never matched by any pass.
                if (p.position == TornevioFacXMLInfoConst.TRV_POSITION_LEFT
                    || p.position == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                {
                    bool found = false;

                    foreach (PieceOnMntTrvDrawData q in minL)
                    {
                        // A candidate must be at the same position; found is overwritten for each
                        // such candidate and the loop stops at the first one whose fixings pass,
                        // so one match among several same-side pieces is enough.
                        if (p.position == q.position)
                        {
                            found = checkFixingFittings(p.FixingFits, q.FixingFits);
                            if (found)
                                break;
                        }

                    }
                    // A top/left piece here with no same-position piece in C, or none whose
                    // fixings agree, makes the profiles differ.
                    if (!found)
                    {
                        return false;
                    }
                }
            }

            // The reverse pass is needed because the first only proves this ⊆ C: with no top
            // pieces here and one in C, the first pass finds nothing to check and passes, and this
            // pass returns false.
            foreach (PieceOnMntTrvDrawData p in minL)
            {
                if (p.position == TornevioFacXMLInfoConst.TRV_POSITION_LEFT
                    || p.position == TornevioFacXMLInfoConst.MNT_POSITION_TOP)
                {
                    bool found = false;

                    foreach (PieceOnMntTrvDrawData q in maxL)
                    {
                        if (p.position == q.position)
                        {
                            found = checkFixingFittings(p.FixingFits, q.FixingFits);
                            if (found)
                                break;
                        }

                    }
                    if (!found)
                    {
                        return false;
                    }
                }
            }
            //PieceMntRight  - PieceTrvBottom
            maxL = PieceOnMntTrvDD;
            // Same pairing as above, reset before the right/bottom passes.
            minL = C.PieceOnMntTrvDD;

            // Right/bottom pieces get the same two-way matching as the top/left ones.
            foreach (PieceOnMntTrvDrawData p in maxL)
            {
                if (p.position == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT
                    || p.position == TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM)
                {
                    bool found = false;

                    foreach (PieceOnMntTrvDrawData q in minL)
                    {
                        if (p.position == q.position)
                        {
                            found = checkFixingFittings(p.FixingFits, q.FixingFits);
                            if (found)
                                break;
                        }

                    }
                    if (!found)
                    {
                        return false;
                    }
                }
            }

            foreach (PieceOnMntTrvDrawData p in minL)
            {
                if (p.position == TornevioFacXMLInfoConst.TRV_POSITION_RIGHT
                    || p.position == TornevioFacXMLInfoConst.MNT_POSITION_BOTTOM)
                {
                    bool found = false;

                    foreach (PieceOnMntTrvDrawData q in maxL)
                    {
                        if (p.position == q.position)
                        {
                            found = checkFixingFittings(p.FixingFits, q.FixingFits);
                            if (found)
                                break;
                        }

                    }
                    if (!found)
                    {
                        return false;
                    }
                }
            }


            // Reached only when both sides of both profiles matched in both directions.
            return true;
        }

        //***************************************************************
        // Verifica se a MntTrv actual tem os mesmos gaskets que a MntTrv
        // c. Ou seja, se tem os mesmos contactos Fitting_Gasket.
        //***************************************************************
        public bool HasSameGasket(MntTrvDrawData C)
        {
            // Same early exit on series or code as HasSameFixing.
            if (m_serie != C.m_serie || m_code != C.m_code)
                return false;

            List<Fitting_Gasket> maxL, minL;

            // The longer list is searched for in the shorter one, and a tie puts C's list in maxL;
            // only this direction is checked.
            if (GasketFits.Count > C.GasketFits.Count)
            {
                maxL = GasketFits;
                minL = C.GasketFits;
            }
            else
            {
                maxL = C.GasketFits;
                minL = GasketFits;
            }

            //se na MntTrv existirem contacto gasket que na MntTrv C nao existe - false
            foreach (Fitting_Gasket fgMntTrv in maxL)
            {
                // A gasket with no contact GUIDs adds no requirement and is skipped.
                if (fgMntTrv.m_ContactGuids.Count == 0)
                    continue;
                
                // Starts false, but since the list is non-empty the loop below always sets it
                // before it is read.
                bool bEncontrou = false;
                foreach (String sGuidContactMntTrv in fgMntTrv.m_ContactGuids)
                {
                    bEncontrou = false;
                    foreach (Fitting_Gasket fgMntTrvC in minL)
                    {
                        // Gasket contacts only count when found on a gasket at the same
                        // m_position.
                        if (fgMntTrv.m_position != fgMntTrvC.m_position)
                            continue;

                        foreach (String sGuidContactMntTrvC in fgMntTrvC.m_ContactGuids)
                        {
                            if (sGuidContactMntTrv == sGuidContactMntTrvC)
                            {
                                bEncontrou = true;
                                break;
                            }
                        }

                        if (bEncontrou)
                            break;
                    }

                    // Stops at the first contact with no match; the check below then returns false
                    // for the whole profile.
                    if (!bEncontrou)
                        break;
                }

                if (!bEncontrou)
                    return false;
            }

            // Two empty lists, or lists whose gaskets carry no contacts, compare as equal.
            return true;
        }

        //******************************************************
        // Verifica se os fixing contacts existentes em list1 existem em list2
        //******************************************************
        private bool checkFixingFittings(List<Fixing_Fitting> list1, List<Fixing_Fitting> list2)
        {
            // Tells whether every contact GUID on the fittings of the longer list appears
            // somewhere among the shorter list's fittings, ignoring position. Example: one fitting
            // with contacts {a, b} against two fittings {a} and {b} gives true, because the GUIDs
            // may come from different fittings. Against an empty list, any contact makes it false.
            List<Fixing_Fitting> maxL, minL;

            // A tie puts list2 in maxL, so equal-length lists are checked list2 against list1
            // only.
            if (list1.Count > list2.Count)
            {
                maxL = list1;
                minL = list2;
            }
            else
            {
                maxL = list2;
                minL = list1;
            }

            //se numa lista existirem contactos fixing que na outra nao existem - false
            foreach (Fixing_Fitting fx in maxL)
            {
                // Fittings without contacts impose nothing; if every fitting in the longer list
                // has none, the result is true.
                if (fx.m_ContactGuids.Count == 0)
                    continue;

                bool bEncontrou = false;
                foreach (String sGuidContact in fx.m_ContactGuids)
                {
                    bEncontrou = false;
                    foreach (Fixing_Fitting fxC in minL)
                    {

                        // Searches all GUIDs of every fitting in minL, so the cost grows with the
                        // product of both lists' contact counts.
                        foreach (String sGuidContactC in fxC.m_ContactGuids)
                        {
                            if (sGuidContact == sGuidContactC)
                            {
                                bEncontrou = true;
                                break;
                            }
                        }

                        if (bEncontrou)
                            break;
                    }

                    if (!bEncontrou)
                        break;
                }

                if (!bEncontrou)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the corners, angle, type, series, code, ids, length, facade fields and layer,
        /// deep-copies DistDD field by field, and appends the source's pieces and fittings as
        /// shared objects. XCenterForText, YCenterForText, SuperCompID, Cart, Press and JointSize
        /// keep their own values.
        /// </summary>
        public void Clone(MntTrvDrawData C)
        {
            Angle = C.Angle;
            BottomLeft = C.BottomLeft;
            TopLeft = C.TopLeft;
            TopRight = C.TopRight;
            BottomRight = C.BottomRight;
            m_type = C.m_type;
            m_serie = C.m_serie;
            m_code = C.m_code;
            CompressedID = C.CompressedID;
            MaxLength = C.MaxLength;
            FacadeFileName = C.FacadeFileName;
            IdxJobItemFacade = C.IdxJobItemFacade;

            // Both DistDD objects must be non-null; the constructor ensures this unless a caller
            // has replaced one with null.
            DistDD.Clone(C.DistDD);

            // The pieces are the same objects as in C, so changing a piece through one profile
            // also changes it in the other.
            foreach (PieceOnMntTrvDrawData p in C.PieceOnMntTrvDD)
            {
                PieceOnMntTrvDD.Add(p);
            }

            foreach (Fitting_Gasket f in C.GasketFits)
            {
                GasketFits.Add(f);
            }
            foreach (Fixing_Fitting f in C.FixingFits)
            {
                FixingFits.Add(f);
            }
            Layer = C.Layer;
        }
    }
}
