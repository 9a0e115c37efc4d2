using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace liNear.Revit.Common.GUI
{
    internal static class InteractionService
    {
        /// <summary>The element the user picked: the host's single selected element of one of the categories (any, if none given).</summary>
        public static Element PickElement(UIDocument uidoc, string prompt, BuiltInCategory[] categories)
        {
            return uidoc.Selection.GetElementIds()
                .Select(id => uidoc.Document.GetElement(id))
                .FirstOrDefault(element => element != null && (categories.Length == 0 || (element.Category != null && categories.Contains(element.Category.BuiltInCategory))));
        }
    }

    /// <summary>Temporary markers the modules draw into the model.</summary>
    internal static class VisualHelpers
    {
        private static readonly Dictionary<Document, List<ElementId>> s_visuals = new Dictionary<Document, List<ElementId>>();

        public static ElementId AddMarker(Document document, XYZ point, string text)
        {
            var marker = document.AddElement(new TextElement { Name = text, Text = text, Location = new LocationPoint(point) });
            if (!s_visuals.TryGetValue(document, out var visuals))
                s_visuals[document] = visuals = new List<ElementId>();
            visuals.Add(marker.Id);
            return marker.Id;
        }

        public static void delete(Document document, ElementId id)
        {
            document.Delete(id);
            if (s_visuals.TryGetValue(document, out var visuals))
                visuals.Remove(id);
        }

        public static void deleteAll(Document document)
        {
            if (s_visuals.TryGetValue(document, out var visuals))
                foreach (var id in visuals.ToList())
                    delete(document, id);
        }
    }
}
