namespace pelriVio.CadWrapper
{
    public partial class TecInfo
    {
        unsafe public string TecName
        {
            get
            {
                var _ = new string(pimpl_->name);
                System.GC.KeepAlive(this);
                return _;
            }
        }

        unsafe public int ID
        {
            get
            {
                var _ = pimpl_->id;
                System.GC.KeepAlive(this);
                return _;
            }
        }
    }
}
