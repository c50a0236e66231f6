/*
 * Recipient kind for device notification registration; zero means the recipient is a window
 * handle.
 */
using System;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    [Flags]
    internal enum REGISTER_NOTIFICATION_FLAGS : uint
    {
        DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000U,
    }
}
