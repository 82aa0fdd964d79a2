/*
 * Keeps a log of timestamped text entries, grouped by calendar day, and stores it as XML under the
 * application's startup folder. AggiungiVoce loads the file through deserialize, which also prunes
 * old days. It then calls AddVoce, which merges the new entry and writes the whole log back with
 * serialize. Duplicates are detected through the nested types' Equals methods. GetTotalText
 * renders the days newest first. Errors while loading, pruning or rendering are swallowed, so
 * callers get an empty or partial result instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace dorralor.teltador.backup.service
{
    [Serializable]
    public class BCKSynchroLog
    {
        /// <summary>
        /// When entries arrive through AddVoce there is one group per calendar day, because
        /// List.Contains uses the date-only Equals below.
        /// </summary>
        private List<LogVoceDate> _voci = new List<LogVoceDate>();


        public BCKSynchroLog()
        {

        }
        
        #region Properties
        public List<LogVoceDate> Voci
        {
            get { return _voci; }
            set { _voci = value; }
        }
        #endregion

        #region Internal Classes
        /// <summary>
        /// A day's group of entries. Its Data is the full timestamp of the first entry added, not
        /// midnight. The type is also its own comparer, which is why GetTotalText passes a
        /// throwaway instance to Sort.
        /// </summary>
        [Serializable]
        public class LogVoceDate : IComparer<LogVoceDate>
        {
            private DateTime _data = DateTime.MinValue;
            private List<LogVoceItem> _items = new List<LogVoceItem>();

            public LogVoceDate() { }

            public LogVoceDate(DateTime data, string testo)
            {
                _data = data;
                _items.Add(new LogVoceItem(_data, testo));
            }

            public DateTime Data
            {
                get { return _data; }
                set { _data = value; }
            }

            public List<LogVoceItem> Items
            {
                get { return _items; }
                set { _items = value; }
            }
            #region IComparer<LogVoceDate> Members

            /// <summary>
            /// Orders by the full timestamp, so days sort by the time of their first entry. Null
            /// arguments throw.
            /// </summary>
            public int Compare(LogVoceDate x, LogVoceDate y)
            {
 	            return x.Data.CompareTo(y.Data);
            }
            #endregion


            /// <summary>
            /// Matches on the date part only, so groups stamped 09:00 and 18:30 on the same day are
            /// equal. Only an exact LogVoceDate can match, and a null argument throws because
            /// GetType is called on it.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj.GetType().Equals(typeof(LogVoceDate)))
                {
                    return this._data.Date.Equals(((LogVoceDate)obj)._data.Date);
                }
                else
                    return false;
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #region Internal Classes
            [Serializable]
            public class LogVoceItem
            {
                private DateTime _data = DateTime.MinValue;
                private string _text = "";

                public LogVoceItem()
                {

                }
                public LogVoceItem(DateTime data, string testo)
                {
                    _data = data;
                    _text = testo;
                }

                #region Properties
                public DateTime Data
                {
                    get { return _data; }
                    set { _data = value; }
                }
                public string Testo
                {
                    get { return _text; }
                    set { _text = value; }
                }
                #endregion

                /// <summary>
                /// Entries are equal when their timestamps agree to the minute and their texts
                /// match once spaces are removed, ignoring case. For example, "Backup OK" at
                /// 10:15:05 equals "backupok" at 10:15:50, so AddVoce keeps only the first.
                /// </summary>
                public override bool Equals(object obj)
                {
                    if (obj.GetType().Equals(typeof(LogVoceItem)))
                    {
                        return string.Format("{0:ddMMyyy|HHmm}", Data).Equals(string.Format("{0:ddMMyyy|HHmm}", ((LogVoceItem)obj).Data))
                            && Testo.Replace(" ", "").Equals(((LogVoceItem)obj).Testo.Replace(" ", ""), StringComparison.InvariantCultureIgnoreCase);
                    }
                    else
                        return false;
                }
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }
                public override string ToString()
                {
                    return Data.ToString() + " - " + Testo;
                }
            }
            #endregion


        }


        #endregion

        #region Methods
        /// <summary>
        /// Both are combined with Application.StartupPath by serialize and deserialize.
        /// </summary>
        private const string fileName = "BCKSynchroLog.xml";
        private const string directoryName = @"Log\BCKSynchroLog";


        /// <summary>
        /// Each call reloads the log from disk and adds the entry, and AddVoce saves it. No log is
        /// kept in memory between calls.
        /// </summary>
        public static void AggiungiVoce(DateTime data, string testo)
        {
            BCKSynchroLog _log = BCKSynchroLog.deserialize();
            _log.AddVoce(data, testo);
            _log = null;
        }
        /// <summary>
        /// The cutoff is 15 days before the newest group's timestamp, not before today. If the
        /// newest group is at 10:00 on day 20, the cutoff is 10:00 on day 5: a group stamped 09:00
        /// that day is removed and one stamped 11:00 stays. The loop runs backwards so that
        /// RemoveAt never shifts an index still to be visited. The file is rewritten even when
        /// nothing was removed, and errors are ignored.
        /// </summary>
        private void RemoveOldLogRow()
        {
            try
            {
                if (_voci.Count > 0)
                {
                    DateTime _maxDate = DateTime.MinValue;
                    foreach (LogVoceDate voce in _voci)
                        if (voce.Data > _maxDate)
                            _maxDate = voce.Data;
                    _maxDate = _maxDate.AddDays(-15);
                    for (int i = _voci.Count - 1; i >= 0; i--)
                        if (_voci[i].Data < _maxDate)
                            _voci.RemoveAt(i);
                    this.serialize();
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// A new day gets a new group that already holds the entry. An existing day gets the entry
        /// appended only if no equal entry is there. Items keep insertion order, the file is
        /// rewritten on every call, and serialize errors reach the caller.
        /// </summary>
        public void AddVoce(DateTime data, string testo)
        {
            LogVoceDate _voceData = new LogVoceDate(data, testo);
            LogVoceDate.LogVoceItem _voceItem = new LogVoceDate.LogVoceItem(data, testo);
            if (!this._voci.Contains(_voceData))
            {
                this._voci.Add(_voceData);
            }
            else
            {
                //verifico se non è già presente
                if (!this._voci[this._voci.IndexOf(_voceData)].Items.Contains(_voceItem))
                {
                    this._voci[this._voci.IndexOf(_voceData)].Items.Add(_voceItem);
                }
            }
            this.serialize();
        }
        /// <summary>
        /// Sorts _voci in place, then walks it from the end so the newest day comes first. Each day
        /// gets a short-date header, one "time - text" line per entry in stored order, and two
        /// blank lines. An empty log yields an empty string.
        /// </summary>
        public string GetTotalText()
        {
            string _text = "";
            try
            {
                this._voci.Sort(new LogVoceDate());
                for (int i = this._voci.Count - 1; i >= 0; i--)
                {
                    _text += this._voci[i].Data.ToShortDateString() + "\r\n";
                    foreach (LogVoceDate.LogVoceItem voce in this._voci[i].Items)
                    {
                        _text += voce.Data.ToShortTimeString() + " - " + voce.Testo + "\r\n";
                    }
                    _text += "\r\n\r\n";
                }
            }
            catch (Exception ex)
            {
            }
            return _text;
        }
        #region Serializzazione
        /// <summary>
        /// Creates the folder if needed and overwrites the whole file as UTF-8. Exceptions are not
        /// caught here.
        /// </summary>
        public void serialize()
        {
            if (!Directory.Exists(Path.Combine(Application.StartupPath, directoryName)))
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, directoryName));

            StreamWriter st = new StreamWriter(Path.Combine(Path.Combine(Application.StartupPath, directoryName), fileName), false, System.Text.Encoding.UTF8);
            XmlSerializer xs = new XmlSerializer(typeof(BCKSynchroLog));
            xs.Serialize(st, this);
            st.Close();
        }
        /// <summary>
        /// Returns the stored log after RemoveOldLogRow has pruned it. If no file exists, it writes
        /// an empty one and returns that. On any error it returns a new empty log.
        /// </summary>
        public static BCKSynchroLog deserialize()
        {
            BCKSynchroLog res = new BCKSynchroLog();
            try
            {
                if (!Directory.Exists(Path.Combine(Application.StartupPath, directoryName)))
                    Directory.CreateDirectory(Path.Combine(Application.StartupPath, directoryName));

                string fileName = Path.Combine(Path.Combine(Application.StartupPath, directoryName), "BCKSynchroLog.xml");
                if (File.Exists(fileName))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(BCKSynchroLog));
                    using (StreamReader st = new StreamReader(fileName))
                    {
                        res = (BCKSynchroLog)xs.Deserialize(st);
                        st.Close();
                    }
                    res.RemoveOldLogRow();
                }
                else
                    res.serialize();
            }
            catch (Exception ex)
            {
            }
            return res;
        }
        #endregion
        #endregion

    }
}
