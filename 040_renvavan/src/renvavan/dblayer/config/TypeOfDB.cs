/*
 * Database engines a configuration can name, numbered 0 to 8, with Unassigned as 9.
 */
namespace renvavan.dblayer.config
{
    public enum TypeOfDB
    {
        MSAccess = 0,
        MySql = 1,
        PostGre = 2,
        Oracle = 3,
        MSSQL = 4,
        Firebird = 5,
        VistaDB = 6,
        FoxPro = 7,
        SQLite = 8,
        Unassigned = 9
    }
}
