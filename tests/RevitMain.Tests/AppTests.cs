using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using liNear.Revit.Common.Interfaces;
using pelriVio.CommDll;
using pelriVio.Core.DependencyInjection;
using pelriVio.Revit.Framework;
using Xunit;

namespace RevitMain.Tests
{
    public class AppTests
    {
        // The module assemblies lie beside RevitMain.dll, as in the add-in folder.
        [Fact]
        public void StartsTheModulesControllersAndStopsThem()
        {
            string logs = Path.Combine(Path.GetTempPath(), "RevitMain.Tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("PELRIVIO_LOG_DIR", logs);
            IExternalApplication app = new App();
            var uiApp = new UIControlledApplication(new ControlledApplication());

            Assert.Equal(Result.Succeeded, app.OnStartup(uiApp));
            var locator = Locator.Instance;
            Assert.Equal(new[] { "RevitCadWrapper.App", "RevitCadWrapper.RevitDispatcher", "RevitCadWrapper.SelectionService" },
                locator.GetExportedValues<IExtensionModuleController>().Select(c => c.GetType().FullName).Order());

            // App started the global log; the selection service passes the host's selection on; the dispatcher runs a task when the host idles
            Assert.True(new Logger().IsStarted());
            var document = new Document { Title = "Demo.rvt" };
            var pipe = document.AddElement(new MEPCurve { Name = "Pipe 1" });
            uiApp.OpenDocument(document);
            ICollection<ElementId> selected = null;
            locator.GetExportedValue<ISelectionService>().SelectionChanged += (sender, e) => selected = e.SelectedIds;
            uiApp.Select(new List<ElementId> { pipe.Id });
            Assert.Equal(pipe.Id, selected.Single());
            string ranIn = null;
            locator.GetExportedValue<IRevitDispatcher>().AsyncInvoke(uiapp => ranIn = uiapp.ActiveUIDocument.Document.Title);
            uiApp.RaiseIdling();
            Assert.Equal("Demo.rvt", ranIn);
            Assert.Contains($"[RevitDispatcher.AsyncInvoke] {typeof(AppTests).FullName}.{nameof(StartsTheModulesControllersAndStopsThem)}",
                File.ReadAllText(Directory.GetFiles(logs, "pelriVio_*.log").Single()));

            Assert.Equal(Result.Succeeded, app.OnShutdown(uiApp));
            Assert.False(new Logger().IsStarted());
            Assert.Throws<ObjectDisposedException>(() => locator.GetExportedValues<IExtensionModuleController>());
            Directory.Delete(logs, true);
        }
    }
}
