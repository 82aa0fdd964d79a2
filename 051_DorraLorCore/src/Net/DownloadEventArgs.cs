using System;

namespace DorraLor.Core.Net
{
	/// <summary>
	/// Arguments passed to Progress event, represents current status of file download
	/// </summary>
	public class DownloadEventArgs : EventArgs
	{
		/// <summary>
		/// Current session bytes read
		/// </summary>
		public int BytesRead { get; set; }

		/// <summary>
		/// Total file size (from server response)
		/// </summary>
		public int FileSize { get; set; }

		/// <summary>
		/// Response HttpSatus (in case of GetUri on files)
		/// </summary>
		public string HttpSatusMessage { get; set; }

		/// <summary>
		/// Response headers (in case of GetUri on files)
		/// </summary>
		public string HttpWebResponseHeaders { get; set; }

		/// <summary>
		/// SCaricamento HTTP o FTP
		/// </summary>
		public DownloadOperation Operation { get; set; }

		/// <summary>
		/// Current bytes read percentage (0-100)
		/// </summary>
		public int ProgressPercentage { get; set; }

		/// <summary>
		/// Id del thread
		/// </summary>
		public int ThreadId { get; set; }

		/// <summary>
		/// Bytes letti comprendendo i ripristini
		/// </summary>
		public long TotBytesRead { get; set; }
	}
}
