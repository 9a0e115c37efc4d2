// Stand-in for the Revit API (RevitAPIUI.dll), written from this product's callers: not Autodesk's code.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    /// <summary>The running session of the host's user interface.</summary>
    public class UIApplication
    {
        internal UIApplication(UIControlledApplication application) { }

        public UIDocument ActiveUIDocument { get; internal set; }

        public IntPtr MainWindowHandle => IntPtr.Zero;
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }

        public Document Document { get; }
        public View ActiveView => Document.ActiveView;
        public View ActiveGraphicalView => Document.ActiveView;
        public Selection.Selection Selection { get; } = new Selection.Selection();
    }

    public static class TaskDialog
    {
        /// <summary>Shows a message; the stand-in host writes it to its console.</summary>
        public static Result Show(string title, string mainInstruction)
        {
            Console.WriteLine($"[{title}] {mainInstruction}");
            return Result.Succeeded;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private ICollection<ElementId> ids_ = new List<ElementId>();

        public ICollection<ElementId> GetElementIds() => new List<ElementId>(ids_);

        public void SetElementIds(ICollection<ElementId> elementIds) { ids_ = new List<ElementId>(elementIds); }
    }
}
