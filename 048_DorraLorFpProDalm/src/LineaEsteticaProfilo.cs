/*
 * Holds one aesthetic line, which CorrezioneProfilo refers to; the constructor starts its text
 * fields as empty strings instead of null.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
/// <summary>
/// Aesthetic line of a profile.
/// </summary>
public class LineaEsteticaProfilo
{
#region Public Attributes
/// <summary>
/// The constructor does not set Id, so it stays 0.
/// </summary>
public int Id;
public string LineaEstetica;
public string GUID;
#endregion

	public LineaEsteticaProfilo()
	{
		LineaEstetica = string.Empty;
		GUID = string.Empty;
	}
}
}
