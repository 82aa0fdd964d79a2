using System;
using System.IO;
using Microsoft.VisualBasic.Logging;
using System.Diagnostics;
using System.Collections.Generic;

namespace DorraLor.Core.Diagnostics
{
	/// <summary>
	/// Trace listener su file che aggiunge data e ora all'inizio di ogni riga di log
	/// </summary>
    public class FENLERENTraceListener:FileLogTraceListener
    {
        /// <summary>
        /// Numero di giorni da trattenere in un log prima di cancellarlo
        /// </summary>
        public int LogFileDeletionThreshold
        {
            // A missing or non-numeric attribute reads as 0. With 0, every log except the current
            // one that was written before now gets deleted.
            get
            {
                try { return int.Parse(Attributes["LogFileDeletionThreshold"]); }
                catch { return 0; }
            }
            set { Attributes["LogFileDeletionThreshold"]=value.ToString(); }
        }

        public FENLERENTraceListener()
        {

        }

        public FENLERENTraceListener(string name)
            : base(name)
        {

        }

        /// <summary>
        /// Cancella i file di log più vecchi della soglia in giorni,
        /// escluso il file di log corrente
        /// </summary>
        public void DeleteLogFile()
        {
            try
            {
                string directory=Path.GetDirectoryName(FullLogFileName);
                string extension=Path.GetExtension(FullLogFileName);
                // BaseFileName "app" and extension ".log" give the pattern "app*.log", matching
                // every dated file of this listener.
                string filter = string.Format("{0}*{1}",BaseFileName,extension);
                string[] logFiles = Directory.GetFiles(directory,filter,SearchOption.TopDirectoryOnly);

                int deleteThresh =LogFileDeletionThreshold;
                foreach (string file in logFiles)
                {
                    // Each file has its own try, so a locked or vanished file does not stop the
                    // others being cleaned.
                    try
                    {
                        // Plain string comparison, so the current log is kept only if the path
                        // matches FullLogFileName exactly.
                        if (file != FullLogFileName)
                        {
                            // With a threshold of 7, a file last written more than 7 days before
                            // now is deleted.
                            if (DateTime.Compare(File.GetLastWriteTime(file), DateTime.Now.AddDays(-deleteThresh)) < 0)
							{
                                File.Delete(file);
							}
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Aggiungiamo la Data all'inizio della linea di log
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="eventCache"></param>
        /// <param name="eventType"></param>
        /// <param name="id"></param>
        /// <param name="message"></param>
        private void TraceEvent(DateTime dt, TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            try
            {
              // The timestamp goes out first, so it prefixes the record the base class writes
              // next. The format is day/month/year, then time with dots, then a comma before
              // milliseconds.
              Write(dt.ToString("dd/MM/yyyy HH.mm.ss,fff")+Delimiter);
              base.TraceEvent(eventCache, source, eventType, id, message);
            }
            catch { DeleteLogFile(); } //se non riesco a scrivere cancello i log vecchi per tentar di rimediare...
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            TraceEvent(DateTime.Now, eventCache, source, eventType, id, message);
        }
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id)
        {
            TraceEvent(DateTime.Now, eventCache, source, eventType, id, "");
        }
        public override void TraceEvent(System.Diagnostics.TraceEventCache eventCache, string source, System.Diagnostics.TraceEventType eventType, int id, string format, params object[] args)
        {
            TraceEvent(eventCache, source, eventType, id, string.Format(format,args));
        }

        /// <summary>
        /// The attribute must be listed here. Otherwise setting LogFileDeletionThreshold in the
        /// configuration file is rejected as unsupported.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            var retVal=new List<string>();
            retVal.AddRange(base.GetSupportedAttributes());
            retVal.Add("LogFileDeletionThreshold");
            return retVal.ToArray();
        }
    }
}
