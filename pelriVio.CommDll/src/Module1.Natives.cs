using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

using ATL;
using NativeInterop;

// The native functions the library's classes call, in managed code over native memory.
//
// Layouts (x64, as the native core lays them out):
// - CStringW (8 bytes): a pointer to its characters; a 24-byte CStringData header
//   { IAtlStringMgr* pStringMgr; int nDataLength; int nAllocLength; int nRefs; } sits just before them.
// - NativeBlock (std::vector<const wchar_t*>, 24 bytes): first, last, end pointers to string pointers.
//   NativeStringIterator (8 bytes): a pointer to the current element.
// - NativeCatalogList (CTypedPtrList<CPtrList, linCatalogInfo*>, 56 bytes): vptr, pNodeHead (+8),
//   pNodeTail, nCount, pNodeFree, pBlocks, nBlockSize. A node (24 bytes) is pNext (+0), pPrev, data (+16).
//   A POSITION is a node pointer.
// - linCadValueRestriction (64 bytes): int type (+0), double min (+8), double max (+16),
//   CStringW pattern (+24), 32 bytes of plain values.
// - sharedParamInfo (112 bytes): CStringW description (+0), 104 bytes of plain values.
// - CLogger (80 bytes): BOOL started (+4), CStringW folder (+8), rest unused.
internal partial class Module1
{
    // Setting that names the log folder; without it the logs go to <temp>/pelriVio/Logs.
    internal const string LogFolderVariable = "PELRIVIO_LOG_DIR";

    private const int CStringDataSize = 24;

    private static readonly Dictionary<int, IntPtr> loggers = new Dictionary<int, IntPtr>();

    private static readonly object logLock = new object();

    // operator new / operator delete(void*, size_t)
    internal static unsafe void* @new(ulong size) => NativeMemory.Alloc((nuint)size);

    internal static unsafe void delete(void* p, ulong size) => NativeMemory.Free(p);

    // CStringW helpers
    internal static unsafe char* CStringAlloc(string s)
    {
        byte* data = (byte*)NativeMemory.Alloc((nuint)(CStringDataSize + (s.Length + 1) * 2));
        *(void**)data = null;
        *(int*)(data + 8) = s.Length;
        *(int*)(data + 12) = s.Length;
        *(int*)(data + 16) = 1;
        char* psz = (char*)(data + CStringDataSize);
        s.AsSpan().CopyTo(new Span<char>(psz, s.Length));
        psz[s.Length] = '\0';
        return psz;
    }

    internal static unsafe void CStringAddRef(char* psz)
    {
        if (psz != null)
            ++*(int*)((byte*)psz - CStringDataSize + 16);
    }

    internal static unsafe void CStringRelease(char** field)
    {
        char* psz = *field;
        if (psz != null && --*(int*)((byte*)psz - CStringDataSize + 16) <= 0)
            NativeMemory.Free((byte*)psz - CStringDataSize);
        *field = null;
    }

    // CStringW::operator LPCWSTR
    internal static unsafe char* CStringGetString(CStringW* s) => *(char**)s;

    // std::vector<const wchar_t*>::begin, constructed into mem
    internal static unsafe NativeStringIterator* StringListBegin(NativeBlock* container, NativeStringIterator* mem)
    {
        *(char***)mem = ((char***)container)[0];
        return mem;
    }

    // iterator == container->end()
    internal static unsafe bool StringListAtEnd(NativeBlock* container, NativeStringIterator* it) =>
        *(char***)it == ((char***)container)[1];

    // *it++
    internal static unsafe char* StringListReadNext(NativeStringIterator* it) => *(*(char***)it)++;

    // CPtrList::GetHeadPosition
    internal static unsafe __POSITION* GetHeadPosition(NativeCatalogList* list) => *(__POSITION**)((byte*)list + 8);

    // CPtrList::GetNext: the element at rPosition, and rPosition moved on
    internal static unsafe linCatalogInfo* GetNext(NativeCatalogList* list, __POSITION** rPosition)
    {
        byte* node = (byte*)*rPosition;
        *rPosition = *(__POSITION**)node;
        return *(linCatalogInfo**)(node + 16);
    }

