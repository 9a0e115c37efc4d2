/*
 * App is exported through MEF as a shared extension module controller, and it holds the add-in's
 * services in static fields so static helpers can reach them without an instance. The importing
 * constructor fills those fields, and GetDocument, AsyncInvoke, getSelectionService, IssueReporter
 * and Redimensioner read them back. A static list of native dialog pointers is kept.
 * Application_OnSelectionChanged walks that list and passes each dialog to
 * Module1.InvalidateWindow. OnShutdown unhooks the handlers stored in the instance and static
 * fields, then calls Module1.ExitInstance.
 */
namespace RevitCadWrapper
{
  using pelriVio.Revit.Framework;
  using System.ComponentModel.Composition;
  using System;
  using Autodesk.Revit.UI;
  using Autodesk.Revit.ApplicationServices;
  using Autodesk.Revit.UI.Events;
  using Autodesk.Revit.DB.Events;
  using Autodesk.Revit.DB;
  using System.Collections.Generic;
  using System.Reflection;
  using liNear.Common;

  using liNear.Revit.Common.Interfaces;
  using liNear.Revit.Common.ConfigurationAddIn;

  [PartCreationPolicy(CreationPolicy.Shared)]
  [Export(typeof(IExtensionModuleController))]
  public partial class App : IExtensionModuleController
  {
    /// <summary>
    /// Composition calls this with the injected services. Because the values land in static fields,
    /// every static accessor returns null until this constructor has run.
    /// </summary>
    [ImportingConstructor]
    private App(IRevitDispatcher revitDispatcher, IssueReporterImpl issueReporter, IRedimensionService redimensioner, ISelectionService selectionSerivce)
    {
      App.issueReporter_ = issueReporter;
      App.revitDispatcher_ = revitDispatcher;
      App.redimensioner_ = redimensioner;
      App.selectionService_ = selectionSerivce;
    }


    /// <summary>
    /// The handlers are removed before Module1.ExitInstance runs. GC.KeepAlive keeps this instance
    /// reachable until the method ends.
    /// </summary>
    public virtual Result OnShutdown(UIControlledApplication application)
    {
      application.ControlledApplication.DocumentOpened -= eh_DocumentOpenedEventArgs;
      application.ControlledApplication.DocumentClosing -= eh_DocumentClosingEventArgs;
      application.ViewActivated -= eh_ViewActivatedEventArgs;
      selectionService_.SelectionChanged -= eh_SelectionChangedEventArgs;

      eh_ReloadLatestCommandBinding.BeforeExecuted -= eh_ReloadLatestBeforeExecutedHandler;

      Module1.ExitInstance();
      GC.KeepAlive(this);
      return Result.Succeeded;
    }


    public static ISelectionService getSelectionService()
    {
      return selectionService_;
    }


    public static void AsyncInvoke(Action<UIApplication> task)
    {
      revitDispatcher_.AsyncInvoke(task);
    }


    /// <summary>
    /// The list stays null until the first dialog is added, and both null wrappers and null dialog
    /// pointers are skipped.
    /// </summary>
    static unsafe private void Application_OnSelectionChanged(object sender, ChangedSelectionEventArgs args)
    {
      if (m_DialogsToReactOnSelectionChanged != null)
      {
        foreach (ManagedDialogWrapper wrapper in m_DialogsToReactOnSelectionChanged)
        {
          if (wrapper != null)
          {
            CDialog* dlg = wrapper.m_dlg;
            if (dlg != null)
            {
              Module1.InvalidateWindow((CWnd*)dlg, 0);
            }
          }
        }
      }
    }


    /// <summary>
    /// Returns null when no UIApplication has been stored or when no document is active.
    /// </summary>
    static public Document GetDocument()
    {
      if (m_uiApp != null)
      {
        return m_uiApp.ActiveUIDocument?.Document;
      }
      return null;
    }

    #region member properties

    public static IssueReporterImpl IssueReporter
    {
      get { return issueReporter_; }
    }


    public static IRedimensionService Redimensioner
    {
      get { return redimensioner_; }
    }


    /// <summary>
    /// The list is created on first use. Duplicates are not checked, so adding the same dialog
    /// twice gives two entries.
    /// </summary>
    static public unsafe void AddDialogToReactOnPickfirstModified(CDialog* pDialog)
    {
      if (null == m_DialogsToReactOnSelectionChanged)
      {
        m_DialogsToReactOnSelectionChanged = new List<ManagedDialogWrapper>();
      }

      ManagedDialogWrapper wrapper = new ManagedDialogWrapper(pDialog);

      m_DialogsToReactOnSelectionChanged.Add(wrapper);
    }


    /// <summary>
    /// Matching is by pointer address, and only the first match is removed. If a dialog was added
    /// twice, it needs two calls to remove both entries.
    /// </summary>
    static public unsafe void RemoveDialogToReactOnPickfirstModified(CDialog* pDialog)
    {
      if (null != m_DialogsToReactOnSelectionChanged)
      {
        for (int i = 0; i < m_DialogsToReactOnSelectionChanged.Count; i++)
        {
          CDialog* pCurrent = m_DialogsToReactOnSelectionChanged[i].m_dlg;
          if (pCurrent == pDialog)
          {
            m_DialogsToReactOnSelectionChanged.RemoveAt(i);
            break;
          }
        }
      }
    }

    #endregion // member properties

    static public OverrideGraphicSettings overrideGrSettings_ = null;

    static public UIApplication m_uiApp = null;

    static public string m_strRegAppName = null;

    static private IssueReporterImpl issueReporter_;

    static private IRedimensionService redimensioner_;

    static private IRevitDispatcher revitDispatcher_;

    static private ISelectionService selectionService_;

    EventHandler<DocumentOpenedEventArgs> eh_DocumentOpenedEventArgs;

    EventHandler<DocumentClosingEventArgs> eh_DocumentClosingEventArgs;

    static EventHandler<FailuresProcessingEventArgs> eh_FailuresProcessingEventArgs;

    static EventHandler<ViewActivatedEventArgs> eh_ViewActivatedEventArgs;

    static EventHandler<ChangedSelectionEventArgs> eh_SelectionChangedEventArgs;

    static AddInCommandBinding eh_ReloadLatestCommandBinding;

    static EventHandler<BeforeExecutedEventArgs> eh_ReloadLatestBeforeExecutedHandler;

    static private Dictionary<string, Assembly> m_loadedAssembliesMap = new Dictionary<string,Assembly>();
    static private List<ManagedDialogWrapper> m_DialogsToReactOnSelectionChanged;
  } //class App
} //namespace RevitCadWrapper
