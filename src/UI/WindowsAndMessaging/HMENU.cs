/*
 * Wraps a menu pointer; an explicit cast from nint exists, but no conversion back to an integer.
 */
using System.Diagnostics;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HMENU
    {
        internal readonly void* Value;

        internal HMENU(void* value)
        {
            Value = value;
        }

        public static explicit operator HMENU(nint value) => new HMENU(value.ToPointer());
    }
}
