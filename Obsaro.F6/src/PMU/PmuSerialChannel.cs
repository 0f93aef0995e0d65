using System;
using System.IO;
using System.Net.Sockets;
using System.IO.Ports;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.PMU
{
	/// <summary>
	/// A communication channel to a serial port connected to a PMU device.
	/// </summary>
	public class PmuSerialChannel : PmuChannel
	{
		/// <summary>
		/// Constructs a new serial port communication channel.
		/// </summary>
		/// <param name="sPort">The port name, e.g. "COM1".</param>
		/// <param name="iBaudRate">The configured baud rate of the serial port on this computer.</param>
		/// <exception cref="ArgumentException"><paramref name="sPort"/> is invalid.</exception>
		/// <exception cref="IOException">There is an error opening the port.</exception>
		public PmuSerialChannel(string sPort, int iBaudRate)
		{
			// The port uses the default serial settings apart from the baud rate.
			m_oPort = new SerialPort(sPort, iBaudRate);
			// The timeout is set before Open so the first Read can already time out, raising
			// TimeoutException.
			m_oPort.ReadTimeout = READ_TIMEOUT;
			m_oPort.Open();
		}

		#region Communication channel implementation

		/// <summary>
		/// Reads data from the channel.
		/// </summary>
		/// <returns>Number of bytes read.</returns>
		/// <remarks>
        /// Reads data from the port object into the m_abReceiveBuffer buffer
        /// starting at m_iBufferLength.
		/// </remarks>
		public override int Read()
		{
			// Appends after the buffered bytes; SerialPort.Read returns once at least one byte is
			// available.
			return m_oPort.Read(m_abReceiveBuffer, m_iBufferLength,
				MAX_BUFFER_LENGTH - m_iBufferLength);
		}

		/// <summary>
		/// Writes data to the port.
		/// </summary>
		/// <param name="abData">Data to send.</param>
		public override void Write(byte[] abData)
		{
			// Sends the whole array; the caller holds the channel lock for commands.
			m_oPort.Write(abData, 0, abData.Length);
		}

		/// <summary>
		/// Closes the port.
		/// </summary>
		public override void Close()
		{
			m_oPort.Close();
		}
		#endregion 

		/// <summary>
		/// The serial port.
		/// </summary>
		private SerialPort m_oPort;

		/// <summary>
		/// The amount of time in milliseconds that the system will wait before timing 
        /// out from a failed communications attempt.
		/// </summary>
		private const int READ_TIMEOUT = 2000;
	}
}
