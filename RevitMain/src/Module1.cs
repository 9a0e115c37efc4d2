using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using pelriVio.Core.DependencyInjection;
using pelriVio.Core.Licenses;

internal partial class Module1
{
    [FixedAddressValueType]
    internal static int unloadGuard;

    [FixedAddressValueType]
    internal static NativeRefBox pendingHandleA;

    [FixedAddressValueType]
    internal static NativeRefBox pendingHandleB;

    [FixedAddressValueType]
    internal static int domainReady;

    [FixedAddressValueType]
    internal static bool registrationDone;

    [FixedAddressValueType]
    internal static NativeRefBox handleCacheA;

    [FixedAddressValueType]
    internal static NativeRefBox handleCacheB;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* nativeStackPtrB;

    [FixedAddressValueType]
    internal static unsafe void* gcHandlePtr;

    [FixedAddressValueType]
    internal static int lockDepth;

    [FixedAddressValueType]
    internal static ulong stackSize;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* nativeStackPtrA;

    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public unsafe static extern void* DecodePointer(void* p0);

    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public unsafe static extern void* EncodePointer(void* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void ReleaseNativeObject(NativeRecord16B* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SetNativeBlock(void* p0, ulong p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void FreeNativeHandle(NativeRecord16D* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void CopyNativeHandle(NativeRecord16D* p0, NativeRecord16D* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe long GetNativeSize(NativeRecord36A* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeHandle* AttachNativeItem(NativeHandle* p0, NativeRecord8D* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord8D* GetNativeOwner(NativeHandle* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void ConvertNativeText(NativeRecord8B* p0, char* p1, int p2, char* p3, int p4);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int MeasureNativeText(char* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord16B* WriteNativeText(NativeRecord16B* p0, int p1, char* p2, uint p3);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void FillNativeBlock(void* p0, ulong p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int GetNativeLength(NativeRecord8B* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe char* GetNativeBuffer(NativeRecord8B* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ResetNativeState();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ReportNativeCode(int p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void ReleaseNativeItem(NativeHandle* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord64A* RetainNativeSession(NativeRecord64A* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void CloseNativeSession(NativeRecord64A* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void LinkNativeItem(NativeLink* p0, NativeHandle* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void FlushNativeLog();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe uint ReadNativeStream(NativeStream* p0, void* p1, uint p2);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SetNativeName(int p0, char* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void WriteNativeStream(NativeStream* p0, void* p1, uint p2);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void* AllocateNativeMemory(ulong p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe ulong GetNativeStreamPosition(NativeStream* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void SeekNativeStream(NativeStream* p0, ulong p1);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void UnlockNativeBlock(void* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int CountNativeChars(char* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int CompareNativeText(char* p0, char* p1, int p2);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int LookupNativeText(char* p0, NativeRecord24D* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void BeginNativeCall();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void CloseNativeBlock(void* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeHandle* MergeNativeItems(NativeHandle* p0, NativeHandle* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int* GetNativeCounter();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ClearNativeCounter();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeHandle* NameNativeItem(NativeHandle* p0, char* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int GetNativeErrorCode(char* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal extern static unsafe bool IsNativeNameValid(char* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static int GetNativeStatus();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int BindNativeModule(NativeRecord4B* p0, NativeRecord232* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord232* ResolveNativeSymbol(NativeRecord4A* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord88* CreateNativeContext();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord168* OpenNativeFile(NativeRecord88* p0, NativeRecord4B* p1, char* p2);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord8B* AttachNativeBuffer(NativeRecord8B* p0, NativeRecord8D* p1);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord8D* CreateNativeSink();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void DetachNativeBuffer(NativeRecord8B* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int SetNativeRange(NativeRecord40B* p0, uint p1, uint p2);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord72A* OpenNativeSlot(NativeRecord72A* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void CloseNativeSlot(NativeRecord72A* p0);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void ReleaseNativeSlot(NativeRecord72A* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeHandle* CloneNativeItem(NativeHandle* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void FreeNativeBlock(void* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static int GetNativeVersion();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int WriteNativeBuffer(NativeRecord4B* p0, uint p1, void* p2);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe NativeRecord4B* CreateNativeWriter();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int ReadNativeBuffer(NativeRecord4B* p0, uint p1, void* p2);

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void* GetNativeHeap();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void ShutdownNativeRuntime();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void SetNativeTimeout(uint p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void CleanNativeState();

    [DllImport("RevitMain.Native.dll", CallingConvention = CallingConvention.Cdecl)]
    internal extern static void PrepareNativeState();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe int GetNativeFlag(NativeRecord16E* p0);

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void** GetNativeTable();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static void StopNativeRuntime();

    [DllImport("RevitMain.Native.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal extern static unsafe void** GetNativeRoot();

    internal static void NotifyLicensesChanged()
    {
        Locator.Instance.GetExportedValue<ILicenseManager>().RaiseLicensesChanged();
    }

    internal static void HandleNativeError(int errorCode)
    {
        if (errorCode == -2147024882)
        {
            ResetNativeState();
        }

        ReportNativeCode(errorCode);
    }

    internal unsafe static NativeRecord16A* ReturnRecord(NativeRecord16A* value)
    {
        return value;
    }

    internal unsafe static NativeHandle* ReturnHandle(NativeHandle* value)
    {
        return value;
    }

    internal unsafe static NativeLink* ReturnLink(NativeLink* value)
    {
        return value;
    }

    internal unsafe static NativeHandle* ReturnHandleB(NativeHandle* value)
    {
        return value;
    }

    internal unsafe static NativeHandle* ReturnHandleC(NativeHandle* value)
    {
        return value;
    }

    internal unsafe static void MergeNativeItemPair(NativeHandle* first, NativeHandle* second)
    {
        MergeNativeItems(first, second);
    }

    internal unsafe static NativeLink* ReturnLinkB(NativeLink* value)
    {
        return value;
    }

    internal unsafe static void LinkNativeItemPair(NativeLink* link, NativeHandle* item)
    {
        LinkNativeItem(link, item);
    }

    internal unsafe static NativeLink* ReturnLinkA(NativeLink* value)
    {
        return value;
    }

    internal unsafe static NativeLink* ReturnLinkC(NativeLink* value)
    {
        return value;
    }

    internal unsafe static void IgnoreB3n(NativeRecord8C* value) { }

    internal unsafe static int CountChars(char* text)
    {
        return CountNativeChars(text);
    }

    internal unsafe static int CompareText(char* first, char* second, int count)
    {
        return CompareNativeText(first, second, count);
    }

    internal unsafe static int LookupText(char* text, NativeRecord24D* table)
    {
        return LookupNativeText(text, table);
    }

    internal static int HandleExitCode(int exitCode)
    {
        switch (exitCode)
        {
        case 0:
        case 80:
            break;
        case 12:
            ResetNativeState();
            break;
        case 22:
        case 34:
            BeginNativeCall();
            ResetNativeState();
            break;
        default:
            BeginNativeCall();
            BeginNativeCall();
            ResetNativeState();
            break;
        }

        return exitCode;
    }

    internal unsafe static void ReleaseB3n(NativeRecord8C* value) { }

    internal unsafe static void ObserveB3nWith(NativeRecord8C* value, NativeRecord16C* observer) { }

    internal static Assembly ResolveModuleAssembly(object sender, ResolveEventArgs args)
    {
        string baseDirectory = Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        string extension = ".dll";
        AssemblyName assemblyName = new AssemblyName(args.Name);
        string fileName = assemblyName.Name + extension;
        string folderName = "RevitMain";
        string assemblyPath = Path.Combine(baseDirectory, folderName, fileName);
        if (File.Exists(assemblyPath))
        {
            return Assembly.LoadFrom(assemblyPath);
        }

        return null;
    }

    internal static unsafe void ProcessModuleCallback(void* first, void* second, NativeCallbackArgs args) { }

    internal static int GetZeroStatus()
    {
        return 0;
    }

    internal unsafe static void RegisterCallback()
    {
        a((delegate*<void>)&a3);
    }

    internal unsafe static NativeSession* InitializeSession(NativeSession* session)
    {
        a(0L, 1u, 0L);
        return session;
    }

    internal unsafe static void InvokeNativeZero()
    {
        a(0L, 0u, 0L);
    }

    internal static void ThrowNestedLoadFailure(Exception primary, Exception nested)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", primary, nested);
    }

    internal static void ThrowLoadFailure(string message)
    {
        throw new CrtImplementationDetails.ModuleLoadException(message);
    }

    internal static void ThrowLoadFailureWith(string message, Exception inner)
    {
        throw new CrtImplementationDetails.ModuleLoadException(message, inner);
    }

    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        ShutdownHandlerStack.Instance.Register(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsUnloadPending()
    {
        switch (la)
        {
        case 0:
        case 1:
            return false;
        default:
            return true;
        }
    }

    [SecuritySafeCritical]
    internal unsafe static int KeepAliveNative(void* value)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanUnload()
    {
        return (aw() && !j6) || (av() && !kc && k6 == default(NativeFlag));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsShutdownComplete()
    {
        return shutdownComplete;
    }

    internal static void ResetDomainReady()
    {
        domainReady = 0;
    }

    internal static void ResetUnloadGuard()
    {
        unloadGuard = 0;
    }

    internal static void ClearRegistration()
    {
        registrationDone = false;
    }

    internal static void ClearHandleCacheA()
    {
        handleCacheA = default;
    }

    internal static void ClearPendingHandleA()
    {
        pendingHandleA = default;
    }

    internal static void ClearHandleCacheB()
    {
        handleCacheB = default;
    }

    internal static void ClearPendingHandleB()
    {
        pendingHandleB = default;
    }

    [SecuritySafeCritical]
    internal unsafe static void OnDefaultDomainInit(NativeModule* module)
    {
        SetHandleMessage((NativeGCHandle*)module, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        @as();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void RegisterUnloadEvents(NativeModule* module)
    {
        SetHandleMessage((NativeGCHandle*)module, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(new EventHandler(OnDomainUnload));
    }

    [SecurityCritical]
    internal static void ExitModule()
    {
        t();
    }

    [SecurityCritical]
    internal unsafe static int OnModuleUnload(void* cookie)
    {
        w();
        j6 = false;
        if (nativeRuntimeStarted)
        {
            ShutdownNativeRuntime();
            k6 = default(NativeFlag);
            nativeRuntimeStarted = false;
        }

        kc = false;
        return 0;
    }

    [PrePrepareMethod]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnDomainUnload(object sender, EventArgs args)
    {
        if (domainReady != 0 && Interlocked.Exchange(ref unloadGuard, 1) == 0)
        {
            bool lastReference = Interlocked.Decrement(ref moduleReferenceCount) == 0;
            ExitModule();
            if (lastReference)
            {
                aj();
            }
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void HandleUnloadFailure(NativeModule* module, Exception primary)
    {
        try
        {
            bool lastReference = Interlocked.Decrement(ref moduleReferenceCount) == 0;
            ExitModule();
            if (lastReference)
            {
                aj();
            }
        }
        catch (Exception nested)
        {
            ThrowNestedLoadFailure(primary, nested);
        }
    }

    [SecurityCritical]
    internal unsafe static NativeModule* PinModuleHandle(NativeModule* module)
    {
        AllocHandle((NativeGCHandle*)module);
        return module;
    }

    [SecurityCritical]
    internal unsafe static void UnpinModuleHandle(NativeModule* module)
    {
        FreeHandle((NativeGCHandle*)module);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void LoadModule(NativeModule* module)
    {
        bool registered = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleMessage((NativeGCHandle*)module, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref moduleReferenceCount);
                registered = true;
            }

            OnModuleUnload(module);
        }
        catch (Exception exception)
        {
            if (registered)
            {
                HandleUnloadFailure(module, exception);
            }

            ThrowLoadFailureWith(GetHandleMessage((NativeGCHandle*)module), exception);
        }
    }

    [SecuritySafeCritical]
    internal unsafe static string GetHandleMessage(NativeGCHandle* handle)
    {
        IntPtr handlePtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)handlePtr;
        return (string)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static NativeGCHandle* SetHandleMessage(NativeGCHandle* handle, string message)
    {
        IntPtr handlePtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)handlePtr;
        gcHandle.Target = message;
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeHandle(NativeGCHandle* handle)
    {
        IntPtr handlePtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = (GCHandle)handlePtr;
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static NativeGCHandle* AllocHandle(NativeGCHandle* handle)
    {
        IntPtr handlePtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)handle = handlePtr.ToInt64();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueType GetHandleValue()
    {
        if (gcHandlePtr != null)
        {
            IntPtr handlePtr = new IntPtr(gcHandlePtr);
            return GCHandle.FromIntPtr(handlePtr);
        }

        return null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void SetHandleValue(object value)
    {
        gcHandlePtr = null;
        a(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasHandle()
    {
        return ah() != null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void IncrementLockDepth()
    {
        if (!HasHandle())
        {
            SetHandleValue(new object());
            lockDepth = 0;
        }

        lockDepth++;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void DecrementLockDepth()
    {
        lockDepth--;
        if (lockDepth == 0)
        {
            ag();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterMonitor()
    {
        Monitor.Enter(ah());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitMonitor()
    {
        Monitor.Exit(ah());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterMonitor()
    {
        bool entered = false;
        if (HasHandle())
        {
            EnterMonitor();
            entered = true;
        }

        return entered;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitMonitor()
    {
        bool exited = false;
        if (HasHandle())
        {
            ExitMonitor();
            exited = true;
        }

        return exited;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureHandle()
    {
        IncrementLockDepth();
        return HasHandle();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ReleaseLockDepth()
    {
        DecrementLockDepth();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int InitializeNativeStackA()
    {
        int result = 0;
        if (EnsureHandle())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            nativeStackASize = 32uL;
            void* pointer = intPtr.ToPointer();
            nativeStackABase = (delegate*<void>*)EncodePointer(pointer);
            nativeStackATop = nativeStackABase;
            result = 1;
        }

        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int InitializeNativeStackB()
    {
        if (EnsureHandle())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            stackSize = 32uL;
            void* pointer = intPtr.ToPointer();
            nativeStackPtrA = (delegate*<void>*)EncodePointer(pointer);
            nativeStackPtrB = nativeStackPtrA;
        }

        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetModuleHandle()
    {
        return typeof(LoaderAnchor).Module.ModuleHandle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> token)
    {
        ModuleHandle moduleHandle = GetModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)token);
        return (delegate*<void*>)runtimeMethodHandle.GetFunctionPointer().ToPointer();
    }
}
