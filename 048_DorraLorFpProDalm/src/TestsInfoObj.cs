/*
 * Holder of three strings and the int VieneDaCe; the constructor empties the strings and sets
 * VieneDaCe to 0.
 */
#region Using directives
using DorraLor.FpPro.Dal_m;
#endregion

namespace DorraLor.FpPro.Dal_m
{
public class TestsInfoObj
{
#region Public Attributes
public string IdDescr;
public string Valore;
public string IdProvaItt;
public int VieneDaCe;
#endregion
    public TestsInfoObj()
    {
        IdDescr = string.Empty;
        Valore = string.Empty;
        IdProvaItt = string.Empty;
        VieneDaCe = 0;
    }
    
}
}
