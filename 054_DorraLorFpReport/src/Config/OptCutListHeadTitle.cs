/*
 * Holds header keys; the first two values also appear, spelled identically, in ProfFieldTitle.
 */
namespace DorraLor.FpReport.Config
{
    public static class OptCutListHeadTitle
    {
        public const string NUMERO_BARRE_2 = "NUMERO_BARRE_2";
        public const string LUNGH_BARRA = "LUNGH_BARRA";
        public const string RESIDUO_DLG_QUOTEMNTTRV = "RESIDUO_DLG_QUOTEMNTTRV";
    }
}
