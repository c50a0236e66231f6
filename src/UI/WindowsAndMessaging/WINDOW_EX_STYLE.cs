/*
 * Extended window style bits with no named members, so window creation here passes zero.
 */
using System;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    [Flags]
    internal enum WINDOW_EX_STYLE : uint
    {
    }
}
