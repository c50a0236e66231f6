/*
 * Declares Win32 constants and platform-invoke entry points in one static partial class, so other
 * partial declarations of the class can add members. The imports come from ADVAPI32 (service
 * manager and registry), CFGMGR32 (device nodes), GDI32, HID, KERNEL32 (handles, files, IOCTLs,
 * libraries, error text), newdev, SETUPAPI and USER32 (window classes, message loop, device
 * notifications). Each import searches only System32 and binds to its exact name, using the W
 * entry point where text is involved. Handles come back in pairs of calls: OpenSCManager and
 * OpenService close with CloseServiceHandle, CreateFile with CloseHandle, LoadLibrary with
 * FreeLibrary, RegisterDeviceNotification with UnregisterDeviceNotification, and
 * SetupDiOpenClassRegKey with RegCloseKey.
 */
namespace Windows.Win32
{
    /// <summary>
    ///  Contains methods invoked using platform invoke.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.213+812e0a20a4.RR")]
    internal static partial class PInvoke
    {
        /// <summary>
        /// Bit flag for the ulFlags argument of CM_Disable_DevNode. It asks for the disable to
        /// persist, so the device stays disabled after a restart of the system instead of coming
        /// back on the next boot. The CM_ flags are single bits meant to be ORed together. For
        /// example, CM_DISABLE_PERSIST | CM_DISABLE_UI_NOT_OK gives 0x08 | 0x04 = 0x0C.
        /// CM_Disable_DevNode reports its outcome as a CONFIGRET return value rather than through
        /// the thread's last error, which is why its import does not set SetLastError.
        /// </summary>
        internal const uint CM_DISABLE_PERSIST = 0x00000008U;
        /// <summary>
        /// Bit flag for CM_Disable_DevNode that forbids user interface during the disable. If a
        /// component vetoes the operation, the call fails with a CONFIGRET code instead of
        /// prompting the user. It can be combined with CM_DISABLE_PERSIST. Taken alone, it leaves
        /// the persist bit clear, so the device is expected to be enabled again on a later boot
        /// unless CM_Enable_DevNode or another disable changes that first.
        /// </summary>
        internal const uint CM_DISABLE_UI_NOT_OK = 0x00000004U;
        /// <summary>
        /// Flag for the ulFlags argument of CM_Query_And_Remove_SubTree, asking that the removed
        /// device node and its children are not started again automatically afterwards. A later
        /// CM_Setup_DevNode with CM_SETUP_DEVNODE_READY, or CM_Reenumerate_DevNode_Ex on a parent,
        /// is the way back to a running device. When the removal is vetoed, the call returns a
        /// failing CONFIGRET. If pVetoType and pszVetoName are supplied, they receive the veto kind
        /// and the vetoing component's name. ulNameLength must give pszVetoName's capacity in
        /// characters, not bytes.
        /// </summary>
        internal const uint CM_REMOVE_NO_RESTART = 0x00000002U;
        /// <summary>
        /// ulFlags value for CM_Setup_DevNode that asks the configuration manager to bring a device
        /// node that was removed or left with a problem back to a started state. Because the value
        /// is zero, it is the same as passing no flags at all. It adds nothing when ORed into other
        /// flags, and a bitwise AND test against it is always zero, so its presence can only be
        /// checked by comparing the whole argument for equality. Like the other CM_ calls,
        /// CM_Setup_DevNode reports its result as a CONFIGRET rather than through the last-error
        /// value.
        /// </summary>
        internal const uint CM_SETUP_DEVNODE_READY = 0x00000000U;
        /// <summary>
        /// wParam code carried by WM_DEVICECHANGE when a device or device interface has arrived and
        /// is ready to use. For this event, lParam points to a DEV_BROADCAST_HDR whose device-type
        /// field tells which larger broadcast structure follows. Only that field should be read
        /// before the type is checked. Worked case: a message with Msg 0x0219 and wParam 0x8000 is
        /// an arrival. Interface-class arrivals reach a window only after
        /// RegisterDeviceNotification has registered that window's handle as a recipient with a
        /// matching filter.
        /// </summary>
        internal const uint DBT_DEVICEARRIVAL = 0x8000U;
        /// <summary>
        /// wParam code carried by WM_DEVICECHANGE after a device or interface has been removed. It
        /// is delivered together with an lParam that points to a DEV_BROADCAST_HDR, as with
        /// arrival. By the time it arrives the device is gone, so handles such as one opened
        /// through CreateFile on that interface path can only be closed, not used. Worked case: Msg
        /// 0x0219 with wParam 0x8004 is a completed removal. Any other wParam, such as query or
        /// pending notices, matches neither this nor DBT_DEVICEARRIVAL.
        /// </summary>
        internal const uint DBT_DEVICEREMOVECOMPLETE = 0x8004U;
        /// <summary>
        /// Control code passed to DeviceIoControl on a handle to a USB hub, opened with CreateFile,
        /// to power-cycle one downstream port so that its device is torn down and enumerated again.
        /// The value follows the CTL_CODE layout of device type &lt;&lt; 16 | access &lt;&lt; 14 |
        /// function &lt;&lt; 2 | method. Here 0x00220444 splits into device type 0x22, access 0,
        /// function 0x111 and method 0, which means buffered I/O. The input buffer names the port
        /// by connection index, and DeviceIoControl returns FALSE with the last error set on
        /// failure.
        /// </summary>
        internal const uint IOCTL_USB_HUB_CYCLE_PORT = 0x00220444U;
        /// <summary>
        /// Upper bound of a classic Windows path in UTF-16 characters, counting the terminating
        /// null. That leaves 259 usable characters, and a wide-character buffer of this length
        /// takes 520 bytes. Sizes passed to the CM_ and FormatMessage imports above are character
        /// counts, so this value goes into those length arguments unchanged, not multiplied by two.
        /// Device interface paths and device IDs can be longer than this. For those strings the
        /// size-query calls, such as CM_Get_Device_ID_Size and CM_Get_Device_Interface_List_Size,
        /// report the length that is actually needed.
        /// </summary>
        internal const uint MAX_PATH = 260U;
        /// <summary>
        /// Access right for the dwDesiredAccess argument of OpenSCManager that allows connecting to
        /// the service control manager at all. Requesting only this right is enough to obtain a
        /// manager handle, which OpenService then takes as its hSCManager argument. OpenSCManager
        /// returns a null handle when access is denied and records the reason in the last error,
        /// because its import sets SetLastError. The returned handle must later be released with
        /// CloseServiceHandle, the same call that releases handles from OpenService.
        /// </summary>
        internal const uint SC_MANAGER_CONNECT = 0x0001U;
        /// <summary>
        /// Access right for OpenSCManager that allows enumerating the installed services. It is a
        /// separate bit from SC_MANAGER_CONNECT, and the two are ORed when both are needed: 0x0001
        /// | 0x0004 = 0x0005. Asking for more rights than the caller holds makes the whole open
        /// fail rather than returning a handle with fewer rights. Requesting only the bits that are
        /// actually used keeps the call working for callers with limited privileges.
        /// </summary>
        internal const uint SC_MANAGER_ENUMERATE_SERVICE = 0x0004U;
        /// <summary>
        /// Flag for uninstalling an OEM INF package that forces its removal even while installed
        /// devices still reference it. Without this bit the removal is refused in that situation.
        /// It is a single bit with value 1, so it combines with other flags by OR. Forcing the
        /// removal leaves any such devices without a driver package to reinstall from, so a later
        /// UpdateDriverForPlugAndPlayDevices call needs a full INF path that still exists.
        /// </summary>
        internal const uint SUOI_FORCEDELETE = 0x00000001U;
        /// <summary>
        /// Message sent to a window procedure while CreateWindowEx is still running, before that
        /// call returns the new HWND. Any state the procedure reads while handling it must
        /// therefore be in place before CreateWindowEx is called, and the handle variable the
        /// caller assigns from the return value is not yet set. The lpParam passed to
        /// CreateWindowEx reaches this message through the CREATESTRUCT pointed to by lParam.
        /// Returning -1 from the handler makes CreateWindowEx fail and return a null HWND, with its
        /// last error available because that import sets SetLastError.
        /// </summary>
        internal const uint WM_CREATE = 0x0001U;
        /// <summary>
        /// Message through which the system reports device and hardware-configuration changes to a
        /// window. wParam holds an event code such as DBT_DEVICEARRIVAL or
        /// DBT_DEVICEREMOVECOMPLETE. The window procedure only receives it while the thread that
        /// created the window is inside a call such as GetMessage, so that thread must keep pumping
        /// messages. Handing unhandled codes to DefWindowProc gives them the default answer. Worked
        /// case: wParam 0x8004 selects the removal branch, and lParam is read as a
        /// DEV_BROADCAST_HDR pointer.
        /// </summary>
        internal const uint WM_DEVICECHANGE = 0x0219U;
        /// <summary>
        /// Message that ends a GetMessage loop. When GetMessage retrieves it, the call returns
        /// zero, while other messages return nonzero and failure returns -1. Because -1 is also
        /// nonzero when read as a BOOL, a loop that tests only for nonzero keeps running on
        /// failure, and only a zero result stops it. WM_QUIT is never handed to a window procedure.
        /// Posting it with PostMessage to a window owned by the looping thread puts it in that
        /// thread's queue, after which TranslateMessage and DispatchMessage are no longer called.
        /// </summary>
        internal const uint WM_QUIT = 0x0012U;

