using System;
using System.Runtime.InteropServices;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    /// <summary>
    /// Owns a handle and releases it through UnregisterDeviceNotification when disposed, where it owns it. Zero and -1 are
    /// invalid values.
    /// </summary>
    internal class UnregisterDeviceNotificationSafeHandle : SafeHandle
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);

        internal UnregisterDeviceNotificationSafeHandle(IntPtr preexistingHandle, bool ownsHandle)
            : base(INVALID_HANDLE_VALUE, ownsHandle)
        {
            SetHandle(preexistingHandle);
        }

        public override bool IsInvalid => handle == IntPtr.Zero || handle == INVALID_HANDLE_VALUE;

        protected override bool ReleaseHandle() => PInvoke.UnregisterDeviceNotification((HDEVNOTIFY)handle);
    }
}
