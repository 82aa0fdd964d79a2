/*
 * Loads an INI-style text file into an in-memory DataTable of section, key and value rows, answers
 * lookups and updates against that table, and writes the table back out. Setting INIFilePath,
 * which the constructor does, runs createStructure: it adds the three string columns once and
 * appends one row per key line. Every later read and write works on those rows, not on the file.
 * AddValue changes only the table; the file is rewritten only through saveINI, which the
 * five-argument AddValue and ReadValue (for a missing key) call. Row filters pass names through
 * EscapeFilter so a quote stays inside the filter's string literal. The two static helpers map
 * option names and settings to fixed codes and file names.
 */
namespace FPOffer.INIUtility
{
        using FPOffer;
        using System;
        using System.Collections.Generic;
        using System.Data;
        using System.IO;
        using System.Text;
        using System.Windows.Forms;

        public class INIFileUtility
        {
            /// <summary>
            /// One row per key line read from the file or added by AddValue. Duplicate section/key
            /// pairs are kept as separate rows, and lookups then use the first.
            /// </summary>
            private DataTable INITab_ = new DataTable();
            /// <summary>
            /// Path used by the load and by saveINI(); a blank value means nothing is read.
            /// </summary>
            private string INIpathFile_ = "";

        /// <summary>
        /// Loading happens through the INIFilePath setter, so the table is filled before the
        /// constructor returns.
        /// </summary>
        public INIFileUtility (string _INIFilePath)
            {
                this.INIFilePath = _INIFilePath;
            }

            /// <summary>
            /// Columns are added only when the table has none, so repeated calls keep the schema.
            /// Rows from the file are appended to any rows already in the table; the table is not
            /// cleared first.
            /// </summary>
            private void createStructure()
            {
                if (this.INITab_.Columns.Count == 0)
                {
                    this.INITab_.Columns.Add("Sections", System.Type.GetType("System.String"));
                    this.INITab_.Columns.Add("Keys", System.Type.GetType("System.String"));
                    this.INITab_.Columns.Add("Values", System.Type.GetType("System.String"));
                }
                // A blank or nonexistent path leaves the table with columns but no rows, and
                // nothing is reported.
                if (!this.INIpathFile_.Trim().Equals(""))
                {
                    if (System.IO.File.Exists(this.INIpathFile_))
                    {
                        string line = "";
                        string section = "";
                        string tagname = "";
                        string sValue;
                        DataRow newRow;
                        // Reads with the same encoding that saveINIFile writes with.
                        StreamReader SR = new StreamReader(this.INIpathFile_, Encoding.Default);
                        line = SR.ReadLine();
                        while (line != null)
                        {
                            // A header must start and end with brackets on the untrimmed line.
                            // Every bracket inside is removed, so "[ Main ]" gives section "Main".
                            // Key lines before the first header get section "".
                            if (line.StartsWith("[") && line.EndsWith("]"))
                            {
                                section = line.Replace("[", "").Replace("]", "").Trim();
                            }
                            else if (line.IndexOf("=") != -1)
                            {
                                // The key is everything before the first '=' and is not trimmed;
                                // the value is everything after it, including further '=' signs.
                                // For example, "a = b=c" gives key "a " and value " b=c". Lines
                                // with neither a header nor '=', such as blank lines, are dropped,
                                // so a later save does not write them.
                                tagname = line.Substring(0, line.IndexOf("=")).Replace("=", "");
                                sValue = line.Substring(line.IndexOf("=") + 1);
                                newRow = this.INITab_.NewRow();
                                newRow["Sections"] = section;
                                newRow["Keys"] = tagname;
                                newRow["Values"] = sValue;
                                this.INITab_.Rows.Add(newRow);
                            }
                            line = SR.ReadLine();
                        }
                        SR.Close();
                        SR = null;
                        this.INITab_.AcceptChanges();
                    }
                }
            }

            /// <summary>
            /// Doubles single quotes for DataView RowFilter string literals, so it's becomes it''s.
            /// Null passes through unchanged.
            /// </summary>
            private static string EscapeFilter(string value)
            {
                return value == null ? value : value.Replace("'", "''");
            }

