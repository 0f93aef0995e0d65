/*
 * UDP transport that sends each request as one datagram to port 3339 of the given host and waits
 * for the reply with the same sequence number. A packet is a two-byte big-endian opcode, the
 * payload and a four-byte big-endian sequence number, with no checksum or escaping. FormPacket
 * increments seq for every packet it builds. SendReceive resends the same datagram after each 1 s
 * receive timeout, up to seven sends, and ReadPacket skips replies whose sequence number differs.
 * The reply's error flag and opcode are checked as in the serial transport.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.IO;

using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.FPGAProgrammer
{
    class F6XCommUDP : F6XCommIface
    {
        UdpClient udp;
        StreamWriter sw;
        bool IgnoreSystemErrors;

        /// <summary>
        /// The starting value is random in [0, uint.MaxValue); each FormPacket call increments it
        /// before use, wrapping at the top.
        /// </summary>
        uint seq = (uint)(new Random().NextDouble() * uint.MaxValue);

        public F6XCommUDP(bool dumpdata = false)
        {
            if (dumpdata)
            {
                sw = new StreamWriter("dump.txt");
            }
        }

        public void SetIgnoreSystemErrors(bool Ignore)
        {
            IgnoreSystemErrors = Ignore;
        }

        public void Connect(string host)
        {
            try
            {
                if (udp != null)
                {
                    udp.Close();
                }
                // The client is connected to host:3339, so Send and Receive on its socket use that
                // remote without naming it; a failed host lookup ends in the generic exception
                // below.
                udp = new UdpClient(host, 3339);
                // A receive that waits 1 s makes ReadPacket report a timeout with a null payload.
                udp.Client.ReceiveTimeout = 1000;
            }
            catch
            {
                throw new Exception(SR.FPGAProg_ConnectInstFail);
            }
        }

        public void Close()
        {
            try
            {
                // Errors, including udp being null, are swallowed so the dump writer is still
                // closed.
                udp.Close();
            }
            catch
            {
            }

            if (sw != null)
            {
                sw.Close();
            }
        }

        public void ResetCPU()
        {
            // Sent without waiting for a reply, though it still uses up one sequence number.
            byte[] packet = FormPacket(0x3F, new byte[] { 0xDE, 0xAD, 0xBE, 0xEF, 0, 0, 0, 0 });

            udp.Client.Send(packet);
        }

        public byte[] SendReceive(ushort opcode, byte[] data)
        {
            byte[] pack = null;
            ushort opcode2;
            // Up to seven sends in total: each pass decrements retries, and the loop stops as soon
            // as a reply arrives.
            int retries = 7;

            //Form up the packet
            byte[]  data2 = FormPacket(opcode, data);


            do
            {
                // Every retry resends the same bytes with the same sequence number, so a late
                // reply to an earlier try is still accepted.
                udp.Client.Send(data2);

                // Replies whose sequence number differs from this packet's are discarded.
                opcode2 = ReadPacket(out pack);

                --retries;      //Prevent infinite loop
            }
            while (retries > 0 && pack == null);    //If the packet timed out, try it again

            

            // Throws only when all seven tries timed out; a reply on the seventh try leaves
            // retries at 0 but pack set.
            if (retries == 0 && pack == null)
            {
                throw new Exception(SR.FPGAProg_CommTimeout);
            }
            else if ((opcode2 & 0x8000) != 0 && !IgnoreSystemErrors)
            {
                throw new Exception(SR.FPGAProg_ErrorFlagSet);
            }
            else if ((opcode2 & 0x7FFF) != (opcode & 0x7FFF))
            {
                throw new Exception(SR.FPGAProg_InvalidOpcode);
            }

            return pack;
        }

        private ushort ReadPacket(out byte[] rpack)
        {
            byte[] pack = new byte[2048];
            int len;
            try
            {
                len = udp.Client.Receive(pack);
            }
            catch (SocketException se)
            {
                // Only a timeout is turned into a null result; other socket errors propagate.
                if (se.SocketErrorCode == SocketError.TimedOut)
                {
                    rpack = null;
                    return 0;
                }
                throw;
            }

            // At least the opcode and the sequence number must be present.
            if (len < 2 + 4)
            {
                throw new InvalidDataException();
            }

            // A stale reply to an earlier packet is skipped and the next reply is read.
            uint rseq = ((uint)pack[len - 4] << 24) | ((uint)pack[len - 3] << 16) | ((uint)pack[len - 2] << 8) | pack[len - 1];
            if (rseq != seq)
            {
                // Each stale reply leads to another Receive with a fresh 1 s timeout, so a steady
                // stream of stale replies keeps the call waiting.
                return ReadPacket(out rpack);
            }

            // The payload excludes the two opcode bytes and the four trailing sequence bytes.
            rpack = new byte[len - 2 - 4];

            Array.Copy(pack, 2, rpack, 0, rpack.Length);

            return (ushort)((pack[0] << 8) | pack[1]);
        }

        private byte[] FormPacket(ushort opcode, byte[] data)
        {
            int dlen = data == null ? 0 : data.Length;

            byte[] fpacket = new byte[2 + dlen + 4];    //Two bytes for the opcode, four for the sequence number

            fpacket[0] = (byte)((opcode >> 8) & 0xFF);
            fpacket[1] = (byte)(opcode & 0xFF);

            if (dlen > 0)
            {
                Array.Copy(data, 0, fpacket, 2, dlen);
            }

            byte[] temp;

            // BitConverter gives host byte order, so writing temp[3] down to temp[0] makes the
            // number big-endian on a little-endian host, e.g. 0x01020304 ends the packet with 01
            // 02 03 04.
            temp = BitConverter.GetBytes(++seq);

            fpacket[2 + dlen] = temp[3];
            fpacket[2 + dlen + 1] = temp[2];
            fpacket[2 + dlen + 2] = temp[1];
            fpacket[2 + dlen + 3] = temp[0];

            DumpData(fpacket);

            return fpacket;
        }

        private void DumpData(byte[] data)
        {
            if (sw == null)
            {
                return;
            }

            // Same hex layout as the serial dump; here the sequence bytes are included.
            for (int i = 0; i < data.Length; i++)
            {
                if (i % 16 == 0 && i > 0)
                {
                    sw.WriteLine();
                }
                sw.Write(data[i].ToString("X2") + " ");
            }
            sw.WriteLine();
            sw.WriteLine();
        }

        private void DumpData2(byte[] data)
        {
            if (sw == null)
            {
                return;
            }

            foreach (byte b in data)
            {
                sw.Write((char)b);
            }
        }
    }
}
