#region USING DIRECTIVES

using System.Web;

#endregion USING DIRECTIVES

namespace DorraLor.FpPro.Dal_m
{
    /// <summary>
    /// File names are given in upper case, so any lookup on a case sensitive file system needs
    /// files named the same way.
    /// </summary>
    public static class QuerySourceFiles
    {
        /// <summary>
        /// Name of the source XML with the definition of SQL queries
        /// </summary>
        public const string ACCESSORI         = "ACCESSORICS.XML";
        /// <summary>
        /// Each file holds the query definitions whose keys are in QueryNameConstants.
        /// </summary>
        public const string PRINTER           = "PRINTERCS.XML";
        public const string JOB               = "JOBCS.XML";        
        public const string DOCCE             = "DOCCECS.XML";
        /// <summary>
        /// Queries of the structure and block names (load/save), of the profile series
        /// corrections and graphic contacts (archives), and of the quality phases and checks.
        /// </summary>
        public const string LOADSAVE          = "LOADSAVECS.XML";
        public const string ARCHIVI           = "ARCHIVICS.XML";
        public const string QUALITY           = "QUALITYCS.XML";

        /// <summary>
        /// Every file QueryHandler reads its queries from.
        /// </summary>
        public static readonly string[] All = { ACCESSORI, PRINTER, JOB, DOCCE, LOADSAVE, ARCHIVI, QUALITY };
    }
}