        /// <inheritdoc cref="global::Windows.Win32.Foundation.Apis.CloseServiceHandle(Windows.Win32.System.Services.SC_HANDLE)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("ADVAPI32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL CloseServiceHandle(global::Windows.Win32.System.Services.SC_HANDLE hSCObject);

        /// <inheritdoc cref="global::Windows.Win32.System.Services.Apis.OpenSCManager(global::Windows.Win32.Foundation.PCWSTR, global::Windows.Win32.Foundation.PCWSTR, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("ADVAPI32.dll", EntryPoint = "OpenSCManagerW", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.System.Services.SC_HANDLE OpenSCManager(global::Windows.Win32.Foundation.PCWSTR lpMachineName, global::Windows.Win32.Foundation.PCWSTR lpDatabaseName, uint dwDesiredAccess);

        /// <inheritdoc cref="global::Windows.Win32.System.Services.Apis.OpenService(Windows.Win32.System.Services.SC_HANDLE, Windows.Win32.Foundation.PCWSTR, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("ADVAPI32.dll", EntryPoint = "OpenServiceW", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.System.Services.SC_HANDLE OpenService(global::Windows.Win32.System.Services.SC_HANDLE hSCManager, global::Windows.Win32.Foundation.PCWSTR lpServiceName, uint dwDesiredAccess);

