/*
 * Provides disposable owners for native memory and a list that disposes its items together.
 * UnmanagedString copies a string into unmanaged memory and hands the caller a pointer into it,
 * while DisposableList disposes each IDisposable it holds on explicit Dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal class DisposableBase
{
    public static bool IsEnabled = true;
}

internal class NativeBuffer : DisposableBase, IDisposable
{
    private unsafe sbyte* buffer;

    ~NativeBuffer()
    {
        Dispose(false);
    }

    private unsafe void Release()
    {
        Module1.OperatorDelete(buffer);
        GC.KeepAlive(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        Release();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

internal partial class UnmanagedString : DisposableBase, IDisposable
{
    private IntPtr handle;

    public unsafe UnmanagedString(char** result, string text)
    {
        // StringToHGlobalUni copies text as null-terminated UTF-16, and a null text yields a null
        // pointer; the caller's pointer aliases handle, so keep this object alive while using it,
        // since its finalizer runs Release.
        handle = Marshal.StringToHGlobalUni(text);
        *result = (char*)handle.ToPointer();
        GC.KeepAlive(this);
    }

    ~UnmanagedString()
    {
        Dispose(false);
    }

    protected virtual void Dispose(bool disposing)
    {
        Release();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

internal class DisposableList : IDisposable
{
    internal readonly LinkedList<object> items = new LinkedList<object>();

    private void DisposeItems()
    {
        // Items are disposed in list order and non-disposable ones skipped; the list is not
        // cleared, so a second Dispose disposes them again.
        foreach (object item in items) {
            if (item is IDisposable disposable)
                disposable.Dispose();
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            DisposeItems();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
