/*
 * Record of thirteen string fields with no methods, all emptied by the constructor; even
 * Obbligatorio, DichiaraCe, Porta and Finestra are text, so any test on them is a string
 * comparison against whatever values callers store.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class ProvaIttObj
{
#region Public Attributes
public string PkId;
public string IdDescr;
public string Descr;
public string Immagine;
public string TipoEstend;
public string ValEstend;
/// <summary>
/// UwCalcolato also appears on CertificatiCePrestazioniObj, again as a string.
/// </summary>
public string UwCalcolato;
public string Codice;
public string Obbligatorio;
public string DichiaraCe;
public string NPD;
public string Porta;
public string Finestra;
#endregion
    
    public ProvaIttObj()
    {
        PkId = string.Empty;
        IdDescr = string.Empty;
        Descr = string.Empty;
        Immagine = string.Empty;
        TipoEstend = string.Empty;
        ValEstend = string.Empty;
        UwCalcolato = string.Empty;
        Codice = string.Empty;
        Obbligatorio = string.Empty;
        DichiaraCe = string.Empty;
        NPD = string.Empty;
        Porta = string.Empty;
        Finestra = string.Empty;
    }
}
}
