/*
 * Flags for locating a device node; the phantom bit also finds nodes that are no longer present.
 */
using System;

namespace Windows.Win32.Devices.DeviceAndDriverInstallation
{
    [Flags]
    internal enum CM_LOCATE_DEVNODE_FLAGS : uint
    {
        CM_LOCATE_DEVNODE_NORMAL = 0x00000000U,
        CM_LOCATE_DEVNODE_PHANTOM = 0x00000001U,
    }
}
