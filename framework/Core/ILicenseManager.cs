namespace pelriVio.Core.Licenses
{
    public interface ILicenseManager
    {
        void RaiseLicensesChanged();
    }
}
