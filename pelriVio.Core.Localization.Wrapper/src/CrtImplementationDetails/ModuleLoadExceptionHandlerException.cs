/*
 * Load exception that carries a second, nested exception besides the primary inner one. It writes
 * the nested exception into serialized data and reads it back, and its ToString prints both
 * exceptions in labelled sections.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
  [Serializable]
  internal class ModuleLoadExceptionHandlerException : ModuleLoadException
  {
    private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
    private Exception m_nestedException;

    protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // Reads the key that GetObjectData writes below, so the two names must stay identical or
      // deserialization fails.
      this.NestedException = (Exception) info.GetValue(nameof (NestedException), typeof (Exception));
    }

    public ModuleLoadExceptionHandlerException(
      string message,
      Exception innerException,
      Exception nestedException)
      : base(message, innerException)
    {
      this.NestedException = nestedException;
    }

    public Exception NestedException
    {
      get => this.m_nestedException;
      set => this.m_nestedException = value;
    }

    /// <summary>
    /// Fills the four placeholders with type, message, inner and nested text; a missing message or
    /// exception becomes an empty string, so both sections print even when empty.
    /// </summary>
    public override string ToString() => string.Format(ModuleLoadExceptionHandlerException.formatString, this.GetType(), this.Message ?? string.Empty, this.InnerException != null ? this.InnerException.ToString() : string.Empty, this.NestedException != null ? this.NestedException.ToString() : string.Empty);

    [SecurityCritical]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      // Stores the nested exception under the key the protected constructor reads back.
      info.AddValue("NestedException", this.NestedException, typeof (Exception));
    }
  }
}
