// Stand-in for the Revit API (RevitAPI.dll), written from this product's callers: not Autodesk's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class AddInId
    {
        public AddInId(Guid val) { Guid = val; }

        public Guid Guid { get; }
    }

    public class UpdaterId
    {
        public UpdaterId(AddInId addInId, Guid updaterGuid) { AddInId = addInId; Guid = updaterGuid; }

        public AddInId AddInId { get; }
        public Guid Guid { get; }

        public Guid GetGUID() => Guid;
    }

    public enum ChangePriority { Annotations, AnnotationsAndTags }

    /// <summary>The kind of change a trigger waits for; the product asks only for any change.</summary>
    public class ChangeType
    {
        private ChangeType() { }

        internal static ChangeType Any() => new ChangeType();
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }

    /// <summary>What changed in the document since an updater last ran.</summary>
    public class UpdaterData
    {
        private readonly Document document_;
        private readonly ICollection<ElementId> added_, modified_;

        internal UpdaterData(Document document, ICollection<ElementId> added, ICollection<ElementId> modified)
        {
            document_ = document;
            added_ = added;
            modified_ = modified;
        }

        public Document GetDocument() => document_;
        public ICollection<ElementId> GetAddedElementIds() => added_;
        public ICollection<ElementId> GetModifiedElementIds() => modified_;
    }

    /// <summary>The registered updaters and their triggers. The host runs them when a change is committed.</summary>
    public static class UpdaterRegistry
    {
        private class Registration
        {
            public IUpdater Updater;
            public readonly List<ElementFilter> Triggers = new List<ElementFilter>();
        }

        private static readonly Dictionary<Guid, Registration> s_updaters = new Dictionary<Guid, Registration>();

        public static void RegisterUpdater(IUpdater updater) => RegisterUpdater(updater, false);

        public static void RegisterUpdater(IUpdater updater, bool isOptional)
        {
            Guid id = updater.GetUpdaterId().GetGUID();
            if (s_updaters.ContainsKey(id))
                throw new InvalidOperationException($"Updater {updater.GetUpdaterName()} is already registered.");
            s_updaters[id] = new Registration { Updater = updater };
        }

        public static bool IsUpdaterRegistered(UpdaterId id) => s_updaters.ContainsKey(id.GetGUID());

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change) =>
            s_updaters[id.GetGUID()].Triggers.Add(filter);

        /// <summary>Host side: runs each updater one of whose triggers the committed change meets.</summary>
        public static void NotifyCommitted(Document document, ICollection<ElementId> added, ICollection<ElementId> modified)
        {
            foreach (var registration in s_updaters.Values.ToList())
            {
                bool Meets(ElementId id) => registration.Triggers.Any(filter => filter.PassesFilter(document.GetElement(id)));

                var triggeredAdded = added.Where(Meets).ToList();
                var triggeredModified = modified.Where(Meets).ToList();
                if (triggeredAdded.Count + triggeredModified.Count > 0)
                    registration.Updater.Execute(new UpdaterData(document, triggeredAdded, triggeredModified));
            }
        }
    }

}
