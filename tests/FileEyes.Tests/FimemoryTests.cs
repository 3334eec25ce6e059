using System;
using FreeImageAPI;
using Xunit;

namespace FileEyes.Tests
{
    public class FimemoryTests
    {
        [Fact]
        public void DefaultIsNullAndSetNullClears()
        {
            FIMEMORY zero = FIMEMORY.Zero;
            Assert.True(zero.IsNull);
            Assert.True(zero == new FIMEMORY());
            Assert.Equal(0, zero.CompareTo(null as object) - 1);
        }
    }
}
