/*
 * Maps cutting-list settings to value indexes and picks quotes, image flags and densities for
 * profiles, glass and panels. The GetValuesIdx_ methods turn an EnumCutMode, a ProfileMirroring
 * flag and, for length, an EnumMeasureRef into an integer index that callers use to pick an entry
 * from a row of values. GetMacQuota and GetInfoImgDXF apply the same mode and mirroring rules to a
 * machining record and to image settings. The density methods first look a code up in the shared
 * DicDensProf cache. On a miss they find the first job item with that code, read the DENS: line
 * from its DXF file under FPProIni.System.DxfPath and store the result. Because all three density
 * methods share one cache, the first lookup of any code fixes its value, even a 0 from a failed
 * read.
 */
using DorraLor.Core.FPPro;
using DorraLor.FpReport;
using BrareRel;
using CalreRex.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using static FppLogManager.LogManager;

namespace CalreRex
{
    /// <summary>
    /// Holds no instance state; the only shared data is DicDensProf, which the density methods fill
    /// on demand.
    /// </summary>
    public static class VCDataCalc
    {

        /// <summary>
        /// Density by code, shared by GetDensity, GetGlassDensity and GetPannDensity, so a profile,
        /// glass or panel code with the same text shares one entry. Entries are only added here,
        /// never replaced, because each method adds only after TryGetValue has missed.
        /// </summary>
        public static Dictionary<string, double> DicDensProf = new Dictionary<string, double>();

        /// <summary>
        /// Returns 10 for every cut mode except PROFILO_ORIENTATO with ProfileMirroring 1, which
        /// gives 11. A mode outside the three named ones also keeps the initial 10.
        /// </summary>
        public static int GetValuesIdx_AngoloSxArc(int ProfileMirroring, EnumCutMode currCutMode)
        {
            int ValuesIdx = 10;
            // ANGOLATURA and PROFILO_ORIENTATO share one branch, and the mirroring check inside
            // singles out the oriented case.
            if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
            {
                ValuesIdx = 10;
                // Only the value 1 counts as mirrored; 0 or any other integer keeps the unmirrored
                // index.
                if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                {
                    ValuesIdx = 11;
                }
            }
            else if (currCutMode == EnumCutMode.MACCHINARE)
            {
                ValuesIdx = 10;
            }

            return ValuesIdx;
        }

        /// <summary>
        /// Counterpart of GetValuesIdx_AngoloSxArc: 11 in every case except PROFILO_ORIENTATO with
        /// ProfileMirroring 1, which gives 10, so for a mirrored oriented profile the left and
        /// right arc indexes trade places.
        /// </summary>
        public static int GetValuesIdx_AngoloDxArc(int ProfileMirroring, EnumCutMode currCutMode)
        {
            int ValuesIdx = 11;
            if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
            {
                ValuesIdx = 11;
                if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                {
                    ValuesIdx = 10;
                }
            }
            else if (currCutMode == EnumCutMode.MACCHINARE)
            {
                ValuesIdx = 11;
            }

            return ValuesIdx;
        }

        /// <summary>
        /// All three ValuesIdxType cases give the same result: 4, or 5 for a PROFILO_ORIENTATO
        /// profile with ProfileMirroring 1, and 10 for MACCHINARE. Any other cut mode, or a Type
        /// outside these cases, returns the initial 0.
        /// </summary>
        public static int GetValuesIdx_AngoloSx(ValuesIdxType Type, int ProfileMirroring, EnumCutMode currCutMode)
        {
            int ValuesIdx = 0;
            switch (Type)
            {
                case ValuesIdxType.CuttingList:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 4;
                        if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                        {
                            ValuesIdx = 5;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        // In MACCHINARE mode mirroring is ignored and the index is 10, the same
                        // position GetValuesIdx_AngoloSxArc returns.
                        ValuesIdx = 10;
                    }
                    break;
                case ValuesIdxType.CuttingListArc:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 4;
                        if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                        {
                            ValuesIdx = 5;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        ValuesIdx = 10;
                    }
                    break;
                case ValuesIdxType.MachiningsList:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 4;
                        if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                        {
                            ValuesIdx = 5;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        ValuesIdx = 10;
                    }
                    break;
            }

            return ValuesIdx;
        }

