/*
 * Mirrors the Windows CopyFileEx option flags, the values a progress callback returns, the reasons
 * it is called, and the callback signature itself. The copy calls the routine as chunks finish and
 * when it switches streams. The returned value decides whether the copy continues, is cancelled,
 * stops, or continues without further callbacks.
 */
using System;
namespace DorraLor.Core.Win32
{
    [Flags()]
    public enum CopyFileFlags : uint
    {
        /// <summary>
        /// The flags combine with bitwise OR, for example COPY_FILE_FAIL_IF_EXISTS |
        /// COPY_FILE_RESTARTABLE gives 0x3.
        /// </summary>
        COPY_FILE_FAIL_IF_EXISTS = 0x1,
        COPY_FILE_RESTARTABLE = 0x2,
        COPY_FILE_OPEN_SOURCE_FOR_WRITE = 0x4,
        COPY_FILE_ALLOW_DECRYPTED_DESTINATION = 0x8,
        COPY_FILE_COPY_SYMLINK = 0x0800,
        /// <summary>
        /// Zero means no options, so HasFlag(COPY_FILE_NORMAL) is true for every value.
        /// </summary>
        COPY_FILE_NORMAL = 0x0
    }

    public enum CopyProgressResult : uint
    {
        PROGRESS_CONTINUE = 0,
        /// <summary>
        /// PROGRESS_CANCEL abandons the copy and removes the partial destination. PROGRESS_STOP
        /// halts it, and a restart is possible only if COPY_FILE_RESTARTABLE was passed.
        /// </summary>
        PROGRESS_CANCEL = 1,
        PROGRESS_STOP = 2,
        PROGRESS_QUIET = 3
    }

    public enum CopyProgressCallbackReason : uint
    {
        CALLBACK_CHUNK_FINISHED = 0,
        CALLBACK_STREAM_SWITCH = 1
    }

    /// <summary>
    /// When native code is given this delegate, the managed delegate must stay referenced until the
    /// copy returns, or the garbage collector may reclaim it mid-call.
    /// </summary>
    public delegate CopyProgressResult CopyProgressRoutine(
                                      long TotalFileSize,
                                      long TotalBytesTransferred,
                                      long StreamSize,
                                      long StreamBytesTransferred,
                                      uint dwStreamNumber,
                                      CopyProgressCallbackReason dwCallbackReason,
                                      IntPtr hSourceFile,
                                      IntPtr hDestinationFile,
                                      IntPtr lpData
                                      );
}
