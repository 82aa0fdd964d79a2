/*
 * Record of twenty-five string fields with no methods, holding Prezzo, the NumeroPorte,
 * NumeroFinestre and NumeroJoint counts and the three Serie fields as text. The constructor
 * empties twenty-two of them; Quantita, Larghezza and Altezza are not assigned there and start
 * null, so code reading them must allow for null as well as empty.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class StatoCommesseStruttureObj
{
#region Public Attributes
public string PkId;
public string StatoCommesseId;
public string Label;
/// <summary>
/// Prezzo and the counts below are text; arithmetic needs parsing, and the empty string of a fresh
/// instance does not parse as a number.
/// </summary>
public string Prezzo;
public string NumeroPorte;
public string NumeroFinestre;
public string NumeroJoint;
public string SerieProfili;
public string SeriePannelli;
public string SerieVetri;
public string TipoStruttura;
public string StrOrigine;
public string NumCertificato;
public string Laboratorio;
public string TipoApertura;
public string Voce;
public string TipoAperturaCertificato;
public string Descrizione;
public string Fpc;
public string FlussoProduttivo;
public string Ubicazione;
/// <summary>
/// Label of the element in the job's IFC model, as "#" followed by the entity label.
/// </summary>
public string IfcID;
/// <summary>
/// Quantity and size stored by UpdateVoceInfoStruttura; read by GetVoceInfoStruttura only.
/// </summary>
public string Quantita;
public string Larghezza;
public string Altezza;
#endregion
	/// <summary>
	/// Lists every field down to IfcID; a field declared after it gets no default here, as the last
	/// three show.
	/// </summary>
	public StatoCommesseStruttureObj()
	{
        PkId = string.Empty;
        StatoCommesseId = string.Empty;
        Label = string.Empty;
        Prezzo = string.Empty;
        NumeroPorte = string.Empty;
        NumeroFinestre = string.Empty;
        NumeroJoint = string.Empty;
        SerieProfili = string.Empty;
        SeriePannelli = string.Empty;
        SerieVetri = string.Empty;
        TipoStruttura = string.Empty;
        StrOrigine = string.Empty;
        NumCertificato = string.Empty;
        Laboratorio = string.Empty;
        TipoApertura = string.Empty;
        Voce = string.Empty;
        TipoAperturaCertificato = string.Empty;
        Descrizione = string.Empty;
        Fpc = string.Empty;
        FlussoProduttivo = string.Empty;
        Ubicazione = string.Empty;
        IfcID = string.Empty;
	}
}
}
