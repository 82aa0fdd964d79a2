/*
 * Exposes a few FP PRO document settings (CE certificate options, the estimate logo, and the
 * general logo and label entries) as one lazily created instance seen through three section
 * interfaces. Each property reads or writes one key of one INI section through the base Ini's
 * GetString and SetString, and this class holds no setting values of its own. The interface
 * members are implemented explicitly, so callers reach them through the static CertificatiCE,
 * Estimate and General properties.
 */
using DorraLor.Core.IO;
using System.IO;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// Impostazioni dei documenti di FP PRO (certificati CE, preventivo, logo), lette da FppDb.Ini
    /// nella cartella START_PATH di FP_PRO.INI.
    /// </summary>
    public class FPDbIni : Ini, IFPProDbIniCertCESection, IFPProDbIniEstimateSection, IFPProDbIniGeneralSection
    {
        public const string FileName = "FppDb.Ini";

        private const string NO = "NO";
        private const string YES = "YES";

        private static FPDbIni _instance;
        public static FPDbIni Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The instance is built once, on first access, from the StartPath known at
                    // that moment. A null StartPath leaves just the bare file name, and later
                    // changes to StartPath do not move the instance.
                    _instance = new FPDbIni(Path.Combine(FPProIni.System.StartPath ?? string.Empty, FileName));
                }
                return _instance;
            }
        }

        /// <summary>
        /// All three section views return the same object, so a value set through one view is read
        /// back through the same file by the others.
        /// </summary>
        public static IFPProDbIniCertCESection CertificatiCE
        {
            get { return Instance; }
        }

        public static IFPProDbIniEstimateSection Estimate
        {
            get { return Instance; }
        }

        public static IFPProDbIniGeneralSection General
        {
            get { return Instance; }
        }

        private FPDbIni(string SourceFileName) : base(SourceFileName)
        { }

        bool IFPProDbIniCertCESection.ChooseCeLang
        {
            // Only the exact text YES reads as true, because the string comparison is
            // case-sensitive, so "yes" or "Yes" read as false. Writing always stores YES or NO.
            get { return GetString("CERTIFICATI_CE", "CHOOSE_CE_LANG", NO) == YES; }
            set { SetString("CERTIFICATI_CE", "CHOOSE_CE_LANG", value ? YES : NO); }
        }

        string IFPProDbIniCertCESection.EticCE
        {
            get { return GetString("CERTIFICATI_CE", "ETIC_CE"); }
            set { SetString("CERTIFICATI_CE", "ETIC_CE", value); }
        }

        string IFPProDbIniEstimateSection.TempLogo
        {
            get { return GetString("ESTIMATE", "TEMP_LOGO"); }
            set { SetString("ESTIMATE", "TEMP_LOGO", value); }
        }

        string IFPProDbIniGeneralSection.LogoPersonal
        {
            // Unlike the other text keys, this one is read with NO as the third argument to
            // GetString.
            get { return GetString("GENERAL", "LOGO_PERSONAL", NO); }
            set { SetString("GENERAL", "LOGO_PERSONAL", value); }
        }

        string IFPProDbIniGeneralSection.LogoPos
        {
            get { return GetString("GENERAL", "LOGO_POS"); }
            set { SetString("GENERAL", "LOGO_POS", value); }
        }

        string IFPProDbIniGeneralSection.EtichettaAnfit
        {
            get { return GetString("GENERAL", "ETICHETTA_ANFIT"); }
            set { SetString("GENERAL", "ETICHETTA_ANFIT", value); }
        }

        string IFPProDbIniGeneralSection.AnfitUrl
        {
            get { return GetString("GENERAL", "ANFIT_URL"); }
            set { SetString("GENERAL", "ANFIT_URL", value); }
        }
    }
}
