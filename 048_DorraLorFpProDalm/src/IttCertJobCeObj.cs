/*
 * Holder of four string fields, IdDescr, Porta, Finestra and Codice; the constructor sets each to
 * the empty string, so none starts null.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class IttCertJobCeObj
{
#region Public Attributes
public string IdDescr;
public string Porta;
public string Finestra;
public string Codice;
#endregion
    
    public IttCertJobCeObj()
    {
        IdDescr = string.Empty;
        Porta = string.Empty;
        Finestra = string.Empty;
        Codice = string.Empty;
    }
}
}