        /// <summary>
        /// Mirror image of GetValuesIdx_AngoloSx: 5, or 4 when a PROFILO_ORIENTATO profile has
        /// ProfileMirroring 1, and 11 for MACCHINARE. In the three named modes the two methods
        /// therefore never return the same index, and any other mode gives 0 from both.
        /// </summary>
        public static int GetValuesIdx_AngoloDx(ValuesIdxType Type, int ProfileMirroring, EnumCutMode currCutMode)
        {
            int ValuesIdx = 0;
            switch (Type)
            {
                case ValuesIdxType.CuttingList:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 5;
                        if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                        {
                            ValuesIdx = 4;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        ValuesIdx = 11;
                    }
                    break;
                case ValuesIdxType.CuttingListArc:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 5;
                        if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                        {
                            ValuesIdx = 4;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        ValuesIdx = 11;
                    }
                    break;
                case ValuesIdxType.MachiningsList:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 5;
                        if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                        {
                            ValuesIdx = 4;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        ValuesIdx = 11;
                    }
                    break;
            }

            return ValuesIdx;
        }

        /// <summary>
        /// Picks the length index from the measure reference; mirroring plays no part. In
        /// ANGOLATURA and PROFILO_ORIENTATO the references count down from LATO_SINISTRO 3 to
        /// LATO_DESTRO 0. In MACCHINARE they count up from LATO_SINISTRO 6 to LATO_DESTRO 9, with
        /// LUNGHEZZA_MASSIMA and LUNGHEZZA_MINIMA between them. CENTRO_LAVORO gives 12, except for
        /// CuttingListArc, where it gives 4.
        /// </summary>
        public static int GetValuesIdx_Lunghezza(ValuesIdxType Type, EnumCutMode currCutMode, EnumMeasureRef currMeasRef)
        {
            // 12 is also the result for any cut mode, measure reference or Type that no branch
            // below matches.
            int ValuesIdx = 12;
            switch (Type)
            {
                case ValuesIdxType.CuttingList:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        // Example: CuttingList, ANGOLATURA and LUNGHEZZA_MASSIMA give 2, while the
                        // same list in MACCHINARE gives 7.
                        if (currMeasRef == EnumMeasureRef.LATO_SINISTRO)
                        {
                            ValuesIdx = 3;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MASSIMA)
                        {
                            ValuesIdx = 2;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MINIMA)
                        {
                            ValuesIdx = 1;
                        }
                        else if (currMeasRef == EnumMeasureRef.LATO_DESTRO)
                        {
                            ValuesIdx = 0;
                        }
                        else if (currMeasRef == EnumMeasureRef.CENTRO_LAVORO)
                        {
                            ValuesIdx = 12;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        // MACCHINARE uses a separate run of indexes, 6 to 9, in the opposite
                        // left-to-right order from the branch above.
                        if (currMeasRef == EnumMeasureRef.LATO_SINISTRO)
                        {
                            ValuesIdx = 6;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MASSIMA)
                        {
                            ValuesIdx = 7;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MINIMA)
                        {
                            ValuesIdx = 8;
                        }
                        else if (currMeasRef == EnumMeasureRef.LATO_DESTRO)
                        {
                            ValuesIdx = 9;
                        }
                        else if (currMeasRef == EnumMeasureRef.CENTRO_LAVORO)
                        {
                            ValuesIdx = 12;
                        }
                    }
                    break;
                case ValuesIdxType.CuttingListArc:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        if (currMeasRef == EnumMeasureRef.LATO_SINISTRO)
                        {
                            ValuesIdx = 3;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MASSIMA)
                        {
                            ValuesIdx = 2;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MINIMA)
                        {
                            ValuesIdx = 1;
                        }
                        else if (currMeasRef == EnumMeasureRef.LATO_DESTRO)
                        {
                            ValuesIdx = 0;
                        }
                        else if (currMeasRef == EnumMeasureRef.CENTRO_LAVORO)
                        {
                            // For arc lists CENTRO_LAVORO maps to 4, which is also the unmirrored
                            // index GetValuesIdx_AngoloSx returns for these modes.
                            ValuesIdx = 4;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        if (currMeasRef == EnumMeasureRef.LATO_SINISTRO)
                        {
                            ValuesIdx = 6;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MASSIMA)
                        {
                            ValuesIdx = 7;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MINIMA)
                        {
                            ValuesIdx = 8;
                        }
                        else if (currMeasRef == EnumMeasureRef.LATO_DESTRO)
                        {
                            ValuesIdx = 9;
                        }
                        else if (currMeasRef == EnumMeasureRef.CENTRO_LAVORO)
                        {
                            // The arc-list CENTRO_LAVORO index stays 4 in MACCHINARE as well,
                            // unlike the other references, which shift to the 6 to 9 run.
                            ValuesIdx = 4;
                        }
                    }
                    break;
                case ValuesIdxType.MachiningsList:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        if (currMeasRef == EnumMeasureRef.LATO_SINISTRO)
                        {
                            ValuesIdx = 3;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MASSIMA)
                        {
                            ValuesIdx = 2;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MINIMA)
                        {
                            ValuesIdx = 1;
                        }
                        else if (currMeasRef == EnumMeasureRef.LATO_DESTRO)
                        {
                            ValuesIdx = 0;
                        }
                        else if (currMeasRef == EnumMeasureRef.CENTRO_LAVORO)
                        {
                            ValuesIdx = 12;
                        }
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        if (currMeasRef == EnumMeasureRef.LATO_SINISTRO)
                        {
                            ValuesIdx = 6;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MASSIMA)
                        {
                            ValuesIdx = 7;
                        }
                        else if (currMeasRef == EnumMeasureRef.LUNGHEZZA_MINIMA)
                        {
                            ValuesIdx = 8;
                        }
                        else if (currMeasRef == EnumMeasureRef.LATO_DESTRO)
                        {
                            ValuesIdx = 9;
                        }
                        else if (currMeasRef == EnumMeasureRef.CENTRO_LAVORO)
                        {
                            ValuesIdx = 12;
                        }
                    }
                    break;
            }

