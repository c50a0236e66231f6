/*
 * Reads device state through the configuration manager: locating nodes by instance id, reading ids
 * and properties back, and listing HID interfaces with and without a device filter. Locate and
 * InterfaceList are shared with the other test classes, which import them statically, and both
 * fail the running test through Assert when a call does not succeed.
 */
using System;
using System.Text;
using Windows.Win32;
using Windows.Win32.Devices.DeviceAndDriverInstallation;
using Windows.Win32.Devices.Properties;
using Windows.Win32.Foundation;
using Xunit;

namespace Program.Tests;

public unsafe class DeviceTests
{
    internal const string HubId = @"USB\ROOT_HUB30\4&2F1A3B&0&0";
    internal const string HidId = @"HID\VID_1234&PID_5678\7&1C2D3E&0&0000";
    /// <summary>
    /// Interface path of the HidId device; the tests expect it to be the only HID interface
    /// present.
    /// </summary>
    internal const string HidPath = @"\\?\HID#VID_1234&PID_5678#7&1c2d3e&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";
    /// <summary>
    /// Key passed to interface property reads to get the owning device's instance id.
    /// </summary>
    internal static readonly DEVPROPKEY InstanceIdKey = new() { fmtid = new("78c34fc8-104a-4aca-9ea4-524d52996e57"), pid = 256 };

