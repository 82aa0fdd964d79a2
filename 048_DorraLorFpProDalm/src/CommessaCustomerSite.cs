/*
 * Record of twenty-one string fields with no methods: name, address and contact fields, a second
 * name and address group with the Cantiere suffix, then ZonaClima and GradiGiorno; the constructor
 * empties all of them.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class CommessaCustomerSite
{
#region Public Attributes
public string Codice;
public string RagioneSociale;
public string Indirizzo;
public string CAP;
public string Citta;
public string Prov;
public string Stato;
public string Tel;
public string Fax;
public string Cell;
public string Email;
public string PartIva;
public string CodFiscale;
public string RagioneSocialeCantiere;
public string IndirizzoCantiere;
public string CAPCantiere;
public string CittaCantiere;
public string ProvCantiere;
public string StatoCantiere;
public string ZonaClima;
/// <summary>
/// GradiGiorno is stored as text; a fresh instance holds an empty string, which numeric parsing
/// rejects, so callers must handle that case.
/// </summary>
public string GradiGiorno;
#endregion
    public CommessaCustomerSite()
    {
        Codice = string.Empty;
        RagioneSociale = string.Empty;
        Indirizzo = string.Empty;
        CAP = string.Empty;
        Citta = string.Empty;
        Prov = string.Empty;
        Stato = string.Empty;
        Tel = string.Empty;
        Fax = string.Empty;
        Cell = string.Empty;
        Email = string.Empty;
        PartIva = string.Empty;
        CodFiscale = string.Empty;
        RagioneSocialeCantiere = string.Empty;
        IndirizzoCantiere = string.Empty;
        CAPCantiere = string.Empty;
        CittaCantiere = string.Empty;
        ProvCantiere = string.Empty;
        StatoCantiere = string.Empty;
        ZonaClima = string.Empty;
        GradiGiorno = string.Empty;
    }
}
}
