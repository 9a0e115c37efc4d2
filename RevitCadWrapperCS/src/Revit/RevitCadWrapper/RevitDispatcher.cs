/*
 * Lets code hand work to Revit by queuing tasks on an ExternalEventHandler and raising an
 * ExternalEvent, so that Revit calls the handler in its API context. OnStartup must run first,
 * because it builds the queue, the handler and the event that AsyncInvokeImpl and
 * TryGetApplication rely on. BeginInvoke tries Invoke first and falls back to queuing. The waitMS
 * overload also starts a WaitAndCheckHelper thread.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading;
using pelriVio.Core.Common;
using pelriVio.Revit.Framework;

namespace RevitCadWrapper
{
    partial class ExternalEventHandler : IExternalEventHandler
    {
        public UIApplication uiApp_;
        /// <summary>
        /// Created in OnStartup and filled by AsyncInvokeImpl.
        /// </summary>
        public Queue<Action<UIApplication>> queuedActions_;
        public string GetName()
        {
            return "Northwind Task Execution";
        }
    }

    [Export(typeof(IRevitDispatcher))]
    [Export(typeof(IExtensionModuleController))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    partial class RevitDispatcher : IExtensionModuleController, IRevitDispatcher
    {
        private ExternalEvent externalEvent_ = null;
        private ExternalEventHandler externalEventHandler_ = null;

        private void AsyncInvokeImpl(Action<UIApplication> task)
        {
            Mutex tmp = null;
            using (var mutex = new Mutex())
            {
                tmp = mutex; // der Mutex soll geschützt im Scope gehalten werden 
                tmp.WaitOne();
                // The task is enqueued before Raise, so it is already waiting when Revit answers
                // the event.
                externalEventHandler_.queuedActions_.Enqueue(task);
                externalEvent_.Raise();
                tmp.ReleaseMutex();
            }
        }

        private void LogStackTrace()
        {
            var stack = new System.Diagnostics.StackTrace();
            // Inspects at most the first 10 frames; with 4 frames only those 4 are checked.
            for (int i = 0; i < Math.Min(10, stack.FrameCount); ++i)
            {
                var method = stack.GetFrame(i)?.GetMethod();
                if (method.DeclaringType == null)
                    continue;
                var mname = $"{(method.DeclaringType != null ? method.DeclaringType.FullName : "")}.{method.Name}";
                // Skips names containing Invoke, ctor, get_ or set_, and types whose full name
                // starts with "System." or "MS.Internal."; the lengths 7 and 12 match those
                // prefixes.
                if (mname.IndexOf("Invoke") < 0 && mname.IndexOf("ctor") < 0 && mname.IndexOf("get_") < 0 && mname.IndexOf("set_") < 0 && String.Compare(method.DeclaringType?.FullName, 0, "System.", 0, 7) != 0 && String.Compare(method.DeclaringType?.FullName, 0, "MS.Internal.", 0, 12) != 0)
                {
                    System.Diagnostics.Debug.Print(mname);
                    pelriVio.CommDll.Logger.WriteGlobal("RevitDispatcher.AsyncInvoke", mname);
                }
            }
        }

        public Result OnStartup(UIControlledApplication application)
        {
            externalEventHandler_ = new ExternalEventHandler();
            externalEventHandler_.queuedActions_ = new Queue<Action<UIApplication>>();
            // The queue already exists by the time the event is created.
            externalEvent_ = ExternalEvent.Create(externalEventHandler_);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        public bool BeginInvoke(Action<UIApplication> task)
        {
            // True means Invoke handled the task; false means the task was passed to AsyncInvoke
            // instead.
            if (Invoke(task))
                return true;

            AsyncInvoke(task);
            return false;
        }

        public void AsyncInvoke(Action<UIApplication> task, int waitMS)
        {
            // The helper thread starts before the task is queued below.
            var thread = new System.Threading.Thread(new WaitAndCheckHelper(externalEventHandler_, waitMS, task).WaitAndCheck);
            thread.Start();
            AsyncInvoke(task);
        }

        public bool TryGetApplication(out UIApplication application)
        {
            // Gives null and returns false before OnStartup has run or while the handler has no
            // uiApp_.
            application = externalEventHandler_?.uiApp_;
            return application != null;
        }
    }

    partial class WaitAndCheckHelper
    {
        public WaitAndCheckHelper(ExternalEventHandler handler, int waitMS, Action<UIApplication> task)
        {
            waitMS_ = waitMS;
            task_ = task;
            handler_ = handler;
        }

        private int waitMS_;
        private Action<UIApplication> task_;
        private ExternalEventHandler handler_;
    }
}
