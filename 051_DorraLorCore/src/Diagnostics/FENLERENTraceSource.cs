/*
 * Extends TraceSource with overloads that take a sender type, a source text and either a message
 * or an exception, and write each event as one line. Every overload goes through WriteEvent.
 * WriteEvent numbers the event and picks the layout by whether a sender type is given. When both
 * type and source are missing, it takes the source from the stack. FormatException flattens an
 * exception chain into consecutive <...> blocks, one per nesting level. All public overloads
 * swallow exceptions.
 */
using System;
using System.Collections;
using System.Text;
using System.Diagnostics;
using DorraLor.Core.Exceptions;

namespace DorraLor.Core.Diagnostics
{
	public class FENLERENTraceSource: TraceSource
	{
		/// <summary>
		/// Shared by every event and advanced in WriteEvent before each write; after Int32.MaxValue
		/// - 1 the modulo brings the next id back to 0, so it never goes negative.
		/// </summary>
		private int _id;
		
		public FENLERENTraceSource(string name) : base(name){}
        public FENLERENTraceSource(string name, SourceLevels level)
            : base(name, level) {}

		private string FormatException(Exception ex)
		{
			return FormatException(ex, 1 /* Questa è la prima eccezione annidata */); 
		}

		/// <summary>
		/// Formattiamo la stringa ritornando l'eccezione come stringa formattata adatta
		/// ad alimentare il TraceListener
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="level"></param>
		/// <returns></returns>
		private string FormatException(Exception ex, int level)
		{
			if (ex != null)
			{
				// For a FENLERENException with catch trace X, Source S, message M and no data, the
				// block reads <[L1-TypeName]{X}{S}:M>; Description, when not empty, sits between
				// {S} and the colon with no separator.
				StringBuilder sb = new StringBuilder();
				// Indicizzazione nidificazione exceptioni
				sb.AppendFormat("<[L{0}-{1}]", level, ex.GetType());

				// Valorizzazione StackTrace FENLEREN
				if (ex is FENLERENException)
				{
					FENLERENException fenlerenEx = (FENLERENException)ex;
					foreach (string s in fenlerenEx.CatchTrace)
					{
						sb.AppendFormat("{{{0}}}", s);
					}
				}

				if (!string.IsNullOrEmpty(ex.Source))
				{
					sb.AppendFormat("{{{0}}}", ex.Source);
				}

				if (ex is FENLERENException)
				{
					FENLERENException fenlerenEx = (FENLERENException)ex;
					if (!string.IsNullOrEmpty(fenlerenEx.Description))
					{
						sb.AppendFormat("{0}", fenlerenEx.Description);
					}
				}

				if (!string.IsNullOrEmpty(ex.Message))
				{
					sb.AppendFormat(":{0}", ex.Message);
				}

				// Data entries are printed only for FENLERENException, as key=value pairs separated by
				// ';'.
				if (ex is FENLERENException && ex.Data.Count > 0)
				{
					// Valorizzazione proprietà di diagnostica
					sb.Append('[');
					int count = 0;
					foreach (DictionaryEntry de in ex.Data)
					{
						if (count > 0)
						{
							sb.Append(';');
						}

						sb.AppendFormat("{0}={1}", de.Key, de.Value);
						count++;
					}
					sb.Append(']');
				}

				sb.Append('>');

                // Characters below 32, such as newlines and tabs coming from messages or data
                // values, become spaces so each block stays on one log line; inner blocks get the
                // same treatment in their own call.
                for (int i = 0; i < sb.Length; i++)
                {
                    if (sb[i] < 32)
                        sb[i] = ' ';
                }

				// Containerizzazione delle eccezioni
				string innerString = FormatException(ex.InnerException, level + 1);
				// The recursion ends when InnerException is null and returns null, so a chain of
				// two exceptions gives <[L1-...]...><[L2-...]...>.
				if (!string.IsNullOrEmpty(innerString))
				{
					sb.Append(innerString);
				}
                return sb.ToString();
            }
            return null;
        }

		private void WriteEvent(Type senderType, string source, TraceEventType eventType, string message)
		{
            try
            {
                _id = (_id + 1) % Int32.MaxValue;
                if (senderType == null)
                {
                    // Solo se non è specificata parte di sorgente ne ricavo una qui
                    if (String.IsNullOrEmpty(source))
                    {
                        // The frame argument 2 skips WriteEvent and the public TraceEvent overload
                        // that called it, so the text names the method that called that overload.
                        FENLERENStackFrame frame = new FENLERENStackFrame(2);
                        source = frame.GetMethodDescription();
                    }
                    TraceEvent(
                        eventType,
                        _id,
                        String.Format("[{0}]: {1}", source, message));
                }
                else
                {
                    TraceEvent(
                        eventType,
                        _id,
                        String.Format("[{0}.{1}]: {2}", senderType, source, message));
                }
            }
            catch { }
		}

		public void TraceEvent(Type senderType, string source, TraceEventType eventType, string message)
		{
            try
            {
                WriteEvent(senderType, source, eventType, message);
            }
            catch { }
		}

		public void TraceEvent(Type senderType, string source, TraceEventType eventType, string message, params object[] messageArgs)
		{
            try
            {
                // The message is formatted before WriteEvent; a bad format string throws inside
                // this try and the event is dropped.
                WriteEvent(senderType, source, eventType, String.Format(message, messageArgs));
            }
            catch { }
		}

		public void TraceEvent(Type senderType, string source, TraceEventType eventType, Exception ex)
		{
            try
            {
                WriteEvent(senderType, source, eventType, FormatException(ex));
            }
            catch { }
		}
	}
}
