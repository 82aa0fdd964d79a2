/*
 * Data holder of six string fields with no behavior; the constructor sets each one to the empty
 * string, so a fresh instance can be read with string methods without null checks.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class CertifInfoObj
{
#region Public Attributes
public string TipoApertura;
public string Marca;
public string Serie;
public string DescrUso;
public string DirettivaRiferimento;
public string StatoCommesseStruttureId;
#endregion
    
    public CertifInfoObj()
    {
        TipoApertura = string.Empty;
        Marca = string.Empty;
        Serie = string.Empty;
        DescrUso = string.Empty;
        DirettivaRiferimento = string.Empty;
        StatoCommesseStruttureId = string.Empty;
    }
}
}
