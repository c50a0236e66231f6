/*
 * Tests FormatMessage turning system error codes into text, both into a caller's stack buffer and
 * into a buffer the call allocates and LocalFree releases. They also test failure with a set last
 * error when a code has no text or the buffer is too short. Each test reads the last error right
 * after the call it checks.
 */
using System;
using System.Runtime.InteropServices;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.System.Diagnostics.Debug;
using Xunit;

// The stand-in's state is one per process: tests that change it must not run beside those that read it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests;

public unsafe class ErrorTextTests
{
    private const FORMAT_MESSAGE_OPTIONS FromSystem = FORMAT_MESSAGE_OPTIONS.FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_OPTIONS.FORMAT_MESSAGE_IGNORE_INSERTS;

    [Fact]
    public void LastErrorTextIsFormattedIntoTheCallersBuffer()
    {
        PInvoke.SetLastError(WIN32_ERROR.ERROR_ACCESS_DENIED);
        uint code = (uint)Marshal.GetLastPInvokeError();
        Span<char> buffer = stackalloc char[256];

        uint length = PInvoke.FormatMessage(FromSystem, null, code, 0, buffer, (uint)buffer.Length, null);

        Assert.Equal((uint)WIN32_ERROR.ERROR_ACCESS_DENIED, code);
        // The returned length excludes the terminating null, so the text ending in CR LF fills
        // indices below length and the null sits at index length.
        Assert.True(length > 2);
        Assert.EndsWith("\r\n", buffer[..(int)length].ToString());
        Assert.Equal('\0', buffer[(int)length]);
    }

    [Fact]
    public void AllocatedTextIsFreedWithLocalFree()
    {
        char* text = null;

        // With ALLOCATE_BUFFER the buffer argument is the address of a pointer that receives the
        // allocated text, hence &text cast to PWSTR.
        uint length = PInvoke.FormatMessage(FromSystem | FORMAT_MESSAGE_OPTIONS.FORMAT_MESSAGE_ALLOCATE_BUFFER, null, (uint)WIN32_ERROR.ERROR_MOD_NOT_FOUND, 0, (PWSTR)(char*)&text, 0, null);

        Assert.True(length > 2);
        Assert.Equal((int)length, new string(text).Length);
        using LocalFreeSafeHandle left = PInvoke.LocalFree_SafeHandle((HLOCAL)text);
        // LocalFree returns null on success, so the wrapped handle is invalid and disposing it
        // releases nothing more.
        Assert.True(left.IsInvalid);
    }

    [Fact]
    public void CodeWithoutTextAndTextThatDoesNotFitFail()
    {
        Span<char> buffer = stackalloc char[8];

        // The code 0x12345 has no system text, and 8 characters cannot hold the access-denied
        // text.
        Assert.Equal(0u, PInvoke.FormatMessage(FromSystem, null, 0x12345, 0, buffer, (uint)buffer.Length, null));
        Assert.Equal((int)WIN32_ERROR.ERROR_MR_MID_NOT_FOUND, Marshal.GetLastPInvokeError());
        Assert.Equal(0u, PInvoke.FormatMessage(FromSystem, null, (uint)WIN32_ERROR.ERROR_ACCESS_DENIED, 0, buffer, (uint)buffer.Length, null));
        Assert.Equal((int)WIN32_ERROR.ERROR_INSUFFICIENT_BUFFER, Marshal.GetLastPInvokeError());
    }
}
