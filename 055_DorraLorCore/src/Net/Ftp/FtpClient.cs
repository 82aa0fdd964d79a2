using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

namespace DorraLor.Core.Net.Ftp
{
	/// <summary>
	/// Represents an FTP client.
	/// </summary>
	public class FtpClient
	{
		#region Private members

		private readonly Uri _host;
		private readonly NetworkCredential _credential;
		/// <summary>
		/// This field is only ever set to an empty string; the credential passed to each request
		/// comes from _credential.
		/// </summary>
		private readonly string _password = string.Empty;
		private IWebProxy _proxy;

		#endregion

		/// <summary>
		/// Occurs when data is transfered from the FTP server.
		/// </summary>
		public event FtpProgressEventHandler TransferInProgress;

		/// <summary>
		/// Gets the host address wrapped in this client.
		/// </summary>
		public Uri Host
		{
			get { return _host; }
		}

		/// <summary>
		/// Gets or sets the Web proxy allowing connections to the FTP server through a 
		/// proxy server.
		/// </summary>
		public IWebProxy Proxy
		{
			get { return _proxy; }
			set { _proxy = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FtpClient"/> class.
		/// </summary>
		/// <param name="host">The FTP server name.</param>
		/// <param name="username">The username of the connection.</param>
		/// <param name="password">The password of the connection.</param>
		/// <param name="domain">The domain name for windows authentication.</param>
		public FtpClient(string host, string username, string password, string domain)
			: this(new Uri(host), username, password, domain)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FtpClient"/> class.
		/// </summary>
		/// <param name="host">The URI of the FTP server.</param>
		/// <param name="username">The username of the connection.</param>
		/// <param name="password">The password of the connection.</param>
		/// <param name="domain">The domain name for windows authentication.</param>
		public FtpClient(Uri host, string username, string password, string domain)
		{
			// The host is stored as given and relative paths are resolved against it, so a base
			// URI ending in a slash keeps its last segment when combined.
			_host = host;
			// A null or empty user name switches to an anonymous session, and any password or
			// domain passed in is then dropped.
			if (string.IsNullOrEmpty(username))
			{
				// It makes an anonymous session
				username = "anonymous";
				password = string.Empty;
				domain = string.Empty;
			}
			else
			{
				// NetworkCredential is built with empty strings rather than nulls, so later reads
				// of its password or domain get a non-null value.
				if (password == null) password = string.Empty;
				if (domain == null) domain = string.Empty;
			}
			_credential = new NetworkCredential(username, password, domain);
		}

		#region Events

		/// <summary>
		/// The event is raised on the calling thread, so handlers run synchronously inside the
		/// transfer loop and slow handlers slow the download.
		/// </summary>
		private void RaiseTransferInProgress(long size, long transferred)
		{
			if (TransferInProgress != null) TransferInProgress(this, new FtpProgressEventArgs(size, transferred));
		}

		#endregion

		#region Web requests

		private FtpWebRequest CreateRequest(string type)
		{
			return CreateRequest(null, type, false);
		}

		private FtpWebRequest CreateRequest(string relativeUri, string type)
		{
			return CreateRequest(relativeUri, type, false);
		}

		private FtpWebRequest CreateRequest(string type, bool useAscii)
		{
			return CreateRequest(null, type, useAscii);
		}

		/// <summary>
		/// Every request resolves against the host, uses binary mode unless ASCII is asked for, and
		/// closes its connection when the response is done.
		/// </summary>
		private FtpWebRequest CreateRequest(string relativeUri, string type, bool useAscii)
		{
			Uri destination;
			FtpWebRequest request;

			destination = string.IsNullOrEmpty(relativeUri) ? this._host : new Uri(this._host, relativeUri);
			request = (FtpWebRequest)FtpWebRequest.Create(destination);

			request.Method = type;
			request.UseBinary = !useAscii;
			request.Credentials = this._credential;

			// Without an explicit proxy the request keeps the default proxy chosen by the
			// framework.
			if (this._proxy != null) request.Proxy = this._proxy;

			// Don't keep the connection alive
			request.KeepAlive = false;

			return request;
		}

		/// <summary>
		/// Blank lines in the listing are skipped, so an empty directory yields an empty array
		/// rather than null.
		/// </summary>
		private string[] List(FtpWebRequest request)
		{
			string[] lines;
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				try
				{
					using (StreamReader stream = new StreamReader(response.GetResponseStream()))
					{
						try
						{
							List<string> source = new List<string>();
							while (!stream.EndOfStream)
							{
								string s = stream.ReadLine();
								if (!string.IsNullOrEmpty(s)) source.Add(s);
							}
							lines = source.ToArray();
						}
						finally
						{
							stream.Close();
						}
					}
				}
				finally
				{
					response.Close();
				}
			}

			return lines;
		}

		/// <summary>
		/// Lists the file names in the specified directory.
		/// </summary>
		/// <param name="directory">The relative path of the directory to query. It can be
		/// a NULL reference (Nothing in Visual Basic) or an empty string for the current 
		/// working directory of the connection.</param>
		/// <returns>An array of <see cref="String"/> containing one file name as entry
		/// of the selected directory.</returns>
		public string[] ListDirectory(string directory)
		{
			FtpWebRequest request = CreateRequest(directory, WebRequestMethods.Ftp.ListDirectory);
			return List(request);
		}

		/// <summary>
		/// Lists the file names in the current working directory of the connection.
		/// </summary>
		/// <returns>An array of <see cref="String"/> containing one file name as entry
		/// of the selected directory.</returns>
		public string[] ListDirectory()
		{
			// "." resolves against the host URI, so this lists the directory the host URI points
			// to.
			return ListDirectory(".");
		}

		/// <summary>
		/// Lists the resources with details in the specified directory.
		/// </summary>
		/// <param name="directory">The relative path of the directory to query. It can be
		/// a NULL reference (Nothing in Visual Basic) or an empty string for the current 
		/// working directory of the connection.</param>
		/// <returns>An instance of <see cref="FtpDirectoryInfo"/> class with file
		/// and sub-directories entries sorted an ascending order (localized case-insensitive
		/// comparison).</returns>
		public FtpDirectoryInfo ListDirectoryDetail(string directory)
		{
			FtpWebRequest request = CreateRequest(directory, WebRequestMethods.Ftp.ListDirectoryDetails);
			// The directory info keeps the path exactly as passed in, including null or ".".
			FtpDirectoryInfo info = new FtpDirectoryInfo(directory);
			foreach (string line in List(request))
			{
				info.AddFileWithInfo(line);
			}
			return info;
		}

		/// <summary>
		/// Lists the resources with details in the current working directory of the
		/// connection.
		/// </summary>
		/// <returns>An instance of <see cref="FtpDirectoryInfo"/> class with file
		/// and sub-directories entries sorted an ascending order (localized case-insensitive
		/// comparison).</returns>
		public FtpDirectoryInfo ListDirectoryDetail()
		{
			return ListDirectoryDetail(".");
		}

		/// <summary>
		/// Returns the size of the specified file.
		/// </summary>
		/// <param name="file">The relative path of the file to query..</param>
		/// <returns>The size of the file expressed in bytes.</returns>
		public long GetFileSize(string file)
		{
			FtpWebRequest request = CreateRequest(file, WebRequestMethods.Ftp.GetFileSize);
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				try
				{
					return response.ContentLength;
				}
				finally
				{
					response.Close();
				}
			}
		}

