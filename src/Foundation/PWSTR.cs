/*
 * Wraps a writable UTF-16 string pointer; the tests cast pinned ids to it for node lookups.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct PWSTR
    {
        internal readonly char* Value;

        internal PWSTR(char* value)
        {
            Value = value;
        }

        public static explicit operator PWSTR(char* value) => new PWSTR(value);
    }
}
