using System;
using Obsaro.Util;

namespace Obsaro.F6.PMU
{
    /// <summary>
    /// A message containing configuration details for one or more PMU devices.
    /// </summary>
    public class PMUConfig : PmuMessage
    {
        /// <summary>
        /// The time resolution (number of steps in a second).
        /// </summary>
        public uint TimeBase;

        /// <summary>
        /// The configurations of the PMU devices.
        /// </summary>
        public DeviceConfig[] Devices;

        /// <summary>
        /// The numerator of the configured data rate, the number of frames per...
        /// </summary>
        public ushort DataRateNumerator;

        /// <summary>
        /// The denominator of the configured data rate, the number divided by which
        /// gives the number of frames per second.
        /// </summary>
        public ushort DataRateDenominator;

        /// <summary>
        /// The configured data rate as a double-precision value.
        /// </summary>
        public double DataRate
        {
            // A zero denominator gives infinity or NaN; the decoder never sets zero, as negative
            // rates become 1 over the rate.
            get { return ((double)DataRateNumerator)/((double)DataRateDenominator); }
        }

        /// <summary>
        /// Performs byte ByteDeserialization.
        /// </summary>
        /// <param name="oSerializer">The serializer/deserializer to use.</param>
        public override void ByteDeserialize(PmuByteSerializer oSerializer)
        {
            // Only the low 24 bits are the time base; the top byte is masked off.
            TimeBase = unchecked((uint) 0x00ffffff) & oSerializer.ByteDeserializeUint("TIME_BASE");
            // The number of Devices is computed: no need to serialize
            Devices = oSerializer.ByteDeserializeArray<DeviceConfig>("Device");
            // DATA_RATE is signed: 30 means 30 frames per second, -5 means one frame every 5
            // seconds.
            int iDataRate = (int) oSerializer.ByteDeserializeShort("DATA_RATE");
            if (iDataRate >= 0) {
                DataRateNumerator = unchecked((ushort) iDataRate);
                DataRateDenominator = 1;
            }
            else {
                DataRateNumerator = 1;
                // -iDataRate is computed in int, so -32768 gives 32768 without overflow.
                DataRateDenominator = unchecked ((ushort) -iDataRate);
            }
        }
    }

    /// <summary>
    /// A fragment holding configuration information on one PMU.
    /// </summary>
    public class DeviceConfig : ProtocolResponseFragment
    {
        /// <summary>
        /// The configured name of the station.
        /// </summary>
        public string StationName;

        /// <summary>
        /// The configured ID code of this data acquisition configuration.
        /// </summary>
        /// <remarks>
        /// Unrelated to the PMU ID Code. May be used to label an individual data set.
        /// </remarks>
        public ushort ConfigIDCode;

        /// <summary>
        /// Whether the frequency and rate of change of frequency (ROCOF) data are 
        /// in floating point format or Signed 16-bit integer format.
        /// </summary>
        public bool FreqFloat;

        /// <summary>
        /// Whether the analog data are in floating point format or Signed 16-bit
        /// integer format.
        /// </summary>
        public bool AnalogsFloat;

        /// <summary>
        /// Whether the phasor data are in floating point format or Signed 16-bit
        /// integer format.
        /// </summary>
        public bool PhasorsFloat;

        /// <summary>
        /// Whether the phasor data are in polar or cartesian coordinates.
        /// </summary>
        public bool PhasorsPolar;

        /// <summary>
        /// The configured channels associated with each phasor.
        /// </summary>
        public PMUPhasorInfo[] Phasors;

        /// <summary>
        /// The configured channels associated with each analog value.
        /// </summary>
        public PMUAnalogInfo[] AnalogChannels;

        /// <summary>
        /// The configured channels associated with each digital value.
        /// </summary>
        public PMUDigitalInfo[] DigitalChannels;

        /// <summary>
        /// The advertised nominal frequency of the device.
        /// </summary>
        public ENominalFrequency NominalFrequency;

        /// <summary>
        /// The number of changes that have occurred since the device started.
        /// </summary>
        public ushort ChangeCount;

        /// <summary>
        /// Performs byte ByteDeserialization.
        /// </summary>
        /// <param name="oSerializer">The serializer/deserializer to use.</param>
        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            StationName = oSerializer.ByteDeserializeString("STN", 16);
            ConfigIDCode = oSerializer.ByteDeserializeUshort("IDCODE");
            ushort usFormat = oSerializer.ByteDeserializeUshort("FORMAT");
            // Format bits: 3 frequency float, 2 analog float, 1 phasor float, 0 polar.
            FreqFloat = ((usFormat & 0x0008) != 0);
            AnalogsFloat = ((usFormat & 0x0004) != 0);
            PhasorsFloat = ((usFormat & 0x0002) != 0);
            PhasorsPolar = ((usFormat & 0x0001) != 0);
            int iPhasorCount = oSerializer.ByteDeserializeUshort("PHNMR");
            int iAnalogCount = oSerializer.ByteDeserializeUshort("ANNMR");
            int iDigitalCount = oSerializer.ByteDeserializeUshort("DGNMR");
            Phasors = new PMUPhasorInfo[iPhasorCount];
            AnalogChannels = new PMUAnalogInfo[iAnalogCount];
            // DGNMR counts 16-bit words, so each word gives 16 named channels: 2 words give 32
            // entries.
            DigitalChannels = new PMUDigitalInfo[16 * iDigitalCount];

