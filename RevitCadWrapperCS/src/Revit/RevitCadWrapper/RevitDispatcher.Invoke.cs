using Autodesk.Revit.UI;
using System;
using System.Threading;

namespace RevitCadWrapper
{
    partial class ExternalEventHandler
    {
        // the host's thread, known once the host first ran this handler: tasks may run at once on it
        public Thread hostThread_;

        public void Execute(UIApplication app)
        {
            uiApp_ = app;
            hostThread_ = Thread.CurrentThread;
            while (true)
            {
                Action<UIApplication> action;
                lock (queuedActions_)
                {
                    if (queuedActions_.Count == 0)
                        break;
                    action = queuedActions_.Dequeue();
                }
                action(app);
            }
        }
    }

    partial class RevitDispatcher
    {
        // Runs the task at once when called on the host's thread with the application known; else leaves it to the caller.
        public bool Invoke(Action<UIApplication> task)
        {
            UIApplication application;
            if (!TryGetApplication(out application) || externalEventHandler_.hostThread_ != Thread.CurrentThread)
                return false;

            task(application);
            return true;
        }

        // Queues the task for the host's next external event.
        public void AsyncInvoke(Action<UIApplication> task)
        {
            LogStackTrace();
            lock (externalEventHandler_.queuedActions_)
                AsyncInvokeImpl(task);
        }
    }

    partial class WaitAndCheckHelper
    {
        // Waits the given time, then logs when the host has still not run the task.
        public void WaitAndCheck()
        {
            Thread.Sleep(waitMS_);
            bool pending;
            lock (handler_.queuedActions_)
                pending = handler_.queuedActions_.Contains(task_);
            if (pending)
                pelriVio.CommDll.Logger.WriteGlobal("RevitDispatcher.AsyncInvoke", $"task not run after {waitMS_} ms");
        }
    }
}
