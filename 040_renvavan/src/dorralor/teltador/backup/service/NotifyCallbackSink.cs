using System;
using System.Runtime.Remoting;

namespace dorralor.teltador.backup.service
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
	public abstract class NotifyCallbackSink : System.MarshalByRefObject
	{
		/// <summary>
		/// Implemented by the client to handle a log message sent from the server.
		/// </summary>
		protected abstract void OnNotifyCallback (DateTime datetime, String message, renvavan.teltador.global.log.Log.LogMsgType type);

		/// <summary>
		/// Public entry point that the server calls through the remoting proxy; it only forwards to
		/// the client's handler.
		/// </summary>
		public void FireNotifyCallback (DateTime dateTime, String message, renvavan.teltador.global.log.Log.LogMsgType type)
		{
			OnNotifyCallback (dateTime, message, type);
		}

		/// <summary>
		/// We override this method to give the object infinite lifetime 
		/// and avoid having it removed by the garbage collector.
		/// Be sure that you take care of "unreachable" objects on the 
		/// client when using this technique.
		/// </summary>
		/// <returns></returns>
		public override Object InitializeLifetimeService()
		{
			return null;
		}
	}
}
