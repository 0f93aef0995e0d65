using System;
using Obsaro.F6.Model;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class VoltageCharTestTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();

        public void Dispose()
        {
            m_oPreferences.Dispose();
        }

        [Theory]
        [InlineData(EVoltOrientation.LineLine, 69.28)]
        [InlineData(EVoltOrientation.LineNeutral, 120.0)]
        public void AVoltageTestsMaximumSourceVoltageIsTheRelaysLimitPhaseToNeutral(EVoltOrientation eOrientation, double dMax)
        {
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.MaxTestVoltage.CurrentValue = 120;
            oRelay.MaxTestVoltOrientation = eOrientation;
            F6tVoltageCharTest oTest = new F6tVoltageCharTest();
            oTest.InitializeNewTest(oRelay, null);
            oTest.OnRelayHookup(oRelay);

            double dMin, dMaxFound;
            oTest.GetVoltageMinMax(out dMin, out dMaxFound);

            Assert.Equal(dMax, dMaxFound);
        }
    }
}
