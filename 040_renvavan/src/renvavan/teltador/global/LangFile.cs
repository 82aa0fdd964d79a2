/*
 * Loads one language's translations into an ID-keyed map and a text-keyed map, adds new entries
 * with generated IDs, and writes the ID map back to tab-separated per-language files. The
 * constructor chooses the source: LangADV.xml in the startup folder fills both maps in one pass;
 * otherwise the language file under the Language folder is read twice, once per map.
 * getTraductionById and getIDByTraduction answer lookups in each direction, and
 * addNewTraductionPair grows only the ID map. save, clone and update write that map as UTF-16
 * lines of ID, tab and text.
 */
namespace renvavan.teltador.global
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    using MakeLanguage;

    /// <summary>
    /// Holds one language's ID to text map, read from LangADV.xml when present or otherwise from
    /// the tab-separated TELTADOR.&lt;language&gt; file.
    /// </summary>
    public class LangFile
    {
        /// <summary>
        /// Set only when LangADV.xml exists; a non-null value also makes fillDictionaryFileComp
        /// read from the XML instead of a file.
        /// </summary>
        private LangFileAdvanced newLangFileCont = null;

        /// <summary>
        /// Maps ID to text; keys compare case-insensitively, but ContainsValue checks on the values
        /// are case-sensitive.
        /// </summary>
        private Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Maps text to ID for getIDByTraduction; when several IDs share a text, the first one read
        /// wins.
        /// </summary>
        private Dictionary<string, string> dictionaryInverted = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        
        /// <summary>
        /// Holds the IDs already present in another language's file, filled by
        /// fillDictionaryFileComp so update appends only the missing ones.
        /// </summary>
        private Dictionary<string, string> dictionaryCompLang = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        private string idLanguage = "it-IT";

        /// <summary>
        /// Supplies the numeric suffix for generated IDs in addNewTraductionPair; it only grows.
        /// </summary>
        private int count = 0;

        /// <summary>
        /// Holds READ after a successful plain-file read, or a message naming the missing file.
        /// </summary>
        public string state = "";

        /// <summary>
        /// Path prefix to which a language ID is appended; after the constructor it is
        /// Language\TELTADOR. under the startup folder.
        /// </summary>
        private string fileName = "TELTADOR.";

        public LangFile(string idLanguage)
        {
            this.fileName = Path.Combine(
                Path.Combine(Application.StartupPath, "Language"),
                "TELTADOR.");

            this.idLanguage = idLanguage;

            // nuovo metodo presa dell'xml
            string fileNameXML = Path.Combine(Path.Combine(Application.StartupPath, ""), "LangADV.xml");
            // When the XML is present the plain file is not read at all, and state stays empty.
            if (File.Exists(fileNameXML))
            {
                newLangFileCont = LangFileAdvanced.Deserialize(fileNameXML);
                this.readLanguageFileAllMethod();
            }
            else
            {
                // vecchio metodo con traduzione singola dentro il file                
                this.readLanguageFile();
                this.readLanguageFileInverted();
            }
        }

        public Dictionary<string, string> Dictionary
        {
            get
            {
                return this.dictionary;
            }

            set
            {
                this.dictionary = value;
            }
        }

        public string IdLanguage
        {
            get
            {
                return this.idLanguage;
            }

            set
            {
                this.idLanguage = value;
            }
        }

        /// <summary>
        /// Tries the exact text first, case-insensitively through the map's comparer, then scans
        /// every key with spaces removed, so Save File matches savefile; the first such key in
        /// enumeration order wins. Returns NOT DEFINED when nothing matches, and a null trad
        /// throws.
        /// </summary>
        public string getIDByTraduction(string trad)
        {
            if (this.dictionaryInverted != null)
            {
                // caso normale
                if (dictionaryInverted.ContainsKey(trad)) return this.dictionaryInverted[trad];
                // caso NO spazi controlli
                string temp = trad.Replace(" ", "");
                foreach (string key in this.dictionaryInverted.Keys)
                {
                    string tempCheck = key.Replace(" ", "");
                    if (tempCheck.Equals(temp, StringComparison.InvariantCultureIgnoreCase))
                        return this.dictionaryInverted[key];
                }
            }

            return "NOT DEFINED";
        }

        /// <summary>
        /// Returns defaultMessage for an unknown ID; ID matching ignores letter case.
        /// </summary>
        public string getTraductionById(string ID_, string defaultMessage)
        {
            if (this.dictionary != null)
            {
                if (this.dictionary.ContainsKey(ID_))
                {
                    return this.dictionary[ID_];
                }
            }

            return defaultMessage;
        }

        /// <summary>
        /// Finds a stored text that equals trad once spaces are removed from both, ignoring case,
        /// and returns the stored form; an empty result means no match.
        /// </summary>
        private string checkTrimmedValue(string trad)
        {
            string temp = trad.Replace(" ", "");
            foreach (string val in this.dictionary.Values)
            {
                string tempVal = val.Replace(" ", "");
                if (tempVal.Equals(temp, StringComparison.InvariantCultureIgnoreCase)) return val;
            }
            return "";
        }

        /// <summary>
        /// Returns the ID of an existing text, trying an exact case-sensitive value match first and
        /// otherwise a match through checkTrimmedValue; an empty result means no match. When
        /// several IDs share the text, the first in enumeration order is returned.
        /// </summary>
        private string checkIFContainsTrad(string trad)
        {
           if (this.dictionary.ContainsValue(trad))
            {
                // caso normale
                foreach (string key in this.dictionary.Keys)
                {
                    if (this.dictionary[key].Equals(trad))
                        return key;
                }
            }
            // caso no spazi check
            else
            {
                string equalWithout = this.checkTrimmedValue(trad);

                if (!equalWithout.Equals(""))
                {
                    foreach (string key in this.dictionary.Keys)
                    {
                        if (this.dictionary[key].Equals(equalWithout))
                            return key;
                    }
                }
            }

            
            return "";
        }

        /// <summary>
        /// Returns the existing ID when the text is already stored. Otherwise the ID is ID_ plus
        /// the first space-separated word, so Save file gets ID_Save. If that ID is taken, the
        /// current count is appended and count grows, giving ID_Save0 and then ID_Save1, and the
        /// method calls itself until it finds a free ID. Only the ID map changes, not the inverted
        /// one.
        /// </summary>
        public string addNewTraductionPair(string tradVal)
        {
            // check se è già presente
            string checkedTr = this.checkIFContainsTrad(tradVal);
            if (!checkedTr.Equals(""))
                return checkedTr;

            string newID = "ID_" + this.count;
            var arrSplittedValue = tradVal.Split(' ');
            if (arrSplittedValue.Length > 0) newID = "ID_" + arrSplittedValue[0];
            if (this.dictionary.ContainsKey(newID))
            {
                string newIDGen = "";
                newIDGen = newID + (this.count++);
                if (!this.dictionary.ContainsKey(newIDGen))
                {
                    this.dictionary.Add(newIDGen, tradVal);
                    return newIDGen;
                }

                return this.addNewTraductionPair(tradVal);
            }

            this.dictionary.Add(newID, tradVal);
            return newID;
        }

        /// <summary>
        /// Reads the file line by line: the text before the first tab is the ID and the text after
        /// it, up to any further tab, is the translation, both trimmed. Lines without a tab are
        /// skipped, and a repeated ID keeps its first translation.
        /// </summary>
        private void readLanguageFile()
        {
            if (File.Exists(this.fileName + this.idLanguage))
            {
                var sr = new StreamReader(this.fileName + this.idLanguage);
                var line = "";
                line = sr.ReadLine();
                while (line != null)
                {
                    var ID_ = line.Split(Convert.ToChar(9))[0].Trim();
                    if (line.Split(Convert.ToChar(9)).Length > 1)
                    {
                        var trad = line.Split(Convert.ToChar(9))[1].Trim();
                        if (!this.dictionary.ContainsKey(ID_)) this.dictionary.Add(ID_, trad);
                    }

                    line = sr.ReadLine();
                }

                sr.Close();
                sr = null;
                this.state = "READ";
            }
            else
            {
                this.state = "FILE TELTADOR." + this.idLanguage + " don't Exists";
            }
        }

        /// <summary>
        /// Builds both maps from the XML entries, taking each Segnaposto's translation for
        /// idLanguage; a repeated Segnaposto or a repeated translation keeps its first entry.
        /// </summary>
        private void readLanguageFileAllMethod()
        {
            if (this.newLangFileCont != null)
            {

                string ID_ = "";
                string trad = "";

                foreach (LangFileAdvanced.LangFileList LFL in this.newLangFileCont.Segnaposti)
                {
                    ID_ = LFL.Segnaposto.Trim();
                    trad = LFL.GetTraduzione(this.idLanguage).Trim();
                    if (!this.dictionary.ContainsKey(ID_))
                    {
                        this.dictionary.Add(ID_, trad);
                    }

                    if (!this.dictionaryInverted.ContainsKey(trad))
                    {
                        this.dictionaryInverted.Add(trad, ID_);
                    }
                }
            }
        }

        /// <summary>
        /// With no XML loaded, it reads the idLang file into dictionaryCompLang by the same tab
        /// rules as readLanguageFile and does nothing when that file is missing. With XML loaded,
        /// it fills the map from every Segnaposti entry.
        /// </summary>
        private void fillDictionaryFileComp(string idLang)
        {
            if (this.newLangFileCont == null)
            {
                if (File.Exists(this.fileName + idLang))
                {
                    var sr = new StreamReader(this.fileName + idLang);
                    var line = "";
                    line = sr.ReadLine();
                    while (line != null)
                    {
                        var ID_ = line.Split(Convert.ToChar(9))[0].Trim();
                        if (line.Split(Convert.ToChar(9)).Length > 1)
                        {
                            var trad = line.Split(Convert.ToChar(9))[1].Trim();
                            if (!this.dictionaryCompLang.ContainsKey(ID_)) this.dictionaryCompLang.Add(ID_, trad);
                        }

                        line = sr.ReadLine();
                    }

                    sr.Close();
                    sr = null;
                }
            }
            else
            {
                string ID_ = "";
                string trad = "";

                foreach (LangFileAdvanced.LangFileList LFL in this.newLangFileCont.Segnaposti)
                {
                    ID_ = LFL.Segnaposto.Trim();
                    trad = LFL.GetTraduzione(this.idLanguage).Trim();
                    if (!this.dictionaryCompLang.ContainsKey(ID_))
                    {
                        this.dictionaryCompLang.Add(ID_, trad);
                    }
                }

            }

        }

        /// <summary>
        /// Re-reads the plain language file into the inverted map, adding only texts not yet
        /// present; it returns false only when that read throws, for example on an unreadable file.
        /// </summary>
        public bool checkDuplicate()
        {
            try
            {
                this.readLanguageFileInverted();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the same tab-separated lines as readLanguageFile but maps translation to ID,
        /// keeping the first ID for a repeated translation. A missing file only sets state and
        /// leaves the map unchanged.
        /// </summary>
        private void readLanguageFileInverted()
        {
            if (File.Exists(this.fileName + this.idLanguage))
            {
                var sr = new StreamReader(this.fileName + this.idLanguage);
                var line = "";
                line = sr.ReadLine();
                while (line != null)
                {
                    var ID_ = line.Split(Convert.ToChar(9))[0].Trim();
                    if (line.Split(Convert.ToChar(9)).Length > 1)
                    {
                        var trad = line.Split(Convert.ToChar(9))[1].Trim();
                        if (!this.dictionaryInverted.ContainsKey(trad)) this.dictionaryInverted.Add(trad, ID_);
                    }

                    line = sr.ReadLine();
                }

                sr.Close();
                sr = null;
            }
            else
            {
                this.state = "FILE TELTADOR." + this.idLanguage + " don't Exists";
            }
        }

        /// <summary>
        /// Overwrites the current language file with one ID, tab, text line per entry in dictionary
        /// enumeration order, encoded as UTF-16, so entries added by addNewTraductionPair persist.
        /// </summary>
        public void save()
        {
            var w = new StreamWriter(this.fileName + this.idLanguage, false, Encoding.Unicode);
            foreach (var key in this.dictionary.Keys)
            {
                w.WriteLine(key + Convert.ToChar(9) + this.dictionary[key]);
            }

            w.Close();
        }

        /// <summary>
        /// Creates or overwrites the newLang file with every ID, prefixing each text with the
        /// language, so Salva cloned to en-US is written as en-US_Salva.
        /// </summary>
        public void clone(string newLang)
        {
            var w = new StreamWriter(this.fileName + newLang, false, Encoding.Unicode);

            foreach (var key in this.dictionary.Keys)
            {
                w.WriteLine(key + Convert.ToChar(9) + newLang + "_" + this.dictionary[key]);
            }

            w.Close();
        }

        /// <summary>
        /// For an existing newLang file, appends prefixed lines only for IDs that file lacks and
        /// keeps its current translations; a missing file is created in full by clone.
        /// </summary>
        public void update(string newLang)
        {
            if (File.Exists(this.fileName + newLang))
            {
                // riempo dictionaryCompLang
                this.fillDictionaryFileComp(newLang);

                var w = new StreamWriter(this.fileName + newLang, true, Encoding.Unicode);
                // appendo alla fine solo se non c'è
                foreach (var key in this.dictionary.Keys)
                {
                    if (!this.dictionaryCompLang.ContainsKey(key))
                        w.WriteLine(key + Convert.ToChar(9) + newLang + "_" + this.dictionary[key]);
                }

                w.Close();
            }
            else
            {
                this.clone(newLang);
            }
        }

        /// <summary>
        /// Two LangFile objects are equal when their language IDs match after trimming and
        /// upper-casing, so it-IT equals IT-IT; the exact type check makes any subclass instance
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj.GetType().Equals(typeof(LangFile)))
            {
                return this.idLanguage.ToUpper().Trim().Equals(((LangFile)obj).idLanguage.ToUpper().Trim());
            }

            return false;
        }
    }
}