            // Names come first for all phasors, then analogs, then digitals, before any unit
            // fields, matching the frame layout.
            for (int i = 0; i < iPhasorCount; i++) {
                Phasors[i] = new PMUPhasorInfo();
                Phasors[i].ChannelName = oSerializer.ByteDeserializeString(string.Format("Phasor Name[{0}]", i), 16);
            }

            for (int i = 0; i < iAnalogCount; i++) {
                AnalogChannels[i] = new PMUAnalogInfo();
                AnalogChannels[i].ChannelName = oSerializer.ByteDeserializeString(string.Format("Analog Channel Name[{0}]", i), 16);
            }

            for (int i = 0; i < 16*iDigitalCount; i++) {
                DigitalChannels[i] = new PMUDigitalInfo();
                DigitalChannels[i].ChannelName = oSerializer.ByteDeserializeString(string.Format("Digital Channel Name[{0}]", i), 16);
            }

            for (int i = 0; i < iPhasorCount; i++) {
                uint uiPhasorUnits = oSerializer.ByteDeserializeUint(string.Format("PHUNIT[{0}]", i));
                // The top byte of each unit word is the unit type and the low 24 bits the scale
                // factor.
                Phasors[i].Units = (EPhasorUnits) (uiPhasorUnits >> 24);
                Phasors[i].ScaleFactor = uiPhasorUnits & 0x00ffffff;
            }

            for (int i = 0; i < iAnalogCount; i++) {
                uint uiAnalogUnits = oSerializer.ByteDeserializeUint(string.Format("ANUNIT[{0}]", i));
                AnalogChannels[i].Units = (EAnalogUnits) (uiAnalogUnits >> 24);
                AnalogChannels[i].ScaleFactor = uiAnalogUnits & 0x00ffffff;
            }

            for (int i = 0; i < iDigitalCount; i++) {
                // Each digital word has a normal-state mask followed by a valid mask, both read
                // bit 0 first.
                uint uiDigitalMaskNormal = oSerializer.ByteDeserializeUshort(string.Format("DIGUNIT[{0}] normal", i));
                uint uiDigitalMaskValid = oSerializer.ByteDeserializeUshort(String.Format("DIGUNIT[{0}] valid", i));

                // Iterate through the 16 bits representing 16 digital channels
                for (int j = 0; j < 16; j++) {
                    PMUDigitalInfo oDigitalInfo = DigitalChannels[16 * i + j];
                    oDigitalInfo.NormalValue = ((uiDigitalMaskNormal & 0x0001) != 0);
                    oDigitalInfo.Valid = ((uiDigitalMaskValid & 0x0001) != 0);
                    // Go to the next channel
                    uiDigitalMaskNormal >>= 1;
                    uiDigitalMaskValid >>= 1;
                }
            }
            ushort usFreq = oSerializer.ByteDeserializeUshort("FNOM");
            // Only bit 0 of FNOM is used; the other bits are ignored.
            NominalFrequency = (ENominalFrequency) (usFreq & 0x0001);

            ChangeCount = oSerializer.ByteDeserializeUshort("CFGCNT");
        }
    }

    #region Configuration information data structures
    /// <summary>
    /// Base class for a channel configuration.
    /// </summary>
    public abstract class PMUChannelBase
    {
        /// <summary>
        /// The user-assigned name of the channel.
        /// </summary>
        public string ChannelName;
    }

    /// <summary>
    /// The configured channel associated with a phasor.
    /// </summary>
    public class PMUPhasorInfo : PMUChannelBase
    {
        /// <summary>
        /// Describes the interpretation of the scale factor <see cref="ScaleFactor"/>.
        /// </summary>
        public EPhasorUnits Units;

        /// <summary>
        /// A multiplier that scales the phasor values to their meanings in the Units.
        /// </summary>
        public uint ScaleFactor;
    }

    /// <summary>
    /// A channel configuration for an analog variable.
    /// </summary>
    public class PMUAnalogInfo : PMUChannelBase
    {
        /// <summary>
        /// Describes the interpretation of the scale factor <see cref="ScaleFactor"/>.
        /// </summary>
        public EAnalogUnits Units;

        /// <summary>
        /// A multiplier that scales the analog values to their meanings in the Units.
        /// </summary>
        public uint ScaleFactor;
    }

    /// <summary>
    /// A channel configuration for a digital variable.
    /// </summary>
    public class PMUDigitalInfo : PMUChannelBase
    {
        /// <summary>
        /// The "normal" value of the digital channel.
        /// </summary>
        public bool NormalValue;

        /// <summary>
        /// Whether the data digital channel is valid.
        /// </summary>
        public bool Valid;
    }
    #endregion
}
