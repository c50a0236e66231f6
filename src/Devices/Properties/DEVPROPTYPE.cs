/*
 * Type tags that device property calls store and report with each value.
 */
namespace Windows.Win32.Devices.Properties
{
    internal enum DEVPROPTYPE : uint
    {
        DEVPROP_TYPE_STRING = 0x00000012U,
    }
}
