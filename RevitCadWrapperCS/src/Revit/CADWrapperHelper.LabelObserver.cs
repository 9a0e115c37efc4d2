using Autodesk.Revit.DB;
using pelriVio.CadWrapper;
using RevitCadWrapper;
using System.Collections.Generic;
using System.Linq;

partial class LabelObserver
{
    // A label of the model was added or changed: the issues of the analyse modules that concern it are out of date.
    public void Execute(UpdaterData data)
    {
        Document document = data.GetDocument();
        var labels = new HashSet<ElementId>(Module1.getAllLabels(document).Select(label => label.Id));
        string[] changedLabels = data.GetAddedElementIds().Concat(data.GetModifiedElementIds())
            .Where(labels.Contains)
            .Select(id => id.ToString())
            .ToArray();
        if (changedLabels.Length == 0 || App.IssueReporter == null)
            return;

        foreach (ModuleType module in ModuleType.AnalyseModules)
            App.IssueReporter.InvalidateIssues((CADWrapper.enModuletype)module.Index, changedLabels);
    }
}
