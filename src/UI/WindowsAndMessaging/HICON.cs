/*
 * Wraps an icon pointer, used for both icon fields of a window class.
 */
using System.Diagnostics;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HICON
    {
        internal readonly void* Value;

        internal HICON(void* value)
        {
            Value = value;
        }
    }
}
