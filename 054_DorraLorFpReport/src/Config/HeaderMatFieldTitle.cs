/*
 * Holds field keys for a material header; each value matches its constant name, including the
 * mixed-case Quantita_ABR.
 */
namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Class for material header task
    /// </summary>
    public static class HeaderMatFieldTitle
    {
        public const string VOCE_2 = "VOCE_2";
        public const string TIPO = "TIPO";
        public const string MISURE = "MISURE";
        public const string AREA = "AREA";
        public const string DESCRIZIONE = "DESCRIZIONE";
        /// <summary>
        /// This key and NOTE are the only ones not shared with HeaderSectionsFieldTitle; its value
        /// keeps the mixed case of its name.
        /// </summary>
        public const string Quantita_ABR = "Quantita_ABR";
        public const string SERIE = "SERIE";
        public const string TRATTAMENTO = "TRATTAMENTO";
        public const string ACCESSORIO = "ACCESSORIO";
        public const string VETRO_2 = "VETRO_2";
        public const string PANNELLO_2 = "PANNELLO_2";
        public const string VARIABILI = "VARIABILI";
        public const string NOTE = "NOTE";
    }
}
