/*
 * A static container whose only member is ACCDATA, a struct with four public fields. Assigning or
 * passing it copies the whole value, so edits to a copy leave the original unchanged.
 */
#region USING DIRECTIVES

using System.Data.OleDb;

#endregion USING DIRECTIVES

namespace DorraLor.FpPro.Dal_m
{
    public static class GruppiStampa
    {
        #region STRUCT DECL

        /// <summary>
        /// Data required for the accessories text files
        /// </summary>
        public struct ACCDATA
        {
            public string marca;
            public string serie;
            public string codice;
            public int arrotonda;
        }

        #endregion STRUCT DECL
    }
}
