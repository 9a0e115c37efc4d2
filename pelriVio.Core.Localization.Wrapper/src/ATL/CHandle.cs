/*
 * An 8-byte native C++ class layout whose Destroy hands the given pointer to
 * Module1.DestroyHandle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct CHandle
  {
    private long data;

    public static unsafe void Destroy(CHandle* handle) => Module1.DestroyHandle(handle);
  }
}
