/*
 * Wraps a pointer to a graphics object; it offers no conversions to or from integers.
 */
using System.Diagnostics;

namespace Windows.Win32.Graphics.Gdi
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HGDIOBJ
    {
        internal readonly void* Value;

        internal HGDIOBJ(void* value)
        {
            Value = value;
        }
    }
}
