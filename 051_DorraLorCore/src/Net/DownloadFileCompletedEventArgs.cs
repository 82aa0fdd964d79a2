using System;

namespace DorraLor.Core.Net
{
	/// <summary>
	/// Contiene i dati relativi al cambiamento dello stato.
	/// </summary>
	public class DownloadFileCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// Fields are set only in constructors, so instances are read-only once built.
		/// </summary>
		private Exception _error;
		private bool _cancelled;
		private object _userState;
		private string _tempFilePath;
		private string _finalFilePath;
		private bool _isTempFile;

		/// <summary>
		/// Costruttore.
		/// </summary>
		/// <param name="error">Eccezione di errore.</param>
		/// <param name="cancelled">Se il caricamento è stato interrotto.</param>
		/// <param name="isTempFile">Se il file di download è stato messo in un file temporaneo.</param>
		/// <param name="tempFilePath">Nome del file temporaneo se isTempFile è true.</param>
		/// <param name="finalFilePath">Nome del file con la destinazione finale.</param>
		/// <param name="userState">L'oggetto di stato passato alla chiamata asincrona.</param>
		public DownloadFileCompletedEventArgs(Exception error,
			bool cancelled, bool isTempFile, string tempFilePath, 
			string finalFilePath, object userState)
		{
			_error = error;
			_cancelled = cancelled;
			_userState = userState;
			_tempFilePath = tempFilePath;
			_finalFilePath = finalFilePath;
			_isTempFile = isTempFile;
		}

		/// <summary>
		/// Costruttore senza errore.
		/// </summary>
		/// <param name="isTempFile">Se il file di download è stato messo in un file temporaneo.</param>
		/// <param name="tempFilePath">Nome del file temporaneo se isTempFile è true.</param>
		/// <param name="finalFilePath">Nome del file con la destinazione finale.</param>
		public DownloadFileCompletedEventArgs(bool isTempFile, 
			string tempFilePath, string finalFilePath)
		{
			// Success case: no error, not cancelled and no user state, so Error stays null and
			// Cancelled false.
			_tempFilePath = tempFilePath;
			_finalFilePath = finalFilePath;
			_isTempFile = isTempFile;
		}
        
		/// <summary>
		/// Costruttore con errore.
		/// </summary>
		/// <param name="error">Eccezione di errore.</param>
		/// <param name="cancelled">Se il caricamento è stato interrotto.</param>
		/// <param name="userState">L'oggetto di stato passato alla chiamata asincrona.</param>
		public DownloadFileCompletedEventArgs(Exception error,
			bool cancelled, object userState) 
		{
			_error = error;
			// Cancelled follows the argument, so an error result reads as interrupted only when
			// it was.
			_cancelled = cancelled;
			_userState = userState;
		}
        
		/// <summary>
		/// Eccezione in risposta.
		/// </summary>
		public Exception Error 
		{
			get 
			{
				return _error;
			}
		}
        
		/// <summary>
		/// Stato.
		/// </summary>
		public object UserState 
		{
			get 
			{
				return _userState;
			}
		}
        
		/// <summary>
		/// Cancellazione effettuata.
		/// </summary>
		public bool Cancelled 
		{
			get 
			{
				return _cancelled;
			}
		}

		/// <summary>
		/// Percorso file temporaneo se isTempFile è true.
		/// </summary>
		public string TempFilePath
		{
			get
			{
				return _tempFilePath;
			}
		}

		/// <summary>
		/// Percorso del file finale.
		/// </summary>
		public string FinalFilePath
		{
			get
			{
				return _finalFilePath;
			}
		}

		/// <summary>
		/// Indica se il file scaricato è un file intermedio.
		/// </summary>
		public bool IsTempFile
		{
			get
			{
				return _isTempFile;
			}
		}
	}
}
