using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

// The native functions the module's managed classes call, with their behaviour in managed code.
internal partial class Module1
{
    // operator new / operator delete
    internal static unsafe void* @new(ulong size) => NativeMemory.Alloc((nuint)size);

    internal static unsafe void delete(void* p, ulong size) => NativeMemory.Free(p);

    // linAttribute::linAttribute(const linAttribute&)
    internal static unsafe linAttribute* CopyAttribute(linAttribute* memory, linAttribute* other)
    {
        Buffer.MemoryCopy(other, memory, sizeof(linAttribute), sizeof(linAttribute));
        return memory;
    }

    // linAttribute::~linAttribute
    internal static unsafe void DestroyAttribute(linAttribute* attribute) => *attribute = default;

    internal static unsafe int GetAttributeUnit(linAttribute* attribute) => attribute->unit;

    // the attribute may be written (flag 1)
    internal static unsafe bool IsAttributeSet(linAttribute* attribute) => (attribute->flags & 1) != 0;

    // the attribute's number of decimals
    internal static unsafe int GetAttributeCount(linAttribute* attribute) => attribute->precision;

    // std::vector<TecInfo>::begin into the iterator's buffer
    internal static unsafe std.NativeIterator* CreateIterator(std.NativeContainer* container, std.NativeIterator* buffer)
    {
        buffer->current = container->first;
        return buffer;
    }

    internal static unsafe bool IsIteratorAtEnd(std.NativeContainer* container, std.NativeIterator* iterator) => iterator->current == container->last;

    internal static unsafe TecInfo* DereferenceIterator(std.NativeIterator* iterator) => iterator->current;

    internal static unsafe void AdvanceIterator(std.NativeIterator* iterator) => iterator->current++;

    // The classification of each module type, read once from Classification.csv beside the module.
    private static readonly Dictionary<CADWrapper.enModuletype, IntPtr> s_classifications = new Dictionary<CADWrapper.enModuletype, IntPtr>();

    internal static unsafe std.NativeContainer* GetTecInfoContainer(CADWrapper.enModuletype moduleType)
    {
        lock (s_classifications)
        {
            if (!s_classifications.TryGetValue(moduleType, out IntPtr container))
                s_classifications[moduleType] = container = (IntPtr)LoadTecInfos(moduleType);
            return (std.NativeContainer*)container;
        }
    }

    private static unsafe std.NativeContainer* LoadTecInfos(CADWrapper.enModuletype moduleType)
    {
        string discipline = null;
        foreach (var module in pelriVio.CadWrapper.ModuleType.AnalyseModules)
            if (module.Index == (int)moduleType)
                discipline = module.Key;

        var rows = new List<(int Id, string Name)>();
        string file = Path.Combine(Path.GetDirectoryName(typeof(Module1).Assembly.Location), "Classification.csv");
        foreach (string line in File.ReadAllLines(file))
        {
            string[] fields = line.Split(';');
            if (fields.Length == 3 && !line.StartsWith("#") && fields[0] == discipline)
                rows.Add((int.Parse(fields[1]), fields[2]));
        }

        var container = (std.NativeContainer*)NativeMemory.AllocZeroed((nuint)sizeof(std.NativeContainer));
        container->first = (TecInfo*)NativeMemory.AllocZeroed((nuint)(Math.Max(rows.Count, 1) * sizeof(TecInfo)));
        container->last = container->end = container->first + rows.Count;
        for (int i = 0; i < rows.Count; i++)
        {
            container->first[i].id = rows[i].Id;
            container->first[i].name = (char*)Marshal.StringToHGlobalUni(rows[i].Name);
        }
        return container;
    }

    private static unsafe void FreeTecInfos(std.NativeContainer* container)
    {
        for (TecInfo* info = container->first; info != container->last; info++)
            Marshal.FreeHGlobal((IntPtr)info->name);
        NativeMemory.Free(container->first);
        NativeMemory.Free(container);
    }

    // std::function<void()>: copy, call and destroy. The state is a GCHandle when a managed object is held.
    internal static unsafe std.NativeFunction* CopyFunction(std.NativeFunction* memory, std.NativeFunction* other)
    {
        *memory = *other;
        if (memory->state != null)
            memory->state = (void*)GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr((IntPtr)other->state).Target));
        return memory;
    }

    internal static unsafe void InvokeFunction(std.NativeFunctionBase* function)
    {
        var f = (std.NativeFunction*)function;
        f->invoke(f->state);
    }

    internal static unsafe void ReleaseFunction(std.NativeFunction* function)
    {
        if (function->state != null)
            GCHandle.FromIntPtr((IntPtr)function->state).Free();
        function->state = null;
    }

    // Whether the module option of that name is set; the options are read from the environment here.
    internal static unsafe int IsFlagSet(char* name)
    {
        return name != null && Environment.GetEnvironmentVariable(new string(name)) == "1" ? 1 : 0;
    }

    // CWinApp::ExitInstance of the module: stops the global log and frees the module's native state.
    internal static unsafe void ExitInstance()
    {
        new pelriVio.CommDll.Logger().Stop();
        lock (s_classifications)
        {
            foreach (IntPtr container in s_classifications.Values)
                FreeTecInfos((std.NativeContainer*)container);
            s_classifications.Clear();
        }
    }
}
