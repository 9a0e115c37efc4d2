/*
 * Holds a native function object, runs it when Execute is called and releases it on Dispose.
 */
using Autodesk.Revit.UI;

internal partial class ExecuteInRevitContextHelper : System.IDisposable
{
    unsafe public void Execute(UIApplication uiapp)
    {
        // The uiapp argument is not passed on; only the stored native function runs, so call this
        // before Dispose clears function_.
        Module1.InvokeFunction((std.NativeFunctionBase*)function_);
        System.GC.KeepAlive(this);
    }

    private unsafe void Function_Delete()
    {
        std.NativeFunction* function = function_;
        if (function != null)
        {
            std.NativeFunction.Release(function);
            Module1.delete(function, 64ul);
            // Nulling the pointer makes a second Dispose a no-op.
            function_ = null;
        }
        System.GC.KeepAlive(this);
    }

    unsafe private global::std.NativeFunction* function_;

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Function_Delete();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
