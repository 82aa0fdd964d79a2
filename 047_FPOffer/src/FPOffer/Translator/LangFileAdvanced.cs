/*
 * Holds a list of placeholder entries, each carrying translations keyed by language ID, and stores
 * the list as a UTF-8 XML file through XmlSerializer. Placeholders and language IDs are matched
 * ignoring case: LangFileList.Equals compares placeholder text and TradElement.Equals compares
 * language IDs. The List Contains and IndexOf calls depend on these overrides, which is why
 * lookups build a throwaway probe object. A missing translation falls back to the Italian text
 * prefixed with the requested language ID and an underscore, and AggiungiTraduzione and DaTradurre
 * treat text starting with the language ID as not yet translated. Most methods catch every
 * exception and return an empty result, so failures show up as "", null or false rather than as
 * errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace FPOffer.Translator
{
    [Serializable()]
    public class LangFileAdvanced
    {
        /// <summary>
        /// [NonSerialized] affects only formatter-based serialization. XmlSerializer writes public
        /// read/write properties, so PathFile and SoftwareType still appear in the XML, and
        /// Deserialize then overwrites PathFile with the path actually read.
        /// </summary>
        [NonSerialized()]
        private string _pathFile = "";
        [NonSerialized()]
        private Software _softwareType = Software.teltaDor;
        /// <summary>
        /// The list reaches the XML through the public Segnaposti property, since XmlSerializer
        /// handles only public members.
        /// </summary>
        [XmlArray()]
        [XmlArrayItem(Type = typeof(LangFileList))]
        private List<LangFileList> _segnaposti = new List<LangFileList>();

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. A new instance starts with no
        /// placeholders.
        /// </summary>
        public LangFileAdvanced()
        {
        }

        public string PathFile
        {
            get { return _pathFile; }
            set { _pathFile = value; }
        }

        public Software SoftwareType
        {
            get { return _softwareType; }
            set { _softwareType = value; }
        }

        public List<LangFileList> Segnaposti
        {
            get { return _segnaposti; }
            set { _segnaposti = value; }
        }

        /// <summary>
        /// Scans placeholder names in order, ignoring case, and returns false when none match.
        /// </summary>
        public bool VerificaPresenzaChiaveSegnaposto(string key)
        {
            bool res = false;
            try
            {
                foreach (LangFileList l in _segnaposti)
                {
                    if (l.Segnaposto.Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    {
                        res = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return res;
        }

        /// <summary>
        /// Finds the placeholder through the case-insensitive Equals override, then asks that entry
        /// for idLingua, with the fallback described on LangFileList.GetTraduzione. An unknown
        /// placeholder gives "". For example, placeholder "btnSave" holding only it-IT "Salva",
        /// asked for en-US, returns "en-US_Salva".
        /// </summary>
        public string GetTraduzione(string segnaposto, string idLingua)
        {
            string trad = "";

            try
            {
                // Only this probe's placeholder name matters to Contains and IndexOf; the
                // translation it carries is discarded.
                LangFileList lf = new LangFileList(segnaposto, idLingua, "");

                if (_segnaposti.Contains(lf))
                {
                    trad = _segnaposti[_segnaposti.IndexOf(lf)].GetTraduzione(idLingua);
                }
            }
            catch (Exception ex)
            {
            }

            return trad;
        }

        /// <summary>
        /// Returns the stored entry object itself, so changes made to it change the store. Returns
        /// null when the placeholder is absent.
        /// </summary>
        public LangFileList GetSegnaposto(string segnaposto)
        {
            LangFileList item = null;

            try
            {
                LangFileList lf = new LangFileList(segnaposto, "", "");

                if (_segnaposti.Contains(lf))
                {
                    item = _segnaposti[_segnaposti.IndexOf(lf)];
                }
            }
            catch (Exception ex)
            {
            }

            return item;
        }

        /// <summary>
        /// Reverse lookup from Italian text to another language. It only runs when SoftwareType is
        /// teltaDor and otherwise always returns "". Spaces are ignored on both sides, so "Nuova
        /// Offerta" matches "NuovaOfferta".
        /// </summary>
        public string FindTranslateValue(string valueToFind, string idLagToTrad)
        {
            string result = "";

            try
            {
                if (_softwareType == Software.teltaDor)
                {
                    try
                    {
                        valueToFind = valueToFind.Replace(" ", "");

                        // The loop stops at the first entry that produced a non-empty result. An
                        // entry whose text for idLagToTrad is "" does not stop the search.
                        foreach (var item in _segnaposti)
                        {
                            if (result == "")
                            {
                                foreach (var itemTrad in item.LangDefinition)
                                {
                                    // The Italian text is requested as "it-It"; GetTraduzione
                                    // compares language IDs ignoring case, so this finds the it-IT
                                    // entry.
                                    if (item.GetTraduzione("it-It").Replace(" ", "").Equals(valueToFind, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        result = item.GetTraduzione(idLagToTrad);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        /// <summary>
        /// Writes to PathFile and returns false when anything fails.
        /// </summary>
        public bool Serialize()
        {
            return Serialize(this.PathFile);
        }

        /// <summary>
        /// Creates the target directory first, then overwrites the file as UTF-8 XML. Any failure
        /// returns false instead of throwing.
        /// </summary>
        public bool Serialize(string pathFile)
        {
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(pathFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(pathFile));
                }

                StreamWriter sw = new StreamWriter(pathFile, false, Encoding.UTF8);
                XmlSerializer xmlOut = new XmlSerializer(typeof(LangFileAdvanced));
                xmlOut.Serialize(sw, this);
                sw.Close();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// When the file is missing, writes an empty instance to pathFile so the file exists next
        /// time, then returns that instance. If reading fails, the empty instance is returned
        /// without PathFile set. On both non-failing paths PathFile is set to pathFile.
        /// </summary>
        public static LangFileAdvanced Deserialize(string pathFile)
        {
            LangFileAdvanced result = new LangFileAdvanced();

            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(pathFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(pathFile));
                }

                if (File.Exists(pathFile))
                {
                    XmlSerializer xmlIn = new XmlSerializer(typeof(LangFileAdvanced));
                    // StreamReader detects the UTF-8 byte order mark that Serialize's
                    // Encoding.UTF8 writer emits.
                    StreamReader sr = new StreamReader(pathFile);
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are rejected, and no external resource is resolved while reading.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    XmlReader xr = XmlReader.Create(sr, settings);
                    result = (LangFileAdvanced)xmlIn.Deserialize(xr);
                    result.PathFile = pathFile;

                    xr.Close();
                    sr.Close();
                }
                else
                {
                    result.Serialize(pathFile);
                    result.PathFile = pathFile;
                }
            }
            catch (Exception ex)
            {
            }

            return result;
        }

        /// <summary>
        /// Builds a map from upper-cased placeholder to translation for one language, reading the
        /// file directly. Unlike GetTraduzione, there is no Italian fallback: a placeholder without
        /// an IdLang entry maps to "". Placeholders that differ only in case share one key. A later
        /// entry with IdLang replaces the earlier text, but a later entry without it leaves the
        /// earlier value. An empty IdLang gives an empty map. A missing file or an exception shows
        /// a message box and returns what was built so far.
        /// </summary>
        public static Dictionary<string, string> GetSpecificLanguage(string pathLangFile, string IdLang)
        {
            Dictionary<string, string> res = new Dictionary<string, string>();

            try
            {
                if (!IdLang.Equals(""))
                {
                    if (File.Exists(pathLangFile))
                    {
                        LangFileAdvanced la = LangFileAdvanced.Deserialize(pathLangFile);

                        foreach (var item in la.Segnaposti)
                        {
                            if (!res.ContainsKey(item.Segnaposto.ToUpper()))
                            {
                                res.Add(item.Segnaposto.ToUpper(), "");

                                foreach (var itemLang in item.LangDefinition)
                                {
                                    if (itemLang.LangID.Equals(IdLang, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        res[item.Segnaposto.ToUpper()] = itemLang.Traduzione;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                foreach (var itemLang in item.LangDefinition)
                                {
                                    if (itemLang.LangID.Equals(IdLang, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        res[item.Segnaposto.ToUpper()] = itemLang.Traduzione;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Utility.Utility.msg("Impossibile caricare il file di lingua nel percorso '" + pathLangFile + "'", FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Utility.msg(ex.Message, FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);
            }

            return res;
        }

        /// <summary>
        /// Picks the application flavour. Only teltaDor enables FindTranslateValue.
        /// </summary>
        public enum Software
        {
            teltaDor,
            fpDealer
        }

        /// <summary>
        /// One placeholder and its translations, with one TradElement per language ID.
        /// </summary>
        [Serializable()]
        public class LangFileList
        {
            [XmlArray()]
            [XmlArrayItem(Type = typeof(TradElement))]
            private List<TradElement> _langDefinition = new List<TradElement>();
            private string _segnaposto = "";

            public LangFileList()
            {
            }

            /// <summary>
            /// Used both to build real entries and as a lookup probe. The translation is stored
            /// through AggiungiTraduzione.
            /// </summary>
            public LangFileList(string segnaposto, string idLang, string traduzione)
            {
                _segnaposto = segnaposto;
                AggiungiTraduzione(idLang, traduzione);
            }

            public List<TradElement> LangDefinition
            {
                get { return _langDefinition; }
                set { _langDefinition = value; }
            }

            public string Segnaposto
            {
                get { return _segnaposto; }
                set { _segnaposto = value; }
            }

            public void AggiungiTraduzione(string idLang, string traduzione)
            {
                AggiungiTraduzione(idLang, traduzione, true);
            }

            /// <summary>
            /// Adds the language if it is absent. For an existing language (matched ignoring case),
            /// replaces the text only when the stored text is blank or begins with the language ID,
            /// as fallback text does. For example, stored "en-US_Salva" plus new "Save" becomes
            /// "Save", while stored "Save" plus new "Salva" stays "Save".
            /// </summary>
            public void AggiungiTraduzione(string idLang, string traduzione, bool update)
            {
                TradElement te = new TradElement(idLang, traduzione);
                if (!_langDefinition.Contains(te))
                {
                    _langDefinition.Add(te);
                }
                else
                {
                    string trad = _langDefinition[_langDefinition.IndexOf(te)].Traduzione.Trim();
                    if (trad == "")
                    {
                        _langDefinition[_langDefinition.IndexOf(te)].Traduzione = traduzione;
                    }
                    else
                    {
                        if (trad.StartsWith(idLang, StringComparison.InvariantCultureIgnoreCase))
                        {
                            _langDefinition[_langDefinition.IndexOf(te)].Traduzione = traduzione;
                        }
                    }
                }
            }

            /// <summary>
            /// Unlike AggiungiTraduzione, overwrites an existing language's text unconditionally. A
            /// missing language is added only when addIfnoExist is true.
            /// </summary>
            public void ModificaTraduzione(string idLingua, string traduzione, bool addIfnoExist)
            {
                try
                {
                    TradElement te = new TradElement(idLingua, traduzione);
                    if (!this.LangDefinition.Contains(te))
                    {
                        if (addIfnoExist)
                        {
                            this.LangDefinition.Add(te);
                        }
                    }
                    else
                    {
                        this.LangDefinition[this.LangDefinition.IndexOf(te)].Traduzione = traduzione;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            /// <summary>
            /// True when the text for langId is blank or begins with langId. A missing entry
            /// counts, because it yields the fallback text, and so does stored text in fallback
            /// form. For example, langId "en-US" with no en-US entry and it-IT "Salva" gives
            /// "en-US_Salva", so the result is true.
            /// </summary>
            public bool DaTradurre(string langId)
            {
                bool res = false;
                string trad = GetTraduzione(langId);
                if (trad.Trim().ToUpper().StartsWith(langId.Trim().ToUpper(), StringComparison.InvariantCultureIgnoreCase))
                {
                    res = true;
                }
                else if (trad.Trim().Equals(""))
                {
                    res = true;
                }

                return res;
            }

            public override string ToString()
            {
                return _segnaposto;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Equal when placeholder names match ignoring case. List.Contains and IndexOf in the
            /// enclosing class depend on this.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj.GetType().Equals(typeof(LangFileList)))
                {
                   return _segnaposto.Equals(((LangFileList)obj)._segnaposto, StringComparison.InvariantCultureIgnoreCase);
                }
                else
                {
                   return false;
                }
            }

            /// <summary>
            /// Looks for idLingua ignoring case. When it is absent, returns idLingua + "_" + the
            /// it-IT text, or "" when there is no it-IT entry either.
            /// </summary>
            internal string GetTraduzione(string idLingua)
            {
                string result = "";

                try
                {
                    bool trovata = false;
                    foreach (var item in this._langDefinition)
                    {
                        if (item.LangID.Equals(idLingua, StringComparison.InvariantCultureIgnoreCase))
                        {
                            result = item.Traduzione;
                            trovata = true;
                            break;
                        }
                    }

                    if (!trovata)
                    {
                        foreach (var item in this._langDefinition)
                        {
                            if (item.LangID.Equals("it-IT", StringComparison.InvariantCultureIgnoreCase))
                            {
                                result = idLingua + "_" + item.Traduzione;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                return result;
            }

            /// <summary>
            /// A language ID and its text. LangID starts as "it-IT" when created through the
            /// parameterless constructor.
            /// </summary>
            [Serializable()]
            public class TradElement
            {
                private string _langID = "it-IT";
                private string _traduzione = "";

                public TradElement()
                {
                }

                public TradElement(string langID, string traduz)
                {
                    _langID = langID;
                    _traduzione = traduz;
                }

                public string LangID
                {
                    get { return _langID; }
                    set { _langID = value; }
                }

                public string Traduzione
                {
                    get { return _traduzione; }
                    set { _traduzione = value; }
                }

                /// <summary>
                /// True when the text begins with its own language ID plus an underscore, e.g.
                /// LangID "en-US" with text "en-US_Salva".
                /// </summary>
                public bool ElementoTradotto()
                {
                    return _traduzione.StartsWith(_langID + "_", StringComparison.InvariantCultureIgnoreCase);
                }

                /// <summary>
                /// Formats as "(it-IT)Salva".
                /// </summary>
                public override string ToString()
                {
                    return "(" + _langID + ")" + _traduzione;
                }

                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }

                /// <summary>
                /// Equal when language IDs match ignoring case. The text is not compared, so
                /// Contains finds an existing language whatever its translation.
                /// </summary>
                public override bool Equals(object obj)
                {
                    if (obj.GetType().Equals(typeof(TradElement)))
                    {
                        return _langID.Equals(((TradElement)obj)._langID, StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
    }
}
