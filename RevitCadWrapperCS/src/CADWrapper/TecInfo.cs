/*
 * Wraps a pointer to a native TecInfo, and equality, == and hashing all follow that pointer, so
 * two wrappers over the same native object compare equal.
 */
using System;
using System.Runtime.InteropServices;

namespace pelriVio.CadWrapper
{
    public partial class TecInfo : IEquatable<TecInfo>
    {
        public unsafe TecInfo(global::TecInfo* pimpl)
        {
            pimpl_ = pimpl;
        }

        unsafe public string SerializationKey
        {
            get
            {
                // For TecName "Pump" and ID 12 this yields "#Pump:12".
                var result = $"#{TecName}:{ID}";
                GC.KeepAlive(this);
                return result;
            }
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as TecInfo);
        }

        unsafe public virtual bool Equals(TecInfo other)
        {
            return (other != null && (other.pimpl_ == pimpl_));
        }

        unsafe public override int GetHashCode()
        {
            // Casts the pointer to int, so wrappers that are equal always share a hash.
            return (int)pimpl_;
        }


        public static bool operator !=(TecInfo a, TecInfo b)
        {
            return !(a == b);
        }

        public static bool operator ==(TecInfo a, TecInfo b)
        {
            // Casting to object keeps these null checks from calling this operator recursively;
            // both null gives true, one null gives false.
            if ((object)a != null)
                return a.Equals(b);

            if ((object)b != null)
                return false;

            return true;
        }

        unsafe private readonly global::TecInfo* pimpl_;
    }
}
