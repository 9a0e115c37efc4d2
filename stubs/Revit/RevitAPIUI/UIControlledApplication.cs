// Stand-in for the Revit API (RevitAPIUI.dll), written from this product's callers: not Autodesk's code.
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    /// <summary>What the host hands an external application at start and stop.</summary>
    public class UIControlledApplication
    {
        public UIControlledApplication(ControlledApplication application) { ControlledApplication = application; }

        public ControlledApplication ControlledApplication { get; }
    }
}
