/*
 * Keeps a collection of MntTrvDrawData drawing records and gives repeated pieces a shared
 * "super-compression" name (SuperCompID). The Add methods file pieces, gaskets and dist data into
 * records by exact layer-name match. CheckDuplicate compares one record with every later one after
 * moving each to its own bottom-left corner. The GetGridPieces methods group records, or their
 * Press and Cart sub-objects, and build FacGridInfo lists with piece counts per facade file. New
 * names come from GetSuperCompMntTrv and GetSuperCompPressCart, which raise counters passed by
 * ref, so in the mnt/trv methods the caller must carry those counters from one call to the next to
 * keep names distinct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using BrareRel;
namespace NorreRex.ViewModel.FacXmlToDxf
{
    /// <summary>
    /// Ordered collection of drawing records; positions in it are the indices returned by
    /// CheckDuplicate and GetGridPiecesDuplicate, so reordering the collection between calls
    /// changes what those indices refer to.
    /// </summary>
    public class MntTrvDrawDataList : Collection<MntTrvDrawData>
    {
        /// <summary>
        /// Looks a record up by its short layer name. The stored Layer carries the main-view
        /// prefix, so for LayerName "A" the method matches a Layer equal to MAINVIEW + "_A". It
        /// returns the first match in collection order, or null when there is none, so callers must
        /// check for null.
        /// </summary>
        public MntTrvDrawData GetMntTrvDDFromLayer(String LayerName)
        {
            foreach (MntTrvDrawData mtDD in this)
            {
                if (mtDD.Layer == TornevioFacXMLInfoConst.MAINVIEW + "_" + LayerName)
                {
                    return mtDD;
                }
            }
            // Reached when the collection is empty or no Layer matches exactly; the string
            // comparison is case-sensitive.
            return null;
        }

        /// <summary>
        /// Unlike GetMntTrvDDFromLayer, Layer is compared as given, with no prefix added. The loop
        /// does not stop at the first hit, so every record on that layer receives its own new
        /// PieceOnMntTrvDrawData entry.
        /// </summary>
        public void AddPieceOnMntTrv(PieceOnMntTrvDrawData MntTrvOnElementDD, List<Fixing_Fitting> FixingFits, String Layer)
        {
            foreach (MntTrvDrawData mtDD in this)
            {
                if (mtDD.Layer == Layer)
                {
                    // A new piece object is built for each matching record, but its fields are
                    // assigned from the same source values and the same FixingFits list, so
                    // records on one layer may share those values.
                    PieceOnMntTrvDrawData PieceDD = new PieceOnMntTrvDrawData();
                    PieceDD.BottomLeft = MntTrvOnElementDD.BottomLeft;
                    PieceDD.BottomRight = MntTrvOnElementDD.BottomRight;
                    PieceDD.TopLeft = MntTrvOnElementDD.TopLeft;
                    PieceDD.TopRight = MntTrvOnElementDD.TopRight;
                    PieceDD.FixingFits = FixingFits;
                    PieceDD.position = MntTrvOnElementDD.position;
                    mtDD.PieceOnMntTrvDD.Add(PieceDD);
                }
            }
        }

        /// <summary>
        /// Appends the given gasket object to the GasketFits of every record whose Layer equals
        /// Layer exactly; records on other layers are left as they are.
        /// </summary>
        public void AddGasketFit(Fitting_Gasket GasketFits, String Layer)
        {
            foreach (MntTrvDrawData mtDD in this)
            {
                if (mtDD.Layer == Layer)
                {
                    mtDD.GasketFits.Add(GasketFits);
                }
            }
        }

        /// <summary>
        /// Replaces the DistDD of the first record whose Layer matches, copying its four corners,
        /// code and serie into a fresh DistDrawData. Other fields of the source are not copied.
        /// </summary>
        public void AddDistDD(DistDrawData DistDD, String Layer)
        {
            foreach (MntTrvDrawData mtDD in this)
            {
                if (mtDD.Layer == Layer)
                {
                    DistDrawData dDD = new DistDrawData();
                    dDD.BottomLeft = DistDD.BottomLeft;
                    dDD.BottomRight = DistDD.BottomRight;
                    dDD.TopLeft = DistDD.TopLeft;
                    dDD.TopRight = DistDD.TopRight;
                    dDD.m_code = DistDD.m_code;
                    dDD.m_serie = DistDD.m_serie;
                    mtDD.DistDD = dDD;
                    // Stops at the first match, so when two records share a layer only the earlier
                    // one gets the dist data; this differs from the two Add methods above.
                    break;
                }
            }
        }
        /// <summary>
        /// Metodo di ricerca mnt e trv ripetuti con relativa compressione variamente comparabilie
        /// </summary>
        /// <param name="idxMntTrvDDToCheck">indice del pezzo considerato (mnt o trv)</param>
        public List<Int32> CheckDuplicate(Int32 idxMntTrvDDToCheck, ref Int32 idxMNT, ref Int32 idxTRV, ref Int32 idxOTH,
				  String MNTPrefix,  String TRVPrefix, String OTHPrefix)
        {
            // Names the reference record before any comparison. Exactly one of idxMNT, idxTRV or
            // idxOTH goes up on each call, even when no duplicate is found.
            String SuperCompMntTrv = GetSuperCompMntTrv(this.ElementAt(idxMntTrvDDToCheck).m_type, ref idxMNT, ref idxTRV, ref idxOTH,
																					   MNTPrefix, TRVPrefix, OTHPrefix);
            // The reference keeps this new name and every duplicate found below receives the same
            // string, so they share one super-compression group.
            this.ElementAt(idxMntTrvDDToCheck).SuperCompID = SuperCompMntTrv;
            // Lista di tutti gli indici dei pezzi falsi trovati
            List<Int32> idxsFalseMntTrv = new List<Int32>();

            //clono il mnt/trv di riferimento con cui comparare le altre ipotesi
            MntTrvDrawData mtDDcloned = new MntTrvDrawData();
            // Later work happens on this copy: its gasket and piece coordinates are rewritten to
            // be relative to its bottom-left corner, and the reference is then compared with each
            // candidate in that relative frame.
            mtDDcloned.Clone(this.ElementAt(idxMntTrvDDToCheck));

            //traslo il pezzo con cui comparare ad una nuova origine, ossia quella associata allo pseudoDxf corrente
            LDPOINT origin = mtDDcloned.BottomLeft;

            // Dist corners are stored as local offsets from the reference's BottomLeft. For
            // example, with BottomLeft at (100, 20) and DistDD.TopLeft at (150, 80), the offsets
            // are 50 and 60.
            double oldDistDDtopLeftX = mtDDcloned.DistDD.TopLeft.x - origin.x;
            double oldDistDDtopRightX = mtDDcloned.DistDD.TopRight.x - origin.x;
            double oldDistDDbottomRightX = mtDDcloned.DistDD.BottomRight.x - origin.x;
            double oldDistDDbottomLeftX = mtDDcloned.DistDD.BottomLeft.x - origin.x;

            double oldDistDDtopLeftY = mtDDcloned.DistDD.TopLeft.y - origin.y;
            double oldDistDDtopRightY = mtDDcloned.DistDD.TopRight.y - origin.y;
            double oldDistDDbottomRightY = mtDDcloned.DistDD.BottomRight.y - origin.y;
            double oldDistDDbottomLeftY = mtDDcloned.DistDD.BottomLeft.y - origin.y;

            // Gasket begin and end points are moved into the same relative frame, so that their
            // positions can later be compared with a candidate's regardless of where each piece
            // sits in the drawing.
            for (Int32 jj = 0; jj < mtDDcloned.GasketFits.Count(); jj++)
            {
                mtDDcloned.GasketFits.ElementAt(jj).m_x_begin = mtDDcloned.GasketFits.ElementAt(jj).m_x_begin - origin.x;
                mtDDcloned.GasketFits.ElementAt(jj).m_x_end = mtDDcloned.GasketFits.ElementAt(jj).m_x_end - origin.x;
                mtDDcloned.GasketFits.ElementAt(jj).m_y_begin = mtDDcloned.GasketFits.ElementAt(jj).m_y_begin - origin.y;
                mtDDcloned.GasketFits.ElementAt(jj).m_y_end = mtDDcloned.GasketFits.ElementAt(jj).m_y_end - origin.y;
            }
            // Moves all four corners of each embedded piece into the reference's relative frame,
            // as was done for the gaskets.
            for (Int32 jj = 0; jj < mtDDcloned.PieceOnMntTrvDD.Count(); jj++)
            {
                mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopLeft.x = mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopLeft.x - origin.x;
                mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopRight.x = mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopRight.x - origin.x;
                mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomRight.x = mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomRight.x - origin.x;
                mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.x = mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.x - origin.x;

                mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopLeft.y = mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopLeft.y - origin.y;
                mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopRight.y = mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopRight.y - origin.y;
                mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomRight.y = mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomRight.y - origin.y;
                mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.y = mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.y - origin.y;
            }

            // Only records after the checked index are considered, so earlier records are never
            // re-marked by this call. When the index is the last one, the loop is skipped and the
            // result holds only that index.
            for (Int32 ii = (idxMntTrvDDToCheck + 1); ii < this.Count(); ii++)
            {
                //clono il mnt/trv con cui comparare
                MntTrvDrawData mtDDcloneToCompare = new MntTrvDrawData();
                // Each candidate is cloned and then translated, and that clone is what gets
                // changed; the collection entry is written only when its SuperCompID is set below.
                mtDDcloneToCompare.Clone(this.ElementAt(ii));

                //se compressedID uguale
                if (mtDDcloned.CompressedID == mtDDcloneToCompare.CompressedID)
                {
                    // se sono uguali madre e serie dell'accoppiata
                    if (mtDDcloned.DistDD.m_serie == mtDDcloneToCompare.DistDD.m_serie &&
                        mtDDcloned.DistDD.m_code == mtDDcloneToCompare.DistDD.m_code)
                    {
                        //traslo il pezzo con cui comparare ad una nuova origine, ossia quella associata allo pseudoDxf corrente
                        LDPOINT otherOrigin = mtDDcloneToCompare.BottomLeft;

                        // The candidate's dist corners are moved to its own BottomLeft. Continuing
                        // the example, a candidate with BottomLeft (400, 20) and TopLeft (450, 80)
                        // also yields offsets 50 and 60, so the X and Y tests that follow pass
                        // with tolerance 0.01.
                        mtDDcloneToCompare.DistDD.BottomRight.x -= otherOrigin.x;
                        mtDDcloneToCompare.DistDD.TopLeft.x -= otherOrigin.x;
                        mtDDcloneToCompare.DistDD.TopRight.x -= otherOrigin.x;
                        mtDDcloneToCompare.DistDD.BottomLeft.x -= otherOrigin.x;

                        mtDDcloneToCompare.DistDD.BottomRight.y -= otherOrigin.y;
                        mtDDcloneToCompare.DistDD.TopLeft.y -= otherOrigin.y;
                        mtDDcloneToCompare.DistDD.TopRight.y -= otherOrigin.y;
                        mtDDcloneToCompare.DistDD.BottomLeft.y -= otherOrigin.y;

                        //se stessa lunghezza e serie
                        if (MathUtility.EQ(oldDistDDbottomRightX, mtDDcloneToCompare.DistDD.BottomRight.x, 0.01) &&
                            MathUtility.EQ(oldDistDDtopLeftX, mtDDcloneToCompare.DistDD.TopLeft.x, 0.01) &&
                            MathUtility.EQ(oldDistDDtopRightX, mtDDcloneToCompare.DistDD.TopRight.x, 0.01) &&
                            MathUtility.EQ(oldDistDDbottomLeftX, mtDDcloneToCompare.DistDD.BottomLeft.x, 0.01) &&
                            mtDDcloned.GasketFits.Count() == mtDDcloneToCompare.GasketFits.Count())
                        {
                            //se stessa posizione nel vano
                            if (MathUtility.EQ(oldDistDDbottomRightY, mtDDcloneToCompare.DistDD.BottomRight.y, 0.01) &&
                                MathUtility.EQ(oldDistDDtopLeftY, mtDDcloneToCompare.DistDD.TopLeft.y, 0.01) &&
                                MathUtility.EQ(oldDistDDtopRightY, mtDDcloneToCompare.DistDD.TopRight.y, 0.01) &&
                                MathUtility.EQ(oldDistDDbottomLeftY, mtDDcloneToCompare.DistDD.BottomLeft.y, 0.01))
                            {
                                //se ogni solidino in esso contenuto
                                Boolean equalGasketDD = true;
                                // Gaskets are paired by index, so two records holding the same
                                // gaskets in a different order are not treated as duplicates. Each
                                // pair must match on brand, code, amount, description, father kit
                                // code, fitting type, position and serie.
                                for (Int32 jj = 0; jj < mtDDcloned.GasketFits.Count(); jj++)
                                {
                                    // Fails fast on the first descriptive field that differs. The
                                    // candidate's coordinates are translated only in the else
                                    // branch, after the fields have matched.
                                    if (mtDDcloned.GasketFits.ElementAt(jj).m_Brand != mtDDcloneToCompare.GasketFits.ElementAt(jj).m_Brand ||
                                        mtDDcloned.GasketFits.ElementAt(jj).m_Code != mtDDcloneToCompare.GasketFits.ElementAt(jj).m_Code ||
                                        mtDDcloned.GasketFits.ElementAt(jj).m_Amount != mtDDcloneToCompare.GasketFits.ElementAt(jj).m_Amount ||
                                        mtDDcloned.GasketFits.ElementAt(jj).m_Descr != mtDDcloneToCompare.GasketFits.ElementAt(jj).m_Descr ||
                                        mtDDcloned.GasketFits.ElementAt(jj).m_FatherKitCode != mtDDcloneToCompare.GasketFits.ElementAt(jj).m_FatherKitCode ||
                                        mtDDcloned.GasketFits.ElementAt(jj).m_FittingType != mtDDcloneToCompare.GasketFits.ElementAt(jj).m_FittingType ||
                                        mtDDcloned.GasketFits.ElementAt(jj).m_position != mtDDcloneToCompare.GasketFits.ElementAt(jj).m_position ||
                                        mtDDcloned.GasketFits.ElementAt(jj).m_Serie != mtDDcloneToCompare.GasketFits.ElementAt(jj).m_Serie)
                                    {
                                        equalGasketDD = false;
                                        break;
                                    }
                                    else
                                    {
                                        // Translates this candidate gasket into its own relative
                                        // frame just before its position is compared with the
                                        // reference gasket.
                                        mtDDcloneToCompare.GasketFits.ElementAt(jj).m_x_begin -= otherOrigin.x;
                                        mtDDcloneToCompare.GasketFits.ElementAt(jj).m_x_end -= otherOrigin.x;
                                        mtDDcloneToCompare.GasketFits.ElementAt(jj).m_y_begin -= otherOrigin.y;
                                        mtDDcloneToCompare.GasketFits.ElementAt(jj).m_y_end -= otherOrigin.y;

                                        // Begin and end points must agree within 0.01 after
                                        // translation; a single coordinate outside that tolerance
                                        // rejects the candidate.
                                        if (MathUtility.NE(mtDDcloned.GasketFits.ElementAt(jj).m_x_begin, mtDDcloneToCompare.GasketFits.ElementAt(jj).m_x_begin, 0.01) ||
                                            MathUtility.NE(mtDDcloned.GasketFits.ElementAt(jj).m_x_end, mtDDcloneToCompare.GasketFits.ElementAt(jj).m_x_end, 0.01) ||
                                            MathUtility.NE(mtDDcloned.GasketFits.ElementAt(jj).m_y_begin, mtDDcloneToCompare.GasketFits.ElementAt(jj).m_y_begin, 0.01) ||
                                            MathUtility.NE(mtDDcloned.GasketFits.ElementAt(jj).m_y_end, mtDDcloneToCompare.GasketFits.ElementAt(jj).m_y_end, 0.01))
                                        {
                                            equalGasketDD = false;
                                            break;
                                        }
                                    }
                                }

                                if (equalGasketDD)
                                {
                                    //se ogni pezzoincassato in esso contenuto e stessa pezzi di incassatura
                                    if (mtDDcloned.PieceOnMntTrvDD.Count() == mtDDcloneToCompare.PieceOnMntTrvDD.Count())
                                    {
                                        // variabile controllo per ultimare il controllo un po alla volta
                                        Boolean equalPOMDD = true;
                                        // Embedded pieces are also paired by index. Each pair must
                                        // have the same relative corners, the same number of
                                        // fixings and fixings that match field by field.
                                        for (Int32 jj = 0; jj < mtDDcloned.PieceOnMntTrvDD.Count(); jj++)
                                        {
                                            mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).TopLeft.x -= otherOrigin.x;
                                            mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).TopRight.x -= otherOrigin.x;
                                            mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).BottomRight.x -= otherOrigin.x;
                                            mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.x -= otherOrigin.x;

                                            mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).TopLeft.y -= otherOrigin.y;
                                            mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).TopRight.y -= otherOrigin.y;
                                            mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).BottomRight.y -= otherOrigin.y;
                                            mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.y -= otherOrigin.y;


                                            // Compares all eight relative corner coordinates with
                                            // tolerance 0.01; any one outside it ends the piece
                                            // loop.
                                            if (MathUtility.NE(mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopLeft.x, mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).TopLeft.x, 0.01) ||
                                                MathUtility.NE(mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopRight.x, mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).TopRight.x, 0.01) ||
                                                MathUtility.NE(mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomRight.x, mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).BottomRight.x, 0.01) ||
                                                MathUtility.NE(mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.x, mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.x, 0.01) ||

                                                MathUtility.NE(mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopLeft.y, mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).TopLeft.y, 0.01) ||
                                                MathUtility.NE(mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).TopRight.y, mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).TopRight.y, 0.01) ||
                                                MathUtility.NE(mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomRight.y, mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).BottomRight.y, 0.01) ||
                                                MathUtility.NE(mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.y, mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).BottomLeft.y, 0.01)
                                                )
                                            {
                                                equalPOMDD = false;
                                                break;
                                            }

                                            // Checked before the fixing loop so that ElementAt(kk)
                                            // on the candidate cannot run past the end of its
                                            // list.
                                            if (mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.Count() != mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).FixingFits.Count())
                                            {
                                                equalPOMDD = false;
                                                break;
                                            }
                                            // Fixings are compared by index on brand, code,
                                            // amount, description, father kit code, fitting type
                                            // and serie; unlike gaskets, no position or
                                            // coordinates are compared.
                                            for (Int32 kk = 0; kk < mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.Count(); kk++)
                                            {
                                                if (mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Brand != mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Brand ||
                                                    mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Code != mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Code ||
                                                    mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Amount != mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Amount ||
                                                    mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Descr != mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Descr ||
                                                    mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_FatherKitCode != mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_FatherKitCode ||
                                                    mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_FittingType != mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_FittingType ||
                                                    mtDDcloned.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Serie != mtDDcloneToCompare.PieceOnMntTrvDD.ElementAt(jj).FixingFits.ElementAt(kk).m_Serie)
                                                {
                                                    equalPOMDD = false;
                                                    break;
                                                }
                                            }
                                            // The inner break only leaves the fixing loop; this
                                            // second break also leaves the piece loop once any
                                            // fixing differs.
                                            if (!equalPOMDD)
                                            {
                                                break;
                                            }
                                        }
                                        //variabile di controllo definitivo
                                        if (equalPOMDD)
                                        {
                                            // Written to the real collection entry rather than the
                                            // clone, so the duplicate keeps the reference's group
                                            // name after the call.
                                            this.ElementAt(ii).SuperCompID = SuperCompMntTrv;
                                            idxsFalseMntTrv.Add(ii);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The checked index is always appended last. A caller that removes or skips the
            // returned indices therefore handles the reference record together with its
            // duplicates.
            idxsFalseMntTrv.Add(idxMntTrvDDToCheck);
            return (idxsFalseMntTrv);
        }

        /// <summary>
        /// Metodo di ricerca pezzi ripetuti nella modellazione delle pressure in base alla gabbia
        /// </summary>
        public List<Int32> GetGridPiecesDuplicate(out List<FacGridInfo> GridDataList, ref Int32 idxMNT, ref Int32 idxTRV, ref Int32 idxOTH, 
												  String MNTPrefix, String TRVPrefix, String OTHPrefix)
        {
            // Both outputs start empty. First() below throws InvalidOperationException on an empty
            // collection, so the method needs at least one record.
            GridDataList = new List<FacGridInfo>();
            List<Int32> idxMntTrv = new List<Int32>();

			// Creo il nome della supercompressione a seconda se mnt / trv / ...
			MntTrvDrawData mntTrvDD = this.First();
			// The first record always opens the first group and takes the first new name from the
			// counters.
			String SuperCompMntTrv = GetSuperCompMntTrv(mntTrvDD.m_type, ref idxMNT, ref idxTRV, ref idxOTH,
																				 MNTPrefix, TRVPrefix, OTHPrefix);
			mntTrvDD.SuperCompID = SuperCompMntTrv;
			// A group starts with one piece on the first record's facade file. Its length is the
			// key later records must match within 0.01 to join it.
			FacGridInfo facGridInfo = new FacGridInfo();
			List<String> facGridInfofacades = new List<String>();
			List<Int32> numPiecesPerFacade = new List<Int32>();
			facGridInfo.NewCompressedID = SuperCompMntTrv;
			facGridInfo.CompressedID    = mntTrvDD.CompressedID;
			facGridInfo.piecesNumTot    = 1;
			facGridInfofacades.Add(mntTrvDD.FacadeFileName); facGridInfo.facade = facGridInfofacades;
			numPiecesPerFacade.Add(1);
			facGridInfo.numPiecesPerFacade = numPiecesPerFacade;
			// Length is the criterion for merging, while CompressedID only decides whether an
			// existing facade entry is counted again or a new one is added.
			facGridInfo.length = mntTrvDD.MaxLength;
			GridDataList.Add(facGridInfo);
			// Index 0 is always returned, since the first record is the reference every other
			// record is measured against.
			idxMntTrv.Add(0);
			// Each later record is compared with the first record only, not with the group it
			// would join.
			for (Int32 ii = 1; ii < this.Count; ii++)
			{	
				MntTrvDrawData mtDD2 = this.ElementAt(ii);
				// A record is skipped, and its index left out of the result, unless it matches the
				// first record on code, serie, fixings and gaskets.
				if (mntTrvDD.m_code == mtDD2.m_code && mntTrvDD.m_serie == mtDD2.m_serie && mntTrvDD.HasSameFixing(mtDD2) && mntTrvDD.HasSameGasket(mtDD2))
				{
					// Added as soon as the record passes the check, whether it joins an existing
					// group or opens a new one below.
					idxMntTrv.Add(ii);
					Boolean IsMntTrvFoundIfPrint = false;
					// The loop does not stop at the first group with matching length, so a record
					// matching several groups updates each of them and keeps the name of the last
					// one.
					foreach (FacGridInfo facG in GridDataList)
					{
						if (MathUtility.EQ(facG.length, mtDD2.MaxLength, 0.01))
						{
							IsMntTrvFoundIfPrint = true;
							Boolean IsFacExistIfPrint = false;
							// Looks for this record's facade file among the group's facades, so
							// the count can be raised on the right entry.
							for (Int32 jj = 0; jj < facG.facade.Count(); jj++)
							{
								// A facade entry counts as existing only when the group's
								// CompressedID also equals the record's; otherwise the loop ends
								// without a hit and the facade is appended again.
								if (facG.CompressedID == mtDD2.CompressedID && facG.facade[jj] == mtDD2.FacadeFileName)
								{
									IsFacExistIfPrint = true;
									facG.numPiecesPerFacade[jj]++;
									mtDD2.SuperCompID = facG.NewCompressedID;
									break;
								}
							}
							// Adds a new facade entry with count 1, kept in step with
							// numPiecesPerFacade so the two lists share positions.
							if (!IsFacExistIfPrint)
							{
								mtDD2.SuperCompID = facG.NewCompressedID;
								facG.facade.Add(mtDD2.FacadeFileName);
								facG.numPiecesPerFacade.Add(1);
                            }
						}
					}

					// Se è la prima volta che vedo il pezzo lo scrivo 
					if (!IsMntTrvFoundIfPrint)
					{
						// Creo il nome della supercompressione a seconda se mnt / trv / ...
						String SuperCompMntTrv2 = GetSuperCompMntTrv(mtDD2.m_type, ref idxMNT, ref idxTRV, ref idxOTH,
																						    MNTPrefix, TRVPrefix, OTHPrefix);
						// No group has this length within 0.01, so the record opens a new group
						// under a freshly numbered name, using the same starting values as the
						// first group.
						mtDD2.SuperCompID = SuperCompMntTrv2;
						FacGridInfo facGridInfo2     = new FacGridInfo();
						List<String> facGridInfofacades2 = new List<String>();
						List<Int32>  numPiecesPerFacade2 = new List<Int32>();
						facGridInfo2.NewCompressedID = SuperCompMntTrv2;
						facGridInfo2.CompressedID    = mtDD2.CompressedID;
						facGridInfo2.piecesNumTot    = 1;
						facGridInfofacades2.Add(mtDD2.FacadeFileName); facGridInfo2.facade = facGridInfofacades2;
						numPiecesPerFacade2.Add(1);
						facGridInfo2.numPiecesPerFacade = numPiecesPerFacade2;
						facGridInfo2.length = mtDD2.MaxLength;
						GridDataList.Add(facGridInfo2);
					}
				}
			}
			// riempo pezzi totali presenti nella griglia per facata
			for (int ii = 0; ii < GridDataList.Count; ii++)
			{
				// piecesNumTot was only set to 1 while groups were built; here it is recomputed
				// for each group as the sum of its facade counts. For counts [3, 2] the total
				// becomes 5.
				FacGridInfo facGrid = GridDataList.ElementAt(ii);
				Int32 pieceTot = 0;
				foreach (Int32 pT in facGrid.numPiecesPerFacade)
				{
					pieceTot += pT;
				}
				facGrid.piecesNumTot = pieceTot;
			}
			// The indices returned are those of records matching the first one, in collection
			// order, starting with 0.
			return idxMntTrv;
            

        }
        /// <summary>
        /// Groups the Press objects of the records by CompressedID. A Press that already has a
        /// SuperCompId, from this call or an earlier one, is skipped, so each Press is named at
        /// most once.
        /// </summary>
        public void GetGridPiecesPressDuplicate(out List<FacGridInfo> GridDataPressList, ref Int32 idxPress, String PRESSPrefix)
        {
            GridDataPressList = new List<FacGridInfo>();
            // These locals are the counters passed to GetSuperCompPressCart. idxTRV goes in as its
            // press counter and starts at 0 on each call, so the first press group gets
            // PRESSPrefix + "1".
            Int32 idxMNT = 0;
            Int32 idxTRV = 0;
            for (Int32 ii = 0; ii < this.Count; ii++)
			{
                // Records without a Press are ignored by both loops.
                if (this[ii].Press != null)
				{
					String SuperCompPress = "";
					// A null or empty SuperCompId marks a Press not yet grouped; only such a Press
					// opens a new group.
					if (this[ii].Press.SuperCompId == "" || this[ii].Press.SuperCompId == null)
					{
						// Creo il nome della supercompressione a seconda se mnt / trv / ...
                        SuperCompPress = this.GetSuperCompPressCart(8370, ref idxMNT, ref idxTRV,
																	"", PRESSPrefix);
						// The Press is named before the scan below, so when the outer loop later
						// reaches a record it has named, that record is skipped.
						this[ii].Press.SuperCompId = SuperCompPress;
						// A new group starts with one piece on this record's facade file and the
						// Press's length. Its CompressedID is what later presses are matched
						// against.
						FacGridInfo facGridInfoCart = new FacGridInfo();
						List<String> facGridInfoCartfacades = new List<String>();
						List<Int32> numCartPiecesPerFacade = new List<Int32>();
						facGridInfoCart.NewCompressedID = SuperCompPress;
						facGridInfoCart.CompressedID = this[ii].Press.CompressedID;
						facGridInfoCart.piecesNumTot = 1;
						facGridInfoCartfacades.Add(this[ii].FacadeFileName); facGridInfoCart.facade = facGridInfoCartfacades;
						numCartPiecesPerFacade.Add(1);
						facGridInfoCart.numPiecesPerFacade = numCartPiecesPerFacade;
                        facGridInfoCart.length = this[ii].Press.MaxLength;
                        GridDataPressList.Add(facGridInfoCart);
                        // Looks ahead at later records whose Press is still unnamed and puts them
                        // into any group with an equal CompressedID, not only the group just
                        // created.
                        for (Int32 jj = ii + 1; jj < this.Count; jj++)
                        {
                            if (this[jj].Press != null)
                            {
                                // Presses named earlier are not counted twice. An unnamed Press
                                // whose CompressedID matches no group is left for the outer loop,
                                // which then opens its own group.
                                if (this[jj].Press.SuperCompId == "" || this[jj].Press.SuperCompId == null)
                                {
                                    for (int instpress = 0; instpress < GridDataPressList.Count; instpress++)
                                    {
                                        // Joining depends on CompressedID alone; length and other
                                        // Press fields are not compared.
                                        if (GridDataPressList[instpress].CompressedID == this[jj].Press.CompressedID)
                                        {
                                            this[jj].Press.SuperCompId = GridDataPressList[instpress].NewCompressedID;
                                            Boolean pressFac = false;
                                            for (int jjPress = 0; jjPress < GridDataPressList[instpress].facade.Count; jjPress++)
                                            {
                                                if (GridDataPressList[instpress].facade[jjPress] == this[jj].FacadeFileName)
                                                {
                                                    // Covers a counts list shorter than the facade list:
                                                    // a count of 1 is appended instead of indexing past
                                                    // its end.
                                                    if (GridDataPressList[instpress].numPiecesPerFacade.Count <= jjPress)
                                                    {
                                                        GridDataPressList[instpress].numPiecesPerFacade.Add(1);
                                                    }
                                                    else
                                                    {
                                                        GridDataPressList[instpress].numPiecesPerFacade[jjPress]++;
                                                    }
                                                    pressFac = true;
                                                    break;
                                                }
                                            }
                                            // The facade file is new to this group, so it is
                                            // appended with a count of 1, keeping positions
                                            // aligned with numPiecesPerFacade.
                                            if (!pressFac)
                                            {
                                                GridDataPressList[instpress].facade.Add(this[jj].FacadeFileName);
                                                GridDataPressList[instpress].numPiecesPerFacade.Add(1);
                                            }
                                            // The total is kept up to date one piece at a time
                                            // here, unlike GetGridPiecesDuplicate, which sums it
                                            // at the end.
                                            GridDataPressList[instpress].piecesNumTot += 1;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same grouping as GetGridPiecesPressDuplicate, applied to Cart objects: each unnamed Cart
        /// opens a group and later unnamed Carts with the same CompressedID join it.
        /// </summary>
        public void GetGridPiecesCartDuplicate(out List<FacGridInfo> GridDataCartList, ref Int32 idxCart, String CARTPrefix)
        {
            GridDataCartList = new List<FacGridInfo>();
            // idxMNT goes in as the cart counter and starts at 0 on each call, so the first cart
            // group is named CARTPrefix + "1".
            Int32 idxMNT = 0;
            Int32 idxTRV = 0;
            for (Int32 ii = 0; ii < this.Count; ii++)
            {
                if (this[ii].Cart != null)
                {
                    String SuperCompPress = "";
                    // A null or empty SuperCompId marks a Cart not yet grouped; a Cart that is
                    // already named neither opens a group nor is counted again.
                    if (this[ii].Cart.SuperCompId == "" || this[ii].Cart.SuperCompId == null)
                    {
                        // Creo il nome della supercompressione a seconda se mnt / trv / ...
                        SuperCompPress = this.GetSuperCompPressCart(8380, ref idxMNT, ref idxTRV,
                            CARTPrefix, "");
                        // Named before the look-ahead scan, so the outer loop later skips it.
                        this[ii].Cart.SuperCompId = SuperCompPress;
                        FacGridInfo facGridInfoCart = new FacGridInfo();
                        List<String> facGridInfoCartfacades = new List<String>();
                        List<Int32> numCartPiecesPerFacade = new List<Int32>();
                        facGridInfoCart.NewCompressedID = SuperCompPress;
                        facGridInfoCart.CompressedID = this[ii].Cart.CompressedID;
                        facGridInfoCart.piecesNumTot = 1;
                        facGridInfoCartfacades.Add(this[ii].FacadeFileName); facGridInfoCart.facade = facGridInfoCartfacades;
                        numCartPiecesPerFacade.Add(1);
                        facGridInfoCart.numPiecesPerFacade = numCartPiecesPerFacade;
                        facGridInfoCart.length = this[ii].Cart.MaxLength;
                        GridDataCartList.Add(facGridInfoCart);
                        // Scans later records with an unnamed Cart, matching only on CompressedID
                        // against every group built so far.
                        for (Int32 jj = ii + 1; jj < this.Count; jj++)
                        {
                            if (this[jj].Cart != null)
                            {
                                if (this[jj].Cart.SuperCompId == "" || this[jj].Cart.SuperCompId == null)
                                {
                                    for (int instpress = 0; instpress < GridDataCartList.Count; instpress++)
                                    {
                                        // On a match the Cart takes the group's name, its facade
                                        // count goes up or a new facade entry is added,
                                        // piecesNumTot rises by one, and the group search stops.
                                        if (GridDataCartList[instpress].CompressedID == this[jj].Cart.CompressedID)
                                        {
                                            this[jj].Cart.SuperCompId = GridDataCartList[instpress].NewCompressedID;
                                            Boolean pressFac = false;
                                            for (int jjCart = 0; jjCart < GridDataCartList[instpress].facade.Count; jjCart++)
                                            {
                                                if (GridDataCartList[instpress].facade[jjCart] == this[jj].FacadeFileName)
                                                {
                                                    if (GridDataCartList[instpress].numPiecesPerFacade.Count <= jjCart)
                                                    {
                                                        GridDataCartList[instpress].numPiecesPerFacade.Add(1);
                                                    }
                                                    else
                                                    {
                                                        GridDataCartList[instpress].numPiecesPerFacade[jjCart]++;
                                                    }
                                                    pressFac = true;
                                                    break;
                                                }
                                            }
                                            if (!pressFac)
                                            {
                                                GridDataCartList[instpress].facade.Add(this[jj].FacadeFileName);
                                                GridDataCartList[instpress].numPiecesPerFacade.Add(1);
                                            }
                                            GridDataCartList[instpress].piecesNumTot += 1;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Raises the counter before formatting, so numbering starts at 1. With MNTPrefix "M" and
        /// idxMNT at 4, idxMNT becomes 5 and the result is "M5".
        /// </summary>
        public String GetSuperCompMntTrv(Int32 type, ref Int32 idxMNT, ref Int32 idxTRV, ref Int32 idxOTH,
										String MNTPrefix, String TRVPrefix, String OTHPrefix)
		{
            String SuperCompMntTrv = "";
			switch (type)
			{
				case TornevioFacXMLInfoConst.CM_MONTANTE: // MNT
                    idxMNT = idxMNT + 1;
                    SuperCompMntTrv = MNTPrefix + idxMNT.ToString();
					break;
				case TornevioFacXMLInfoConst.CM_TRAVERSO: // TRV
					idxTRV = idxTRV + 1;
                    SuperCompMntTrv = TRVPrefix + idxTRV.ToString();
					break;
				// Any type other than the two listed constants, including unknown values, is
				// counted and named as OTH.
				default: // OTH
					idxOTH = idxOTH + 1;
                    SuperCompMntTrv = OTHPrefix + idxOTH.ToString();
					break;
			}
			// Only one of the three counters changes per call; the other two keep their values.
			return SuperCompMntTrv;
		}
        /// <summary>
        /// Metodo di analogo a GetSuperCompMntTrv ma utilizzato da wuella della pressione e cartolina
        /// </summary>
        /// <param name="type"></param>
        /// <param name="idxCART"></param>
        /// <param name="idxPRESS"></param>
        public String GetSuperCompPressCart(Int32 type, ref Int32 idxCART, ref Int32 idxPRESS,String CARTPrefix, String PRESSPrefix)
        {
            // Returned unchanged when type matches neither case, and no counter is raised then.
            String SuperCompMntTrv = "ER -1";
            // Each case raises only its own counter before formatting, so the first press name is
            // PRESSPrefix + "1" and the first cart name is CARTPrefix + "1".
            switch (type)
            {
                case 8370: // PRESS
                    idxPRESS = idxPRESS + 1;
                    SuperCompMntTrv = PRESSPrefix + idxPRESS.ToString();
                    break;
                case 8380://cart
                    idxCART = idxCART + 1;
                    SuperCompMntTrv = CARTPrefix + idxCART.ToString();
                    break;
            }
            return SuperCompMntTrv;
        }
    }
}
