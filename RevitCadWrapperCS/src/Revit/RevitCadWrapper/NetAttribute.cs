/*
 * Owns a private copy of a native linAttribute. The constructor allocates an 88-byte block through
 * Module1.@new and copies the source into it. The properties read values through that pointer.
 * Dispose(true) destroys the copy and frees the block.
 */
namespace RevitCadWrapper
{
  using System;
  using liNear.Common.Enums;

  public class NetAttribute : System.IDisposable
  {
    /// <summary>
    /// If the copy throws, the finally block frees the allocation. If the allocation returns null,
    /// pimpl_ stays null.
    /// </summary>
    public unsafe NetAttribute(linAttribute* impl)
    {
      linAttribute* memory = (linAttribute*)Module1.@new(88ul);
      bool constructed = false;
      try
      {
        pimpl_ = memory != null ? Module1.CopyAttribute(memory, impl) : null;
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          Module1.delete(memory, 88ul);
        }
      }
      GC.KeepAlive(this);
    }

    /// <summary>
    /// With disposing false, nothing is released. Clearing pimpl_ makes any later Dispose call a
    /// no-op.
    /// </summary>
    unsafe protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        linAttribute* pimpl = pimpl_;

        if (pimpl != null)
        {
          Module1.DestroyAttribute(pimpl);
          // The attribute is torn down first, and then the raw block is freed with the same
          // 88-byte size it was allocated with.
          Module1.delete(pimpl, 88ul);
          pimpl_ = null;
        }

        GC.KeepAlive(this);
      }
    }


    #region methods
    public unsafe EUnit Unit
    {
      get
      {
        // GC.KeepAlive below keeps the wrapper alive until the native call that uses pimpl_ has
        // returned.
        var retVal = Module1.GetAttributeUnit(pimpl_);

        GC.KeepAlive(this);
        return (EUnit)retVal;
      }
    }


    public unsafe bool Writeable
    {
      get
      {
        var retVal = Module1.IsAttributeSet(pimpl_);

        GC.KeepAlive(this);
        return retVal;
      }
    }


    public unsafe int Precision
    {
      get
      {
        var retVal = Module1.GetAttributeCount(pimpl_);

        GC.KeepAlive(this);
        return retVal;
      }
    }

    #endregion // methods
    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }

    #endregion

    #region member properties

    unsafe private linAttribute* pimpl_;
    #endregion
  } //class NetAttribute
} //namespace RevitCadWrapper
