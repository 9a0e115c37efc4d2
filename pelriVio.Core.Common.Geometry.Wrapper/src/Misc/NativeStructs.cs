/*
 * Fixed-layout value types with static copy helpers that do nothing when the target pointer is
 * null.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Size = 32 pads the struct to 32 bytes though only one long is declared; the whole value is
/// passed to CopyNativeValue32.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct NativeValue32
{
    private long value;

    public static unsafe void CopyFrom(NativeValue32* target, NativeValue32* source)
    {
        if (target != null)
            Module1.CopyNativeValue32(target, source);
    }
}

internal struct NativeEmptyStruct
{
    public static unsafe void CopyFrom(NativeEmptyStruct* target, NativeEmptyStruct* source)
    {
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeWord
{
    private long value;

    public static unsafe void CopyFrom(NativeWord* target, NativeWord* source)
    {
        if (target != null)
            target->value = source->value;
    }
}
