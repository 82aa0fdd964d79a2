/*
 * Record of five string fields with no methods, all emptied by the constructor; VieneDaCe is a
 * string here but an int in TestsInfoObj, so copying between the two needs a conversion.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class StatoCommesseStruttureValCeObj
{
#region Public Attributes
public string PkId;
public string StatoCommesseStrutture;
public string IdProvaItt;
public string Valore;
public string VieneDaCe;
#endregion
    
    public StatoCommesseStruttureValCeObj()
    {
        PkId = string.Empty;
        StatoCommesseStrutture = string.Empty; 
        IdProvaItt = string.Empty;
        Valore = string.Empty;
        VieneDaCe = string.Empty;
    }
}
}
