/*
 * Holds four flags whose names match the string values in RenderMaterialItems_Checks.
 */
namespace DorraLor.FpReport.Config
{
    public struct CheckItemsPage
    {
        public bool CheckStyleSec;
        public bool CheckSections;
        public bool CheckAssembly;
        public bool CheckGeorgBar;
    }
}
