/*
 * Shutdown path of the Revit add-in. It lets each extension controller shut down, disposes the
 * service locator, then exits the native runtime, and it offers helpers that load assemblies by
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using pelriVio.Revit.Framework;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows;
using pelriVio.Core.DependencyInjection;

namespace RevitMain
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed partial class App : IExternalApplication
    {
        public Result OnShutdown(UIControlledApplication application)
        {
            // Each controller runs in its own try, so one failure is shown and the rest still shut
            // down.
            foreach (var controller in m_controllers)
                try
                {
                    controller.OnShutdown(application);
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                }

            ((IDisposable)Locator.Instance)?.Dispose();
            // Runs last, after the controllers and the locator are done.
            Module1.ExitNativeRuntime();
            return Result.Succeeded;
        }

        private bool LoadVersionedAssembly(string name)
        {
            // Appends the target suffix, so "Foo" becomes "Foo_net8.0".
            return LoadAssembly($"{name}_net8.0", string.Empty, true);
        }

        private bool LoadAssembly(string name)
        {
            return LoadAssembly(name, true);
        }

        private Dictionary<string, Assembly> m_assemblies = new Dictionary<string, Assembly>();
        private List<string> m_configurationAssemblies = new List<string>();

        private IEnumerable<IExtensionModuleController> m_controllers;
    }
}
