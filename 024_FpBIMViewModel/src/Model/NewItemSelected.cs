namespace FpBIM.Model
{
    /// <summary>
    /// Elemento IFC scelto per la nuova commessa, con la struttura che lo realizza.
    /// </summary>
    public class NewItemSelected
    {
        public string Index { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
        public string Width { get; set; } = string.Empty;
        public string Height { get; set; } = string.Empty;
        public string StructPath { get; set; } = string.Empty;
    }
}
