using System.Globalization;
using SelviZa.Exceptions;
using Xunit;

namespace Framework.Tests
{
    public class ExceptionsTests
    {
        [Fact]
        public void FactoryBuildsLocalizedExceptionFromResourceTexts()
        {
            NullArgumentException e = NullArgumentExceptionFactory.ConstructFromArgumentName("location");

            Assert.Equal("The argument location must not be null.", e.Message);
            // DebugDetail must carry the same text as Message, so both come from the one resource
            // text.
            Assert.Equal(e.Message, e.DebugDetail);
            Assert.IsAssignableFrom<IllegalArgumentException>(e);
        }
    }
}
