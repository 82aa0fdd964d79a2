using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace renvavan.teltador.global.log
{
    
    /// <summary>
    /// 
    /// LOG RULES
    /// ----------
    /// 1 - HOW TO USE THE LOGs
    /// 
    /// Use the methods 
    ///           
    ///           writeInfo(string info, object source, string idLog);
    ///           and
    ///           writeError(string error, object source, string idLog);
    ///                          
    ///           Examples: logtest.writeInfo("my info text", this, "alocacao");    
    ///                           logtest.writeError("my error text", this, "alocacao");                  
    ///
    /// Log instances: to create an instance use,
    /// 
    /// get => Log log_ = Log.getInstance("PDA_Automatica_Service");
    /// 
    /// </summary>
    public class Log
    {
        public delegate void NewInstanceLog(Log log, string idLog);

        /// <summary>
        /// Shared by every instance and overwritten on each init; per-log writers are looked up in
        /// h_buffer by idLog instead.
        /// </summary>
        private static Log.MystreamWriter sw = null;

        /// <summary> 
        /// the key is idLog and the stremWriter objects the values in the pait key-value 
        /// </summary>
        private static Dictionary<string, Log.MystreamWriter> h_buffer = new Dictionary<string, Log.MystreamWriter>();

        /// <summary> 
        /// the key is idLog and a List of log messages the values in the pair key-value 
        /// </summary>
        private static Dictionary<string, List<String>> h_bufString = new Dictionary<string, List<String>>();
        
        private static Dictionary<String, LogHandler> logListeners = new Dictionary<String, LogHandler>();
       
        private String rootPath;
        
        /// <summary> dictionary to contain some existent logs instances and prevent to write lots
        /// of opens and closes File operations.
        /// </summary>
        private static Dictionary<string, Log> h_log = new Dictionary<string, Log>();


        /// <summary>
        /// This method allows other classes to listent to any event in the log.
        /// This tiny event listener, exists to allow graph viewing of the logs.
        /// </summary>
        public static event Log.NewInstanceLog newInstanceLog;

        public enum LogMsgType
        {
            ERROR,
            INFO,
            EVENT
        }

        /// <summary>
        /// hh is the 12-hour clock with no AM/PM marker, so 09:15 and 21:15 produce the same stamp;
        /// fff adds milliseconds.
        /// </summary>
        private string dateFormat = "hh:mm:ss fff";

        private class MystreamWriter {
            private String pathStream_ = "";

            private StreamWriter str_ = null;

            public MystreamWriter(string path) {
                this.pathStream_ = path;
                this.str_ = new StreamWriter(path);                          
            }

            public string PathStream {
                get { return pathStream_; }
                set { pathStream_ = value; }
            }

            public StreamWriter Stream
            {
                get { return str_; }
                set { str_ = value; }
            }
        }

        /// <summary>
        /// The constructor is private in order to only the class define new intances
        /// </summary>
        /// <param name="name"> logs the diferent source messages</param>
        private Log(String name)
        {
            init(name);
        }
        
        /// <summary>
        /// Return a instance of log depending on name. If the instance already exist it
        /// return it. Else it creates a new
        /// </summary>
        /// <param name="logName"></param>
        /// <returns> The log with the logName if already exist or a new one</returns>        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static Log getInstance(String logName)
        {
            String name = logName;
            Log l = null;
            // Both branches create and register the same way; the empty-dictionary check only
            // skips the lookup.
            if (h_log.Count > 0)
            {
                // verifica se o log existe e nao faz uma nova instancia
                if (h_log.ContainsKey(name))
                {
                    h_log.TryGetValue(name, out l);
                }
                else
                {
                    l = new Log(name);
                    h_log.Add(name, l);
                    // Listeners are told only when an instance is created, never when an existing
                    // one is returned.
                    if (newInstanceLog != null)
                        newInstanceLog(l, name);
                }
            }
            else
            {
                l = new Log(name);
                h_log.Add(name, l);
                if (newInstanceLog != null)
                    newInstanceLog(l, name);
            }

            return l;
        }

        /// <summary>
        /// This method only can be called in the constructor, and initiates the Log.
        /// If the file already exist it will not be overheaded but appended!
        /// </summary>
        private void init(String name)
        {
            String file;

            // the folder used to start the app
            String path_;
           
            // Any failure is only written to the console, so a Log can exist without an entry in
            // h_buffer; its writes then return silently in refresh.
            try
            {
                path_ = System.Windows.Forms.Application.StartupPath; 

                rootPath = path_;

                // create the directory if not exist
                file = getLogPath("");
                if (!Directory.Exists(file))
                {
                    Directory.CreateDirectory(file);
                }              
                
                // construct file name
                file = getLogPath(name) + DateTime.Now.ToLongDateString() + ".txt";
                if (File.Exists(file)) // if the file exists it will be appended
                {
                    // first read the file and store content into a list
                    String txt;
                    // The earlier content is read into memory first because the writer opened next
                    // truncates the file; reversing the order would lose the previous session's
                    // lines.
                    StreamReader ler = new StreamReader(file);
                    List<String> list = new List<String>();
                    while ((txt = ler.ReadLine()) != null)
                    {
                        list.Add(txt);
                    }
                    ler.Close();

                    // second erase content and rewrite the file
                    sw = new Log.MystreamWriter(file);
                    foreach (String  element in list)
                    {
                        sw.Stream.WriteLine(element);                        
                    }
                    // Add throws on a duplicate name, so init relies on getInstance creating at
                    // most one Log per name; a second init for the same name lands in the catch
                    // and leaves the first writer in place.
                    h_buffer.Add(name, sw);
                    String[] msg = { "", "---------------- new Session ------- " + DateTime.Now.ToString("G") + " ------- \n",  "" };
                    List<String> slist = new List<String>();                                        
                    h_bufString.Add(name, slist);
                    // The in-memory message list starts empty, so getMessages returns only this
                    // session's lines, not the ones copied back from the file.
                    refresh(msg, this, name);
                    ler.Close();
                }
                else  // create the file and write the header
                {                    
                    sw = new Log.MystreamWriter(file);
                    String[] msg = {"---------- LOG SERVICE of TeltaDor for: " + name + " -------- " + DateTime.Now.ToString("G") + " ------ \n",  ""};                   
                    h_buffer.Add(name, sw);
                    List<String> slist = new List<String>();
                    h_bufString.Add(name, slist);                    
                    refresh(msg, this, name);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Write a info log message. The format of the message:
        /// dateFormat ( source.ToString + " " + info) 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="source"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void writeInfo(String info, Object source, String idLog)
        {
            try
            {
                // Format is time, three spaces, source.ToString(), two spaces, text; a null source
                // throws and the message is dropped with only a console line.
                String[] msg = { System.DateTime.Now.ToString(dateFormat) + "   " + source.ToString() + "  " + info }; ;
                refresh(msg[0], source, idLog, Log.LogMsgType.INFO);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Write a error log message. The format of the message:
        /// dateFormat ( source.ToString + " " + info) 
        /// </summary>
        /// 
        /// <param name="error"></param>
        /// <param name="source"></param>
        /// <param name="idLog"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void writeError(String error, Object source, String idLog)
        {
            try {
                // The message goes to the idLog entry, not necessarily to the log this instance
                // was created for; an unknown idLog writes nothing.
                String[] msg = { System.DateTime.Now.ToString(dateFormat) + "   " + source.ToString() + "  " + error };
                refresh(msg[0], source, idLog, Log.LogMsgType.ERROR);

            } catch(Exception e) {
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Write a event log message. The format of the message:
        /// dateFormat ( source.ToString + " " + event) 
        /// </summary>
        /// 
        /// <param name="event"></param>
        /// <param name="source"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void writeEvent(String @event, Object source, String idLog)
        {
            try
            {
                String[] msg = { System.DateTime.Now.ToString(dateFormat) + "   " + source.ToString() + "  " + @event };
                refresh(msg[0], source, idLog, Log.LogMsgType.EVENT);

            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Write a log message according to the type.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="source"></param>
        /// <param name="idLog"></param>
        /// <param name="type"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void writeLogMessage(String msg, Object source, String idLog, Log.LogMsgType type)
        {
            try
            {
                // A type outside the three enum values writes nothing.
                if (type.Equals(Log.LogMsgType.ERROR))
                {
                    this.writeError(msg, source, idLog);
                }
                else if (type.Equals(Log.LogMsgType.INFO))
                {
                    this.writeInfo(msg, source, idLog);
                }
                else if (type.Equals(Log.LogMsgType.EVENT))
                {
                    this.writeEvent(msg, source, idLog);
                }
            }
            catch (Exception w)
            {
                System.Console.WriteLine(w.Message);
            }
        }

        /// <summary>
        /// Returns a snapshot copy of the names; later getInstance calls do not change the returned
        /// array.
        /// </summary>
        public static String[] getIdActiveLogs()
        {
            String[] values;
            int count = h_log.Count;
            values = new String[count];
            h_log.Keys.CopyTo(values, 0);
            return values;
        }

        /// <summary>
        /// At most one LogHandler exists per idLog, and it carries all callbacks registered for
        /// that log.
        /// </summary>
        private void notifyEvent(String msg, Object source, String idLog, Log.LogMsgType type)
        {
            LogHandler loggingListener = null;
            logListeners.TryGetValue(idLog, out loggingListener);
            if (loggingListener != null)
            {
                loggingListener.notifyNewMessageLog(msg, source, idLog, type);
            }
        }

        /// <summary>
        /// Used by the untyped refresh overloads, so session headers and other untyped lines reach
        /// listeners as INFO.
        /// </summary>
        private void notifyEvent(String msg, Object source, String idLog)
        {
            LogHandler loggingListener = null;
            logListeners.TryGetValue(idLog, out loggingListener);
            if (loggingListener != null)
            {
                loggingListener.notifyNewMessageLog(msg, source, idLog, Log.LogMsgType.INFO);
            }
        }

        /// <summary>
        /// Builds the string to write, repeating msg the given number of times
        /// </summary>
        /// <param name="msg"> The String with the message</param>
        /// <param name="space"> The number of times the message is repeated</param>
        /// <param name="withReturnCR"> If true, a \n is put before each repetition</param>
        private String appendMsg(String msg, Int32 space, Boolean withReturnCR)
        {
            String strToWrite = "";
            for (int i = 0; i < space; i++)
            {
                if (withReturnCR)              
                    strToWrite += "\n";
                strToWrite += msg;
            }

            return strToWrite;
        }

        /// <summary>
        /// Appends a message to file and notifies an event for each log listener
        /// </summary>
        /// <param name="msg"> the message</param>
        /// <param name="source"> the object that is writing</param>
        /// <param name="idLog"> the log id</param>
        /// <param name="type"> the message type, used for the prefix</param>
        public void refresh(String msg, Object source, String idLog, LogMsgType type)
        {
            lock (typeof(Log))
            {
            String idx = idLog;
            Log.MystreamWriter mSw = null;

            // Both dictionaries are filled together in init, so a missing key in either means the
            // log was never opened and the message is dropped.
            if (h_buffer.ContainsKey(idx))
            {
                h_buffer.TryGetValue(idx, out mSw);
            }
            else
                return;
            
            List<String> messages = null;
            if (h_bufString.ContainsKey(idx))
            {
                h_bufString.TryGetValue(idx, out messages);
            }
            else
                return;          

            try
            {
                // check type, to choose the prefix
                String formMsg = "";
                // The prefix goes into the file, the memory list and the listener text alike, e.g.
                // "INFO: 09:15:02 123   Form1  saved".
                if (type.Equals(Log.LogMsgType.ERROR))
                {
                    formMsg = "ERROR: ";
                }
                else if (type.Equals(Log.LogMsgType.INFO))
                {
                    formMsg = "INFO: ";
                } else if (type.Equals(Log.LogMsgType.EVENT))
                {
                    formMsg = "EVENT: ";
                }

                formMsg += this.appendMsg(msg, 1, false); 
                // writes message to log stream.
                mSw.Stream.WriteLine(formMsg);
                // Flushing after each line keeps the file complete if the process ends abruptly,
                // at the cost of a disk write per message.
                mSw.Stream.Flush();
                // adds message to list used to propagate (fire) event 
                messages.Add(formMsg);
                // Listeners run inside the caller's lock and before refresh returns; an exception
                // from one is caught below after the line is already written and stored.
                notifyEvent(formMsg, source, idx, type);                
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
            }
        }
        /// <summary>
        /// Appends a message to file and notifies an event for each log listener
        /// </summary>
        /// <param name="msg">the message</param>
        /// <param name="source">the object that is writing</param>
        public void refresh(String msg, Object source, String idLog)
        {
            lock (typeof(Log))
            {
            String idx = idLog;
            Log.MystreamWriter mSw = null;

            if (h_buffer.ContainsKey(idx))
            {
                h_buffer.TryGetValue(idx, out mSw);
            }
            else
                return;            

            List<String> messages = null;
            if (h_bufString.ContainsKey(idx))
            {
                h_bufString.TryGetValue(idx, out messages);
            }
            else
                return;

            try
            {
                // writes message to log stream.
                mSw.Stream.WriteLine(this.appendMsg(msg, 1, false));
                mSw.Stream.Flush();
                // adds message to list used to propagate (fire) event 
                messages.Add(this.appendMsg(msg, 1, false));
                notifyEvent(this.appendMsg(msg, 1, false), source, idLog); 
            } catch (Exception e) { 
                Console.WriteLine(e.Message); 
            }
            }
        }
        /// <summary>
        /// Appends a message to file and notifies an event for each log listener
        /// </summary>
        /// <param name="msg">The several messages</param>
        /// <param name="source">the object that is writing</param>
        public void refresh(String[] msg, Object source, String idLog)
        {
            lock (typeof(Log))
            {
            String idx = idLog;
            Log.MystreamWriter mSw = null;

            if (h_buffer.ContainsKey(idx))
            {
                h_buffer.TryGetValue(idx, out mSw);
            }
            else
                return;

            List<String> messages = null;
            if (h_bufString.ContainsKey(idx))
            {
                h_bufString.TryGetValue(idx, out messages);
            }
            else
                return;

            try
            {
                // writes messages in order, one line each
                foreach (String element in msg )
                {
                    mSw.Stream.WriteLine(this.appendMsg(element, 1, false)); 
                    // Empty strings still produce blank lines, which is how the session header
                    // gets its spacing.
                    mSw.Stream.Flush();
                    // adds message to list used to propagate (fire) event 
                    messages.Add(this.appendMsg(element, 1, false));
                    notifyEvent(this.appendMsg(element, 1, false), source, idLog); 
                }
            }
            catch (Exception e)
            { 
                Console.WriteLine(e.Message); 
            }
            }
        }

        public String getLogPath(String name)
        {
            String pathfilestemp = name + "_";
            // An empty name yields the Log folder itself with a trailing slash, used to create the
            // directory; a null name throws.
            if (name.Equals(""))
            {
                pathfilestemp = "";
            }

            String logPath = "";
            // rootPath is set only in init, so before that the path starts at "/Log/".
            logPath = rootPath + "/Log/" + pathfilestemp;  
            return logPath;
        }

        public String GetLogPathFileName(String id)
        {
            string pathFile = "";
            try {
                if (h_buffer.ContainsKey(id))
                {
                    pathFile = h_buffer[id].PathStream;
                    
                    // patch for windows platform
                    pathFile = pathFile.Replace("/", "\\");
                }
            } catch(Exception) {                
            }
            // Returns an empty string when the id has no open writer.
            return pathFile;
        }

        /// <summary>
        /// Returns the live list stored for the log, so later messages appear in it; an unknown id
        /// gets a new empty list that is not stored.
        /// </summary>
        public static List<String> getMessages(String idLog)
        {
            List<String> fenleren = new List<string>();
            if (h_bufString.ContainsKey(idLog))
            {
                h_bufString.TryGetValue(idLog, out fenleren);
            }
            return fenleren;
        }

        public static void addLogListener(String idLog, LogHandler.NewMessageLog callback)
        {            
            LogHandler loggingListener;
            // The first callback for an id creates the handler; later ones are added to the same
            // handler.
            if (!logListeners.ContainsKey(idLog))
            {
                loggingListener = new LogHandler(idLog);
                loggingListener.newMessageLog += new LogHandler.NewMessageLog(callback);
                logListeners.Add(idLog, loggingListener);
            }
            else
            {
                loggingListener = null;
                logListeners.TryGetValue(idLog, out loggingListener);
                if (loggingListener != null)
                {
                    loggingListener.newMessageLog += new LogHandler.NewMessageLog(callback);
                }
                // Removing and re-adding the same key leaves the dictionary unchanged except when
                // the stored handler was null, in which case null is stored again.
                logListeners.Remove(idLog);
                logListeners.Add(idLog, loggingListener);
            }
        }

        /// <summary>
        /// An id with no handler is ignored; the handler entry stays even after its last callback
        /// is removed.
        /// </summary>
        public static void removeLogListener(String idLog, LogHandler.NewMessageLog callback)
        {
            LogHandler loggingListener;
            if (logListeners.ContainsKey(idLog))
            {            
                loggingListener = null;
                logListeners.TryGetValue(idLog, out loggingListener);
                if (loggingListener != null)
                {
                    loggingListener.removeListener(callback);
                }              
            }
        }
    }
}
