using System;
using System.Runtime.Remoting;

namespace dorralor.fpdealer.b2b.master.service
{
	/// <summary>
	/// The class <c>NotifyCallbackSink</c> provides a simple 
	/// callback mechanism for remote objects.
	/// Instances of classes that inherit from 
	/// <c>NotifyCallbackSink</c> can be used 
	/// on the client to be notified of asynchronous events 
	/// happening on the server.
	/// Here NotifyCallbackSink acts as a bridge between a client 
	/// callback object and a remote dispatcher on
	/// the server. The callback methods of remote objects 
	/// can call <c>FireNotifyCallback</c>
	/// and all callback objects registered with a dispatcher 
	/// will be notified.FireNotifyCallback</c>
	/// is only executed on the <c>client</c>, a remote 
	/// object should be used to cause the client to 
	/// call <c>FireNotifyCallback</c>.
	/// </summary>
	/// 
	public abstract class NotifyCallbackSinkMaster : System.MarshalByRefObject
	{
		protected abstract void OnNotifyCallback (DateTime datetime, String message, renvavan.teltador.global.log.Log.LogMsgType type);
		/// <summary>
		/// The progress value is passed as a string, and the client decides how to show it.
		/// </summary>
		protected abstract void OnNotifyCallbackProgress (string val);

		public void FireNotifyCallback (DateTime dateTime, String message, renvavan.teltador.global.log.Log.LogMsgType type)
		{
			OnNotifyCallback (dateTime, message, type);
		}

		/// <summary>
		/// Forwards a progress update from the server to the client's handler.
		/// </summary>
		public void FireNotifyCallbackProgress (string val)
		{
			OnNotifyCallbackProgress (val);
		}

		/// <summary>
		/// Keeps the sink alive for as long as the client holds it.
		/// </summary>
		public override object InitializeLifetimeService ()
		{
			return null;
		}
	}
}
