/*
 * Wraps a raw pointer to a device information set so that it keeps its own type in signatures.
 */
using System.Diagnostics;

namespace Windows.Win32.Devices.DeviceAndDriverInstallation
{
    [DebuggerDisplay("{Value}")]
    internal readonly unsafe struct HDEVINFO
    {
        internal readonly void* Value;

        internal HDEVINFO(void* value)
        {
            Value = value;
        }
    }
}
