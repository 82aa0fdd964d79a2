namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Unit of a fitting (FPProItemData.Type of the fittings list); the names are the message keys
    /// of the units.
    /// </summary>
    public enum FPAccessoryType
    {
        ACCESSORI_A_PEZZO = 1,
        ACCESSORI_A_METRO_LINEARE = 2,
        ACCESSORI_A_METRO_QUADRO = 3,
        GUARNIZIONI = 4
    }
}
