using System;

namespace DorraLor.Core.Net.Ftp
{
	/// <summary>
	/// Represent file informations for an FTP file.
	/// </summary>
	public class FtpFileInfo
	{
		string _name = string.Empty;
		string _path = string.Empty;
		FtpDirectoryEntryType _type;
		long _size;
		DateTime _timeStamp = DateTime.MinValue;
		string _permission = string.Empty;

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Gets or sets the path of the file.
		/// </summary>
		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		/// <summary>
		/// Gets or sets the type of the file.
		/// </summary>
		public FtpDirectoryEntryType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Gets or sets the size of the file.
		/// </summary>
		public long Size
		{
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>
		/// Gets or sets the timestamp of the last update for the file.
		/// </summary>
		public DateTime TimeStamp
		{
			get { return _timeStamp; }
			set { _timeStamp = value; }
		}

		/// <summary>
		/// Gets or sets a string representing the permissions associated with the file.
		/// </summary>
		public string Permission
		{
			get { return _permission; }
			set { _permission = value; }
		}

		/// <summary>
		/// Gets the full name of the file.
		/// </summary>
		public string FullName
		{
			// With an empty path this gives "/name".
			get { return string.Format("{0}/{1}", _path, _name); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FtpFileInfo"/> class.
		/// </summary>
		public FtpFileInfo()
		{
		}

		/// <summary>
		/// Gets the extension part of the file.
		/// </summary>
		public string Extension
		{
			get
			{
				int index = _name.LastIndexOf(".");
				// A trailing dot yields no extension, for example "file." returns an empty string.
				if (index >= 0 && index < _name.Length - 1)
					return _name.Substring(index + 1);
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// Gets the name of the file without the extension part.
		/// </summary>
		public string NameWithoutExtension
		{
			get
			{
				int index = _name.LastIndexOf(".");
				// A leading dot keeps the whole name, so ".config" stays ".config".
				return index > 0 ? _name.Substring(0, index) : _name;
			}
		}

		/// <summary>
		/// Fields are tab-separated and directories show "&lt;DIR&gt;" in the third column.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", _timeStamp, _permission,
				_type == FtpDirectoryEntryType.Directory ? "<DIR>" : "", _size, _name, _path);
		}
	}
}
