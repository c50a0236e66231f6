/*
 * Wraps a device notification registration pointer; the explicit cast from nint lets the
 * unregistering handle owner pass its stored value back when it is disposed.
 */
using System;
using System.Diagnostics;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HDEVNOTIFY
    {
        internal readonly void* Value;

        internal HDEVNOTIFY(void* value)
        {
            Value = value;
        }

        public static implicit operator nint(HDEVNOTIFY value) => new IntPtr(value.Value);

        public static explicit operator HDEVNOTIFY(nint value) => new HDEVNOTIFY(value.ToPointer());
    }
}
