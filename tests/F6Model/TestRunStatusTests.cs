/*
 * Builds a test run from two test point results, each carrying only a primary result with one
 * pass/fail rating, and checks the run's overall TestStatus. The cases show how the ratings
 * combine: Pass beside NotTested stays Pass, Warning beside None stays Warning, Fail beside Pass
 * gives Fail, and None beside NotTested gives None.
 */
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
    }
}
