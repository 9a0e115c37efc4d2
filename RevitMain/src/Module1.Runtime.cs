using System.Runtime.InteropServices;

// The C runtime start-up state and functions of the mixed-mode module.
// Only the start-up code in Module1.cs reads them; they are declared, not rebuilt.
internal partial class Module1
{
    internal static uint la;
    internal static bool shutdownComplete;
    internal static bool j6;
    internal static bool nativeRuntimeStarted;
    internal static bool kc;
    internal static NativeFlag k6;
    internal static int moduleReferenceCount;
    internal static ulong nativeStackASize;
    internal static unsafe delegate*<void>* nativeStackABase;
    internal static unsafe delegate*<void>* nativeStackATop;

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void a(delegate*<void> p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void a(long p0, uint p1, long p2);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void a(object p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void a3();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static object ah();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ag();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void aj();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void @as();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void t();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void w();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static bool aw();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static bool av();
}

// The type whose module the start-up code resolves native method tokens in.
internal class LoaderAnchor
{
}
