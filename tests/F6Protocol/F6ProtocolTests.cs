/*
 * Runs F6 protocol requests over a network channel against an in-process test set server. The
 * fixture starts the server, and then opens the channel to the server's port. xUnit builds a new
 * instance for each test and disposes it afterwards, so every test gets a fresh server and
 * channel. Dispose closes the channel before stopping the server. The tests cover three cases: a
 * round trip whose parsed response matches what was set, requests the server corrupts, and replies
 * that carry a shifted message number.
 */
using System;
using System.Net;
using F6TestSet;
using Obsaro.Communications;
using Obsaro.F6.Protocol;
using Xunit;

namespace Obsaro.Tests.F6Protocol
{
    public class F6ProtocolTests : IDisposable
    {
        private readonly F6TestSetServer m_oTestSet;
        private readonly FChannelNetwork m_oChannel;

        public F6ProtocolTests()
        {
            // A free port on 127.0.0.1, so that runs beside a stand-in on 3339 do not clash.
            m_oTestSet = new F6TestSetServer(0);
            m_oTestSet.Start();
            // The port is read from the server after Start, once the port asked for as 0 has been
            // bound.
            m_oChannel = new FChannelNetwork(IPAddress.Loopback, m_oTestSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1);
            m_oChannel.Open();
        }

        public void Dispose()
        {
            m_oChannel.Close();
            m_oTestSet.Stop();
        }

        [Fact]
        public void RequestsExecuteAndTheirResponsesAreParsed()
        {
            new EchoTest { EchoData = "F6 echo" }.Execute(m_oChannel);

            new IPSet { IPAddress = IPAddress.Parse("127.0.0.9"), SubnetMask = IPAddress.Parse("255.255.255.0") }.Execute(m_oChannel);
            IPGet oGet = new IPGet();
            oGet.Execute(m_oChannel);

            Assert.Equal(IPAddress.Parse("127.0.0.9"), oGet.IPAddress);
            Assert.Equal(IPAddress.Parse("255.255.255.0"), oGet.SubnetMask);
            // The server counts every request it receives, so the echo, the set and the get make
            // three.
            Assert.Equal(3, m_oTestSet.RequestCount);
        }

        [Fact]
        public void ARequestArrivingWithABadChecksumRaisesASystemError()
        {
            // With corruption on, the server sees a bad checksum, and the test expects
            // SystemErrorException rather than a timeout.
            m_oTestSet.CorruptRequests = true;
            IPSet oSet = new IPSet { IPAddress = IPAddress.Parse("127.0.0.9"), SubnetMask = IPAddress.Parse("255.0.0.0") };
            Assert.Throws<SystemErrorException>(() => oSet.Execute(m_oChannel));
        }

        [Fact]
        public void AReplyEchoingAnotherMessageNumberIsNeverTakenAndTimesOut()
        {
            // An offset of 1 makes each reply carry a message number other than the request's, so
            // the channel never matches it.
            m_oTestSet.EchoOffset = 1;
            Assert.Throws<TimeoutException>(() => new EchoTest { EchoData = "late" }.Execute(m_oChannel));
            // One retry: the request goes out twice.
            Assert.Equal(2, m_oTestSet.RequestCount);
        }
    }
}
