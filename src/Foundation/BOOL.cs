/*
 * Four-byte native boolean: any nonzero value reads as true, and converting from bool always
 * stores exactly 1 or 0.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly struct BOOL
    {
        internal readonly int Value;

        internal BOOL(bool value)
        {
            Value = value ? 1 : 0;
        }

        public static implicit operator bool(BOOL value) => value.Value != 0;

        public static implicit operator BOOL(bool value) => new BOOL(value);
    }
}
