namespace FpBIM.ViewModel
{
    /// <summary>
    /// Tipo di database (FPProIni.System.DbType): 1 è MySQL.
    /// </summary>
    public enum EnumDbType
    {
        EDT_MySql = 1
    }
}
