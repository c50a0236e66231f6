/*
 * Registry value types; seven marks a list of null-terminated strings.
 */
namespace Windows.Win32.System.Registry
{
    internal enum REG_VALUE_TYPE : uint
    {
        REG_MULTI_SZ = 7U,
    }
}
