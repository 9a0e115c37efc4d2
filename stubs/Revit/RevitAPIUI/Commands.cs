// Stand-in for the Revit API (RevitAPIUI.dll), written from this product's callers: not Autodesk's code.
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public enum PostableCommand { ReloadLatest = 33133 }

    public class RevitCommandId
    {
        private RevitCommandId(PostableCommand command) { Id = (int)command; }

        public int Id { get; }

        public static RevitCommandId LookupPostableCommandId(PostableCommand postableCommand) => new RevitCommandId(postableCommand);

        public override bool Equals(object obj) => obj is RevitCommandId other && other.Id == Id;
        public override int GetHashCode() => Id;
    }

    /// <summary>An add-in's hook into one of the host's own commands.</summary>
    public class AddInCommandBinding
    {
        internal AddInCommandBinding(RevitCommandId commandId) { RevitCommandId = commandId; }

        public RevitCommandId RevitCommandId { get; }

        public event EventHandler<BeforeExecutedEventArgs> BeforeExecuted;
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class BeforeExecutedEventArgs : EventArgs
    {
        public BeforeExecutedEventArgs(Document document) { ActiveDocument = document; }

        public Document ActiveDocument { get; }
    }

    public class ViewActivatedEventArgs : EventArgs
    {
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        private readonly System.Collections.Generic.ICollection<ElementId> selectedIds_;

        public SelectionChangedEventArgs(System.Collections.Generic.ICollection<ElementId> selectedIds) { selectedIds_ = selectedIds; }

        public System.Collections.Generic.ISet<ElementId> GetSelectedElements() => new System.Collections.Generic.HashSet<ElementId>(selectedIds_);
    }
}
