/*
 * Stores per-application settings as XML files named after the lowercased application name
 * followed by "settings.xml", in a shared, changeable folder, each holding named keys with named
 * string values. The outer collection loads an application's file on first use through
 * FileRegistrySettings.Deserialize, caches it under the lowercased trimmed name and forwards
 * reads, writes and deletes to it. Each FileRegistrySettings keeps the path it was loaded from and
 * rewrites the whole file with XmlSerializer after every change it makes. Key and value names are
 * matched case-insensitively through the Equals overrides that the List lookups depend on. Static
 * members hold the configuration folder and manage a ControlSettings subfolder inside it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace renvavan.teltador.global.settings
{
    public class FileRegistrySettingsCollection
    {
        public FileRegistrySettingsCollection()
        {
        }

        /// <summary>
        /// Cache of loaded settings keyed by the lowercased, trimmed application name, so " MyApp"
        /// and "myapp" share one entry; replacing it through the setter drops every cached object
        /// at once.
        /// </summary>
        private Dictionary<string, FileRegistrySettings> collectionSet = new Dictionary<string, FileRegistrySettings>();
        public Dictionary<string, FileRegistrySettings> SettingsCollectionSet
        {
            get { return collectionSet; }
            set { collectionSet = value; }
        }

        /// <summary>
        /// Returns the cached settings or loads them from disk on a miss; a null AppName throws at
        /// ToLower before any lookup, because nothing here catches it.
        /// </summary>
        public FileRegistrySettings GetSpecificFileRegistrySettings(string AppName)
        {
            AppName = AppName.ToLower().Trim();
            if (collectionSet.ContainsKey(AppName))
            {
                return collectionSet[AppName];
            }
            else
            {
                // No separator is put between the name and "settings.xml": " MyApp " gives the
                // file "myappsettings.xml" in the configuration folder, which Deserialize creates
                // empty when it is missing.
                FileRegistrySettings result = FileRegistrySettings.Deserialize(_dirConf + @"\" +  AppName + @"settings.xml");
                if (result != null)
                {
                    // The name is already normalized above, so normalizing it again here yields
                    // the same cache key.
                    collectionSet.Add(AppName.ToLower().Trim(), result);
                }

                return result;
            }
        }

        /// <summary>
        /// Lists the application names that have a settings file, in the same lowercased form used
        /// as cache keys; a missing or unreadable folder gives an empty list because the exception
        /// is swallowed.
        /// </summary>
        public List<string> GetConfigurationFileKey()
        {
            List<string> result = new List<string>();
            try
            {
                string[] files = Directory.GetFiles(_dirConf, "*settings.xml");
                foreach (string f in files)
                {
                    // Example: "D:\conf\MyAppSettings.xml" is lowercased to
                    // "d:\conf\myappsettings.xml", the suffix is removed to give "d:\conf\myapp",
                    // and GetFileName keeps "myapp".
                    result.Add(Path.GetFileName(f.ToLower().Replace("settings.xml".ToLower(), "")));
                }
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// Reloads every cached application from disk using the current configuration folder, so
        /// after DirectoryConfiguration changes the same names are read from the new place.
        /// </summary>
        public void Refresh()
        {
            // The keys are copied first because the loop below replaces the dictionary they belong
            // to.
            List<string> chuavi = new List<string>();
            foreach (string toKey in collectionSet.Keys)
            {
                chuavi.Add(toKey);
            }

            collectionSet = new Dictionary<string, FileRegistrySettings>();
            for (int i = 0; i < chuavi.Count; i++)
            {
                // An entry is kept only if loading returns an object; in-memory data is not lost
                // since each change has already been written to the file.
                FileRegistrySettings appSettings = FileRegistrySettings.Deserialize(_dirConf + @"\" + chuavi[i] + @"settings.xml");
                if (appSettings != null)
                {
                    collectionSet.Add(chuavi[i], appSettings);
                }
            }
        }

        /// <summary>
        /// Shared by all instances: the Windows folder from the windir environment variable plus
        /// "FPGSettings"; if the variable is unset the path starts directly with the backslash.
        /// </summary>
        private static string _dirConf = Environment.GetEnvironmentVariable("windir") + @"\FPGSettings";
        /// <summary>
        /// Reading this property creates the ControlSettings subfolder when it is missing, and a
        /// creation failure propagates to the caller.
        /// </summary>
        public static string ControlsSettingsDirectory
        {
            get
            {
                if (!Directory.Exists(_dirConf + @"\ControlSettings"))
                {
                    Directory.CreateDirectory(_dirConf + @"\ControlSettings");
                }
                return _dirConf + @"\ControlSettings";
            }
        }
        public static string DirectoryConfiguration
        {
            get { return _dirConf; }
            // Changing the folder does not touch already cached objects, which keep saving to the
            // path they were loaded from until Refresh reloads them.
            set 
            {
                _dirConf = value;
            }
        }

        /// <summary>
        /// Same creation as the ControlsSettingsDirectory getter, but any failure is ignored
        /// instead of thrown.
        /// </summary>
        public static void CreateControlSettingsFolder()
        {
            try
            {
                if (!Directory.Exists(_dirConf + @"\ControlSettings"))
                {
                    Directory.CreateDirectory(_dirConf + @"\ControlSettings");
                }
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Deletes only the files directly inside ControlSettings; subfolders stay in place.
        /// </summary>
        public static void CleanControlSettingsFolder()
        {
            try
            {
                // Reading ControlsSettingsDirectory creates the folder first, so this check fails
                // only when that creation did not take effect.
                if (Directory.Exists(ControlsSettingsDirectory))
                {
                    string[] filenames = Directory.GetFiles(ControlsSettingsDirectory, "*.*");
                    foreach (string fn in filenames)
                    {
                        // A file that cannot be deleted is skipped so the remaining files are
                        // still tried.
                        try
                        {
                            File.Delete(fn);
                        }
                        catch (Exception ex)
                        { }
                    }
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// retrive the value of the key (defaultValue if there's no value with that key or if the key hasn't exists )
        /// </summary>
        /// <param name="AppName"></param>
        /// <param name="key"></param>
        /// <param name="ValueName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetRegistryValue(string AppName, string key, string ValueName, string defaultValue, bool createIfNotExist)
        {
            // Returns defaultValue whenever loading or the lookup throws; a missing file still
            // gives an entry, since Deserialize creates an empty one, and then createIfNotExist
            // decides whether the value is written.
            AppName = AppName.ToLower().Trim();
            string risultato = defaultValue;
            try
            {
                if (collectionSet.ContainsKey(AppName))
                {
                    risultato = collectionSet[AppName].GetRegistryValue(key, ValueName, defaultValue, createIfNotExist);
                }
                else
                {
                    FileRegistrySettings set = FileRegistrySettings.Deserialize(_dirConf + @"\" + AppName + @"settings.xml");

                    if (set != null)
                    {
                        // Cached before reading, so later calls for the same application reuse
                        // this object and its path.
                        collectionSet.Add(AppName, set);

                        risultato = set.GetRegistryValue(key, ValueName, defaultValue, createIfNotExist);
                    }


                }
            }
            catch (Exception ex)
            {
            }

            return risultato;
        }

        /// <summary>
        /// give a value to a specific key
        /// </summary>
        /// <param name="AppName"></param>
        /// <param name="key"></param>
        /// <param name="ValueName"></param>
        /// <param name="Value"></param>
        public void SetRegistryValue(string AppName, string key, string ValueName, string Value)
        {
            // Unlike GetRegistryValue, nothing here catches exceptions, so a null AppName or a
            // failing load reaches the caller.
            AppName = AppName.ToLower().Trim();
            if (collectionSet.ContainsKey(AppName))
            {
                collectionSet[AppName].SetRegistryValue(key, ValueName, Value);
            }
            else
            {
                // On a cache miss the file is loaded, changed and written through the inner
                // SetRegistryValue, and only then cached.
                FileRegistrySettings set = FileRegistrySettings.Deserialize(_dirConf + @"\" + AppName + @"settings.xml");

                if (set != null)
                {
                    set.SetRegistryValue(key, ValueName, Value);
                    collectionSet.Add(AppName, set);
                }
            }
        }

        /// <summary>
        /// Delete a specific key and its subkeys if presents
        /// </summary>
        /// <param name="AppName"></param>
        /// <param name="KeyName"></param>
        public void DeleteKey(string AppName, string KeyName)
        {
            // Loads and caches the application's settings if needed, then removes the whole key
            // with all its values and saves.
            AppName = AppName.ToLower().Trim();
            if (collectionSet.ContainsKey(AppName))
            {
                collectionSet[AppName].DeleteKey(KeyName);
            }
            else
            {
                FileRegistrySettings set = FileRegistrySettings.Deserialize(_dirConf + @"\" + AppName + @"settings.xml");

                if (set != null)
                {
                    set.DeleteKey(KeyName);
                    collectionSet.Add(AppName, set);
                }
            }
        }

        /// <summary>
        /// Delete a subkey if exists
        /// </summary>
        /// <param name="AppName"></param>
        /// <param name="KeyName"></param>
        /// <param name="SubKeyName"></param>
        public void DeleteSubKey(string AppName, string KeyName, string SubKeyName)
        {
            // Removes one named value from a key; the key itself stays even when it becomes empty.
            AppName = AppName.ToLower().Trim();
            if (collectionSet.ContainsKey(AppName))
            {
                collectionSet[AppName].DeleteSubKey(KeyName, SubKeyName);
            }
            else
            {
                FileRegistrySettings set = FileRegistrySettings.Deserialize(_dirConf + @"\" + AppName + @"settings.xml");

                if (set != null)
                {
                    set.DeleteSubKey(KeyName, SubKeyName);
                    collectionSet.Add(AppName, set);
                }
            }
        }

        /// <summary>
        /// One application's settings file in memory; only the public KeyValues list reaches the
        /// XML, since XmlSerializer writes public members only and the attributes on the private
        /// field are not used.
        /// </summary>
        [Serializable()]
        public class FileRegistrySettings
        {
            /// <summary>
            /// Target of every save made after a change; it is not serialized, so Deserialize sets
            /// it after loading, and while it stays empty each save fails and returns false.
            /// </summary>
            private string _pathFile = "";
            [XmlArray]
            [XmlArrayItem(Type = typeof(FileRegistryKey))]
            private List<FileRegistryKey> _keyvalues = new List<FileRegistryKey>();
            public List<FileRegistryKey> KeyValues
            {
                get { return _keyvalues; }
                set { _keyvalues = value; }
            }

            /// <summary>
            /// retrive the value of the key (defaultValue if there's no value with that key or if the key hasn't exists )
            /// </summary>
            /// <param name="key"></param>
            /// <param name="ValueName"></param>
            /// <param name="defaultValue"></param>
            /// <returns></returns>
            public string GetRegistryValue(string key, string ValueName, string defaultValue, bool createIfNotExist)
            {
                string risultato = defaultValue;
                try
                {
                    // Names are stored and compared in upper case after trimming, so "general" and
                    // " GENERAL " reach the same key.
                    key = key.ToUpper().Trim();
                    ValueName = ValueName.ToUpper().Trim();
                    // A probe object carrying only the name; Contains and IndexOf use the Equals
                    // override, which compares names alone.
                    FileRegistryKey pkey = new FileRegistryKey();
                    pkey.RegistryKeyName = key;
                    if (_keyvalues.Contains(pkey))
                    {
                        pkey = (FileRegistryKey)_keyvalues[_keyvalues.IndexOf(pkey)];
                        FileRegistryValue pvalue = new FileRegistryValue(ValueName, defaultValue);

                        // The probe value's own KeyValue is ignored in the match, so only the
                        // value name decides whether an entry exists.
                        if (pkey.Values.Contains(pvalue))
                        {
                            //retrive the value of the specific key
                            risultato = pkey.Values[pkey.Values.IndexOf(pvalue)].KeyValue;
                        }
                        else
                        {
                            // Example: key "GENERAL" exists without "LANG" and the default is
                            // "it"; with createIfNotExist the pair LANG=it is added and the file
                            // rewritten, and "it" is returned either way.
                            if (createIfNotExist)
                            {
                                pkey.Values.Add(pvalue);
                                Serialize(_pathFile);
                            }
                        }

                    }
                    else
                    {
                        // A missing key is created with the single requested value set to the
                        // default, then the file is saved.
                        if (createIfNotExist)
                        {
                            FileRegistryKey newKey = new FileRegistryKey();
                            newKey.RegistryKeyName = key.ToUpper().Trim();
                            newKey.Values.Add(new FileRegistryValue(ValueName, defaultValue));
                            _keyvalues.Add(newKey);
                            Serialize(_pathFile);
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                // Holds the stored value only when both the key and the value name were found;
                // every other path, including a swallowed exception, returns defaultValue.
                return risultato;
            }

            /// <summary>
            /// give a value to a specific key
            /// </summary>
            /// <param name="key"></param>
            /// <param name="ValueName"></param>
            /// <param name="Value"></param>
            public void SetRegistryValue(string key, string ValueName, string Value)
            {
                try
                {
                    // Same upper-case, trimmed form as GetRegistryValue, so values written here
                    // are found there.
                    key = key.ToUpper().Trim();
                    ValueName = ValueName.ToUpper().Trim();
                    FileRegistryKey pkey = new FileRegistryKey();
                    pkey.RegistryKeyName = key;
                    // An existing key gets its matching value overwritten or a new value appended,
                    // and the file is saved in both cases.
                    if (_keyvalues.Contains(pkey))
                    {
                        pkey = (FileRegistryKey)_keyvalues[_keyvalues.IndexOf(pkey)];
                        FileRegistryValue pvalue = new FileRegistryValue(ValueName, Value);
                        if (_keyvalues[_keyvalues.IndexOf(pkey)].Values.Contains(pvalue))
                        {
                            // IndexOf finds the stored key by its name, so this writes into the
                            // object held in the list, not into the probe.
                            _keyvalues[_keyvalues.IndexOf(pkey)].Values[_keyvalues[_keyvalues.IndexOf(pkey)].Values.IndexOf(pvalue)].KeyValue = Value;
                        }
                        else
                        {
                            _keyvalues[_keyvalues.IndexOf(pkey)].Values.Add(new FileRegistryValue(ValueName, Value));
                        }
                        Serialize(_pathFile);
                    }
                    else
                    {
                        // The probe already has the normalized name, so it becomes the new key
                        // with its first value.
                        pkey.Values.Add(new FileRegistryValue(ValueName, Value));
                        KeyValues.Add(pkey);
                        Serialize(_pathFile);
                    }
                }
                catch (Exception ex)
                { }
            }

            /// <summary>
            /// Delete a specific key and its subkeys if presents
            /// </summary>
            /// <param name="KeyName"></param>
            public void DeleteKey(string KeyName)
            {
                try
                {
                    // Only the key name is normalized; List.Remove uses the same Equals override,
                    // so it removes the first key with that name.
                    KeyName = KeyName.ToUpper().Trim();
                    FileRegistryKey pkey = new FileRegistryKey();
                    pkey.RegistryKeyName = KeyName;
                    if (KeyValues.Contains(pkey))
                    {
                        KeyValues.Remove(pkey);
                        Serialize(_pathFile);
                    }
                }
                catch (Exception ex)
                { }
            }

            /// <summary>
            /// Delete a subkey if exists
            /// </summary>
            /// <param name="KeyName"></param>
            public void DeleteSubKey(string KeyName, string SubKeyName)
            {
                try
                {
                    KeyName = KeyName.ToUpper().Trim();
                    FileRegistryKey pkey = new FileRegistryKey();
                    pkey.RegistryKeyName = KeyName;
                    if (KeyValues.Contains(pkey))
                    {
                        pkey = KeyValues[KeyValues.IndexOf(pkey)];
                        FileRegistryValue pvalue = new FileRegistryValue();
                        // The value name is uppercased here because FileRegistryValue.Equals
                        // compares trimmed upper-case names, matching how SetRegistryValue stores
                        // them.
                        pvalue.KeyValueName = SubKeyName.ToUpper().Trim();
                        if (pkey.Values.Contains(pvalue))
                        {
                            pkey.Values.Remove(pvalue);
                            Serialize(_pathFile);
                        }
                    }
                }
                catch (Exception ex)
                { }
            }

            /// <summary>
            /// Rewrites the whole file, creating its folder if needed, and returns false on any
            /// failure instead of throwing.
            /// </summary>
            public bool Serialize(string pathFile)
            {
                try
                {
                    //check if the path is available
                    if (!Directory.Exists(Path.GetDirectoryName(pathFile)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(pathFile));
                    }

                    // The path is remembered before writing, so every later change saves to this
                    // same file.
                    _pathFile = pathFile;
                    // The false flag truncates the existing file, so the written XML replaces the
                    // previous content entirely.
                    StreamWriter sv = new StreamWriter(pathFile, false, System.Text.Encoding.UTF8);
                    XmlSerializer x = new XmlSerializer(typeof(FileRegistrySettings));
                    x.Serialize(sv, this);
                    sv.Close();

                    return true;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }

            /// <summary>
            /// Always returns an object: missing file produces and saves an empty one, an unreadable
            /// file gives an empty one with no path, so later writes leave the file as it is.
            /// </summary>
            public static FileRegistrySettings Deserialize(string pathFile)
            {
                // Starts from an empty object, which is what callers get when the file is missing
                // or cannot be read.
                FileRegistrySettings risultato = new FileRegistrySettings();
                try
                {
                    // Creating the folder first lets the empty object below be written when the
                    // file is absent.
                    if (!Directory.Exists(Path.GetDirectoryName(pathFile)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(pathFile));
                    }

                    if (File.Exists(pathFile))
                    {
                        //here we load a file in a special location using a XMLSerializer.
                        XmlSerializer x = new XmlSerializer(typeof(FileRegistrySettings));
                        StreamReader sv = new StreamReader(pathFile);
                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        // With DTD processing prohibited, a file containing a DTD makes the read
                        // throw, which lands in the catch and yields the empty object.
                        readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                        readerSettings.XmlResolver = null;
                        // The reader closes sv too, also when deserializing throws, so a later save can open the file.
                        readerSettings.CloseInput = true;
                        using (XmlReader reader = XmlReader.Create(sv, readerSettings))
                        {
                            // Needs a public parameterless constructor on this type and its
                            // element types, which FileRegistryValue supplies explicitly and the
                            // other classes have by default.
                            risultato = (FileRegistrySettings)x.Deserialize(reader);
                        }
                        sv.Close();
                    }
                    else
                    {
                        //here we create the serialization of an empty object, so we can have the serialization plus the 
                        //permission to serialize later.
                        risultato.Serialize(pathFile);
                    }
                }
                catch (Exception ex)
                { return risultato; }
                // Set only after a successful load or creation, since the path is not part of the
                // XML.
                risultato._pathFile = pathFile;
                return risultato;
            }
        }


        /// <summary>
        /// One named key with its list of values; XmlSerializer writes both public properties.
        /// </summary>
        [Serializable()]
        public class FileRegistryKey : IComparer<FileRegistryKey>
        {
            private string _regkeyName = "";
            [XmlArrayItem(Type = typeof(FileRegistryValue))]
            [XmlArray]
            private List<FileRegistryValue> _values = new List<FileRegistryValue>();

            public string RegistryKeyName
            {
                get { return _regkeyName; }
                set { _regkeyName = value; }
            }

            public List<FileRegistryValue> Values
            {
                get { return _values; }
                set { _values = value; }
            }

            /// <summary>
            /// Names are compared trimmed and upper-cased, which every List lookup in this file
            /// relies on; an object of any other type, including a subclass, is never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj.GetType().Equals(typeof(FileRegistryKey)))
                {
                    return this._regkeyName.ToUpper().Trim().Equals(((FileRegistryKey)obj)._regkeyName.ToUpper().Trim());
                }
                else
                { return false; }
            }

            public override string ToString()
            {
                return RegistryKeyName;
            }

            /// <summary>
            /// The hash comes from the object reference and not from the name, so only Equals-based
            /// list searches work for these objects.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #region IComparer<FileRegistryKey> Members

            /// <summary>
            /// Compares names with the culture-sensitive, case-sensitive string.CompareTo, unlike
            /// Equals, which ignores case and surrounding spaces.
            /// </summary>
            int IComparer<FileRegistryKey>.Compare(FileRegistryKey x, FileRegistryKey y)
            {
                return x.RegistryKeyName.CompareTo(y.RegistryKeyName);
            }

            #endregion
        }

        /// <summary>
        /// One named string value inside a key; both properties are written to the XML.
        /// </summary>
        [Serializable()]
        public class FileRegistryValue : IComparer<FileRegistryValue>
        {
            private string _KeyValueName = "";
            private string _keyValue = "";

            /// <summary>
            /// Required by XmlSerializer to build instances while reading the file.
            /// </summary>
            public FileRegistryValue() { }
            public FileRegistryValue(string Name, string value)
            {
                _KeyValueName = Name;
                _keyValue = value;
            }

            /// <summary>
            /// Contains the name of the specific key
            /// </summary>
            public string KeyValueName
            {
                get { return _KeyValueName; }
                set { _KeyValueName = value; }
            }

            /// <summary>
            /// Contains the value of the specific key
            /// </summary>
            public string KeyValue
            {
                get { return _keyValue; }
                set { _keyValue = value; }
            }

            /// <summary>
            /// Equality depends only on the trimmed, upper-cased name, so two entries with the same
            /// name but different values count as equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj.GetType().Equals(typeof(FileRegistryValue)))
                {
                    return this._KeyValueName.ToUpper().Trim().Equals(((FileRegistryValue)obj)._KeyValueName.ToUpper().Trim());
                }
                else
                { return false; }
            }

            public override string ToString()
            {
                return KeyValueName;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #region IComparer<FileRegistryValue> Members

            /// <summary>
            /// Orders by name with string.CompareTo, so case and spaces matter here even though
            /// Equals ignores them.
            /// </summary>
            int IComparer<FileRegistryValue>.Compare(FileRegistryValue x, FileRegistryValue y)
            {
                return x.KeyValueName.CompareTo(y.KeyValueName);
            }

            #endregion
        }
    }
}
