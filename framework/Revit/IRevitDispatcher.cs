using System;
using Autodesk.Revit.UI;

namespace pelriVio.Revit.Framework
{
    /// <summary>Runs tasks with the host's UIApplication: at once where the host allows it, else queued for its next external event.</summary>
    public interface IRevitDispatcher
    {
        bool Invoke(Action<UIApplication> task);

        bool BeginInvoke(Action<UIApplication> task);

        void AsyncInvoke(Action<UIApplication> task);

        void AsyncInvoke(Action<UIApplication> task, int waitMS);

        bool TryGetApplication(out UIApplication application);
    }
}
