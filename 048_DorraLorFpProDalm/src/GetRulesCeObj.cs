/*
 * Holder of three string fields, NumeroAnte, DoorWin and ModelloDichiarazione, each set to the
 * empty string when an instance is created.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class GetRulesCeObj
{
#region Public Attributes
public string NumeroAnte;
public string DoorWin;
public string ModelloDichiarazione;
#endregion
    
    public GetRulesCeObj()
    {
        NumeroAnte = string.Empty;
        DoorWin = string.Empty;
        ModelloDichiarazione = string.Empty;
    }
}
}