        /// <inheritdoc cref="global::Windows.Win32.System.Registry.Apis.RegCloseKey(Windows.Win32.System.Registry.HKEY)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("ADVAPI32.dll", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.WIN32_ERROR RegCloseKey(global::Windows.Win32.System.Registry.HKEY hKey);

        /// <inheritdoc cref="global::Windows.Win32.System.Registry.Apis.RegDeleteValue(Windows.Win32.System.Registry.HKEY, Windows.Win32.Foundation.PCWSTR)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("ADVAPI32.dll", EntryPoint = "RegDeleteValueW", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.WIN32_ERROR RegDeleteValue(global::Windows.Win32.System.Registry.HKEY hKey, global::Windows.Win32.Foundation.PCWSTR lpValueName);

        /// <inheritdoc cref="global::Windows.Win32.System.Registry.Apis.RegQueryValueEx(Windows.Win32.System.Registry.HKEY, Windows.Win32.Foundation.PCWSTR, uint*, Windows.Win32.System.Registry.REG_VALUE_TYPE*, byte*, uint*)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("ADVAPI32.dll", EntryPoint = "RegQueryValueExW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.WIN32_ERROR RegQueryValueEx(global::Windows.Win32.System.Registry.HKEY hKey, global::Windows.Win32.Foundation.PCWSTR lpValueName, [global::System.Runtime.InteropServices.Optional] uint* lpReserved, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.System.Registry.REG_VALUE_TYPE* lpType, [global::System.Runtime.InteropServices.Optional] byte* lpData, [global::System.Runtime.InteropServices.Optional] uint* lpcbData);

