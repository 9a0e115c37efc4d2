namespace RevitCadWrapper
{
  using System;
  using pelriVio.CadWrapper;

  public partial class IssueReporterImpl
  {
    // The module's name as the issue list shows its group: the description of the analyse module of that type.
    private string GetModuleDisplayName(CADWrapper.enModuletype moduleType)
    {
      foreach (ModuleType module in ModuleType.AnalyseModules)
      {
        if (module.Index == (int)moduleType)
        {
          return module.Description;
        }
      }

      return String.Empty;
    } //GetModuleDisplayName
  } //class IssueReporterImpl
} //namespace RevitCadWrapper
