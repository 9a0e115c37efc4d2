using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Autodesk.Revit.UI;
using pelriVio.Core.DependencyInjection;
using pelriVio.Revit.Framework;

namespace RevitMain
{
    public sealed partial class App
    {
        // The module assemblies that lie beside RevitMain.dll.
        private static readonly string[] s_modules = { "pelriVio.CommDll", "pelriVio.Core.Localization.Wrapper", "RevitCadWrapperCS" };

        // Modules built per runtime, named "<name>_net8.0".
        private static readonly string[] s_versionedModules = { "pelriVio.Core.Common.Geometry.Wrapper" };

        public Result OnStartup(UIControlledApplication application)
        {
            AppDomain.CurrentDomain.AssemblyResolve += Module1.ResolveModuleAssembly;
            foreach (string name in s_modules)
                LoadAssembly(name);
            foreach (string name in s_versionedModules)
                LoadVersionedAssembly(name);

            var catalog = new AggregateCatalog(m_assemblies.Values.Select(assembly => new AssemblyCatalog(assembly)));
            Locator.Instance = new CompositionContainer(catalog);
            m_controllers = Locator.Instance.GetExportedValues<IExtensionModuleController>().ToList();

            foreach (var controller in m_controllers)
                try
                {
                    controller.OnStartup(application);
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                }

            return Result.Succeeded;
        }

        private bool LoadAssembly(string name, bool compose)
        {
            return LoadAssembly(name, string.Empty, compose);
        }

        // Loads <folder>/<name>.dll from RevitMain's folder; a composed assembly joins the MEF container.
        private bool LoadAssembly(string name, string folder, bool compose)
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), folder, name + ".dll");
            if (!File.Exists(path))
                return false;

            Assembly assembly = Assembly.LoadFrom(path);
            if (compose)
                m_assemblies[name] = assembly;
            else
                m_configurationAssemblies.Add(name);
            return true;
        }

        private static void ShowError(Exception ex)
        {
            MessageBox.Show($"{ex.Message}");
        }
    }
}
