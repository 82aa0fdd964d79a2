#region Using directives
using BrareRel;
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
/// <summary>
/// Special correction of a profile: its kind, value and the aesthetic line it applies to (null
/// for the default line).
/// </summary>
public class CorrezioneProfilo
{
#region Public Attributes
public int Id;
public ElementType Tipo;
public double Correzione;
public LineaEsteticaProfilo LineaEsteticaProfilo;
#endregion
}
}
