/*
 * Holds fixed field keys, each value spelled as its constant name, so every caller shares one
 * spelling.
 */
namespace DorraLor.FpReport.Config
{
    public static class FitListTitle
    {
        public const string ANTEPRIMA = "ANTEPRIMA";
        public const string MARCA = "MARCA";
        public const string CODICE_COLORE = "CODICE_COLORE";
        public const string QUANTITA = "QUANTITA";
        public const string DESCRIZIONE = "DESCRIZIONE";
        public const string LUNGHEZZA = "LUNGHEZZA";
        public const string MISURE = "MISURE";
        /// <summary>
        /// VOCE_2 appears with the same value in several other title classes, so they all name that
        /// field identically.
        /// </summary>
        public const string VOCE_2 = "VOCE_2";
        public const string TIPO_2 = "TIPO_2";
    }
}
