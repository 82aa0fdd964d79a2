/*
 * Holds field keys, each value equal to its constant name; the first eight match
 * CutListFieldTitle, and LAVORAZIONI takes the place of its last two.
 */
namespace DorraLor.FpReport.Config
{
    public static class MacListFieldTitle
    {
        public const string PEZZO = "PEZZO";
        public const string NUMERO_3 = "NUMERO_3";
        public const string MISURA = "MISURA";
        public const string QT = "QT";
        public const string ANGOLO_SX = "ANGOLO_SX";
        public const string ANGOLO_DX = "ANGOLO_DX";
        public const string ANGOLO = "ANGOLO";
        public const string VOCE_2 = "VOCE_2";
        public const string LAVORAZIONI = "LAVORAZIONI";
    }
}
