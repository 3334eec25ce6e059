/*
 * Checks that FIMEMORY handles compare, hash, order and test for null by their pointer alone.
 * Handles with chosen addresses are built by setting the non-public data field through reflection.
 */
using System;
using System.Reflection;
using FreeImageAPI;
using Xunit;

namespace FileEyes.Tests
{
    public class FimemoryTests
    {
        /// <summary>A handle holding the given address, as native code would hand one back.</summary>
        static FIMEMORY At(long address)
        {
            // The struct is boxed first so SetValue writes into that box; setting a field on an
            // unboxed value would change only a copy.
            object handle = new FIMEMORY();
            typeof(FIMEMORY).GetField("data", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(handle, new IntPtr(address));
            return (FIMEMORY)handle;
        }

        [Fact]
        public void EqualityHashingAndOrderingUseOnlyThePointer()
        {
            FIMEMORY low = At(16), copy = At(16), high = At(32);

            Assert.True(low == copy && !(low != copy));
            Assert.True(low.Equals(copy) && low.Equals((object)copy));
            Assert.Equal(low.GetHashCode(), copy.GetHashCode());
            Assert.True(low != high && !low.Equals((object)high));
            // A plain number with the same value is not equal; only another FIMEMORY can be.
            Assert.False(low.Equals((object)16));

            Assert.Equal(0, low.CompareTo(copy));
            Assert.True(low.CompareTo(high) < 0);
            Assert.True(high.CompareTo((object)low) > 0);
            // Null ranks below every handle, so CompareTo(null) is 1, while an object of another
            // type throws.
            Assert.Equal(1, low.CompareTo(null));
            Assert.Throws<ArgumentException>(() => low.CompareTo((object)"16"));
        }

        [Fact]
        public void ZeroIsNullAndSetNullClearsThePointer()
        {
            FIMEMORY handle = At(16);
            Assert.True(FIMEMORY.Zero.IsNull);
            Assert.False(handle.IsNull);

            handle.SetNull();

            Assert.True(handle.IsNull);
            // After SetNull the handle equals Zero as well as reporting IsNull.
            Assert.Equal(FIMEMORY.Zero, handle);
        }
    }
}
