/*
 * Holds string keys naming printable pages; apart from one entry, each value equals its constant
 * name, so the value, not the identifier, is the text any lookup sees.
 */
namespace DorraLor.FpReport.Config
{
    public static class PrintPage
    {
        public const string RENDERUNOPTCUTTINGLIST = "RENDERUNOPTCUTTINGLIST";
        public const string RENDERUNOPTARCCUTTINGLIST = "RENDERUNOPTARCCUTTINGLIST";
        public const string RENDERGLASSLIST = "RENDERGLASSLIST";
        /// <summary>
        /// The value here is RENDERREPORTDOGHE, not the constant's own name, so stored text
        /// matching this page reads RENDERREPORTDOGHE.
        /// </summary>
        public const string RENDERDOGHELIST = "RENDERREPORTDOGHE";
        public const string RENDERPANNLIST = "RENDERPANNLIST";
        public const string RENDEROPTRESULTS = "RENDEROPTRESULTS";
        public const string RENDEROPTCUTTINGLIST = "RENDEROPTCUTTINGLIST";
        public const string RENDEROPTCOMPOSTI = "RENDEROPTCOMPOSTI";
        public const string RENDERMACHININGLIST = "RENDERMACHININGLIST";
        public const string RENDERFITTINGSLIST = "RENDERFITTINGSLIST";
        public const string RENDERMATERIALITEM = "RENDERMATERIALITEM";
        public const string RENDERSTYLESECTIONS = "RENDERSTYLESECTIONS";
        public const string RENDERSECTIONS = "RENDERSECTIONS";
        public const string RENDERCOMPACTEDITEMSLIST = "RENDERCOMPACTEDITEMSLIST";
        public const string RENDERMANUFACTURINGLIST = "RENDERMANUFACTURINGLIST";
        public const string RENDERASSEMBLYDIAGRAMA = "RENDERASSEMBLYDIAGRAMA";
        public const string RENDERGEORGIANBARS = "RENDERGEORGIANBARS";
        /// <summary>
        /// The value keeps the name's spelling exactly, so text matching this page must spell it
        /// the same way.
        /// </summary>
        public const string RENDERDCOUMENTCE = "RENDERDCOUMENTCE";
    }
}