        /// <inheritdoc cref="global::Windows.Win32.System.Registry.Apis.RegSetValueEx(Windows.Win32.System.Registry.HKEY, Windows.Win32.Foundation.PCWSTR, uint, Windows.Win32.System.Registry.REG_VALUE_TYPE, byte*, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("ADVAPI32.dll", EntryPoint = "RegSetValueExW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.WIN32_ERROR RegSetValueEx(global::Windows.Win32.System.Registry.HKEY hKey, global::Windows.Win32.Foundation.PCWSTR lpValueName, uint Reserved, global::Windows.Win32.System.Registry.REG_VALUE_TYPE dwType, [global::System.Runtime.InteropServices.Optional] byte* lpData, uint cbData);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Disable_DevNode(uint, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Disable_DevNode(uint dnDevInst, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Enable_DevNode(uint, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Enable_DevNode(uint dnDevInst, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Get_DevNode_Property(uint, Windows.Win32.Foundation.DEVPROPKEY*, Windows.Win32.Devices.Properties.DEVPROPTYPE*, byte*, uint*, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.0.6000")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", EntryPoint = "CM_Get_DevNode_PropertyW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Get_DevNode_Property(uint dnDevInst, global::Windows.Win32.Foundation.DEVPROPKEY* PropertyKey, global::Windows.Win32.Devices.Properties.DEVPROPTYPE* PropertyType, [global::System.Runtime.InteropServices.Optional] byte* PropertyBuffer, uint* PropertyBufferSize, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Get_Device_ID(uint, Windows.Win32.Foundation.PWSTR, uint, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Get_Device_IDW(uint dnDevInst, global::Windows.Win32.Foundation.PWSTR Buffer, uint BufferLen, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Get_Device_ID_Size(uint*, uint, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Get_Device_ID_Size(uint* pulLen, uint dnDevInst, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Get_Device_Interface_List(global::System.Guid*, Windows.Win32.Foundation.PWSTR, Windows.Win32.Foundation.PZZWSTR, uint, Windows.Win32.Devices.DeviceAndDriverInstallation.CM_GET_DEVICE_INTERFACE_LIST_FLAGS)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", EntryPoint = "CM_Get_Device_Interface_ListW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Get_Device_Interface_List(global::System.Guid* InterfaceClassGuid, global::Windows.Win32.Foundation.PWSTR pDeviceID, global::Windows.Win32.Foundation.PZZWSTR Buffer, uint BufferLen, global::Windows.Win32.Devices.DeviceAndDriverInstallation.CM_GET_DEVICE_INTERFACE_LIST_FLAGS ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Get_Device_Interface_List_Size(uint*, global::System.Guid*, Windows.Win32.Foundation.PWSTR, Windows.Win32.Devices.DeviceAndDriverInstallation.CM_GET_DEVICE_INTERFACE_LIST_FLAGS)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", EntryPoint = "CM_Get_Device_Interface_List_SizeW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Get_Device_Interface_List_Size(uint* pulLen, global::System.Guid* InterfaceClassGuid, global::Windows.Win32.Foundation.PWSTR pDeviceID, global::Windows.Win32.Devices.DeviceAndDriverInstallation.CM_GET_DEVICE_INTERFACE_LIST_FLAGS ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Get_Device_Interface_Property(Windows.Win32.Foundation.PCWSTR, Windows.Win32.Foundation.DEVPROPKEY*, Windows.Win32.Devices.Properties.DEVPROPTYPE*, byte*, uint*, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.0.6000")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", EntryPoint = "CM_Get_Device_Interface_PropertyW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Get_Device_Interface_Property(global::Windows.Win32.Foundation.PCWSTR pszDeviceInterface, global::Windows.Win32.Foundation.DEVPROPKEY* PropertyKey, global::Windows.Win32.Devices.Properties.DEVPROPTYPE* PropertyType, [global::System.Runtime.InteropServices.Optional] byte* PropertyBuffer, uint* PropertyBufferSize, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Locate_DevNode(uint*, Windows.Win32.Foundation.PWSTR, Windows.Win32.Devices.DeviceAndDriverInstallation.CM_LOCATE_DEVNODE_FLAGS)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", EntryPoint = "CM_Locate_DevNodeW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Locate_DevNode(uint* pdnDevInst, global::Windows.Win32.Foundation.PWSTR pDeviceID, global::Windows.Win32.Devices.DeviceAndDriverInstallation.CM_LOCATE_DEVNODE_FLAGS ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Locate_DevNode_Ex(uint*, Windows.Win32.Foundation.PWSTR, uint, HANDLE)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", EntryPoint = "CM_Locate_DevNode_ExW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Locate_DevNode_Ex(uint* pdnDevInst, global::Windows.Win32.Foundation.PWSTR pDeviceID, uint ulFlags, nint hMachine);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Query_And_Remove_SubTree(uint, Windows.Win32.Devices.DeviceAndDriverInstallation.PNP_VETO_TYPE*, Windows.Win32.Foundation.PWSTR, uint, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", EntryPoint = "CM_Query_And_Remove_SubTreeW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Query_And_Remove_SubTree(uint dnAncestor, [global::System.Runtime.InteropServices.Optional] Windows.Win32.Devices.DeviceAndDriverInstallation.PNP_VETO_TYPE* pVetoType, Windows.Win32.Foundation.PWSTR pszVetoName, uint ulNameLength, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Reenumerate_DevNode_Ex(uint, uint, HANDLE)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Reenumerate_DevNode_Ex(uint dnDevInst, uint ulFlags, nint hMachine);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Set_DevNode_Property(uint, Windows.Win32.Foundation.DEVPROPKEY*, Windows.Win32.Devices.Properties.DEVPROPTYPE, byte*, uint, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.0.6000")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", EntryPoint = "CM_Set_DevNode_PropertyW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Set_DevNode_Property(uint dnDevInst, global::Windows.Win32.Foundation.DEVPROPKEY* PropertyKey, global::Windows.Win32.Devices.Properties.DEVPROPTYPE PropertyType, [global::System.Runtime.InteropServices.Optional] byte* PropertyBuffer, uint PropertyBufferSize, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.CM_Setup_DevNode(uint, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("CFGMGR32.dll", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Devices.DeviceAndDriverInstallation.CONFIGRET CM_Setup_DevNode(uint dnDevInst, uint ulFlags);

