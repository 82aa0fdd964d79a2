using System;
using System.Collections.Generic;

namespace BrareRel
{
    public static class EnergeticClass
    {
        #region Constant

        private const int CONTRIBUTO_MEDIO_SOLARE = 2;

        /// <summary>
        /// Heating days per climatic zone. The keys are case-sensitive uppercase letters A to F,
        /// and a missing key makes the summer method throw.
        /// </summary>
        private static Dictionary<string, int> _heatingDay = new Dictionary<string, int>()
        {
            {"A", 105},
            {"B", 121},
            {"C", 136},
            {"D", 166},
            {"E", 182},
            {"F", 212}
        };

        /// <summary>
        /// Year length; subtracting a zone's heating days from it leaves the non-heating days.
        /// </summary>
        private const int DAYS_OF_YEARS = 365;

        #endregion Constant

        /// <summary>
        /// Returns one letter from A, the lowest ratio, to G. The zone must be a key of the
        /// heating-day table.
        /// </summary>
        public static string GetSummerEnergyBalance(string glassArea, string solarFactor, string UW, string city, string climaticZone, string dailyDegree)
        {
            string retVal = string.Empty;

            try
            {
                // Twice the zone's non-heating days. For example, zone C gives 2 * (365 - 136) =
                // 458. An unknown zone throws KeyNotFoundException, which the catch below wraps.
                double days = 2 * (DAYS_OF_YEARS - _heatingDay[climaticZone]);

                // glassArea multiplies and then divides, so it cancels out. Worked case:
                // solarFactor 50, zone C (458 days) and dailyDegree 1000 give 0.5 * 458 * 10 / 36
                // / 1000 / 24 * 100 ≈ 0.265, which is band A.
                double SELETT = Convert.ToDouble(glassArea) * Convert.ToDouble(solarFactor) / 100 * days *
                                10 / 36 / Convert.ToDouble(glassArea) / Convert.ToDouble(dailyDegree) / 24 * 100;

                // Each band starts just above the previous upper limit. A negative value,
                // NaN or anything above 99 returns an empty string.
                if (SELETT >= 0 && SELETT <= 0.59)
                {
                    retVal = "A";
                }
                else if (SELETT > 0.59 && SELETT <= 1.01)
                {
                    retVal = "B";
                }
                else if (SELETT > 1.01 && SELETT <= 1.64)
                {
                    retVal = "C";
                }
                else if (SELETT > 1.64 && SELETT <= 2.94)
                {
                    retVal = "D";
                }
                else if (SELETT > 2.94 && SELETT <= 4.68)
                {
                    retVal = "E";
                }
                else if (SELETT > 4.68 && SELETT <= 5.3)
                {
                    retVal = "F";
                }
                else if (SELETT > 5.3 && SELETT <= 99)
                {
                    retVal = "G";
                }
            }
            catch (Exception ex)
            {
                // Only the message survives here. The original exception, such as FormatException
                // for text that is not a number or KeyNotFoundException for an unknown zone, is
                // replaced by a plain Exception with no inner exception.
                throw new Exception("(BrareRel) GetSummerEnergyBalance - " + ex.Message);
            }

            // An empty string means no band matched; callers have to test for it, because no
            // exception signals it.
            return retVal;
        }

