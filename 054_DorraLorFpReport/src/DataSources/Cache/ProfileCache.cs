/*
 * Looks up densities for profile, glass and panel codes and memoises them in one static
 * dictionary. Each Get method first tries the dictionary. On a miss it groups the current job's
 * item lists by code, takes the dxf file of the first item whose code matches, and reads that
 * file's DENS: line through ReadDensityFromDxf. The result is stored under the code, even when it
 * is 0 because nothing was found, so later calls never reread the file. All three lookups share
 * the dictionary, so a code cached by one method is returned as is by the others.
 */
#region references
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DorraLor.Core.FPPro;
using FppTranslator;
using DorraLor.FpReport.Utilities;
#endregion

namespace DorraLor.FpReport.DataSources.Cache
{
    /// <summary>
    /// Densities already computed in current report.
    /// Key = profile code; value = density in Kg/LinMt
    /// </summary>
    public static class ProfileCache
    {
        /// <summary>
        /// Nothing in this class clears it, so entries stay until other code does. Keys use the
        /// default case-sensitive string comparison.
        /// </summary>
        public static Dictionary<string, Double> DicDensProf = new Dictionary<string, Double>();
        /// <summary>
        /// Reads the profile's density or the glas density from dxf file.
        /// </summary>
        /// <param name="dxfFileName"></param>
        /// <returns></returns>
        static Double ReadDensityFromDxf(string dxfFileName)
        {
            Double density = 0;

            try
            {
                // A missing file is logged and yields 0 instead of throwing, and the caller then
                // caches that 0.
                if (!File.Exists(dxfFileName))
                {
                    var ex =
                        new Exception(FppTranslatorMsg.GetValue("FILE_NON_TROVATO_2", "") + ": " + dxfFileName);
                    LogUtils.WriteLogException("ReadDensityFromDxf - " + ex.Message);
                    return 0;
                }
                var fileString = File.ReadAllLines(dxfFileName);
                String s = String.Empty;

                try
                {
                    // Single throws when no line starts with DENS: or when more than one does;
                    // either case returns 0 without logging.
                    s = fileString.Single(den => den.StartsWith("DENS:"));
                }
                catch (Exception)
                {
                    return 0;
                }

                // Strips the five-character DENS: prefix, so DENS:2.5678 leaves 2.5678.
                var densityString = s.Substring(5, s.Length - 5);
                //numeri italiani -> "," come separatore decimale
                //Numeri da calcolo algs -> "."
                var numberFormatInfo = new NumberFormatInfo();
                // A fixed dot separator makes parsing independent of the machine culture. The
                // example above parses to 2.5678 and rounds to 2.568, while a comma form such as
                // 2,5678 fails to parse.
                numberFormatInfo.NumberDecimalSeparator = ".";
                density = double.Parse(densityString, NumberStyles.Float, numberFormatInfo);
                density = Math.Round(density, 3);
            }
            catch (Exception ex)
            {
                // Parse and file errors are logged, using the inner message when there is one, and
                // then rethrown. The calling Get method therefore caches nothing for that code.
                if (ex.InnerException == null)
                {
                    LogUtils.WriteLogException("ReadDensityFromDxf - " + ex.Message);
                }
                else
                {
                    LogUtils.WriteLogException("ReadDensityFromDxf - " + ex.InnerException.Message);
                }
                throw ex;
            }

            return density;
        }
        static Double ReadDensityFromDb(string dxfFileName)
        {
            string DensityString = "0.0";
            var numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberDecimalSeparator = ".";
            return Math.Round(Convert.ToDouble(DensityString, numberFormatInfo), 3);
        }
        /// <summary>
        /// Searches the LST, LSA and OPT lists in that order and stops at the first list holding
        /// the code. A code found in none of them is cached as 0.
        /// </summary>
        public static Double GetDensity(string profCode)
        {
            double density = 0;

            if (!DicDensProf.TryGetValue(profCode, out density))
            {
                var found = false;

                foreach (IGrouping<string, FPProItemData> prof in CurrentJob.LSTItems.GroupBy(lst => lst.code))
                {
                    if (profCode == prof.Key)
                    {
                        // Only the first item of the matching group supplies the dxf file name,
                        // which is joined to the configured dxf folder.
                        density = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, prof.ToList()[0].dxfFile));
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    foreach (IGrouping<string, FPProItemData> lsal in CurrentJob.LSAItems.GroupBy(lsal => lsal.code))
                    {
                        if (profCode == lsal.Key)
                        {
                            density = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath,
                                lsal.ToList()[0].dxfFile));
                            found = true;
                            break;
                        }
                    }
                }

                if (!found)
                {
                    foreach (IGrouping<string, FPProItemData> prof in CurrentJob.OPTItems.GroupBy(opt1 => opt1.code))
                    {
                        if (profCode == prof.Key)
                        {
                            density = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, prof.ToList()[0].dxfFile));
                            found = true;
                            break;
                        }
                    }
                }
                // Add cannot hit an existing key here, because TryGetValue has just missed it.
                DicDensProf.Add(profCode, density);
            }
            return density;
        }

        /// <summary>
        /// Follows the same pattern as GetDensity but searches GLS, then LSA. Because the
        /// dictionary is shared, a code already cached by GetDensity or GetPannDensity is returned
        /// without checking GLS.
        /// </summary>
        public static Double GetGlassDensity(string GlassCode)
        {
            double density = 0;

            if (!DicDensProf.TryGetValue(GlassCode, out density))
            {
                var found = false;

                foreach (IGrouping<string, FPProItemData> glas in CurrentJob.GLSItems.GroupBy(gls => gls.code))
                {
                    if (GlassCode == glas.Key)
                    {
                        density = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, glas.ToList()[0].dxfFile));
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    foreach (IGrouping<string, FPProItemData> lsal in CurrentJob.LSAItems.GroupBy(lsal => lsal.code))
                    {
                        if (GlassCode == lsal.Key)
                        {
                            density = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath,
                                lsal.ToList()[0].dxfFile));
                            found = true;
                            break;
                        }
                    }
                }
                DicDensProf.Add(GlassCode, density);
            }
            return density;
        }

        /// <summary>
        /// Searches PAN, then LSA. A code found in neither is cached as 0, so later calls keep
        /// returning 0 without searching again.
        /// </summary>
        public static Double GetPannDensity(string PannCode)
        {
            double density = 0;

            if (!DicDensProf.TryGetValue(PannCode, out density))
            {
                var found = false;

                foreach (IGrouping<string, FPProItemData> glas in CurrentJob.PANItems.GroupBy(pan => pan.code))
                {
                    if (PannCode == glas.Key)
                    {
                        density = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath, glas.ToList()[0].dxfFile));
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    foreach (IGrouping<string, FPProItemData> lsal in CurrentJob.LSAItems.GroupBy(lsal => lsal.code))
                    {
                        if (PannCode == lsal.Key)
                        {
                            density = ReadDensityFromDxf(Path.Combine(FPProIni.System.DxfPath,
                                lsal.ToList()[0].dxfFile));
                            found = true;
                            break;
                        }
                    }
                }
                DicDensProf.Add(PannCode, density);
            }
            return density;
        }
    }
}
