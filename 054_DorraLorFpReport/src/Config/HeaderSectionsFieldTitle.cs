/*
 * Holds field keys, each value equal to its constant name; the set matches HeaderMatFieldTitle
 * except for PEZZO and COLORE_ACC.
 */
namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Class for header sections task
    /// </summary>
    public static class HeaderSectionsFieldTitle
    {
        public const string VOCE_2 = "VOCE_2";
        public const string TIPO = "TIPO";
        public const string MISURE = "MISURE";
        public const string AREA = "AREA";
        public const string DESCRIZIONE = "DESCRIZIONE";
        public const string PEZZO = "PEZZO";
        public const string SERIE = "SERIE";
        public const string TRATTAMENTO = "TRATTAMENTO";
        public const string ACCESSORIO = "ACCESSORIO";
        public const string VETRO_2 = "VETRO_2";
        public const string PANNELLO_2 = "PANNELLO_2";
        public const string VARIABILI = "VARIABILI";
        /// <summary>
        /// Spelled COLORE_ACC, the same key HeaderStSeFieldTitle uses, and distinct from COLORI_ACC
        /// in CompItemsFieldTitle.
        /// </summary>
        public const string COLORE_ACC = "COLORE_ACC";
    }
}
