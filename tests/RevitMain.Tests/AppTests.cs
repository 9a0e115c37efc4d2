using System;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using pelriVio.Core.DependencyInjection;
using pelriVio.Revit.Framework;
using Xunit;

namespace RevitMain.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartsAndStopsThroughTheHost()
        {
            IExternalApplication app = new App();
            var uiApp = new UIControlledApplication(new ControlledApplication());

            Assert.Equal(Result.Succeeded, app.OnStartup(uiApp));
            var locator = Locator.Instance;
            Assert.NotNull(locator.GetExportedValues<IExtensionModuleController>());

            Assert.Equal(Result.Succeeded, app.OnShutdown(uiApp));
            Assert.Throws<ObjectDisposedException>(() => locator.GetExportedValues<IExtensionModuleController>());
        }
    }
}
