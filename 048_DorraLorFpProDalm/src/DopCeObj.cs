/*
 * Holder of two string fields, Anno and ProgressivoCertPrest, both empty rather than null after
 * construction.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class DopCeObj
{
#region Public Attributes
public string Anno;
public string ProgressivoCertPrest;
#endregion
    
    public DopCeObj()
    {
        Anno = string.Empty;
        ProgressivoCertPrest = string.Empty;
    }
}
}
