/*
 * Keeps one FENLERENTraceSource in a static field and forwards every trace call to it, so callers
 * can trace without holding a source. Load must run first. Until then, or after a failed Load,
 * IsLoaded is false and TraceLevel reads Off. Add returns -1 and every other call does nothing.
 * The TraceEvent overloads come in three groups: by sender object, by sender type and without
 * sender. Each group takes a message, a format with arguments or an exception, and each overload
 * swallows any exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;


namespace DorraLor.Core.Diagnostics
{
	/// <summary>
	/// Implemetiamo la parte di gestione TRACE di FENLEREN interamente in questa classe
	/// </summary>
	public static class FENLERENTracer
	{
		/// <summary>
		/// Replaced on each Load; listeners added through Add belong to the previous instance and
		/// are not carried over.
		/// </summary>
		private static FENLERENTraceSource _tracer;

		#region Main Properties
		public static bool IsLoaded { get { return (_tracer != null); } }

		public static SourceLevels TraceLevel
		{
			get
			{
				if (_tracer != null)
				{
					// The source's switch decides which event types reach the listeners.
					return _tracer.Switch.Level;
				}
				return SourceLevels.Off;
			}
			set
			{ 
                if (_tracer != null)
                {
                    // Setting a level before Load is ignored, not remembered for later.
                    _tracer.Switch.Level=value;
                }
            }
		}
		#endregion

        #region Initialization
        /// <summary>
        /// Creiamo il tracesource
        /// </summary>
        /// <param name="traceName"></param>
        /// <param name="traceLevel"></param>
        public static void Load(string traceName, SourceLevels traceLevel)
        {
            // On failure the field is reset before rethrowing, so a failed Load also discards a
            // source loaded earlier.
            try { _tracer = new FENLERENTraceSource(traceName, traceLevel); }
            catch
            {
                _tracer = null;
                throw;
            }
        }
        #endregion

        #region Main Operations
        /// <summary>
        /// Svuotiamo la raccolta di listeners
        /// </summary>
        public static void Clear()
        {
            if (_tracer != null)
                _tracer.Listeners.Clear();
        }
        /// <summary>
        /// Rimuoviamo il listener per nome
        /// </summary>
        /// <param name="name"></param>
        public static void Remove(string name)
        {
            if (_tracer!=null)
                _tracer.Listeners.Remove(name);
        }
        /// <summary>
        /// Proxy del metodo TracerSource ListenersCollection.Add
        /// </summary>
        /// <param name="listener"></param>
        /// <returns></returns>
        public static int Add(TraceListener listener)
        {
            if (_tracer != null)
            {
                // Returns the listener's index in the collection; -1 tells the caller no source is
                // loaded.
                return _tracer.Listeners.Add(listener);
            }
            return -1;
        }

        #endregion

        #region TraceEvent (using sender as Object)
        public static void TraceEvent(object sender, string source, TraceEventType eventType, string message)
        {
            try
            {
                // The sender's runtime type is used, so a derived instance reports the derived
                // type; a null sender throws here, is caught, and the event is dropped.
                if (_tracer != null)
                    _tracer.TraceEvent(sender.GetType(), source, eventType, message);
            }
            catch { }
        }
        public static void TraceEvent(object sender, string source, TraceEventType eventType, string message, params object[] messageArgs)
        {
            try
            {
                // Formatting happens here and the result goes to the plain-message overload, so
                // braces inside the arguments are not interpreted a second time.
                if (_tracer != null)
                    _tracer.TraceEvent(sender.GetType(), source, eventType, string.Format(message, messageArgs));
            }
            catch { }
        }
        /// <summary>
        /// The exception is flattened by FENLERENTraceSource, including its whole chain of inner
        /// exceptions.
        /// </summary>
        public static void TraceEvent(object sender, string source, TraceEventType eventType, Exception ex)
        {
            try
            {
                if (_tracer != null)
                    _tracer.TraceEvent(sender.GetType(), source, eventType, ex);
            }
            catch { }
        }
        #endregion

        #region TraceEvent (with sender as type)
        public static void TraceEvent(Type sender, string source, TraceEventType eventType, string message)
        {
            try
            {
                // A null sender type gives the same "[source]: message" layout as the overloads
                // without a sender.
                if (_tracer != null)
                    _tracer.TraceEvent(sender, source, eventType, message);
            }
            catch { }
        }
        public static void TraceEvent(Type sender, string source, TraceEventType eventType, string message, params object[] messageArgs)
        {
            try
            {
                if (_tracer != null)
                    _tracer.TraceEvent(sender, source, eventType, string.Format(message, messageArgs));
            }
            catch { }
        }
        public static void TraceEvent(Type sender, string source, TraceEventType eventType, Exception ex)
        {
            try
            {
                if (_tracer != null)
                    _tracer.TraceEvent(sender, source, eventType, ex);
            }
            catch { }
        }
        #endregion

        #region TraceEvent (without sender)
        /// <summary>
        /// A null sender type makes FENLERENTraceSource use the "[source]: message" layout. It fills in
        /// source from the stack only when source is empty.
        /// </summary>
        public static void TraceEvent(string source, TraceEventType eventType, string message)
        {
            try
            {
                // An empty or null source makes FENLERENTraceSource take the source text from the
                // call stack instead.
                if (_tracer != null)
                    _tracer.TraceEvent(null, source, eventType, message);
            }
            catch { }
        }
        public static void TraceEvent(string source, TraceEventType eventType, string message, params object[] messageArgs)
        {
            try
            {
                if (_tracer != null)
                    _tracer.TraceEvent(null, source, eventType, string.Format(message, messageArgs));
            }
            catch { }
        }
        public static void TraceEvent(string source, TraceEventType eventType, Exception ex)
        {
            try
            {
                if (_tracer != null)
                    _tracer.TraceEvent(null, source, eventType, ex);
            }
            catch { }
        }
        /// <summary>
        /// With neither sender nor source, the source text always comes from the stack frame one
        /// level above FENLERENTraceSource.WriteEvent.
        /// </summary>
        public static void TraceEvent(TraceEventType eventType, string message)
        {
            try
            {
                if (_tracer != null)
                    _tracer.TraceEvent(null, null, eventType, message);
            }
            catch { }
        }
        public static void TraceEvent(TraceEventType eventType, string message, params object[] messageArgs)
        {
            try
            {
                // A format string that does not match its arguments throws here; the exception is
                // caught and nothing is traced.
                if (_tracer != null)
                    _tracer.TraceEvent(null, null, eventType, string.Format(message, messageArgs));
            }
            catch { }
        }
        public static void TraceEvent(TraceEventType eventType, Exception ex)
        {
            try
            {
                // A null exception formats to null, so the line carries only the stack-derived
                // source and an empty message.
                if (_tracer != null)
                    _tracer.TraceEvent(null, null, eventType, ex);
            }
            catch { }
        }
        #endregion
    }
}
