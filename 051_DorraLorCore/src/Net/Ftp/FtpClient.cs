using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

namespace DorraLor.Core.Net.Ftp
{
	/// <summary>
	/// Each request opens its own connection because KeepAlive is turned off; the credential is
	/// fixed at construction and only the proxy can change later.
	/// </summary>
	public class FtpClient
	{
		private readonly Uri _host;
		private readonly NetworkCredential _credential;
		private readonly string _password = string.Empty;
		private IWebProxy _proxy;

		/// <summary>
		/// Informa del trasferimento in corso
		/// </summary>
		public event FtpProgressEventHandler TransferInProgress;

		/// <summary>
		/// Recupera l'host specificato
		/// </summary>
		public Uri Host
		{
			get { return _host; }
		}

		/// <summary>
		/// Il proxy in uso
		/// </summary>
		public IWebProxy Proxy
		{
			get { return _proxy; }
			set { _proxy = value; }
		}

		/// <summary>
		/// Inizializza con i parametri passati
		/// </summary>
		/// <param name="host">l'host remoto</param>
		/// <param name="username">il nome utente se userName fosse null o "" allora
		/// username diventa "anonymous" e password = domain = "" </param>
		/// <param name="password">la password dell'utente</param>
		/// <param name="domain">il dominio</param>
		public FtpClient(string host, string username, string password,
			string domain)
			: this(new Uri(host), username, password, domain)
		{
		}

		/// <summary>
		/// Inizializza con i parametri passati
		/// </summary>
		/// <param name="host">l'host remoto</param>
		/// <param name="username">il nome utente se userName fosse null o "" allora
		/// username diventa "anonymous" e password = domain = "" </param>
		/// <param name="password">la password dell'utente</param>
		/// <param name="domain">il dominio</param>
		public FtpClient(Uri host, string username, string password, string domain)
		{
			_host = host;
			// A null or empty user name switches to anonymous login and discards any password and
			// domain passed in.
			if (string.IsNullOrEmpty(username))
			{
				username = "anonymous";
				password = string.Empty;
				domain = string.Empty;
			}
			else
			{
				// Null password and domain become empty strings so NetworkCredential always
				// receives non-null values.
				if (password == null)
				{
					password = string.Empty;
				}
				if (domain == null)
				{
					domain = string.Empty;
				}
			}
			this._credential = new NetworkCredential(username, password, domain);
		}

		private void RaiseTransferInProgress(long size, long transferred)
		{
			// Reads the event once per check without a local copy, so a handler removed on another
			// thread between check and call can cause a null reference.
			if (TransferInProgress != null)
			{
				TransferInProgress.Invoke(this, new FtpProgressEventArgs(size, transferred));
			}
		}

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
		/// A null or empty relative path addresses the host URI itself; otherwise the path is
		/// resolved against it by Uri rules, so a leading slash replaces the host path.
		/// </summary>
		private FtpWebRequest CreateRequest(string relativeUri, string type, bool useAscii)
		{
			//recupera la richiesta
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(
				string.IsNullOrEmpty(relativeUri) ? _host : new Uri(_host, relativeUri));

			//metodo di trasferimento
			request.Method = type;

			//binario o testo
			request.UseBinary = !useAscii;

			//pass credentials
			request.Credentials = _credential;

			//proxy se viene passato
			if (_proxy != null)
			{
				request.Proxy = _proxy;
			}

			// Closes the control connection after each request; without it, connections would stay
			// pooled between calls.
			request.KeepAlive = false;

			return request;
		}

		private string[] List(FtpWebRequest request)
		{
			//Nell'utilizzo di un proxy su file transfer protocol definito
			//in ipanarchia il server risponde in modo anomalo
			//alla richiesta NLST (causa la richiesta PASV che gestisce
			//in modo irregolare) cambiando il comando NLST
			//in LIST le cose migliorano anche se la risposta viene mandata
			//sulla porta dei comandi e non sulla porta dati.
			//Come se non fosse stata attivata la modalità passiva.
			//Esempio: ListDirectory("/Software/*.txt/")

			//recupera le risposte
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				try
				{
					//recupera lo stream delle risposte
					using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					{
						try
						{
							List<string> data = new List<string>();
							// Empty lines are skipped, so an empty folder gives an empty array
							// rather than one blank entry.
							while (!reader.EndOfStream)
							{
								string tmp = reader.ReadLine();
								if (!string.IsNullOrEmpty(tmp))
								{
									data.Add(tmp);
								}
							}

							return data.ToArray();
						}
						finally
						{
							reader.Close();
						}
					}
				}
				finally
				{
					response.Close();
				}
			}
		}

