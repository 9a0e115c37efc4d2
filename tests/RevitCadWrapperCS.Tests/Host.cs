using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using pelriVio.Core.DependencyInjection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RevitCadWrapperCS.Tests
{
    /// <summary>The stand-in host with the program started in it and a model open.</summary>
    public sealed class Host : IDisposable
    {
        private readonly IExternalApplication app_ = new RevitMain.App();

        public Host()
        {
            Assert.Equal(Result.Succeeded, app_.OnStartup(UiApp));
            Document.ActiveView = Document.AddElement(new View3D());
            Pipe = Document.AddElement(new MEPCurve { Name = "Pipe", Category = new Category(BuiltInCategory.OST_PipeCurves) });
            UiDocument = UiApp.OpenDocument(Document);
        }

        public UIControlledApplication UiApp { get; } = new UIControlledApplication(new ControlledApplication());
        public Document Document { get; } = new Document { Title = "Test.rvt" };
        public UIDocument UiDocument { get; }
        public MEPCurve Pipe { get; }

        public T Get<T>() => Locator.Instance.GetExportedValue<T>();

        public void Select(params ElementId[] ids) => UiApp.Select(new List<ElementId>(ids));

        public void Idle() => UiApp.RaiseIdling();

        public void Dispose() => app_.OnShutdown(UiApp);

        // The native UI stand-ins' records made while the action ran.
        public static List<string> NativeUiShown(Action action)
        {
            int before = NativeUi.Shown.Count;
            action();
            return NativeUi.Shown.GetRange(before, NativeUi.Shown.Count - before);
        }
    }
}
