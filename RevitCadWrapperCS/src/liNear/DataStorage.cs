using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace liNear.Revit.Common.DataStorage
{
    /// <summary>Where a module keeps its data in the model.</summary>
    internal class StorageScope
    {
        public StorageScope(string name) { Name = name; }

        public string Name { get; }
    }

    internal static class NetStorageScopes
    {
        public static readonly StorageScope General = new StorageScope("General");
        public static readonly StorageScope Heating = new StorageScope("Heating");
        public static readonly StorageScope PotableWater = new StorageScope("PotableWater");
        public static readonly StorageScope WasteWater = new StorageScope("WasteWater");
        public static readonly StorageScope Ventilation = new StorageScope("Ventilation");
        public static readonly StorageScope Gas = new StorageScope("Gas");
        public static readonly StorageScope Cooling = new StorageScope("Cooling");
    }

    /// <summary>Reads the shared parameters the modules write onto model elements.</summary>
    internal static class SharedParametersManager
    {
        public static bool TryGetParameterValue(Document document, string elementId, string parameterName, ref string value)
        {
            Parameter parameter = document?.GetElement(CadWrapper.Utilities.ToElementId(elementId))?.LookupParameter(parameterName);
            if (parameter == null || !parameter.HasValue)
                return false;

            value = parameter.AsString() ?? parameter.AsValueString();
            return true;
        }

        /// <summary>The shared parameters of the model that carry the named property.</summary>
        public static IEnumerable<string> GetMappedParameterNames(Document document, string propertyName)
        {
            return new FilteredElementCollector(document).Any(element => element.LookupParameter(propertyName) != null)
                ? new[] { propertyName }
                : Enumerable.Empty<string>();
        }
    }
}

namespace liNear.Revit.CommonWrapper.DataStorage
{
    /// <summary>The transaction the modules write the model in.</summary>
    internal class GlobalWritingTransaction
    {
    }
}
