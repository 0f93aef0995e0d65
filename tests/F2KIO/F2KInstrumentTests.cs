using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using Obsaro.F2K.IO;
using Xunit;

namespace Obsaro.Tests.F2KIO
{
    /// <summary>
    /// F2KInstrument over a pseudo-terminal pair; the test answers as the instrument.
    /// </summary>
    public class F2KInstrumentTests : IDisposable
    {
        private readonly PseudoTerminal m_oDevice = new PseudoTerminal();
        private readonly IInstrumentIO m_oIO;

        public F2KInstrumentTests()
        {
            m_oIO = new F2KInstrument(m_oDevice.SlavePath);
            m_oDevice.Attach((SerialPort)typeof(F2KInstrument).GetField("_port", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            m_oIO.Open();
        }

        public void Dispose()
        {
            F2KInstrument.ReleaseComPort();
            m_oDevice.Dispose();
        }

        [Fact]
        public void TextPacket_GoesOutFramed_AndTheEotReplyComesBack()
        {
            m_oIO.StartPacket("Output on");
            m_oIO.Send("OUT:ON");
            m_oIO.CommitPacket();

            Assert.Equal("\r\nOUT:ON\x04", Encoding.ASCII.GetString(m_oDevice.Read(11, 2000)));

            m_oDevice.Write("\r\nBUSY\x04\r\nOUT:ON OK\x04");
            List<string> lReply = m_oIO.Receive(2000, false, "OK");

            Assert.Equal(new[] { "BUSY", "OUT:ON OK" }, lReply);
        }

        [Fact]
        public void BinaryPacket_IsPrefixedAndPaddedTo510Bytes()
        {
            ((F2KInstrument)m_oIO).Send(new byte[] { 0x41, 0x00, 0xFE });
            m_oIO.CommitPacket();

            byte[] abSent = m_oDevice.Read(511, 2000);

            Assert.Equal(511, abSent.Length);
            Assert.Equal(new byte[] { 0x0A, 0x0D, 0x41, 0x00, 0xFE }, abSent.Take(5));
            Assert.True(abSent.Skip(5).Take(505).All(b => b == 0));
            Assert.Equal(0x04, abSent[510]);
        }

        /// <summary>A reply of 13 characters, one short of an error code's end, is taken as any other.</summary>
        [Fact]
        public void Receive_TakesAThirteenCharacterReply()
        {
            m_oDevice.Write("\r\nVERSION 1.2.3\x04");

            List<string> lReply = m_oIO.Receive(2000, false, "1.2.3");

            Assert.Equal(new[] { "VERSION 1.2.3" }, lReply);
        }

        [Theory]
        [InlineData(false, "A|0000000 SD0001 OVERLOAD")]
        [InlineData(true, "A|0000000 SD0001 OVERLOAD|DONE")]
        public void Receive_StopsOnAnInstrumentError_UnlessErrorsAreIgnored(bool bIgnoreErrors, string sExpected)
        {
            m_oDevice.Write("\r\nA\x04\r\n0000000 SD0001 OVERLOAD\x04\r\nDONE\x04");

            List<string> lReply = m_oIO.Receive(3000, bIgnoreErrors, null, (lOutput, sLine) => sLine != "DONE", null);

            Assert.Equal(sExpected, string.Join("|", lReply));
        }
    }
}
