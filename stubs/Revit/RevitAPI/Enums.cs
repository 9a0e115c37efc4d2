// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        OST_Levels = -2000240,
        OST_MechanicalEquipment = -2001140,
        OST_PlumbingFixtures = -2001160,
        OST_DuctCurves = -2008000,
        OST_DuctFitting = -2008010,
        OST_DuctTerminal = -2008013,
        OST_DuctAccessory = -2008016,
        OST_FlexDuctCurves = -2008020,
        OST_PipeCurves = -2008044,
        OST_PipeFitting = -2008049,
        OST_FlexPipeCurves = -2008050,
        OST_PipeAccessory = -2008055,
    }

    public enum BuiltInParameter
    {
        LEVEL_IS_BUILDING_STORY = -1007109,
    }
}
