/*
 * Checks that imabs reads complex text in cartesian form (3+j4 has magnitude 5) and in the form
 * that polar returns.
 */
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
    }
}
