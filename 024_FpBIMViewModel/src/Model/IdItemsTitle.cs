namespace FpBIM.Model
{
    /// <summary>
    /// Voci delle informazioni di un elemento IFC selezionato.
    /// </summary>
    public enum IdItemsTitle
    {
        MISURE,
        TIPO
    }
}