            /// <summary>
            /// Maps a fixed set of option names to integer codes by exact, case-sensitive match;
            /// for example, "MDB_PATH" gives 1. Any other key, a different casing or null gives 0.
            /// </summary>
            public static int getcodopzioni(string key)
            {
                switch (key)
                {
                    case "MDB_PATH":
                        return 1;

                    case "STAMPAFPPRO":
                        return 0x77;

                    case "TIPOPERATCOM":
                        return 7;

                    case "COLARCA":
                        return 10;

                    case "CONTRARCA":
                        return 11;

                    case "03020101001":
                        return 12;

                    case "START_PATH":
                        return 0x15;

                    case "IMGDEF_PATH":
                        return 30;

                    case "IMGPROV_PATH":
                        return 0x1f;

                    case "JIBDEF_PATH":
                        return 0x20;

                    case "JIBPROV_PATH":
                        return 0x21;

                    case "PRMDEF_PATH":
                        return 0x22;

                    case "PRMPROV_PATH":
                        return 0x23;

                    case "JOB_PATH":
                        return 0x24;

                    case "JIB_IMPORT_PATH":
                        return 0x25;

                    case "ARCA":
                        return 0x6b;

                    case "SN":
                        return 0x6c;

                    case "Fornitore":
                        return 0x6d;

                    case "SCONTOAGG":
                        return 0x6f;

                    case "DATACONS":
                        return 0x70;

                    case "PanCtrlTab":
                        return 0x71;

                    case "MotivoDocNAccet":
                        return 0x72;

                    case "AccOrd":
                        return 0x73;

                    case "PannCtrlTipoTot":
                        return 0x74;

                    case "InfoRelease":
                        return 0x3e7;

                    case "WebImport":
                        return 0x75;

                    case "WebExport":
                        return 0x76;

                    case "TipoVisualStr":
                        return 0x79;

                    case "ACCORDIFOR":
                        return 0x7a;

                    case "EXPSV2":
                        return 0x7b;
                }
                return 0;
            }

            /// <summary>
            /// Setting the path reloads immediately via createStructure. The getter returns the
            /// stored string as it was given.
            /// </summary>
            public string INIFilePath
            {
                get
                {
                    return this.INIpathFile_;
                }
                set
                {
                    this.INIpathFile_ = value;
                    this.createStructure();
                }
            }

            public List<string> getKeys()
            {
                return this.getKeys("");
            }

