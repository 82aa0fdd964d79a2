/*
 * Relays log messages to subscribers of the newMessageLog event and lets callers detach one
 * subscriber or all of them. notifyNewMessageLog forwards its arguments unchanged and does nothing
 * when no one is subscribed.
 */
namespace renvavan.teltador.global.log
{
    using System;

    public class LogHandler
    {
        public delegate void NewMessageLog(string msg, object source, string idLog,
            Log.LogMsgType typeMsg);

        public event NewMessageLog newMessageLog;

        private string idLog = "";

        public LogHandler(string idLog)
        {
            this.idLog = idLog;
        }

        public void notifyNewMessageLog(string msg, object source, string idLog, Log.LogMsgType typeMsg)
        {
            if (this.newMessageLog != null) this.newMessageLog(msg, source, idLog, typeMsg);
        }

        public void removeAllListeners()
        {
            if (this.newMessageLog == null) return;
            // The invocation list is a copy, so unsubscribing inside the loop does not disturb the
            // iteration.
            var listeners = this.newMessageLog.GetInvocationList();
            foreach (Delegate d in listeners)
            {
                this.newMessageLog -= (NewMessageLog)d;
            }
        }

        public void removeListener(NewMessageLog callback)
        {
            if (this.newMessageLog == null) return;
            var listeners = this.newMessageLog.GetInvocationList();
            foreach (Delegate d in listeners)
            {
                // Delegate equality means the same method on the same target; every matching entry
                // is removed, so a callback added twice is removed twice.
                if (d.Equals(callback)) this.newMessageLog -= (NewMessageLog)d;
            }
        }
    }
}
