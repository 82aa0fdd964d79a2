namespace DorraLor.FpReport.Config
{
    public static class RenderMaterialItems_Checks
    {
        /// <summary>
        /// Each string is spelled exactly like a CheckItemsPage field name, so the two must be
        /// renamed together.
        /// </summary>
        public const string CHECK_STYLESEC = "CheckStyleSec";
        public const string CHECK_SECTIONS = "CheckSections";
        public const string CHECK_ASSEMBLY = "CheckAssembly";
        public const string CHECK_GEORGBAR = "CheckGeorgBar";
    }
}
