namespace FpBIM.Model
{
    /// <summary>
    /// Nomi delle proprietà del property set Pset_FpPro scritte per ogni finestra o porta.
    /// </summary>
    public static class ItemProperties
    {
        public const string SERIE = "SERIE";
        public const string TRATT_INT = "TRATT_INT";
        public const string TRATT_EXT = "TRATT_EXT";
        public const string NOME_COMM = "NOME_COMM";
    }
}