        /// <summary>
        /// Maps a transmittance value to A++ for the lowest values, then A+, A, B, C, D and E, up
        /// to F for values up to 10. The thresholds depend on the zone and tighten from zone A to
        /// zone F, so the same value rates worse in later zones: 1.6 is A++ in zone A but C in zone
        /// F.
        /// </summary>
        public static string GetWinterEnergyBalance(string UW, string climaticZone)
        {
            string retVal = string.Empty;

            try
            {
                // Text that is not a number in the current culture throws FormatException here,
                // and the catch below wraps it like every other failure.
                double uw = Convert.ToDouble(UW);

                // Each zone has eight bands, tested from best to worst; the first range that
                // contains the value wins.
                switch (climaticZone)
                {
                    case "A":

                        // Bands are closed ranges with two-decimal bounds. A value with more
                        // decimals that lies between two bounds, such as 2.085 here, matches no
                        // band and returns empty, as do negative values and values above 10.
                        if (uw >= 0 && uw <= 2.08)
                        {
                            retVal = "A++";
                        }
                        else if (uw >= 2.09 && uw <= 2.66)
                        {
                            retVal = "A+";
                        }
                        else if (uw >= 2.67 && uw <= 3.08)
                        {
                            retVal = "A";
                        }
                        else if (uw >= 3.09 && uw <= 3.59)
                        {
                            retVal = "B";
                        }
                        else if (uw >= 3.6 && uw <= 4.05)
                        {
                            retVal = "C";
                        }
                        else if (uw >= 4.06 && uw <= 4.52)
                        {
                            retVal = "D";
                        }
                        else if (uw >= 4.53 && uw <= 5.33)
                        {
                            retVal = "E";
                        }
                        else if (uw >= 5.34 && uw <= 10)
                        {
                            retVal = "F";
                        }

                        break;

                    case "B":

                        if (uw >= 0 && uw <= 1.35)
                        {
                            retVal = "A++";
                        }
                        else if (uw >= 1.36 && uw <= 1.73)
                        {
                            retVal = "A+";
                        }
                        else if (uw >= 1.74 && uw <= 2)
                        {
                            retVal = "A";
                        } 
                        else if (uw >= 2.01 && uw <= 2.33)
                        {
                            retVal = "B";
                        }
                        else if (uw >= 2.34 && uw <= 2.63)
                        {
                            retVal = "C";
                        }
                        else if (uw >= 2.64 && uw <= 2.93)
                        {
                            retVal = "D";
                        }
                        else if (uw >= 2.94 && uw <= 3.46)
                        {
                            retVal = "E";
                        }
                        else if (uw >= 3.47 && uw <= 10)
                        {
                            retVal = "F";
                        }
                        
                        break;

                    case "C":

                        // Zone C example: 2.2 falls in 2.05 to 2.3 and rates C.
                        if (uw >= 0 && uw <= 1.18)
                        {
                            retVal = "A++";
                        }
                        else if (uw >= 1.19 && uw <= 1.51)
                        {
                            retVal = "A+";
                        }
                        else if (uw >= 1.52 && uw <= 1.75)
                        {
                            retVal = "A";
                        }
                        else if (uw >= 1.76 && uw <= 2.04)
                        {
                            retVal = "B";
                        }
                        else if (uw >= 2.05 && uw <= 2.3)
                        {
                            retVal = "C";
                        }
                        else if (uw >= 2.31 && uw <= 2.57)
                        {
                            retVal = "D";
                        }
                        else if (uw >= 2.58 && uw <= 3.03)
                        {
                            retVal = "E";
                        }
                        else if (uw >= 3.04 && uw <= 10)
                        {
                            retVal = "F";
                        }

                        break;

                    case "D":

                        if (uw >= 0 && uw <= 1.13)
                        {
                            retVal = "A++";
                        }
                        else if (uw >= 1.14 && uw <= 1.44)
                        {
                            retVal = "A+";
                        }
                        else if (uw >= 1.45 && uw <= 1.67)
                        {
                            retVal = "A";
                        } 
                        else if (uw >= 1.68 && uw <= 1.95)
                        {
                            retVal = "B";
                        }
                        else if (uw >= 1.96 && uw <= 2.2)
                        {
                            retVal = "C";
                        }
                        else if (uw >= 2.21 && uw <= 2.45)
                        {
                            retVal = "D";
                        }
                        else if (uw >= 2.46 && uw <= 2.89)
                        {
                            retVal = "E";
                        }
                        else if (uw >= 2.9 && uw <= 10)
                        {
                            retVal = "F";
                        }
                        
                        break;

                    case "E":

                        // Zone E example: A++ ends at 1.02, so 1.0 rates A++ while 1.1 rates A+.
                        if (uw >= 0 && uw <= 1.02)
                        {
                            retVal = "A++";
                        }
                        else if (uw >= 1.03 && uw <= 1.3)
                        {
                            retVal = "A+";
                        }
                        else if (uw >= 1.31 && uw <= 1.5)
                        {
                            retVal = "A";
                        }
                        else if (uw >= 1.51 && uw <= 1.75)
                        {
                            retVal = "B";
                        }
                        else if (uw >= 1.76 && uw <= 1.97)
                        {
                            retVal = "C";
                        }
                        else if (uw >= 1.98 && uw <= 2.2)
                        {
                            retVal = "D";
                        }
                        else if (uw >= 2.21 && uw <= 2.59)
                        {
                            retVal = "E";
                        }
                        else if (uw >= 2.6 && uw <= 10)
                        {
                            retVal = "F";
                        }

                        break;

                    case "F":

                        // Zone F has the strictest bounds: F starts at 2.31 here, whereas zone A
                        // only reaches F at 5.34.
                        if (uw >= 0 && uw <= 0.90)
                        {
                            retVal = "A++";
                        }
                        else if (uw >= 0.91 && uw <= 1.15)
                        {
                            retVal = "A+";
                        }
                        else if (uw >= 1.16 && uw <= 1.33)
                        {
                            retVal = "A";
                        }
                        else if (uw >= 1.34 && uw <= 1.55)
                        {
                            retVal = "B";
                        }
                        else if (uw >= 1.56 && uw <= 1.75)
                        {
                            retVal = "C";
                        }
                        else if (uw >= 1.76 && uw <= 1.95)
                        {
                            retVal = "D";
                        }
                        else if (uw >= 1.96 && uw <= 2.3)
                        {
                            retVal = "E";
                        }
                        else if (uw >= 2.31 && uw <= 10)
                        {
                            retVal = "F";
                        }

                        break;

                    // An unknown or lowercase zone letter lands here and gives an empty string
                    // without throwing, unlike the summer method, which throws for an unknown
                    // zone.
                    default:

                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("(BrareRel) GetWinterEnergyBalance - " + ex.Message);
            }

            return retVal;
        }
    }
}
