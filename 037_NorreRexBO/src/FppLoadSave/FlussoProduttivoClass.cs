/*
 * Plain data holder pairing a code with its description text.
 */
namespace NorreRex.BO.FppLoadSave
{
    public class FlussoProduttivoClass
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
