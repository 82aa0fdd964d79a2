/*
 * Holder of five string fields, with ModelloDichiarazione and ModelloDichiarazioneDop side by
 * side; the constructor empties each, so none is null on creation.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class NormeMarcaturaCeObj
{
#region Public Attributes
public string PkId;
public string ModelloDichiarazione;
public string Aoc;
public string ModelloDichiarazioneDop;
public string Norma;
#endregion
    
    public NormeMarcaturaCeObj()
    {
        PkId = string.Empty;
        ModelloDichiarazione = string.Empty;
        Aoc = string.Empty;
        ModelloDichiarazioneDop = string.Empty;
        Norma = string.Empty;
    }
}
}
