using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Obsaro.F6.FPGAProgrammer;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The FPGA programmer's command layer over UDP (port 3339 on 127.0.0.1): a request is the
    /// big-endian opcode, the arguments and a sequence number; the reply echoes the opcode, and
    /// its top bit flags a system error.
    /// </summary>
    public class F6XCommTests
    {
        private const int ciPort = 3339;

        /// <summary>
        /// Answers one request with the given opcode flags and data, echoing its sequence number;
        /// the reply is sent icCopies times.
        /// </summary>
        private static Task<byte[]> AnswerOnce(UdpClient oInstrument, ushort usFlags, byte[] aData, int icCopies = 1)
        {
            return Task.Run(() =>
            {
                IPEndPoint oFrom = new IPEndPoint(IPAddress.Any, 0);
                byte[] aRequest = oInstrument.Receive(ref oFrom);
                byte[] aReply = new byte[2 + aData.Length + 4];
                aReply[0] = (byte)(aRequest[0] | (usFlags >> 8));
                aReply[1] = aRequest[1];
                Array.Copy(aData, 0, aReply, 2, aData.Length);
                Array.Copy(aRequest, aRequest.Length - 4, aReply, aReply.Length - 4, 4);
                for (int i = 0; i < icCopies; i++)
                    oInstrument.Send(aReply, aReply.Length, oFrom);
                return aRequest;
            });
        }

        private static byte[] HardwareReply(uint uiMask, uint uiVersion)
        {
            byte[] aData = new byte[20];
            for (int i = 0; i < 4; i++)
            {
                aData[i] = (byte)(uiMask >> (24 - 8 * i));
                aData[16 + i] = (byte)(uiVersion >> (24 - 8 * i));
            }
            return aData;
        }

        [Theory]
        [InlineData(0x80000005u, 0x00010200u, 0x102u)]
        [InlineData(0x00000005u, 0x00010200u, 0u)]
        public void HardwareMaskCarriesTheFirmwareVersionOnlyWhenItsTopBitIsSet(uint uiMask, uint uiVersion, uint uiExpectedVersion)
        {
            using (UdpClient oInstrument = new UdpClient(new IPEndPoint(IPAddress.Loopback, ciPort)))
            {
                oInstrument.Client.ReceiveTimeout = 5000;
                F6XComm oComm = new F6XComm(F6XComm.F6XCommMethod.UDP, "127.0.0.1");
                try
                {
                    Task<byte[]> oAnswer = AnswerOnce(oInstrument, 0, HardwareReply(uiMask, uiVersion));
                    uint uiVer;
                    uint uiGot = oComm.GetHardwareMask(out uiVer);

                    byte[] aRequest = oAnswer.Result;
                    Assert.Equal(new byte[] { 0x00, 0x29, 0x00, 0x00 }, new[] { aRequest[0], aRequest[1], aRequest[2], aRequest[3] });
                    Assert.Equal(2 + 2 + 4, aRequest.Length);
                    Assert.Equal(uiMask, uiGot);
                    Assert.Equal(uiExpectedVersion, uiVer);
                }
                finally
                {
                    oComm.Close();
                }
            }
        }

        /// <summary>
        /// A reply that arrives twice (as after a resend) is not taken as the next command's
        /// answer: a reply counts only when it carries the request's sequence number.
        /// </summary>
        [Fact]
        public void ADuplicatedReplyIsNotTakenAsTheAnswerToTheNextCommand()
        {
            using (UdpClient oInstrument = new UdpClient(new IPEndPoint(IPAddress.Loopback, ciPort)))
            {
                oInstrument.Client.ReceiveTimeout = 5000;
                F6XComm oComm = new F6XComm(F6XComm.F6XCommMethod.UDP, "127.0.0.1");
                try
                {
                    uint uiVer;
                    Task<byte[]> oAnswer = AnswerOnce(oInstrument, 0, HardwareReply(5, 0), 2);
                    Assert.Equal(5u, oComm.GetHardwareMask(out uiVer));
                    oAnswer.Wait();

                    oAnswer = AnswerOnce(oInstrument, 0, HardwareReply(6, 0));
                    Assert.Equal(6u, oComm.GetHardwareMask(out uiVer));
                    oAnswer.Wait();
                }
                finally
                {
                    oComm.Close();
                }
            }
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void AReplyFlaggingASystemErrorThrowsUnlessErrorsAreIgnored(bool bIgnore, bool bThrows)
        {
            using (UdpClient oInstrument = new UdpClient(new IPEndPoint(IPAddress.Loopback, ciPort)))
            {
                oInstrument.Client.ReceiveTimeout = 5000;
                F6XComm oComm = new F6XComm(F6XComm.F6XCommMethod.UDP, "127.0.0.1");
                try
                {
                    oComm.SetIgnoreSystemError(bIgnore);
                    Task<byte[]> oAnswer = AnswerOnce(oInstrument, 0x8000, new byte[4]);
                    Exception oError = Record.Exception(() => oComm.Ping());
                    oAnswer.Wait();
                    Assert.Equal(bThrows, oError != null);
                }
                finally
                {
                    oComm.Close();
                }
            }
        }

        /// <summary>
        /// The serial transport on a pseudo-terminal (Mono can't open one itself, see
        /// PseudoTerminal.Attach), with an instrument that never answers.
        /// </summary>
        [Fact]
        public void ASerialWriteTheInstrumentNeverAnswersFailsWithATimeout()
        {
            using (Obsaro.Tests.F2KIO.PseudoTerminal oInstrument = new Obsaro.Tests.F2KIO.PseudoTerminal())
            {
                F6XComm oComm = new F6XComm();
                object oSerial = Activator.CreateInstance(typeof(F6XComm).Assembly.GetType("Obsaro.F6.FPGAProgrammer.F6XCommFP2"), new object[] { false });
                SerialPort oPort = new SerialPort(oInstrument.SlavePath, 57600) { ReadTimeout = 500 };
                oInstrument.Attach(oPort);
                oSerial.GetType().GetField("sp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(oSerial, oPort);
                typeof(F6XComm).GetField("comm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(oComm, oSerial);
                try
                {
                    // a register write (before: it returned as if written)
                    Exception oError = Record.Exception(() => oComm.RegWrite(0x5010, 1, 2));
                    Assert.Equal(Obsaro.F6.LocalizedStrings.SR.FPGAProg_CommTimeout, oError?.Message);
                }
                finally
                {
                    oComm.Close();
                }
            }
        }
    }
}
