using Autodesk.Revit.UI;

namespace RevitCadWrapper
{
    public partial class Wohnungsstation
    {
        // The flat stations generator is a native dialog of the module.
        public static unsafe void ShowDialog(UIApplication uiapp)
        {
            Module1.ShowFlatStationsDialog(Module1.GetMainWindow(null));
        }
    }
}
