namespace pelriVio.Core.Common
{
    using pelriVio.CadWrapper;

    unsafe public partial class TecInfoEnumerator
    {
        public bool MoveNext()
        {
            if (iterator_ == null || Module1.IsIteratorAtEnd(container_, iterator_))
            {
                current_ = null;
                return false;
            }

            current_ = new TecInfo(Module1.DereferenceIterator(iterator_));
            Module1.AdvanceIterator(iterator_);
            return true;
        }

        public void Reset()
        {
            if (iterator_ != null)
            {
                Module1.CreateIterator(container_, iterator_);
            }
            current_ = null;
        }
    }
}
