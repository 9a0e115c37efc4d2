/*
 * Exception types for a module that failed to load. The base type carries a message and a primary
 * cause. The handler subtype adds a second, nested exception raised while handling the first,
 * keeps it through serialization, and prints both exceptions in one block of text.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
  [Serializable]
  class ModuleLoadException : Exception
  {
    public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

    protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
    {
    }

    public ModuleLoadException(string message) : base(message)
    {
    }
  }


  [Serializable]
  class ModuleLoadExceptionHandlerException : ModuleLoadException
  {
    /// <summary>
    /// Placeholders in order are {0} the exception type, {1} the message, {2} the primary exception
    /// text and {3} the nested exception text, with start and end marker lines around each
    /// exception.
    /// </summary>
    private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

    protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      // Reads the key that GetObjectData writes, so the two key strings must stay identical or
      // deserialization loses the nested exception.
      NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
    }

    public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
    {
      NestedException = nestedException;
    }


    public Exception NestedException { get; set; }

    public override string ToString()
    {
      // A missing inner or nested exception prints as an empty block between its markers instead
      // of failing.
      var innerExceptionString = InnerException != null ? InnerException.ToString() : string.Empty;
      var nestedExceptionString = NestedException != null ? NestedException.ToString() : string.Empty;
      return string.Format(formatString, GetType(), Message != null ? Message : string.Empty, innerExceptionString != null ? innerExceptionString : string.Empty, nestedExceptionString != null ? nestedExceptionString : string.Empty);
    }

    [SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("NestedException", NestedException, typeof(Exception));
    }
  }
}
