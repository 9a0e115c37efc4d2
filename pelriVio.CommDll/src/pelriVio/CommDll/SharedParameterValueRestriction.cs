/*
 * Owns a private 64-byte copy of a native value restriction and exposes which kind it is.
 * Construction, teardown and Dispose follow the same copy-then-free pattern as
 * SharedParameterInfo.
 */
using pelriVio.CommDll;
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;

namespace pelriVio.CommDll {
public class SharedParameterValueRestriction: IDisposable
{


    public unsafe SharedParameterValueRestriction(linCadValueRestriction* impl)
    {
        linCadValueRestriction* _mem = (linCadValueRestriction*)Module1.@new(64);
        bool _constructed = false;
        linCadValueRestriction* _ptr = null;

        // A throwing copy leaves _constructed false, so finally deletes the 64-byte block before
        // the exception escapes.
        try {
            if (_mem != null) {
                _ptr = Module1.CopyCadValueRestriction(_mem, impl);
            }
            _constructed = true;
        }
        finally {
            if (!_constructed) {
                Module1.delete(_mem, 64);
            }
        }

        pimpl_ = _ptr;
        GC.KeepAlive(this);
    }


    public unsafe CadValueRestriction RestrictionType {
        get {
            // Reads the first 4 bytes of the block; a stored 2, for example, yields
            // PatternRestriction, and values outside 0 to 3 pass through as unnamed enum values.
            return ((CadValueRestriction)(*((int*)(pimpl_))));
        }
    }

    private unsafe void DestroyImpl()
    {
        linCadValueRestriction* _ptr = pimpl_;

        if (_ptr != null) {
            Module1.DestroyCadValueRestriction(_ptr);
            Module1.delete(_ptr, 64);
            pimpl_ = null;
        }

        GC.KeepAlive(this);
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


    private unsafe linCadValueRestriction* pimpl_ = null;
}

}
