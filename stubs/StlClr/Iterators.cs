// Stand-in for Microsoft.VisualC.STLCLR.dll (namespace Microsoft.VisualC.StlClr.Generic):
// the STL/CLR iterator interfaces, with only the members the geometry wrapper uses.
namespace Microsoft.VisualC.StlClr.Generic
{
    public interface IBaseIterator<TValue>
    {
        int bias { get; }
        object node { get; }
        bool valid();
        object container();
        void next();
    }

    public interface IInputIterator<TValue> : IBaseIterator<TValue>
    {
        bool equal_to(IInputIterator<TValue> other);
        ref TValue cref => throw new System.NotSupportedException();
    }

    public interface IOutputIterator<TValue> : IBaseIterator<TValue>
    {
        ref TValue @ref => throw new System.NotSupportedException();
    }

    public interface IForwardIterator<TValue> : IInputIterator<TValue>, IOutputIterator<TValue>
    {
    }

    public interface IBidirectionalIterator<TValue> : IForwardIterator<TValue>
    {
        void prev();
    }

    public interface IRandomAccessIterator<TValue> : IBidirectionalIterator<TValue>
    {
        int move(int offset);
        int distance(IRandomAccessIterator<TValue> other);
        bool less_than(IRandomAccessIterator<TValue> other);
    }
}
