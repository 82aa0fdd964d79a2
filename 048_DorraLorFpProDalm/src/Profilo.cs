#region Using directives
using System.Collections.Generic;
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
/// <summary>
/// Profile of a series with the special corrections assigned to it.
/// </summary>
public class Profilo
{
#region Public Attributes
public int Id;
public string Codice;
public ICollection<CorrezioneProfilo> CorrezioneProfili;
#endregion

	public Profilo()
	{
		Codice = string.Empty;
		CorrezioneProfili = new List<CorrezioneProfilo>();
	}
}
}
