/*
 * Wraps a function pointer as a native integer; IsNull tells whether a lookup gave zero, and the
 * value converts implicitly back to nint.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly struct FARPROC
    {
        internal readonly nint Value;

        internal FARPROC(nint value)
        {
            Value = value;
        }

        internal bool IsNull => Value == 0;

        public static implicit operator nint(FARPROC value) => value.Value;
    }
}
