/*
 * Option bits for a driver update; the single named bit forces the install.
 */
using System;

namespace Windows.Win32.Devices.DeviceAndDriverInstallation
{
    [Flags]
    internal enum UPDATEDRIVERFORPLUGANDPLAYDEVICES_FLAGS : uint
    {
        INSTALLFLAG_FORCE = 0x00000001U,
    }
}
