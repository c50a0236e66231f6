/*
 * Wraps a service control manager handle pointer; it converts implicitly to nint and explicitly
 * from it, which lets the service handle owner cast its stored value back before closing.
 */
using System;
using System.Diagnostics;

namespace Windows.Win32.System.Services
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct SC_HANDLE
    {
        internal readonly void* Value;

        internal SC_HANDLE(void* value)
        {
            Value = value;
        }

        public static implicit operator nint(SC_HANDLE value) => new IntPtr(value.Value);

        public static explicit operator SC_HANDLE(nint value) => new SC_HANDLE(value.ToPointer());
    }
}
