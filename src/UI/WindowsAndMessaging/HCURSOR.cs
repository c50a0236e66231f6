/*
 * Wraps a cursor pointer, as set in a window class record.
 */
using System.Diagnostics;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HCURSOR
    {
        internal readonly void* Value;

        internal HCURSOR(void* value)
        {
            Value = value;
        }
    }
}
