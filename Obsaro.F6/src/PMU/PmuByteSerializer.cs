using System.IO;
using Obsaro.Util;

namespace Obsaro.F6.PMU
{
    /// <summary>
    /// Serializes between data structures and the format a PMU would send.
    /// </summary>
    public class PmuByteSerializer : ByteSerializer
    {
        /// <summary>
        /// Constructs a <see cref="PmuByteSerializer"/>.
        /// </summary>
        /// <param name="oStream">The stream to read from or write to.</param>
        /// <param name="oConfig">The configuration of the PMU.</param>
        /// <remarks>
        /// The configuration <paramref name="oConfig"/> may be a <c>null</c> reference
        /// for input streams, but must be specified for output.
        /// </remarks>
        public PmuByteSerializer(Stream oStream, PMUConfig oConfig) : base(oStream, true, (char)0) 
        {
            // The configuration is held by reference; the device arrays it supplies drive every
            // array length decoded here.
            m_oConfig = oConfig;
        }

        /// <summary>
        /// Gets the number of PMUs configured for use.
        /// </summary>
        public int NumPMUs
        {
            // Needs a non-null configuration, so data frames must not be decoded without one.
            get { return m_oConfig.Devices.Length; }
        }

        /// <summary>
        /// Gets or sets the device to use for deserializing.
        /// </summary>
        public int CurrentDevice
        {
            get { return m_ixCurrentDevice; }
            set { m_ixCurrentDevice = value; }
        }

        /// <summary>
        /// Gets the device configuration to use for serializing.
        /// </summary>
        public DeviceConfig CurrentConfig
        {
            // Index must be within Devices; callers set CurrentDevice before decoding each device
            // block.
            get { return m_oConfig.Devices[m_ixCurrentDevice]; }
        }

        /// <summary>
        /// Deserializes a frequency, which may be floating or fixed point.
        /// </summary>
        /// <returns>The deserialized frequency in Hz.</returns>
        public double ByteDeserializeFrequency()
        {
            // Fixed-point frequency is a signed deviation in mHz, so 1500 gives 1.5 Hz.
            double dFrequency = ByteDeserializeFloatOrShort("FREQ", CurrentConfig.FreqFloat,
                true, 0.001);
            // Floating-point frequency is absolute, so the nominal 50 or 60 Hz is subtracted to
            // give the same deviation as fixed point.
            if (CurrentConfig.FreqFloat)
            {
                dFrequency -= (CurrentConfig.NominalFrequency == ENominalFrequency.Freq50Hz) ? 50 : 60;
            }
            return dFrequency;
        }

        /// <summary>
        /// Deserializes a rate of change of frequency.
        /// </summary>
        /// <returns>The deserialized rate of change of frequency in Hz/s.</returns>
        public double ByteDeserializeROCOF()
        {
            // Fixed-point ROCOF is in hundredths of Hz/s: -25 gives -0.25 Hz/s; float values are
            // used as received.
            return ByteDeserializeFloatOrShort("DFREQ", CurrentConfig.FreqFloat, true, 0.01);
        }

        /// <summary>
        /// Deserializes an array of analog values.
        /// </summary>
        /// <returns>The array of values.</returns>
        /// <remarks>
        /// The number of analog values is given by <see cref="DeviceConfig.AnalogChannels"/>.
        /// </remarks>
        public double[] ByteDeserializeAnalogArray()
        {
            int iCount = CurrentConfig.AnalogChannels.Length;
            double[] adAnalog = new double[iCount];

            LogDeserialize("ANALOGS");
            Indent();
            for (int i = 0; i < iCount; i++)
            {
                // The channel scale factor is in units of 10^-5: a factor of 100000 with raw 230
                // gives 230.0.
                adAnalog[i]
                    = ByteDeserializeFloatOrShort(string.Format("ANALOG[{0}]", i),
                        CurrentConfig.AnalogsFloat, true,
                        0.00001 * CurrentConfig.AnalogChannels[i].ScaleFactor);
            }
            Outdent();
            return adAnalog;
        }