    /// <summary>
    /// Pins the id for the call and returns the node number; flags can add phantom lookup, and an
    /// empty id locates the root elsewhere.
    /// </summary>
    internal static uint Locate(string id, CM_LOCATE_DEVNODE_FLAGS flags = CM_LOCATE_DEVNODE_FLAGS.CM_LOCATE_DEVNODE_NORMAL)
    {
        fixed (char* idLocal = id)
        {
            Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Locate_DevNode(out uint node, (PWSTR)idLocal, flags));
            return node;
        }
    }

    /// <summary>
    /// Lists HID interface paths, optionally only those of one device id, by asking for the size
    /// first and then fetching into a buffer of that length.
    /// </summary>
    internal static string[] InterfaceList(string? device, CM_GET_DEVICE_INTERFACE_LIST_FLAGS flags = CM_GET_DEVICE_INTERFACE_LIST_FLAGS.CM_GET_DEVICE_INTERFACE_LIST_PRESENT)
    {
        PInvoke.HidD_GetHidGuid(out Guid hid);
        // A null device pins as a null pointer, which asks for the interfaces of every device.
        fixed (char* deviceLocal = device)
        {
            // The length is in characters and includes the null that ends the list.
            Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Get_Device_Interface_List_Size(out uint length, hid, (PWSTR)deviceLocal, flags));
            char[] buffer = new char[length];
            fixed (char* list = buffer)
            {
                Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Get_Device_Interface_List(hid, (PWSTR)deviceLocal, (PZZWSTR)list, length, flags));
            }

            // The last character must be null; one path gives path plus two nulls, which splits to
            // that one path, and an empty list is a lone null, which splits to nothing.
            Assert.Equal('\0', buffer[^1]);
            return new string(buffer).Split('\0', StringSplitOptions.RemoveEmptyEntries);
        }
    }

    [Fact]
    public void LocatedNodeGivesItsInstanceIdBack()
    {
        // Lookup ignores case: the lowercase id and the original give the same node.
        uint node = Locate(HidId.ToLowerInvariant());
        fixed (char* id = HidId)
        {
            Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Locate_DevNode_Ex(out uint again, (PWSTR)id, 0, 0));
            Assert.Equal(node, again);
        }

        // The size leaves out the terminating null, so one more character is allocated and the
        // read fills that null too.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Get_Device_ID_Size(out uint length, node, 0));
        Span<char> buffer = new char[length + 1];
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Get_Device_IDW(node, buffer, 0));
        Assert.Equal(HidId + "\0", buffer.ToString());
    }

    [Fact]
    public void UnknownIdOrTooSmallBufferFails()
    {
        fixed (char* id = @"HID\VID_0000&PID_0000\0")
        {
            Assert.Equal(CONFIGRET.CR_NO_SUCH_DEVNODE, PInvoke.CM_Locate_DevNode(out _, (PWSTR)id, CM_LOCATE_DEVNODE_FLAGS.CM_LOCATE_DEVNODE_NORMAL));
        }

        // A buffer exactly the id's length leaves no room for the null and fails with
        // CR_BUFFER_SMALL.
        Assert.Equal(CONFIGRET.CR_BUFFER_SMALL, PInvoke.CM_Get_Device_IDW(Locate(HidId), new char[HidId.Length], 0));
    }

    [Fact]
    public void PropertyIsStoredReadAndDeletedByAnEmptySpan()
    {
        uint node = Locate(HidId);
        // A fresh GUID each run keeps the property from meeting a value left by an earlier run.
        var key = new DEVPROPKEY { fmtid = Guid.NewGuid(), pid = 2 };
        // The string is stored with its null: 12 characters, so 24 bytes.
        byte[] value = Encoding.Unicode.GetBytes("Front panel\0");
        uint size = 0;

        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Set_DevNode_Property(node, key, DEVPROPTYPE.DEVPROP_TYPE_STRING, value, 0));
        // A null buffer with size 0 gives CR_BUFFER_SMALL and sets size to the needed byte count,
        // 24 here.
        Assert.Equal(CONFIGRET.CR_BUFFER_SMALL, PInvoke.CM_Get_DevNode_Property(node, key, out DEVPROPTYPE type, null, ref size, 0));
        byte[] data = new byte[size];
        fixed (byte* buffer = data)
        {
            Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Get_DevNode_Property(node, key, out type, buffer, ref size, 0));
        }

        Assert.Equal(DEVPROPTYPE.DEVPROP_TYPE_STRING, type);
        Assert.Equal(value, data);
        // Setting an empty value deletes the property, so the next read fails with
        // CR_NO_SUCH_VALUE.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Set_DevNode_Property(node, key, type, ReadOnlySpan<byte>.Empty, 0));
        Assert.Equal(CONFIGRET.CR_NO_SUCH_VALUE, PInvoke.CM_Get_DevNode_Property(node, key, out type, null, ref size, 0));
    }

    [Fact]
    public void InterfacePathGivesItsDeviceInstanceId()
    {
        byte* buffer = stackalloc byte[512];
        uint size = 512;

        // The uppercase path still resolves, so interface path lookup ignores case.
        Assert.Equal(CONFIGRET.CR_SUCCESS, PInvoke.CM_Get_Device_Interface_Property(HidPath.ToUpperInvariant(), InstanceIdKey, out DEVPROPTYPE type, buffer, ref size, 0));

        Assert.Equal(DEVPROPTYPE.DEVPROP_TYPE_STRING, type);
        Assert.Equal(HidId, new string((char*)buffer));
        // An interface path that names nothing gives CR_NO_SUCH_DEVICE_INTERFACE.
        Assert.Equal(CONFIGRET.CR_NO_SUCH_DEVICE_INTERFACE, PInvoke.CM_Get_Device_Interface_Property(@"\\?\HID#NONE", InstanceIdKey, out type, buffer, ref size, 0));
    }

    [Fact]
    public void HidInterfaceListHoldsTheHidPathAndADeviceFilterNarrowsIt()
    {
        PInvoke.HidD_GetHidGuid(out Guid hid);
        Assert.Equal(new Guid("4d1e55b2-f16f-11cf-88cb-001111000030"), hid);

        Assert.Equal([HidPath], InterfaceList(null));
        // A lowercase device id narrows to the same path, and the hub id matches no HID interface.
        Assert.Equal([HidPath], InterfaceList(HidId.ToLowerInvariant()));
        Assert.Empty(InterfaceList(HubId));
    }

    [Fact]
    public void ListThatDoesNotFitTheBufferFails()
    {
        PInvoke.HidD_GetHidGuid(out Guid hid);
        char* buffer = stackalloc char[8];

        // Eight characters cannot hold the HID path, which the call reports as CR_BUFFER_SMALL.
        Assert.Equal(CONFIGRET.CR_BUFFER_SMALL, PInvoke.CM_Get_Device_Interface_List(hid, default, (PZZWSTR)buffer, 8, CM_GET_DEVICE_INTERFACE_LIST_FLAGS.CM_GET_DEVICE_INTERFACE_LIST_PRESENT));
    }
}
