/*
 * Classifies an FTP listing entry; Unknown is zero, so an entry that is never set stays Unknown.
 */
namespace DorraLor.Core.Net.Ftp
{
  public enum FtpDirectoryEntryType : int
  {
    Unknown = 0,
    File,
    Directory
  }
}
