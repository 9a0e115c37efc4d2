namespace pelriVio.Core.Localization
{
  public interface ILocalizedFileService
  {
  }
}
