using Autodesk.Revit.UI;

namespace pelriVio.Revit.Framework
{
    /// <summary>A module's controller, exported through MEF and started by RevitMain.App.</summary>
    public interface IExtensionModuleController
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }
}
