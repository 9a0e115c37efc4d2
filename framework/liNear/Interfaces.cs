using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace liNear.Revit.Common.Interfaces
{
    /// <summary>Tells the modules when the user's selection in the host changed.</summary>
    public interface ISelectionService
    {
        event EventHandler<ChangedSelectionEventArgs> SelectionChanged;
    }

    public class ChangedSelectionEventArgs : EventArgs
    {
        public ChangedSelectionEventArgs(ICollection<ElementId> selectedIds) { SelectedIds = selectedIds; }

        public ICollection<ElementId> SelectedIds { get; }
    }

    /// <summary>Re-dimensions the nets of a module.</summary>
    public interface IRedimensionService
    {
    }
}
