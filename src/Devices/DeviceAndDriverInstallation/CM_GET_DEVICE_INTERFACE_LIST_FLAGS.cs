/*
 * Flags for a device interface list query: zero lists only present interfaces, and the all-devices
 * bit also lists those of absent devices.
 */
using System;

namespace Windows.Win32.Devices.DeviceAndDriverInstallation
{
    [Flags]
    internal enum CM_GET_DEVICE_INTERFACE_LIST_FLAGS : uint
    {
        CM_GET_DEVICE_INTERFACE_LIST_PRESENT = 0x00000000U,
        CM_GET_DEVICE_INTERFACE_LIST_ALL_DEVICES = 0x00000001U,
    }
}
