using System.Collections.Generic;

namespace FpBIM.Model
{
    /// <summary>
    /// Informazioni dell'elemento IFC selezionato, per voce (MISURE: "larghezza x altezza", TIPO).
    /// </summary>
    public class ItemInfo
    {
        public Dictionary<IdItemsTitle, string> ListItemsInfo { get; set; } = new Dictionary<IdItemsTitle, string>();
    }
}
