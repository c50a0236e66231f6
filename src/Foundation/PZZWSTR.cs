/*
 * Wraps a pointer to a UTF-16 list of strings, each ending in a null, with one more null ending
 * the whole list.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct PZZWSTR
    {
        internal readonly char* Value;

        internal PZZWSTR(char* value)
        {
            Value = value;
        }

        public static explicit operator PZZWSTR(char* value) => new PZZWSTR(value);
    }
}