            /// <summary>
            /// A blank section (after trimming) returns the keys of all sections; otherwise rows
            /// are filtered through a DataView. The table's CaseSensitive setting is left at its
            /// default of false, so the filter ignores case when matching the section. The
            /// duplicate check on the list is case-sensitive, so "Port" and "PORT" both appear.
            /// Keys come out in table row order.
            /// </summary>
            public List<string> getKeys(string section)
            {
                List<string> lista = new List<string>();
                if (!section.Trim().Equals(""))
                {
                    DataView dv = new DataView(this.INITab_);
                    dv.RowFilter = "Sections = '" + EscapeFilter(section) + "'";
                    if (dv.Count > 0)
                    {
                        for (int i = 0; i <= (dv.Count - 1); i++)
                        {
                            if (!lista.Contains((string)dv[i]["Keys"]))
                            {
                                lista.Add((string)dv[i]["Keys"]);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i <= (this.INITab_.Rows.Count - 1); i++)
                    {
                        if (!lista.Contains((string)this.INITab_.Rows[i]["Keys"]))
                        {
                            lista.Add((string)this.INITab_.Rows[i]["Keys"]);
                        }
                    }
                }
                return lista;
            }

            /// <summary>
            /// Returns distinct section names in first-seen row order, compared case-sensitively.
            /// The result includes "" when the file had keys before any header.
            /// </summary>
            public List<string> getSection()
            {
                List<string> lista = new List<string>();
                for (int i = 0; i <= (this.INITab_.Rows.Count - 1); i++)
                {
                    if (!lista.Contains((string)this.INITab_.Rows[i]["Sections"]))
                    {
                        lista.Add((string)this.INITab_.Rows[i]["Sections"]);
                    }
                }
                return lista;
            }

        /// <summary>
        /// Overwrites the file at INIFilePath with the current table.
        /// </summary>
        public void saveINI()
        {
            this.saveINIFile(this.INIpathFile_);
        }

        /// <summary>
        /// Writes to another path without changing INIFilePath, so later saves still go to the
        /// original file.
        /// </summary>
        public void saveINI(string pathFileName)
        {
            this.saveINIFile(pathFileName);
        }

        /// <summary>
        /// Writes rows in table order. A section header is written only the first time it appears,
        /// compared ignoring case. All rows of that section are written together under it. Uses the
        /// same ANSI encoding used for reading.
        /// </summary>
        private void saveINIFile(string path)
            {
                // false means overwrite, not append. Rows with section "" are written under a "[]"
                // header, which createStructure reads back as section "".
                StreamWriter SW = new StreamWriter(path, false, Encoding.Default);
                List<string> sectionsInserted = new List<string>();
                for (int i = 0; i <= (this.INITab_.Rows.Count - 1); i++)
                {
                    string sectionUpper = this.INITab_.Rows[i]["Sections"].ToString().ToUpper();
                    if (!sectionsInserted.Contains(sectionUpper))
                    {
                        sectionsInserted.Add(sectionUpper);
                        SW.WriteLine("[" + ((string)this.INITab_.Rows[i]["Sections"]) + "]");
                        // The inner loop can start at i because an earlier row of this section
                        // would already have written the header.
                        for (int j = i; j <= (this.INITab_.Rows.Count - 1); j++)
                        {
                            if (this.INITab_.Rows[j]["Sections"].ToString().ToUpper() == sectionUpper)
                            {
                                SW.WriteLine(((string)this.INITab_.Rows[j]["Keys"]) + "=" + ((string)this.INITab_.Rows[j]["Values"]));
                            }
                        }
                    }
                }
                SW.Close();
                SW.Dispose();
                SW = null;
            }

            /// <summary>
            /// Sets the value of the first row matching section and key. If no row matches, it
            /// appends a row when createIfNotExist is true and otherwise does nothing. Matching
            /// ignores case through the DataView filter, so an update keeps the stored spelling of
            /// section and key. The file is not written.
            /// </summary>
            public void AddValue(string Section, string Key, string Value, bool createIfNotExist)
            {
                DataView dv = new DataView(this.INITab_);
                dv.RowFilter = "Sections = '" + EscapeFilter(Section) + "' AND Keys = '" + EscapeFilter(Key) + "'";
                if (dv.Count == 0)
                {
                    if (createIfNotExist)
                    {
                        DataRow newRow = this.INITab_.NewRow();
                        newRow["Sections"] = Section;
                        newRow["Keys"] = Key;
                        newRow["Values"] = Value;
                        this.INITab_.Rows.Add(newRow);
                        this.INITab_.AcceptChanges();
                    }
                }
                else
                {
                    // Writing through the DataRowView edits the underlying table row.
                    dv[0]["Values"] = Value;
                    this.INITab_.AcceptChanges();
                }
                dv.Dispose();
                dv = null;
            }

            /// <summary>
            /// When _saveINI is true, the whole table is written to INIFilePath, even if the call
            /// changed nothing.
            /// </summary>
            public void AddValue(string Section, string Key, string Value, bool createIfNotExist, bool _saveINI)
            {
                this.AddValue(Section, Key, Value, createIfNotExist);
                if (_saveINI)
                {
                    this.saveINI();
                }
            }

            public string ReadValue(string section, string key)
            {
                return this.ReadValue(section, key, "");
            }

            /// <summary>
            /// Returns the first matching value, ignoring case. A missing key is not only
            /// defaulted: it is added with DefaultValueIfNotExist and the file is saved, so a read
            /// can create entries on disk. For example, ReadValue("Main", "Lang", "it-IT") on a
            /// file without that key returns "it-IT", and the file gains "Lang=it-IT" under [Main].
            /// </summary>
            public string ReadValue(string section, string key, string DefaultValueIfNotExist)
            {
                string valore = "";
                if (this.INITab_.Columns.Count > 0)
                {
                    DataView dv = new DataView(this.INITab_);
                    dv.RowFilter = "Sections = '" + EscapeFilter(section) + "' AND Keys = '" + EscapeFilter(key) + "'";
                    if (dv.Count > 0)
                    {
                        // Concatenating "" turns a DBNull value into an empty string.
                        valore = dv[0]["Values"] + "";
                    }
                    else if (dv.Count == 0)
                    {
                        this.AddValue(section, key, DefaultValueIfNotExist, true, true);
                        valore = DefaultValueIfNotExist;
                    }
                    dv.Dispose();
                    dv = null;
                }
                return valore;
            }

            /// <summary>
            /// Unlike getKeys, returns the key of every matching row, duplicates included. It
            /// returns null rather than an empty array when the section has no rows.
            /// </summary>
            public string[] Keys(string SectionGroup)
            {
                string[] lstValue = null;
                DataView dv = new DataView(this.INITab_);
                dv.RowFilter = "Sections = '" + EscapeFilter(SectionGroup) + "'";
                if (dv.Count > 0)
                {
                    lstValue = new string[dv.Count - 1 + 1];
                    for (int i = 0; i <= (dv.Count - 1); i++)
                    {
                        lstValue[i] = dv[i]["Keys"] + "";
                    }
                }
                dv.Dispose();
                dv = null;
                return lstValue;
            }


            /// <summary>
            /// Returns the distinct section names as an array, compared case-sensitively. An empty
            /// table gives a zero-length array, since the size works out to 0.
            /// </summary>
            public string[] Sections()
            {
            Dictionary<string, string> dicSection = new Dictionary<string, string>();
                for (int i = 0; i <= (this.INITab_.Rows.Count - 1); i++)
                {
                    if (!dicSection.ContainsKey(this.INITab_.Rows[i]["Sections"].ToString()))
                    {
                        dicSection.Add(this.INITab_.Rows[i]["Sections"].ToString(), this.INITab_.Rows[i]["Sections"].ToString());
                    }
                }
                string[] lstSection = new string[dicSection.Count - 1 + 1];
                int z = 0;
                foreach (string key in dicSection.Keys)
                {
                    lstSection[z] = key;
                    z++;
                }
                dicSection = null;
                return lstSection;
            }

        /// <summary>
        /// Maps a numeric setting to an INI file name, and several values share one name (1 and 3;
        /// 4, 5, 8 and 9; 6 and 7; 10 and 11). A value of 0 shows a translated message and ends the
        /// process. Any value outside 0–11 ends it without a message, so the empty-string returns
        /// after Environment.Exit are not reached.
        /// </summary>
        public static string TrovaIni(int KeyVersion)
        {
            switch (KeyVersion)
            {
                case 0:
                    // The text comes from LanguageTranslate, so it is empty when that message ID
                    // is not in the loaded language store.
                    FPOffer.Utility.Utility.msg(FPOffer.Translator.LanguageTranslate.LanguageMessage("IDMS_ChiaMancaAppli"), FPOffer.Properties.Resources.NOME_APPLICAZIONE, MessageBoxButtons.OK, MessageBoxIcon.None);

                    Environment.Exit(0);
                    return "";
                case 1:
                    return "Fp_DealerM.Ini";

                case 2:
                    return "Fp_DealerC.Ini";

                case 3:
                    return "Fp_DealerM.Ini";

                case 4:
                    return "Fp_DealerML.Ini";

                case 5:
                    return "Fp_DealerML.Ini";

                case 6:
                    return "Fp_DealerCP.Ini";

                case 7:
                    return "Fp_DealerCP.Ini";

                case 8:
                    return "Fp_DealerML.Ini";

                case 9:
                    return "Fp_DealerML.Ini";

                case 10:
                    return "Fp_DealerB2B.Ini";

                case 11:
                    return "Fp_DealerB2B.Ini";
            }
            Environment.Exit(0);
            return "";
        }
    }
}
