/*
 * Keeps the given native catalog info pointer as is; this class never copies or frees it.
 */
using pelriVio.CommDll;


namespace pelriVio.CommDll {
public class CatalogInfo
{
    private unsafe linCatalogInfo* pImpl_ = null;

    public unsafe CatalogInfo(linCatalogInfo* pImpl)
    {
        pImpl_ = pImpl;
    }


} // class CatalogInfo

    
} // namespace pelriVio.CommDll
