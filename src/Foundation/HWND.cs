/*
 * Wraps a window pointer; IsNull checks for zero, which window creation returns on failure, and
 * the value converts implicitly to nint and explicitly from it.
 */
using System;
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HWND
    {
        internal readonly void* Value;

        internal HWND(void* value)
        {
            Value = value;
        }

        internal bool IsNull => (nuint)Value == 0;

        public static implicit operator nint(HWND value) => new IntPtr(value.Value);

        public static explicit operator HWND(nint value) => new HWND(value.ToPointer());
    }
}
