namespace RevitCadWrapper
{
  using System;
  using System.ComponentModel.Composition;
  using Autodesk.Revit.UI;
  using Autodesk.Revit.UI.Events;
  using pelriVio.Revit.Framework;
  using liNear.Revit.Common.Interfaces;

  // The program's selection service, which App imports: it passes the host's selection changes on to the modules.
  [PartCreationPolicy(CreationPolicy.Shared)]
  [Export(typeof(ISelectionService))]
  [Export(typeof(IExtensionModuleController))]
  public class SelectionService : ISelectionService, IExtensionModuleController
  {
    public event EventHandler<ChangedSelectionEventArgs> SelectionChanged;

    public Result OnStartup(UIControlledApplication application)
    {
      application.SelectionChanged += OnHostSelectionChanged;
      return Result.Succeeded;
    }

    public Result OnShutdown(UIControlledApplication application)
    {
      application.SelectionChanged -= OnHostSelectionChanged;
      return Result.Succeeded;
    }

    private void OnHostSelectionChanged(object sender, SelectionChangedEventArgs args)
    {
      SelectionChanged?.Invoke(this, new ChangedSelectionEventArgs(args.GetSelectedElements()));
    }
  }

  // The program's redimension service, which App imports.
  [PartCreationPolicy(CreationPolicy.Shared)]
  [Export(typeof(IRedimensionService))]
  public class RedimensionService : IRedimensionService
  {
  }
} //namespace RevitCadWrapper
