/*
 * Flat record of twenty-five string fields with no behavior of its own; every value, including
 * DimL, DimH, NumeroAnte and Obsoleto, is carried as text. The constructor empties each field, so
 * a new instance holds no null until a caller assigns one.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class CertificatiCeObj
{
#region Public Attributes
public string PkId;
public string TipoApertura;
public string Marca;
public string Serie;
public string DescrUso;
public string DirettivaRiferimento;
public string ModelloEtichetta;
public string ModelloEtichettaMini;
public string Prm;
public string NumeroAnte;
public string Pdf;
public string Notes;
public string Laboratorio;
public string NumCertificato;
/// <summary>
/// DimL and DimH are text like every other field; a caller needing numbers must parse them, and the
/// empty string of a fresh instance does not parse.
/// </summary>
public string DimL;
public string DimH;
public string CertifPdf;
public string NumIdentif;
public string AoC1;
public string AnnoNorma;
public string DoorWin;
public string Materiale;
public string Obsoleto;
public string NomeCertificatore;
public string NumeroCertificatoCe;

#endregion
    
    /// <summary>
    /// All 25 fields are set here; a field added above without a matching line here would start as
    /// null instead.
    /// </summary>
    public CertificatiCeObj()
    {
        PkId = string.Empty;
        TipoApertura = string.Empty;
        Marca = string.Empty;
        Serie = string.Empty;
        DescrUso = string.Empty;
        DirettivaRiferimento = string.Empty;
        ModelloEtichetta = string.Empty;
        ModelloEtichettaMini = string.Empty;
        Prm = string.Empty;
        NumeroAnte = string.Empty;
        Pdf = string.Empty;
        Notes = string.Empty;
        Laboratorio = string.Empty;
        NumCertificato = string.Empty;
        DimL = string.Empty;
        DimH = string.Empty;
        CertifPdf = string.Empty;
        NumIdentif = string.Empty;
        AoC1 = string.Empty;
        AnnoNorma = string.Empty;
        DoorWin = string.Empty;
        Materiale = string.Empty;
        Obsoleto = string.Empty;
        NomeCertificatore = string.Empty;
        NumeroCertificatoCe = string.Empty;
        
    }
}
}
