/*
 * Decides whether a Revit element counts as a mechanical fitting part: fabrication parts go
 * through HasAllowedCustomId, and family instances count only when their mechanical fitting is a
 * transition.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

internal partial class Module1
{
  internal static bool IsMechanicalFittingPart(Element element)
  {
    if (element == null)
    {
      return false;
    }

    // The exact type comparison means classes derived from these types fall through to false.
    if (element.GetType() == typeof(FabricationPart))
    {
      return HasAllowedCustomId(element as FabricationPart);
    }

    if (element.GetType() == typeof(FamilyInstance))
    {
      MechanicalFitting fitting = (element as FamilyInstance).MEPModel as MechanicalFitting;
      if (fitting != null)
      {
        return fitting.PartType == PartType.Transition;
      }
    }

    return false;
  }
}
