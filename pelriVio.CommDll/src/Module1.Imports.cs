using System.Runtime.InteropServices;

using ATL;

// Native functions of the mixed-mode module that only its own internals reach.
internal partial class Module1
{
    [DllImport("pelriVio.CommDll.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void me(OpaqueHandle* p0);
}
