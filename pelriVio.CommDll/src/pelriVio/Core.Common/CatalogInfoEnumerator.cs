/*
 * Enumerator over a native catalog list that keeps the list pointer, a native position slot and
 * the current CatalogInfo. Current returns the cached object without touching native memory.
 */
using pelriVio.CommDll;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ATL;


namespace pelriVio.Core.Common {
using nativeList = NativeCatalogList;
using position = __POSITION;
public partial class CatalogInfoEnumerator: IEnumerator<CatalogInfo>
{
    public unsafe CatalogInfoEnumerator(nativeList* list) {
        list_ = list;
    }

    /// <summary>
    /// Deletes the 8-byte position slot and clears pos_, so later calls pass null instead of the
    /// freed pointer.
    /// </summary>
    private unsafe void FreePosition() {
        { Module1.delete( pos_, 8); pos_ = null; GC.KeepAlive(this); }
    }

    public virtual CatalogInfo Current {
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
            FreePosition();
        }

    }

    public void Dispose() {

        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    private unsafe nativeList* list_ = null;
    
    private unsafe position** pos_ = null;

    private CatalogInfo current_ = null;
}

}