		/// <summary>
		/// Copies a file from the FTP server to the local file system.
		/// </summary>
		/// <param name="sourceFile">The relative path of the file to transfer.</param>
		/// <param name="targetFile">The (absolute) path of the target file 
		/// on the local file system.</param>
		public void Download(string sourceFile, string targetFile)
		{
			// Stays zero if the server reports no size, in which case progress reports 0 until the
			// end.
			long expected = 0;
			FileInfo file = new FileInfo(targetFile);

			// Gets file size before transfer to compute progress
			FtpWebRequest request = CreateRequest(sourceFile, WebRequestMethods.Ftp.GetFileSize);
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				try
				{
					expected = response.ContentLength;
				}
				finally
				{
					response.Close();
				}
			}

			// Downloads the file
			request = CreateRequest(sourceFile, WebRequestMethods.Ftp.DownloadFile);
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				try
				{
					Stream remote = response.GetResponseStream();

					// Create truncates an existing local file, so a failed download also removes
					// any earlier copy with the same name.
					using (var handle = file.Create())
					{
						try
						{
							try
							{
								// The 2048-byte buffer sets how often progress is raised: a
								// 10,000-byte file raises the event once at zero and then five
								// times.
								byte[] buffer = new byte[2048];
								int read = 0;
								long transferred = 0;

								// The first event carries zero transferred bytes so listeners can
								// show the total before any data arrives.
								RaiseTransferInProgress(expected, transferred);
								do
								{
									read = remote.Read(buffer, 0, buffer.Length);
									if (read > 0)
									{
										handle.Write(buffer, 0, read);
										transferred += read;
										RaiseTransferInProgress(expected, transferred);
									}
								}
								while (read != 0);

								handle.Flush();
							}
							finally
							{
								handle.Close();
							}
						}
						catch (Exception)
						{
							// A partial target file is removed on any failure, including an
							// exception thrown by a progress handler, and the error is rethrown.
							file.Delete();
							throw;
						}
					}
				}
				finally
				{
					response.Close();
				}
			}
		}

		#endregion
	}
}
