/*
 * Decodes the front panel status reply in one of two layouts, chosen by a constructor flag. The
 * config layout inserts a battery amplitude after BatteryError and has no TimerNoopValidMask. Both
 * layouts then read the packed battery bits, timer state, eight timer values, system output and
 * source count. BatteryEnumToVoltage converts legacy amplitude codes into volts.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class FrontPanelStatusRequest : F6ProtocolBase
    {
        /// <summary>
        /// Fixed at construction, so one instance always parses the same layout.
        /// </summary>
        private readonly bool m_bIsConfigResponse;

        /// <summary>
        /// The parameterless form parses the status layout, not the config one.
        /// </summary>
        public FrontPanelStatusRequest()
            : this(false)
        {
            
        }

        public FrontPanelStatusRequest(bool bIsConfigResponse)
        {
            m_bIsConfigResponse = bIsConfigResponse;
        }

        #region F6350 Specific Agent Class
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.FrontPanelStatusRequest; }
        }

        public short InputMask;
        public short OutputMask;
        public short SourceErrorMask;
        public short OutputErrorMask;
        public bool BatteryError;
        public short VariableBatteryAmplitude;
        public bool IsEnhancedRatingsCapable;
        public bool BatteryOn;
        public EPtTimerStatus TimingState;
        public short TimerDefinitionValidMask;
        public short TimerNoopValidMask;
        public long[] TimerValues;
        public bool SystemOutputOn;
        public short NumberOfSources;

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            InputMask = oSerializer.ByteDeserializeShort("InputMask");
            OutputMask = oSerializer.ByteDeserializeShort("OutputMask");
            SourceErrorMask = oSerializer.ByteDeserializeShort("SourceErrorMask");
            OutputErrorMask = oSerializer.ByteDeserializeShort("OutputErrorMask");
            BatteryError = oSerializer.ByteDeserializeBool("BatteryError");

        	// Only the config layout has this field. Reading it in the status layout would shift
        	// every later field by one short.
        	if (m_bIsConfigResponse)
            {
                // in the response to f6350_get_protest_batteryvoltage, the first byte of 'deserialize' is the battery voltage
                VariableBatteryAmplitude = oSerializer.ByteDeserializeShort("VariableBatteryAmplitude");
                // Values 0 to 2 are treated as EBatteryAmplitude codes and rescaled to volts ×
                // 100, so a code for Volts125 becomes 12500. Larger values are kept as they
                // arrive.
                if (VariableBatteryAmplitude <= 2)
                {
                    // old way, convert the values to voltage x 100
                    EBatteryAmplitude eAmplitude = (EBatteryAmplitude)VariableBatteryAmplitude;
                    VariableBatteryAmplitude = (short) (100*BatteryEnumToVoltage(eAmplitude));
                }
            }

            // Bit 0 is BatteryOn and bit 1 is enhanced-ratings capability. A value of 3 sets both,
            // and 2 sets only the capability.
            int iBitField = oSerializer.ByteDeserializeShort("BatteryOn/ER");
            BatteryOn = ((iBitField & 1) != 0);
            IsEnhancedRatingsCapable = ((iBitField & 2) != 0);
            TimingState = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimingState");
            TimerDefinitionValidMask = oSerializer.ByteDeserializeShort("TimerDefinitionValidMask");

            // The config layout has no noop mask, so it is set to 0 and no bytes are consumed.
            TimerNoopValidMask = m_bIsConfigResponse
                                     ? (short) 0
                                     : oSerializer.ByteDeserializeShort("TimerNoopValidMask");

            // Always eight 64-bit timer values, in both layouts.
            TimerValues = oSerializer.ByteDeserializeLongArray("TimerValues", 8);
            SystemOutputOn = oSerializer.ByteDeserializeBool("SystemOutputOn");
            NumberOfSources = oSerializer.ByteDeserializeShort("NumberOfSources");
        }

        /// <summary>
        /// Maps an amplitude code to its nominal voltage, with Invalid giving 0. Any other value
        /// throws, including an unexpected code reaching the legacy path above.
        /// </summary>
        public static double BatteryEnumToVoltage(EBatteryAmplitude eAmplitude)
        {
            switch (eAmplitude)
            {
                case EBatteryAmplitude.Invalid:
                    return 0;

                case EBatteryAmplitude.Volts48:
                    return 48;

                case EBatteryAmplitude.Volts125:
                    return 125;

                case EBatteryAmplitude.Volts250:
                    return 250;

                default:
                    throw new Exception("Unexpected battery enum value");
            }
        }
        #endregion
    }
}
