/*
 * Tells a file open how to treat existence; the one member opens only an existing file.
 */
namespace Windows.Win32.Storage.FileSystem
{
    internal enum FILE_CREATION_DISPOSITION : uint
    {
        OPEN_EXISTING = 3U,
    }
}
