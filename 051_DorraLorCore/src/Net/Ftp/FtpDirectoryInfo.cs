using System;
using System.Collections.Generic;
using System.Globalization;

namespace DorraLor.Core.Net.Ftp
{
	/// <summary>
	/// Contenuto di una directory FTP letto da un elenco dettagliato (formato Unix "ls -l").
	/// </summary>
	public class FtpDirectoryInfo
	{
		private readonly string _path;
		private readonly List<FtpFileInfo> _files = new List<FtpFileInfo>();

		public FtpDirectoryInfo(string path)
		{
			_path = path;
		}

		public string Path
		{
			get { return _path; }
		}

		public List<FtpFileInfo> Files
		{
			get { return _files; }
		}

		/// <summary>
		/// Aggiunge una riga dell'elenco dettagliato: permessi, link, proprietario, gruppo, dimensione, data, nome.
		/// </summary>
		public void AddFileWithInfo(string line)
		{
			string[] parts = line.Split(new[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length < 9)
			{
				return;
			}
			FtpFileInfo info = new FtpFileInfo();
			info.Permission = parts[0];
			info.Type = parts[0].StartsWith("d") ? FtpDirectoryEntryType.Directory : FtpDirectoryEntryType.File;
			long size;
			long.TryParse(parts[4], out size);
			info.Size = size;
			DateTime stamp;
			string date = string.Format("{0} {1} {2}", parts[5], parts[6], parts[7]);
			if (DateTime.TryParseExact(date, new[] { "MMM d HH:mm", "MMM d yyyy", "MMM dd HH:mm", "MMM dd yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out stamp))
			{
				info.TimeStamp = stamp;
			}
			info.Name = parts[8];
			info.Path = _path;
			_files.Add(info);
		}
	}
}
