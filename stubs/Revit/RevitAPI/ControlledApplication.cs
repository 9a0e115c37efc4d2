// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>The host application as an add-in sees it during start-up.</summary>
    public class ControlledApplication
    {
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;

        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;

        /// <summary>Host side: tells the add-ins a document was opened.</summary>
        public void RaiseDocumentOpened() => DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs());
    }
}

namespace Autodesk.Revit.DB.Events
{
    public class RevitAPIEventArgs : EventArgs
    {
    }

    public class DocumentOpenedEventArgs : RevitAPIEventArgs
    {
    }

    public class DocumentClosingEventArgs : RevitAPIEventArgs
    {
        public DocumentClosingEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }

    public class FailuresProcessingEventArgs : RevitAPIEventArgs
    {
    }
}
