/*
 * Pointer-sized unsigned message parameter; it converts implicitly to nuint, which the device
 * change test stores as the event code.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly struct WPARAM
    {
        internal readonly nuint Value;

        internal WPARAM(nuint value)
        {
            Value = value;
        }

        public static implicit operator nuint(WPARAM value) => value.Value;
    }
}
