using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native (C++) types whose fields the managed natives (Module1.Natives.cs) read and write.

/// <summary>One technical info of a module type's classification: its number and name.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public unsafe struct TecInfo
{
    internal int id;
    internal char* name;
}

/// <summary>A native attribute description (88 bytes): unit, precision and whether it may be written.</summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
public struct linAttribute
{
    internal int unit;
    internal int precision;
    internal int flags;
}

namespace std
{
    /// <summary>A std::vector&lt;TecInfo&gt;: [first, last).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    public unsafe struct NativeContainer
    {
        internal global::TecInfo* first;
        internal global::TecInfo* last;
        internal global::TecInfo* end;
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal unsafe struct NativeIterator
    {
        internal global::TecInfo* current;
    }

    /// <summary>A std::function&lt;void()&gt; (64 bytes): its call and its state.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    [NativeCppClass]
    internal unsafe struct NativeFunction
    {
        internal delegate*<void*, void> invoke;
        internal void* state;

        public static void Release(NativeFunction* function)
        {
            Module1.ReleaseFunction(function);
        }
    }
}
