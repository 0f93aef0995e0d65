using System;
using Obsaro.Util;

namespace Obsaro.F6.PMU
{
    /// <summary>
    /// A message containing PMU data.
    /// </summary>
    public class PMUData : PmuMessage
    {
        /// <summary>
        /// Packets of data, one for each device represented..
        /// </summary>
        public DeviceData[] Devices;

        /// <summary>
        /// Performs byte serialization/deserialization on this message.
        /// </summary>
        /// <param name="oSerializer">The serializer to use.</param>
        public override void ByteDeserialize(PmuByteSerializer oSerializer)
        {
            // One data block per configured device, in configuration order; a count mismatch with
            // the sender misaligns all later fields.
            int nPMU = oSerializer.NumPMUs;
            Devices = new DeviceData[nPMU];

            for (int i = 0; i < nPMU; i++)
            {
                // Setting the current device first makes the serializer use this device's formats
                // and channel counts.
                oSerializer.CurrentDevice = i;
                Devices[i] = oSerializer.ByteDeserializeObject<DeviceData>(string.Format("Device[{0}]", i));
            }
        }
    }

    /// <summary>
    /// A fragment holding the data from one PMU in response to a request.
    /// </summary>
    public class DeviceData : ProtocolResponseFragment
    {
        /// <summary>
        /// Indicates that the data is valid.
        /// </summary>
        public bool Valid;

        /// <summary>
        /// Indicates that data is in error.
        /// </summary>
        /// <remarks>
        /// This field must be set if there is something wrong with the system.
        /// </remarks>
        public bool Error;

        /// <summary>
        /// Indicates whether the PIMU is working from its internal clock or a synchronizing source,
        /// e.g. GPS.
        /// </summary>
        public bool Sync;

        /// <summary>
        /// Indicates whether the data was being sorted by timestamp or by arrival.
        /// </summary>
        public EDataSort Sort;

        /// <summary>
        /// Indicates that this message represents a data frame that was sent because of a trigger.
        /// </summary>
        public bool TriggerDetected;

        /// <summary>
        /// Indicates that a configuration change is being requested.
        /// </summary>
        public bool ConfigChanged;

        /// <summary>
        /// Indicates no post-processing was done.
        /// </summary>
        public bool DataPostProcessed;

        /// <summary>
        /// The quality of the time-alignment.
        /// </summary>
        public EStatusTimeQuality StatusTimeQuality;

        /// <summary>
        /// Indicates the length of time for which the time is unlocked.
        /// </summary>
        public EUnlockedTime UnlockedTime;

        /// <summary>
        /// Indicates the reason the PMU triggered.
        /// </summary>
        public ETriggerReason TriggerReason;

        /// <summary>
        /// The derived values representing the phasors detected.
        /// </summary>
        public PhasorBase[] PhasorValues;

        /// <summary>
        /// The deviation from the nominal frequency in Hz.
        /// </summary>
        public double FreqDeviation;

        /// <summary>
        /// The derived rate of change of frequency value in Hz/sec.
        /// </summary>
        public double ROCOF;

        /// <summary>
        /// Analog values represented.
        /// </summary>
        public double[] AnalogData;

        /// <summary>
        /// Digital values represented.
        /// </summary>
        public bool[] DigitalData;

        /// <summary>
        /// Performs byte ByteDeserialization.
        /// </summary>
        /// <param name="oSerializer">The serializer/deserializer to use.</param>
        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            PmuByteSerializer oPmuSerializer = (PmuByteSerializer) oSerializer;

            // Each STAT bit or bit group is unpacked in turn from the top bit down.
            ushort usStatus = oSerializer.ByteDeserializeUshort("STAT");
            Valid = ((usStatus & 0x8000) != 0);
            Error = ((usStatus & 0x4000) != 0);
            Sync = ((usStatus & 0x2000) != 0);
            // A set bit maps to enum value 0 and a clear bit to 1, the reverse of the other flags.
            Sort = (EDataSort)(((usStatus & 0x1000) != 0) ? 0 : 1);
            TriggerDetected = ((usStatus & 0x0800) != 0);
            ConfigChanged = ((usStatus & 0x0400) != 0);
            DataPostProcessed = ((usStatus & 0x200) != 0);
            // Bits 6 to 8 hold the time quality, bits 4 and 5 the unlock time, bits 0 to 3 the
            // trigger reason.
            StatusTimeQuality = (EStatusTimeQuality) ((usStatus & 0x01C0) >> 6);
            UnlockedTime = (EUnlockedTime) ((usStatus & 0x30) >> 4);
            TriggerReason = (ETriggerReason) (usStatus & 0x0f);

            // Order follows the frame layout: phasors, frequency, ROCOF, analogs, then digital
            // words.
            PhasorValues = oPmuSerializer.ByteDeserializePhasorArray();
            FreqDeviation = oPmuSerializer.ByteDeserializeFrequency();
            ROCOF = oPmuSerializer.ByteDeserializeROCOF();
            AnalogData = oPmuSerializer.ByteDeserializeAnalogArray();

