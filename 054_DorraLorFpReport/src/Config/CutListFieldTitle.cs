/*
 * Holds string keys for cut-list fields, each value equal to its constant name.
 */
namespace DorraLor.FpReport.Config
{
    public static class CutListFieldTitle
    {
        public const string PEZZO = "PEZZO";
        public const string NUMERO_3 = "NUMERO_3";
        public const string MISURA = "MISURA";
        public const string QT = "QT";
        public const string ANGOLO_SX = "ANGOLO_SX";
        public const string ANGOLO_DX = "ANGOLO_DX";
        public const string ANGOLO = "ANGOLO";
        public const string VOCE_2 = "VOCE_2";
        /// <summary>
        /// This key and ID_CODICE_MAGAZZINO are the only ones here missing from MacListFieldTitle.
        /// </summary>
        public const string PESO = "PESO";
        public const string ID_CODICE_MAGAZZINO = "ID_CODICE_MAGAZZINO";
    }
}