		/// <summary>
		/// Ritorna le informazioni nella directory specificata
		/// </summary>
		/// <param name="directory">la directory da elencare</param>
		/// <returns>esempio /Software/*.txt</returns>
		public string[] ListDirectory(string directory)
		{
			FtpWebRequest request = this.CreateRequest(directory, WebRequestMethods.Ftp.ListDirectory);
			return List(request);
		}

		/// <summary>
		/// Ritorna le informazioni nella directory corrente
		/// </summary>
		public string[] ListDirectory()
		{
			// "." resolves against the host URI, listing the folder the host points at.
			return ListDirectory(".");
		}

		/// <summary>
		/// Ritorna le informazioni nella directory specificata in formato dettagliato
		/// </summary>
		/// <param name="directory">la directory da forntire in formato dettaglaito</param>
		/// <returns>la directory in formato dettagliato</returns>
		public FtpDirectoryInfo ListDirectoryDetail(string directory)
		{
			FtpWebRequest request = this.CreateRequest(directory, WebRequestMethods.Ftp.ListDirectoryDetails);
			FtpDirectoryInfo dir = new FtpDirectoryInfo(directory);
			// Each non-empty line of the detailed listing is parsed into one entry.
			foreach (string value in List(request))
			{
				dir.AddFileWithInfo(value);
			}
			return dir;
		}

		/// <summary>
		/// Ritorna le informazioni nella directory corrente in formato dettagliato
		/// </summary>
		public FtpDirectoryInfo ListDirectoryDetail()
		{
			return ListDirectoryDetail(".");
		}

		/// <summary>
		/// Riporta la lunghezza in byte del file specificato
		/// </summary>
		/// <param name="file">Il file di cui si vuole ottenere la dimensione</param>
		/// <returns>La dimensione in byte</returns>
		public long GetFileSize(string file)
		{
			FtpWebRequest request = this.CreateRequest(file, WebRequestMethods.Ftp.GetFileSize);

			//recupera le risposte
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				try
				{
					// ContentLength is the size reported by the SIZE command; a server not
					// answering it makes GetResponse throw.
					return response.ContentLength;
				}
				finally
				{
					response.Close();
				}
			}
		}

		/// <summary>
		/// Scarica il file sulla locazione specificata
		/// </summary>
		/// <param name="sourceFile">l'origine</param>
		/// <param name="targetFile">la destinazione</param>
		public void Download(string sourceFile, string targetFile)
		{
			long size = 0;
			// FileInfo is created before any network call so the catch below can delete the
			// partial file.
			FileInfo fi = new FileInfo(targetFile);

			//prima di tutto recupera la dimensione
			//del file di origine
			using (FtpWebResponse response = (FtpWebResponse)CreateRequest(sourceFile, WebRequestMethods.Ftp.GetFileSize).GetResponse())
			{
				try
				{
					size = response.ContentLength;
				}
				finally
				{
					response.Close();
				}
			}

			//ora effettua la richiesta
			using (FtpWebResponse response = (FtpWebResponse)
				CreateRequest(sourceFile, WebRequestMethods.Ftp.DownloadFile).GetResponse())
			{
				try
				{
					//recupera il risultato
					Stream responseStream = response.GetResponseStream();

					//Crea il file di destinazione
					using (FileStream writeStream = fi.Create())
					{
						try
						{
							try
							{
								//scrive il file
								byte[] buffer = new byte[2048];
								int bytesRead = 0;
								long readByte = 0;

								//informa del caricamento
								RaiseTransferInProgress(size, readByte);

								// Reads 2048 bytes at a time until Read returns 0, which marks the
								// end of the stream.
								do
								{
									bytesRead = responseStream.Read(buffer, 0, buffer.Length);
									if (bytesRead > 0)
									{
										writeStream.Write(buffer, 0, bytesRead);

										//aggiorna la grandezza caricata
										readByte += bytesRead;
										RaiseTransferInProgress(size, readByte);
									}
								} while (bytesRead != 0);

								// Flush before Close so the last buffered bytes reach disk inside
								// the guarded block.
								writeStream.Flush();
							}
							finally
							{
								writeStream.Close();
							}
						}
						catch (Exception)
						{
							//elimina il file senza informazioni associate
							fi.Delete();
							// Rethrow after deleting so the caller sees the original failure and
							// no partial file is left behind.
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
	}
}
