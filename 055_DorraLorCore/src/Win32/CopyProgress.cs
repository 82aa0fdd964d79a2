/*
 * Types for a file-copy progress callback: the reason says why the routine was called, and the
 * returned result tells the copy to continue, cancel, stop, or stop sending progress calls.
 */
using System;

namespace DorraLor.Core.Win32
{
    public enum CopyProgressCallbackReason : uint
    {
        CALLBACK_CHUNK_FINISHED = 0u,
        CALLBACK_STREAM_SWITCH = 1u,
    }

    public enum CopyProgressResult : uint
    {
        PROGRESS_CONTINUE = 0u,
        PROGRESS_CANCEL = 1u,
        PROGRESS_STOP = 2u,
        PROGRESS_QUIET = 3u,
    }

    /// <summary>
    /// Sizes and byte counts are 64-bit; lpData passes through the value the caller supplied to the
    /// copy call.
    /// </summary>
    public delegate CopyProgressResult CopyProgressRoutine(long TotalFileSize, long TotalBytesTransferred, long StreamSize, long StreamBytesTransferred, uint dwStreamNumber, CopyProgressCallbackReason dwCallbackReason, IntPtr hSourceFile, IntPtr hDestinationFile, IntPtr lpData);
}
