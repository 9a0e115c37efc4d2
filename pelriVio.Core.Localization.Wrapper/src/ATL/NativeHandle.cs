using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct NativeHandle
  {
    private long data;

    public static unsafe void DelegateToModule(NativeHandle* handle) => Module1.ew(handle);
  }
}
