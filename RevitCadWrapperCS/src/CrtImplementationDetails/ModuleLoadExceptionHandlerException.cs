/*
 * Extends ModuleLoadException with a second, nested exception, so a failure raised while handling
 * the primary one is kept alongside it. The primary cause travels as InnerException and the nested
 * one in NestedException. Both survive serialization and appear in ToString.
 */
namespace CrtImplementationDetails
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    ///
    /// Exception raised if an exception is raised while running a module
    /// constructor/destructor. If an exception occurs while handling the exception, we
    /// store both...
    /// 
    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the value under the same "NestedException" key that GetObjectData writes;
            // renaming only one side breaks deserialization.
            NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// The placeholders take, in order, the type name, the message, the primary exception text
        /// and the nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        private System.Exception _NestedException;

        public System.Exception NestedException
        {
            get
            {
                return _NestedException;
            }

            set
            {
                _NestedException = value;
            }
        }

        public override string ToString()
        {
            // Missing parts become empty strings, so ToString does not throw on a null inner
            // exception, nested exception or message.
            string innerText = InnerException != null ? InnerException.ToString() : string.Empty;
            string nestedText = NestedException != null ? NestedException.ToString() : string.Empty;
            string message = Message != null ? Message : string.Empty;
            return string.Format(formatString, GetType(), message, innerText, nestedText);
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is stored first, so the standard exception fields come before the
            // extra nested entry.
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
            System.GC.KeepAlive(this);
        }
    }
}
