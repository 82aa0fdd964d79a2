/*
 * Abstract receiver for log messages and progress text. Each public Fire method passes its
 * arguments unchanged to a protected abstract handler that a subclass implements.
 */
#region using
using System;
using renvavan.teltador.global.log;
#endregion

namespace dorralor.fpdealer.b2b.master.service
{
    public abstract class NotifyCallbackSink : MarshalByRefObject
    {
        protected abstract void OnNotifyCallback(DateTime datetime, String message, Log.LogMsgType type);
        protected abstract void OnNotifyCallbackProgress(String val);

        public void FireNotifyCallback(DateTime dateTime, String message, Log.LogMsgType type)
        {
            OnNotifyCallback(dateTime, message, type);
        }

        public void FireNotifyCallbackProgress(String val)
        {
            OnNotifyCallbackProgress(val);
        }

        /// <summary>
        /// Returning null gives this remoting object no lease, so it stays available to remote
        /// callers.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
