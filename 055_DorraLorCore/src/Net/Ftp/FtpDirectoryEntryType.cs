/*
 * Classifies a directory listing entry; zero is Unknown, so a default-initialised value reads as
 * Unknown.
 */
namespace DorraLor.Core.Net.Ftp
{
    public enum FtpDirectoryEntryType : int
    {
        Unknown = 0,
        File = 1,
        Directory = 2,
    }
}
