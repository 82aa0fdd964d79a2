/*
 * Int-backed enums for a download event kind and for starting over versus resuming.
 */
using System;
namespace DorraLor.Core.Net
{
  public enum DownloadOperation : int
  {
    Progress = 0,
    End = 1,
    Error = 2
  }
  public enum DownloadMode : int
  {
    FromBegin = 0,
    Resume = 1
  }
}
