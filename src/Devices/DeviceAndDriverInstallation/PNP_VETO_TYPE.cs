/*
 * Reason codes that removal and disable calls report when they are vetoed.
 */
namespace Windows.Win32.Devices.DeviceAndDriverInstallation
{
    internal enum PNP_VETO_TYPE : int
    {
        PNP_VetoOutstandingOpen = 5,
    }
}
