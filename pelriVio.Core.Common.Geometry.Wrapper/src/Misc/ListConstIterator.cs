// The read-only counterpart of ListIterator, created by ListWrapper.CreateIterator.
internal class ListConstIterator
{
    internal ListWrapper container;
    internal int position;

    public ListConstIterator(ListWrapper container, int index)
    {
        this.container = container;
        position = index;
    }
}
