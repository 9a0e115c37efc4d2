/*
 * Implements an STL/CLR random-access iterator over a ListWrapper as an integer position. The
 * explicit interface members forward to the public methods, and every move checks its target with
 * owner.IsValidIndex, so the position stays within 0 to Count. Comparisons require both iterators
 * to share the same container object, otherwise ArgumentException is thrown.
 */
using System;
using Microsoft.VisualC.StlClr.Generic;

internal partial class ListIterator : IRandomAccessIterator<object>
{
    internal ListWrapper owner;
    internal int position;
    internal object node;

    public ListIterator(ListWrapper container, int index)
    {
        owner = container;
        position = index;
    }

    public virtual object Clone()
    {
        return new ListIterator(owner, position);
    }

    public int GetPosition()
    {
        return position;
    }

    public object GetNode()
    {
        return null;
    }

    public bool IsValid()
    {
        bool valid = owner != null && owner.IsValidIndex(position);
        GC.KeepAlive(this);
        return valid;
    }

    public object GetContainer()
    {
        return owner;
    }

    public void Increment()
    {
        // The check comes before the change, so a failing step throws InvalidOperationException
        // and leaves position as it was; at the end position Count, one more Increment throws.
        if (!owner.IsValidIndex(position + 1))
            throw new InvalidOperationException();
        position = position + 1;
    }

    public bool EqualTo(IInputIterator<object> other)
    {
        ListWrapper list = owner;
        if (list != null && (object)list == other.container()) {
            // This iterator's node is always null, so an iterator that reports a non-null node
            // never compares equal to it.
            bool equal = position == other.bias && other.node == null;
            GC.KeepAlive(this);
            return equal;
        }
        throw new ArgumentException();
    }

    public void Decrement()
    {
        if (!owner.IsValidIndex(position - 1))
            throw new InvalidOperationException();
        position = position - 1;
    }

    public int Advance(int offset)
    {
        int target = position + offset;
        // With 3 items and position 2, Advance(1) gives 3, the end; Advance(2) targets 4 and
        // throws.
        if (!owner.IsValidIndex(target))
            throw new InvalidOperationException();
        position = target;
        return target;
    }

    public int Distance(IRandomAccessIterator<object> other)
    {
        ListWrapper list = owner;
        if (list != null && (object)list == other.container()) {
            // Positive when this iterator is ahead: positions 5 and 2 give 3.
            int distance = position - other.bias;
            GC.KeepAlive(this);
            return distance;
        }
        throw new ArgumentException();
    }

    public bool IsLessThan(IRandomAccessIterator<object> other)
    {
        ListWrapper list = owner;
        if (list != null && (object)list == other.container()) {
            bool less = position < other.bias;
            GC.KeepAlive(this);
            return less;
        }
        throw new ArgumentException();
    }

    public object this[int index]
    {
        get {
            // Offset from the current position and not checked by IsValidIndex; an index outside
            // the list throws from the list itself.
            object value = owner[position + index];
            GC.KeepAlive(this);
            return value;
        }
        set {
            owner[position + index] = value;
            GC.KeepAlive(this);
        }
    }

    int IBaseIterator<object>.bias => position;

    object IBaseIterator<object>.node => null;

    bool IBaseIterator<object>.valid() => IsValid();

    object IBaseIterator<object>.container() => owner;

    void IBaseIterator<object>.next() => Increment();

    bool IInputIterator<object>.equal_to(IInputIterator<object> other) => EqualTo(other);

    void IBidirectionalIterator<object>.prev() => Decrement();

    int IRandomAccessIterator<object>.move(int offset) => Advance(offset);

    int IRandomAccessIterator<object>.distance(IRandomAccessIterator<object> other) => Distance(other);

    bool IRandomAccessIterator<object>.less_than(IRandomAccessIterator<object> other) => IsLessThan(other);
}
