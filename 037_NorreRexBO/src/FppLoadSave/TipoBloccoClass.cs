/*
 * Data holder for a numeric id and a block type string, both set by the constructor.
 */
namespace NorreRex.BO.FppLoadSave
{
    public class TipoBloccoClass
    {
        public long Id { get; set; }

        public string TipoBlocco { get; set; }

        public TipoBloccoClass(long _Id, string _TipoBlocco)
        {
            Id = _Id;
            TipoBlocco = _TipoBlocco;
        }
    }
}
