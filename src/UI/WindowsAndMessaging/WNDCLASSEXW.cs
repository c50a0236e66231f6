/*
 * Window class description for registration; cbSize must hold the record's own size, and the
 * tests' Register sets only size, procedure, instance and class name, leaving every other field
 * zero.
 */
using Windows.Win32.Foundation;
using Windows.Win32.Graphics.Gdi;

namespace Windows.Win32.UI.WindowsAndMessaging
{
    internal struct WNDCLASSEXW
    {
        internal uint cbSize;
        internal WNDCLASS_STYLES style;
        internal WNDPROC lpfnWndProc;
        internal int cbClsExtra;
        internal int cbWndExtra;
        internal HINSTANCE hInstance;
        internal HICON hIcon;
        internal HCURSOR hCursor;
        internal HBRUSH hbrBackground;
        internal PCWSTR lpszMenuName;
        internal PCWSTR lpszClassName;
        internal HICON hIconSm;
    }
}
