/*
 * Wraps a loaded module pointer and converts both ways with nint, implicitly to it and explicitly
 * from it, so release code can cast a stored handle back.
 */
using System;
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HMODULE
    {
        internal readonly void* Value;

        internal HMODULE(void* value)
        {
            Value = value;
        }

        public static implicit operator nint(HMODULE value) => new IntPtr(value.Value);

        public static explicit operator HMODULE(nint value) => new HMODULE(value.ToPointer());
    }
}
