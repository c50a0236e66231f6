/*
 * Tests loading modules by name and finding procedures in them through FreeLibrarySafeHandle
 * wrappers. A found module gives a non-null GetProcAddress result for an exported name, while
 * unknown modules or procedures give an invalid handle or null, with a matching last error.
 */
using System.Runtime.InteropServices;
using Windows.Win32;
using Windows.Win32.Foundation;
using Xunit;

namespace Program.Tests;

public unsafe class LibraryTests
{
    [Fact]
    public void LoadedLibraryGivesItsProcedures()
    {
        using FreeLibrarySafeHandle library = PInvoke.LoadLibrary("KERNEL32.dll");
        Assert.False(library.IsInvalid);

        // GetProcAddress takes a null-terminated ANSI name; the u8 literal's bytes carry a
        // trailing null, and fixed pins them for the call.
        fixed (byte* name = "FormatMessageW"u8)
        {
            Assert.False(PInvoke.GetProcAddress((HMODULE)library.DangerousGetHandle(), (PCSTR)name).IsNull);
        }
    }

    [Fact]
    public void NameThatDoesNotLoadGivesAnInvalidHandle()
    {
        using FreeLibrarySafeHandle library = PInvoke.LoadLibrary("no-such-library.dll");

        Assert.True(library.IsInvalid);
        Assert.Equal((int)WIN32_ERROR.ERROR_MOD_NOT_FOUND, Marshal.GetLastPInvokeError());
    }

    [Fact]
    public void ModuleHandleOfLoadedModuleFindsOnlyItsOwnProcedures()
    {
        using FreeLibrarySafeHandle program = PInvoke.GetModuleHandle(null!);
        using FreeLibrarySafeHandle module = PInvoke.GetModuleHandle("user32.dll");
        // GetModuleHandle only finds modules already in the process, so this asserts user32.dll is
        // loaded; the null name gives the executable itself.
        Assert.False(program.IsInvalid);
        Assert.False(module.IsInvalid);

        fixed (byte* name = "NoSuchProcedure"u8)
        {
            Assert.True(PInvoke.GetProcAddress((HMODULE)module.DangerousGetHandle(), (PCSTR)name).IsNull);
        }

        // The last error still comes from GetProcAddress, since no other call runs in between.
        Assert.Equal((int)WIN32_ERROR.ERROR_PROC_NOT_FOUND, Marshal.GetLastPInvokeError());
        using FreeLibrarySafeHandle missing = PInvoke.GetModuleHandle("no-such-library.dll");
        Assert.True(missing.IsInvalid);
        Assert.Equal((int)WIN32_ERROR.ERROR_MOD_NOT_FOUND, Marshal.GetLastPInvokeError());
    }
}
