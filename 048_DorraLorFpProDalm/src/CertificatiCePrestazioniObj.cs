/*
 * Record of eight string fields with no behavior; the constructor sets each to empty, so Valore,
 * ValoreEstend and UwCalcolato come back as empty text, not null, until assigned, and any numeric
 * use must parse them.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class CertificatiCePrestazioniObj
{
#region Public Attributes
public string PkId;
public string CertificatiCeId;
public string Descrizione;
public string Valore;
public string TipoEstend;
public string ValoreEstend;
public string GuidCode;
public string UwCalcolato;
#endregion
    
    public CertificatiCePrestazioniObj()
    {
        PkId = string.Empty;
        CertificatiCeId = string.Empty;
        Descrizione = string.Empty;
        Valore = string.Empty;
        TipoEstend = string.Empty;
        ValoreEstend = string.Empty;
        GuidCode = string.Empty;
        UwCalcolato = string.Empty;
        
    }
}
}