        /// <summary>
        /// Deserializes an array of digital values.
        /// </summary>
        /// <returns>The array of values.</returns>
        /// <remarks>
        /// The number of digital values is given by <see cref="DeviceConfig.DigitalChannels"/>.
        /// </remarks>
        public ushort[] ByteDeserializeDigitalArray()
        {
            // Each element is one 16-bit word read as it stands, not unpacked into bits.
            int iCount = CurrentConfig.DigitalChannels.Length;
            ushort[] auDigital = new ushort[iCount];

            LogDeserialize("DIGITALS");
            Indent();
            for (int i = 0; i < iCount; i++)
            {
                auDigital[i] = ByteDeserializeUshort(string.Format("DIGITAL[{0}]", i));
            }
            Outdent();
            return auDigital;
        }

        /// <summary>
        /// Deserializes an array of phasor values.
        /// </summary>
        /// <returns>The array of phasors.</returns>
        /// <remarks>
        /// The number of phasor values is given by <see cref="DeviceConfig.Phasors"/>.
        /// </remarks>
        public PhasorBase[] ByteDeserializePhasorArray()
        {
            int iCount = CurrentConfig.Phasors.Length;
            PhasorBase[] aPhasors = new PhasorBase[iCount];

            LogDeserialize("PHASORS");
            Indent();
            // The same coordinate and number format applies to every phasor of the device.
            if (CurrentConfig.PhasorsPolar)
            {
                for (int i = 0; i < iCount; i++)
                {
                    PhasorPolar oPhasor = new PhasorPolar();
                    LogDeserialize("PHASOR[{0}]", i);
                    Indent();

                    // Fixed-point magnitude is unsigned, so raw 0xFFFF gives 65535 times the scale
                    // rather than a negative value.
                    double dScale = 0.00001 * CurrentConfig.Phasors[i].ScaleFactor;
                    oPhasor.MagnitudeValue = ByteDeserializeFloatOrShort("Magnitude", CurrentConfig.PhasorsFloat, false, dScale);
                    // Fixed-point angle is signed in units of 10^-4 rad: 31416 gives about pi.
                    oPhasor.AngleValue = ByteDeserializeFloatOrShort("Angle", CurrentConfig.PhasorsFloat, true, 0.0001);

                    Outdent();
                    aPhasors[i] = oPhasor;
                }
            }
            else
            {
                for (int i = 0; i < iCount; i++)
                {
                    PhasorCartesian oPhasor = new PhasorCartesian();
                    LogDeserialize("PHASOR[{0}]", i);
                    Indent();

                    double dScale = 0.00001 * CurrentConfig.Phasors[i].ScaleFactor;
                    // Cartesian parts are both signed and share the channel scale.
                    oPhasor.RealValue = ByteDeserializeFloatOrShort("Real", CurrentConfig.PhasorsFloat, true, dScale);
                    oPhasor.ImaginaryValue = ByteDeserializeFloatOrShort("Imaginary", CurrentConfig.PhasorsFloat, true, dScale);

                    Outdent();
                    aPhasors[i] = oPhasor;
                }
            }
            Outdent();
            return aPhasors;
        }

        /// <summary>
        /// Deserializes a field which might be in floating or short format (fixed point).
        /// </summary>
        /// <param name="sName">The name to use for the field.</param>
        /// <param name="bIsFloat">Describes whether the field is in floating point format.</param>
        /// <param name="bIsSigned">Indicates whether the field is a signed integer, if in fixed point format.</param>
        /// <param name="dScale">The scale to apply to the value after reading it.</param>
        /// <returns>The deserialized value.</returns>
        private double ByteDeserializeFloatOrShort(string sName, bool bIsFloat, bool bIsSigned, double dScale)
        {
            // Floating values ignore dScale and bIsSigned and are returned as sent.
            if (bIsFloat)
            {
                return ByteDeserializeFloat(sName);
            }
            else
            {
                // Reading as short or ushort decides how the top bit is interpreted: 0x8000 is
                // -32768 signed but 32768 unsigned.
                return dScale * (bIsSigned
                    ? (double) ByteDeserializeShort(sName)
                    : (double) ByteDeserializeUshort(sName));
            }
        }

        /// <summary>
        /// The 0-based index of the PMU device configuration to use for serializing or deserializing.
        /// </summary>
        private int m_ixCurrentDevice = 0;

        /// <summary>
        /// The overall PMU configuration.
        /// </summary>
        private PMUConfig m_oConfig;
    }
}
