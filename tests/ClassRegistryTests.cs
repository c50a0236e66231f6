/*
 * Exercises registry values under the class key of the HID setup class: a multi-string filter list
 * is written, sized, read, compared byte for byte and deleted, and then a too-small read and an
 * empty write are checked. Each test opens the key itself, wraps it in a non-owning SafeFileHandle
 * for the value calls and closes it through the raw key at the end.
 */
using System;
using System.Text;
using Microsoft.Win32.SafeHandles;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.System.Registry;
using Xunit;

namespace Program.Tests;

public unsafe class ClassRegistryTests
{
    private const uint KeyAllAccess = 0xF003F;
    private static readonly Guid HidSetupClass = new("745a17a0-74d3-11d0-b6fe-00a0c90f57da");
    /// <summary>
    /// Two UTF-16 names, each null-terminated, then the extra null that ends a multi-string list:
    /// 23 characters, so 46 bytes.
    /// </summary>
    private static readonly byte[] Filters = Encoding.Unicode.GetBytes("lowfilter\0extrafilter\0\0");

    /// <summary>
    /// SetupDiOpenClassRegKey takes a pointer, so the readonly GUID is copied to a local whose
    /// address can be taken.
    /// </summary>
    private static HKEY OpenClassKey()
    {
        Guid setupClass = HidSetupClass;
        return PInvoke.SetupDiOpenClassRegKey(&setupClass, KeyAllAccess);
    }

    [Fact]
    public void FilterListIsWrittenReadAndDeleted()
    {
        HKEY key = OpenClassKey();
        // ownsHandle false leaves closing to RegCloseKey at the end, so disposing the wrapper does
        // not close the key as well.
        using var handle = new SafeFileHandle(key, ownsHandle: false);
        REG_VALUE_TYPE type;
        uint size = 0;

        Assert.Equal(WIN32_ERROR.ERROR_SUCCESS, PInvoke.RegSetValueEx(handle, "UpperFilters", REG_VALUE_TYPE.REG_MULTI_SZ, Filters));
        // A null data pointer asks only for the type and size, and that size allocates the buffer
        // for the real read.
        Assert.Equal(WIN32_ERROR.ERROR_SUCCESS, PInvoke.RegQueryValueEx(handle, "UpperFilters", &type, null, &size));
        byte[] data = new byte[size];
        fixed (byte* buffer = data)
        {
            Assert.Equal(WIN32_ERROR.ERROR_SUCCESS, PInvoke.RegQueryValueEx(handle, "UpperFilters", &type, buffer, &size));
        }

        Assert.Equal(REG_VALUE_TYPE.REG_MULTI_SZ, type);
        Assert.Equal(Filters, data);
        Assert.Equal(WIN32_ERROR.ERROR_SUCCESS, PInvoke.RegDeleteValue(handle, "UpperFilters"));
        Assert.Equal(WIN32_ERROR.ERROR_FILE_NOT_FOUND, PInvoke.RegQueryValueEx(handle, "UpperFilters", &type, null, &size));
        Assert.Equal(WIN32_ERROR.ERROR_SUCCESS, PInvoke.RegCloseKey(key));
    }

    [Fact]
    public void SmallBufferGivesTheSizeNeededAndEmptySpanWritesNoData()
    {
        HKEY key = OpenClassKey();
        using var handle = new SafeFileHandle(key, ownsHandle: false);
        PInvoke.RegSetValueEx(handle, "LowerFilters", REG_VALUE_TYPE.REG_MULTI_SZ, Filters);
        byte* small = stackalloc byte[2];
        uint size = 2;

        // A 2-byte buffer cannot hold the 46-byte list, so the call gives ERROR_MORE_DATA and
        // writes the needed size back into size.
        Assert.Equal(WIN32_ERROR.ERROR_MORE_DATA, PInvoke.RegQueryValueEx(handle, "LowerFilters", null, small, &size));
        Assert.Equal((uint)Filters.Length, size);

        // Writing an empty span keeps the value but with zero bytes, which the next query reports
        // as size 0.
        Assert.Equal(WIN32_ERROR.ERROR_SUCCESS, PInvoke.RegSetValueEx(handle, "LowerFilters", REG_VALUE_TYPE.REG_MULTI_SZ, ReadOnlySpan<byte>.Empty));
        Assert.Equal(WIN32_ERROR.ERROR_SUCCESS, PInvoke.RegQueryValueEx(handle, "LowerFilters", null, null, &size));
        Assert.Equal(0u, size);
        PInvoke.RegDeleteValue(handle, "LowerFilters");
        PInvoke.RegCloseKey(key);
    }
}
