using System.Collections.Generic;
using System.Diagnostics;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using liNear.Revit.Common.GUI;

namespace liNear.Revit.CadWrapper
{
    /// <summary>The module's view helpers: location highlights and navigation.</summary>
    internal static class Framework
    {
        private static readonly Dictionary<Document, List<ElementId>> s_highlights = new Dictionary<Document, List<ElementId>>();

        public static void AddLocationHighlight(UIDocument uidoc, XYZ location, string text)
        {
            Document document = uidoc.Document;
            if (!s_highlights.TryGetValue(document, out var highlights))
                s_highlights[document] = highlights = new List<ElementId>();
            highlights.Add(VisualHelpers.AddMarker(document, location, text));
        }

        public static void RemoveHighlights(UIDocument uidoc, bool resetTemporaryViewMode)
        {
            if (uidoc == null)
                return;

            if (s_highlights.TryGetValue(uidoc.Document, out var highlights))
            {
                foreach (var id in highlights)
                    VisualHelpers.delete(uidoc.Document, id);
                s_highlights.Remove(uidoc.Document);
            }

            View view = uidoc.ActiveGraphicalView;
            if (resetTemporaryViewMode && view != null && view.IsInTemporaryViewMode(TemporaryViewMode.TemporaryViewProperties))
                view.EnableTemporaryViewPropertiesMode(ElementId.InvalidElementId);
        }

        /// <summary>The reports tab is the program's dock pane; this host has none, so the request is only traced.</summary>
        public static void NavigateToReportsTab()
        {
            Trace.WriteLine("RevitCadWrapper: navigate to the reports tab");
        }
    }

    internal static class Utilities
    {
        public static ElementId ToElementId(string id)
        {
            return int.TryParse(id, out int value) ? new ElementId(value) : null;
        }

        /// <summary>The host of an insulation element; null, since no insulation is tracked.</summary>
        public static ElementId GetHostIdFromInsulation(View view, ElementId insulationId)
        {
            return null;
        }

        /// <summary>Hides or shows the insulation in the model; returns how many elements changed (none, since no insulation is tracked).</summary>
        public static int HideShowInsulation(Document document, bool hide)
        {
            return 0;
        }
    }
}
