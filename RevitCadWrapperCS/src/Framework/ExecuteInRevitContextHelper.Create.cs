internal partial class ExecuteInRevitContextHelper
{
    // Keeps a copy of the native function, to be run in Revit's context.
    unsafe public ExecuteInRevitContextHelper(std.NativeFunction* function)
    {
        std.NativeFunction* copy = (std.NativeFunction*)Module1.@new(64ul);
        function_ = copy != null ? Module1.CopyFunction(copy, function) : null;
    }
}
