/*
 * Converts a single response test from the F6 model into an instrument Test with prefault, offset,
 * action, extended and reset states. Convert creates the Test and copies the battery and reference
 * frequency from the parent test. Each state is then filled by its own loader, several of which
 * live in the timed-base and base converters. Once all states hold their sources, the
 * frequency-varying flag and the common base frequency are derived from them.
 */
#region using

using System.Linq;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using F6 = Obsaro.F6;

#endregion

namespace Obsaro.F2K.Driver.Converters.Tests
{
    internal static class ResponseTestSingleConverter
    {
        internal static Test Convert(this F6.Model.ResponseTestSingle f6Test, Configuration configuration)
        {
            Test instrumentTest = new Test(configuration);
            instrumentTest.Source = f6Test.ParentTest;
            instrumentTest.LoadBattery(f6Test.ParentTest);
            // Set before the states are loaded, because the action-state loader converts the sense
            // delay to cycles using this frequency through the state's parent.
            instrumentTest.ReferenceFrequency = f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency();

            var preFault = instrumentTest.AddPrefaultState();
            preFault.LoadPrefaultStateFrom(f6Test);
            var postFault = instrumentTest.AddOffsetState();
            postFault.LoadOffsetStateFrom(f6Test.ParentTest);
            var corTest = instrumentTest.AddActionState();
            corTest.LoadActionStateFrom(f6Test);
            var extended = instrumentTest.AddExtendedState();
            extended.LoadExtendedStateFrom(f6Test.ParentTest);
            var resetState = instrumentTest.AddResetState();
            resetState.LoadResetStateFrom(f6Test);
            instrumentTest.IsFrequencyVaryingTest = Constants.FrequencyMacros.Contains(f6Test.ParentTest.ProtestMacro.ToString());
            // Runs last because it reads every source from all the states added above, and it
            // needs the frequency-varying flag, which is set on the previous line.
            instrumentTest.CommonBaseFrequency = HarmonicsHelper.CalculateFrequencyAndHarmonics(instrumentTest.AllSourcesAcrossStates, instrumentTest.IsFrequencyVaryingTest);
            return instrumentTest;
        }

        private static void LoadActionStateFrom(this State actionState, F6.Model.ResponseTestSingle f6Test)
        {
            // Offset and extended durations are copied only when positive, so a zero or negative
            // value leaves the state's existing values untouched.
            var PostFaultState = f6Test.OffsetDuration.CurrentValue > 0;
            var hasExtendedState = f6Test.ParentTest.ExtendDuration.CurrentValue > 0;
            actionState.Duration = f6Test.MaxOnTime.ToMilliseconds();
            actionState.Sense.Label = LogicalNamesConverter.TryParse(f6Test.ParentTest.SenseInput1.Trigger != null
                ? f6Test.ParentTest.SenseInput1.Trigger.Label
                : null);
            actionState.Sense.Event = f6Test.ParentTest.SenseInput1.Event.ToExternalEvents();
            actionState.Sense.Delay = (short)f6Test.ParentTest.SenseDelay.ToF2KCycles(actionState.Parent.ReferenceFrequency);
            actionState.Sense.Duration = (short)f6Test.ParentTest.SenseDuration.ToMilliseconds();
            if (PostFaultState)
            {
                actionState.OffsetDuration = f6Test.OffsetDuration.ToMilliseconds();
            }
            if (hasExtendedState)
            {
                actionState.ExtendedDuration = (short)f6Test.ParentTest.ExtendDuration.ToMilliseconds();
            }

            // The action needs a primary source among the master's sources; if there is none,
            // conversion stops with an exception.
            var source = f6Test.GetPrimarySource( actionState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);
            if (source == null)
                throw Exceptions.F2KDriverException.ActionSourceNotOnMaster ;

            actionState.Action = ActionTypesConverter.ToActionType(f6Test.ActionType);
            var gt = f6Test.ParentTest;
            // SourceInfo and Sources are read with the same index, so the two lists are expected
            // to line up one to one.
            for (int index = 0; index < f6Test.ParentTest.SourceInfo.Count; index++)
            {
                F6.Model.SourceInfo si = gt.SourceInfo[index];
                F6.Model.SourceStateInfo actionStateInfo = si.ActionInfo;
                F6.Model.Source f6Source = gt.Sources[index];
                ResponseTestBaseConverter.LoadActionSource(actionState, f6Test.TestValue.CurrentValue, f6Test.OffsetValue, PostFaultState, source, gt, si, actionStateInfo, f6Source);

            }
        }

    }
}
