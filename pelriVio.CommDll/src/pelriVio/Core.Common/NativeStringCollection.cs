/*
 * Enumerable view over a native string container. Each GetEnumerator call makes a new
 * NativeStringEnumerator over the same pointer, and the non-generic interface routes through the
 * overridable GetEnumeratorBase.
 */
using pelriVio.CommDll;
using System.Collections.Generic;

namespace pelriVio.Core.Common {
using nativeContainer = NativeInterop.NativeBlock;
public class NativeStringCollection: IEnumerable<string>
{
    public unsafe NativeStringCollection(nativeContainer* container) {
        container_ = container;
    }

    public unsafe IEnumerator<string> GetEnumerator() {
        return new NativeStringEnumerator(container_);
    }

    public virtual System.Collections.IEnumerator GetEnumeratorBase() {
        return GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return this.GetEnumeratorBase();
    }

    private unsafe nativeContainer* container_ = null;
}

}
