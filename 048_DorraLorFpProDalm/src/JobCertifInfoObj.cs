/*
 * Record of five string fields, including StatoCommesseStruttureId and TipoAperturaCertificato,
 * with no methods; the constructor sets all five to the empty string, so a new instance carries no
 * nulls.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class JobCertifInfoObj
{
#region Public Attributes
public string PkId;
public string StatoCommesseStruttureId;
public string NumCertificato;
public string Laboratorio;
public string TipoAperturaCertificato;
#endregion
    
    public JobCertifInfoObj()
    {
        PkId = string.Empty;
        StatoCommesseStruttureId = string.Empty;
        NumCertificato = string.Empty;
        Laboratorio = string.Empty;
        TipoAperturaCertificato = string.Empty;
    }
}
}
