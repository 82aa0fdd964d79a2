/*
 * Holds one string constant, FS, whose value repeats its name.
 */
#region USING DIRECTIVES

using System.Data.SqlClient;

#endregion USING DIRECTIVES

namespace DorraLor.FpPro.Dal_m
{
    public static class TabValCEValues
    {
        public const string FS = "FS";
    }
}
