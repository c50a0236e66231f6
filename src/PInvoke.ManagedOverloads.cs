/*
 * Managed-friendly overloads for native Windows calls that the partial PInvoke class declares
 * elsewhere. Strings, spans and in/out/ref arguments are pinned with fixed so the native overload
 * gets stable pointers, and each string is passed on as PCWSTR or PWSTR. SafeHandle arguments get
 * a reference count for the duration of the call and are released in finally. Native handles that
 * come back are wrapped in safe-handle types. OverloadResolutionPriority(1) makes the compiler
 * prefer the marked overloads over lower-priority candidates that also apply to a call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Threading;
using Windows.Win32.Devices.DeviceAndDriverInstallation;
using Windows.Win32.Devices.Properties;
using Windows.Win32.Foundation;
using Windows.Win32.System.Diagnostics.Debug;
using Windows.Win32.System.Registry;
using Windows.Win32.System.Services;
using Windows.Win32.UI.WindowsAndMessaging;

namespace Windows.Win32;

internal static partial class PInvoke
{
    /// <summary>
    /// Pinning a null string yields a null pointer, so a null machine or database name reaches the
    /// native call as a null PCWSTR rather than failing here. The returned SC_HANDLE is wrapped
    /// with true as the second constructor argument, as the other handle-returning overloads here
    /// do except GetModuleHandle.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe CloseServiceHandleSafeHandle OpenSCManager(string lpMachineName, string lpDatabaseName, uint dwDesiredAccess)
    {
        fixed (char* lpMachineNameLocal = lpMachineName)
        fixed (char* lpDatabaseNameLocal = lpDatabaseName)
        {
            return new(OpenSCManager((PCWSTR)lpMachineNameLocal, (PCWSTR)lpDatabaseNameLocal, dwDesiredAccess), true);
        }
    }

    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe CloseServiceHandleSafeHandle OpenService(SafeHandle hSCManager, string lpServiceName, uint dwDesiredAccess)
    {
        // Set by DangerousAddRef only once the reference is actually taken. This lets finally
        // release exactly what was acquired: a null hSCManager throws before any AddRef, so
        // nothing is released.
        bool hSCManagerAddRef = false;
        try
        {
            fixed (char* lpServiceNameLocal = lpServiceName)
            {
                SC_HANDLE hSCManagerLocal;
                if (hSCManager is not null)
                {
                    // Holding a reference keeps the SafeHandle from being closed by another thread
                    // while the raw SC_HANDLE is in use by the native call.
                    hSCManager.DangerousAddRef(ref hSCManagerAddRef);
                    hSCManagerLocal = (SC_HANDLE)hSCManager.DangerousGetHandle();
                }
                else
                {
                    throw new ArgumentNullException(nameof(hSCManager));
                }

                // The native call runs while both the string and the handle reference are held.
                // The service handle it returns is owned by the new wrapper, independently of
                // hSCManager.
                return new(OpenService(hSCManagerLocal, (PCWSTR)lpServiceNameLocal, dwDesiredAccess), true);
            }
        }
        finally
        {
            if (hSCManagerAddRef)
            {
                hSCManager.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// Follows the same pin, AddRef and release sequence as OpenService, but returns the
    /// WIN32_ERROR from the native call unchanged instead of wrapping a handle.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe WIN32_ERROR RegDeleteValue(SafeHandle hKey, string lpValueName)
    {
        bool hKeyAddRef = false;
        try
        {
            fixed (char* lpValueNameLocal = lpValueName)
            {
                HKEY hKeyLocal;
                if (hKey is not null)
                {
                    hKey.DangerousAddRef(ref hKeyAddRef);
                    hKeyLocal = (HKEY)hKey.DangerousGetHandle();
                }
                else
                {
                    throw new ArgumentNullException(nameof(hKey));
                }

                return RegDeleteValue(hKeyLocal, (PCWSTR)lpValueNameLocal);
            }
        }
        finally
        {
            if (hKeyAddRef)
            {
                hKey.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// Only the value name is pinned here. Type, data and size stay raw pointers that the caller
    /// owns and must keep valid for the call.
    /// </summary>
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe WIN32_ERROR RegQueryValueEx(SafeHandle hKey, string lpValueName, REG_VALUE_TYPE* lpType, byte* lpData, uint* lpcbData)
    {
        bool hKeyAddRef = false;
        try
        {
            fixed (char* lpValueNameLocal = lpValueName)
            {
                HKEY hKeyLocal;
                if (hKey is not null)
                {
                    hKey.DangerousAddRef(ref hKeyAddRef);
                    hKeyLocal = (HKEY)hKey.DangerousGetHandle();
                }
                else
                {
                    throw new ArgumentNullException(nameof(hKey));
                }

                // The reserved parameter of the native overload is always passed as null.
                return RegQueryValueEx(hKeyLocal, (PCWSTR)lpValueNameLocal, null, lpType, lpData, lpcbData);
            }
        }
        finally
        {
            if (hKeyAddRef)
            {
                hKey.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// Byte count comes from the span. A 4-byte span sends 4 as cbData, and an empty span pins to a
    /// null pointer with length 0.
    /// </summary>
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe WIN32_ERROR RegSetValueEx(SafeHandle hKey, string lpValueName, REG_VALUE_TYPE dwType, ReadOnlySpan<byte> lpData)
    {
        bool hKeyAddRef = false;
        try
        {
            // GetPinnableReference on an empty span returns a null reference, so the fixed pointer
            // is null rather than throwing.
            fixed (byte* lpDataLocal = &lpData.GetPinnableReference())
            fixed (char* lpValueNameLocal = lpValueName)
            {
                HKEY hKeyLocal;
                if (hKey is not null)
                {
                    hKey.DangerousAddRef(ref hKeyAddRef);
                    hKeyLocal = (HKEY)hKey.DangerousGetHandle();
                }
                else
                {
                    throw new ArgumentNullException(nameof(hKey));
                }

                // The reserved argument is always 0, and the span length is cast to uint for the
                // size parameter.
                return RegSetValueEx(hKeyLocal, (PCWSTR)lpValueNameLocal, 0, dwType, lpDataLocal, (uint)lpData.Length);
            }
        }
        finally
        {
            if (hKeyAddRef)
            {
                hKey.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// PropertyBufferSize is pinned as a ref, so the native call can read the caller's buffer size
    /// and write a new size back into the same variable. PropertyType is only written through its
    /// pointer.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows6.0.6000")]
    internal static unsafe CONFIGRET CM_Get_DevNode_Property(uint dnDevInst, in DEVPROPKEY PropertyKey, out DEVPROPTYPE PropertyType, byte* PropertyBuffer, ref uint PropertyBufferSize, uint ulFlags)
    {
        fixed (uint* PropertyBufferSizeLocal = &PropertyBufferSize)
        fixed (DEVPROPTYPE* PropertyTypeLocal = &PropertyType)
        fixed (DEVPROPKEY* PropertyKeyLocal = &PropertyKey)
        {
            return CM_Get_DevNode_Property(dnDevInst, PropertyKeyLocal, PropertyTypeLocal, PropertyBuffer, PropertyBufferSizeLocal, ulFlags);
        }
    }

    /// <summary>
    /// The buffer length passed is the span length in chars, not bytes. A span of 200 chars sends
    /// 200.
    /// </summary>
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe CONFIGRET CM_Get_Device_IDW(uint dnDevInst, Span<char> Buffer, uint ulFlags)
    {
        fixed (char* BufferLocal = &Buffer.GetPinnableReference())
        {
            return CM_Get_Device_IDW(dnDevInst, (PWSTR)BufferLocal, (uint)Buffer.Length, ulFlags);
        }
    }

    /// <summary>
    /// The out parameter is pinned and written directly by the native call. Its value is whatever
    /// the native code stores, including on failure codes.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe CONFIGRET CM_Get_Device_ID_Size(out uint pulLen, uint dnDevInst, uint ulFlags)
    {
        fixed (uint* pulLenLocal = &pulLen)
        {
            return CM_Get_Device_ID_Size(pulLenLocal, dnDevInst, ulFlags);
        }
    }

    /// <summary>
    /// Only the interface class GUID is pinned. The device ID and the double-null-terminated output
    /// buffer are raw pointers whose lifetime and size agreement belong to the caller.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe CONFIGRET CM_Get_Device_Interface_List(in Guid InterfaceClassGuid, PWSTR pDeviceID, PZZWSTR Buffer, uint BufferLen, CM_GET_DEVICE_INTERFACE_LIST_FLAGS ulFlags)
    {
        fixed (Guid* InterfaceClassGuidLocal = &InterfaceClassGuid)
        {
            return CM_Get_Device_Interface_List(InterfaceClassGuidLocal, pDeviceID, Buffer, BufferLen, ulFlags);
        }
    }

    /// <summary>
    /// This is usually paired with CM_Get_Device_Interface_List: the length written to pulLen is
    /// meant to size the Buffer passed there.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe CONFIGRET CM_Get_Device_Interface_List_Size(out uint pulLen, in Guid InterfaceClassGuid, PWSTR pDeviceID, CM_GET_DEVICE_INTERFACE_LIST_FLAGS ulFlags)
    {
        fixed (Guid* InterfaceClassGuidLocal = &InterfaceClassGuid)
        fixed (uint* pulLenLocal = &pulLen)
        {
            return CM_Get_Device_Interface_List_Size(pulLenLocal, InterfaceClassGuidLocal, pDeviceID, ulFlags);
        }
    }

    /// <summary>
    /// Four separate fixed statements pin the size, type, key and interface string for the duration
    /// of the single native call. A null pszDeviceInterface becomes a null PCWSTR.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows6.0.6000")]
    internal static unsafe CONFIGRET CM_Get_Device_Interface_Property(string pszDeviceInterface, in DEVPROPKEY PropertyKey, out DEVPROPTYPE PropertyType, byte* PropertyBuffer, ref uint PropertyBufferSize, uint ulFlags)
    {
        fixed (uint* PropertyBufferSizeLocal = &PropertyBufferSize)
        fixed (DEVPROPTYPE* PropertyTypeLocal = &PropertyType)
        fixed (DEVPROPKEY* PropertyKeyLocal = &PropertyKey)
        fixed (char* pszDeviceInterfaceLocal = pszDeviceInterface)
        {
            return CM_Get_Device_Interface_Property((PCWSTR)pszDeviceInterfaceLocal, PropertyKeyLocal, PropertyTypeLocal, PropertyBuffer, PropertyBufferSizeLocal, ulFlags);
        }
    }

    /// <summary>
    /// pdnDevInst is written through a pinned pointer, and pDeviceID is passed through untouched.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe CONFIGRET CM_Locate_DevNode(out uint pdnDevInst, PWSTR pDeviceID, CM_LOCATE_DEVNODE_FLAGS ulFlags)
    {
        fixed (uint* pdnDevInstLocal = &pdnDevInst)
        {
            return CM_Locate_DevNode(pdnDevInstLocal, pDeviceID, ulFlags);
        }
    }

    /// <summary>
    /// Same shape as CM_Locate_DevNode, with the flags as a plain uint and the machine handle
    /// passed as a raw nint.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe CONFIGRET CM_Locate_DevNode_Ex(out uint pdnDevInst, PWSTR pDeviceID, uint ulFlags, nint hMachine)
    {
        fixed (uint* pdnDevInstLocal = &pdnDevInst)
        {
            return CM_Locate_DevNode_Ex(pdnDevInstLocal, pDeviceID, ulFlags, hMachine);
        }
    }

    /// <summary>
    /// The veto name buffer length comes from the span, in chars. pVetoType stays a raw pointer
    /// that may be null when the caller does not want the veto type.
    /// </summary>
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe CONFIGRET CM_Query_And_Remove_SubTree(uint dnAncestor, PNP_VETO_TYPE* pVetoType, Span<char> pszVetoName, uint ulFlags)
    {
        fixed (char* pszVetoNameLocal = &pszVetoName.GetPinnableReference())
        {
            return CM_Query_And_Remove_SubTree(dnAncestor, pVetoType, (PWSTR)pszVetoNameLocal, (uint)pszVetoName.Length, ulFlags);
        }
    }

    /// <summary>
    /// The property size is the byte length of PropertyBuffer. An empty span sends a null pointer
    /// and size 0.
    /// </summary>
    [SupportedOSPlatform("windows6.0.6000")]
    internal static unsafe CONFIGRET CM_Set_DevNode_Property(uint dnDevInst, in DEVPROPKEY PropertyKey, DEVPROPTYPE PropertyType, ReadOnlySpan<byte> PropertyBuffer, uint ulFlags)
    {
        fixed (byte* PropertyBufferLocal = &PropertyBuffer.GetPinnableReference())
        fixed (DEVPROPKEY* PropertyKeyLocal = &PropertyKey)
        {
            return CM_Set_DevNode_Property(dnDevInst, PropertyKeyLocal, PropertyType, PropertyBufferLocal, (uint)PropertyBuffer.Length, ulFlags);
        }
    }

    /// <summary>
    /// Unlike the other overloads here, this one has no SupportedOSPlatform attribute. It only pins
    /// the out Guid so the native call can fill it.
    /// </summary>
    [OverloadResolutionPriority(1)]
    internal static unsafe void HidD_GetHidGuid(out global::System.Guid HidGuid)
    {
        fixed (global::System.Guid* HidGuidLocal = &HidGuid)
        {
            HidD_GetHidGuid(HidGuidLocal);
        }
    }

    /// <summary>
    /// No fixed blocks are needed because every buffer argument is already a raw pointer. Only the
    /// device handle is reference-counted. The NativeOverlapped pointer is passed as is, so its
    /// memory must outlive any pending I/O, not just this call.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe BOOL DeviceIoControl(SafeHandle hDevice, uint dwIoControlCode, void* lpInBuffer, uint nInBufferSize, void* lpOutBuffer, uint nOutBufferSize, uint* lpBytesReturned, NativeOverlapped* lpOverlapped)
    {
        bool hDeviceAddRef = false;
        try
        {
            HANDLE hDeviceLocal;
            if (hDevice is not null)
            {
                hDevice.DangerousAddRef(ref hDeviceAddRef);
                hDeviceLocal = (HANDLE)hDevice.DangerousGetHandle();
            }
            else
            {
                throw new ArgumentNullException(nameof(hDevice));
            }

            return DeviceIoControl(hDeviceLocal, dwIoControlCode, lpInBuffer, nInBufferSize, lpOutBuffer, nOutBufferSize, lpBytesReturned, lpOverlapped);
        }
        finally
        {
            if (hDeviceAddRef)
            {
                hDevice.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// nSize is forwarded exactly as given and is not derived from lpBuffer.Length, so the caller
    /// must keep the two consistent.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe uint FormatMessage(FORMAT_MESSAGE_OPTIONS dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, Span<char> lpBuffer, uint nSize, sbyte** Arguments)
    {
        fixed (char* lpBufferLocal = &lpBuffer.GetPinnableReference())
        {
            return FormatMessage(dwFlags, lpSource, dwMessageId, dwLanguageId, (PWSTR)lpBufferLocal, nSize, Arguments);
        }
    }

    /// <summary>
    /// The wrapper is created with false rather than true. GetModuleHandle does not add a reference
    /// to the module, so the wrapper should not free it.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe FreeLibrarySafeHandle GetModuleHandle(string lpModuleName)
    {
        fixed (char* lpModuleNameLocal = lpModuleName)
        {
            return new(GetModuleHandle((PCWSTR)lpModuleNameLocal), false);
        }
    }

    /// <summary>
    /// lpOverlapped is pinned only for this call. The caller is still responsible for keeping the
    /// original NativeOverlapped at a fixed address for the whole operation.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe BOOL GetOverlappedResult(SafeHandle hFile, in NativeOverlapped lpOverlapped, out uint lpNumberOfBytesTransferred, BOOL bWait)
    {
        bool hFileAddRef = false;
        try
        {
            fixed (uint* lpNumberOfBytesTransferredLocal = &lpNumberOfBytesTransferred)
            fixed (NativeOverlapped* lpOverlappedLocal = &lpOverlapped)
            {
                HANDLE hFileLocal;
                if (hFile is not null)
                {
                    hFile.DangerousAddRef(ref hFileAddRef);
                    hFileLocal = (HANDLE)hFile.DangerousGetHandle();
                }
                else
                {
                    throw new ArgumentNullException(nameof(hFile));
                }

                return GetOverlappedResult(hFileLocal, lpOverlappedLocal, lpNumberOfBytesTransferredLocal, bWait);
            }
        }
        finally
        {
            if (hFileAddRef)
            {
                hFile.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// LoadLibrary adds a module reference, so the result is wrapped with true, in contrast to
    /// GetModuleHandle.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe FreeLibrarySafeHandle LoadLibrary(string lpLibFileName)
    {
        fixed (char* lpLibFileNameLocal = lpLibFileName)
        {
            return new(LoadLibrary((PCWSTR)lpLibFileNameLocal), true);
        }
    }

    /// <summary>
    /// The distinct name is needed because C# cannot overload on return type alone, and a LocalFree
    /// taking an HLOCAL already exists. The value returned by LocalFree is wrapped as is.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static LocalFreeSafeHandle LocalFree_SafeHandle(HLOCAL hMem) => new(LocalFree(hMem), true);

    /// <summary>
    /// The two strings are pinned in the reverse order of their parameters, which has no effect on
    /// the call. bRebootRequired stays a raw pointer the caller may pass as null.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe BOOL UpdateDriverForPlugAndPlayDevices(HWND hwndParent, string HardwareId, string FullInfPath, UPDATEDRIVERFORPLUGANDPLAYDEVICES_FLAGS InstallFlags, BOOL* bRebootRequired)
    {
        fixed (char* FullInfPathLocal = FullInfPath)
        fixed (char* HardwareIdLocal = HardwareId)
        {
            return UpdateDriverForPlugAndPlayDevices(hwndParent, (PCWSTR)HardwareIdLocal, (PCWSTR)FullInfPathLocal, InstallFlags, bRebootRequired);
        }
    }

    /// <summary>
    /// Unlike the other SafeHandle overloads, a null hMenu or hInstance does not throw here. Each
    /// becomes a zero handle so the native call receives no menu or instance.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe HWND CreateWindowEx(WINDOW_EX_STYLE dwExStyle, string lpClassName, string lpWindowName, WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, HWND hWndParent, SafeHandle hMenu, SafeHandle hInstance, void* lpParam)
    {
        // Two independent flags are used so that, if the second AddRef throws, finally releases
        // only the first reference that was actually taken.
        bool hMenuAddRef = false;
        bool hInstanceAddRef = false;
        try
        {
            fixed (char* lpWindowNameLocal = lpWindowName)
            fixed (char* lpClassNameLocal = lpClassName)
            {
                HMENU hMenuLocal;
                if (hMenu is not null)
                {
                    hMenu.DangerousAddRef(ref hMenuAddRef);
                    hMenuLocal = (HMENU)hMenu.DangerousGetHandle();
                }
                else
                {
                    // A zero HMENU is what the native call receives when no menu is supplied.
                    hMenuLocal = (HMENU)new IntPtr(0);
                }

                HINSTANCE hInstanceLocal;
                if (hInstance is not null)
                {
                    hInstance.DangerousAddRef(ref hInstanceAddRef);
                    hInstanceLocal = (HINSTANCE)hInstance.DangerousGetHandle();
                }
                else
                {
                    hInstanceLocal = (HINSTANCE)new IntPtr(0);
                }

                // The returned HWND is not wrapped in a safe handle, so destroying the window is
                // left to the caller.
                return CreateWindowEx(dwExStyle, (PCWSTR)lpClassNameLocal, (PCWSTR)lpWindowNameLocal, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenuLocal, hInstanceLocal, lpParam);
            }
        }
        finally
        {
            if (hMenuAddRef)
            {
                hMenu.DangerousRelease();
            }

            if (hInstanceAddRef)
            {
                hInstance.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// The message is pinned through an in reference, so the caller's MSG is read in place without
    /// a copy being passed.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe LRESULT DispatchMessage(in MSG lpMsg)
    {
        fixed (MSG* lpMsgLocal = &lpMsg)
        {
            return DispatchMessage(lpMsgLocal);
        }
    }

    /// <summary>
    /// The native call fills the pinned out MSG. The BOOL is returned unchanged, so callers decide
    /// how to treat zero and non-zero results.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe BOOL GetMessage(out MSG lpMsg, HWND hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
    {
        fixed (MSG* lpMsgLocal = &lpMsg)
        {
            return GetMessage(lpMsgLocal, hWnd, wMsgFilterMin, wMsgFilterMax);
        }
    }

    /// <summary>
    /// The recipient handle is reference-counted only during registration. The returned
    /// notification handle is wrapped with true and owned separately from hRecipient.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.1.2600")]
    internal static unsafe UnregisterDeviceNotificationSafeHandle RegisterDeviceNotification(SafeHandle hRecipient, void* NotificationFilter, REGISTER_NOTIFICATION_FLAGS Flags)
    {
        bool hRecipientAddRef = false;
        try
        {
            HANDLE hRecipientLocal;
            if (hRecipient is not null)
            {
                hRecipient.DangerousAddRef(ref hRecipientAddRef);
                hRecipientLocal = (HANDLE)hRecipient.DangerousGetHandle();
            }
            else
            {
                throw new ArgumentNullException(nameof(hRecipient));
            }

            return new(RegisterDeviceNotification(hRecipientLocal, NotificationFilter, Flags), true);
        }
        finally
        {
            if (hRecipientAddRef)
            {
                hRecipient.DangerousRelease();
            }
        }
    }

    /// <summary>
    /// Pins the same MSG the caller passes to DispatchMessage, so a message loop can call
    /// GetMessage, TranslateMessage and DispatchMessage on one variable.
    /// </summary>
    [OverloadResolutionPriority(1)]
    [SupportedOSPlatform("windows5.0")]
    internal static unsafe BOOL TranslateMessage(in MSG lpMsg)
    {
        fixed (MSG* lpMsgLocal = &lpMsg)
        {
            return TranslateMessage(lpMsgLocal);
        }
    }
}
