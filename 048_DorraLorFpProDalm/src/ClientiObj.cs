/*
 * Record of twenty-six string fields with no methods; the constructor gives each one the empty
 * string, so a fresh instance can be read field by field without null checks.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class ClientiObj
{
#region Public Attributes
public string PkId;
public string ConfigPrevId;
public string RagSoc;
public string Riferimento;
public string Indirizzo;
public string CAP;
public string Citta;
public string Prov;
public string Stato;
public string Tel;
public string Fax;
public string PartIva;
public string Pagamento;
public string BancaAppoggio;
public string CodFiscale;
public string CodPagamento;
/// <summary>
/// Sconto is text like the rest; arithmetic on it needs parsing first, and a new instance gives an
/// empty string, which does not parse as a number.
/// </summary>
public string Sconto;
public string CodBanca;
public string Note;
public string ConfigPrev;
public string Codice;
public string Cell;
public string Titolo;
public string E_Mail;
public string Abi;
public string Cab;
#endregion
	/// <summary>
	/// Each of the 26 fields is set here; keep this list in step with the fields above, since a
	/// field left out would start null.
	/// </summary>
	public ClientiObj()
	{
        PkId = string.Empty;
        ConfigPrevId = string.Empty;
        RagSoc = string.Empty;
        Riferimento = string.Empty;
        Indirizzo = string.Empty;
        CAP = string.Empty;
        Citta = string.Empty;
        Prov = string.Empty;
        Stato = string.Empty;
        Tel = string.Empty;
        Fax = string.Empty;
        PartIva = string.Empty;
        Pagamento = string.Empty;
        BancaAppoggio = string.Empty;
        CodFiscale = string.Empty;
        CodPagamento = string.Empty;
        Sconto = string.Empty;
        CodBanca = string.Empty;
        Note = string.Empty;
        ConfigPrev = string.Empty;
        Codice = string.Empty;
        Cell = string.Empty;
        Titolo = string.Empty;
        E_Mail = string.Empty;
        Abi = string.Empty;
        Cab = string.Empty;
	}
}
}
