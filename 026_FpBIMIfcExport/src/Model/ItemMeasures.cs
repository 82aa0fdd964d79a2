namespace FpBIM.Model
{
    /// <summary>
    /// Nomi delle quantità scritte per ogni finestra o porta.
    /// </summary>
    public static class ItemMeasures
    {
        public const string PERIMETER = "PERIMETER";
        public const string AREA = "AREA";
        public const string WEIGHT = "WEIGHT";
    }
}
