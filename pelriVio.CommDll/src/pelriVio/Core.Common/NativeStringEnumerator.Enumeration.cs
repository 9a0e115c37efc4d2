using pelriVio.CommDll;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace pelriVio.Core.Common {
public partial class NativeStringEnumerator
{
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool MoveNext() {
        if (Module1.StringListAtEnd(container_, iterator_)) {
            return false;
        }
        current_ = new string(Module1.StringListReadNext(iterator_));
        return true;
    }

    public unsafe void Reset() {
        Module1.StringListBegin(container_, iterator_);
        current_ = null;
    }
}

}
