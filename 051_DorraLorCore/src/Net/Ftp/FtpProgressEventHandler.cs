/*
 * Delegate following the standard sender plus event-args pattern for FTP progress notifications.
 */
namespace DorraLor.Core.Net.Ftp
{
  public delegate void FtpProgressEventHandler(object sender, FtpProgressEventArgs e);
}
