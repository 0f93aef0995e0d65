using System;
using System.IO;

namespace Obsaro.F6.PMU
{
    /// <summary>
    /// Base class for all PMU-related messages.
    /// </summary>
    public abstract class PmuMessage
    {
        /// <summary>
        /// Type of frame, i.e. configuration, data, etc.
        /// </summary>
        public EPmuFrameType FrameType;

        /// <summary>
        /// PMU Standard Version Number.
        /// </summary>
        public ushort Version;

        /// <summary>
        /// The size of the frame, in bytes.
        /// </summary>
        /// <remarks>
        /// While C37.118 sets little limit on the maximum size, the limitations of processing
        /// rates will tend to require that the frame size is 1472 bytes or less, to allow over-
        /// the-network transmissions to occur in one UDP segment.
        /// </remarks>
        public ushort FrameSize;

        /// <summary>
        /// PMU Identification Number
        /// </summary>
        /// <remarks>
        /// Those uses only one Phasor Measurement device or whose devices 
        /// use non-zero data labels must set this number exclusive on 
        /// their network.
        /// </remarks>
        public ushort IDCode;

        /// <summary>
        /// Complete seconds since the UTC time of 1/1/1970 00:00:00.00.
        /// </summary>
        public uint Seconds;

        /// <summary>
        /// Direction of the leap second insertion.
        /// </summary>
        public ELeapSecondDir LeapSecondDir;

        /// <summary>
        /// The message occurred during a leap second.
        /// </summary>
        public bool LeapSecondOccurred;

        /// <summary>
        /// There is a leap second (insertion or subtraction) pending during
        /// the next minute.
        /// </summary>
        public bool LeapSecondPending;

        /// <summary>
        /// Quality of the time synchronization.
        /// </summary>
        public ETimeQuality TimeQuality;

        /// <summary>
        /// The number of sub-seconds of this data.
        /// </summary>
        /// <remarks>
        /// The fractional seconds are counted separately to prevent loss
        /// of precision using floating point.
        /// </remarks>
        public uint FracSec;

        /// <summary>
        /// Performs byte serialization/deserialization on this message.
        /// </summary>
        /// <param name="oSerializer">The serializer to use.</param>
        public abstract void ByteDeserialize(PmuByteSerializer oSerializer);

        #region PMUMessages Static Members

        /// <summary>
        /// Reads the next available message.
        /// </summary>
        /// <param name="oConfig">Device configuration, or <c>null</c> to ignore incoming data messages.</param>
        /// <param name="oChannel">The PMU channel to read.</param>
        /// <param name="iDeviceID">The device ID requested.</param>
        /// <returns>The response message.</returns>
        public static PmuMessage Read(PmuChannel oChannel, PMUConfig oConfig, int iDeviceID)
        {
            // Locking on the channel keeps two readers from splitting the shared receive buffer
            // between them.
            byte[] abResponse;
            lock (oChannel) {
                abResponse = oChannel.ReadData();
            }

            MemoryStream oStream = new MemoryStream(abResponse);
            // Checksum is computed from the raw frame before decoding; ReadData guarantees at
            // least 16 bytes.
            ushort usChecksum = oChannel.CalculateChecksum(abResponse, abResponse.Length - 2);
            PmuByteSerializer oSerializer = new PmuByteSerializer(oStream, oConfig);

            oSerializer.LogDeserialize("PMU Data Received");
            oSerializer.Indent();

            ushort usSync = oSerializer.ByteDeserializeUshort("SYNC");
            // Only the high byte is checked; the low byte carries frame type and version.
            if ((usSync & 0xff00) != 0xAA00)
            {
                throw new Exception("Invalid SYNC");
            }
            // Bits 4 to 6 of the SYNC word give the frame type.
            EPmuFrameType eFrameType = (EPmuFrameType) ((usSync & 0x70) >> 4);
            PmuMessage oPmuMessage;
            switch (eFrameType)
            {
                case EPmuFrameType.Data:
                    oPmuMessage = new PMUData();
                    break;
                case EPmuFrameType.Header:
                    oPmuMessage = new PMUHeader();
                    break;
                case EPmuFrameType.Configuration1:
                case EPmuFrameType.Configuration2:
                    oPmuMessage = new PMUConfig();
                    break;
                default:
                    throw new Exception(string.Format("Unexpected Frame Type: {0}", eFrameType));
            }

            // A data frame is laid out by the configuration, so without one it cannot be parsed
            // and is skipped whole.
            if (oPmuMessage is PMUData && oConfig == null)
            {
                // Data received but no config yet initialized
                oSerializer.LogDeserialize("Data received without config: ignored");
                // Moving to the end marks the frame consumed so finishing deserialization sees no
                // bytes left over.
                oSerializer.Stream.Position = oSerializer.Stream.Length;
                oPmuMessage = null;
            }
            else
            {
                oPmuMessage.Version = unchecked((ushort) (usSync & 0x000f));
                oPmuMessage.FrameSize = oSerializer.ByteDeserializeUshort("FRAMESIZE");
                oPmuMessage.IDCode = oSerializer.ByteDeserializeUshort("IDCODE");
                oPmuMessage.Seconds = oSerializer.ByteDeserializeUint("SOC");
                uint uiFracSec = oSerializer.ByteDeserializeUint("FRACSEC");
                // The top byte of FRACSEC carries leap-second and time-quality flags; the low 24
                // bits are the tick count.
                uint uiFlags = uiFracSec >> 24;
                oPmuMessage.FracSec = uiFracSec & 0x00FFFFFFu;
                oPmuMessage.LeapSecondDir =
                    ((uiFlags & 0x40) == 0) ? ELeapSecondDir.Add : ELeapSecondDir.Delete;
                oPmuMessage.LeapSecondOccurred = ((uiFlags & 0x20) != 0);
                oPmuMessage.LeapSecondPending = ((uiFlags & 0x10) != 0);
                oPmuMessage.TimeQuality = unchecked((ETimeQuality) (int) (uiFlags & 0x0f));

                // The body is decoded before the trailing CHK field, which then lines up with the
                // end of the frame.
                oPmuMessage.ByteDeserialize(oSerializer);

                ushort usReadChecksum = oSerializer.ByteDeserializeUshort("CHK");
                // A checksum mismatch drops the message even when it decoded fine, and counts as a
                // message error.
                if (usChecksum != usReadChecksum)
                {
                    oChannel.MessageErrors++;

                    // Bad checksum: ignore
                    oSerializer.LogDeserialize("Checksum error: ignored");
                    oPmuMessage = null;
                }
            }

            oSerializer.Outdent();
            oSerializer.Newline();
            oSerializer.DeserializeDone();

            // Frames from other devices are discarded, so callers see null for them as well as for
            // ignored frames.
            if (oPmuMessage != null && oPmuMessage.IDCode != iDeviceID)
            {
                oPmuMessage = null;
            }

            return oPmuMessage;
        }
        #endregion
    }
}
