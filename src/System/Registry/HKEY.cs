using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Windows.Win32.System.Registry
{
    [DebuggerDisplay("{Value}")]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.213+812e0a20a4.RR")]
    internal readonly unsafe struct HKEY : IEquatable<HKEY>
    {
        internal readonly void* Value;

        internal HKEY(void* value)
        {
            Value = value;
        }

        internal HKEY(nint value) : this((void*)value)
        {
        }

        internal static HKEY Null => default;

        internal bool IsNull => (nuint)Value == 0;

        public static implicit operator void*(HKEY value) => value.Value;

        public static explicit operator HKEY(void* value) => new HKEY(value);

        public static bool operator ==(HKEY left, HKEY right) => (nint)left.Value == (nint)right.Value;

        public static bool operator !=(HKEY left, HKEY right) => !(left == right);

        public bool Equals(HKEY other) => (nint)this.Value == (nint)other.Value;

        public override bool Equals(object? obj) => obj is HKEY other && this.Equals(other);

        public override int GetHashCode() => (int)this.Value;

        public override string ToString() => $"0x{(nuint)this.Value:x}";

        public static implicit operator nint(HKEY value) => new IntPtr(value.Value);

        public static explicit operator HKEY(nint value) => new HKEY(value.ToPointer());

        public static explicit operator HKEY(nuint value) => new HKEY(value.ToPointer());
    }
}
