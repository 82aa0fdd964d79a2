#region USING DIRECTIVES

using System.Web;

#endregion USING DIRECTIVES

namespace DorraLor.FpPro.Dal_m
{
    public static class Constants
    {
        public const string LOG_FILE = "FpDal_m";
        /// <summary>
        /// Provider invariant names as used with DbProviderFactories; the text must match the
        /// registered name exactly or the factory lookup fails.
        /// </summary>
        public const string DBTYPE_MySqlClient = "MySql.Data.MySqlClient";
        public const string DBTYPE_OleDb = "System.Data.OleDb";
    }

    #region ENUMS

    /// <summary>
    /// Indicates the serie type of the @serie table
    /// </summary>
    public enum DalSerieType
    {
        /// <summary>
        /// Minus one marks the absence of a series type, distinct from the three real ones.
        /// </summary>
        FPPDAL_EMPTY = -1,
        FPPDAL_PROFILE = 1,        
        FPPDAL_PANEL = 2,
        FPPDAL_GLASS = 3,
        /// <summary>
        /// Base accessory profile of a compound: its series, code and description are read like
        /// those of a profile.
        /// </summary>
        BaseAccessory = 4
    }

    #endregion ENUMS
}
