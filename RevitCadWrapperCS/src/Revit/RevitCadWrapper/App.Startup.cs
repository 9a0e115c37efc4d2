namespace RevitCadWrapper
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Autodesk.Revit.DB;
  using Autodesk.Revit.DB.Events;
  using Autodesk.Revit.UI;
  using Autodesk.Revit.UI.Events;

  public partial class App
  {
    public virtual Result OnStartup(UIControlledApplication application)
    {
      // the global log, as the module's native start-up started it
      new pelriVio.CommDll.Logger().Start();

      // Revit keeps the session's UIApplication in a private field of the UIControlledApplication.
      FieldInfo uiAppField = typeof(UIControlledApplication).GetField("m_uiapplication", BindingFlags.NonPublic | BindingFlags.Instance);
      m_uiApp = (UIApplication)uiAppField.GetValue(application);

      eh_DocumentOpenedEventArgs = (sender, args) => RedrawDialogs();
      eh_DocumentClosingEventArgs = (sender, args) => ClearHighlights(args.Document);
      eh_ViewActivatedEventArgs = (sender, args) => RedrawDialogs();
      eh_SelectionChangedEventArgs = Application_OnSelectionChanged;
      eh_ReloadLatestBeforeExecutedHandler = (sender, args) => ClearHighlights(args.ActiveDocument);

      application.ControlledApplication.DocumentOpened += eh_DocumentOpenedEventArgs;
      application.ControlledApplication.DocumentClosing += eh_DocumentClosingEventArgs;
      application.ViewActivated += eh_ViewActivatedEventArgs;
      selectionService_.SelectionChanged += eh_SelectionChangedEventArgs;

      eh_ReloadLatestCommandBinding = application.CreateAddInCommandBinding(RevitCommandId.LookupPostableCommandId(PostableCommand.ReloadLatest));
      eh_ReloadLatestCommandBinding.BeforeExecuted += eh_ReloadLatestBeforeExecutedHandler;

      LabelObserver labelObserver = new LabelObserver(application.ActiveAddInId);
      if (!UpdaterRegistry.IsUpdaterRegistered(labelObserver.GetUpdaterId()))
      {
        UpdaterRegistry.RegisterUpdater(labelObserver);
        UpdaterRegistry.AddTrigger(labelObserver.GetUpdaterId(), new ElementIsElementTypeFilter(true), Element.GetChangeTypeAny());
      }

      return Result.Succeeded;
    }


    // Starts a command of a net calculation module through the native command entry.
    public static unsafe void StartNetCalcCommand(int moduleType, string command, string option)
    {
      IntPtr commandText = Marshal.StringToHGlobalUni(command ?? string.Empty);
      IntPtr optionText = Marshal.StringToHGlobalUni(option ?? string.Empty);
      try
      {
        Module1.StartNetCalc((CADWrapper.enModuletype)moduleType, (char*)commandText, (char*)optionText);
      }
      finally
      {
        Marshal.FreeHGlobal(commandText);
        Marshal.FreeHGlobal(optionText);
      }
    }


    // The graphic overrides that show elements in the given colour.
    public static void InitShowElementsGrOverride(Color color)
    {
      overrideGrSettings_ = new OverrideGraphicSettings();
      overrideGrSettings_.SetProjectionLineColor(color);
      overrideGrSettings_.SetSurfaceForegroundPatternColor(color);
    }


    public static void ShowNotification(string message)
    {
      TaskDialog.Show("RevitCadWrapper", message);
    }


    private static void RedrawDialogs()
    {
      Application_OnSelectionChanged(null, null);
    }


    private static void ClearHighlights(Document document)
    {
      if (document != null)
      {
        liNear.Revit.CadWrapper.Framework.RemoveHighlights(new UIDocument(document), false);
      }
    }
  } //class App
} //namespace RevitCadWrapper
