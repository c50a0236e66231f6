using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Windows.Win32.Foundation
{
    [DebuggerDisplay("{Value}")]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.213+812e0a20a4.RR")]
    internal readonly unsafe struct HLOCAL : IEquatable<HLOCAL>
    {
        internal readonly void* Value;

        internal HLOCAL(void* value)
        {
            Value = value;
        }

        internal HLOCAL(nint value) : this((void*)value)
        {
        }

        internal static HLOCAL Null => default;

        internal bool IsNull => (nuint)Value == 0;

        public static implicit operator void*(HLOCAL value) => value.Value;

        public static explicit operator HLOCAL(void* value) => new HLOCAL(value);

        public static bool operator ==(HLOCAL left, HLOCAL right) => (nint)left.Value == (nint)right.Value;

        public static bool operator !=(HLOCAL left, HLOCAL right) => !(left == right);

        public bool Equals(HLOCAL other) => (nint)this.Value == (nint)other.Value;

        public override bool Equals(object? obj) => obj is HLOCAL other && this.Equals(other);

        public override int GetHashCode() => (int)this.Value;

        public override string ToString() => $"0x{(nuint)this.Value:x}";

        public static implicit operator nint(HLOCAL value) => new IntPtr(value.Value);

        public static explicit operator HLOCAL(nint value) => new HLOCAL(value.ToPointer());

        public static explicit operator HLOCAL(nuint value) => new HLOCAL(value.ToPointer());
    }
}
