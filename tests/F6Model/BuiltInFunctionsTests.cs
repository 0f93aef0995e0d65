using Obsaro.F6.Scripting;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class BuiltInFunctionsTests
    {
        [Fact]
        public void ComplexFunctionsReadCartesianAndPolarText()
        {
            BuiltInFunctions oFunctions = new BuiltInFunctions();

            Assert.Equal("5", oFunctions.imabs("3+j4"));
            Assert.Equal("2", oFunctions.imabs(oFunctions.polar("2", "30")));
        }

        [Fact]
        public void TextIsTextAndANumberIsNonText()
        {
            BuiltInFunctions oFunctions = new BuiltInFunctions();

            Assert.Equal("TRUE", oFunctions.istext("VA"));
            Assert.Equal("FALSE", oFunctions.istext("67"));
            Assert.Equal("FALSE", oFunctions.isnontext("VA"));
            Assert.Equal("TRUE", oFunctions.isnontext("67"));
        }

        [Fact]
        public void ModOfANegativeMultipleOfTheDivisorIsZero()
        {
            BuiltInFunctions oFunctions = new BuiltInFunctions();

            // (before: 3, the divisor added to a zero remainder)
            Assert.Equal(0, oFunctions.mod(-6, 3));
        }
    }
}
