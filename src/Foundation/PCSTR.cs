/*
 * Wraps a pointer to a read-only string of single bytes; a byte pointer converts to it only
 * explicitly.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct PCSTR
    {
        internal readonly byte* Value;

        internal PCSTR(byte* value)
        {
            Value = value;
        }

        public static explicit operator PCSTR(byte* value) => new PCSTR(value);
    }
}
