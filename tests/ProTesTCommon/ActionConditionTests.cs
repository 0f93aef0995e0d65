/*
 * Checks the label, value and unit rows that a linear ramp action condition lists for each
 * quantity, and the captions that expected-value and actual-value labels choose for a macro type.
 * Rows flattens each row to label|value|unit so that a whole list compares as one string array.
 */
using System.Linq;
using Obsaro.ProTesT.Common;
using Xunit;

namespace Obsaro.Tests.ProTesTCommon
{
    public class ActionConditionTests
    {
        private static string[] Rows(DobActionCondition condition)
        {
            return condition.ActionConditions.Select(l => l.LabelItem + "|" + l.ValueItem + "|" + l.UnitItem).ToArray();
        }

        [Fact]
        public void LrampCurrent_ListsRampWithPhaseCompensationBeforeLimit()
        {
            DobLrampActionCondition condition = new DobLrampActionCondition(EnumActionType.Current, "1", "10", "0.1", "5", "4");
            condition.CreateActionCondition();
            // Inserted after CreateActionCondition, the compensation row is expected at fifth
            // place, just before the limit row, not after it.
            condition.InsertPhaseCompensation("30");

            Assert.Equal(new[]
            {
                "Offset Current:|1|(Amps)",
                "Offset Duration:|10|(Cycles)",
                "Plus or Minus Delta Current:|0.1|(Amps)",
                "Delta Time:|5|(Cycles)",
                "Phase Compensation Angle:|30|(deg)",
                "Current Limit:|4|(Amps)"
            }, Rows(condition));
        }

        [Theory]
        [InlineData(EnumActionType.Frequency, "Delta Time:|5|(msecs)")]
        [InlineData(EnumActionType.Voltage, "Delta Time:|5|(Cycles)")]
        public void LrampStepTime_UnitFollowsQuantity(EnumActionType type, string stepRow)
        {
            DobLrampActionCondition condition = new DobLrampActionCondition(type, "1", "10", "0.1", "5", "4");
            condition.CreateActionCondition();
            // Row 3 is the delta time row, and its unit is expected to be msecs for frequency but
            // Cycles for voltage.
            Assert.Equal(stepRow, Rows(condition)[3]);
        }

        [Fact]
        public void UnknownQuantity_ListsNothing()
        {
            DobLrampActionCondition condition = new DobLrampActionCondition(EnumActionType.None, "1", "10", "0.1", "5", "4");
            // With no quantity chosen, CreateActionCondition is expected to add no rows at all.
            condition.CreateActionCondition();
            Assert.Empty(condition.ActionConditions);
        }

        [Theory]
        [InlineData("LRAMPI", "Exp Current: (Amps)")]
        [InlineData("TIMEI", "Exp Time:")]
        [InlineData("MAXTAV", "Exp Angle:")]
        [InlineData("NOSUCH", "")]
        public void ExpLabelSimple_CaptionFollowsMacroType(string macroType, string expected)
        {
            // An unknown macro type such as NOSUCH is expected to leave the caption empty rather
            // than throw.
            ExpLabelSimple label = new ExpLabelSimple(macroType);
            label.SetLabels();
            Assert.Equal(expected, label.ExpectedValueLabel);
        }

        [Theory]
        [InlineData("LRAMPF", "Error:")]
        [InlineData("FRDRMP", "Error: (Hz)")]
        [InlineData("LRAMPI", "Error: %")]
        public void ActualLabelSimple_ErrorUnitFollowsMacroType(string macroType, string expected)
        {
            ActualLabelSimple label = new ActualLabelSimple(macroType);
            label.SetLabels();
            Assert.Equal(expected, label.ErrorLabel);
        }
    }
}
