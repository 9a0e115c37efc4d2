namespace RevitCadWrapper
{
    public partial class Wohnungsstation
    {
    }
}
