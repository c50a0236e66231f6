/*
 * Flag type with no named members; the tests pass zero for default attributes.
 */
using System;

namespace Windows.Win32.Storage.FileSystem
{
    [Flags]
    internal enum FILE_FLAGS_AND_ATTRIBUTES : uint
    {
    }
}
