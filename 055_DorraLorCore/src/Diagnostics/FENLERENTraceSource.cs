using System;
using System.Diagnostics;
using System.Text;

using DorraLor.Core.Exceptions;

namespace DorraLor.Core.Diagnostics
{
	/// <summary>
	/// Adds trace lines prefixed with the sender and method and a running event ID, and formats
	/// nested exceptions on one line.
	/// </summary>
	public class FENLERENTraceSource : TraceSource
	{
		private int _id;

		public FENLERENTraceSource(string name)
			: base(name)
		{
		}

		public FENLERENTraceSource(string name, SourceLevels level)
			: base(name, level)
		{
		}

		#region Accessory code

		/// <summary>
		/// Converts an exception to a formatted string that can be tracec in
		/// custom trace sources.
		/// </summary>
		/// <param name="ex">The exception object to convert.</param>
		/// <returns>The formatted string returned by the method.</returns>
		private String FormatException(Exception ex)
		{
			return FormatException(ex, 1);
		}

		/// <summary>
		/// Each exception becomes one "&lt;[L1-Type]...&gt;" block followed by its inner exceptions
		/// at level 2, 3 and so on; a null exception yields null, which ends the recursion.
		/// </summary>
		private String FormatException(Exception ex, int level)
		{
			if (ex != null)
			{
				StringBuilder message = new StringBuilder();

				message.AppendFormat("<[L{0}-{1}]", level, ex.GetType());

				// Se l'eccezione tracciata è di tipo FENLEREN allora inserisco le
				// informazioni addizionali.
				if (ex is FENLERENException)
				{
					FENLERENException FENLERENEx = (FENLERENException)ex;
					foreach (string item in FENLERENEx.CatchTrace)
					{
						// The doubled braces emit literal braces, for example "{step}".
						message.AppendFormat("{{{0}}}", item);
					}
				}

				if (!String.IsNullOrEmpty(ex.Source))
					message.AppendFormat("{{{0}}}", ex.Source);

				if (ex is FENLERENException)
				{
					FENLERENException FENLERENEx = (FENLERENException)ex;
					if (!String.IsNullOrEmpty(FENLERENEx.Description))
						message.AppendFormat("{0}", FENLERENEx.Description);
				}

				if (!String.IsNullOrEmpty(ex.Message))
					message.AppendFormat(":{0}", ex.Message);

				// Data entries are listed only for FENLERENException, as "[key=value;key=value]".
				if (ex is FENLERENException && ex.Data.Count > 0)
				{
					message.Append('[');
					int count = 0;
					foreach (System.Collections.DictionaryEntry item in ex.Data)
					{
						if (count > 0) message.Append(';');
						message.AppendFormat("{0}={1}", item.Key, item.Value);
						count++;
					}
					message.Append(']');
				}

				message.Append('>');

				// Ripulisco il messaggio da carettuteri non ammessi.
				int i;
				// Control characters such as line breaks become spaces so each exception block
				// stays on one trace line.
				for (i = 0; i < message.Length; i++)
				{
					if (message[i] < ' ')
						message[i] = ' ';
				}

				// Analizzo eventuli inner exception.
				string innerString = FormatException(ex.InnerException, level + 1);
				// Inner blocks are appended after cleaning, but their own text was already cleaned
				// in the recursive call.
				if (!string.IsNullOrEmpty(innerString)) message.Append(innerString);

				return message.ToString();
			}
			return null;
		}

		private void WriteEvent(Type senderType, String source, TraceEventType eventType, string message)
		{
			try
			{
				// The ID wraps to zero before reaching Int32.MaxValue, so it never turns negative.
				_id = (_id + 1) % Int32.MaxValue;

				if (senderType == null)
				{
					if (String.IsNullOrEmpty(source))
					{
						// Skipping two frames describes the caller of the public TraceEvent overload.
						FENLERENStackFrame frame = new FENLERENStackFrame(2);
						source = frame.GetMethodDescription();
					}

					base.TraceEvent(eventType, _id, String.Format("[{0}]: {1}", source, message));
				}
				else
				{
					base.TraceEvent(eventType, _id, String.Format("[{0}.{1}]: {2}", senderType, source, message));
				}
			}
			catch
			{
			}
		}

		#endregion

		#region Basic trace

		/// <summary>
		/// Writes a trace line with the specified message.
		/// </summary>
		/// <param name="senderType">The type of object the trace comes from.</param>
		/// <param name="source">The method the trace comes from.</param>
		/// <param name="eventType">The event type of the trace line.</param>
		/// <param name="message">The message to use in the trace line.</param>
		public void TraceEvent(Type senderType, String source, TraceEventType eventType, string message)
		{
			try
			{
				WriteEvent(senderType, source, eventType, message);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes a trace line with the specified formatted message.
		/// </summary>
		/// <param name="senderType">The type of object the trace comes from.</param>
		/// <param name="source">The method the trace comes from.</param>
		/// <param name="eventType">The event type of the trace line.</param>
		/// <param name="message">The format string of the message.</param>
		/// <param name="messageArgs">The arguments to insert in <paramref name="message"/>.</param>
		public void TraceEvent(Type senderType, String source, TraceEventType eventType, string message, params object[] messageArgs)
		{
			try
			{
				// A bad format string throws inside the try, so the line is dropped without
				// notice.
				WriteEvent(senderType, source, eventType, string.Format(message, messageArgs));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes a trace line describing the specified exception.
		/// </summary>
		/// <param name="senderType">The type of object the trace comes from.</param>
		/// <param name="source">The method the trace comes from.</param>
		/// <param name="eventType">The event type of the trace line.</param>
		/// <param name="ex">The exception to trace.</param>
		public void TraceEvent(Type senderType, String source, TraceEventType eventType, Exception ex)
		{
			try
			{
				WriteEvent(senderType, source, eventType, FormatException(ex));
			}
			catch
			{
			}
		}

		#endregion
	}
}
