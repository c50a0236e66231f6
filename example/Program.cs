// Lists the present HID device interfaces and, for each, the interface path and the instance ID
// of its device: the interface's property names the device, which is then located by that ID.
using System;
using Windows.Win32;
using Windows.Win32.Devices.DeviceAndDriverInstallation;
using Windows.Win32.Foundation;

// Reads the interface list in two steps, first its size and then its contents, and splits it on
// nulls. For each path it reads a property into a fixed stack buffer and fetches the device ID the
// same size-then-fill way. Any failing call ends the process.
unsafe
{
    var instanceIdKey = new DEVPROPKEY { fmtid = new Guid("78c34fc8-104a-4aca-9ea4-524d52996e57"), pid = 256 };
    const CM_GET_DEVICE_INTERFACE_LIST_FLAGS present = CM_GET_DEVICE_INTERFACE_LIST_FLAGS.CM_GET_DEVICE_INTERFACE_LIST_PRESENT;

    PInvoke.HidD_GetHidGuid(out Guid hid);
    Check(PInvoke.CM_Get_Device_Interface_List_Size(out uint length, hid, default, present));
    // The length is counted in characters, so the array holds the whole null-separated list.
    char[] list = new char[length];
    fixed (char* listLocal = list)
    {
        Check(PInvoke.CM_Get_Device_Interface_List(hid, default, (PZZWSTR)listLocal, length, present));
    }

    char* id = stackalloc char[512];
    foreach (string path in new string(list).Split('\0', StringSplitOptions.RemoveEmptyEntries))
    {
        // The size is reset on each pass because the call writes back the byte count it used; 512
        // characters gives 1024 bytes.
        uint size = 512 * sizeof(char);
        Check(PInvoke.CM_Get_Device_Interface_Property(path, instanceIdKey, out _, (byte*)id, ref size, 0));
        Check(PInvoke.CM_Locate_DevNode(out uint node, (PWSTR)id, CM_LOCATE_DEVNODE_FLAGS.CM_LOCATE_DEVNODE_NORMAL));
        Check(PInvoke.CM_Get_Device_ID_Size(out uint idLength, node, 0));
        // The extra character leaves room for the terminating null, which the slice on output
        // drops.
        Span<char> deviceId = new char[idLength + 1];
        Check(PInvoke.CM_Get_Device_IDW(node, deviceId, 0));
        Console.WriteLine(path);
        Console.WriteLine("  " + deviceId[..(int)idLength].ToString());
    }

    // Exits with code 1 instead of throwing, so one failing interface stops the whole listing.
    static void Check(CONFIGRET result)
    {
        if (result != CONFIGRET.CR_SUCCESS)
        {
            Console.Error.WriteLine($"Device lookup failed: {result}");
            Environment.Exit(1);
        }
    }
}
