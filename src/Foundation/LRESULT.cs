/*
 * Pointer-sized signed result of a window procedure; the explicit cast from nint lets a procedure
 * return a value such as -1.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly struct LRESULT
    {
        internal readonly nint Value;

        internal LRESULT(nint value)
        {
            Value = value;
        }

        public static explicit operator LRESULT(nint value) => new LRESULT(value);

        public static implicit operator nint(LRESULT value) => value.Value;
    }
}
