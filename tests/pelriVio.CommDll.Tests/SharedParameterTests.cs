using System.Runtime.InteropServices;
using Xunit;

namespace pelriVio.CommDll.Tests
{
    public unsafe class SharedParameterTests
    {
        // sharedParamInfo (112 bytes): CStringW description at +0.
        [Fact]
        public void SharedParameterInfoCopiesTheNativeInfoAndReleasesItOnDispose()
        {
            byte* native = (byte*)NativeMemory.AllocZeroed(112);
            char* description = NativeData.CString("Fire rating of the wall");
            *(char**)native = description;

            var info = new SharedParameterInfo((sharedParamInfo*)native, true, 300);

            Assert.Equal("Fire rating of the wall", info.Description);
            Assert.True(info.Obsolete);
            Assert.Equal(300, info.DefaultLevelOfInformation);
            Assert.Equal(2, NativeData.Refs(description));
            info.Dispose();
            info.Dispose();
            Assert.Equal(1, NativeData.Refs(description));
            NativeData.FreeCString(description);
        }

        // linCadValueRestriction (64 bytes): int type at +0, CStringW pattern at +24.
        [Fact]
        public void ValueRestrictionCopiesTheNativeRestrictionAndReleasesItOnDispose()
        {
            byte* native = (byte*)NativeMemory.AllocZeroed(64);
            char* pattern = NativeData.CString("[A-Z]{2}-\\d+");
            *(int*)native = (int)CadValueRestriction.PatternRestriction;
            *(char**)(native + 24) = pattern;

            var restriction = new SharedParameterValueRestriction((linCadValueRestriction*)native);
            *(int*)native = (int)CadValueRestriction.NoRestriction;

            Assert.Equal(CadValueRestriction.PatternRestriction, restriction.RestrictionType);
            Assert.Equal(2, NativeData.Refs(pattern));
            restriction.Dispose();
            restriction.Dispose();
            Assert.Equal(1, NativeData.Refs(pattern));
            NativeData.FreeCString(pattern);
        }
    }
}
