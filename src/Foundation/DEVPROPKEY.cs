/*
 * Names a device property by a format GUID plus a property number.
 */
using System;

namespace Windows.Win32.Foundation
{
    internal struct DEVPROPKEY
    {
        internal Guid fmtid;
        internal uint pid;
    }
}
