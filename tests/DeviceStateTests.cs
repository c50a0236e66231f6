/*
 * Changes the state of a HID device and the USB hub above it through configuration manager, file
 * and driver update calls, and checks the outcome through node lookups and the HID interface list.
 * The tests cover disable and enable, removing the hub subtree and bringing it back, removal
 * vetoed by an open handle, driver updates from a minimal INF, and hub port cycling. They share
 * the ids and lookup helpers of DeviceTests.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Windows.Win32;
using Windows.Win32.Devices.DeviceAndDriverInstallation;
using Windows.Win32.Foundation;
using Windows.Win32.Storage.FileSystem;
using Xunit;
using static Program.Tests.DeviceTests;

namespace Program.Tests;

// Each test that changes the stand-in's device state puts it back.
public unsafe class DeviceStateTests
{
    internal const string HubPath = @"\\?\USB#ROOT_HUB30#4&2f1a3b&0&0#{f18a0e88-c30c-11d0-8815-00a0c906bed8}";
    private const string HidHardwareId = @"HID\VID_1234&PID_5678";
    /// <summary>
    /// Passed to subtree removal so removed nodes are not started again on their own; the later
    /// setup or reenumeration steps bring them back.
    /// </summary>
    private const uint NoRestart = PInvoke.CM_REMOVE_NO_RESTART;

    /// <summary>
    /// Opens an existing device path with access mask zero and read and write sharing; the raw
    /// handle must be closed with CloseHandle.
    /// </summary>
    private static HANDLE Open(string path)
    {
        fixed (char* pathLocal = path)
        {
            return PInvoke.CreateFile((PCWSTR)pathLocal, 0, FILE_SHARE_MODE.FILE_SHARE_READ | FILE_SHARE_MODE.FILE_SHARE_WRITE, null, FILE_CREATION_DISPOSITION.OPEN_EXISTING, 0, default);
        }
    }

    /// <summary>
    /// Writes a minimal INF with only a version section under a unique temp name and returns its
    /// full path; callers delete it.
    /// </summary>
    private static string WriteInf()
    {
        string inf = Path.Combine(Path.GetTempPath(), $"input{Guid.NewGuid():N}.inf");
        File.WriteAllText(inf, "[Version]\r\nSignature=\"$Windows NT$\"\r\n");
        return inf;
    }

    [Fact]
    public void DisableTakesTheInterfaceAwayAndEnableBringsItBack()
    {
        uint hid = Locate(HidId);

        // A persisted disable drops the interface from the present list, while the all-devices
        // flag still lists it.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Disable_DevNode(hid, PInvoke.CM_DISABLE_PERSIST | PInvoke.CM_DISABLE_UI_NOT_OK));
        Assert.Empty(InterfaceList(null));
        Assert.Equal([HidPath], InterfaceList(null, CM_GET_DEVICE_INTERFACE_LIST_FLAGS.CM_GET_DEVICE_INTERFACE_LIST_ALL_DEVICES));

        // Enabling brings the interface back to the present list.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Enable_DevNode(hid, 0));
        Assert.Equal([HidPath], InterfaceList(null));
    }

    [Fact]
    public void RemovedSubtreeComesBackBySetupOrReenumeration()
    {
        uint hub = Locate(HubId), hid = Locate(HidId);

        // Removing the hub also removes the HID node below it, so a normal lookup of the HID id
        // fails.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Query_And_Remove_SubTree(hub, null, default, NoRestart));
        fixed (char* id = HidId)
        {
            Assert.Equal(CONFIGRET.CR_NO_SUCH_DEVNODE, PInvoke.CM_Locate_DevNode(out _, (PWSTR)id, CM_LOCATE_DEVNODE_FLAGS.CM_LOCATE_DEVNODE_NORMAL));
        }

        // The phantom lookup still finds the removed node and gives the same node number as
        // before.
        Assert.Equal(hid, Locate(HidId, CM_LOCATE_DEVNODE_FLAGS.CM_LOCATE_DEVNODE_PHANTOM));
        // Setting up the hub and then the HID node brings the interface back.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Setup_DevNode(hub, PInvoke.CM_SETUP_DEVNODE_READY));
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Setup_DevNode(hid, PInvoke.CM_SETUP_DEVNODE_READY));
        Assert.Equal([HidPath], InterfaceList(null));

        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Query_And_Remove_SubTree(hub, null, default, NoRestart));
        // An empty id locates the root node; reenumerating it rediscovers the hub, which gets its
        // old node number back.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Reenumerate_DevNode_Ex(Locate(""), 0, 0));
        Assert.Equal(hub, Locate(HubId));
        Assert.Equal([HidPath], InterfaceList(null));
    }

    [Fact]
    public void OpenInterfaceVetoesRemovalAndDisable()
    {
        // The handle stays open until the finally block, and the veto checks below depend on it.
        HANDLE file = Open(HidPath);
        try
        {
            PNP_VETO_TYPE veto;
            // Sized for the id plus its terminating null, which the veto name comparison expects.
            Span<char> name = new char[HidId.Length + 1];

            // With the interface open, removing the hub is vetoed and the veto names the HID id,
            // null included.
            Assert.Equal(CONFIGRET.CR_REMOVE_VETOED, PInvoke.CM_Query_And_Remove_SubTree(Locate(HubId), &veto, name, NoRestart));
            Assert.Equal(PNP_VETO_TYPE.PNP_VetoOutstandingOpen, veto);
            Assert.Equal(HidId + "\0", name.ToString());
            // A disable is vetoed the same way, and the interface stays listed.
            Assert.Equal(CONFIGRET.CR_REMOVE_VETOED, PInvoke.CM_Disable_DevNode(Locate(HidId), PInvoke.CM_DISABLE_PERSIST));
            Assert.Equal([HidPath], InterfaceList(null));
        }
        finally
        {
            PInvoke.CloseHandle(file);
        }
    }

    [Fact]
    public void DriverUpdateNamesTheInfOnTheDevice()
    {
        string inf = WriteInf();
        // Starts true so the later assertion shows the update cleared it.
        BOOL reboot = true;
        byte* buffer = stackalloc byte[512];
        // Counted in bytes: 512 bytes hold up to 256 UTF-16 characters including the null.
        uint size = 512;
        var driverInfPathKey = new DEVPROPKEY { fmtid = new("a8b865dd-2e3d-4094-ad97-e593a70c75d6"), pid = 5 };

        // Forces the minimal INF onto each device matching the hardware id; reboot reports whether
        // a restart is needed.
        Assert.True(PInvoke.UpdateDriverForPlugAndPlayDevices(default, HidHardwareId, inf, UPDATEDRIVERFORPLUGANDPLAYDEVICES_FLAGS.INSTALLFLAG_FORCE, &reboot));
        // The INF is deleted before the checks, and only its file name is compared afterwards.
        File.Delete(inf);

        Assert.False(reboot);
        // Reads the property under driverInfPathKey and expects exactly the INF's file name,
        // without its directory.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Get_DevNode_Property(Locate(HidId), driverInfPathKey, out _, buffer, ref size, 0));
        Assert.Equal(Path.GetFileName(inf), new string((char*)buffer));
    }

    [Fact]
    public void DriverUpdateNeedsAnExistingInfAndAKnownHardwareId()
    {
        string inf = WriteInf();
        const UPDATEDRIVERFORPLUGANDPLAYDEVICES_FLAGS force = UPDATEDRIVERFORPLUGANDPLAYDEVICES_FLAGS.INSTALLFLAG_FORCE;

        // An unknown hardware id fails with ERROR_NO_SUCH_DEVINST; the unchecked cast is needed
        // because that code lies above int.MaxValue.
        Assert.False(PInvoke.UpdateDriverForPlugAndPlayDevices(default, @"HID\VID_0000&PID_0000", inf, force, null));
        Assert.Equal(unchecked((int)WIN32_ERROR.ERROR_NO_SUCH_DEVINST), Marshal.GetLastPInvokeError());
        // Deleting the INF first makes the known id fail with ERROR_FILE_NOT_FOUND instead.
        File.Delete(inf);
        Assert.False(PInvoke.UpdateDriverForPlugAndPlayDevices(default, HidHardwareId, inf, force, null));
        Assert.Equal((int)WIN32_ERROR.ERROR_FILE_NOT_FOUND, Marshal.GetLastPInvokeError());
    }

    [Fact]
    public void HubPortCycleCompletesWithAndWithoutAnOverlapped()
    {
        HANDLE file = Open(HubPath);
        using var hub = new SafeFileHandle(file, ownsHandle: false);
        // Two 32-bit values, the port number 1 and a status field preset to 0xFFFF that the call
        // overwrites; the same buffer is input and output, 8 bytes each way.
        uint* parameters = stackalloc uint[] { 1, 0xFFFF };
        uint returned;
        NativeOverlapped overlapped = default;

        // Synchronous call: returned is 8 and the status field is cleared to 0.
        Assert.True(PInvoke.DeviceIoControl(hub, PInvoke.IOCTL_USB_HUB_CYCLE_PORT, parameters, 8, parameters, 8, &returned, null));
        Assert.Equal(8u, returned);
        Assert.Equal(0u, parameters[1]);
        // With an overlapped structure the byte count pointer is null; GetOverlappedResult waits,
        // as its last argument is true, and reports the 8 bytes.
        Assert.True(PInvoke.DeviceIoControl(hub, PInvoke.IOCTL_USB_HUB_CYCLE_PORT, parameters, 8, parameters, 8, null, &overlapped));
        Assert.True(PInvoke.GetOverlappedResult(hub, overlapped, out uint transferred, true));
        Assert.Equal(8u, transferred);

        // Cycling the port leaves the HID interface present.
        Assert.Equal([HidPath], InterfaceList(null));
        // The wrapper does not own the handle, so it is closed here explicitly.
        Assert.True(PInvoke.CloseHandle(file));
    }

    [Fact]
    public void PortCycleNeedsAHubHandleAndAnOccupiedPort()
    {
        HANDLE hubFile = Open(HubPath), hidFile = Open(HidPath);
        using var hub = new SafeFileHandle(hubFile, ownsHandle: false);
        using var hid = new SafeFileHandle(hidFile, ownsHandle: false);
        uint* parameters = stackalloc uint[] { 2, 0 };

        // Port 2 fails on the hub handle with ERROR_INVALID_PARAMETER.
        Assert.False(PInvoke.DeviceIoControl(hub, PInvoke.IOCTL_USB_HUB_CYCLE_PORT, parameters, 8, parameters, 8, null, null));
        Assert.Equal((int)WIN32_ERROR.ERROR_INVALID_PARAMETER, Marshal.GetLastPInvokeError());
        parameters[0] = 1;
        // The port number accepted by the hub still fails on the HID handle, giving
        // ERROR_INVALID_FUNCTION.
        Assert.False(PInvoke.DeviceIoControl(hid, PInvoke.IOCTL_USB_HUB_CYCLE_PORT, parameters, 8, parameters, 8, null, null));
        Assert.Equal((int)WIN32_ERROR.ERROR_INVALID_FUNCTION, Marshal.GetLastPInvokeError());

        Assert.True(PInvoke.CloseHandle(hubFile));
        Assert.True(PInvoke.CloseHandle(hidFile));
        // Closing the hub handle a second time fails with ERROR_INVALID_HANDLE.
        Assert.False(PInvoke.CloseHandle(hubFile));
        Assert.Equal((int)WIN32_ERROR.ERROR_INVALID_HANDLE, Marshal.GetLastPInvokeError());
    }
}
