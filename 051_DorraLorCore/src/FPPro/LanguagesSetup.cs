using System;

namespace DorraLor.Core.FPPro
{
    /// <summary>
    /// The language FP PRO is set up in (GENERAL/FP_PRO_LANG), as a LanguageSetup value.
    /// </summary>
    public static class LanguagesSetup
    {
        /// <summary>
        /// The setting holds the name or number of the language; anything else reads as ITALIANO.
        /// </summary>
        public static LanguageSetup CurrentFpProLanguage
        {
            get
            {
                LanguageSetup language;
                if (Enum.TryParse(FPProIni.General.LanguageSetup.Trim(), true, out language) && Enum.IsDefined(typeof(LanguageSetup), language))
                    return language;
                return LanguageSetup.ITALIANO;
            }
        }
    }
}
