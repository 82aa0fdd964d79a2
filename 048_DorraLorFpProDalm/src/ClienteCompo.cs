/*
 * Componenti holds profCode, profSerie and their father counterparts, all empty by default, plus
 * profType starting at DalSerieType.FPPDAL_EMPTY; Composti exposes three static lists, created
 * once and shared by every caller in the process.
 */
using System;
using System.Collections.Generic;

namespace DorraLor.FpPro.Dal_m
{
    public class Componenti
    {
        #region Public Attributes.
        public string profCode = string.Empty;
        public string profSerie = string.Empty;
        public string profFatherCode = string.Empty;
        public string profFatherSerie = string.Empty;
        public DalSerieType profType = DalSerieType.FPPDAL_EMPTY;
        #endregion
    }

    public static class Composti
    {
        #region Public Attributes. 
        public static List<string> listJumpCompound;
        public static List<string> listFakeCompound;
        public static List<string> listCompound;
        #endregion

        static Composti()
        {
            // A failure here is rethrown with a "Composti - " prefix on its message; coming from a
            // static constructor, it reaches callers wrapped in a TypeInitializationException.
            try
            {
                listJumpCompound = new List<string>();
                listCompound = new List<string>();
                listFakeCompound = new List<string>();

            }
            catch (Exception ex)
            { throw new Exception("Composti - " + ex.Message); }
        }
    }
}
