/*
 * Checks SrcConfigAddins.ConvertSources on tests built from lists of channel names. Missing phases
 * are filled in, pins are numbered over the result, voltages go to the left bank, and an
 * out-of-order list gives no configuration at all.
 */
using System.Linq;
using Obsaro.Converter.Library;
using Obsaro.F6.Model;
using Xunit;

namespace Obsaro.Tests.Converter
{
    public class SrcConfigAddinsTests
    {
        /// <summary>
        /// Each name becomes a Source whose ChannelID and Label are both that name, added in the
        /// order given.
        /// </summary>
        private static ProtectionSuiteTestBase MakeTest(params string[] asChannels)
        {
            ProtectionSuiteTestBase oTest = new ProtectionSuiteTestBase();
            foreach (string sChannel in asChannels)
            {
                Source oSource = new Source();
                oSource.ChannelID = oSource.Label = sChannel;
                oTest.Sources.Add(oSource);
            }
            return oTest;
        }

        [Fact]
        public void ConvertSources_PadsMissingPhaseAndAssignsPins()
        {
            SrcConfigAddins oConfig = new SrcConfigAddins(MakeTest("VA", "VC", "IA", "IB", "IC"));
            oConfig.ConvertSources(true);

            // VB is absent, so it is inserted between VA and VC and flagged IsPadded. Pins then
            // run from 1 to 6 over the padded list.
            Assert.Equal(new[] { "VA", "VB", "VC", "IA", "IB", "IC" }, oConfig.SourcePadInfos.Select(p => p.PsSource.ChannelID));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, oConfig.SourcePadInfos.Select(p => p.PinNo));
            Assert.Equal(new[] { false, true, false, false, false, false }, oConfig.SourcePadInfos.Select(p => p.IsPadded));
            // The voltages take the left bank and the currents take the right.
            Assert.Equal(new[] { true, true, true, false, false, false }, oConfig.SourcePadInfos.Select(p => p.IsLeftBank));
        }

        [Theory]
        [InlineData(false, new[] { "VA", "VB" })]
        [InlineData(true, new[] { "VA", "VB", "VC" })]
        public void ConvertSources_PadsPhasesAfterTheLastOnlyWhenAsked(bool bPad, string[] asExpected)
        {
            // With only VA and VB, the phase after the last one, VC, is added only when bPad is
            // true.
            SrcConfigAddins oConfig = new SrcConfigAddins(MakeTest("VA", "VB"));
            oConfig.ConvertSources(bPad);

            Assert.Equal(asExpected, oConfig.SourcePadInfos.Select(p => p.PsSource.ChannelID));
        }

        [Fact]
        public void ConvertSources_VoltageAfterCurrentGivesNoConfiguration()
        {
            // A voltage after a current breaks the order, and the result is empty rather than
            // partial.
            SrcConfigAddins oConfig = new SrcConfigAddins(MakeTest("VA", "IA", "VB"));
            oConfig.ConvertSources(true);

            Assert.Empty(oConfig.SourcePadInfos);
        }
    }
}
