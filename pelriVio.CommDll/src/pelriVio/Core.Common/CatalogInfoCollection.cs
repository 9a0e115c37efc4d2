/*
 * Enumerable view over a native catalog list. Every GetEnumerator call builds a fresh
 * CatalogInfoEnumerator on the same list pointer, and the non-generic path goes through the
 * virtual GetEnumeratorBase.
 */
using pelriVio.CommDll;
using System.Collections.Generic;

namespace pelriVio.Core.Common {
using nativeList = NativeCatalogList;
public class CatalogInfoCollection: IEnumerable<CatalogInfo>
{
    public unsafe CatalogInfoCollection(nativeList* list) {
        list_ = list;
    }

    public unsafe IEnumerator<CatalogInfo> GetEnumerator() {
        return new CatalogInfoEnumerator(list_);
    }

    public virtual System.Collections.IEnumerator GetEnumeratorBase() {
        return GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return this.GetEnumeratorBase();
    }

    private unsafe nativeList* list_ = null;
}

}
