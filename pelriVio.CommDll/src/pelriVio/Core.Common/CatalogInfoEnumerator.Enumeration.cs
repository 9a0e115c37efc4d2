using pelriVio.CommDll;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace pelriVio.Core.Common {
public partial class CatalogInfoEnumerator
{
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool MoveNext() {
        if (pos_ == null) {
            pos_ = (__POSITION**)Module1.@new(8);
            *pos_ = Module1.GetHeadPosition(list_);
        }
        if (*pos_ == null) {
            return false;
        }
        current_ = new CatalogInfo(Module1.GetNext(list_, pos_));
        return true;
    }

    public unsafe void Reset() {
        if (pos_ != null) {
            *pos_ = Module1.GetHeadPosition(list_);
        }
        current_ = null;
    }
}

}
