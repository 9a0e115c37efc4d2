// Stand-in for the Revit API (RevitAPIUI.dll), written from this product's callers: not Autodesk's code.
using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    /// <summary>What the host hands an external application at start and stop. The host raises its events.</summary>
    public class UIControlledApplication
    {
        // Revit keeps the session's UIApplication in this private field; add-ins read it by reflection.
        private readonly UIApplication m_uiapplication;
        private readonly Dictionary<RevitCommandId, AddInCommandBinding> bindings_ = new Dictionary<RevitCommandId, AddInCommandBinding>();

        public UIControlledApplication(ControlledApplication application)
        {
            ControlledApplication = application;
            m_uiapplication = new UIApplication(this);
        }

        public ControlledApplication ControlledApplication { get; }

        public AddInId ActiveAddInId { get; } = new AddInId(new Guid("5A1C3E0B-7D2F-4E86-9C41-2B8F6D0A9E13"));

        public event EventHandler<ViewActivatedEventArgs> ViewActivated;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public AddInCommandBinding CreateAddInCommandBinding(RevitCommandId revitCommandId)
        {
            if (!bindings_.TryGetValue(revitCommandId, out var binding))
                bindings_[revitCommandId] = binding = new AddInCommandBinding(revitCommandId);
            return binding;
        }

        /// <summary>Host side: opens a document in its own window and activates its view.</summary>
        public UIDocument OpenDocument(Document document)
        {
            m_uiapplication.ActiveUIDocument = new UIDocument(document);
            ControlledApplication.RaiseDocumentOpened();
            ViewActivated?.Invoke(m_uiapplication, new ViewActivatedEventArgs());
            return m_uiapplication.ActiveUIDocument;
        }

        /// <summary>Host side: the user selected elements in the active document.</summary>
        public void Select(ICollection<ElementId> elementIds)
        {
            var uidoc = m_uiapplication.ActiveUIDocument;
            uidoc.Selection.SetElementIds(elementIds);
            SelectionChanged?.Invoke(m_uiapplication, new SelectionChangedEventArgs(elementIds));
        }

        /// <summary>Host side: the host is idle and runs the external events raised since it last was.</summary>
        public void RaiseIdling()
        {
            ExternalEvent.RunPending(m_uiapplication);
        }
    }
}
