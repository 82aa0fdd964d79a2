/*
 * Declares four settings-section contracts, each made of readable and writable string or bool
 * properties. The interfaces fix only names and types. The implementing classes decide where the
 * values are read from and stored.
 */
using System.Data.SqlClient;

namespace DorraLor.Core.FPPro
{
    public interface IFPProDbIniCertCESection
    {
        bool ChooseCeLang { get; set; }

        string EticCE { get; set; }
    }
    public interface IFPProDbIniEstimateSection
    {
        string TempLogo { get; set; }
    }

    public interface IFPProDbIniGeneralSection
    {
        string LogoPersonal { get; set; }

        string LogoPos { get; set; }

        string EtichettaAnfit { get; set; }

        /// <summary>
        /// Address of the ANFIT label service (GENERAL / ANFIT_URL).
        /// </summary>
        string AnfitUrl { get; set; }
    }

    public interface IFPPDbConnIniFPProSection
    {
        string ConnectionString { get; set; }
    }
}
