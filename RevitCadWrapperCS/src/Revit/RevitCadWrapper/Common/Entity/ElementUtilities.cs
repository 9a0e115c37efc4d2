/*
 * Declares an empty utility class with no members.
 */
using Autodesk.Revit.DB;
using liNear.Revit.Common.Utils;
using pelriVio.CadWrapper;
using liNear.Revit.CadWrapper;

namespace RevitCadWrapper
{
    public class ElementUtilities
    {
    }
}
