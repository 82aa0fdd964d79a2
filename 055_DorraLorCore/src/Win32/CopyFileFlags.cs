/*
 * Bit flags for file-copy options that combine with bitwise OR; COPY_FILE_NORMAL is zero and sets
 * no option.
 */
using System;

namespace DorraLor.Core.Win32
{
    [Flags]
    public enum CopyFileFlags : uint
    {
        COPY_FILE_NORMAL = 0u,
        COPY_FILE_FAIL_IF_EXISTS = 1u,
        COPY_FILE_RESTARTABLE = 2u,
        COPY_FILE_OPEN_SOURCE_FOR_WRITE = 4u,
        COPY_FILE_ALLOW_DECRYPTED_DESTINATION = 8u,
        COPY_FILE_COPY_SYMLINK = 2048u,
    }
}
