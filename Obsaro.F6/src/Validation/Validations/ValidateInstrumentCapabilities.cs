/*
 * Collects an error for each mismatch between the test and its attached instrument. The checks
 * cover hardware configuration, slave unit presence, model and firmware support, streaming,
 * sampled values, low-level sources, extended GOOSE, paired LN inputs on F6844 hardware and
 * metering. The instrument checks run only when an instrument is attached, while the final
 * sampled-value source check always runs. Every check adds to the same result, so one call can
 * report many errors.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    internal class ValidateInstrumentCapabilities : Obsaro.F6.Validation.F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();
            // With no instrument, only the sampled-value configuration loop at the end applies.
            var instrument = oTest.F6Instrument;

            if (instrument != null)
            {
                if (!oTest.IsValidInstrumentConfiguration(instrument.HardwareConfiguration))
                {
                    result.AddError(EValidationMessages.InstrumentMismatch);
                }

                // The slave checks run only when the test configuration says it drives a slave
                // unit.
                if (oTest.Configuration.IsSlave)
                {
                    var config = oTest.Configuration;

                    var slaveHardware = instrument.SlaveHardware;

                    // If the instrument can report slave hardware but reports none, only the
                    // not-found error is added and the other slave checks are skipped. An
                    // instrument that cannot report slave hardware still goes through the
                    // firmware, amplifier and AnalogIO3 checks.
                    if (instrument.SupportsSlaveHardwareInfo && slaveHardware == null)
                    {
                        result.AddError(EValidationMessages.SlaveInstrumentNotFound);
                    }
                    else
                    {
                        if (slaveHardware != null)
                        {
                            // The model is compared only when slave hardware info is present,
                            // against the model that the configuration expects.
                            if ((config.Is6300 && slaveHardware.ModelID != EModelId.F6300) ||
                                (config.Is6350 && slaveHardware.ModelID != EModelId.F6350))
                            {
                                result.AddError(EValidationMessages.IncorrectSlaveInstrument);
                            }
                        }

                        // Exactly six VI sources in a slave configuration require
                        // Supports6VSlaveConfigs on the instrument.
                        if (config.CountViSources == 6 && !instrument.Supports6VSlaveConfigs)
                        {
                            result.AddError(EValidationMessages.FirmwareDoesNotSupportSlaveConfiguration);
                        }

                        if (config.Is6350 && !instrument.SupportsEnhancedAmplifiers(true))
                        {
                            result.AddError(EValidationMessages.EnhancedAmplifiersRequiredIn6350);
                        }

                        //Only applies if the main unit is 6350 and an enhanced instrument is CONNECTED as a slave instrument
                        var bIsEnhancement = slaveHardware != null && (slaveHardware.HardwareMask & EDetectedHardwareBoards.AnalogIO3) != 0;
                        // Without slave hardware info, bIsEnhancement is false. A 6350 slave
                        // configuration on an instrument that cannot report slave hardware
                        // therefore always gets this error.
                        if (config.Is6350 && !bIsEnhancement)
                        {
                            result.AddError(EValidationMessages.AnalogIO3BoardRequiredIn6350);
                        }
                    }
                }

                // The two streaming checks are independent. A streaming test on a serial channel
                // without transient streaming support gets both errors.
                if (oTest.UseStreaming && !instrument.SupportsTransientStreaming)
                {
                    result.AddError(EValidationMessages.StreamingSupportRequired);
                }

                if (oTest.UseStreaming && instrument.Channel is Obsaro.Communications.FChannelSerial6000)
                {
                    result.AddError(EValidationMessages.NoStreamingOnSerial);
                }

                if (oTest.IsSVSourcesUsed && !instrument.IsSVCapable)
                {
                    result.AddError(EValidationMessages.SampledValuesRequired);
                }

                if (oTest.Configuration != null && oTest.Configuration.LowLevelOnly && !instrument.SupportsLowLevelSources)
                {
                    result.AddError(EValidationMessages.LowLevelOnlyRequired);
                }

                if (!instrument.SupportsExtendedGoose && oTest.UsesExtendedGoose)
                {
                    result.Messages.Add(new ValidationError(EValidationMessages.ExtendedGooseRequired));
                }

                // On F6844 hardware, i takes the values 2, 4 and 6. This compares the wired inputs
                // LN2 with LN3, LN4 with LN5 and LN6 with LN7.
                if (instrument.HardwareConfiguration.HasCapability(EHardwareOptions.F6844))
                {
                    //if its an 844, make sure the displaypairs match
                    for (var i = 2; i < 8; i+=2)
                    {
                        var iodef1 = oTest.FindWiredInput("LN" + i);
                        var iodef2 = oTest.FindWiredInput("LN" + (i + 1));

                        // A pair is compared only when both inputs are wired, so one missing input
                        // skips that pair. Each mismatched pair adds its own error naming both
                        // numbers.
                        if (iodef1 !=null&& iodef2!=null)
                        {
                            if (iodef1.InputType != iodef2.InputType)
                            {
                                result.AddError(EValidationMessages.F6844LNsNotPaired, i.ToString(), (i + 1).ToString());
                            }
                        }
                    }
                }
                // Metering hardware is required both for a control panel step with metering
                // enabled and for any transducer test.
                if(((oTest is Obsaro.F6.Model.ControlPanelStep && ((Obsaro.F6.Model.ControlPanelStep)oTest).IsMeteringEnabled) || oTest is Obsaro.F6.Model.TransducerTestBase) 
                    && !instrument.HardwareConfiguration.HasCapability(Obsaro.F6.Protocol.EHardwareOptions.IsMeteringCapable))
                {
                    result.AddError(EValidationMessages.NoMeteringAvailableForControlPanel);
                }
            }
            
            // The break limits this to one error, however many SV sources have an empty ChannelID.
            foreach (var cPhase in oTest.Sources)
            {
                if (cPhase.IsSVSource && cPhase.ChannelID==string.Empty)
                {
                    result.AddError(EValidationMessages.MissingSVConfig);
                    break;
                }
            }
            return result;
        }
    }
}
