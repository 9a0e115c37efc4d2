/*
 * Exposes a native container of TecInfo items as an IEnumerable. The collection stores only the
 * container pointer. Each enumeration gets a fresh TecInfoEnumerator, which allocates its own
 * native iterator over that container and frees it on Dispose.
 */
using System.Collections;
using System.Collections.Generic;

namespace pelriVio.Core.Common
{
    using pelriVio.CadWrapper;
    unsafe public class TecInfoCollection : IEnumerable<TecInfo>
    {
        private readonly std.NativeContainer* container_;

        public TecInfoCollection(std.NativeContainer* container)
        {
            container_ = container;
        }

        public IEnumerator<TecInfo> GetEnumerator()
        {
            return new TecInfoEnumerator(container_);
        }

        /// <summary>
        /// Non-generic enumeration goes through this virtual method, so overriding it changes what
        /// foreach over IEnumerable yields.
        /// </summary>
        public virtual IEnumerator GetEnumeratorBase()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumeratorBase();
        }
    }

    unsafe public partial class TecInfoEnumerator : IEnumerator<TecInfo>
    {
        public TecInfoEnumerator(std.NativeContainer* container)
        {
            container_ = container;
            std.NativeIterator* buffer = (std.NativeIterator*)Module1.@new(8ul);
            // If the allocation returned null, no iterator is created and iterator_ stays null.
            iterator_ = buffer != null ? Module1.CreateIterator(container, buffer) : null;
            // current_ starts as null, so Current is null before the first element is reached.
            current_ = null;
        }

        private void Iterator_Delete()
        {
            Module1.delete(iterator_, 8ul);
            iterator_ = null;
            System.GC.KeepAlive(this);
        }

        public virtual TecInfo Current
        {
            get
            {
                return current_;
            }
        }

        object IEnumerator.Current => Current;

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only an explicit Dispose frees the iterator; with disposing false it is left
                // alone.
                Iterator_Delete();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private std.NativeContainer* container_;
        private std.NativeIterator* iterator_;
        private TecInfo current_;
    }
}