        /// <inheritdoc cref="global::Windows.Win32.Graphics.Gdi.Apis.DeleteObject(Windows.Win32.Graphics.Gdi.HGDIOBJ)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("GDI32.dll", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL DeleteObject(global::Windows.Win32.Graphics.Gdi.HGDIOBJ ho);

        /// <inheritdoc cref="global::Windows.Win32.Devices.HumanInterfaceDevice.Apis.HidD_GetHidGuid(System.Guid*)" />
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("HID.dll", ExactSpelling = true)]
        internal static extern unsafe void HidD_GetHidGuid(global::System.Guid* HidGuid);

        /// <inheritdoc cref="global::Windows.Win32.Foundation.Apis.CloseHandle(Windows.Win32.Foundation.HANDLE)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL CloseHandle(global::Windows.Win32.Foundation.HANDLE hObject);

        /// <inheritdoc cref="global::Windows.Win32.Storage.FileSystem.Apis.CreateFile(Windows.Win32.Foundation.PCWSTR, uint, Windows.Win32.Storage.FileSystem.FILE_SHARE_MODE, Windows.Win32.Security.SECURITY_ATTRIBUTES*, Windows.Win32.Storage.FileSystem.FILE_CREATION_DISPOSITION, Windows.Win32.Storage.FileSystem.FILE_FLAGS_AND_ATTRIBUTES, Windows.Win32.Foundation.HANDLE)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "CreateFileW", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.HANDLE CreateFile(global::Windows.Win32.Foundation.PCWSTR lpFileName, uint dwDesiredAccess, global::Windows.Win32.Storage.FileSystem.FILE_SHARE_MODE dwShareMode, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Security.SECURITY_ATTRIBUTES* lpSecurityAttributes, global::Windows.Win32.Storage.FileSystem.FILE_CREATION_DISPOSITION dwCreationDisposition, global::Windows.Win32.Storage.FileSystem.FILE_FLAGS_AND_ATTRIBUTES dwFlagsAndAttributes, global::Windows.Win32.Foundation.HANDLE hTemplateFile);

