using Autodesk.Revit.UI;

namespace pelriVio.Revit.Framework
{
    /// <summary>The analysis commands a module offers.</summary>
    public interface IAnalyseService
    {
        void InvokeCommand(int moduleType, string command, string option);

        void RemoveHighlights(UIDocument uidoc);
    }

    /// <summary>The help, news and tool dialogs a module offers.</summary>
    public interface IBasicUIService
    {
        void StartHelp();

        void ShowNewFeatures();

        void ShowTutorials();

        void ShowIdeaChannel();

        void StartOnlineUpdater();

        void ShowSystemClasses(UIApplication uiapp);

        void ShowFlatStationsGenerator(UIApplication uiapp);
    }
}
