using System;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Record di una lista di lavoro (LST, LSA, OPT, GLS, PAN, FIT...) letto dai file della commessa.
    /// </summary>
    public class FPProItemData
    {
        public string id;
        public string barCode;
    }
}
