/*
 * Loads translated texts from two key/text files into one shared dictionary the first time the
 * class is used, and answers lookups that fall back to the key itself when no text is found. A
 * language switch rebuilds that dictionary from the files with the chosen extension. Control
 * captions, fitting-unit labels and profile-use labels all go through the same lookup; profile-use
 * labels first map a profile code to a label key through a fixed table. Texts can carry %NAME%
 * markers, which are filled with other entries' translations, or % markers, which are turned into
 * numbered String.Format placeholders.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.IO;
using System.Windows.Forms;
using FppLogManager;
using DorraLor.Core.FPPro;

namespace FppTranslator
{
    /// <summary>
    /// Fixed table from profile codes to label keys; the keys are then looked up in the translation
    /// dictionary. Codes are matched exactly and case-sensitively. Several codes may share one
    /// label key, as 8149, 8150 and 8160 do, but each code may appear only once, because Add throws
    /// on a repeated key when the constructor runs.
    /// </summary>
    public class ProfileUseLabels : Dictionary<string, string> {

        public ProfileUseLabels() {

            Add("8050", "TELAIO");//FP_CV_TELAIO
            Add("8060", "MONTANTE_2");//FP_CV_MONTANTE_2
            Add("8070", "TRAVERSO_2");//FP_CV_TRAVERSO_2
            Add("8080", "CAMBIO_BATTUTA_2");
            Add("8090", "APRIBILE");
            Add("8100", "APRIBILE_SCORREVOLE");//FP_CV_APRIBILE_SCORREVOLE
            Add("8110", "FASCIA");
            Add("8120", "ZOCCOLO");//FP_CV_ZOCCOLO
            Add("8130", "SOGLIA_2");
            Add("8149", "RIPORTO_CENTRALE");
            Add("8180", "FERMAVETRO");
            Add("8150", "RIPORTO_CENTRALE");
            Add("8160", "RIPORTO_CENTRALE");
            Add("8170", "PROFILO_MULTIUSO");
            Add("8190", "COMPENSATORE");
            Add("8210", "INCROCIO_SORMONTO_ANTE_SCORREVOLI");
            Add("8270", "FERMAPANNELLO");
            Add("8280", "GUIDA");
            Add("8240", "ANTA_PER_BILICO");
            Add("8260", "SOTTO_ZOCCOLO_2");
            Add("8290", "CASSONETTO_3");
            Add("8300", "OVALINA_O_DOGA");
            Add("8370", "PRESSORE");
            Add("8380", "CARTELLINA");
            Add("8510", "CM_VETRO");//FP_CM_VETRIFORMLAT
            Add("8781", "CM_COPRIFILO");//FP_CM_COPRIFILO
            Add("8782", "CM_COMPENSATORE_TELAIO");//FP_CM_COMPENSATORE
            Add("8784", "CM_GUIDA_TAPP_SX");//FP_CM_GTA_SX
            Add("8785", "CM_GUIDA_TAPP_DX");//FP_CM_GTA_DX
            Add("8786", "CM_GUIDA_TAPP_CT");//FP_CM_GTA_CENTRO
        }

    }

    public static class FppTranslatorMsg 
    {

        /// <summary>
        /// Maps a fitting-type code to its translated unit label. Only FT_PIECE, FT_ML, FT_MQ and
        /// FT_GASKET have a case, so FT_PROFILE, FT_GLASS, FT_PANEL or any other value returns an
        /// empty string. A key missing from the files comes back as the key text itself, for
        /// example "GUARNIZIONI".
        /// </summary>
        public static string TranlastorFitUM(short Type)
        {
            string label = "";
            switch (Type)
            {
                case Constants.FT_PIECE:
                    label = FppTranslatorMsg.GetValue("ACCESSORI_A_PEZZO");
                    break;
                case Constants.FT_ML:
                    label = FppTranslatorMsg.GetValue("ACCESSORI_A_METRO_LINEARE");
                    break;
                case Constants.FT_MQ :
                    label = FppTranslatorMsg.GetValue("ACCESSORI_A_METRO_QUADRO");
                    break;
                case Constants.FT_GASKET :
                    label = FppTranslatorMsg.GetValue("GUARNIZIONI");
                    break;
            }
            return label;
        }

        /// <summary>
        /// Scratch holder for the ID and text parsed from one line of a language file; only m_ID
        /// and m_Text are read back when filling the dictionary.
        /// </summary>
        private class CMessageByID
        {
            public string m_ID;
            public string m_Text;

            public CMessageByID(string ID, string Text)
            {
                m_ID = ID;
                m_Text = Text;
            }
            public CMessageByID()
            {
                m_ID = "";
                m_Text = "";
            }

        }

        /// <summary>
        /// Shared lookup table for every translation method. Keys are stored upper-cased and
        /// trimmed, and the first entry seen for a key wins. changeDictionaryLang replaces the
        /// table with a new instance rather than clearing it.
        /// </summary>
        static private System.Collections.Generic.Dictionary<string, string> _dictionary = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Created on the first call to ProfileUseLabels(string) and reused afterwards.
        /// </summary>
        static ProfileUseLabels _profileUseLabels = null;

        private const string LOG_FILE = "FppTranslatorMsg";

        /// <summary>
        /// Runs before any static member is used, including changeDictionaryLang. If either default
        /// file is missing, the thrown exception makes the type unusable, so both .msg files must
        /// exist even to switch language.
        /// </summary>
        static FppTranslatorMsg()
        {
            string FilePath = FPProIni.System.StartPath + "\\fp_pro.msg";
            if (!File.Exists(FilePath))
            {
                throw new Exception("Language file was not found" + Environment.NewLine + FilePath);
            }
            using (StreamReader sr = new StreamReader(FilePath, System.Text.Encoding.Default))
            {
                _dictionary = new System.Collections.Generic.Dictionary<string, string>();

                string line;
                string text;
                int currentRow = 0;
                int currentChar;
                CMessageByID currentMsg;
                string szSeparators = " \t\n";
                while ((line = sr.ReadLine()) != null)
                {
                    // Only the fp_pro file turns the two characters backslash and n into a real
                    // newline. That newline also counts as a separator, so "ID\nText" splits into
                    // ID and Text.
                    line = line.Replace(@"\n", "\n");
                    currentChar = line.IndexOfAny(szSeparators.ToCharArray());
                    // Index -1 (no separator) and index 0 (line starts with whitespace) both skip
                    // the line, so only lines whose first character is not a space, tab or newline
                    // give an entry.
                    if (currentChar > 0)
                    {
                        currentMsg = new CMessageByID();
                        currentMsg.m_ID = line.Substring(0, currentChar);
                        currentMsg.m_ID.Trim();
                        currentMsg.m_ID.ToUpper();
                        // The text starts after the first separator, and further leading
                        // separators are stripped. For "OK \tConferma" the ID is "OK" and the text
                        // is "Conferma".
                        text = line.Substring(currentChar + 1);
                        currentMsg.m_Text = text.TrimStart(szSeparators.ToCharArray());
                        currentMsg.m_Text.Trim(szSeparators.ToCharArray());
                        // A line with an ID but no text after it is dropped. Because fp_pro is
                        // read first, its entries take precedence over any fp_gui entry with the
                        // same key.
                        if (!String.IsNullOrEmpty(currentMsg.m_ID) && !String.IsNullOrEmpty(currentMsg.m_Text) && (!_dictionary.ContainsKey(currentMsg.m_ID.ToUpper().Trim())))
                        {
                            _dictionary.Add(currentMsg.m_ID.ToUpper().Trim(), currentMsg.m_Text);
                        }

                        currentRow++;
                    }
                }
                sr.Close();
            }

            FilePath = FPProIni.System.StartPath + "\\fp_gui.msg";
            if (!File.Exists(FilePath))
            {
                throw new Exception("Language file was not found" + Environment.NewLine + FilePath);
            }
            using (StreamReader sr = new StreamReader(FilePath, System.Text.Encoding.Default))
            {
                string line;
                string text;
                int currentRow = 0;
                int currentChar;
                CMessageByID currentMsg;
                string szSeparators = " \t\n";
                while ((line = sr.ReadLine()) != null)
                {

                    // Unlike the fp_pro pass, literal backslash-n sequences are left unchanged in
                    // fp_gui texts.
                    currentChar = line.IndexOfAny(szSeparators.ToCharArray());
                    if (currentChar > 0)
                    {
                        currentMsg = new CMessageByID();
                        currentMsg.m_ID = line.Substring(0, currentChar);
                        currentMsg.m_ID.Trim();
                        currentMsg.m_ID.ToUpper();
                        text = line.Substring(currentChar + 1);
                        currentMsg.m_Text = text.TrimStart(szSeparators.ToCharArray());
                        currentMsg.m_Text.Trim(szSeparators.ToCharArray());
                        if (!String.IsNullOrEmpty(currentMsg.m_ID) && !String.IsNullOrEmpty(currentMsg.m_Text) && (!_dictionary.ContainsKey(currentMsg.m_ID.ToUpper().Trim())))
                        {
                            _dictionary.Add(currentMsg.m_ID.ToUpper().Trim(), currentMsg.m_Text);
                        }

                        currentRow++;
                    }
                }
                sr.Close();
            }

        }

        /// <summary>
        /// Switches the dictionary to the files named fp_pro.&lt;lang&gt; and fp_gui.&lt;lang&gt;.
        /// Nothing happens when lang equals FPProIni.General.LanguageSetup. Exceptions are logged
        /// and not rethrown, so callers get no signal that a switch failed.
        /// </summary>
        static public void changeDictionaryLang(string lang = "msg")
        {
            LogManager.InitLog(LOG_FILE);
            try{
                if (lang != FPProIni.General.LanguageSetup)
                {
                    string FilePath = FPProIni.System.StartPath + "\\fp_pro."+lang;
                    string FilePathCI = FPProIni.System.StartPath + "\\fp_gui." + lang;
                    // Both files are checked before the dictionary is replaced, so a missing file
                    // leaves the current translations in place.
                    if (!File.Exists(FilePath) || !File.Exists(FilePathCI))
                    {
                        throw new Exception(Environment.NewLine + "Language file was not found: " + FilePath + FilePathCI);
                    }
                    using (StreamReader sr = new StreamReader(FilePath, System.Text.Encoding.Default))
                    {
                        // From here on, a read error partway through leaves only the entries
                        // loaded so far, because the old table has already been discarded.
                        _dictionary = new System.Collections.Generic.Dictionary<string, string>();

                        string line;
                        string text;
                        int currentRow = 0;
                        int currentChar;
                        CMessageByID currentMsg;
                        string szSeparators = " \t\n";
                        while ((line = sr.ReadLine()) != null)
                        {
                            line = line.Replace(@"\n", "\n");
                            currentChar = line.IndexOfAny(szSeparators.ToCharArray());
                            if (currentChar > 0)
                            {
                                currentMsg = new CMessageByID();
                                currentMsg.m_ID = line.Substring(0, currentChar);
                                currentMsg.m_ID.Trim();
                                currentMsg.m_ID.ToUpper();
                                text = line.Substring(currentChar + 1);
                                currentMsg.m_Text = text.TrimStart(szSeparators.ToCharArray());
                                currentMsg.m_Text.Trim(szSeparators.ToCharArray());
                                if (!String.IsNullOrEmpty(currentMsg.m_ID) && !String.IsNullOrEmpty(currentMsg.m_Text) && (!_dictionary.ContainsKey(currentMsg.m_ID.ToUpper().Trim())))
                                {
                                    _dictionary.Add(currentMsg.m_ID.ToUpper().Trim(), currentMsg.m_Text);
                                }

                                currentRow++;
                            }
                        }
                        sr.Close();
                    }
                    
                    // The fp_gui entries are merged into the table just rebuilt from fp_pro, with
                    // the same first-wins rule.
                    using (StreamReader sr = new StreamReader(FilePathCI, System.Text.Encoding.Default))
                    {
                        string line;
                        string text;
                        int currentRow = 0;
                        int currentChar;
                        CMessageByID currentMsg;
                        string szSeparators = " \t\n";
                        while ((line = sr.ReadLine()) != null)
                        {

                            currentChar = line.IndexOfAny(szSeparators.ToCharArray());
                            if (currentChar > 0)
                            {
                                currentMsg = new CMessageByID();
                                currentMsg.m_ID = line.Substring(0, currentChar);
                                currentMsg.m_ID.Trim();
                                currentMsg.m_ID.ToUpper();
                                text = line.Substring(currentChar + 1);
                                currentMsg.m_Text = text.TrimStart(szSeparators.ToCharArray());
                                currentMsg.m_Text.Trim(szSeparators.ToCharArray());
                                if (!String.IsNullOrEmpty(currentMsg.m_ID) && !String.IsNullOrEmpty(currentMsg.m_Text) && (!_dictionary.ContainsKey(currentMsg.m_ID.ToUpper().Trim())))
                                {
                                    _dictionary.Add(currentMsg.m_ID.ToUpper().Trim(), currentMsg.m_Text);
                                }

                                currentRow++;
                            }
                        }
                        sr.Close();
                    }
                }
            }
            catch(Exception exce){
                LogManager.WriteLogException("(FppTranslatorMsg) changeDictionaryLang" + exce.Message);
            }

        }


        /// <summary>
        /// The key is upper-cased and trimmed before lookup, so "ok " finds the entry stored as
        /// "OK". On a miss the original key is returned unchanged with the suffix appended, so
        /// GetValue("ok", ":") gives "ok:". A null key throws NullReferenceException.
        /// </summary>
        static public string GetValue(string key, string suffix = "")
        {
            string translatedText;
            if (_dictionary.TryGetValue(key.ToUpper().Trim(), out translatedText))
            {
               return translatedText + suffix;
            }
            else 
            return key + suffix;
        }

        /// <summary>
        /// On a hit, every '&amp;' is removed when requested, and then % markers are converted to
        /// {n} placeholders when translateFormat is set. On a miss, the key is returned with
        /// neither step applied.
        /// </summary>
        static public string GetValue(string key,bool removeAmpersand,bool translateFormat=false)
        {
            string translatedText;
            if (_dictionary.TryGetValue(key.ToUpper().Trim(), out translatedText))
            {
                if (removeAmpersand)
                    translatedText = translatedText.Replace("&","");
                if (translateFormat)
                    translatedText = ConvertFormattedStringInNewFormat(translatedText);
                return translatedText;
            }
            else
                return key;
        }

        /// <summary>
        /// Uses each control's current Text as the lookup key and walks the child controls
        /// depth-first when recursive is set. Running it again looks up the already translated
        /// text, which is left as is unless that text is itself a key.
        /// </summary>
        static public void TranslateLabelsOfControls(Control item, bool recursive)
        {
            if (item != null)
            {
                if (!String.IsNullOrEmpty(item.Text))
                {
                    item.Text = GetValue(item.Text, "");
                }
                if (recursive)
                {
                    foreach (Control child in item.Controls)
                        TranslateLabelsOfControls(child, recursive);
                }
            }
        }

        static public string ProfileUseLabels(string profileCode)
        {

            // The table is built lazily on the first call.
            if (_profileUseLabels == null) { _profileUseLabels = new ProfileUseLabels(); }

            string result = string.Empty;

            // On a miss, TryGetValue sets result to null, so an unknown code returns null rather
            // than an empty string. A null profileCode throws ArgumentNullException.
            if (_profileUseLabels.TryGetValue(profileCode, out result))
            {
                // The label key is translated with '&' removed, and any NUL characters are
                // stripped from the result.
                return GetValue(result, true, false).Replace("\0", "");
            }

            return result;
        }

        /// <summary>
        /// Unlike GetValue, this lookup uses the key exactly as given, with no upper-casing or
        /// trimming. It collects the %NAME% parameter names in the text and passes them on to
        /// TranslateByParameters.
        /// </summary>
        static public string TranslateRecursively(string key)
        {
            string translatedText;
            if (_dictionary.TryGetValue(key, out translatedText))
            {
                // Splitting on '%' puts each marker name at an odd position. For "Profilo %CODICE%
                // non trovato" the pieces are "Profilo ", "CODICE" and " non trovato".
                string[] parameters = translatedText.Split(new char[] { '%' });
                List<string> keysForFormat = new List<string>();
                foreach (string textInSplit in parameters)
                {
                    // A piece is taken as a name only if its first occurrence in the text has '%'
                    // on both sides, does not start with whitespace and is all upper-case. In the
                    // example only "CODICE" qualifies: "Profilo " sits at index 0, and " non
                    // trovato" runs to the end. An empty piece is found at index 0, so it is
                    // rejected.
                    if ((translatedText.IndexOf(textInSplit) > 0)
                        && (translatedText.IndexOf(textInSplit) + textInSplit.Length != translatedText.Length)
                        && translatedText.Substring(translatedText.IndexOf(textInSplit) + textInSplit.Length, 1) == "%"
                        && translatedText.Substring(translatedText.IndexOf(textInSplit) - 1, 1) == "%"
                        && (!Char.IsWhiteSpace(Convert.ToChar(translatedText.Substring(translatedText.IndexOf(textInSplit), 1))))
                        && (textInSplit.ToUpper(System.Globalization.CultureInfo.InvariantCulture) == textInSplit))
                    {
                        keysForFormat.Add(textInSplit);
                    }
                }
                return TranslateByParameters(key, keysForFormat.ToArray());
            }
            return key;
        }

        /// <summary>
        /// The key is looked up exactly as given, and on a miss the key itself is returned.
        /// </summary>
        static public string TranslateByParameters(string key, string[] parameters)
        {
            string translatedText;
            if (_dictionary.TryGetValue(key, out translatedText)){
                StringBuilder formattedString = new StringBuilder(translatedText);
                // Braces already in the text are doubled, which String.Format reads back as single
                // literal braces.
                formattedString.Replace("{", "{{");
                formattedString.Replace("}", "}}");
                for (int i = 0; i < parameters.Length;i++){
                    if (parameters[i].Length > 0)
                    {
                        // Each "%NAME%" is replaced by GetValue(NAME), which returns NAME itself
                        // when it has no entry. The "\\NL" replacement runs inside this loop, so
                        // it happens only when at least one non-empty parameter is given.
                        formattedString.Replace(String.Format("%{0}%", parameters[i]), GetValue(parameters[i]));
                        formattedString.Replace(@"\\NL", Environment.NewLine);
                    }
                }
                return formattedString.ToString();
            }
            return key;
        }

        //Converte i parametri delimitati da %_% nel formato {_} usato da String.Format
        static public string ConvertFormattedStringInNewFormat(string stringToTranslate)
        {
            // Each '%' and everything up to the next space is replaced by {0}, {1} and so on, in
            // order of appearance. "Pezzo %d di %d" becomes "Pezzo {0} di {1}", and "%NAME% fatto"
            // becomes "{0} fatto". A '%' with no later space takes the rest of the string, so
            // "Totale %d%" becomes "Totale {0}". Each pass removes at least the '%' it found, so
            // the loop ends.
            int countParameter = 0;
            int beginDelimitedParameter = stringToTranslate.IndexOf("%");
            string substitutionParameter = "{" + countParameter.ToString() + "}";
            while (beginDelimitedParameter > -1){
                int endDelimitedParameter = stringToTranslate.IndexOf(" ", beginDelimitedParameter);
                if (endDelimitedParameter < 0)
                    endDelimitedParameter = stringToTranslate.Length;
                stringToTranslate = stringToTranslate.Substring(0, beginDelimitedParameter) + substitutionParameter + stringToTranslate.Substring(endDelimitedParameter);
                countParameter++;
                beginDelimitedParameter = stringToTranslate.IndexOf("%");
                substitutionParameter = "{" + countParameter.ToString() + "}";
            }
            return stringToTranslate;
        }

        /// <summary>
        /// Fitting-type codes. TranlastorFitUM compares its short argument against these values,
        /// and only the first four have a label there.
        /// </summary>
        static public class Constants
        {
            public const int FT_PIECE = 1;		// Accessorio a pezzo
            public const int FT_ML = 2;		// Accessorio a metro lineare      
            public const int FT_MQ = 3;		// Accessorio a metro quadro       
            public const int FT_GASKET = 4;		// guarnizioni                     
            public const int FT_PROFILE = 10;
            public const int FT_GLASS = 11;
            public const int FT_PANEL = 12;

        }
    }
}
