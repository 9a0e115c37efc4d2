using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using liNear.Common.Issues;
using pelriVio.CadWrapper;
using pelriVio.Core.DependencyInjection;
using pelriVio.Revit.Framework;
using RevitCadWrapper;

// Plays Revit's part: loads the add-in RevitMain.App from RevitMain.dll, starts it, then stops it.
string addinPath = Path.Combine(AppContext.BaseDirectory, "RevitMain.dll");
Console.WriteLine($"Loading {addinPath}");
var app = (IExternalApplication)Assembly.LoadFrom(addinPath).CreateInstance("RevitMain.App");
var uiApp = new UIControlledApplication(new ControlledApplication());

Console.WriteLine($"OnStartup: {app.OnStartup(uiApp)}");
foreach (var module in AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name).Where(n => (n.StartsWith("pelriVio.") && n != "pelriVio.Framework") || n == "RevitCadWrapperCS").Order())
    Console.WriteLine($"Module loaded: {module}");
foreach (var controller in Locator.Instance.GetExportedValues<IExtensionModuleController>())
    Console.WriteLine($"Controller started: {controller.GetType().FullName}");

// The user opens a model and selects a pipe.
var document = new Document { Title = "Demo.rvt" };
document.ActiveView = document.AddElement(new View3D { Name = "{3D}" });
var pipe = document.AddElement(new MEPCurve { Name = "Pipe 1", Category = new Category(BuiltInCategory.OST_PipeCurves) });
uiApp.OpenDocument(document);
Console.WriteLine($"Document opened: {document.Title}");
uiApp.Select(new List<ElementId> { pipe.Id });
Console.WriteLine($"Selection changed: {pipe.Name} ({pipe.Id})");

// A module queues a task; it runs when the host next idles.
var dispatcher = Locator.Instance.GetExportedValue<IRevitDispatcher>();
dispatcher.AsyncInvoke(uiapp => Console.WriteLine($"Dispatched task ran in the host's context, active document: {uiapp.ActiveUIDocument.Document.Title}"));
Console.WriteLine("Host idles");
uiApp.RaiseIdling();

// The user starts a heating calculation.
Locator.Instance.GetExportedValue<IAnalyseService>().InvokeCommand(ModuleType.AnalyseHeating.Index, "CALCULATE", "ALL");

// The heating module reports an issue.
var reporter = Locator.Instance.GetExportedValue<IssueReporterImpl>();
reporter.IssueGroupRegistered += (sender, e) => Console.WriteLine($"Issue group registered: {e.GroupDisplayName} {e.GroupId} [{string.Join(",", e.Disciplines)}]");
reporter.IssuesReported += (sender, e) => Console.WriteLine($"Issues reported to group {e.GroupId}: {string.Join("; ", e.Issues.Select(i => $"{i.Type} {i.Label}: {i.Description}"))}");
reporter.ReportIssues(CADWrapper.enModuletype.eHeating, new List<IssueReport>
{
    new IssueReport { Label = pipe.Id.ToString(), Description = "Pipe has no technical info", Type = IssueType.Warning },
});

Console.WriteLine($"OnShutdown: {app.OnShutdown(uiApp)}");
