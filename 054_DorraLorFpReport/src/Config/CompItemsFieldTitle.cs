/*
 * Holds string keys for component-item fields; each value equals its constant name.
 */
namespace DorraLor.FpReport.Config
{
    public static class CompItemsFieldTitle
    {
        public const string TIPO_2 = "TIPO_2";
        public const string SERIE_PROF = "SERIE_PROF";
        public const string FINIT_ESTER = "FINIT_ESTER";
        public const string FINIT_INTER = "FINIT_INTER";
        /// <summary>
        /// The value is COLORI_ACC, a different key from the COLORE_ACC used by the header title
        /// classes.
        /// </summary>
        public const string COLORI_ACC = "COLORI_ACC";
        public const string VETRI = "VETRI";
        public const string PANNELLI_2 = "PANNELLI_2";
        public const string ID_UBICAZIONE = "ID_UBICAZIONE";
        public const string CODICE_3 = "CODICE_3";
    }
}
