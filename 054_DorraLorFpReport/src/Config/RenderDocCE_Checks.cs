/*
 * Holds keys for check options; unlike most key classes here, each value is mixed-case text that
 * differs from its upper-case constant name, so stored settings carry the value's spelling.
 */
namespace DorraLor.FpReport.Config
{
    public static class RenderDocCE_Checks
    {
        public const string CHECK_MENUDOCUMENTCE = "CheckMenuDocumentCE";
        public const string CHECK_DOCACCOMPAGNAMENTO = "CheckDocAccompagnamento";
        public const string CHECK_DOCCEVOCE = "CheckDocCEVoce";
        public const string CHECK_DOCCESTRUTTURA = "CheckDocCEStruttura";
        public const string CHECK_ETICMINIMA = "CheckEticMinima";
        public const string CHECK_DICPRESTAZIONE = "CheckDicPrestazione";
        public const string CHECK_ISTRUSOMAN = "CheckIstrUsoMan";
        public const string CHECK_MATRICOLE = "CheckMatricole";
        public const string CHECK_DICASSSOSTPER = "CheckDicAssSostPer";
    }
}
