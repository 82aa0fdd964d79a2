using System;
using System.IO;

namespace DorraLor.Core.Net.Ftp
{
	/// <summary>
	/// Informazioni del file o della directory rappresentati
	/// </summary>
	public class FtpFileInfo
	{
		private string _name = string.Empty;
		private string _path = string.Empty;
		private FtpDirectoryEntryType _type;
		private long _size;
		private DateTime _timeStamp = DateTime.MinValue;
		private string _permission = string.Empty;

		/// <summary>
		/// Recupera o imposta il nome del file o della directory
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Recupera o imposta il percorso del file o della directory
		/// </summary>
		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		/// <summary>
		/// Recupera o imposta il tipo
		/// </summary>
		public FtpDirectoryEntryType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Recupera o imposta la dimensione
		/// </summary>
		public long Size
		{
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>
		/// Recupera o imposta la data di stampa
		/// </summary>
		public DateTime TimeStamp
		{
			get { return _timeStamp; }
			set { _timeStamp = value; }
		}

		/// <summary>
		/// Recupera o imposta i permessi
		/// </summary>
		public string Permission
		{
			get { return _permission; }
			set { _permission = value; }
		}

		/// <summary>
		/// Recupera il FullName
		/// </summary>
		public string FullName
		{
			get
			{
				// Example: path "/pub" and name "a.txt" give "/pub/a.txt"; an empty path gives
				// "/a.txt".
				return string.Format("{0}/{1}", _path, _name);
			}
		}

		/// <summary>
		/// Recupera l'estensione del file
		/// </summary>
		public string Extension
		{
			get
			{
				int pos = _name.LastIndexOf(".");
				// A trailing dot yields no extension; "a.txt" gives "txt", "a." gives "".
				if (pos >= 0 && pos < _name.Length - 1)
				{
					return _name.Substring(pos + 1);
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Recupera il nome senza estensione
		/// </summary>
		public string NameWithoutExtension
		{
			get
			{
				int pos = _name.LastIndexOf(".");
				// A leading dot is kept as part of the name, so ".profile" returns ".profile"
				// whole rather than an empty name.
				if (pos > 0)
				{
					return this._name.Substring(0, pos);
				}
				return this._name;
			}
		}

		/// <summary>
		/// Inizializza la classe
		/// </summary>
		public FtpFileInfo()
		{
		}

		/// <summary>
		/// Sovrascrive il ToString
		/// </summary>
		/// <returns>La rappresentazione stringa della classe</returns>
		public override string ToString()
		{
			// Tab-separated; directories get "<DIR>" in the third column and files an empty one.
			return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}",
				_timeStamp,
				_permission,
				(_type == FtpDirectoryEntryType.Directory) ? "<DIR>" : "",
				_size,
				_name,
				_path);
		}
	}
}
