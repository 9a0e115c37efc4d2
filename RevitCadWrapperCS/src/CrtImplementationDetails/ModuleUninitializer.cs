/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the application domain unloads
 * or the process exits. The static constructor creates the single instance, and that instance's
 * constructor hooks both events. AddHandler pushes handlers under a shared static lock, and the
 * unload callback walks the stack under the same lock.
 */
namespace CrtImplementationDetails
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;

    ///
    /// Stack of module uninitialization handlers. In its own object so as to avoid
    /// overhead related to the static constructors.
    /// 
    class ModuleUninitializer : System.Collections.Stack
    {
        [System.Security.SecuritySafeCritical]
        internal void AddHandler(System.EventHandler handler)
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            lock (@lock)
            {
                // Prepares the handler in advance so it can run at unload time without further JIT
                // work.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
        }

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            System.EventHandler handler = new System.EventHandler(SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [System.Security.SecurityCritical]
        [PrePrepareMethod]
        void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            lock (@lock)
            {
                // Stack enumeration runs from the top down, so the handler added last runs first;
                // handlers are not popped afterwards.
                foreach (System.EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
        }

        private static object @lock = new object();

        internal static ModuleUninitializer _ModuleUninitializer;

    };
}
