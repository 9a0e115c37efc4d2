/*
 * Exports one shared Commands instance through MEF as both IAnalyseService and IBasicUIService.
 * Each method forwards to App, the CadWrapper Framework, Module1 or Wohnungsstation and keeps no
 * state of its own.
 */
using Autodesk.Revit.UI;
using System.ComponentModel.Composition;
using pelriVio.Revit.Framework;

namespace RevitCadWrapper
{
    [Export(typeof(IBasicUIService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IAnalyseService))]
    public partial class Commands : IAnalyseService, IBasicUIService
    {
        public virtual void InvokeCommand(int moduleType, string command, string option)
        {
            // Arguments pass through unchanged; the int is not checked against ModuleType values
            // here.
            App.StartNetCalcCommand(moduleType, command, option);
        }

        public virtual void RemoveHighlights(UIDocument uidoc)
        {
            liNear.Revit.CadWrapper.Framework.RemoveHighlights(uidoc, true);
        }

        unsafe public virtual void StartHelp()
        {
            // The help path is fetched first and passed straight to OpenHelp.
            Module1.OpenHelp(Module1.GetHelpPath());
        }

        public virtual void ShowNewFeatures()
        {
            Module1.ShowNewFeatures();
        }

        public virtual void ShowTutorials()
        {
            Module1.ShowTutorials();
        }

        public virtual void ShowIdeaChannel()
        {
            Module1.ShowIdeaChannel();
        }

        public virtual void StartOnlineUpdater()
        {
            Module1.StartOnlineUpdater(false);
        }

        public virtual void ShowSystemClasses(UIApplication uiapp)
        {
            Module1.ShowSystemClasses(uiapp);
        }

        public virtual void ShowFlatStationsGenerator(UIApplication uiapp)
        {
            Wohnungsstation.ShowDialog(uiapp);
        }
    }
}
