/*
 * Record of twenty-four string fields with no methods, from RagioneSociale and address fields
 * through PicDx, PicSx, Descr1, Descr2, Iban, Swift and AltreInfo2; the constructor empties every
 * one, so no field is null on a new instance.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class FirmInfoObj
{
#region Public Attributes
public string PkId;
public string RagioneSociale;
public string Utilizzatore;
public string Indirizzo;
public string CAP;
public string Citta;
public string Prov;
public string Stato;
public string Tel;
public string Fax;
public string Email;
public string PartIva;
/// <summary>
/// PicDx and PicSx are plain strings like the rest; nothing here loads or checks them, and they
/// start empty.
/// </summary>
public string PicDx;
public string PicSx;
public string Descr1;
public string Descr2;
public string AltreInfo;
public string Cc;
public string Iban;
public string Swift;
public string CodiceFiscale;
public string InfoEtichettaCE;
public string CodiceAssistenza;
public string AltreInfo2;
#endregion
	/// <summary>
	/// Each of the 24 fields is assigned here; a field added above without a line here starts null.
	/// </summary>
	public FirmInfoObj()
	{
        PkId = string.Empty;
        RagioneSociale = string.Empty;
        Utilizzatore = string.Empty;
        Indirizzo = string.Empty;
        CAP = string.Empty;
        Citta = string.Empty;
        Prov = string.Empty;
        Stato = string.Empty;
        Tel = string.Empty;
        Fax = string.Empty;
        Email = string.Empty;
        PartIva = string.Empty;
        PicDx = string.Empty;
        PicSx = string.Empty;
        Descr1 = string.Empty;
        Descr2 = string.Empty;
        AltreInfo = string.Empty;
        Cc = string.Empty;
        Iban = string.Empty;
        Swift = string.Empty;
        CodiceFiscale  = string.Empty;
        InfoEtichettaCE = string.Empty;
        CodiceAssistenza = string.Empty;
        AltreInfo2 = string.Empty;
	}
}
}
