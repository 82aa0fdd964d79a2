/*
 * Holds two keys whose values also appear unchanged in ProfFieldTitle.
 */
namespace DorraLor.FpReport.Config
{
    public static class PieceWeightInfo
    {
        public const string PESO_TOTALE_2 = "PESO_TOTALE_2";
        public const string NUMERO_PEZZI = "NUMERO_PEZZI";
    }
}
