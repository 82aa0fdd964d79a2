using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace renvavan.teltador.global
{
    public static class Language
    {
        /// <summary>
        /// The first line of this file holds the culture name, for example "en-US"; without it the
        /// language is Italian.
        /// </summary>
        private static string patFileIdCulture = Application.StartupPath + "\\Language\\CurrentLanguage.ini";
        private static LangFile lang;
        private static LangFile itFile;

        /// <summary>
        /// Return the id of current culture
        /// </summary>
        /// <returns>real culture of environment example: it-IT en-EN</returns>
        private static string getCurrentIdLanguage()
        {
            // Used when the file is missing, empty or unreadable.
            string IdLang = "it-IT";

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(patFileIdCulture);
                if (sr != null)
                {
                    string line = sr.ReadLine();
                    if (line != null) IdLang = line;
                }
            }
            catch (Exception ex) { }
            finally
            {
                if (sr != null) sr.Close();
            }

            return IdLang;

        }

        /// <summary>
        /// Return the current culture of the user
        /// </summary>
        public static CultureInfo getCurrentCulture()
        {
            CultureInfo curCulture = new CultureInfo(getCurrentIdLanguage());
            return curCulture;
        }

        /// <summary>
        /// retrieve the traduction of a message using the text itself.
        /// If the current language is not italian, the italian localication file is used
        /// in order to obtain the id and then the correct traduction. 
        /// if the id of the text isn't find in the .loc italian file, the id of the new
        /// message is generated and then the id is foundable in .loc file.
        /// </summary>
        /// <param name="toTrad">message to translate</param>
        /// <returns>translated message</returns>
        public static string getSmartTradById(string toTrad)
        {
            string risultato = "";

            try
            {
                if (lang == null)
                {
                    string idLang = getCurrentIdLanguage();
                    lang = new LangFile(idLang);
                }

                // Italian is the base: Italian text is returned as is, other languages look up the
                // Italian text's id and translate by it.
                if (!getCurrentIdLanguage().Equals("it-IT", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (itFile == null) itFile = new LangFile("it-IT");
                    string id = itFile.getIDByTraduction(toTrad);
                    risultato = lang.getTraductionById(id, toTrad);

                    // For an unknown text, an id is added to the Italian file and a placeholder
                    // "<language>_<text>" to the current one, both saved, and the Italian text is
                    // returned.
                    if (risultato.Equals("NOT DEFINED"))
                    {
                        string newId = itFile.addNewTraductionPair(toTrad);
                        itFile.save();
                        if (!lang.Equals(itFile))
                        {
                            if (!lang.Dictionary.ContainsKey(newId))
                            {
                                lang.Dictionary.Add(newId, lang.IdLanguage + "_" + toTrad);
                                lang.save();
                            }
                        }
                        risultato = toTrad;

                    }
                }
                else
                    risultato = toTrad;

            }
            catch (Exception ex) { }

            // On any error the result is an empty string, not the input text.
            return risultato;


        }

        /// <summary>
        /// The language file is loaded once and kept; later changes to the language file need
        /// refreshLang.
        /// </summary>
        public static string getTradById(string id, string defaultMessage)
        {
            if (lang == null)
            {
                string idLang = getCurrentIdLanguage();
                lang = new LangFile(idLang);
            }

            return lang.getTraductionById(id, defaultMessage);
        }

        /// <summary>
        /// Refresh the in-memory dictionary searching for the correct localization file. Useful in different environment.
        /// </summary>
        public static void refreshLang()
        {
            string idLang = getCurrentIdLanguage();
            // Only the part before "-" is kept, so "en-US" loads the language file for "en".
            string[] idLangs = idLang.Split(new char[] { '-' });
            lang = new LangFile(idLangs[0]);
        }

    }
}
