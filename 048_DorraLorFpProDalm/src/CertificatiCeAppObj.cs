/*
 * Holder of three string fields, PkId, IdCert and App, each set to the empty string by the
 * constructor.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class CertificatiCeAppObj
{
#region Public Attributes
public string PkId;
public string IdCert;
public string App;
#endregion
    
    public CertificatiCeAppObj()
    {
        PkId = string.Empty;
        IdCert = string.Empty;
        App = string.Empty;
    }
}
}
