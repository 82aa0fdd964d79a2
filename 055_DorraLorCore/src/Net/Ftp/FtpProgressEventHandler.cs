/*
 * Handler signature for FTP progress events, following the sender-plus-event-arguments pattern.
 */
namespace DorraLor.Core.Net.Ftp
{
    public delegate void FtpProgressEventHandler(object sender, FtpProgressEventArgs e);
}
