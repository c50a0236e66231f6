/*
 * Native security settings record: its byte length, a descriptor pointer and a handle inheritance
 * flag.
 */
using Windows.Win32.Foundation;

namespace Windows.Win32.Security
{
    internal unsafe struct SECURITY_ATTRIBUTES
    {
        internal uint nLength;
        internal void* lpSecurityDescriptor;
        internal BOOL bInheritHandle;
    }
}
