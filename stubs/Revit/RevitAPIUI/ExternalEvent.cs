// Stand-in for the Revit API (RevitAPIUI.dll), written from this product's callers: not Autodesk's code.
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted = 0, Pending = 1, Denied = 2, TimedOut = 3 }

    /// <summary>A request to run a handler in the host's API context: the host runs it when it next idles.</summary>
    public class ExternalEvent
    {
        private static readonly List<ExternalEvent> s_pending = new List<ExternalEvent>();
        private readonly IExternalEventHandler handler_;

        private ExternalEvent(IExternalEventHandler handler) { handler_ = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            lock (s_pending)
            {
                if (s_pending.Contains(this))
                    return ExternalEventRequest.Pending;
                s_pending.Add(this);
                return ExternalEventRequest.Accepted;
            }
        }

        internal static void RunPending(UIApplication application)
        {
            List<ExternalEvent> raised;
            lock (s_pending)
            {
                raised = new List<ExternalEvent>(s_pending);
                s_pending.Clear();
            }
            foreach (var externalEvent in raised)
                externalEvent.handler_.Execute(application);
        }
    }
}
