namespace DorraLor.FpReport.Config
{
    /// <summary>
    /// Interface to make a single line
    /// </summary>
    public struct ColumnDetailBase
    {   
        /// <summary>
        /// Column title, used as the key that names the field shown in this column.
        /// </summary>
        public string title;
        /// <summary>
        /// Element visibility flag
        /// </summary>
        public bool isVisible;
        ///<summary>
        /// Element bold
        /// </summary>
        public bool isBold;
        /// <summary>
        /// Index column position
        /// </summary>
        public int col;
        /// <summary>
        /// Index span columns position
        /// </summary>
        public int spanCol;
    }

    /// <summary>
    /// Interface to make a single horizontal line
    /// </summary>
    public struct ColumnDetailBase_Horiz
    {
        /// <summary>
        /// Column title for the horizontal layout. This struct has no col or spanCol, so the
        /// position comes only from the order of the entries.
        /// </summary>
        public string title;
        /// <summary>
        /// Element visibility flag
        /// </summary>
        public bool isVisible;
        /// <summary>
        /// Element bold
        /// </summary>
        public bool isBold;
    }

    /// <summary>
    /// Interface to make a single line
    /// </summary>
    public struct ColDetailOffSqGP
    {
        /// <summary>
        /// Field title. Entries are placed by row rather than by column, unlike ColumnDetailBase.
        /// </summary>
        public string title;
        /// <summary>
        /// Element visibility flag
        /// </summary>
        public bool isVisible;
        /// <summary>
        /// Element bold
        /// </summary>
        public bool isBold;
        /// <summary>
        /// Index row position
        /// </summary>
        public int row;
    }

    /// <summary>
    /// Interface for Off standard profile GUI 
    /// </summary>
    public static class OffSquareGPFieldTitle
    {
        /// <summary>
        /// Field keys for the off-standard table. They match SquareGPFieldTitle except for the
        /// weight keys and RIFILATURA_DOGHE.
        /// </summary>
        public const string ID = "ID";
        public const string QUANTITA = "QUANTITA";
        public const string MISURE_LXH = "MISURE_LXH";
        public const string PERIMETRO_2 = "PERIMETRO_2";
        public const string IDL_MQ = "IDL_MQ";
        public const string TIPO_2 = "TIPO_2";
        public const string VOCE_2 = "VOCE_2";
        /// <summary>
        /// A single key for the unit and total weight, whereas SquareGPFieldTitle keeps
        /// PESO_UNITARIO and PESO_TOTALE_2 as separate keys.
        /// </summary>
        public const string PESO_UNITARIO_TOT = "PESO_UNITARIO_TOT";
        public const string RIFILATURA_DOGHE = "RIFILATURA_DOGHE";
    }

    /// <summary>
    /// Interface for standard profile GUI 
    /// </summary>
    public static class SquareGPFieldTitle
    {
        /// <summary>
        /// Each key is identical to its constant name, so renaming a constant is safe but changing
        /// a string value changes the key that is looked up.
        /// </summary>
        public const string ID = "ID";
        public const string QUANTITA = "QUANTITA";
        public const string MISURE_LXH = "MISURE_LXH";
        public const string PERIMETRO_2 = "PERIMETRO_2";
        public const string IDL_MQ = "IDL_MQ";
        public const string TIPO_2 = "TIPO_2";
        public const string VOCE_2 = "VOCE_2";
        public const string PESO_UNITARIO = "PESO_UNITARIO";
        public const string PESO_TOTALE_2 = "PESO_TOTALE_2";
        public const string LUNGHEZZA = "LUNGHEZZA";
        public const string CODICE = "CODICE";
        public const string DESCRIZIONE = "DESCRIZIONE";
    }

}
