/*
 * Holder of NumCertificato and Laboratorio as strings, both set to the empty string by the
 * constructor.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class GetJobCeObj
{
#region Public Attributes
public string NumCertificato;
public string Laboratorio;
#endregion
    
    public GetJobCeObj()
    {
        NumCertificato = string.Empty;
        Laboratorio = string.Empty;
    }
}
}
