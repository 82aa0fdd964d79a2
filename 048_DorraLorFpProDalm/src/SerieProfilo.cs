#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
/// <summary>
/// Profile series with its five general correction values.
/// </summary>
public class SerieProfilo
{
#region Public Attributes
public int Id;
public string Serie;
public double CorrezioneRiporto;
public double CorrezioneSottozoccolo;
public double CorrezioneDistanziale;
public double CorrezionePressore;
public double CorrezioneCartellina;
#endregion

	public SerieProfilo()
	{
		Serie = string.Empty;
	}
}
}
