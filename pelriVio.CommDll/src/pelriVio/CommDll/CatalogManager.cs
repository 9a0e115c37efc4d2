using pelriVio.CommDll;


namespace pelriVio.CommDll {
public class CatalogManager
{
    /// <summary>
    /// Constructor does nothing; the class holds no state.
    /// </summary>
    public unsafe CatalogManager()
    {
    }

} // class CatalogManager

} // namespace pelriVio.CommDll
