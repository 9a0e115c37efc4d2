using System;
using System.Runtime.InteropServices;

namespace pelriVio.CommDll.Tests
{
    // Native memory laid out as the part's natives read it (x64 MFC/ATL/STL layouts).
    internal static unsafe class NativeData
    {
        // CStringW: a pointer to the characters, after a 24-byte CStringData header
        // { IAtlStringMgr*; int nDataLength; int nAllocLength; int nRefs; }.
        public static char* CString(string s)
        {
            byte* data = (byte*)NativeMemory.AllocZeroed((nuint)(24 + (s.Length + 1) * 2));
            *(int*)(data + 8) = s.Length;
            *(int*)(data + 12) = s.Length;
            *(int*)(data + 16) = 1;
            s.AsSpan().CopyTo(new Span<char>(data + 24, s.Length));
            return (char*)(data + 24);
        }

        public static int Refs(char* psz) => *(int*)((byte*)psz - 8);

        public static void FreeCString(char* psz) => NativeMemory.Free((byte*)psz - 24);

        // std::vector<const wchar_t*>: first, last, end.
        public static NativeInterop.NativeBlock* StringVector(params string[] items)
        {
            char** elements = (char**)NativeMemory.Alloc((nuint)(Math.Max(items.Length, 1) * 8));
            for (int i = 0; i < items.Length; i++)
                elements[i] = (char*)Marshal.StringToHGlobalUni(items[i]);
            char*** vector = (char***)NativeMemory.Alloc(24);
            vector[0] = elements;
            vector[1] = vector[2] = elements + items.Length;
            return (NativeInterop.NativeBlock*)vector;
        }

        // CPtrList: vptr, pNodeHead, pNodeTail, nCount, pNodeFree, pBlocks, nBlockSize;
        // a node is pNext, pPrev, data.
        public static NativeCatalogList* CatalogList(linCatalogInfo*[] items)
        {
            long* list = (long*)NativeMemory.AllocZeroed(56);
            long* prev = null;
            foreach (linCatalogInfo* item in items)
            {
                long* node = (long*)NativeMemory.AllocZeroed(24);
                node[1] = (long)prev;
                node[2] = (long)item;
                if (prev == null)
                    list[1] = (long)node;
                else
                    prev[0] = (long)node;
                prev = node;
            }
            list[2] = (long)prev;
            list[3] = items.Length;
            return (NativeCatalogList*)list;
        }
    }
}
