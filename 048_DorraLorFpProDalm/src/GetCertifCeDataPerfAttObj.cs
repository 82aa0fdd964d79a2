/*
 * Record of twelve string fields with no methods, all set to the empty string by the constructor;
 * its field names overlap those of CertificatiCeObj and CertifInfoObj, but no code here copies
 * between them.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class GetCertifCeDataPerfAttObj
{
#region Public Attributes
public string DescrUso;
/// <summary>
/// Spelled AOC1 here but AoC1 in CertificatiCeObj, so mapping by name must match that case.
/// </summary>
public string AOC1;
public string Laboratorio;
public string NumCertificato;
public string NumIdentif;
public string NumeroCertificatoCe;
public string NomeCertificatore;
public string TipoApertura;
public string Marca;
public string Serie;
public string DirettivaRiferimento;
public string StatoCommesseStruttureId;
#endregion
    
    public GetCertifCeDataPerfAttObj()
    {
        DescrUso = string.Empty;
        AOC1 = string.Empty;
        Laboratorio = string.Empty;
        NumCertificato = string.Empty;
        NumIdentif = string.Empty;
        NumeroCertificatoCe = string.Empty;
        NomeCertificatore = string.Empty;
        TipoApertura = string.Empty;
        Marca = string.Empty;
        Serie = string.Empty;
        DirettivaRiferimento = string.Empty;
        StatoCommesseStruttureId = string.Empty;
    }
}
}
