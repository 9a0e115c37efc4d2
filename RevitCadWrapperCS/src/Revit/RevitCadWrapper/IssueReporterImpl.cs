/*
 * Turns module-typed calls into issue events, and each module type maps to a constant group GUID,
 * a display name and a short discipline code. ReportIssues first raises IssueGroupRegistered for
 * the module's group, then raises IssuesReported with the same group id and the caller's list.
 * InvalidateIssues raises IssuesInvalidated with copies of any filters it is given. The class is
 * exported as shared under both the interface and the concrete type, so importers of either type
 * within one container get the same instance. Each event is raised only when it has subscribers.
 */
namespace RevitCadWrapper
{
  using System;
  using liNear.Common.Issues;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;

  [PartCreationPolicy(CreationPolicy.Shared)]
  [Export(typeof(IIssueReporter))]
  [Export(typeof(IssueReporterImpl))]
  public partial class IssueReporterImpl : IIssueReporter
  {
    #region IIssueReporter mebers

    public virtual event EventHandler<IssuesInvalidatedEventArgs> IssuesInvalidated;

    public virtual event EventHandler<IssuesReportedEventArgs> IssuesReported;

    public virtual event EventHandler<IssueGroupRegisteredEventArgs> IssueGroupRegistered;


    /// <summary>
    /// Passes null for the state and type filters, so those properties are left as the args object
    /// set them.
    /// </summary>
    public void InvalidateIssues(CADWrapper.enModuletype moduleType, string[] filterLabels)
    {
      InvalidateIssues(moduleType, filterLabels, null, null);
    }


    /// <summary>
    /// Each non-null filter is copied into a new array of the event's element type. For example,
    /// three labels give a new string[3], since GetLength(0) is the length of a one-dimensional
    /// array. A null filter leaves its property untouched.
    /// </summary>
    public void InvalidateIssues(CADWrapper.enModuletype moduleType, string[] filterLabels, int[] filterIssueStates, int[] filterIssueTypes)
    {
      IssuesInvalidatedEventArgs args = new IssuesInvalidatedEventArgs();

      // A module type that is not listed yields Guid.Empty.
      Guid groupId = GetModuleGroupGuid(moduleType);
      args.GroupId = groupId;

      if (filterLabels != null)
      {
        args.FilterLabels = new string[filterLabels.GetLength(0)];
        filterLabels.CopyTo(args.FilterLabels, 0);
      }

      if (filterIssueStates != null)
      {
        args.FilterIssueStates = new IssueState[filterIssueStates.GetLength(0)];
        filterIssueStates.CopyTo(args.FilterIssueStates, 0);
      }

      if (filterIssueTypes != null)
      {
        args.FilterIssueTypes = new IssueType[filterIssueTypes.GetLength(0)];
        filterIssueTypes.CopyTo(args.FilterIssueTypes, 0);
      }


      IssuesInvalidated?.Invoke(this, args);
    }


    /// <summary>
    /// The group is registered on every call, so IssueGroupRegistered fires each time, even for a
    /// module that was already reported. The reports list is passed on as the same reference, not
    /// copied.
    /// </summary>
    public void ReportIssues(CADWrapper.enModuletype moduleType, List<IssueReport> reports)
    {
      RegisterGroup(moduleType);

      IssuesReportedEventArgs args = new IssuesReportedEventArgs();

      Guid groupId = GetModuleGroupGuid(moduleType);
      args.GroupId = groupId;

      args.Issues = reports;

      IssuesReported?.Invoke(this, args);
    }

    #endregion // IIssueReporter mebers


    #region helper methods

    /// <summary>
    /// The GUIDs are constants, so a given module type always yields the same group id.
    /// </summary>
    private Guid GetModuleGroupGuid(CADWrapper.enModuletype moduleType)
    {
      switch (moduleType)
      {
      case   CADWrapper.enModuletype.eHeating:
      { 
        return new Guid("B16BDC21-4D0E-4D09-B8D7-DD6428FC78B1");
      }
      case   CADWrapper.enModuletype.eTwPlan:
      {
        return new Guid("508F97D0-16B3-461F-A1A1-27C1D4AAF597");
      }
      case   CADWrapper.enModuletype.eAwPlan:
      {
        return new Guid("5C1C8E22-B338-40BB-95DA-1042254E8052");
      }
      case   CADWrapper.enModuletype.eElectro:
      {
        return new Guid("9E3E7915-0668-410C-AD1D-3BEF29810F0A");
      }
      case   CADWrapper.enModuletype.eRubbishRemoval:
      {
        return new Guid("75BC91AF-F0C8-4D2A-9948-DF69B0B0D7F2");
      }
      case   CADWrapper.enModuletype.eKitchen:
      {
        return new Guid("32715F9B-8D0B-4C2D-9B9A-EC32A6B9B83F");
      }
      case   CADWrapper.enModuletype.eNForms:
      {
        return new Guid("4B02A155-5EAB-4CCE-BB69-D30E2C4275F2");
      }
      }

      return Guid.Empty;
    } //GetModuleGroupGuid


    /// <summary>
    /// For example, eElectro gives "L" and eTwPlan gives "TW". Types that are not listed give an
    /// empty string.
    /// </summary>
    private string GetModuleDiscipline(CADWrapper.enModuletype moduleType)
    {
      switch (moduleType)
      {
      case CADWrapper.enModuletype.eHeating:
      {
        return "H";
      }
      case CADWrapper.enModuletype.eTwPlan:
      {
        return "TW";
      }
      case CADWrapper.enModuletype.eAwPlan:
      {
        return "AW";
      }
      case CADWrapper.enModuletype.eElectro:
      {
        return "L";
      }
      case CADWrapper.enModuletype.eRubbishRemoval:
      {
        return "G";
      }
      case CADWrapper.enModuletype.eKitchen:
      {
        return "K";
      }
      case CADWrapper.enModuletype.eNForms:
      {
        return "B";
      }
      }

      return String.Empty;
    } //GetModuleDiscipline


    /// <summary>
    /// The disciplines array always has exactly one element. For a module type that is not listed,
    /// the group is registered with Guid.Empty and an empty discipline.
    /// </summary>
    private void RegisterGroup(CADWrapper.enModuletype moduleType)
    {
      IssueGroupRegisteredEventArgs registeredArgs = new IssueGroupRegisteredEventArgs();

      Guid groupId = GetModuleGroupGuid(moduleType);
      registeredArgs.GroupId = groupId;

      registeredArgs.GroupDisplayName = GetModuleDisplayName(moduleType);

      string[] disciplines = new string[1];
      string discipline = GetModuleDiscipline(moduleType);
      disciplines[0] = discipline;
      registeredArgs.Disciplines = disciplines;

      IssueGroupRegistered?.Invoke(this, registeredArgs);
    } //RegisterGroup

    #endregion // helper methods
  } //class IssueReporterImpl
} //namespace RevitCadWrapper
