using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using pelriVio.Core.DependencyInjection;
using pelriVio.Revit.Framework;

// Plays Revit's part: loads the add-in RevitMain.App from RevitMain.dll, starts it, then stops it.
string addinPath = Path.Combine(AppContext.BaseDirectory, "RevitMain.dll");
Console.WriteLine($"Loading {addinPath}");
var app = (IExternalApplication)Assembly.LoadFrom(addinPath).CreateInstance("RevitMain.App");
var uiApp = new UIControlledApplication(new ControlledApplication());

Console.WriteLine($"OnStartup: {app.OnStartup(uiApp)}");
foreach (var controller in Locator.Instance.GetExportedValues<IExtensionModuleController>())
    Console.WriteLine($"Controller started: {controller.GetType().FullName}");

Console.WriteLine($"OnShutdown: {app.OnShutdown(uiApp)}");
