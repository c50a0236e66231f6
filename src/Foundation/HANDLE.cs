/*
 * Wraps a native handle pointer; conversion to nint is implicit, so it can feed constructors such
 * as SafeFileHandle, while conversion from nint must be explicit.
 */
using System;
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HANDLE
    {
        internal readonly void* Value;

        internal HANDLE(void* value)
        {
            Value = value;
        }

        public static implicit operator nint(HANDLE value) => new IntPtr(value.Value);

        public static explicit operator HANDLE(nint value) => new HANDLE(value.ToPointer());
    }
}
