using System;
using System.Diagnostics;
using Microsoft.VisualBasic.Logging;
using System.IO;
using System.Collections.Generic;

namespace DorraLor.Core.Diagnostics
{

    /// <summary>
    /// Aggiunge la configurazione per la cancellazione dei file di log più vecchi di un certo numero di giorni
    /// </summary>
    public class FENLERENTraceListener : FileLogTraceListener
    {

        /// <summary>
        /// Sovrascrive il TraceEvent originale agendo sulla data.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="eventCache"></param>
        /// <param name="source"></param>
        /// <param name="eventType"></param>
        /// <param name="id"></param>
        /// <param name="message"></param>
        /// <remarks></remarks>
        private void TraceEvent(DateTime dt, TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            // Any failure while writing the timestamp or the entry is swallowed and turns into a
            // pass of old-log removal, so tracing never throws to the caller and a lost entry goes
            // unreported.
            try
            {

                // Prima deve scriver la data
                this.Write(dt.ToString("dd/MM/yyyy HH.mm.ss,fff") + Delimiter);
                // The timestamp is written first so that it leads the line the base class then
                // writes; for example 5 March, 14:07:09.042 becomes "05/03/yyyy 14.07.09,042"
                // followed by the delimiter.
                base.TraceEvent(eventCache, source, eventType, id, message);

            }
            catch
            {
                // This is the only place in this class where removal runs by itself, and it
                // happens only after a write fails.
                this.DeleteLogFile();
            }
        }

        #region " Properties "

        /// <summary>
        /// Restituisce/imposta il numero di giorni per cui mantenere il file di log.
        /// I file più vecchi verranno cancellati su richiesta tramite il metodo
        /// 'FENLERENTraceListener.DeleteLogFile()'
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int LogFileDeletionThreshold
        {
            // The value comes from the listener's configuration attributes, so it stays a string
            // until it is read here.
            get
            {
                // A missing or non-numeric attribute reads as 0 days rather than throwing.
                try
                {
                    // A negative number parses without error and is returned as it is.
                    return int.Parse(this.Attributes["LogFileDeletionThreshold"]);
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                // The setter stores the number as text in the same attribute the getter parses, so
                // the two always round-trip.
                this.Attributes["LogFileDeletionThreshold"] = value.ToString();
            }
        }

        #endregion

        #region " Constructors "

        /// <summary>
        /// Initializes a new instance of the <see cref="FENLERENTraceListener"/> class.
        /// </summary>
        public FENLERENTraceListener()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FENLERENTraceListener"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public FENLERENTraceListener(string name)
            : base(name)
        {
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// Cancella i file di log più vecchi rispetto alla soglia di cancellazione
        /// </summary>
        /// <remarks></remarks>
        public void DeleteLogFile()
        {
            // The whole removal is best-effort: a missing folder or an unreadable directory ends
            // it silently.
            try
            {
                string logFolder = Path.GetDirectoryName(this.FullLogFileName);
                string extension = Path.GetExtension(this.FullLogFileName);
                // This matches every file that starts with the base name and has the current
                // extension, so dated variants such as "app-2.log" are included.
                string wildCardFile = string.Format("{0}*{1}", this.BaseFileName, extension);
                string[] files = Directory.GetFiles(logFolder, wildCardFile, SearchOption.TopDirectoryOnly);
                // At 0 days the cutoff is now, so every matching file except the current one is
                // eligible; at 7 days only files last written more than a week ago are removed.
                int days = LogFileDeletionThreshold;
                foreach (string file in files)
                {
                    // Each file is handled on its own, so one locked or read-only file does not
                    // stop the others from being deleted.
                    try
                    {

                        // The file currently being written is never deleted, whatever its age.
                        if (file != this.FullLogFileName)
                        {
                            // Age is judged by last write time in local time, not by the date in
                            // the file name.
                            if (DateTime.Compare(File.GetLastWriteTime(file), DateTime.Now.AddDays(-days)) < 0)
                            {
                                File.Delete(file);
                            }
                        }
                    }
                    catch
                    {
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes trace information, a data object and event information to the file.
        /// </summary>
        /// <param name="eventCache">A <see cref="T:System.Diagnostics.TraceEventCache"></see> object that contains the current process ID, thread ID, and stack trace information.</param>
        /// <param name="source">A name used to identify the output, typically the name of the application that generated the trace event.</param>
        /// <param name="eventType">One of the <see cref="T:System.Diagnostics.TraceEventType"></see> values specifying the type of event that has caused the trace</param>
        /// <param name="id">A numeric identifier for the event.</param>
        /// <param name="message">A message</param>
        /// <remarks></remarks>
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            // The timestamp is taken once, here, so that every overload stamps the moment of the
            // call.
            TraceEvent(DateTime.Now, eventCache, source, eventType, id, message);
        }

        /// <summary>
        /// Writes trace information and event information to the file.
        /// </summary>
        /// <param name="eventCache">A <see cref="T:System.Diagnostics.TraceEventCache"></see> object that contains the current process ID, thread ID, and stack trace information.</param>
        /// <param name="source">A name used to identify the output, typically the name of the application that generated the trace event.</param>
        /// <param name="eventType">One of the <see cref="T:System.Diagnostics.TraceEventType"></see> values specifying the type of event that has caused the trace</param>
        /// <param name="id">A numeric identifier for the event.</param>
        /// <remarks></remarks>
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id)
        {
            // An event with no message still gets a timestamped line, with an empty message.
            TraceEvent(DateTime.Now, eventCache, source, eventType, id, "");
        }

        /// <summary>
        /// Writes trace information, a formatted array of objects and event information to the file.
        /// </summary>
        /// <param name="eventCache">A <see cref="T:System.Diagnostics.TraceEventCache"></see> object that contains the current process ID, thread ID, and stack trace information.</param>
        /// <param name="source">A name used to identify the output, typically the name of the application that generated the trace event.</param>
        /// <param name="eventType">One of the <see cref="T:System.Diagnostics.TraceEventType"></see> values specifying the type of event that has caused the trace.</param>
        /// <param name="id">A numeric identifier for the event.</param>
        /// <param name="format">A format string that contains zero or more format items, which correspond to objects in the args array.</param>
        /// <param name="args">An object array containing zero or more objects to format.</param>
        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            // Formatting happens before the call, so a bad format string or too few args throws
            // FormatException here, outside the catch that protects writing.
            TraceEvent(eventCache, source, eventType, id, String.Format(format, args));
        }

        /// <summary>
        /// Gets the custom attributes supported by the trace listener.
        /// </summary>
        /// <returns>A string array naming the custom attributes supported by the trace listener, or null if there are no custom attributes.</returns>
        /// <remarks></remarks>
        protected override string[] GetSupportedAttributes()
        {
            // The base attributes are kept so the standard file-log settings still work from
            // configuration next to the new one.
            List<string> Result = new List<string>();
            Result.AddRange(base.GetSupportedAttributes());
            // Without this name, configuration that sets LogFileDeletionThreshold on the listener
            // would be rejected as an unsupported attribute.
            Result.Add("LogFileDeletionThreshold");
            return Result.ToArray();
        }

        #endregion

    }

}
