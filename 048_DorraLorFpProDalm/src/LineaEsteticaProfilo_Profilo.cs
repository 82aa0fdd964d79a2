#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
/// <summary>
/// Link of an aesthetic line to a profile; one line of the profile is the principal one.
/// </summary>
public class LineaEsteticaProfilo_Profilo
{
#region Public Attributes
public int IdProfilo;
public int IdLineaEstetica;
public bool IsLineaEsteticaPrincipale;
#endregion
}
}
