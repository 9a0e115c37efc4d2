using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using pelriVio.Core.Common;
using Xunit;

namespace pelriVio.CommDll.Tests
{
    public unsafe class CollectionTests
    {
        [Fact]
        public void StringCollectionEnumeratesTheNativeList()
        {
            var collection = new NativeStringCollection(NativeData.StringVector("Wall", "Door", "Fenster"));

            Assert.Equal(new[] { "Wall", "Door", "Fenster" }, new List<string>(collection));
        }

        [Fact]
        public void StringEnumeratorEndsAndStartsOverOnReset()
        {
            using var empty = new NativeStringCollection(NativeData.StringVector()).GetEnumerator();
            Assert.False(empty.MoveNext());

            using var e = new NativeStringCollection(NativeData.StringVector("a", "b")).GetEnumerator();
            Assert.True(e.MoveNext());
            Assert.True(e.MoveNext());
            Assert.Equal("b", e.Current);
            Assert.False(e.MoveNext());
            e.Reset();
            Assert.Null(e.Current);
            Assert.True(e.MoveNext());
            Assert.Equal("a", e.Current);
            e.Dispose();
        }

        private static linCatalogInfo* Impl(CatalogInfo info) =>
            (linCatalogInfo*)Pointer.Unbox(typeof(CatalogInfo).GetField("pImpl_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(info));

        private static linCatalogInfo*[] CatalogItems(int count)
        {
            var items = new linCatalogInfo*[count];
            for (int i = 0; i < count; i++)
                items[i] = (linCatalogInfo*)NativeMemory.AllocZeroed(8);
            return items;
        }

        [Fact]
        public void CatalogCollectionWrapsEachListItem()
        {
            var items = CatalogItems(3);
            var wrapped = new List<CatalogInfo>(new CatalogInfoCollection(NativeData.CatalogList(items)));

            Assert.Equal(3, wrapped.Count);
            for (int i = 0; i < 3; i++)
                Assert.True(Impl(wrapped[i]) == items[i]);
        }

        [Fact]
        public void CatalogEnumeratorEndsAndStartsOverOnReset()
        {
            using var empty = new CatalogInfoCollection(NativeData.CatalogList(CatalogItems(0))).GetEnumerator();
            Assert.False(empty.MoveNext());

            var items = CatalogItems(2);
            using var e = new CatalogInfoCollection(NativeData.CatalogList(items)).GetEnumerator();
            Assert.True(e.MoveNext());
            Assert.True(e.MoveNext());
            Assert.False(e.MoveNext());
            e.Reset();
            Assert.Null(e.Current);
            Assert.True(e.MoveNext());
            Assert.True(Impl(e.Current) == items[0]);
            e.Dispose();
        }
    }
}
