using System;

namespace DorraLor.Core.Net.Ftp
{
	/// <summary>
	/// Carries the expected total and the bytes received so far for one progress report of a
	/// transfer.
	/// </summary>
	public class FtpProgressEventArgs
	{
		private readonly long _size;
		private readonly long _transferred;

		/// <summary>
		/// Gets the size of the file or data transfered.
		/// </summary>
		/// <value>A value in bytes.</value>
		public long Size
		{
			get { return _size; }
		}

		/// <summary>
		/// Gets the amount of data transfered until the event trigger.
		/// </summary>
		/// <value>A value in bytes.</value>
		public long Transferred
		{
			get { return _transferred; }
		}

		/// <summary>
		/// Gets the progress in percentage between 0 and 1.
		/// </summary>
		public double Progress
		{
			get
			{
				// A zero or negative size, such as an unknown size, gives zero progress instead of
				// a division by zero.
				if (_size > 0 && _transferred >= 0)
				{
					// Values are capped at 1.0 when more data arrives than expected, for example
					// 1200 of 1000 bytes gives 1.0.
					if (_transferred <= _size)
						return ((double)_transferred / (double)_size);
					else
						return 1.0d;
				}
				else
				{
					return 0.0d;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FtpProgressEventArgs"/> class.
		/// </summary>
		/// <param name="size">The size of the file or the data transfered.</param>
		/// <param name="transferred">The amount of data transfered until this event.</param>
		public FtpProgressEventArgs(long size, long transferred)
		{
			_size = size;
			_transferred = transferred;
		}
	}
}
