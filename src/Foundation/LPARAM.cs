/*
 * Pointer-sized signed message parameter; reading it back as nint lets a window procedure treat it
 * as an address.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly struct LPARAM
    {
        internal readonly nint Value;

        internal LPARAM(nint value)
        {
            Value = value;
        }

        public static implicit operator nint(LPARAM value) => value.Value;
    }
}
