/*
 * Record of nine string fields with no methods; the constructor empties each, so DataCreazione is
 * also text, not a DateTime, and holds an empty string on a new instance.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class GetJobCeInfoObj
{
#region Public Attributes
public string DataCreazione;
public string NumCertificato;
public string Laboratorio;
public string TipoApertura;
public string Voce;
public string Label;
public string StatoCommStrId;
public string Fpc;
public string Descrizione;

#endregion
    
    public GetJobCeInfoObj()
    {
        DataCreazione = string.Empty;
        NumCertificato = string.Empty;
        Laboratorio = string.Empty;
        TipoApertura = string.Empty;
        Voce = string.Empty;
        Label = string.Empty;
        StatoCommStrId = string.Empty;
        Fpc = string.Empty;
        Descrizione = string.Empty;
    }
}
}
