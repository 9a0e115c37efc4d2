/*
 * Turns managed strings into native buffers and frees those buffers later. HGlobalStringMarshaler
 * copies a string into unmanaged memory and writes its address to the caller. NativeStringHandle
 * releases a native buffer through Module1. marshal_context disposes every IDisposable entry in
 * its cleanup list when it is itself disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr
{
    namespace interop
    {
        unsafe class NativeStringHandle : context_node_base, IDisposable
        {
            void Managed_Free()
            {
                Unmanaged_Free();
            }

            unsafe void Unmanaged_Free()
            {
                Module1.FreeBuffer(_ptr);
                System.GC.KeepAlive(this);
            }

            unsafe sbyte* _ptr;

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                // Frees the buffer whether disposing is true or false.
                Unmanaged_Free();
            }

            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        };

        unsafe class HGlobalStringMarshaler : context_node_base, IDisposable
        {
            void Managed_Free()
            {
                Unmanaged_Free();
            }

            void Unmanaged_Free()
            {
                // Clearing _ip after the free makes later calls do nothing, so repeated Dispose
                // calls free the memory only once.
                if (_ip != System.IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_ip);
                    _ip = System.IntPtr.Zero;
                }
                System.GC.KeepAlive(this);
            }

            IntPtr _ip;

            public HGlobalStringMarshaler(char** _to_object, string _from_object)
            {
                // StringToHGlobalUni copies the string as null-terminated UTF-16; the address
                // written to *_to_object stays valid until this marshaler frees it.
                _ip = Marshal.StringToHGlobalUni(_from_object);
                *(void**)_to_object = _ip.ToPointer();
                System.GC.KeepAlive(this);
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                Unmanaged_Free();
            }

            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        };

        class marshal_context : IDisposable
        {
            void Managed_Free()
            {
                // The as-cast skips entries that are not IDisposable.
                foreach (var op in _clean_up_list)
                {
                    (op as IDisposable)?.Dispose();
                }
                System.GC.KeepAlive(this);
            }

            internal readonly System.Collections.Generic.LinkedList<object> _clean_up_list = new LinkedList<object>();

            protected virtual void Dispose(bool disposing)
            {
                // With disposing false nothing is freed, so only an explicit Dispose processes the
                // cleanup list.
                if (disposing)
                {
                    Managed_Free();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        };

        class context_node_base
        {
            public static bool _Needs_Context = true;
        };


    } // namespace interop
} // namespace msclr