    // linCadValueRestriction::linCadValueRestriction(const linCadValueRestriction&)
    internal static unsafe linCadValueRestriction* CopyCadValueRestriction(linCadValueRestriction* mem, linCadValueRestriction* other)
    {
        *mem = *other;
        CStringAddRef(*(char**)((byte*)mem + 24));
        return mem;
    }

    // linCadValueRestriction::~linCadValueRestriction
    internal static unsafe void DestroyCadValueRestriction(linCadValueRestriction* p) => CStringRelease((char**)((byte*)p + 24));

    // sharedParamInfo::sharedParamInfo(const sharedParamInfo&)
    internal static unsafe sharedParamInfo* CopySharedParamInfo(sharedParamInfo* mem, sharedParamInfo* other)
    {
        *mem = *other;
        CStringAddRef(*(char**)mem);
        return mem;
    }

    // sharedParamInfo::~sharedParamInfo
    internal static unsafe void DestroySharedParamInfo(sharedParamInfo* p) => CStringRelease((char**)p);

    // CLogger::GetLogger(index): the slot that holds the logger with that index, filled on first use
    internal static unsafe CLogger** GetLoggerSlot(int index)
    {
        lock (loggers)
        {
            if (!loggers.TryGetValue(index, out IntPtr slot))
            {
                byte* logger = (byte*)NativeMemory.AllocZeroed(80);
                *(char**)(logger + 8) = CStringAlloc(LogFolderSetting());
                slot = (IntPtr)NativeMemory.Alloc(8);
                *(CLogger**)slot = (CLogger*)logger;
                loggers.Add(index, slot);
            }
            return (CLogger**)slot;
        }
    }

    // the logger a slot holds
    internal static unsafe CLogger* LoggerInSlot(CLogger** slot) => *slot;

    internal static string LogFolderSetting()
    {
        string folder = Environment.GetEnvironmentVariable(LogFolderVariable);
        return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "pelriVio", "Logs") : folder;
    }

    private static unsafe string LogFolder(CLogger* logger) => new string(*(char**)((byte*)logger + 8));

    // CLogger::Start: creates the folder the setting names, then takes it and switches logging on
    internal static unsafe int CLoggerStart(CLogger* logger)
    {
        lock (logLock)
        {
            string setting = LogFolderSetting();
            try
            {
                Directory.CreateDirectory(setting);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return 0;
            }
            char** folder = (char**)((byte*)logger + 8);
            CStringRelease(folder);
            *folder = CStringAlloc(setting);
            *(int*)((byte*)logger + 4) = 1;
            return 1;
        }
    }

    // CLogger::Stop
    internal static unsafe void CLoggerStop(CLogger* logger)
    {
        lock (logLock)
            *(int*)((byte*)logger + 4) = 0;
    }

    // CLogger::IsStarted
    internal static unsafe int CLoggerIsStarted(CLogger* logger) => *(int*)((byte*)logger + 4);

    // CLogger::PurgeLogFiles: deletes the log files last written more than nDays ago
    internal static unsafe void CLoggerPurgeLogFiles(CLogger* logger, int nDays)
    {
        lock (logLock)
        {
            string folder = LogFolder(logger);
            if (!Directory.Exists(folder))
                return;
            DateTime limit = DateTime.Now.AddDays(-nDays);
            foreach (string file in Directory.GetFiles(folder, "pelriVio_*.log"))
                if (File.GetLastWriteTime(file) < limit)
                    File.Delete(file);
        }
    }

    // CLogger::Write: one line to today's log file, while the logger is started
    internal static unsafe void CLoggerWrite(CLogger* logger, string source, string message)
    {
        lock (logLock)
        {
            if (CLoggerIsStarted(logger) == 0)
                return;
            DateTime now = DateTime.Now;
            string file = Path.Combine(LogFolder(logger), "pelriVio_" + now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log");
            File.AppendAllText(file, $"{now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)} [{source}] {message}{Environment.NewLine}");
        }
    }
}
