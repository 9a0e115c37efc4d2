/*
 * Holds references to non-generic .NET collections and exposes them through copy, assign, swap and
 * cursor or iterator operations in the style of STL/CLR containers. Every copy constructor,
 * CopyFrom and Assign shares the same collection reference instead of copying items, and Swap
 * exchanges references. A started cursor pairs a collection with an enumerator already on its
 * first item, or null when there is none. ListWrapper adds indexed access and iterator creation,
 * treating positions 0 through Count as valid. Disposal leaves the wrapped collection untouched.
 */
using System;
using System.Collections;

/// <summary>
/// Carries no state; its copy constructor has nothing to copy.
/// </summary>
internal class CopyableEmpty
{
    public CopyableEmpty(CopyableEmpty other)
    {
    }

    public CopyableEmpty()
    {
    }
}

internal class EnumerableWrapper : IDisposable
{
    internal IEnumerable source;

    public EnumerableWrapper(IEnumerable enumerable)
    {
        source = enumerable;
    }

    /// <summary>
    /// Shares other's source, so later changes to that sequence are seen through both wrappers.
    /// </summary>
    public EnumerableWrapper(EnumerableWrapper other)
    {
        source = other.source;
    }

    public EnumerableWrapper()
    {
        source = null;
    }

    public EnumerableWrapper CopyFrom(EnumerableWrapper other)
    {
        source = other.source;
        return this;
    }

    /// <summary>
    /// Same effect as CopyFrom, returning this so calls can chain.
    /// </summary>
    public EnumerableWrapper Assign(EnumerableWrapper other)
    {
        source = other.source;
        return this;
    }

    public IEnumerable GetSource()
    {
        return source;
    }

    public IEnumerable Source()
    {
        return source;
    }

    public void CreateCursor(ref EnumerableCursor cursor)
    {
        // The enumerator is advanced once at creation, so the cursor starts on the first item; a
        // null source throws here.
        cursor = new EnumerableCursor(source, source.GetEnumerator());
        GC.KeepAlive(this);
    }

    public void CreateCursorUnstarted(ref EnumerableCursor cursor)
    {
        // Leaves Enumerator null, the same state as a cursor over an empty source, so the two
        // cannot be told apart by Enumerator alone.
        cursor = new EnumerableCursor(source);
    }

    public void Swap(EnumerableWrapper other)
    {
        // Swapping with itself is skipped; otherwise the two wrappers exchange sources, not items.
        if (!ReferenceEquals(this, other)) {
            IEnumerable previous = source;
            source = other.source;
            other.source = previous;
        }
    }

    /// <summary>
    /// Nothing to release: the wrapper does not own source, so the sequence stays usable after
    /// disposal.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

internal class EnumerableCursor
{
    internal IEnumerable Enumerable;
    internal IEnumerator Enumerator;

    public EnumerableCursor(IEnumerable enumerable, IEnumerator enumerator)
    {
        Enumerable = enumerable;
        Enumerator = enumerator;
        // MoveNext is called here, so Enumerator is left on the first element, readable through
        // Current, or set to null when the sequence is empty.
        if (!Enumerator.MoveNext())
            Enumerator = null;
    }

    public EnumerableCursor(IEnumerable enumerable)
    {
        Enumerable = enumerable;
        Enumerator = null;
    }
}

/// <summary>
/// Same sharing, swap and cursor rules as EnumerableWrapper, plus a Count read straight from the
/// collection without enumerating.
/// </summary>
internal class CollectionWrapper : IDisposable
{
    internal ICollection collection;

    public CollectionWrapper(ICollection items)
    {
        collection = items;
    }

    public CollectionWrapper(CollectionWrapper other)
    {
        collection = other.collection;
    }

    public CollectionWrapper()
    {
        collection = null;
    }

    public CollectionWrapper CopyFrom(CollectionWrapper other)
    {
        collection = other.collection;
        return this;
    }

    public CollectionWrapper Assign(CollectionWrapper other)
    {
        collection = other.collection;
        return this;
    }

    public ICollection GetCollection()
    {
        return collection;
    }

    public ICollection Collection()
    {
        return collection;
    }

    public void CreateCursor(ref CollectionCursor cursor)
    {
        cursor = new CollectionCursor(collection, collection.GetEnumerator());
        GC.KeepAlive(this);
    }

    public void CreateCursorUnstarted(ref CollectionCursor cursor)
    {
        cursor = new CollectionCursor(collection);
    }

    public int Count()
    {
        int count = collection.Count;
        GC.KeepAlive(this);
        return count;
    }

