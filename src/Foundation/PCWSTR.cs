/*
 * Wraps a pointer to a read-only UTF-16 string, made by an explicit cast from a pinned char
 * pointer.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct PCWSTR
    {
        internal readonly char* Value;

        internal PCWSTR(char* value)
        {
            Value = value;
        }

        public static explicit operator PCWSTR(char* value) => new PCWSTR(value);
    }
}