            // DigitalChannels holds 16 entries per digital word, so dividing by 16 recovers the
            // word count.
            int nDigitalWords = oPmuSerializer.CurrentConfig.DigitalChannels.Length / 16;
            DigitalData = new bool[nDigitalWords * 16];
            for (int i = 0; i < nDigitalWords; i++) {
                uint usDigital = oSerializer.ByteDeserializeUshort(string.Format("DIGITAL[{0}]", i));
                for (int j = 0; j < 16; j++) {
                    // Bit 0 of each word is the first channel: word 0x0005 sets channels 0 and 2.
                    DigitalData[16*i + j] = ((usDigital & 0x1) != 0);
                    usDigital >>= 1;
                }
            }
        }
    }

    #region Phasor data structures
    /// <summary>
    /// The abstract base class for a phasor.
    /// </summary>
    /// <remarks>
    /// An instance of this class represents either a current
    /// phasor value or a voltage phasor value.
    /// </remarks>
    public abstract class PhasorBase
    {
        /// <summary>
        /// Gets the magnitude of the phasor.
        /// </summary>
        /// <remarks>
        /// For a voltage phasor, the magnitude is RMS voltage,
        /// i.e. peak voltage divided by sqrt(2), in V. For current
        /// phasors, the equivalent, i.e. equal-heating, DC current in A.
        /// </remarks>
        public abstract double Magnitude { get; }

        /// <summary>
        /// Gets the angle of the phasor in radians in a -PI to PI range.
        /// </summary>
        public abstract double Angle { get; }

        /// <summary>
        /// Gets the equivalent real part of the phasor.
        /// </summary>
        public abstract double Real { get; }

        /// <summary>
        /// Gets the equivalent imaginary part of the phasor.
        /// </summary>
        public abstract double Imaginary { get; }
    }

    /// <summary>
    /// A cartesian phasor (complex number).
    /// </summary>
    public class PhasorCartesian : PhasorBase
    {
        /// <summary>
        /// The real part of the phasor (V, A).
        /// </summary>
        public double RealValue;

        /// <summary>
        /// The imaginary part of the phasor (V, A).
        /// </summary>
        public double ImaginaryValue;

        /// <summary>
        /// Gets the magnitude of the phasor.
        /// </summary>
        /// <remarks>
        /// For a voltage phasor, the magnitude is RMS voltage,
        /// i.e. peak voltage divided by sqrt(2), in V. For current
        /// phasors, the equivalent, i.e. equal-heating, DC current in A.
        /// </remarks>
        public override double Magnitude
        {
            // The magnitude is computed on each access from the stored parts.
            get { return Math.Sqrt(RealValue * RealValue + ImaginaryValue * ImaginaryValue); }
        }

        /// <summary>
        /// Gets the angle of the phasor in radians in a -PI to PI range.
        /// </summary>
        public override double Angle
        {
            // Atan2 handles every quadrant and a zero real part; both parts zero gives 0.
            get { return Math.Atan2(ImaginaryValue, RealValue); }
        }

        /// <summary>
        /// Gets the equivalent real part of the phasor.
        /// </summary>
        public override double Real
        {
            get { return RealValue; }
        }

        /// <summary>
        /// Gets the equivalent imaginary part of the phasor.
        /// </summary>
        public override double Imaginary
        {
            get { return ImaginaryValue; }
        }
    }

    /// <summary>
    /// A polar phasor (magnitude and angle representation.)
    /// </summary>
    public class PhasorPolar : PhasorBase
    {
        /// <summary>
        /// Gets the magnitude of the phasor.
        /// </summary>
        public double MagnitudeValue;

        /// <summary>
        /// Gets the angle of the phasor in radians in a -PI to PI range.
        /// </summary>
        public double AngleValue;

        /// <summary>
        /// Gets the magnitude of the phasor.
        /// </summary>
        /// <remarks>
        /// For a voltage phasor, the magnitude is RMS voltage,
        /// i.e. peak voltage divided by sqrt(2), in V. For current
        /// phasors, the equivalent, i.e. equal-heating, DC current in A.
        /// </remarks>
        public override double Magnitude
        {
            get { return MagnitudeValue; }
        }

        /// <summary>
        /// Gets the angle of the phasor in radians in a -PI to PI range.
        /// </summary>
        public override double Angle
        {
            get { return AngleValue; }
        }

        /// <summary>
        /// Gets the equivalent real part of the phasor.
        /// </summary>
        public override double Real
        {
            // Derived on each access from the polar values, which are the stored form.
            get { return MagnitudeValue * Math.Cos(AngleValue); }
        }

        /// <summary>
        /// Gets the equivalent imaginary part of the phasor.
        /// </summary>
        public override double Imaginary
        {
            get { return MagnitudeValue * Math.Sin(AngleValue); }
        }
    }
    #endregion
}
