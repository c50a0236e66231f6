/*
 * Checks window-based device notifications: a background thread registers a window class, creates
 * a window, registers it for HID interface events and pumps messages, while the test thread
 * disables and re-enables the HID device and takes the events the window procedure queued. The
 * second test checks a creation refused from WM_CREATE and the errors for a duplicate class and an
 * unknown window. Registration and the loop share one thread because a window's messages are
 * delivered only to the thread that created it.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Windows.Win32;
using Windows.Win32.Devices.DeviceAndDriverInstallation;
using Windows.Win32.Foundation;
using Windows.Win32.UI.WindowsAndMessaging;
using Xunit;
using static Program.Tests.DeviceTests;

namespace Program.Tests;

public unsafe class DeviceChangeWindowTests
{
    private const uint DbtDevtypDeviceInterface = 5;
    private static readonly TimeSpan Limit = TimeSpan.FromSeconds(10);

    /// <summary>
    /// Registers a class for the given procedure under this process's module and returns its atom,
    /// which is zero when registration fails, as for a name that already exists.
    /// </summary>
    private static ushort Register(string name, WNDPROC procedure)
    {
        using FreeLibrarySafeHandle instance = PInvoke.GetModuleHandle(null!);
        fixed (char* className = name)
        {
            return PInvoke.RegisterClassEx(new WNDCLASSEXW
            {
                cbSize = (uint)Marshal.SizeOf<WNDCLASSEXW>(),
                lpfnWndProc = procedure,
                hInstance = (HINSTANCE)instance.DangerousGetHandle(),
                lpszClassName = (PCWSTR)className,
            });
        }
    }

    /// <summary>
    /// Creates a zero-sized window with no style, parent or menu; the result is null when the class
    /// procedure refuses creation.
    /// </summary>
    private static HWND Create(string className) => PInvoke.CreateWindowEx(0, className, "", 0, 0, 0, 0, 0, default, null!, null!, null);

    /// <summary>
    /// Disabling then enabling the HID node takes its interface away and brings it back, which
    /// yields one removal and one arrival event.
    /// </summary>
    private static void DisableAndEnableHid()
    {
        uint hid = Locate(HidId);
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Disable_DevNode(hid, PInvoke.CM_DISABLE_PERSIST | PInvoke.CM_DISABLE_UI_NOT_OK));
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Enable_DevNode(hid, 0));
    }

    [Fact]
    public void WindowHearsRemovalAndArrivalUntilUnregistered()
    {
        var events = new BlockingCollection<(nuint Event, string Path)>();
        bool created = false;
        WNDPROC procedure = (hwnd, message, wParam, lParam) =>
        {
            // Records that WM_CREATE reached the procedure during CreateWindowEx, which the loop
            // thread checks right after creation.
            created |= message == PInvoke.WM_CREATE;
            // lParam is read as a broadcast header whose second 32-bit field is the device type;
            // it is dereferenced only once the message is known to be WM_DEVICECHANGE.
            uint* broadcast = (uint*)(nint)lParam;
            if (message == PInvoke.WM_DEVICECHANGE && broadcast[1] == DbtDevtypDeviceInterface)
            {
                // The interface path starts at byte 28, after the size, type and reserved fields
                // of 4 bytes each and the 16-byte class GUID.
                events.Add((wParam, new string((char*)((byte*)broadcast + 28))));
            }

            return PInvoke.DefWindowProc(hwnd, message, wParam, lParam);
        };
        var ready = new BlockingCollection<(HWND, UnregisterDeviceNotificationSafeHandle)>();
        Exception? failure = null;
        var loop = new Thread(() =>
        {
            try
            {
                Assert.NotEqual(0, Register("DeviceChangeWindow", procedure));
                HWND window = Create("DeviceChangeWindow");
                Assert.True(created && !window.IsNull);
                // Builds a 32-byte interface filter: size at offset 0, device type at 4 and the
                // HID class GUID at 12.
                byte* filter = stackalloc byte[32];
                ((uint*)filter)[0] = 32;
                ((uint*)filter)[1] = DbtDevtypDeviceInterface;
                PInvoke.HidD_GetHidGuid(out *(Guid*)(filter + 12));
                // The window handle is wrapped without ownership only to match the registration
                // call's parameter.
                using var recipient = new SafeFileHandle(window, ownsHandle: false);
                // Hands the window and the registration to the test thread, which waits on this
                // collection.
                ready.Add((window, PInvoke.RegisterDeviceNotification(recipient, filter, REGISTER_NOTIFICATION_FLAGS.DEVICE_NOTIFY_WINDOW_HANDLE)));

                int result;
                // GetMessage returns zero for WM_QUIT, ending the loop, and -1 on error, which
                // fails the assertion.
                while ((result = PInvoke.GetMessage(out MSG message, default, 0, 0).Value) != 0)
                {
                    Assert.NotEqual(-1, result);
                    PInvoke.TranslateMessage(message);
                    PInvoke.DispatchMessage(message);
                }
            }
            catch (Exception e)
            {
                // The caught exception is kept for the test thread, which shows it if setup never
                // arrives and asserts it is null at the end.
                failure = e;
            }
        })
        { IsBackground = true };
        loop.Start();
        // Waits up to ten seconds for setup; on timeout the message carries any exception the loop
        // thread caught.
        Assert.True(ready.TryTake(out var setUp, Limit), failure?.ToString());
        (HWND window, UnregisterDeviceNotificationSafeHandle notification) = setUp;
        Assert.False(notification.IsInvalid);

        DisableAndEnableHid();

        // Removal must come before arrival, and each wait is bounded by Limit.
        Assert.True(events.TryTake(out var removal, Limit));
        Assert.True(events.TryTake(out var arrival, Limit));
        Assert.Equal((PInvoke.DBT_DEVICEREMOVECOMPLETE, HidPath), removal);
        Assert.Equal((PInvoke.DBT_DEVICEARRIVAL, HidPath), arrival);

        // After unregistering, a second disable and enable must queue nothing, which Assert.Empty
        // checks once the loop has ended.
        notification.Dispose();
        DisableAndEnableHid();
        // Posting WM_QUIT makes GetMessage return zero, so the thread ends and Join succeeds.
        Assert.True(PInvoke.PostMessage(window, PInvoke.WM_QUIT, default, default));
        Assert.True(loop.Join(Limit));
        Assert.Null(failure);
        Assert.Empty(events);
        // Keeps the delegate alive to this point, since native code holds only a function pointer
        // to it.
        GC.KeepAlive(procedure);
    }

    [Fact]
    public void RefusedCreationGivesNullAndUnknownWindowOrClassFails()
    {
        // Returning -1 from WM_CREATE makes CreateWindowEx fail and return null.
        WNDPROC refuse = (hwnd, message, wParam, lParam) => message == PInvoke.WM_CREATE ? (LRESULT)(-1) : PInvoke.DefWindowProc(hwnd, message, wParam, lParam);
        Assert.NotEqual(0, Register("RefusingWindow", refuse));

        Assert.True(Create("RefusingWindow").IsNull);
        // Class names compare without case, so the lowercase name is a duplicate and registration
        // returns zero.
        Assert.Equal(0, Register("refusingwindow", refuse));
        Assert.Equal((int)WIN32_ERROR.ERROR_CLASS_ALREADY_EXISTS, Marshal.GetLastPInvokeError());
        // For a handle value the test expects to name no window, GetMessage returns -1 and sets
        // ERROR_INVALID_WINDOW_HANDLE.
        Assert.Equal(-1, PInvoke.GetMessage(out _, (HWND)0x7FFF0000, 0, 0).Value);
        Assert.Equal((int)WIN32_ERROR.ERROR_INVALID_WINDOW_HANDLE, Marshal.GetLastPInvokeError());
        GC.KeepAlive(refuse);
    }
}
