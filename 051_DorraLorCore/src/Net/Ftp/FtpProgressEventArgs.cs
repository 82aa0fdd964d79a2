using System;

namespace DorraLor.Core.Net.Ftp
{
	/// <summary>
	/// Contiene informazioni relative al trasferimento in corso
	/// </summary>
	public class FtpProgressEventArgs
	{
		private readonly long _size;
		private readonly long _transferred;

		/// <summary>
		/// Dimensione totale
		/// </summary>
		public long Size
		{
			get
			{
				return _size;
			}
		}

		/// <summary>
		/// Valore trasferito
		/// </summary>
		public long Transferred
		{
			get
			{
				return _transferred;
			}
		}

		/// <summary>
		/// Percentuale di avanzamento span 0-1
		/// </summary>
		public double Progress
		{
			get
			{
				// Example: size 1000, transferred 250 gives 0.25; a transfer above size is capped
				// at 1, and unknown or zero size gives 0.
				if (this._size > 0 && this._transferred >= 0)
				{
					return (this._transferred <= this._size ? (double)this._transferred /
						(double)this._size : 1);
				}
				return 0;
			}
		}

		/// <summary>
		/// Istanzia la classe
		/// </summary>
		/// <param name="size">La dimensione totale</param>
		/// <param name="transferred">Il valore trasferito</param>
		public FtpProgressEventArgs(long size, long transferred)
		{
			this._size = size;
			this._transferred = transferred;
		}
	}
}
