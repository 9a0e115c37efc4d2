using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ExtensionModules;
using liNear.Common.Enums;
using liNear.Common.Issues;
using pelriVio.CadWrapper;
using pelriVio.Revit.Framework;
using RevitCadWrapper;
using Xunit;

namespace RevitCadWrapperCS.Tests
{
    using TecInfo = pelriVio.CadWrapper.TecInfo;

    // Called by CallDllHelper, as a module's entry point is.
    public static class Target
    {
        public static UIApplication App;
        public static int Value;

        public static void Take(UIApplication app, int value)
        {
            App = app;
            Value = value;
        }
    }

    public class JobTests
    {
        [Fact]
        public void ModuleTypeByDiscipline()
        {
            ModuleType module = ModuleType.TryGetModuleTypeFromDiscipline("TW");

            Assert.Equal("Analyse Potable Water", module.Description);
            Assert.Equal((int)CADWrapper.enModuletype.mtNetTrinkw, module.Index);
            Assert.Equal("TW", module.Key);
            Assert.Equal(new[] { "H", "K", "TW", "AW", "L", "G", "B" }, ModuleType.AnalyseModules.Select(m => m.Key));
            Assert.Null(ModuleType.TryGetModuleTypeFromDiscipline("X"));
        }

        [Fact]
        public void ClassificationGivesTheTechnicalInfosOfAModuleAndAnElement()
        {
            using var host = new Host();
            ModuleType heating = ModuleType.AnalyseHeating;

            List<TecInfo> infos = NetClassification.GetTecInfos(heating).ToList();
            Assert.Equal(5, infos.Count);
            Assert.Equal("Radiator", infos[0].TecName);
            Assert.Equal(1, infos[0].ID);
            Assert.Equal("#Underfloor heating:2", infos[1].SerializationKey);

            TecInfo byNumber = NetClassification.GetTecInfo(heating, "2");
            Assert.True(byNumber == NetClassification.GetTecInfo(heating, "#Underfloor heating:2"));
            Assert.True(byNumber.Equals(infos[1]));
            Assert.False(byNumber == infos[0]);
            Assert.Null(NetClassification.GetTecInfo(heating, "99"));

            Assert.Equal("LIN_H_TECNUM", NetClassification.GetClassificationVariableName(heating));
            host.Pipe.AddParameter("LIN_H_TECNUM", "3");
            Assert.Equal("Heat generator", NetClassification.GetTecInfo(heating, host.Pipe).TecName);
            Assert.Null(NetClassification.GetTecInfo(ModuleType.AnalyseGas, host.Pipe));

            using IEnumerator<TecInfo> enumerator = NetClassification.GetTecInfos(heating).GetEnumerator();
            Assert.True(enumerator.MoveNext() && enumerator.MoveNext());
            enumerator.Reset();
            Assert.True(enumerator.MoveNext());
            Assert.Equal("Radiator", enumerator.Current.TecName);
            enumerator.Dispose();
        }

        [Fact]
        public void IssueReporterRaisesItsEventsWithTheModulesGroup()
        {
            using var host = new Host();
            var reporter = (IssueReporterImpl)host.Get<IIssueReporter>();
            var events = new List<EventArgs>();
            reporter.IssueGroupRegistered += (s, e) => events.Add(e);
            reporter.IssuesReported += (s, e) => events.Add(e);
            reporter.IssuesInvalidated += (s, e) => events.Add(e);
            var reports = new List<IssueReport> { new IssueReport { Label = "P1", Description = "too small" } };
            var group = new Guid("5C1C8E22-B338-40BB-95DA-1042254E8052");

            reporter.ReportIssues(CADWrapper.enModuletype.eAwPlan, reports);
            reporter.InvalidateIssues(CADWrapper.enModuletype.eAwPlan, new[] { "P1" });
            reporter.InvalidateIssues(CADWrapper.enModuletype.eAwPlan, null, new[] { 2 }, new[] { 1 });

            var registered = Assert.IsType<IssueGroupRegisteredEventArgs>(events[0]);
            Assert.Equal(group, registered.GroupId);
            Assert.Equal("Analyse Waste Water", registered.GroupDisplayName);
            Assert.Equal(new[] { "AW" }, registered.Disciplines);
            var reported = Assert.IsType<IssuesReportedEventArgs>(events[1]);
            Assert.Equal(group, reported.GroupId);
            Assert.Same(reports, reported.Issues);
            var byLabel = Assert.IsType<IssuesInvalidatedEventArgs>(events[2]);
            Assert.Equal(group, byLabel.GroupId);
            Assert.Equal(new[] { "P1" }, byLabel.FilterLabels);
            Assert.Null(byLabel.FilterIssueStates);
            var byState = Assert.IsType<IssuesInvalidatedEventArgs>(events[3]);
            Assert.Null(byState.FilterLabels);
            Assert.Equal(new[] { IssueState.Closed }, byState.FilterIssueStates);
            Assert.Equal(new[] { IssueType.Warning }, byState.FilterIssueTypes);
        }

