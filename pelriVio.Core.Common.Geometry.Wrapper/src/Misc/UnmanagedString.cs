using System;
using System.Runtime.InteropServices;

internal partial class UnmanagedString
{
    private void Release()
    {
        Marshal.FreeHGlobal(handle);
        handle = IntPtr.Zero;
    }
}