        /// <inheritdoc cref="global::Windows.Win32.Foundation.Apis.FreeLibrary(Windows.Win32.Foundation.HMODULE)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL FreeLibrary(global::Windows.Win32.Foundation.HMODULE hLibModule);

        /// <inheritdoc cref="global::Windows.Win32.System.IO.Apis.DeviceIoControl(Windows.Win32.Foundation.HANDLE, uint, void*, uint, void*, uint, uint*, System.Threading.NativeOverlapped*)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL DeviceIoControl(global::Windows.Win32.Foundation.HANDLE hDevice, uint dwIoControlCode, [global::System.Runtime.InteropServices.Optional] void* lpInBuffer, uint nInBufferSize, [global::System.Runtime.InteropServices.Optional] void* lpOutBuffer, uint nOutBufferSize, [global::System.Runtime.InteropServices.Optional] uint* lpBytesReturned, [global::System.Runtime.InteropServices.Optional] global::System.Threading.NativeOverlapped* lpOverlapped);

        /// <inheritdoc cref="global::Windows.Win32.System.Diagnostics.Debug.Apis.FormatMessage(Windows.Win32.System.Diagnostics.Debug.FORMAT_MESSAGE_OPTIONS, void*, uint, uint, Windows.Win32.Foundation.PWSTR, uint, byte**)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "FormatMessageW", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe uint FormatMessage(global::Windows.Win32.System.Diagnostics.Debug.FORMAT_MESSAGE_OPTIONS dwFlags, [global::System.Runtime.InteropServices.Optional] void* lpSource, uint dwMessageId, uint dwLanguageId, global::Windows.Win32.Foundation.PWSTR lpBuffer, uint nSize, [global::System.Runtime.InteropServices.Optional] sbyte** Arguments);

        /// <inheritdoc cref="global::Windows.Win32.System.LibraryLoader.Apis.GetModuleHandle(Windows.Win32.Foundation.PCWSTR)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GetModuleHandleW", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.HMODULE GetModuleHandle(global::Windows.Win32.Foundation.PCWSTR lpModuleName);

        /// <inheritdoc cref="global::Windows.Win32.System.IO.Apis.GetOverlappedResult(Windows.Win32.Foundation.HANDLE, System.Threading.NativeOverlapped*, uint*, Windows.Win32.Foundation.BOOL)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL GetOverlappedResult(global::Windows.Win32.Foundation.HANDLE hFile, global::System.Threading.NativeOverlapped* lpOverlapped, uint* lpNumberOfBytesTransferred, global::Windows.Win32.Foundation.BOOL bWait);

