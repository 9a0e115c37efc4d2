namespace pelriVio.Core.Localization
{
  public interface IAbbreviationMapper
  {
  }
}
