/*
 * Holder of IdPers and RagSoc as strings, both empty rather than null after construction.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class GetPersonJobObj
{
#region Public Attributes
public string IdPers;
public string RagSoc;

#endregion
    
    public GetPersonJobObj()
    {
        IdPers = string.Empty;
        RagSoc = string.Empty;
    }
}
}
