/*
 * Class style bits with no named members; registration here leaves them zero.
 */
using System;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    [Flags]
    internal enum WNDCLASS_STYLES : uint
    {
    }
}
