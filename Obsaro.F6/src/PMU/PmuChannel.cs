using System;
using System.IO;
using System.Net.Sockets;
using System.IO.Ports;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;

namespace Obsaro.F6.PMU
{
	/// <summary>
	/// Base class for a communication channel to a PMU.
	/// </summary>
	public abstract class PmuChannel
	{
		/// <summary>
		/// The routine to call to initiate a read from the channel.
		/// </summary>
		/// <returns>Number of bytes read.</returns>
		/// <remarks>
        /// Reads data from the channel into the m_abReceiveBuffer buffer starting at
		/// m_iBufferLength.
		/// </remarks>
		public abstract int Read();

		/// <summary>
		/// The routine to call to write data to the PMU.
		/// </summary>
		/// <param name="abData">The byte array containing the data to send.</param>
		public abstract void Write(byte[] abData);

		/// <summary>
		/// The routine to call to close the channel to the PMU.
		/// </summary>
		public abstract void Close();

		/// <summary>
		/// The number of sync errors detected.
		/// </summary>
		public int SyncErrors
		{
			get { return m_iSyncErrors; }
			set { m_iSyncErrors = value; }
		}
		private int m_iSyncErrors;

		/// <summary>
		/// The number of message errors detected.
		/// </summary>
		/// <remarks>
        /// Any bad checksums cause a message to be ignored.
		/// </remarks>
		public int MessageErrors
		{
            get { return m_iMessageErrors; }
			set { m_iMessageErrors = value; }
		}
		private int m_iMessageErrors;

		/// <summary>
		/// Sends a command to the PMU.
		/// </summary>
		/// <param name="eCommand">The command.</param>
		/// <param name="iIDCode">The device's ID code.</param>
		public void SendCommand(EPMUCommand eCommand, int iIDCode)
		{
			// The command frame is built in memory first so the checksum can be computed over the
			// bytes already written before it is appended.
			MemoryStream oStream = new MemoryStream();
			ByteSerializer oSerializer = new ByteSerializer(oStream, true, '\0');
			ushort usSync = 0xAA41;

			// Elapsed time since the Unix epoch in UTC; whole seconds go into SOC and the
			// millisecond part into FRACSEC.
			TimeSpan tsElapsed = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1));

			oSerializer.LogSerialize("PMU Command: {0}", eCommand.ToString());
			oSerializer.Indent();

			// Fields are written in wire order; the serializer is big-endian, so SYNC 0xAA41 goes
			// out as 0xAA then 0x41.
			oSerializer.ByteSerializeAllNamed(
				"SYNC", usSync, 
				"FRAMESIZE", (ushort) COMMAND_LENGTH,
				"IDCODE", unchecked ((ushort) iIDCode),
				"SOC",  (uint) tsElapsed.TotalSeconds,
				"FRACSEC", 
					(uint) System.Math.Round(TIME_BASE * tsElapsed.Milliseconds / 1000.0f),
				"COMMAND", (ushort) eCommand);

			// The checksum covers the first COMMAND_LENGTH - 2 = 16 bytes, everything except the
			// checksum field itself.
			oSerializer.ByteSerialize("CHK", CalculateChecksum(oStream.ToArray(), COMMAND_LENGTH - 2));
			oSerializer.Outdent();
			oSerializer.Newline();

