/*
 * Holds string keys naming sections within printed pages; each value equals its constant name, so
 * a section is found by that exact text.
 */
namespace DorraLor.FpReport.Config
{
    public static class PrintSection
    {
        public const string RENDERPROFILE = "RENDERPROFILE";
        public const string CUTLISTTABLE = "CUTLISTTABLE";

        /// <summary>
        /// CUTLISTTABLEHEADER is a key of its own; it is not built by appending to CUTLISTTABLE.
        /// </summary>
        public const string CUTLISTTABLEHEADER = "CUTLISTTABLEHEADER";
        public const string PIECEWEIGHTINFO = "PIECEWEIGHTINFO";
        public const string SQUARETABLE = "SQUARETABLE";
        public const string OFFSQUARETABLE = "OFFSQUARETABLE";
        public const string FITLISTTABLE = "FITLISTTABLE";
        public const string MACLISTTABLE = "MACLISTTABLE";
        public const string MACPROFLISTTABLE = "MACPROFLISTTABLE";
        public const string OPTBARIMAGE = "OPTBARIMAGE";

        public const string HEADERTABLE = "HEADERTABLE";
        public const string STYLESECTIONSPICTURE = "STYLESECTIONSPICTURE";
        public const string ITEMLISTTABLE = "ITEMLISTTABLE";
        public const string PAGEOPTIONS = "PAGEOPTIONS";
        /// <summary>
        /// RENDERPROFILE_EXTENDED, RENDERPROFILE_COMPRESSED and CUTLISTTABLE_HORIZ are separate
        /// keys from RENDERPROFILE and CUTLISTTABLE, so each variant is looked up by its own text.
        /// </summary>
        public const string RENDERPROFILE_EXTENDED = "RENDERPROFILE_EXTENDED";
        public const string RENDERPROFILE_COMPRESSED = "RENDERPROFILE_COMPRESSED";
        public const string CUTLISTTABLE_HORIZ = "CUTLISTTABLE_HORIZ";
        public const string PAGECHECKS = "PAGECHECKS";
        public const string LABELSCONFIG = "LABELSCONFIG";

        public const string PERFATTESTATION = "PERFATTESTATION";
        public const string HEADERLOGO = "HEADERLOGO";

        public const string ITEMNUMBERS = "ITEMNUMBERS";

        // The sections of the visualizer's printouts (CalreRex).
        public const string TABLEPROFILE = "TABLEPROFILE";
        /// <summary>
        /// These keys are listed with TABLEPROFILE after the comment above and follow the same
        /// rule: each value equals its name.
        /// </summary>
        public const string BODY = "BODY";
        public const string TABLEPIECES = "TABLEPIECES";
    }
}
