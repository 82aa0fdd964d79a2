/*
 * Keeps one process-wide translation store and current language ID, and resolves message IDs
 * through them. Until InitMLanguage loads a file, the store is empty and every lookup yields "".
 * The desktop build reads LangADV.xml from a Traduzioni folder under the root path. The web build
 * reads it from an FP_OFFER_LANG folder two directory levels above the root path.
 */
using FPOffer;
using System;
using System.IO;

namespace FPOffer.Translator
{
    public static class LanguageTranslate
    {
        private static LangFileAdvanced _segnaposti = new LangFileAdvanced();
        public static string _langID = "it-IT";

        public static void InitMLanguage(string LanguageID)
        {
            try
            {
                _langID = LanguageID;

                // If the file is absent, the previous store stays in place, although the language
                // ID has already changed.
                if (!Program._IS_WEB_APPLICATION)
                {
                    if (File.Exists(Path.Combine(BRISATO.Utility.RootPath, Path.Combine("Traduzioni", "LangADV.xml"))))
                    {
                        _segnaposti = LangFileAdvanced.Deserialize(Path.Combine(BRISATO.Utility.RootPath, Path.Combine("Traduzioni", "LangADV.xml")));
                    }
                }
                else
                {
                      DirectoryInfo di = new DirectoryInfo(BRISATO.Utility.RootPath);
                      string pathLangFile = Path.Combine(di.Parent.Parent.FullName + "//FP_OFFER_LANG", "LangADV.xml");

                      if (File.Exists(pathLangFile))
                      {
                          _segnaposti = LangFileAdvanced.Deserialize(pathLangFile);
                      }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A blank ID returns "" without a lookup. Otherwise the result follows
        /// LangFileAdvanced.GetTraduzione, including its language-prefixed Italian fallback.
        /// </summary>
        public static string LanguageMessage(string ID)
        {
            if (ID.Trim() != "")
            {
                string res = _segnaposti.GetTraduzione(ID, _langID);
                return res;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// When the help file whose extension is LanguageID exists, copies it over the default .chm
        /// name. Exceptions from the copy are caught and ignored.
        /// </summary>
        public static void SettaFileLanguage(string LanguageID)
        {
            try
            {
                string nomeFileChm = "";
                string nomeFileChmLingue = "";

                nomeFileChm =  "FPDealer Help.chm";
                nomeFileChmLingue = "FPDealer Help."  + LanguageID;

                if (File.Exists(BRISATO.Utility.RootPath + @"\" + nomeFileChmLingue))
                {
                    File.Copy(BRISATO.Utility.RootPath + @"\" + nomeFileChmLingue, BRISATO.Utility.RootPath + @"\" + nomeFileChm, true);
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
