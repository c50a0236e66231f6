/*
 * Tests opening a service through the service control manager with CloseServiceHandleSafeHandle
 * wrappers. After both wrappers are disposed, their raw values no longer work as handles. An
 * unknown service name gives an invalid handle, and a null manager is rejected with an exception.
 */
using System;
using System.Runtime.InteropServices;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.System.Services;
using Xunit;

namespace Program.Tests;

public unsafe class ServiceTests
{
    /// <summary>
    /// Services are opened with desired access 0 throughout, so only getting the handle is checked.
    /// </summary>
    private const uint ManagerAccess = PInvoke.SC_MANAGER_CONNECT | PInvoke.SC_MANAGER_ENUMERATE_SERVICE;

    [Fact]
    public void ManagerOpensServiceAndDisposingClosesBoth()
    {
        CloseServiceHandleSafeHandle manager = PInvoke.OpenSCManager(null!, null!, ManagerAccess);
        CloseServiceHandleSafeHandle service = PInvoke.OpenService(manager, "HidUsb", 0);
        Assert.False(manager.IsInvalid);
        Assert.False(service.IsInvalid);
        // Raw values are kept before disposing so the closed handles can be passed again
        // afterwards.
        nint rawManager = manager.DangerousGetHandle(), rawService = service.DangerousGetHandle();

        // The service is closed before the manager, the reverse of the order they were opened in.
        service.Dispose();
        manager.Dispose();

        fixed (char* name = "HidUsb")
        {
            Assert.Equal(0, (nint)PInvoke.OpenService((SC_HANDLE)rawManager, (PCWSTR)name, 0));
        }

        Assert.Equal((int)WIN32_ERROR.ERROR_INVALID_HANDLE, Marshal.GetLastPInvokeError());
        // Closing the already-closed service handle a second time returns false.
        Assert.False(PInvoke.CloseServiceHandle((SC_HANDLE)rawService));
    }

    [Fact]
    public void UnknownServiceOrNoManagerFails()
    {
        using CloseServiceHandleSafeHandle manager = PInvoke.OpenSCManager(null!, null!, ManagerAccess);

        using CloseServiceHandleSafeHandle service = PInvoke.OpenService(manager, "NoSuchService", 0);

        Assert.True(service.IsInvalid);
        Assert.Equal((int)WIN32_ERROR.ERROR_SERVICE_DOES_NOT_EXIST, Marshal.GetLastPInvokeError());
        // The safe-handle overload checks its argument and throws instead of returning an invalid
        // handle.
        Assert.Throws<ArgumentNullException>(() => PInvoke.OpenService(null!, "HidUsb", 0));
    }
}