    public void Swap(CollectionWrapper other)
    {
        if (!ReferenceEquals(this, other)) {
            ICollection previous = collection;
            collection = other.collection;
            other.collection = previous;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

internal class CollectionCursor
{
    internal ICollection Collection;
    internal IEnumerator Enumerator;

    /// <summary>
    /// Same rule as EnumerableCursor: started on the first element, null when the collection is
    /// empty.
    /// </summary>
    public CollectionCursor(ICollection collection, IEnumerator enumerator)
    {
        Collection = collection;
        Enumerator = enumerator;
        if (!Enumerator.MoveNext())
            Enumerator = null;
    }

    public CollectionCursor(ICollection collection)
    {
        Collection = collection;
        Enumerator = null;
    }
}

/// <summary>
/// Same pattern over an IDictionary; its enumerator yields DictionaryEntry values, so a started
/// cursor's Current is the first key-value entry.
/// </summary>
internal class DictionaryWrapper : IDisposable
{
    internal IDictionary dictionary;

    public DictionaryWrapper(IDictionary items)
    {
        dictionary = items;
    }

    public DictionaryWrapper(DictionaryWrapper other)
    {
        dictionary = other.dictionary;
    }

    public DictionaryWrapper()
    {
        dictionary = null;
    }

    public DictionaryWrapper CopyFrom(DictionaryWrapper other)
    {
        dictionary = other.dictionary;
        return this;
    }

    public DictionaryWrapper Assign(DictionaryWrapper other)
    {
        dictionary = other.dictionary;
        return this;
    }

    public IDictionary GetDictionary()
    {
        return dictionary;
    }

    public IDictionary Dictionary()
    {
        return dictionary;
    }

    public void CreateCursor(ref DictionaryCursor cursor)
    {
        cursor = new DictionaryCursor(dictionary, dictionary.GetEnumerator());
        GC.KeepAlive(this);
    }

    public void CreateCursorUnstarted(ref DictionaryCursor cursor)
    {
        cursor = new DictionaryCursor(dictionary);
    }

    public int Count()
    {
        int count = dictionary.Count;
        GC.KeepAlive(this);
        return count;
    }

    public void Swap(DictionaryWrapper other)
    {
        if (!ReferenceEquals(this, other)) {
            IDictionary previous = dictionary;
            dictionary = other.dictionary;
            other.dictionary = previous;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

internal class DictionaryCursor
{
    internal IDictionary Dictionary;
    internal IEnumerator Enumerator;

    public DictionaryCursor(IDictionary dictionary, IEnumerator enumerator)
    {
        Dictionary = dictionary;
        Enumerator = enumerator;
        if (!Enumerator.MoveNext())
            Enumerator = null;
    }

    public DictionaryCursor(IDictionary dictionary)
    {
        Dictionary = dictionary;
        Enumerator = null;
    }
}

/// <summary>
/// Adds position-based access so ListIterator can move over the list by index; no bounds check is
/// done beyond the list's own.
/// </summary>
internal class ListWrapper : IDisposable
{
    internal IList list;

    public ListWrapper(IList items)
    {
        list = items;
    }

    public ListWrapper(ListWrapper other)
    {
        list = other.list;
    }

    public ListWrapper()
    {
        list = null;
    }

    public ListWrapper CopyFrom(ListWrapper other)
    {
        list = other.list;
        return this;
    }

    public ListWrapper Assign(ListWrapper other)
    {
        list = other.list;
        return this;
    }

    public bool IsValidIndex(int index)
    {
        // Count itself counts as valid, being the end position one past the last item; for a list
        // of 3, indices 0 to 3 pass, while reading at 3 still throws from the list.
        return 0 <= index && index <= Count();
    }

    public void CreateIterator(ref ListConstIterator iterator, int index)
    {
        iterator = new ListConstIterator(this, index);
    }

    public object GetAt(int index)
    {
        // Not range-checked here: the list's own indexer throws for an index outside 0 to Count
        // minus 1.
        object value = list[index];
        GC.KeepAlive(this);
        return value;
    }

    public void SetAt(int index, object value)
    {
        list[index] = value;
        GC.KeepAlive(this);
    }

    public object this[int index]
    {
        get {
            object value = list[index];
            GC.KeepAlive(this);
            return value;
        }
        set {
            list[index] = value;
            GC.KeepAlive(this);
        }
    }

    public IList GetList()
    {
        return list;
    }

    public IList List()
    {
        return list;
    }

    /// <summary>
    /// The starting index is not checked here; IsValid on the new iterator reports whether it lies
    /// in 0 to Count.
    /// </summary>
    public void CreateIteratorAt(ref ListIterator iterator, int index)
    {
        iterator = new ListIterator(this, index);
    }

    public void CreateIteratorBegin(ref ListIterator iterator)
    {
        iterator = new ListIterator(this, 0);
    }

    public void CreateIteratorEnd(ref ListIterator iterator)
    {
        // The end iterator sits at Count, the one valid position that holds no item.
        int end = Count();
        iterator = new ListIterator(this, end);
    }

    public int Count()
    {
        int count = list.Count;
        GC.KeepAlive(this);
        return count;
    }

    public void Swap(ListWrapper other)
    {
        if (!ReferenceEquals(this, other)) {
            IList previous = list;
            list = other.list;
            other.list = previous;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

internal class PlaceholderBase
{
    public PlaceholderBase()
    {
    }
}
