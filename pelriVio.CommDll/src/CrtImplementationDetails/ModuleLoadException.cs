/*
 * Exception types and an unload-time callback stack for a native C++ module that loads and shuts
 * down inside the runtime. ModuleLoadException carries a load failure.
 * ModuleLoadExceptionHandlerException adds a second, nested exception raised while the first was
 * being handled, and keeps it both across serialization and in ToString. ModuleUninitializer is a
 * process-wide singleton stack of EventHandler callbacks: AddHandler pushes onto it under a shared
 * lock, and the same lock guards the run over the stack when the domain unloads or the process
 * exits.
 */
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected ModuleLoadException(
            SerializationInfo info, StreamingContext context
            ) : base(info, context) { }

        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) {}
        public ModuleLoadException(string message) : base(message) { }
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct LanguageSupport
    {
        private long __opaque_;
    } // struct LanguageSupport
}


namespace CrtImplementationDetails
{
  using System;
  using System.Security;
  
  [Serializable]
  class ModuleLoadExceptionHandlerException : ModuleLoadException
  {
        protected ModuleLoadExceptionHandlerException
        (
            SerializationInfo info, 
            StreamingContext context
        ) : base(info, context)
        {
            // Must match the key GetObjectData writes, otherwise GetValue throws for a missing
            // entry.
            string key="NestedException";
            Type valType = typeof(Exception);
            m_nestedException = (Exception)info.GetValue(key, valType);
        }

        /// <summary>
        /// innerException is the primary failure; nestedException occurred later and is kept
        /// separately.
        /// </summary>
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException
        {
            get { return m_nestedException; }
            set { m_nestedException = value; }
        }

        /// <summary>
        /// Puts the type and message first, then the primary and nested texts between markers; a
        /// null one leaves its block empty.
        /// </summary>
        public override string ToString()
        {
            string innerExceptionString;
            if (InnerException != null)
            {
                innerExceptionString = InnerException.ToString();
            }
            else
            {
                innerExceptionString = String.Empty;
            }

            string nestedExceptionString;
            if (NestedException != null)
            {
                nestedExceptionString = NestedException.ToString();
            }
            else
            {
                nestedExceptionString = String.Empty;
            }

            const string formatString =
                "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

            return String.Format(formatString, this.GetType(), Message, innerExceptionString, nestedExceptionString);
        }

        /// <summary>
        /// Base fields go first; the nested exception is stored under the key the deserialization
        /// constructor reads.
        /// </summary>
        [SecurityCritical]
        public override void
        GetObjectData(
            SerializationInfo info, 
            StreamingContext context)
        {
            base.GetObjectData(info, context);
            Type valType = typeof(Exception);
            info.AddValue("NestedException", NestedException, valType);
        }

        private Exception m_nestedException;
        
  }
}


namespace CrtImplementationDetails
{
  using System;
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.ConstrainedExecution;
  using System.Security;
  using System.Threading;

  /// <summary>
  /// Stack order means unload runs the handlers newest first.
  /// </summary>
  class ModuleUninitializer : Stack
  {
    [SecuritySafeCritical]
    internal void 
    AddHandler(EventHandler handler)
    {
      // lockTaken records whether Enter succeeded, so the finally block only exits a lock it
      // holds.
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try {
        RuntimeHelpers.PrepareConstrainedRegions();
          Monitor.Enter(_lock, ref lockTaken);

        // Prepares the delegate now so it can run in a constrained region during unload.
        RuntimeHelpers.PrepareDelegate(handler);
        base.Push(handler);
      }
      finally {
          if (lockTaken) {
            Monitor.Exit(_lock);
          }
      }
    }
    /// <summary>
    /// Static field initializers run before this body, so _lock's null initializer is overwritten
    /// here.
    /// </summary>
    [SecurityCritical]
    static ModuleUninitializer()
    {
        _lock=new object();
        _ModuleUninitializer = new ModuleUninitializer();
    }
    [SecuritySafeCritical]
    private ModuleUninitializer()
    {
      // One handler covers both DomainUnload and ProcessExit.
      var handler=new EventHandler(this.SingletonDomainUnload);
      AppDomain.CurrentDomain.DomainUnload+=handler;
      AppDomain.CurrentDomain.ProcessExit+=handler;
    }
    [PrePrepareMethod]
    [SecurityCritical]
    private void 
    SingletonDomainUnload(
        object source, 
        EventArgs arguments
    )
    {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try {
        RuntimeHelpers.PrepareConstrainedRegions();
        // The lock is held over the whole run, so concurrent AddHandler calls wait; an exception
        // from a callback ends the loop early.
        Monitor.Enter(_lock, ref lockTaken);
        var enumerator=GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                ((EventHandler)enumerator.Current)(source, arguments);
            }
        }
        finally {
            // Disposes the enumerator even when a callback throws.
            var disposable=enumerator as IDisposable;
            if (disposable!=null) {
              disposable.Dispose();
            }
        }
      }
      finally {
          if (lockTaken) {
            Monitor.Exit(_lock);
          }
      }
    }


    // Fields
    internal static ModuleUninitializer _ModuleUninitializer;
    private static object _lock = null;
    
  }
}