        /// <inheritdoc cref="global::Windows.Win32.System.LibraryLoader.Apis.GetProcAddress(Windows.Win32.Foundation.HMODULE, Windows.Win32.Foundation.PCSTR)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.FARPROC GetProcAddress(global::Windows.Win32.Foundation.HMODULE hModule, global::Windows.Win32.Foundation.PCSTR lpProcName);

        /// <inheritdoc cref="global::Windows.Win32.System.LibraryLoader.Apis.LoadLibrary(Windows.Win32.Foundation.PCWSTR)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.HMODULE LoadLibrary(global::Windows.Win32.Foundation.PCWSTR lpLibFileName);

        /// <inheritdoc cref="global::Windows.Win32.System.Memory.Apis.LocalFree(Windows.Win32.Foundation.HLOCAL)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.HLOCAL LocalFree(global::Windows.Win32.Foundation.HLOCAL hMem);

        /// <inheritdoc cref="global::Windows.Win32.Foundation.Apis.SetLastError(Windows.Win32.Foundation.WIN32_ERROR)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern void SetLastError(global::Windows.Win32.Foundation.WIN32_ERROR dwErrCode);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.UpdateDriverForPlugAndPlayDevices(Windows.Win32.Foundation.HWND, Windows.Win32.Foundation.PCWSTR, Windows.Win32.Foundation.PCWSTR, Windows.Win32.Devices.DeviceAndDriverInstallation.UPDATEDRIVERFORPLUGANDPLAYDEVICES_FLAGS, Windows.Win32.Foundation.BOOL*)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("newdev.dll", EntryPoint = "UpdateDriverForPlugAndPlayDevicesW", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL UpdateDriverForPlugAndPlayDevices(global::Windows.Win32.Foundation.HWND hwndParent, global::Windows.Win32.Foundation.PCWSTR HardwareId, global::Windows.Win32.Foundation.PCWSTR FullInfPath, global::Windows.Win32.Devices.DeviceAndDriverInstallation.UPDATEDRIVERFORPLUGANDPLAYDEVICES_FLAGS InstallFlags, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.BOOL* bRebootRequired);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.SetupDiDestroyDeviceInfoList(Windows.Win32.Devices.DeviceAndDriverInstallation.HDEVINFO)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("SETUPAPI.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL SetupDiDestroyDeviceInfoList(global::Windows.Win32.Devices.DeviceAndDriverInstallation.HDEVINFO DeviceInfoSet);

