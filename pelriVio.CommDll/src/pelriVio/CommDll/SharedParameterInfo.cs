/*
 * Owns a private copy of native shared parameter info, plus two managed values given at
 * construction. The constructor copies the caller's record into a 112-byte native block.
 * Description reads a native string from the start of that block, and Dispose destroys and frees
 * it. There is no finalizer, so the block is released only through Dispose.
 */
using pelriVio.CommDll;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;

using ATL;

namespace pelriVio.CommDll {
public class SharedParameterInfo: IDisposable
{
    public unsafe SharedParameterInfo(sharedParamInfo* impl, bool obsolete, int? defaultLevelOfInformation)
    {
        sharedParamInfo* _mem = (sharedParamInfo*)Module1.@new(112);
        bool _constructed = false;
        sharedParamInfo* _ptr = null;

        // If the copy throws, _constructed stays false and finally frees the raw block; if
        // allocation returned null, pimpl_ stays null.
        try {
            if (_mem != null) {
                _ptr = Module1.CopySharedParamInfo(_mem, impl);
            }
            _constructed = true;
        }
        finally {
            if (!_constructed) {
                Module1.delete(_mem, 112);
            }
        }

        pimpl_ = _ptr;
        obsolete_ = obsolete;
        defaultLevelOfInformation_ = defaultLevelOfInformation;
        GC.KeepAlive(this);
    }

    private unsafe void DestroyImpl()
    {
        sharedParamInfo* _ptr = pimpl_;

        // The null check and the reset of pimpl_ let Dispose run twice without freeing the block
        // again.
        if (_ptr != null) {
            Module1.DestroySharedParamInfo(_ptr);
            Module1.delete(_ptr, 112);
            pimpl_ = null;
        }

        GC.KeepAlive(this);
    }

    public unsafe string Description {
        get {
            // Treats the block's start as a CStringW and copies its characters into a new managed
            // string.
            var __ret = new string(Module1.CStringGetString((CStringW*)pimpl_));
            GC.KeepAlive(this);
            return __ret;
        }
    }

    public bool Obsolete {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return obsolete_;
        }
    }

    public int? DefaultLevelOfInformation {
        get {
            return defaultLevelOfInformation_;
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing) {
            DestroyImpl();
        }

    }

    public void Dispose() {

        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }


    private unsafe sharedParamInfo* pimpl_ = null;
    
    private bool obsolete_;
    private int? defaultLevelOfInformation_;
}

}
