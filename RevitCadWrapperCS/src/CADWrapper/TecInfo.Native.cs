namespace pelriVio.CadWrapper
{
    public partial class TecInfo
    {
        unsafe public string TecName
        {
            get
            {
                var result = new string(pimpl_->name);
                System.GC.KeepAlive(this);
                return result;
            }
        }

        unsafe public int ID
        {
            get
            {
                var result = pimpl_->id;
                System.GC.KeepAlive(this);
                return result;
            }
        }
    }
}
