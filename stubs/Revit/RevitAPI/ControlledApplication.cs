// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>The host application as an add-in sees it during start-up.</summary>
    public class ControlledApplication
    {
        public string VersionNumber { get; set; } = "2023";
    }
}
