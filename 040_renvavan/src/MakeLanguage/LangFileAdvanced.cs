/*
 * Keeps a list of translation keys, each holding one text per language code, and saves it as UTF-8
 * XML at PathFile through XmlSerializer. Italian (it-IT) is the source language. An entry that
 * lacks a language falls back to "<code>_<Italian text>", and a text that starts with its own
 * language code counts as an untranslated placeholder that later calls may overwrite. Entries
 * arrive through AggiungiSegnaposto, either directly or from tab-separated text files. They leave
 * as DataTables, statistics, per-language tab files, or lookups by key or by Italian text. Most
 * editing methods save the file themselves, and most swallow exceptions and return an empty or
 * default result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;

namespace MakeLanguage
{
    /// <summary>
    /// Root object that XmlSerializer writes and reads. It needs the implicit public parameterless
    /// constructor, which Deserialize also uses to return an empty file when loading fails or no
    /// file exists yet.
    /// </summary>
    [Serializable()]
    public class LangFileAdvanced
    {
        #region gestione attributi
        /// <summary>
        /// Path in cui viene serializzato l'oggetto
        /// </summary>
        [NonSerialized()]
        private string _pathFile = "";
        /// <summary>
        /// Identifica il tipo di software per la gestione della lingua
        /// teltador oppure fpdealer
        /// </summary>
        [NonSerialized()]
        private Software _softwareType = Software.teltaDor;

        /// <summary>
        /// Target of the parameterless Serialize. Deserialize overwrites it with the path it
        /// actually loaded from or created, so a value stored inside the XML is never kept.
        /// </summary>
        public string PathFile
        {
            get { return _pathFile; }
            set { _pathFile = value; }
        }
        /// <summary>
        /// XmlSerializer ignores [NonSerialized] and writes public read/write properties, so this
        /// value is stored in the XML and restored by Deserialize. A new object starts as
        /// Software.teltaDor. The value selects branches in FindTranslateValue,
        /// GetSegnapostoDaTraduzione, AggiungiNuovaLingua and the file-name prefix of the generated
        /// files.
        /// </summary>
        public Software SoftwareType
        {
            get { return _softwareType; }
            set { _softwareType = value; }
        }

        /// <summary>
        /// Entries are matched by key, ignoring case, through LangFileList.Equals. List.Contains
        /// and IndexOf can therefore find a stored entry from a probe object built with only the
        /// key, which is how most methods below look entries up.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(Type = typeof(LangFileList))]
        private List<LangFileList> _segnaposti = new List<LangFileList>();
        /// <summary>
        /// XmlSerializer serializes this public property, not the private field, and it replaces
        /// the whole list on load.
        /// </summary>
        public List<LangFileList> Segnaposti
        {
            get { return _segnaposti; }
            set { _segnaposti = value; }
        }
        #endregion
        #region Metodi pubblici

        /// <summary>
        /// Restituisce il prossimo id del segnsposto disponibile in base
        /// alla tipologia passata come parametro
        /// </summary>
        /// <param name="sgnType">Tipo di segnaposto</param>
        /// <returns>segnaposto da utilizzare nella definizione del nuovo segnaposto</returns>
        public string GetNewIDSegnaposto(string sgnType)
        {
            // Default result when nothing matches or the loop throws, e.g. sgnType "LBL" on an
            // empty list gives "LBL1".
            string ret = sgnType + "1";
            try
            {
                int maxValue = 0;
                string currentNum = "";
                foreach (LangFileList lf in Segnaposti)
                {
                    // The prefix test ignores case, and the rest of the key must parse as an int.
                    // With keys "LBL3", "lbl12" and "LBLX", the parsed values are 3 and 12 (X
                    // fails), so the result is "LBL13".
                    if (lf.Segnaposto.StartsWith(sgnType, StringComparison.InvariantCultureIgnoreCase))
                    {
                        currentNum = lf.Segnaposto.Substring(sgnType.Length);
                        int num;
                        // Only values above the running maximum count, so a suffix such as "-4" or
                        // "0" never raises it above zero and still leads to a result ending in 1.
                        if (int.TryParse(currentNum, out num) && num > maxValue)
                        {
                            maxValue = num;
                        }
                    }
                }
                // One past the highest numeric suffix seen. Gaps are not reused, so with LBL1 and
                // LBL5 the next id is LBL6.
                maxValue++;
                ret = sgnType + maxValue.ToString();
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Verifica se la chiave segnaposto è presente nel file
        /// </summary>
        /// <param name="key">chiave da ricercare</param>
        /// <returns></returns>
        public bool VerificaPresenzaChiaveSegnaposto(string key)
        {
            // Same scan as SegnapostoPresente: a linear search comparing keys without regard to
            // case.
            bool ret = false;
            try
            {
                foreach (LangFileList lf in _segnaposti)
                {
                    if (lf.Segnaposto.Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    {
                        ret = true;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Aggiunge un nuovo segnaposto
        /// </summary>
        /// <param name="segnaposto"></param>
        /// <param name="idLang"></param>
        /// <param name="traduzione"></param>
        public string AggiungiSegnaposto(string segnaposto, string idLang, string traduzione, bool addIfNotPresent)
        {
            // Adds without triggering the cross-language placeholder sync.
            return AggiungiSegnaposto(segnaposto, idLang, traduzione, addIfNotPresent, false);
        }
        /// <summary>
        /// Returns the key only when a new entry is appended. When the key already exists, or the
        /// non-Italian add is refused, it returns "". Both Software branches run the same steps.
        /// </summary>
        public string AggiungiSegnaposto(string segnaposto, string idLang, string traduzione, bool addIfNotPresent, bool syncOtherLang)
        {
            string ret = "";
            try
            {
                if (_softwareType == Software.teltaDor)
                {
                    // The probe entry already carries the given translation, so if it is appended
                    // it becomes the stored entry as-is.
                    LangFileList lf = new LangFileList(segnaposto, idLang, traduzione);
                    if (!_segnaposti.Contains(lf))
                    {
                        // A new key is always created from Italian text. Any other language
                        // creates it only when addIfNotPresent is true, otherwise the text is
                        // dropped.
                        if (!idLang.Equals("it-IT", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (addIfNotPresent)
                            {
                                ret = segnaposto;
                                _segnaposti.Add(lf);
                                // SincronizzaListaLingue gives the new entry a "<code>_<Italian>"
                                // placeholder for every other language in the file and saves the
                                // file.
                                if (syncOtherLang) SincronizzaListaLingue(lf);
                            }
                        }
                        else
                        {
                            ret = segnaposto;
                            _segnaposti.Add(lf);
                            if (syncOtherLang) SincronizzaListaLingue(lf);
                        }
                    }
                    else
                    {
                        // Existing key: the stored instance is reached through IndexOf, which uses
                        // the case-insensitive key equality. AggiungiTraduzione then replaces a
                        // text only if that text is blank or still a placeholder for idLang, so a
                        // real translation survives re-imports.
                        LangFileList item = _segnaposti[_segnaposti.IndexOf(lf)];
                        item.AggiungiTraduzione(idLang, traduzione);
                        if (syncOtherLang) SincronizzaListaLingue(item);
                    }
                }
                else if (_softwareType == Software.fpDealer)
                {
                    LangFileList lf = new LangFileList(segnaposto, idLang, traduzione);
                    if (!_segnaposti.Contains(lf))
                    {
                        if (!idLang.Equals("it-IT", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (addIfNotPresent)
                            {
                                ret = segnaposto;
                                _segnaposti.Add(lf);
                                if (syncOtherLang) SincronizzaListaLingue(lf);
                            }
                        }
                        else
                        {
                            ret = segnaposto;
                            _segnaposti.Add(lf);
                            if (syncOtherLang) SincronizzaListaLingue(lf);
                        }
                    }
                    else
                    {
                        LangFileList item = _segnaposti[_segnaposti.IndexOf(lf)];
                        item.AggiungiTraduzione(idLang, traduzione);
                        if (syncOtherLang) SincronizzaListaLingue(item);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Restitusice la traduzione di un elemento sulla base del suo segnaposto e dell'id della lingua
        /// </summary>
        /// <param name="segnaposto">Segnaposto dell'elemento di cui si vuole conoscere la traduzione</param>
        /// <param name="idLingua">Id della lingua</param>
        /// <returns></returns>
        public string GetTraduzione(string segnaposto, string idLingua)
        {
            // Stays "" when the key is unknown or an exception occurs.
            string ret = "";
            try
            {
                // Probe object used only for its key so that Contains and IndexOf can find the
                // stored entry.
                LangFileList lf = new LangFileList(segnaposto, idLingua, "");
                if (_segnaposti.Contains(lf))
                {
                    // LangFileList.GetTraduzione may return "<idLingua>_<Italian>" when the
                    // language is missing. For example, key SAVE with only it-IT "Salva", asked
                    // for en-GB, gives "en-GB_Salva".
                    ret = _segnaposti[_segnaposti.IndexOf(lf)].GetTraduzione(idLingua);
                }

            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        public LangFileList GetSegnaposto(string segnaposto)
        {
            // Returns the stored instance itself, or null when the key is absent, so callers can
            // change the entry in place.
            LangFileList ret = null;
            try
            {
                LangFileList lf = new LangFileList(segnaposto, "", "");
                if (_segnaposti.Contains(lf))
                {
                    ret = _segnaposti[_segnaposti.IndexOf(lf)];
                }

            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Restituisce la traduzione all'interno del file sulla base del valore in italiano
        /// </summary>
        /// <param name="valueToFind"></param>
        /// <param name="idLagToTrad"></param>
        /// <returns></returns>
        public string FindTranslateValue(string valueToFind, string idLagToTrad)
        {
            // Answers only when SoftwareType is teltaDor. In fpDealer mode it always returns "".
            string ret = "";
            try
            {
                if (_softwareType == Software.teltaDor)
                {
                    try
                    {
                        // Spaces are removed from both sides and case is ignored, so "Salva File"
                        // matches an Italian text of "salvafile".
                        valueToFind = valueToFind.Replace(" ", "");
                        foreach (LangFileList lf in _segnaposti)
                        {
                            // The outer loop stops after the first entry that produced a non-empty
                            // result. A match whose target text is "" leaves ret empty, and the
                            // search goes on to later entries.
                            if (ret == "")
                            {
                                // The test does not use te, so an entry with no translations is
                                // never examined. For any other entry the same test repeats until
                                // the first hit.
                                foreach (LangFileList.TradElement te in lf.LangDefinition)
                                {
                                    // GetTraduzione("it-It") returns "" for an entry without
                                    // Italian text, so an all-space or empty valueToFind can match
                                    // such an entry.
                                    if (lf.GetTraduzione("it-It").Replace(" ", "").Equals(valueToFind, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        ret = lf.GetTraduzione(idLagToTrad);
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
            return ret;
        }
        /// <summary>
        /// Aggiunge una nuova lingua all'attuale file
        /// </summary>
        /// <param name="newLangId"></param>
        public void AggiungiNuovaLingua(string newLangId)
        {
            try
            {
                // Both Software branches run identical steps.
                if (_softwareType == Software.teltaDor)
                {
                    newLangId = newLangId.Trim();
                    // A blank code adds nothing, but the file is still saved below.
                    if (!newLangId.Equals(""))
                    {
                        foreach (LangFileList lfl in _segnaposti)
                        {
                            // Entries without Italian text get no placeholder for the new
                            // language.
                            string descr = lfl.GetTraduzione("it-IT").Trim();
                            if (!descr.Equals(""))
                            {
                                // Builds the placeholder, e.g. code "en-GB" and Italian "Salva"
                                // give "en-GB_Salva". ElementoTradotto and DaTradurre treat this
                                // text as untranslated.
                                descr = newLangId + "_" + descr;
                                // If the entry already has this language, AggiungiTraduzione
                                // replaces the text only when it is blank or starts with the code.
                                // A real translation is kept and an old placeholder is refreshed
                                // to the current Italian text.
                                lfl.AggiungiTraduzione(newLangId, descr, false);
                            }
                        }
                    }
                    Serialize();
                }
                else if (_softwareType == Software.fpDealer)
                {
                    newLangId = newLangId.Trim();
                    if (!newLangId.Equals(""))
                    {
                        foreach (LangFileList lfl in _segnaposti)
                        {
                            string descr = lfl.GetTraduzione("it-IT").Trim();
                            if (!descr.Equals(""))
                            {
                                descr = newLangId + "_" + descr;
                                lfl.AggiungiTraduzione(newLangId, descr, false);
                            }
                        }
                    }
                    Serialize();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same placeholder step as the overload above, applied to one entry instead of the whole
        /// list. It saves the file on every call, so a sync over N languages writes the file N
        /// times plus once in the caller.
        /// </summary>
        public void AggiungiNuovaLingua(string newLangId, LangFileList langs)
        {
            try
            {
                if (_softwareType == Software.teltaDor)
                {
                    newLangId = newLangId.Trim();
                    if (!newLangId.Equals(""))
                    {
                        string descr = langs.GetTraduzione("it-IT").Trim();
                        if (!descr.Equals(""))
                        {
                            descr = newLangId + "_" + descr;
                            langs.AggiungiTraduzione(newLangId, descr, false);
                        }
                    }
                    Serialize();
                }
                else if (_softwareType == Software.fpDealer)
                {
                    newLangId = newLangId.Trim();
                    if (!newLangId.Equals(""))
                    {
                        string descr = langs.GetTraduzione("it-IT").Trim();
                        if (!descr.Equals(""))
                        {
                            descr = newLangId + "_" + descr;
                            langs.AggiungiTraduzione(newLangId, descr, false);
                        }
                    }
                    Serialize();
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Verifica la presenza del segnaposto all'interno della lista
        /// </summary>
        /// <param name="idSegnaposto"></param>
        /// <returns></returns>
        public bool SegnapostoPresente(string idSegnaposto)
        {
            // Case-insensitive linear search by key. CreaNuovoSegnaposto calls it repeatedly to
            // find a free id.
            bool ret = false;
            try
            {
                foreach (LangFileList lf in _segnaposti)
                {
                    if (lf.Segnaposto.Equals(idSegnaposto, StringComparison.InvariantCultureIgnoreCase))
                    {
                        ret = true;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Restituisce il segnaposto relativo alla traduzione in Italiano
        /// </summary>
        /// <param name="trad"></param>
        /// <returns></returns>
        public string GetSegnapostoDaTraduzione(string trad)
        {
            // Returns "" when nothing matches, and only the first matching entry in list order is
            // reported.
            string ret = "";
            try
            {
                //se sono di teltador ricerco la traduzione in italiano
                if (_softwareType == Software.teltaDor)
                {
                    // Italian texts are compared with spaces removed and case ignored.
                    trad = trad.Replace(" ", "");
                    foreach (LangFileList lf in _segnaposti)
                    {
                        if (lf.GetTraduzione("it-IT").Replace(" ", "").Equals(trad, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ret = lf.Segnaposto;
                            break;
                        }
                    }
                }
                //se sono di fpdealer ricerco il segnaposto sì/no/ok
                else if (_softwareType == Software.fpDealer)
                {
                    // In this mode trad is compared with the key itself, so the method only
                    // returns a key's stored spelling or "".
                    foreach (LangFileList lf in _segnaposti)
                    {
                        if (lf.Segnaposto.Equals(trad, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ret = lf.Segnaposto;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Restituisce il segnaposto relativo alla traduzione in Italiano
        /// </summary>
        /// <param name="trad"></param>
        /// <returns></returns>
        public string GetSegnapostoDaTraduzione(string trad, Software forcedModality)
        {
            // Same as the overload above, except that the branch is chosen by forcedModality and
            // not by SoftwareType.
            string ret = "";
            try
            {
                //se sono di teltador ricerco la traduzione in italiano
                if (forcedModality == Software.teltaDor)
                {
                    trad = trad.Replace(" ", "");
                    foreach (LangFileList lf in _segnaposti)
                    {
                        if (lf.GetTraduzione("it-IT").Replace(" ", "").Equals(trad, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ret = lf.Segnaposto;
                            break;
                        }
                    }
                }
                //se sono di fpdealer ricerco il segnaposto sì/no/ok
                else if (forcedModality == Software.fpDealer)
                {
                    foreach (LangFileList lf in _segnaposti)
                    {
                        if (lf.Segnaposto.Equals(trad, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ret = lf.Segnaposto;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Crea un nuovo segnaposto e aggiunge la nuova lingua
        /// </summary>
        /// <param name="descTrad">Traduzione</param>
        /// <param name="languages">Lista delle lingue presenti</param>
        /// <returns></returns>
        public string CreaNuovoSegnaposto(string descTrad, object[] languages)
        {
            string ret = "";
            try
            {
                // The search starts from "ID_<count>". With 5 entries and ID_5 and ID_6 already
                // taken, it tries ID_5, ID_6, then returns ID_7.
                int numTrad = _segnaposti.Count;
                string newSgn = "ID_" + numTrad.ToString();
                if (SegnapostoPresente(newSgn))
                {
                    numTrad++;
                    newSgn = "ID_" + numTrad.ToString();
                    while (SegnapostoPresente(newSgn))
                    {
                        numTrad++;
                        newSgn = "ID_" + numTrad.ToString();
                    }
                }
                // The key is returned even when languages is empty, in which case no entry is
                // created.
                ret = newSgn;
                // The first language creates the entry. Later ones hit the existing-key path of
                // AggiungiSegnaposto and add their text through AggiungiTraduzione. Nothing here
                // saves the file.
                foreach (object language in languages)
                {
                    if (language.ToString().Equals("it-IT", StringComparison.InvariantCultureIgnoreCase))
                    {
                        AggiungiSegnaposto(newSgn, language.ToString(), descTrad, true);
                    }
                    else
                    {
                        // Non-Italian languages get the placeholder form, e.g. "en-GB_Salva", so
                        // they count as not yet translated.
                        AggiungiSegnaposto(newSgn, language.ToString(), language.ToString() + "_" + descTrad, true);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Modifica o aggiunge una traduzione ad un elemento
        /// </summary>
        /// <param name="segnaposto"></param>
        /// <param name="idLang"></param>
        /// <param name="traduzione"></param>
        public void ModificaTraduzione(string segnaposto, string idLang, string traduzione)
        {
            try
            {
                // Probe with only the key set, so Equals compares keys alone.
                LangFileList lf = new LangFileList();
                lf.Segnaposto = segnaposto;
                if (_segnaposti.Contains(lf))
                {
                    // Unlike AggiungiTraduzione, ModificaTraduzione overwrites any existing text
                    // for the language and adds the language when missing.
                    _segnaposti[_segnaposti.IndexOf(lf)].ModificaTraduzione(idLang, traduzione, true);
                }
                // The file is saved even when the key was not found.
                Serialize();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Impostato lo stato di blocco traduzione del segnaposto
        /// </summary>
        /// <param name="segnaposto"></param>
        /// <param name="statoBlocco"></param>
        public void ImpostaStatoBloccoTraduzione(string segnaposto, string statoBlocco)
        {
            try
            {
                foreach (LangFileList lf in _segnaposti)
                {
                    if (lf.Segnaposto.Equals(segnaposto, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // DaTradurre treats exactly "0" as unlocked, so any other string excludes
                        // the entry from the to-translate lists. The change is not saved here.
                        lf.BloccaTraduzione = statoBlocco;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Importa in modo multiplo i files di testo messi a disposizione dalla divisione teltador
        /// </summary>
        public void ImportaSegnapostiDaFileTesto(bool addIfNotExist)
        {
            try
            {
                OpenFileDialog Sv = new OpenFileDialog();
                Sv.AddExtension = true;
                // The filter matches names whose extension looks like a culture code, for example
                // "labels.en-GB". The import takes the language from that extension.
                Sv.Filter = "File definizione lingue (*.??-??)|*.??-??";
                Sv.Multiselect = true;

                if (Sv.ShowDialog() == DialogResult.OK)
                {
                    // Italian files are imported first so their keys exist. Non-Italian files can
                    // then attach texts to those entries even when addIfNotExist is false, because
                    // that flag only blocks creating new keys.
                    foreach (string path in Sv.FileNames)
                    {
                        if (path.ToUpper().EndsWith("IT-IT"))
                        {
                            ImportaSegnapostiDaFileTesto(new string[] { path }, addIfNotExist);
                        }
                    }
                    foreach (string path in Sv.FileNames)
                    {
                        if (!path.ToUpper().EndsWith("IT-IT"))
                        {
                            ImportaSegnapostiDaFileTesto(new string[] { path }, addIfNotExist);
                        }
                    }
                    // Saves once after all files, because the per-file import does not save.
                    Serialize();
                    MessageBox.Show("Operazione terminata", "ATTENZIONE!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                Sv.Dispose();
                Sv = null;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Cancella tutti i segnaposti precedentemente definiti
        /// </summary>
        public void CancellaElencoSegnaposti()
        {
            // Nothing changes unless the user answers Yes.
            if (MessageBox.Show("Eliminare la lista dei segnaposti?", "ATTENZIONE!!!", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Segnaposti.Clear();
                Serialize();
                MessageBox.Show("Operazione terminata", "ATTENZIONE!!!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Restituisce alcune informazioni sul file
        /// </summary>
        /// <returns></returns>
        public string GetInfo()
        {
            string ret = "";
            try
            {
                // Reports the number of entries, then per-language counts of translated and
                // placeholder texts, with Italian left out.
                ret = "Numero di segnaposti presenti: " + _segnaposti.Count.ToString() + "\r\n";
                Dictionary<string, int> notTranslated = new Dictionary<string, int>();
                Dictionary<string, int> translated = new Dictionary<string, int>();
                foreach (LangFileList lf in _segnaposti)
                {
                    foreach (LangFileList.TradElement tradObj in lf.LangDefinition)
                    {
                        // Language keys are upper-cased, so "en-gb" and "EN-GB" add to the same
                        // counter.
                        if (!tradObj.LangID.Equals("It-IT", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // A text counts as translated unless it starts with "<code>_". An
                            // empty text therefore counts as translated here, although DaTradurre
                            // treats it as to-do.
                            if (tradObj.ElementoTradotto())
                            {
                                if (!translated.ContainsKey(tradObj.LangID.ToUpper()))
                                {
                                    translated.Add(tradObj.LangID.ToUpper(), 1);
                                }
                                else
                                {
                                    translated[tradObj.LangID.ToUpper()] = translated[tradObj.LangID.ToUpper()] + 1;
                                }
                            }
                            else
                            {
                                if (!notTranslated.ContainsKey(tradObj.LangID.ToUpper()))
                                {
                                    notTranslated.Add(tradObj.LangID.ToUpper(), 1);
                                }
                                else
                                {
                                    notTranslated[tradObj.LangID.ToUpper()] = notTranslated[tradObj.LangID.ToUpper()] + 1;
                                }
                            }
                        }
                    }
                }
                ret += "Elementi tradotti:\r\n";
                foreach (string langIDTrad in translated.Keys)
                {
                    // new CultureInfo throws for an unknown code. The exception is caught and the
                    // text built so far is returned.
                    ret += "- " + new CultureInfo(langIDTrad).DisplayName + ":     " + translated[langIDTrad].ToString() + "\r\n";
                }
                ret += "\r\n";
                ret += "Elementi non tradotti:\r\n";
                foreach (string langIDNotTrad in notTranslated.Keys)
                {
                    ret += "- " + new CultureInfo(langIDNotTrad).DisplayName + ":     " + notTranslated[langIDNotTrad].ToString() + "\r\n";
                }
            }
            catch (Exception ex)
            {
            }

            return ret;
        }
        /// <summary>
        /// Genera la lista dei segnaposti da tradurre suddivisa per lingua
        /// </summary>
        /// <param name="saveFolder"></param>
        public void GeneraSegnapostiDaTradurre(string saveFolder)
        {
            try
            {
                // One DataTable per upper-cased language code, holding the entries that still need
                // translating into that language.
                Dictionary<string, DataTable> dTables = new Dictionary<string, DataTable>();
                foreach (LangFileList lf in Segnaposti)
                {
                    foreach (LangFileList.TradElement tradObj in lf.LangDefinition)
                    {
                        if (!tradObj.LangID.Equals("IT-IT", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Only languages an entry already contains are checked, so an entry
                            // that lacks a language entirely is not listed for it.
                            if (lf.DaTradurre(tradObj.LangID))
                            {
                                if (!dTables.ContainsKey(tradObj.LangID.ToUpper()))
                                {
                                    // A new table starts with a title row (the code and "Da
                                    // tradurre in <LANGUAGE NAME>"), then a blank row, then the
                                    // first entry as key plus Italian text.
                                    DataTable datTable = new DataTable("DaTradurre");
                                    datTable.Columns.Add("ID", typeof(string));
                                    datTable.Columns.Add("VAL", typeof(string));

                                    DataRow dr = datTable.NewRow();
                                    dr["ID"] = tradObj.LangID;
                                    // GetCultureInfo throws for an unknown code, which ends the
                                    // whole method through the outer catch.
                                    dr["VAL"] = "Da tradurre in " + CultureInfo.GetCultureInfo(tradObj.LangID).DisplayName.ToUpper();
                                    datTable.Rows.Add(dr);

                                    dr = datTable.NewRow();
                                    dr["ID"] = "";
                                    dr["VAL"] = "";
                                    datTable.Rows.Add(dr);

                                    dr = datTable.NewRow();
                                    dr["ID"] = lf.Segnaposto;
                                    dr["VAL"] = GetTraduzione(lf.Segnaposto, "IT-IT");
                                    datTable.Rows.Add(dr);
                                    datTable.AcceptChanges();
                                    dTables.Add(tradObj.LangID.ToUpper(), datTable);
                                }
                                else
                                {
                                    // Later entries for the same language only add a key and
                                    // Italian text row.
                                    DataRow dr = dTables[tradObj.LangID.ToUpper()].NewRow();
                                    dr["ID"] = lf.Segnaposto;
                                    dr["VAL"] = GetTraduzione(lf.Segnaposto, "IT-IT");
                                    dTables[tradObj.LangID.ToUpper()].Rows.Add(dr);
                                    dTables[tradObj.LangID.ToUpper()].AcceptChanges();
                                }
                            }
                        }
                    }
                }
                if (dTables.Count > 0)
                {
                    foreach (string outFile in dTables.Keys)
                    {
                        string pathOut = "";
                        // Builds "TOTrad_<prefix>_<CODE>.xls" inside saveFolder, with the prefix
                        // chosen by SoftwareType.
                        if (_softwareType == LangFileAdvanced.Software.teltaDor)
                        {
                            pathOut = Path.Combine(saveFolder, "TOTrad_TELTADOR_" + outFile + ".xls");
                        }
                        else if (_softwareType == LangFileAdvanced.Software.fpDealer)
                        {
                            pathOut = Path.Combine(saveFolder, "TOTrad_FPDEALER_" + outFile + ".xls");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Serializza l'oggetto file nel path specificato
        /// </summary>
        /// <returns></returns>
        public bool Serialize()
        {
            // Returns false on failure. It depends on PathFile having been set, usually by
            // Deserialize.
            return Serialize(this.PathFile);
        }
        /// <summary>
        /// Serializza il file nel path
        /// </summary>
        /// <param name="pathFile"></param>
        public bool Serialize(string pathFile)
        {
            try
            {
                // Creates the parent folder if needed, then overwrites the file as UTF-8 XML. Any
                // failure returns false instead of throwing.
                if (!Directory.Exists(Path.GetDirectoryName(pathFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(pathFile));
                }
                StreamWriter myWriter = new StreamWriter(pathFile, false, System.Text.Encoding.UTF8);
                XmlSerializer mySerializer = new XmlSerializer(typeof(LangFileAdvanced));
                mySerializer.Serialize(myWriter, this);
                myWriter.Close();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Deserializza l'oggetto dal path passato come parametro
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        public static LangFileAdvanced Deserialize(string pathFile)
        {
            // Always returns an object. If the read fails, the caller gets an empty file object
            // whose PathFile may be unset.
            LangFileAdvanced ret = new LangFileAdvanced();
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(pathFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(pathFile));
                }
                if (File.Exists(pathFile))
                {
                    XmlSerializer mySerializer = new XmlSerializer(typeof(LangFileAdvanced));
                    StreamReader myReader = new StreamReader(pathFile);
                    ret = (LangFileAdvanced)mySerializer.Deserialize(myReader);
                    // The stored path is replaced with the path actually read, so the file can be
                    // moved.
                    ret.PathFile = pathFile;
                    myReader.Close();
                }
                else
                {
                    // A missing file is created immediately as an empty XML file.
                    ret.Serialize(pathFile);
                    ret.PathFile = pathFile;
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }

        #endregion
        /// <summary>
        /// Restituisce un'elenco di codici lingua settati
        /// all'interno dei segnaposti
        /// </summary>
        /// <returns></returns>
        public List<string> getIdLangPresent()
        {
            // Returns each language code used by any entry, upper-cased, without duplicates and in
            // first-seen order. IT-IT is included when present.
            List<string> ret = new List<string>();
            try
            {
                foreach (LangFileList lfl in _segnaposti)
                {
                    foreach (LangFileList.TradElement te in lfl.LangDefinition)
                    {
                        try
                        {
                            if (!ret.Contains(te.LangID.ToUpper()))
                            {
                                ret.Add(te.LangID.ToUpper());
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Obbliga tutti i segnaposti ad esserci per tutte le lingue
        /// assegnando ad elementi mancanti una traduzione identica a quella
        /// italiana
        /// </summary>
        public void SincronizzaListaLingue()
        {
            try
            {
                //elenco di lingue di cui sono presenti traduzioni all'interno
                //del file table
                List<string> tradCodes = getIdLangPresent();
                foreach (string tradCode in tradCodes)
                {
                    // Italian is skipped because it is the source of every placeholder.
                    if (!tradCode.Equals("it-It", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Gives every entry that has Italian text a placeholder for each other
                        // language already in the file. Each call also saves the file.
                        AggiungiNuovaLingua(tradCode);
                    }
                }
                Serialize();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Sincronizza la lista delle lingue in funzione di un LangFileAdvance
        /// passato come parametro (per la sincronizzazione tra più files)
        /// </summary>
        /// <param name="langFile"></param>
        public void SincronizzaListaLingue(LangFileList langFile)
        {
            try
            {
                //elenco di lingue di cui sono presenti traduzioni all'interno
                //del file table
                List<string> tradCodes = getIdLangPresent();
                foreach (string tradCode in tradCodes)
                {
                    if (!tradCode.Equals("it-It", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Same as the parameterless version but limited to one entry.
                        // AggiungiSegnaposto uses it when syncOtherLang is true.
                        AggiungiNuovaLingua(tradCode, langFile);
                    }
                }
                Serialize();
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Restituisce il datatable del file
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable()
        {
            DataTable ret = new DataTable();
            try
            {
                // Columns are Segnaposto, then one column per upper-cased language code, then
                // BloccaTrad. A caption needs a known culture, otherwise the exception ends the
                // build and a partial table is returned.
                List<string> tradCodes = getIdLangPresent();

                DataColumn col = new DataColumn("Segnaposto", typeof(string));
                col.Caption = "Segnaposto";
                ret.Columns.Add(col);
                foreach (string codTrad in tradCodes)
                {
                    col = new DataColumn(codTrad, typeof(string));
                    col.Caption = CultureInfo.GetCultureInfo(codTrad).DisplayName.Trim() + " - " + codTrad.Trim();
                    ret.Columns.Add(col);
                }
                col = new DataColumn("BloccaTrad", typeof(string));
                col.Caption = "Blocca Traduzione";
                ret.Columns.Add(col);

                foreach (LangFileList lfl in _segnaposti)
                {
                    DataRow dr = ret.NewRow();
                    dr["Segnaposto"] = lfl.Segnaposto;
                    // A blank lock state becomes "0": PadLeft(1) only pads an empty string, so ""
                    // gives "0" while "1" stays "1".
                    dr["BloccaTrad"] = lfl.BloccaTraduzione.Trim().PadLeft(1, Char.Parse("0"));
                    foreach (LangFileList.TradElement te in lfl.LangDefinition)
                    {
                        // DataRow lookup by column name falls back to a case-insensitive match, so
                        // a code stored as "en-gb" fills the "EN-GB" column. Concatenating with ""
                        // turns a null text into "".
                        dr[te.LangID] = Convert.ToString("" + te.Traduzione).Trim();
                    }
                    ret.Rows.Add(dr);
                }
                ret.AcceptChanges();
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
        /// <summary>
        /// Importa in modo multiplo i files di testo messi a disposizione dalla divisione teltador
        /// </summary>
        public void ImportaSegnapostiDaFileTesto(string[] filePaths)
        {
            // This overload always allows new keys to be created from any language.
            ImportaSegnapostiDaFileTesto(filePaths, true);
        }
        /// <summary>
        /// Elimina la traduzione in un determinata lingua 
        /// </summary>
        /// <param name="idLingua"></param>
        public void EliminaLingua(string idLingua)
        {
            // "*" removes every entry, not just one language.
            if (idLingua.Equals("*"))
            {
                Segnaposti.Clear();
            }
            else
            {
                // The loops run backwards so that RemoveAt does not shift items that have not been
                // visited yet.
                for (int i = _segnaposti.Count - 1; i >= 0; i--)
                {
                    for (int y = _segnaposti[i].LangDefinition.Count - 1; y >= 0; y--)
                    {
                        if (_segnaposti[i].LangDefinition[y].LangID.Equals(idLingua, StringComparison.InvariantCultureIgnoreCase))
                        {
                            _segnaposti[i].LangDefinition.RemoveAt(y);
                        }
                    }
                    // An entry left with no translations is removed. For example, deleting it-IT
                    // from an entry that has only Italian text drops the whole entry.
                    if (_segnaposti[i].LangDefinition.Count == 0)
                    {
                        _segnaposti.RemoveAt(i);
                    }
                }
            }
            // Not inside try, so exceptions here and above reach the caller. The file is saved in
            // every case.
            Serialize();
        }
        /// <summary>
        /// Importa un file di segnaposti da un file di testo generato dalla TeltaDor
        /// </summary>
        /// <param name="filePaths"></param>
        public void ImportaSegnapostiDaFileTesto(string[] filePaths, bool addIfNotPresent)
        {
            try
            {
                string IDLang = "";
                string[] parts;
                string line = ""; ;
                foreach (string path in filePaths)
                {
                    // The language code comes from the extension, e.g. "C:\x\labels.en-GB" gives
                    // "en-GB".
                    IDLang = Path.GetExtension(path).Replace(".", "").Trim();
                    StreamReader m_reader = new StreamReader(path);
                    line = m_reader.ReadLine();
                    while (line != null)
                    {
                        if (!line.Equals(""))
                        {
                            // A line is used only if it has exactly one tab, as "KEY<TAB>text".
                            // Blank lines, lines without a tab and lines with more than one tab
                            // are skipped.
                            parts = line.Split("\t".ToCharArray());
                            if (parts.Length == 2)
                            {
                                // Goes through AggiungiSegnaposto, so an existing real translation
                                // is kept and only a blank or placeholder text is replaced.
                                // Nothing is saved here.
                                AggiungiSegnaposto(parts[0].Trim(), IDLang, parts[1].Trim(), addIfNotPresent);
                            }
                        }
                        line = m_reader.ReadLine();
                    }
                    m_reader.Dispose();
                    m_reader.Close();
                    m_reader = null;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Writes one tab-separated file per language code in the same "KEY&lt;TAB&gt;text" form
        /// that the text import reads, named "&lt;prefix&gt;.&lt;CODE&gt;" inside saveFolder.
        /// </summary>
        public void GeneraFileVecchioFormato(string saveFolder)
        {
            try
            {
                Dictionary<string, List<string>> dTables = new Dictionary<string, List<string>>();
                try
                {
                    foreach (LangFileList lf in _segnaposti)
                    {
                        foreach (LangFileList.TradElement tradObj in lf.LangDefinition)
                        {
                            if (!dTables.ContainsKey(tradObj.LangID.ToUpper()))
                            {
                                List<string> translATed = new List<string>();
                                // Double-quote characters (code point 34) are removed from each
                                // text. A text containing a tab would be skipped when the file is
                                // imported again.
                                translATed.Add(lf.Segnaposto + "\t" + tradObj.Traduzione.Replace(Char.ConvertFromUtf32(34), ""));
                                dTables.Add(tradObj.LangID.ToUpper(), translATed);
                            }
                            else
                            {
                                dTables[tradObj.LangID.ToUpper()].Add(lf.Segnaposto + "\t" + tradObj.Traduzione.Replace(Char.ConvertFromUtf32(34), ""));
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                }
                if (dTables.Count > 0)
                {
                    foreach (string outFile in dTables.Keys)
                    {
                        string pathOut = "";
                        if (_softwareType == LangFileAdvanced.Software.teltaDor)
                        {
                            pathOut = Path.Combine(saveFolder, "TELTADOR." + outFile);
                        }
                        else if (_softwareType == LangFileAdvanced.Software.fpDealer)
                        {
                            pathOut = Path.Combine(saveFolder, "FPDEALER." + outFile);
                        }
                        // Existing files with the same name are overwritten as UTF-8.
                        StreamWriter sw = new StreamWriter(pathOut, false, System.Text.Encoding.UTF8);
                        foreach (string to in dTables[outFile])
                        {
                            sw.WriteLine(to);
                        }
                        sw.Dispose();
                        sw.Close();
                        sw = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        #region tipi dichiarati
        /// <summary>
        /// One translation key with its per-language texts and a lock flag. Equality is by key
        /// ignoring case, so the outer list can look entries up with probe instances.
        /// </summary>
        [Serializable()]
        public class LangFileList
        {
            [XmlArray]
            [XmlArrayItem(Type = typeof(TradElement))]
            private List<TradElement> _langDefinition = new List<TradElement>();
            /// <summary>
            /// Costruttore vuoto
            /// </summary>
            public LangFileList()
            {

            }
            /// <summary>
            /// The first text goes through AggiungiTraduzione, so the entry starts with one
            /// TradElement.
            /// </summary>
            public LangFileList(string segnaposto, string idLang, string traduzione)
            {
                _segnaposto = segnaposto; ;
                AggiungiTraduzione(idLang, traduzione);
            }
            /// <summary>
            /// Holds at most one element per language when filled through AggiungiTraduzione or
            /// ModificaTraduzione, since TradElement equality is by language code.
            /// </summary>
            public List<TradElement> LangDefinition
            {
                get { return _langDefinition; }
                set { _langDefinition = value; }
            }
            private string _segnaposto = "";
            public string Segnaposto
            {
                get { return _segnaposto; }
                set { _segnaposto = value; }
            }
            /// <summary>
            /// Aggiunge una nuova traduzione
            /// </summary>
            /// <param name="idLang">id della lingua</param>
            /// <param name="traduzione"></param>
            public void AggiungiTraduzione(string idLang, string traduzione)
            {
                // Same as the three-argument form. That form's result does not depend on update.
                AggiungiTraduzione(idLang, traduzione, true);
            }
            /// <summary>
            /// Aggiunge o modifica l'elemento all'interno del file passato per parametro
            /// update indetica se bisogna fare update o no
            /// </summary>
            /// <param name="idLang"></param>
            /// <param name="traduzione"></param>
            /// <param name="update"></param>
            public void AggiungiTraduzione(string idLang, string traduzione, bool update)
            {
                // The probe is equal to any stored element with the same language code, ignoring
                // case.
                TradElement te = new TradElement(idLang, traduzione);
                if (!_langDefinition.Contains(te))
                {
                    _langDefinition.Add(te);
                }
                else
                {
                    // An existing text is replaced only when it is blank or starts with idLang.
                    // For en-GB, "" or "en-GB_Salva" gets replaced, while "Save" is kept.
                    string tr = _langDefinition[_langDefinition.IndexOf(te)].Traduzione.Trim();
                    if (tr == "")
                    {
                        _langDefinition[_langDefinition.IndexOf(te)].Traduzione = traduzione;
                    }
                    else
                    {
                        if (tr.StartsWith(idLang, StringComparison.InvariantCultureIgnoreCase))
                        {
                            _langDefinition[_langDefinition.IndexOf(te)].Traduzione = traduzione;
                        }
                    }
                }
            }
            /// <summary>
            /// Modifica l'elemento, se l'elemento non esiste viene aggiunto
            /// nell'elenco solo se addIfnoExist è true
            /// </summary>
            /// <param name="idLingua"></param>
            /// <param name="traduzione"></param>
            public void ModificaTraduzione(string idLingua, string traduzione, bool addIfnoExist)
            {
                try
                {
                    // Unlike AggiungiTraduzione, an existing text is always overwritten. A missing
                    // language is added only when addIfnoExist is true.
                    TradElement te = new TradElement(idLingua, traduzione);
                    if (!LangDefinition.Contains(te))
                    {
                        if (addIfnoExist)
                        {
                            LangDefinition.Add(te);
                        }
                    }
                    else
                    {
                        LangDefinition[LangDefinition.IndexOf(te)].Traduzione = traduzione;
                    }
                }
                catch (Exception ex)
                {
                }
            }
            /// <summary>
            /// Verifica se il file è da tradurre e lo comunica al chiamate
            /// </summary>
            /// <returns></returns>
            public bool DaTradurre(string langId)
            {
                bool ret = false;
                // A locked entry, meaning any value other than "0", is never reported as needing
                // translation.
                if (_bloccaTraduzione.Equals("0"))
                {
                    string tmp = GetTraduzione(langId);
                    // True when the text is blank or starts with the language code. Because
                    // GetTraduzione falls back to "<code>_<Italian>", a language the entry lacks
                    // also counts as to-do whenever Italian text exists.
                    if (tmp.Trim().ToUpper().StartsWith(langId.Trim().ToUpper(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        ret = true;
                    }
                    else
                    {
                        if (tmp.Trim().Equals(""))
                        {
                            ret = true;
                        }
                    }
                }
                return ret;
            }
            /// <summary>
            /// Stored as a string, and "0" means unlocked. GetDataTable shows a blank value as "0".
            /// </summary>
            private string _bloccaTraduzione = "0";
            public string BloccaTraduzione
            {
                get { return _bloccaTraduzione; }
                set { _bloccaTraduzione = value; }
            }
            public override string ToString()
            {
                return _segnaposto;
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            public override bool Equals(object obj)
            {
                if (obj.GetType().Equals(typeof(LangFileList)))
                {
                    // Compares keys only, ignoring case. Translations and lock state do not affect
                    // equality.
                    return _segnaposto.Equals(((LangFileList)obj)._segnaposto, StringComparison.InvariantCultureIgnoreCase);
                }
                return false;
            }
            /// <summary>
            /// Restituisce la traduzione nella lingua passata come parametro
            /// </summary>
            /// <param name="idLingua"></param>
            /// <returns></returns>
            internal string GetTraduzione(string idLingua)
            {
                // Looks for the exact language first, ignoring case. If it is missing, the result
                // is "<idLingua>_<Italian text>". If Italian is missing too, the result is "".
                string ret = "";
                try
                {
                    bool trovato = false;
                    foreach (TradElement te in _langDefinition)
                    {
                        if (te.LangID.Equals(idLingua, StringComparison.InvariantCultureIgnoreCase))
                        {
                            ret = te.Traduzione;
                            trovato = true;
                            break;
                        }
                    }
                    if (!trovato)
                    {
                        foreach (TradElement te in _langDefinition)
                        {
                            if (te.LangID.Equals("it-IT", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // For example, idLingua "fr-FR" with it-IT "Salva" gives
                                // "fr-FR_Salva", the same form as a placeholder.
                                ret = idLingua + "_" + te.Traduzione;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                return ret;
            }
            #region definizione delle costanti
            [Serializable()]
            public class TradElement
            {
                #region parametri
                /// <summary>
                /// A TradElement built with the parameterless constructor, as XmlSerializer does,
                /// starts as Italian with an empty text.
                /// </summary>
                private string _langID = "it-IT";
                private string _traduzione = "";
                #endregion
                public TradElement()
                {

                }
                public TradElement(string langID, string traduz)
                {
                    _langID = langID;
                    _traduzione = traduz;
                }

                #region attributi pubblici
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
                /// Restituisce true se tradotto
                /// </summary>
                /// <returns></returns>
                public bool ElementoTradotto()
                {
                    // False only for a placeholder of the form "<code>_..." for its own code,
                    // ignoring case. An empty text counts as translated.
                    return !_traduzione.StartsWith(_langID + "_", StringComparison.InvariantCultureIgnoreCase);
                }
                public override string ToString()
                {
                    // Produces, for example, "(en-GB)Save".
                    return "(" + _langID + ")" + _traduzione;
                }
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }
                public override bool Equals(object obj)
                {
                    if (obj.GetType().Equals(typeof(TradElement)))
                    {
                        // Equality uses the language code alone, ignoring case, so
                        // LangDefinition.Contains and IndexOf find an element by code regardless
                        // of its text.
                        return _langID.Equals(((TradElement)obj)._langID, StringComparison.InvariantCultureIgnoreCase);
                    }
                    return false;
                }
                #endregion
            }
            #endregion

        }
        /// <summary>
        /// Two modes: a new LangFileAdvanced starts as teltaDor, and each mode-dependent method
        /// handles both values.
        /// </summary>
        public enum Software
        {
            /// <summary>
            /// Tipologia per TELTADOR
            /// </summary>
            teltaDor,
            /// <summary>
            /// Tipologia per FPDEALER
            /// </summary>
            fpDealer,
        }
        #endregion
    }
}
