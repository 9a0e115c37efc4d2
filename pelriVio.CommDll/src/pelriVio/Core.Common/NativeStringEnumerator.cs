using pelriVio.CommDll;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ATL;


namespace pelriVio.Core.Common {
using nativeContainer = NativeInterop.NativeBlock;
using position = NativeInterop.NativeStringIterator;
public partial class NativeStringEnumerator: IEnumerator<string>
{
    public unsafe NativeStringEnumerator(nativeContainer* container) {
        container_ = container;
        position* _mem = (position*)Module1.@new(8);
        if (_mem != null) {
            iterator_ = Module1.StringListBegin(container, _mem);
        }
        else {
            iterator_ = null;
        }
        current_ = null;
    }

    private unsafe void FreeIterator() {
        Module1.delete(iterator_, 8);
        iterator_ = null;
        GC.KeepAlive(this);
    }

    public virtual string Current {
        get {
            return current_;
        }
    }

    object System.Collections.IEnumerator.Current {
        get {
            return Current;
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing) {
            FreeIterator();
        }

    }

    public void Dispose() {

        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    private unsafe nativeContainer* container_ = null;
    
    private unsafe position* iterator_ = null;

    private string current_ = null;
}

}
