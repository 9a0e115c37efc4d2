using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque native records of the module's C runtime start-up code.

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeRefBox
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeLink
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeSession
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeCallbackArgs
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct NativeFlag
{
    private byte data;

    public static bool operator ==(NativeFlag left, NativeFlag right) => left.data == right.data;

    public static bool operator !=(NativeFlag left, NativeFlag right) => left.data != right.data;
}
