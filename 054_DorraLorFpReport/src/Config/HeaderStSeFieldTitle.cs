/*
 * Holds header field keys, each value equal to its constant name; compared with
 * HeaderSectionsFieldTitle, it drops TRATTAMENTO and ACCESSORIO and adds ID_UBICAZIONE,
 * FINIT_ESTER and FINIT_INTER.
 */
namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Class for style section task
    /// </summary>
    public static class HeaderStSeFieldTitle
    {
        public const string VOCE_2 = "VOCE_2";
        public const string TIPO = "TIPO";
        public const string PEZZO = "PEZZO";
        public const string MISURE = "MISURE";
        public const string AREA = "AREA";
        public const string DESCRIZIONE = "DESCRIZIONE";
        /// <summary>
        /// ID_UBICAZIONE, FINIT_ESTER and FINIT_INTER share their values with CompItemsFieldTitle.
        /// </summary>
        public const string ID_UBICAZIONE = "ID_UBICAZIONE";
        public const string SERIE = "SERIE";
        public const string FINIT_ESTER = "FINIT_ESTER";
        public const string FINIT_INTER = "FINIT_INTER";
        public const string COLORE_ACC = "COLORE_ACC";
        public const string VETRO_2 = "VETRO_2";
        public const string PANNELLO_2 = "PANNELLO_2";
        public const string VARIABILI = "VARIABILI";
    }
}
