/*
 * Runs a recording-only test and collects recorded samples from the instrument. F6000RecordOnly
 * first checks that every recording-enabled source is reported by the instrument, arms recording
 * through Setup, then waits for a manual proceed or a timed delay while polling for abort.
 * GetResults then requests sample blocks in order and spreads them into wired-input and source
 * result arrays. Setup and GetResults do nothing unless recording is enabled and the hardware has
 * the F6820 capability, and they mark progress in the instrument's recording state, moving from
 * Armed to Collecting, Saving and Idle.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.Util;
using log4net;
using System;
using System.Reflection;
using System.Threading;

namespace Obsaro.F6.Tests
{
    public class F6000RecordExecute
    {
        private F6000RecordExecute()
        {
        }

        public static void F6000RecordOnly(FInstrument instrument, RecordingTest oTest)
        {
            ILog oLogger = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

            oLogger.Info("Starting");

            AIMGetSourceInfo oConfig = new AIMGetSourceInfo();
            oConfig.Execute(instrument.Channel);

            string sMissing = MissingSources(oConfig, oTest);
            // A recording-enabled source the instrument does not report stops the run before
            // anything is armed.
            if (sMissing != null)
                throw new Exception(LocalizedStrings.SR.MissingSources(sMissing));

            Setup(instrument, oTest);

            // The delay starts after Setup has armed recording; the loop checks abort and the end
            // condition every 500 ms.
            DateTime oEndDelay = DateTime.Now.AddSeconds(oTest.DelaySeconds);
            while (!instrument.RequestAbortTest)
            {
                bool bDone = false;
                if (oTest.RecordingRunMode == ERecordingRunMode.Manual)
                    bDone = instrument.Proceed;
                else
                    bDone = DateTime.Now >= oEndDelay;

                if (bDone)
                    break;

                Thread.Sleep(500);
            }

            // Proceed is cleared so a later manual run waits again; an abort returns without
            // collecting results.
            instrument.Proceed = false;
            if (instrument.RequestAbortTest)
                return;

            GetResults(instrument, oTest);
        }

        public static void Setup(FInstrument instrument, TestBase oModel)
        {
            // Both conditions must hold; otherwise the instrument is left unarmed and its
            // recording state unchanged.
            if (!oModel.RecordingModel.RecordingEnabled || ((instrument.HardwareConfiguration.Capability & EHardwareOptions.F6820) == 0))
                return;

            AIMSetChannels oMsg = AimSetup(oModel);
            oMsg.Execute(instrument.Channel);

            instrument.CurrentRecordingState = FInstrument.RecordingState.Armed;
        }

        public static void GetResults(FInstrument oInstrument, TestBase oModel)
        {
            oInstrument.CurrentRecordingState = FInstrument.RecordingState.Collecting;

            RecordingModel oRecordingModel = oModel.RecordingModel;
            if (!oRecordingModel.RecordingEnabled || ((oInstrument.HardwareConfiguration.Capability & EHardwareOptions.F6820) == 0))
                return;

            AIMGetSourceInfo oSourceInfo = new AIMGetSourceInfo();
            oSourceInfo.Execute(oInstrument.Channel);

            foreach (AIMSourceInfo oInfo in oSourceInfo.SourceInformation)
            {
                if (oInfo.Name.Length > 0)
                {
                    Source oSource = oModel.FindSourceByChannelID(oInfo.Name);
                    if (oSource != null)
                    {
                        // Recorded range and AC/DC flag come from what the instrument reports for
                        // the matching channel ID; unnamed or unmatched entries are ignored.
                        oSource.RecordedRange = oSource.AdjustRecordedRange(oInfo.Range, 0, oInfo.AcDc == EPtRangeAcDc.DC);
                        oSource.RecordedDCSource = (oInfo.AcDc == EPtRangeAcDc.DC);
                    }
                }
            }

            oModel.AllocateRecordingResults();

            int iTotalSamples = oRecordingModel.SampleCount;
            // The index advances only by the samples actually returned, so an empty reply repeats
            // the request at the same index; an abort request ends the loop early.
            for (int i = 0; i < iTotalSamples && !oInstrument.RequestAbortTest; )
            {
                AIMGetResults oResultsMsg = new AIMGetResults();
                oResultsMsg.Execute(oInstrument.Channel);

                int iNumSamples = oResultsMsg.ChannelData.Length;

                // Each block must start at the current index, which keeps samples from being
                // skipped or written twice.
                if (oResultsMsg.SampleNum != i)
                    throw new Exception(LocalizedStrings.SR.UnexpectedSampleNumber);

                if (oResultsMsg.Error != EAIMError.NoError)
                    throw new Exception(((EnumLocalizer)F6Shared.Localizer).EnumString(typeof(EAIMError), oResultsMsg.Error));

                if (iNumSamples != 0)
                {
                    //
                    // Wired Contact Inputs
                    //

                    foreach (WiredInput oInput in oModel.WiredInputs)
                    {
                        if (WiredInput.CanRecordDigital(oInput.ChannelID) && oInput.DigitalRecordingEnabled)
                        {
                            for (int n = 0; n < iNumSamples; n++)
                                oInput.DigitalResults[i + n] = oResultsMsg.ChannelData[n].Digital[oInput.HardwareChannelIndex];
                        }
                    }

                    //
                    // Loop through analog channels
                    //

                    int ixSample = 0;
                    // Analog values in each sample are read in a fixed order, with enabled LN1 to
                    // LN8 inputs first and then recording-enabled sources in source order, and
                    // ixSample walks that order.
                    for (int n = 1; n <= 8; n++)
                    {
                        WiredInput oInput = oModel.FindWiredInput("LN" + n);
                        if (oInput == null || !oInput.AnalogRecordingEnabled)
                            continue;

                        oInput.RecordedRange = oInput.RecordingRange;

                        for (int k = 0; k < iNumSamples; k++)
                            oInput.AnalogResults[i + k] = ConvertAnalogResult(oResultsMsg.ChannelData[k].Analog[ixSample]);
                        ixSample++;
                    }

                    foreach (Source oSource in oModel.Sources)
                    {
                        if (oSource.RecordingEnabled)
                        {
                            int[] oResults = oSource.Results;
                            for (int k = 0; k < iNumSamples; k++)
                                oResults[i + k] = ConvertAnalogResult(oResultsMsg.ChannelData[k].Analog[ixSample]);
                            ixSample++;
                        }
                    }

                    i += iNumSamples;
                    oInstrument.CurrentSamplesRecorded = i;
                    oInstrument.CurrentRecordingState = FInstrument.RecordingState.Saving;
                }
            }

            oInstrument.CurrentRecordingState = FInstrument.RecordingState.Idle;
        }

        private static int ConvertAnalogResult(int iResult)
        {
            // Treats the value as a 16-bit two's-complement number: 65535 becomes -1 and 32767
            // stays 32767.
            if (iResult >= 32768)
                iResult -= 65536;
            return iResult;
        }

        private static AIMSetChannels AimSetup(TestBase oModel)
        {
            RecordingModel oModelInfo = oModel.RecordingModel;

            AIMSetChannels oConfigMsg = new AIMSetChannels();
            oConfigMsg.TransitionType = EInputSense.OpenClose;

            switch (oModelInfo.Trigger.RecordingTriggerType)
            {
                case ERecordingTrigger.Immediate:
                    oConfigMsg.Trigger = EAIMTriggerSource.AlwaysOn;
                    break;

                // External tests trigger on entry to state 0; state triggers use the chosen
                // state's recording trigger index.
                case ERecordingTrigger.ExternalTest:
                    oConfigMsg.Trigger = EAIMTriggerSource.OnStateEntry;
                    oConfigMsg.StateNumber = 0;
                    break;

                case ERecordingTrigger.State:
                    {
                        RecordingTriggerState oState = oModelInfo.Trigger as RecordingTriggerState;
                        oConfigMsg.Trigger = EAIMTriggerSource.OnStateEntry;
                        oConfigMsg.StateNumber = (ushort)oState.State.RecordingTriggerIndex;
                    }
                    break;

                case ERecordingTrigger.Digital:
                    {
                        RecordingTriggerDigital oDigital = oModelInfo.Trigger as RecordingTriggerDigital;
                        oConfigMsg.Trigger = EAIMTriggerSource.OnTransition;
                        oConfigMsg.TransitionInput = (ushort)oDigital.WiredInput.HardwareChannelIndex;
                        // Only that one trigger event selects close-open sensing; every other
                        // event keeps the open-close default set above.
                        oConfigMsg.TransitionType = (oDigital.TriggerTransition == ETriggerEvent.OnClose_OffOpen_OnClose) ? EInputSense.CloseOpen : EInputSense.OpenClose;
                    }
                    break;

                case ERecordingTrigger.Analog:
                    {
                        RecordingTriggerAnalog oAnalog = oModelInfo.Trigger as RecordingTriggerAnalog;
                        oConfigMsg.Trigger = EAIMTriggerSource.OnAnalogLevel;
                        oConfigMsg.TrigChannel = (ushort)oAnalog.WiredInput.HardwareChannelIndex;
                        oConfigMsg.TrigThreshold = oAnalog.TriggerThresholdPercent;
                    }
                    break;

                case ERecordingTrigger.Source:
                    {
                        RecordingTriggerSource oSource = oModelInfo.Trigger as RecordingTriggerSource;
                        oConfigMsg.Trigger = EAIMTriggerSource.OnSourceLevel;
                        oConfigMsg.SourceName = oModel.Sources[oSource.Source.Index].ChannelID;
                        oConfigMsg.TrigThreshold = oSource.TriggerThresholdPercent(0, oModel is RecordingTest);
                    }
                    break;
            }

            int iRate = oModelInfo.MicroSecondsPerSample;
            // Pretrigger is divided by the sample period and truncated to a whole count.
            oConfigMsg.PreTrig = (int)(oModelInfo.Pretrigger / iRate);

            // Each mask has one bit per hardware channel index; contact inputs set both masks, 1.5
            // potential inputs only the digital mask, and casting to ushort keeps only indices 0
            // to 15.
            int iWiredDigitalMask = 0;
            int iWiredDryDigitalMask = 0;
            foreach (WiredInput oInput in oModel.WiredInputs)
            {
                if (WiredInput.CanRecordDigital(oInput.ChannelID))
                {
                    if (oInput.InputType == EWiredInput.Contact)
                        iWiredDryDigitalMask |= (1 << oInput.HardwareChannelIndex);

                    if (oInput.InputType == EWiredInput.Contact || oInput.InputType == EWiredInput.Potential1dot5)
                        iWiredDigitalMask |= (1 << oInput.HardwareChannelIndex);
                }
            }
            oConfigMsg.LogicInMask = (ushort)iWiredDigitalMask;
            oConfigMsg.LogicInDry = (ushort)iWiredDryDigitalMask;

            int iAnalogIn = 0;
            foreach (WiredInput oInput in oModel.WiredInputs)
            {
                if (WiredInput.CanRecordAnalog(oInput.ChannelID))
                {
                    if (oInput.AnalogRecordingEnabled)
                        iAnalogIn |= (1 << oInput.HardwareChannelIndex);

                    // A range is written for every analog-capable input, enabled or not, shifted
                    // down by one from the model's range value.
                    oConfigMsg.Ranges[oInput.HardwareChannelIndex] = (EAIMRange)((int)oInput.AnalogRecordingRange - 1);
                }
            }

            oConfigMsg.AnalogRecordingMask = (ushort)iAnalogIn;

            foreach (Source oSource in oModel.Sources)
            {
                if (oSource.RecordingEnabled)
                    oConfigMsg.SourceRecordingNames.Add(oModel.Sources[oSource.Index].ChannelID);
            }

            oConfigMsg.LogicOutMask = 0;
            // Integer division: a 250 µs sample period gives a decimation factor of 2.
            oConfigMsg.DecimationFactor = (ushort)(iRate / 100);
            oConfigMsg.SampleSize = (uint)oModelInfo.SampleCount;

            return oConfigMsg;
        }

        private static string MissingSources(AIMGetSourceInfo oInstrumentConfig, RecordingTest oTest)
        {
            // Collects the instrument's reported names in a hashtable, then lists every
            // recording-enabled test source whose channel ID is absent.
            string sNames = string.Empty;

            System.Collections.Hashtable oInstruments = new System.Collections.Hashtable();

            foreach (AIMSourceInfo oInfo in oInstrumentConfig.SourceInformation)
            {
                if (oInfo.Name.Length > 0)
                    oInstruments[oInfo.Name] = true;
            }

            foreach (Source oSource in oTest.Sources)
            {
                if (oSource.RecordingEnabled && !oInstruments.ContainsKey(oSource.ChannelID))
                    sNames += ", " + oSource.ChannelID;
            }

            if (sNames.Length == 0)
                return null;

            // Drops the leading ", ", so two missing sources read as "V1, I2"; when none are
            // missing the method returns null instead of an empty string.
            return sNames.Substring(2);
        }
    }
}
