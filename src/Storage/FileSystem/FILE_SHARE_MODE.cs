/*
 * Sharing bits for an open; the tests combine read and write sharing.
 */
using System;

namespace Windows.Win32.Storage.FileSystem
{
    [Flags]
    internal enum FILE_SHARE_MODE : uint
    {
        FILE_SHARE_READ = 0x00000001U,
        FILE_SHARE_WRITE = 0x00000002U,
    }
}
