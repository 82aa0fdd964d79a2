/*
 * Keeps one text log per name, each backed by a dated file under the LOG folder and an in-memory
 * list of the lines written to it. getInstance creates and caches a Log per name. Its constructor
 * opens that day's file, carries over any existing lines, and registers the writer and line list
 * in static dictionaries keyed by the name. The write methods stamp and flatten a message; refresh
 * then looks up the writer by the idLog argument, writes and flushes the line, stores it and
 * forwards it to any LogHandler added for that id. Writes for an id with no registered writer are
 * silently dropped, so getInstance must run for a name first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;

namespace FPOffer
{
    public class Log
    {
        /// <summary>
        /// Chooses the prefix that refresh puts before a line, and is passed on to listeners;
        /// writeLogMessage dispatches on it.
        /// </summary>
        public enum LogMsgType
        {
            ERROR,
            INFO,
            EVENT,
            MSG_WEB_APPLICATION
        };

        /// <summary>
        /// Raised by getInstance only when a new Log is created, after it has been stored in h_log.
        /// </summary>
        public delegate void NewInstanceLog(Log log, string idLog);
        public static event NewInstanceLog newInstanceLog;

        /// <summary>
        /// Open writer for each log name, added in init. refresh looks writers up here by idLog, so
        /// any instance can write to any registered name.
        /// </summary>
        private static Dictionary<string, StreamWriter> h_buffer = new Dictionary<string, StreamWriter>();
        /// <summary>
        /// Every line written for each name, in order; getMessages hands out these same lists.
        /// </summary>
        private static Dictionary<string, List<string>> h_bufString = new Dictionary<string, List<string>>();
        /// <summary>
        /// One LogHandler per log id; notifyEvent forwards each written line to it.
        /// </summary>
        private static Dictionary<string, LogHandler> logListeners = new Dictionary<string, LogHandler>();
        /// <summary>
        /// Instance cache used by getInstance and getIdActiveLogs.
        /// </summary>
        private static Dictionary<string, Log> h_log = new Dictionary<string, Log>();
		/// <summary>
		/// Set by init to the most recently opened writer; refresh uses its own local writer taken
		/// from h_buffer instead.
		/// </summary>
		private static StreamWriter sw = null;
        private string rootPath;
        /// <summary>
        /// hh is the 12-hour hour and fff the milliseconds, e.g. 03:07:09 042.
        /// </summary>
        private string dateFormat = "hh:mm:ss fff";

        private Log(string name)
        {
            init(name);
        }

        private void init(string name)
        {
            try
            {
                rootPath = BRISATO.Utility.RootPath;

                // An empty name yields the LOG folder itself, which is created if missing.
                string path = getLogPath("");
                if (!Directory.Exists(path))
                {
                    DirectoryInfo dirInfo = Directory.CreateDirectory(path);
                }
                // Example: rootPath C:/app and name orders give C:/app/LOG/ORDERS_ followed by the
                // long date and .txt, so each day starts a new file. The date text follows the
                // current culture.
                path = getLogPath(name) + DateTime.Now.ToLongDateString() + ".txt";
                // For an existing file, all lines are read and the file is reopened for writing,
                // which truncates it. The lines are then written back, so the new session follows
                // them.
                if (File.Exists(path))
                {
                    string s = "";
                    StreamReader sr = new StreamReader(path);
                    List<string> content = new List<string>();
                    while ((s = sr.ReadLine()) != null)
                    {
                        content.Add(s);
                    }
                    sr.Close();
                    // The reader is closed first so the same file can be reopened for writing.
                    sw = new StreamWriter(path);
                    foreach (string c in content)
                    {
                        sw.WriteLine(c);
                    }

					// Add throws if the name is already registered; getInstance avoids this by
					// creating each name once. Any exception here is only printed, which leaves
					// the name without a writer, so later writes to it are dropped.
					h_buffer.Add(name, sw);
                    h_bufString.Add(name, new List<string>());
                    // The session separator goes out as three lines, with a blank line before and
                    // after it.
                    refresh(new string[] { "", "---------------- new Session ------- " + DateTime.Now.ToString("G") + " ------- \r\n", "" }, this, name);
                }
                else
                {
                    sw = new StreamWriter(path);
                    h_buffer.Add(name, sw);
                    h_bufString.Add(name, new List<string>());
                    refresh(new string[]{"---------- LOG SERVICE of "+FPOffer.Properties.Resources.NOME_APPLICAZIONE+" for: "+name+" -------- " + DateTime.Now.ToString("G") + " ------ \r\n",""}, this,name);                   
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Synchronized on the type, so two callers cannot both create the same name. Both branches
        /// do the same work; the Count check only skips the lookup when the cache is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static Log getInstance(string logName)
        {
            string name = logName;
            Log logInstance = null;
            if (h_log.Count > 0)
            {
                if (h_log.ContainsKey(name))
                {
                    h_log.TryGetValue(name, out logInstance);
                }
                else
                {
                    logInstance = new Log(name);
                    h_log.Add(name, logInstance);
                    if (newInstanceLog != null) newInstanceLog(logInstance, name);
                }
            }
            else
            {
                logInstance = new Log(name);
                h_log.Add(name, logInstance);
                if (newInstanceLog != null) newInstanceLog(logInstance, name);
            }
            return logInstance;
        }

        /// <summary>
        /// Passes the prefixed line and its type to the handler for idLog; with no handler
        /// registered, nothing happens.
        /// </summary>
        private void notifyEvent(string msg,object source, string idLog, LogMsgType type)
{
    LogHandler logHandler = null;
    logListeners.TryGetValue(idLog, out logHandler);
    if (logHandler != null)
    {
        logHandler.notifyNewMessageLog(msg, source, idLog, type);
    }
}

 /// <summary>
 /// Always reports INFO; used by the refresh overloads that take no type.
 /// </summary>
 private void notifyEvent(string msg,object source, string idLog)
{
    LogHandler logHandler = null;
    logListeners.TryGetValue(idLog, out logHandler);
    if (logHandler != null)
    {
        logHandler.notifyNewMessageLog(msg, source, idLog, LogMsgType.INFO);
    }
}

        /// <summary>
        /// Repeats msg space times, with a newline before each copy when withReturnCR is set; e.g.
        /// ("ab", 2, true) gives "\nab\nab". Every call here passes 1 and false, which returns msg
        /// unchanged. A space of 0 or less returns an empty string.
        /// </summary>
        private string appendMsg(string msg, int space, bool withReturnCR)
        {
            string msgRet = "";
            for (int i = 0; i < space; i++)
            {
                if(withReturnCR) msgRet += "\n";
                msgRet += msg;
            }
            return msgRet;
        }

        /// <summary>
        /// Builds a three-line entry from the time, the source's text and the message. CR LF pairs
        /// are removed and ends trimmed, so each part stays on one line. A null source or info
        /// throws inside the try, and the entry then only reaches the console. idLog picks the
        /// target log, which need not be this instance's name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void writeInfo(string info, object source, string idLog)
        {
            try
            {
                string[] s = { DateTime.Now.ToString(dateFormat) + "\r\n" + source.ToString().Replace("\r\n", "").Trim() + "\r\n" + info.Replace("\r\n", "").Trim() };
                refresh(s[0], source, idLog, LogMsgType.INFO);
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Same layout as writeInfo, sent to refresh as ERROR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void writeError(string error, object source, string idLog)
        {
            try
            {
                string[] s = { DateTime.Now.ToString(dateFormat) + "\r\n" + source.ToString().Replace("\r\n", "").Trim() + "\r\n" + error.Replace("\r\n", "").Trim() };
                refresh(s[0], source, idLog, LogMsgType.ERROR);
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Same layout as writeInfo, sent to refresh as EVENT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void writeEvent(string @event, object source, string idLog)
        {
            try
            {
                string[] s = { DateTime.Now.ToString(dateFormat) + "\r\n" + source.ToString().Replace("\r\n", "").Trim() + "\r\n" + @event.Replace("\r\n", "").Trim() };
                this.refresh(s[0], source, idLog, LogMsgType.EVENT);
            }
            catch (System.Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

		 /// <summary>
		 /// Same layout as writeInfo, but passed to refresh as INFO, so the line gets the INFO:
		 /// prefix and listeners see INFO.
		 /// </summary>
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void writeMsgWebApplication(string msgWebApplication, object source, string idLog)
        {
            try
            {
                string[] s = { DateTime.Now.ToString(dateFormat) + "\r\n" + source.ToString().Replace("\r\n", "").Trim() + "\r\n" + msgWebApplication.Replace("\r\n", "").Trim() };
                refresh(s[0], source, idLog, LogMsgType.INFO);
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// The nested write call takes this instance's lock again, which is allowed because the
        /// monitor is reentrant. A type outside the four handled values writes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void writeLogMessage(string msg, object source, string idLog, LogMsgType type)
        {
            try
            {
                if (type.Equals(LogMsgType.ERROR))
                {
                    writeError(msg, source, idLog);
                }
                else if (type.Equals(LogMsgType.INFO))
                {
                    writeInfo(msg, source, idLog);
                }
                else if (type.Equals(LogMsgType.EVENT))
                {
                    writeEvent(msg, source, idLog);
                }
				else if (type.Equals(LogMsgType.MSG_WEB_APPLICATION))
                {
                    writeMsgWebApplication(msg, source, idLog);
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes one line for idLog with a prefix chosen by type, then stores the line and
        /// notifies listeners. Flushing after each line keeps the file current. An idLog with no
        /// writer or no line list returns with nothing written.
        /// </summary>
        public void refresh(string msg, object source, string idLog, LogMsgType type)
        {
            string idLog_ = idLog;
            // Local writer for idLog; it shadows the static sw.
            StreamWriter sw = null;
            if (h_buffer.ContainsKey(idLog_))
            {
                h_buffer.TryGetValue(idLog_, out sw);
            }
            else
            {
                return;
            }
            List<string> buffString = null;
            if (h_bufString.ContainsKey(idLog_))
            {
                h_bufString.TryGetValue(idLog_, out buffString);
            }
            else
            {
                return;
            }
            try
            {
                string msg_ = "";
                if (type.Equals(LogMsgType.ERROR))
                {
                    msg_ = "ERROR: ";
                }
                else if (type.Equals(LogMsgType.INFO))
                {
                    msg_ = "INFO: ";
                }
                else if (type.Equals(LogMsgType.EVENT))
                {
                    msg_ = "EVENT: ";
                }
                else if (type.Equals(LogMsgType.MSG_WEB_APPLICATION))
                {
                    msg_ = "MSG_WEB_APPLICATION: ";
                }
                // appendMsg with 1 and false leaves msg as it is, so the line is just the prefix
                // followed by the message.
                msg_ = msg_ + appendMsg(msg, 1, false);
                
                sw.WriteLine(msg_);
                sw.Flush();
                buffString.Add(msg_);
                notifyEvent(msg_, source, idLog_, type);
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Writes msg with no prefix and notifies listeners with INFO.
        /// </summary>
        public void refresh(string msg, object source, string idLog)
        {
            string idLog_ = idLog;
            StreamWriter sw = null;
            if (h_buffer.ContainsKey(idLog_))
            {
                h_buffer.TryGetValue(idLog_, out sw);
            }
            else
            {
                return;
            }
            List<string> buffString = null;
            if (h_bufString.ContainsKey(idLog_))
            {
                h_bufString.TryGetValue(idLog_, out buffString);
            }
            else
            {
                return;
            }
            try
            {
                sw.WriteLine(appendMsg(msg, 1, false));
                sw.Flush();
                buffString.Add(appendMsg(msg, 1, false));
                notifyEvent(appendMsg(msg, 1, false), source, idLog);
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Writes each string as its own line, flushing and notifying per line. An exception stops
        /// the remaining lines, while those already written stay. init writes its banners through
        /// here.
        /// </summary>
        public void refresh(string[] msg, object source, string idLog)
        {
            string idLog_ = idLog;
            StreamWriter sw = null;
            if (h_buffer.ContainsKey(idLog_))
            {
                h_buffer.TryGetValue(idLog_, out sw);
            }
            else
            {
                return;
            }
            List<string> buffString = null;
            if (h_bufString.ContainsKey(idLog_))
            {
                h_bufString.TryGetValue(idLog_, out buffString);
            }
            else
            {
                return;
            }
            try
            {
                foreach (string m in msg)
                {
                    sw.WriteLine(appendMsg(m, 1, false));
                    sw.Flush();
                    buffString.Add(appendMsg(m, 1, false));
                    notifyEvent(appendMsg(m, 1, false), source, idLog);
                }
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// An empty name gives the LOG folder itself, with a trailing slash. Any other name gives
        /// "NAME_" as the file prefix. The part after rootPath is uppercased.
        /// </summary>
        public string getLogPath(string name)
        {
            // Example: name orders gives rootPath + /LOG/ORDERS_. A null name throws at Equals.
            string n = name + "_";
            if (name.Equals(""))
            {
                n = "";
            }
            string path = "";
            path = rootPath + ("/LOG/" + n).ToUpper();
            return path;
        }

        /// <summary>
        /// Snapshot of the names created through getInstance; later creations do not change the
        /// returned array.
        /// </summary>
        public static string[] getIdActiveLogs()
        {
            string[] idLogs = null;
            int count = h_log.Count;
            idLogs = new string[count];
            h_log.Keys.CopyTo(idLogs, 0);
            return idLogs;
        }

        /// <summary>
        /// Returns the live list that refresh appends to, not a copy, so it keeps growing with
        /// later writes. An unknown id gives a new empty list.
        /// </summary>
        public static List<string> getMessages(string idLog)
        {
            List<string> message = new List<string>();
            if (h_bufString.ContainsKey(idLog))
            {
                h_bufString.TryGetValue(idLog, out message);
            }
            return message;
        }

        /// <summary>
        /// Creates the LogHandler for idLog on first use and subscribes callback to it; later calls
        /// add the callback to the existing handler.
        /// </summary>
        public static void addLogListener(string idLog, LogHandler.NewMessageLog callback)
        {
            
            if (!logListeners.ContainsKey(idLog))
            {
                LogHandler logHandler = new LogHandler(idLog);
                logHandler.newMessageLog += new LogHandler.NewMessageLog(callback);
                logListeners.Add(idLog, logHandler);
            }
            else
            {
                LogHandler logHandler = null;
                logListeners.TryGetValue(idLog, out logHandler);
                if (logHandler != null)
                {
                    logHandler.newMessageLog += new LogHandler.NewMessageLog(callback);
                }
                // Puts the same handler back under the same key, so the mapping is unchanged.
                logListeners.Remove(idLog);
                logListeners.Add(idLog, logHandler);
            }
        }

        /// <summary>
        /// Lets the handler drop the callback; the handler itself stays in logListeners.
        /// </summary>
        public static void removeLogListener(string idLog, LogHandler.NewMessageLog callback)
        {
            if (logListeners.ContainsKey(idLog))
            {
                LogHandler logHandler = null;
                logListeners.TryGetValue(idLog, out logHandler);
                if (logHandler != null)
                {
                    logHandler.removeListener(callback);
                }
            }
        }
    }
}
