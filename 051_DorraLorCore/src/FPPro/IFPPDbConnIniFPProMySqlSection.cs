/*
 * Exposes a readable and writable connection string for a settings section.
 */
using System.Data.SqlClient;


namespace DorraLor.Core.FPPro
{
    public interface IFPPDbConnIniFPProMySqlSection
    {
        string ConnectionString { get; set; }
    }
}
