/*
 * Result codes returned by the configuration manager calls; CR_SUCCESS, zero, is the only success
 * value here.
 */
namespace Windows.Win32.Devices.DeviceAndDriverInstallation
{
    internal enum CONFIGRET : uint
    {
        CR_SUCCESS = 0x00000000U,
        CR_NO_SUCH_DEVNODE = 0x0000000DU,
        CR_REMOVE_VETOED = 0x00000017U,
        CR_BUFFER_SMALL = 0x0000001AU,
        CR_NO_SUCH_VALUE = 0x00000025U,
        CR_NO_SUCH_DEVICE_INTERFACE = 0x00000037U,
    }
}