            return ValuesIdx;
        }

        /// <summary>
        /// Returns 0 for ANGOLATURA and PROFILO_ORIENTATO and 6 for MACCHINARE, the same for all
        /// three list types. These equal the LATO_DESTRO index of the first two modes and the
        /// LATO_SINISTRO index of MACCHINARE in GetValuesIdx_Lunghezza. Unmatched modes or types
        /// also give 0.
        /// </summary>
        public static int GetValuesIdx_QuotaTroncatrice(ValuesIdxType Type, EnumCutMode currCutMode)
        {
            int ValuesIdx = 0;
            switch (Type)
            {
                case ValuesIdxType.CuttingList:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 0;
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        ValuesIdx = 6;
                    }
                    break;
                case ValuesIdxType.CuttingListArc:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 0;
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        ValuesIdx = 6;
                    }
                    break;
                case ValuesIdxType.MachiningsList:
                    if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
                    {
                        ValuesIdx = 0;
                    }
                    else if (currCutMode == EnumCutMode.MACCHINARE)
                    {
                        ValuesIdx = 6;
                    }
                    break;
            }

            return ValuesIdx;
        }

        /// <summary>
        /// Reads a density from the text of a DXF file. The file must hold exactly one line
        /// starting with DENS:, and the text after those five characters is parsed as a dot-decimal
        /// number and rounded to three decimals. Any failure, such as a missing file, no DENS:
        /// line, more than one, or an unparsable number, is logged and gives 0, so callers see no
        /// exception from here.
        /// </summary>
        private static double ReadDensityFromDxf(string dxfFileName)
        {
            double Densita = 0;
            try
            {
                string[] lines = File.ReadAllLines(dxfFileName);
                // Single throws when no line, or more than one line, starts with DENS:, and the
                // catch turns that into 0. The match is case-sensitive and must sit at the very
                // start of the line.
                string density = lines.Single(den => den.StartsWith("DENS:"));
                // Drops the five-character prefix, so DENS:2.7 leaves 2.7.
                string densValue = density.Substring(5, density.Length - 5);

                // A fresh NumberFormatInfo with a dot separator makes parsing independent of the
                // machine culture, so a value like 2.7 parses the same way everywhere.
                NumberFormatInfo setPrecision = new NumberFormatInfo();
                setPrecision.NumberDecimalSeparator = ".";


                // NumberStyles.Float accepts surrounding white space, a leading sign and an
                // exponent, but no thousands separator, so 1,000.5 fails here and the method
                // returns 0.
                Densita = double.Parse(densValue, NumberStyles.Float, setPrecision);

                // Example: DENS:2.71828 parses to 2.71828 and rounds to 2.718.
                Densita = Math.Round(Densita, 3);
            }
            catch (Exception x)
            {
                Densita = 0;
                FppLogManager.LogManager.WriteLogException("ReadDensityFromDxf - " + x.Message);
            }
            return Densita;
        }

        /// <summary>
        /// Returns the density for a profile code and caches it in DicDensProf. On a miss it
        /// searches the job's LST items, then LSA items, then OPT items, and reads the DXF of the
        /// first item in the first matching group. If no list holds the code, 0 is cached and
        /// returned, as is a 0 from a failed file read, so later calls return the cached value
        /// without searching again.
        /// </summary>
        public static double GetDensity(string profCode)
        {
            double Densita = 0;
            try
            {
                // TryGetValue sets Densita to 0 on a miss, so a code found in no list leaves 0 to
                // be cached. A null code makes TryGetValue throw, which the catch logs.
                if (!DicDensProf.TryGetValue(profCode, out Densita))
                {
                    bool ok = false;
                    // GroupBy keeps groups in order of each code's first appearance and items in
                    // source order, so lst.ToList()[0] is the earliest LST item with this code.
                    // Its dxfFile decides the density even if later items with the same code name
                    // another file.
                    foreach (var lst in CurrentJob.LSTItems.GroupBy(lst => lst.code))
                    {
                        if (profCode == lst.Key)
                        {
                            // Path.Combine returns dxfFile unchanged when it is an absolute path;
                            // otherwise it joins it under the configured DXF folder.
                            Densita = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, lst.ToList()[0].dxfFile));
                            ok = true;
                            break;
                        }
                    }
                    // LSA items are searched only when no LST item had the code, so an LST match
                    // takes precedence.
                    if (!ok)
                    {
                        foreach (var lsal in CurrentJob.LSAItems.GroupBy(lsal => lsal.code))
                        {
                            if (profCode == lsal.Key)
                            {
                                Densita = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, lsal.ToList()[0].dxfFile));
                                ok = true;
                                break;
                            }
                        }
                    }
                    // OPT items are the last list this method searches.
                    if (!ok)
                    {
                        foreach (var opt1 in CurrentJob.OPTItems.GroupBy(opt1 => opt1.code))
                        {
                            if (profCode == opt1.Key)
                            {
                                Densita = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, opt1.ToList()[0].dxfFile));
                                ok = true;
                                break;
                            }
                        }
                    }

                    // Add runs only after the TryGetValue miss above, so within one call the key
                    // is not yet present.
                    DicDensProf.Add(profCode, Densita);
                }
            }
            catch(Exception x)
            {
                // Reached for errors outside ReadDensityFromDxf, such as a null code. Whatever
                // Densita holds at that point is returned, and nothing is cached.
                FppLogManager.LogManager.WriteLogException("GetDensity - " + x.Message);
            }
            return Densita;
        }

        /// <summary>
        /// Same cache-then-search pattern as GetDensity, but it searches GLS items and then LSA
        /// items, without OPT items. Because DicDensProf is shared, a code already cached by
        /// another density method returns that value without a GLS search.
        /// </summary>
        public static double GetGlassDensity(string GlassCode)
        {
            double Densita = 0;
            try
            {
                if (!DicDensProf.TryGetValue(GlassCode, out Densita))
                {
                    bool ok = false;
                    // As in GetDensity, the first GLS item carrying the code supplies the DXF
                    // file.
                    foreach (var gls in CurrentJob.GLSItems.GroupBy(gls => gls.code))
                    {
                        if (GlassCode == gls.Key)
                        {
                            Densita = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, gls.ToList()[0].dxfFile));
                            ok = true;
                            break;
                        }
                    }
                    if (!ok)
                    {
                        foreach (var lsal in CurrentJob.LSAItems.GroupBy(lsal => lsal.code))
                        {
                            if (GlassCode == lsal.Key)
                            {
                                Densita = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, lsal.ToList()[0].dxfFile));
                                ok = true;
                                break;
                            }
                        }
                    }

                    // The result is cached even when it is 0, whether neither list had the code or
                    // the file read failed.
                    DicDensProf.Add(GlassCode, Densita);
                }
            }
            catch (Exception x)
            {
                FppLogManager.LogManager.WriteLogException("GetGlassDensity - " + x.Message);
            }
            return Densita;
        }

        /// <summary>
        /// Panel variant: searches PAN items, then LSA items, and caches the outcome in the shared
        /// DicDensProf, including 0 when neither list has the code.
        /// </summary>
        public static double GetPannDensity(string PannCode)
        {
            double Densita = 0;
            try
            {
                if (!DicDensProf.TryGetValue(PannCode, out Densita))
                {
                    bool ok = false;
                    foreach (var pan in CurrentJob.PANItems.GroupBy(pan => pan.code))
                    {
                        if (PannCode == pan.Key)
                        {
                            Densita = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, pan.ToList()[0].dxfFile));
                            ok = true;
                            break;
                        }
                    }
                    if (!ok)
                    {
                        foreach (var lsal in CurrentJob.LSAItems.GroupBy(lsal => lsal.code))
                        {
                            if (PannCode == lsal.Key)
                            {
                                Densita = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, lsal.ToList()[0].dxfFile));
                                ok = true;
                                break;
                            }
                        }
                    }

                    DicDensProf.Add(PannCode, Densita);
                }
            }
            catch (Exception x)
            {
                FppLogManager.LogManager.WriteLogException("GetPannDensity - " + x.Message);
            }
            return Densita;
        }

        /// <summary>
        /// Chooses between the record's two quotes by the same rule as the angle indexes.
        /// ANGOLATURA and unmirrored PROFILO_ORIENTATO give Quote1, while mirrored
        /// PROFILO_ORIENTATO and MACCHINARE give Quote2. Any other mode returns 0. In the named
        /// modes mac is dereferenced without a null check.
        /// </summary>
        public static double GetMacQuota(App_Mac_Record mac, int ProfileMirroring, EnumCutMode currCutMode)
        {
            double quota = 0;
            if (currCutMode == EnumCutMode.ANGOLATURA || currCutMode == EnumCutMode.PROFILO_ORIENTATO)
            {
                quota = mac.Quote1;
                if (currCutMode == EnumCutMode.PROFILO_ORIENTATO && ProfileMirroring == 1)
                {
                    quota = mac.Quote2;
                }
            }
            else if (currCutMode == EnumCutMode.MACCHINARE)
            {
                quota = mac.Quote2;
            }

            return quota;
        }

        /// <summary>
        /// Builds image settings from the global cutting-list mode in FPProIni.General rather than
        /// from a parameter. ShowHL is set in all three named modes. RotateDx is set for
        /// PROFILO_ORIENTATO, and for ANGOLATURA when JobShowOrientedProfiles is on. MirrorX is set
        /// only for a PROFILO_ORIENTATO item with ProfileMirroring 1. IMAGE_HL and IMAGE_HL_BIG are
        /// passed to InfoImgDXF unchanged.
        /// </summary>
        public static InfoImgDXF GetInfoImgDXF(FPProItemData itemData, int IMAGE_HL, int IMAGE_HL_BIG)
        {
            // The integer setting is cast without a range check, so a number that is no member of
            // the enum falls through every branch below and leaves all three flags false.
            EnumCutMode currCutMode = (EnumCutMode)FPProIni.General.CuttingListMode;
            EnumMeasureRef currMeasureRef = (EnumMeasureRef)FPProIni.General.CuttingListReference;
            bool ShowHL = false;
            bool MirrorX = false;
            bool RotateDx = false;
            if (currCutMode == EnumCutMode.MACCHINARE)
            {
                ShowHL = true;
                MirrorX = false;
                RotateDx = false;
            }
            else if (currCutMode == EnumCutMode.ANGOLATURA)
            {
                // With JobShowOrientedProfiles on, angled mode rotates the image like oriented
                // mode but never mirrors it.
                if (FPProIni.General.JobShowOrientedProfiles)
                {
                    ShowHL = true;
                    MirrorX = false;
                    RotateDx = true;
                }
                else
                {
                    ShowHL = true;
                    MirrorX = false;
                    RotateDx = false;
                }
            }
            else if (currCutMode == EnumCutMode.PROFILO_ORIENTATO)
            {
                // itemData is dereferenced only in this branch, so it is read only when the
                // configured mode is PROFILO_ORIENTATO.
                if (itemData.ProfileMirroring == 1)
                {
                    ShowHL = true;
                    MirrorX = true;
                    RotateDx = true;
                }
                else
                {
                    ShowHL = true;
                    MirrorX = false;
                    RotateDx = true;
                }
            }

            InfoImgDXF info = new InfoImgDXF(IMAGE_HL, IMAGE_HL_BIG, ShowHL, MirrorX, RotateDx);

            return info;
        }

    }
}
