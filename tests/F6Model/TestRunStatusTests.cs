using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class TestRunStatusTests
    {
        [Theory]
        [InlineData(EPassFail.Pass, EPassFail.NotTested, EPassFail.Pass)]
        [InlineData(EPassFail.Warning, EPassFail.None, EPassFail.Warning)]
        [InlineData(EPassFail.Pass, EPassFail.Fail, EPassFail.Fail)]
        [InlineData(EPassFail.None, EPassFail.NotTested, EPassFail.None)]
        public void ARunTakesTheMostSevereRatingOfItsPoints(EPassFail eFirst, EPassFail eSecond, EPassFail eRun)
        {
            TestRun oRun = new TestRun();
            foreach (EPassFail ePoint in new[] { eFirst, eSecond })
            {
                oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = new ResultInfoBase { PassFail = ePoint } });
            }

            Assert.Equal(eRun, oRun.TestStatus);
        }

        [Fact]
        public void ADifferentialCharacteristicPointMeasuredFarFromItsCharacteristicFailsTheRun()
        {
            F6tDifferentialCharTest oTest = new F6tDifferentialCharTest();
            oTest.AddSingleTestPoint(1.0, 0.0, 0, false);
            F6tExpectedValue oExpected = oTest.TestPoints[0].Expected;
            F6tResultInfoDifferential oResult = new F6tResultInfoDifferential();
            oResult.Set(EResultOperation.Operation, oExpected.Value.CurrentValue + 5, oExpected, ETolerance.Percent);

            TestRun oRun = new TestRun();
            oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = oResult });

            Assert.Equal(EPassFail.Fail, oRun.TestStatus);
        }
    }
}
