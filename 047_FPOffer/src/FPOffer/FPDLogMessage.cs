/*
 * Provides two logging helpers. LogHandler is an event wrapper that forwards a message with its
 * source, an id and a Log.LogMsgType to subscribers, and can detach them. FPDLogError writes a
 * message into the Log obtained under the application name, picking the write method by message
 * type.
 */
using System;

using System.Data.OleDb;
using FPOffer.Utility;
using FPOffer.Properties;
using FPOffer;

namespace FPOffer
{
    public class LogHandler
    {
        public delegate void NewMessageLog(String msg,Object source, String idLog, Log.LogMsgType typeMsg);

        private String idLog = "";
        public LogHandler(String idLog)
        {
            this.idLog = idLog;
        }

        public event NewMessageLog newMessageLog;

        public void notifyNewMessageLog(String msg, Object source, String idLog, Log.LogMsgType typeMsg)
        {
            // With no subscribers the event is null and nothing happens.
            if (newMessageLog != null) { newMessageLog(msg, source, idLog, typeMsg); }
        }

        public void removeAllListeners()
        {
            if (newMessageLog == null) { return; }
            // GetInvocationList returns a snapshot array, so unsubscribing while looping over it
            // is allowed. Each pass takes one handler off the event.
            Delegate[] delagates = newMessageLog.GetInvocationList();
            foreach (Delegate del in delagates)
            {
                newMessageLog -= (NewMessageLog)del;
            }
        }

        public void removeListener(NewMessageLog callback)
        {
            if (newMessageLog == null) { return; }
            Delegate[] delagates = newMessageLog.GetInvocationList();
            foreach (Delegate del in delagates)
            {
                // Delegate equality compares target and method, so every subscription of that same
                // handler is removed.
                if (del.Equals(callback))
                    newMessageLog -= (NewMessageLog)del;
            }
        }
    }

    public static class FPDLogError
    {
        private static Log log = Log.getInstance(Properties.Resources.NOME_APPLICAZIONE);
                                       
   
        public static void writeLogMessage(String msg, Object source, Log.LogMsgType type)
        {


            try
            {
                // Types other than these four are ignored. Any exception from the log is printed
                // to the console and not rethrown.
                if (type.Equals(Log.LogMsgType.ERROR))
                {
                    log.writeError("\r\nMessaggio : " + msg, "\r\n" + source, Properties.Resources.NOME_APPLICAZIONE);
                }
                else if (type.Equals(Log.LogMsgType.INFO))
                {
                    log.writeInfo("\r\nMessaggio :  " + msg, "\r\n" + source, Properties.Resources.NOME_APPLICAZIONE);
                }
                else if (type.Equals(Log.LogMsgType.EVENT))
                {
                    log.writeEvent("\r\nMessaggio :  " + msg, "\r\n" + source, Properties.Resources.NOME_APPLICAZIONE);
                }
                else if (type.Equals(Log.LogMsgType.MSG_WEB_APPLICATION))
                {
                    log.writeMsgWebApplication("\r\nMessaggio :  " + msg, "\r\n" + source, Properties.Resources.NOME_APPLICAZIONE);
                }


            }catch(Exception e){ System.Console.WriteLine(e.Message); }

        }
    }
}
