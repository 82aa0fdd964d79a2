using System;
using System.Net.Sockets;
using System.Collections.Generic;
using DorraLor.Core.Diagnostics;

namespace DorraLor.Core.Exceptions
{
	/// <summary>
	/// Eccezione generica di fenleren.
	/// </summary>
	public class FENLERENException : System.ApplicationException
	{
                /// <summary>
                /// Holds the methods that caught this exception, outermost catcher first, because
                /// each Catched call inserts at index 0.
                /// </summary>
                private List<string> _catchTrace = new List<string>();
                public string[] CatchTrace { get { return _catchTrace.ToArray(); } }

                /// <summary>
                /// Descrizione aggiuntiva dell'eccezione, vuota per default.
                /// </summary>
                public virtual string Description { get { return String.Empty; } }

		public FENLERENException()
			: this(2, String.Empty, null) {}
		public FENLERENException(string message)
			: this(2, message, null) {}
		public FENLERENException(string message, Exception innerException) 
			: this(2, message, innerException) {}

        /// <summary>
        /// fillSourceWithCaller counts frames above this constructor. The public constructors pass
        /// 2 to skip themselves and land on the method that created the exception. A subclass
        /// constructor chaining through them is itself recorded instead. Zero or less leaves Source
        /// unset.
        /// </summary>
        protected FENLERENException(int fillSourceWithCaller, string message, Exception innerException)
            : base(message, innerException)
        {
		if (fillSourceWithCaller > 0)
		{
			// Failing to read the stack must not stop the exception from being built, so errors
			// here are discarded.
			try
			{
				FENLERENStackFrame frame = new FENLERENStackFrame(fillSourceWithCaller);
				this.Source = frame.GetMethodDescription();
			}
			catch {}
		}
        }

        /// <summary>
        /// Registra nella CatchTrace il metodo chiamante che ha intercettato l'eccezione
        /// </summary>
        public void Catched()
        {
            try
			{
                // Frame 1 is the method that called Catched, not Catched itself.
                FENLERENStackFrame frame = new FENLERENStackFrame(1);
                string source = frame.GetMethodDescription();

                /*
                 * Allo stato attuale mi serve solo la descrizione dei metodi che la catturano
                 * per cui non registro l'errore se sono al primo metodo
                 */
                if (!string.IsNullOrEmpty(source) && source!=this.Source)
                {
                    _catchTrace.Insert(0, source);
                }
			}
			catch {}
        }
	}

	public class FENLERENOperationCanceledException : FENLERENException
	{
		public FENLERENOperationCanceledException()
			: base() { }
	}
}
