namespace FPOffer.DATA_EXCHANGE
{
    /// <summary>
    /// Company data, texts and logo placement that XML_TO_DATASET reads from a MIVEMEX offer
    /// (Ditta and OTHER_DATA tables) and TemplateReport takes in place of the reportmodel values.
    /// </summary>
    public static class ReportModel_DatiDitta_FromMivemex
    {
        public static string _DatiDittaRTF = "";
        public static string _CompanyRTF = "";
        public static byte[] _CompanyImage = null;
        public static string _CondzioniGeneraliDiVenditaRTF = "";
        public static string _TestoInRTF = "";
        public static string _TestoFiRTF = "";

        public static byte[] _LogoSCF = null;
        public static byte[] _LogoSCB = null;
        public static byte[] _LogoSP = null;

        public static bool ShowLogoSCF = false;
        public static float LogoWidthSCF = 0;
        public static float LogoHeightSCF = 0;
        public static float LogoLocationXSCF = 0;
        public static float LogoLocationYSCF = 0;

        public static bool ShowLogoSCB = false;
        public static float LogoWidthSCB = 0;
        public static float LogoHeightSCB = 0;
        public static float LogoLocationXSCB = 0;
        public static float LogoLocationYSCB = 0;

        public static bool ShowLogoSP = false;
        public static float LogoWidthSP = 0;
        public static float LogoHeightSP = 0;
        public static float LogoLocationXSP = 0;
        public static float LogoLocationYSP = 0;
    }
}