        [Fact]
        public void CommandsReachTheNativeEntryTheHighlightsAndTheNativeUi()
        {
            using var host = new Host();
            var analyse = host.Get<IAnalyseService>();
            var basicUi = host.Get<IBasicUIService>();

            Assert.Equal(new[] { "net calculation mtNetKlte: CALCULATE ALL" },
                Host.NativeUiShown(() => analyse.InvokeCommand(ModuleType.AnalyseCooling.Index, "CALCULATE", "ALL")));

            liNear.Revit.CadWrapper.Framework.AddLocationHighlight(host.UiDocument, new XYZ(1, 2, 3), "here");
            Assert.Contains(new FilteredElementCollector(host.Document).OfClass(typeof(TextElement)), e => e.Name == "here");
            analyse.RemoveHighlights(host.UiDocument);
            Assert.Empty(new FilteredElementCollector(host.Document).OfClass(typeof(TextElement)));

            var shown = Host.NativeUiShown(() =>
            {
                basicUi.StartHelp();
                basicUi.ShowNewFeatures();
                basicUi.ShowTutorials();
                basicUi.ShowIdeaChannel();
                basicUi.StartOnlineUpdater();
                basicUi.ShowSystemClasses(null);
                basicUi.ShowFlatStationsGenerator(null);
            });
            Assert.EndsWith("RevitCadWrapper.chm", shown[0]);
            Assert.Equal(new[] { "web page: new features", "web page: tutorials", "web page: idea channel", "online updater: start",
                "dialog: system classes", "dialog: flat stations generator" }, shown.Skip(1));
        }

        [Fact]
        public void DispatcherRunsTasksWithTheHostsApplication()
        {
            using var host = new Host();
            var dispatcher = host.Get<IRevitDispatcher>();
            var ran = new List<string>();

            Assert.False(dispatcher.TryGetApplication(out _));
            dispatcher.AsyncInvoke(app => ran.Add("queued " + app.ActiveUIDocument.Document.Title));
            dispatcher.AsyncInvoke(app => ran.Add("waited"), 10);
            Assert.Empty(ran);
            host.Idle();
            Assert.Equal(new[] { "queued Test.rvt", "waited" }, ran);

            Assert.True(dispatcher.TryGetApplication(out UIApplication application));
            Assert.Same(application.ActiveUIDocument, host.UiDocument);
        }

        [Fact]
        public unsafe void AppRedrawsDialogsOnSelectionGivesTheDocumentAndShutsDown()
        {
            var host = new Host();
            var dialog = (CDialog*)NativeMemory.AllocZeroed(8);
            string invalidated = $"invalidate window 0x{(ulong)dialog:X}";
            App.AddDialogToReactOnPickfirstModified(dialog);

            Assert.Contains(invalidated, Host.NativeUiShown(() => host.Select(host.Pipe.Id)));
            Assert.Same(host.Document, App.GetDocument());

            host.Dispose();
            Assert.DoesNotContain(invalidated, Host.NativeUiShown(() => host.Select(host.Pipe.Id)));

            App.RemoveDialogToReactOnPickfirstModified(dialog);
            NativeMemory.Free(dialog);
        }

        [Fact]
        public unsafe void NetAttributeCopiesTheNativeAttribute()
        {
            var native = new linAttribute { unit = (int)EUnit.Meter, precision = 3, flags = 1 };

            using var attribute = new NetAttribute(&native);
            native = default;

            Assert.Equal(EUnit.Meter, attribute.Unit);
            Assert.True(attribute.Writeable);
            Assert.Equal(3, attribute.Precision);
        }

        [Fact]
        public void LabelObserverInvalidatesTheIssuesOfChangedLabels()
        {
            using var host = new Host();
            var invalidated = new List<IssuesInvalidatedEventArgs>();
            host.Get<IIssueReporter>().IssuesInvalidated += (s, e) => invalidated.Add(e);
            var tag = host.Document.AddElement(new Element { Category = new Category((BuiltInCategory)(-2008047)) });

            UpdaterRegistry.NotifyCommitted(host.Document, new[] { tag.Id }, new[] { host.Pipe.Id });

            Assert.Equal(ModuleType.AnalyseModules.Length, invalidated.Count);
            Assert.All(invalidated, e => Assert.Equal(new[] { tag.Id.ToString() }, e.FilterLabels));
        }

        [Fact]
        public unsafe void HelpersRunModuleMethodsAndNativeFunctionsInRevitsContext()
        {
            using var host = new Host();
            var dispatcher = host.Get<IRevitDispatcher>();
            var call = new CallDllHelper("RevitCadWrapperCS.Tests", typeof(Target).FullName, nameof(Target.Take), new List<object> { 21 }, true);
            int calls = 0;
            var function = new std.NativeFunction { invoke = &RunAction, state = (void*)GCHandle.ToIntPtr(GCHandle.Alloc((Action)(() => calls++))) };
            using var helper = new ExecuteInRevitContextHelper(&function);
            std.NativeFunction.Release(&function);

            dispatcher.AsyncInvoke(call);
            dispatcher.AsyncInvoke(helper.Execute);
            host.Idle();

            Assert.Equal(21, Target.Value);
            Assert.True(dispatcher.TryGetApplication(out UIApplication app) && Target.App == app);
            Assert.Equal(1, calls);
            helper.Dispose();
        }

        private static unsafe void RunAction(void* state) => ((Action)GCHandle.FromIntPtr((IntPtr)state).Target)();
    }
}