        /// <inheritdoc cref="global::Windows.Win32.Devices.DeviceAndDriverInstallation.Apis.SetupDiOpenClassRegKey(System.Guid*, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("SETUPAPI.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.System.Registry.HKEY SetupDiOpenClassRegKey([global::System.Runtime.InteropServices.Optional] global::System.Guid* ClassGuid, uint samDesired);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.DestroyMenu(Windows.Win32.UI.WindowsAndMessaging.HMENU)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL DestroyMenu(global::Windows.Win32.UI.WindowsAndMessaging.HMENU hMenu);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.CreateWindowEx(Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE, Windows.Win32.Foundation.PCWSTR, Windows.Win32.Foundation.PCWSTR, Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE, int, int, int, int, Windows.Win32.Foundation.HWND, Windows.Win32.UI.WindowsAndMessaging.HMENU, Windows.Win32.Foundation.HINSTANCE, void*)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", EntryPoint = "CreateWindowExW", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.HWND CreateWindowEx(global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle, global::Windows.Win32.Foundation.PCWSTR lpClassName, global::Windows.Win32.Foundation.PCWSTR lpWindowName, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, global::Windows.Win32.Foundation.HWND hWndParent, global::Windows.Win32.UI.WindowsAndMessaging.HMENU hMenu, global::Windows.Win32.Foundation.HINSTANCE hInstance, [global::System.Runtime.InteropServices.Optional] void* lpParam);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.DefWindowProc(Windows.Win32.Foundation.HWND, uint, Windows.Win32.Foundation.WPARAM, Windows.Win32.Foundation.LPARAM)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", EntryPoint = "DefWindowProcW", ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.LRESULT DefWindowProc(global::Windows.Win32.Foundation.HWND hWnd, uint Msg, global::Windows.Win32.Foundation.WPARAM wParam, global::Windows.Win32.Foundation.LPARAM lParam);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.DispatchMessage(Windows.Win32.UI.WindowsAndMessaging.MSG*)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", EntryPoint = "DispatchMessageW", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.LRESULT DispatchMessage(global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.GetMessage(Windows.Win32.UI.WindowsAndMessaging.MSG*, Windows.Win32.Foundation.HWND, uint, uint)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", EntryPoint = "GetMessageW", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL GetMessage(global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg, global::Windows.Win32.Foundation.HWND hWnd, uint wMsgFilterMin, uint wMsgFilterMax);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.PostMessage(Windows.Win32.Foundation.HWND, uint, Windows.Win32.Foundation.WPARAM, Windows.Win32.Foundation.LPARAM)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", EntryPoint = "PostMessageW", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL PostMessage(global::Windows.Win32.Foundation.HWND hWnd, uint Msg, global::Windows.Win32.Foundation.WPARAM wParam, global::Windows.Win32.Foundation.LPARAM lParam);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.DestroyIcon(Windows.Win32.UI.WindowsAndMessaging.HICON)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL DestroyIcon(global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.DestroyCursor(Windows.Win32.UI.WindowsAndMessaging.HCURSOR)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL DestroyCursor(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR hCursor);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.RegisterClassEx(Windows.Win32.UI.WindowsAndMessaging.WNDCLASSEXW)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", EntryPoint = "RegisterClassExW", SetLastError = true, ExactSpelling = true)]
        internal static extern ushort RegisterClassEx(in global::Windows.Win32.UI.WindowsAndMessaging.WNDCLASSEXW param0);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.UnregisterDeviceNotification(Windows.Win32.UI.WindowsAndMessaging.HDEVNOTIFY)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", SetLastError = true, ExactSpelling = true)]
        internal static extern global::Windows.Win32.Foundation.BOOL UnregisterDeviceNotification(global::Windows.Win32.UI.WindowsAndMessaging.HDEVNOTIFY Handle);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.RegisterDeviceNotification(Windows.Win32.Foundation.HANDLE, void*, Windows.Win32.UI.WindowsAndMessaging.REGISTER_NOTIFICATION_FLAGS)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.1.2600")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", EntryPoint = "RegisterDeviceNotificationW", SetLastError = true, ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.UI.WindowsAndMessaging.HDEVNOTIFY RegisterDeviceNotification(global::Windows.Win32.Foundation.HANDLE hRecipient, void* NotificationFilter, global::Windows.Win32.UI.WindowsAndMessaging.REGISTER_NOTIFICATION_FLAGS Flags);

        /// <inheritdoc cref="global::Windows.Win32.UI.WindowsAndMessaging.Apis.TranslateMessage(Windows.Win32.UI.WindowsAndMessaging.MSG*)" />
        [global::System.Runtime.Versioning.SupportedOSPlatform("windows5.0")]
        [global::System.Runtime.InteropServices.DefaultDllImportSearchPaths(global::System.Runtime.InteropServices.DllImportSearchPath.System32)]
        [global::System.Runtime.InteropServices.DllImport("USER32.dll", ExactSpelling = true)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL TranslateMessage(global::Windows.Win32.UI.WindowsAndMessaging.MSG* lpMsg);
    }
}
