/*
 * Option bits for formatting a system message text, combinable since the enum is marked Flags.
 */
using System;

namespace Windows.Win32.System.Diagnostics.Debug
{
    [Flags]
    internal enum FORMAT_MESSAGE_OPTIONS : uint
    {
        FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100U,
        FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200U,
        FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000U,
    }
}
