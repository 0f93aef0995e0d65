using Obsaro.F6.Model;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class PowerSwingTestTests
    {
        [Fact]
        public void ASwingTestSetFromAnImpedanceFunctionTakesTheLinesZeroSequenceImpedance()
        {
            RelayFunctionImpedance oFunction = RelayFunctionImpedance.Create("21");
            oFunction.Z1LineImpedance.CurrentValue1 = 2;
            oFunction.Z1LineImpedance.CurrentValue2 = 80;
            oFunction.Z0LineImpedance.CurrentValue1 = 6;
            oFunction.Z0LineImpedance.CurrentValue2 = 70;
            F6tClassicSwingTest oTest = new F6tClassicSwingTest();

            oTest.SetDefaultValues(null, oFunction);

            Assert.Equal(6.0, oTest.ZeroSequenceImpedance.CurrentValue1);
            Assert.Equal(70.0, oTest.ZeroSequenceImpedance.CurrentValue2);
        }
    }
}
