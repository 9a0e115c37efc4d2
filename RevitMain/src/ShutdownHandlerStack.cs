/*
 * Keeps a process-wide stack of shutdown callbacks and runs them, newest first, when the app
 * domain unloads or the process exits. The single instance subscribes to both events in its
 * constructor, and Register and the teardown run share one lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

internal class ShutdownHandlerStack : Stack
{
    private static readonly object @lock = new object();

    [SecurityCritical]
    static ShutdownHandlerStack()
    {
    }

    [SecuritySafeCritical]
    internal void Register(EventHandler item)
    {
        lock (@lock)
        {
            // Prepares the delegate ahead of time so it can run during teardown without further
            // preparation.
            RuntimeHelpers.PrepareDelegate(item);
            Push(item);
        }
    }

    internal static ShutdownHandlerStack Instance = new ShutdownHandlerStack();

    /// <summary>
    /// Prevents a default instance of the <see cref="ShutdownHandlerStack"/> class from being created.
    /// </summary>
    [SecuritySafeCritical]
    private ShutdownHandlerStack()
    {
        var handler = new EventHandler(RunTeardowns);
        System.AppDomain.CurrentDomain.DomainUnload += handler;
        System.AppDomain.CurrentDomain.ProcessExit += handler;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    private void RunTeardowns(object sender, EventArgs e)
    {
        lock (@lock)
        {
            // Enumerating a Stack yields the last pushed handler first.
            foreach (EventHandler handler in this)
                handler(sender, e);
        }
    }
}
