using System.ComponentModel.Composition.Hosting;

namespace pelriVio.Core.DependencyInjection
{
    /// <summary>The program's MEF container, composed by RevitMain.App at start-up.</summary>
    public static class Locator
    {
        public static ExportProvider Instance { get; set; }
    }
}
