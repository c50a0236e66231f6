/*
 * Wraps a module instance pointer; it can be built from nint only by an explicit cast, as the
 * window class registration does.
 */
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HINSTANCE
    {
        internal readonly void* Value;

        internal HINSTANCE(void* value)
        {
            Value = value;
        }

        public static explicit operator HINSTANCE(nint value) => new HINSTANCE(value.ToPointer());
    }
}
