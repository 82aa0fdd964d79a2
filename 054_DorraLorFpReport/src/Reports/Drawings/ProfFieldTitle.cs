/*
 * Holds profile field keys, each value equal to its constant name; several values are shared with
 * other classes, such as PESO_TOTALE_2 and NUMERO_PEZZI with PieceWeightInfo.
 */
namespace DorraLor.FpReport.Reports.Drawings
{
    /// <summary>
    /// Interface to identify a profile field
    /// </summary>
    public static class ProfFieldTitle
    {
            public const string UTILIZZO = "UTILIZZO";
            public const string SERIE = "SERIE";
            public const string CODICE = "CODICE";
            public const string TRATTAMENTO = "TRATTAMENTO";
            public const string DESCRIZIONE = "DESCRIZIONE";
            public const string LUNGHEZZA_TOTALE = "LUNGHEZZA_TOTALE";
            public const string PESO_TOTALE_2 = "PESO_TOTALE_2";
            public const string NUMERO_PEZZI = "NUMERO_PEZZI";
            public const string SCARTO = "SCARTO";
            public const string ID_CODICE_MAGAZZINO = "ID_CODICE_MAGAZZINO";
            public const string ID_BARRE = "ID_BARRE";
            public const string AREA_TOTALE = "AREA_TOTALE";
            /// <summary>
            /// NUMERO_BARRE_2 and LUNGH_BARRA carry the same text as in OptCutListHeadTitle, and
            /// PERIMETRO_2 the same as in SquareGPFieldTitle.
            /// </summary>
            public const string NUMERO_BARRE_2 = "NUMERO_BARRE_2";
            public const string LUNGH_BARRA = "LUNGH_BARRA";
            public const string PERIMETRO_2 = "PERIMETRO_2";
    }
}
