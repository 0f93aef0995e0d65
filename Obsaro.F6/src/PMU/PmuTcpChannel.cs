using System;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.PMU
{
	/// <summary>
	/// A channel of communication to a PMU (Phasor Measurement Unit).
	/// </summary>
	/// <remarks>
	/// The protocol describes 3 ways to use a PMU: inline, dial-up, 
	/// and over a network. This channel supports communication over a 
	/// network only (C37.118-2005, section 5.1.2.1).
	/// </remarks>
	public class PmuTcpChannel : PmuChannel
	{
		/// <summary>
		/// Creates a connection to a remote PMU device.
		/// </summary>
		/// <param name="oAddress">The address of the PMU to connect to.</param>
		/// <param name="iPort">The TCP/IP port of the PMU to connect to.</param>
		/// <exception cref="ArgumentException"><paramref name="oAddress"/> is not a valid address.</exception>
		/// <exception cref="SocketException">A connection cannot be made.</exception>
		public PmuTcpChannel(IPAddress oAddress, int iPort)
		{
			// Connect blocks and throws if the PMU cannot be reached, so a constructed channel is
			// always connected at first.
			m_oClient.Connect(oAddress, iPort);
			// With a receive timeout set, a silent PMU makes Receive fail after one second instead
			// of blocking forever.
			m_oClient.ReceiveTimeout = READ_TIMEOUT;
		}

		/// <summary>
		/// Reads incoming data.
		/// </summary>
		/// <returns>Number of bytes read.</returns>
		/// <remarks>
        /// Reads data from the TcpClient into the m_abReceiveBuffer.
		/// </remarks>
		public override int Read()
		{
			SocketError eErrorCode;

			//Check Connection
			if (!m_oClient.Connected)
			{
				throw new System.Exception(SR.PMU_Comm_Error);
			}

			//Make Read Attempt
			int iResult = m_oClient.Client.Receive(m_abReceiveBuffer, m_iBufferLength, 
                MAX_BUFFER_LENGTH - m_iBufferLength, SocketFlags.None, out eErrorCode);
			// A timeout or socket fault arrives as an error code here and becomes a communication
			// exception.
			if (eErrorCode != SocketError.Success)
			{
				throw new System.Exception(SR.PMU_Comm_Error);
			}

			return iResult;
		}

		/// <summary>
		/// Writes data to the channel.
		/// </summary>
		/// <param name="abData">The array of bytes to send.</param>
		public override void Write(byte[] abData)
		{
			// Writing to a dropped connection throws the same communication error as reading.
			if (!m_oClient.Connected)
			{
				throw new System.Exception(SR.PMU_Comm_Error);
			}

			m_oClient.Client.Send(abData, 0, abData.Length, SocketFlags.None);
		}

		/// <summary>
		/// Closes the communication channel to the PMU.
		/// </summary>
		public override void Close()
		{
			m_oClient.Close();
		}

		/// <summary>
		/// The TcpClient that the connection is going through.
		/// </summary>
		private TcpClient m_oClient = new TcpClient();

		/// <summary>
		/// The Amount of time in milliseconds that the system will 
        /// wait before timing out from a failed communications
        /// attempt.
		/// </summary>
		private const int READ_TIMEOUT = 1000;
	}
}
