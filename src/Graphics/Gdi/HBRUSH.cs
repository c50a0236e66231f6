/*
 * Wraps a brush pointer, as used for a window class background.
 */
using System.Diagnostics;

namespace Windows.Win32.Graphics.Gdi
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HBRUSH
    {
        internal readonly void* Value;

        internal HBRUSH(void* value)
        {
            Value = value;
        }
    }
}