            // Locking on the channel keeps concurrent commands from interleaving their bytes on
            // the link.
            lock (this)
            {
			    Write(oStream.ToArray());
            }
		}

		/// <summary>
		/// Reads data from the channel into the <see cref="m_abReceiveBuffer"/> buffer.
		/// </summary>
		/// <returns>An array of bytes representing the frame of data.</returns>
		public byte[] ReadData()
		{
			const int FRAMESIZE_OFFSET = 2;

			// SYNC, FRAMESIZE, IDCODE, SOC, FRACSEC and CHK
			const int MIN_FRAME_LENGTH = 16;

			int iFrameSize;

			while (true)
			{
				bool bHasSyncErrors = false;

				// Skip bytes until a possible SYNC start of 0xAA; a whole run of skipped bytes
				// counts as one sync error.
				while (m_iBufferPosition < m_iBufferLength
					&& m_abReceiveBuffer[m_iBufferPosition] != 0xAA)
				{
					m_iBufferPosition++;
					bHasSyncErrors = true;
				}

				if (bHasSyncErrors)
				{
					m_iSyncErrors++;
				}

				// At least four bytes are needed from the frame start so the two FRAMESIZE bytes
				// can be read.
				if (m_iBufferPosition + 0x3 < m_iBufferLength)
				{
					// FRAMESIZE is big-endian at offset 2: bytes 0x00, 0x2A give a 42-byte frame.
					iFrameSize = (m_abReceiveBuffer[m_iBufferPosition + FRAMESIZE_OFFSET] << 8)
						+ m_abReceiveBuffer[m_iBufferPosition + FRAMESIZE_OFFSET + 1];
					// A size below the fixed header plus checksum, or larger than the buffer,
					// cannot be a real frame, so the 0xAA is treated as noise.
					if (iFrameSize < MIN_FRAME_LENGTH || iFrameSize > MAX_BUFFER_LENGTH)
					{
						// Not a valid frame start: skip this byte and resynchronize
						m_iBufferPosition++;
						m_iSyncErrors++;
						continue;
					}
					// Stop only when the whole frame is already in the buffer; otherwise fall
					// through and read more.
					if (m_iBufferPosition + iFrameSize <= m_iBufferLength)
					{
						break;
					}
				}

				// Compact unread bytes to the front so Read can append after them; without this
				// the buffer would fill with consumed data.
				Array.Copy(m_abReceiveBuffer, m_iBufferPosition, m_abReceiveBuffer, 0, m_iBufferLength - m_iBufferPosition);
				m_iBufferLength -= m_iBufferPosition;
				m_iBufferPosition = 0;

				// Read blocks until data arrives or the channel's timeout throws; the loop retries
				// until a complete frame is present.
				int iLength = Read();
				m_iBufferLength += iLength;
			}

			byte[] abBuffer = new byte[iFrameSize];
			Array.Copy(m_abReceiveBuffer, m_iBufferPosition, abBuffer, 0, iFrameSize);
			// Advance past the frame so any following frame in the buffer is parsed on the next
			// call without another read.
			m_iBufferPosition += iFrameSize;
			return abBuffer;
		}

		/// <summary>
		/// Calculates the checksum of a value.
		/// </summary>
		/// <param name="aoBuffer">The buffer to calculate the checksum of.</param>
		/// <param name="iLength">The length of the buffer.</param>
		/// <returns>The two-byte calculated checksum.</returns>
		public ushort CalculateChecksum(byte[] aoBuffer, int iLength)
		{
            return m_oCrc.ComputeChecksum(aoBuffer, 0, iLength);
		}

		/// <summary>
		/// The buffer holding the data received from the channel.
		/// </summary>
		protected byte[] m_abReceiveBuffer = new byte[MAX_BUFFER_LENGTH];

		/// <summary>
		/// The maximum length of <see cref="m_abReceiveBuffer"/> that will be used.
		/// </summary>
		protected const int MAX_BUFFER_LENGTH = 8192;

		/// <summary>
		/// The PMU standard version number.
		/// </summary>
		private const int PMU_VERSION = 1;

		/// <summary>
		/// The number of sub-second ticks per second.
		/// </summary>
		private const int TIME_BASE = 1000000;

		/// <summary>
		/// The amount of data in a command
		/// </summary>
		private const int COMMAND_LENGTH = 18;

		/// <summary>
		/// CRC state is held per channel and shared by command building and received-frame checks.
		/// </summary>
		private Crc16Ccitt m_oCrc = new Crc16Ccitt(InitialCrcValue.NonZero1);
		/// <summary>
		/// The number of valid bytes in <see cref="m_abReceiveBuffer"/>.
		/// </summary>
		protected int m_iBufferLength;

		/// <summary>
		/// The position of the next unread byte in <see cref="m_abReceiveBuffer"/>.
		/// </summary>
		protected int m_iBufferPosition;
	}
}
