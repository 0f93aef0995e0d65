/*
 * Serial transport that frames each request, writes it, and then blocks until one reply frame has
 * been read and checked. A packet is a two-byte big-endian opcode, the payload, and a checksum
 * byte that makes the whole packet sum to zero modulo 256. It is wrapped in 0x10 0x02 and 0x10
 * 0x03, with every 0x10 inside doubled. ReadPacket undoes that framing, and SendReceive rejects a
 * reply with a bad checksum, with the error flag in bit 15 (unless errors are ignored), or with a
 * different opcode. When dumping is on, every outgoing packet is logged in hex before escaping.
 */
using System;
using System.IO.Ports;
using System.IO;

using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.FPGAProgrammer
{
    class F6XCommFP2 : F6XCommIface
    {
        /// <summary>
        /// Opened by Connect and null before that, so sending before Connect throws.
        /// </summary>
        SerialPort sp;
        /// <summary>
        /// Created only when dumpdata is set; it writes dump.txt in the current directory, the same
        /// file name the UDP transport uses.
        /// </summary>
        StreamWriter sw;
        /// <summary>
        /// When true, replies with bit 15 of the opcode set are returned instead of throwing.
        /// </summary>
        bool IgnoreSystemErrors;

        public F6XCommFP2(bool dumpdata=false)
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

        public void Connect(string port)
        {
            try
            {
                // A reconnect closes the previous port first.
                if (sp != null)
                {
                    sp.Close();
                }
                sp = new SerialPort(port, 57600);
                sp.Open();
                // 2 s read timeout. A timeout in ReadPacket makes SendReceive throw.
                sp.ReadTimeout = 2000;
            }
            catch
            {
                // Any failure, including an unknown port name, becomes one generic exception with
                // a localized message; the original exception is not kept.
                throw new Exception(SR.FPGAProg_ConnectInstFail);
            }
        }

        public void Close()
        {
            try
            {
                // Errors are swallowed, including the NullReferenceException when Connect never
                // ran, so the dump writer is still closed.
                sp.Close();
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
            // The reset frame is written and no reply is read.
            byte[] packet = FormPacket(0x3F, new byte[] { 0xDE, 0xAD, 0xBE, 0xEF, 0, 0, 0, 0 });

            packet = EscapePacket(packet);

            sp.Write(packet, 0, packet.Length);
        }

        public byte[] SendReceive(ushort opcode, byte[] data)
        {
            byte[] data2 = FormPacket(opcode, data);

            data2 = EscapePacket(data2);

            // The read timeout set in Connect applies to each single ReadByte in ReadPacket, not
            // to the whole reply.
            sp.Write(data2, 0, data2.Length);

            ushort opcode2;
            byte[] data3;

            try
            {
                // A read timeout is reported as the UDP transport reports it; a bad checksum or a
                // malformed packet throws its own exception.
                opcode2 = ReadPacket(out data3);
            }
            catch (TimeoutException)
            {
                throw new Exception(SR.FPGAProg_CommTimeout);
            }

            // The error flag is checked before the opcode, so an error reply throws ErrorFlagSet
            // even when its opcode differs.
            if ((opcode2 & 0x8000) != 0 && !IgnoreSystemErrors)
            {
                throw new Exception(SR.FPGAProg_ErrorFlagSet);
            }

            // Only the low 15 bits are compared, e.g. a reply opcode 0x8011 to request 0x0011
            // passes when errors are ignored.
            if ((opcode2 & 0x7FFF) != (opcode & 0x7FFF))
            {
                throw new Exception(SR.FPGAProg_InvalidOpcode);
            }

            return data3;
        }

        private ushort ReadPacket(out byte[] rpack)
        {
            // A frame body longer than 2048 unescaped bytes throws InvalidDataException.
            byte[] pack = new byte[2048];
            int count = 0;
            byte b;
            byte cs = 0;

            //Find the start of the packet
            while (true)
            {
                // Bytes before the first 0x10 0x02 are discarded.
                b = (byte)sp.ReadByte();

                if (b == 0x10)
                {
                    b = (byte)sp.ReadByte();
                    if (b == 0x02)
                        break;
                }
            }
            while (true)
            {
                b = (byte)sp.ReadByte();
                if (b == 0x10)
                {
                    // After a 0x10, a 0x03 ends the frame and any other byte is stored in place of
                    // the pair, which turns a doubled 0x10 0x10 back into one 0x10.
                    b = (byte)sp.ReadByte();
                    if (b == 0x03)
                        break;
                }
                // The running sum includes the checksum byte, which is subtracted afterwards.
                cs += b;

                if (count >= pack.Length)
                {
                    throw new InvalidDataException();
                }

                pack[count++] = b;
            }

            // A valid body has at least the two opcode bytes and the checksum.
            if (count < 3)
            {
                throw new InvalidDataException();
            }

            cs -= pack[count - 1];

            byte cs2 = pack[count - 1];

            // The checksum is the two's complement of the sum of the other bytes, e.g. opcode 00
            // 03 alone sums to 3 and needs checksum 0xFD.
            if ((byte)(~(cs) + 1) != cs2)
            {
                throw new Exception(SR.FPGAProg_ChecksumMismatch);
            }

            // The payload is everything between the opcode and the checksum, so an opcode-only
            // reply gives an empty array.
            rpack = new byte[count - 3];

            Array.Copy(pack, 2, rpack, 0, rpack.Length);

            return (ushort)((pack[0] << 8) | pack[1]);
        }

        private byte[] FormPacket(ushort opcode, byte[] data)
        {
            int dlen = data == null ? 0 : data.Length;

            byte[] fpacket = new byte[2 + dlen + 1];

            fpacket[0] = (byte)((opcode >> 8) & 0xFF);
            fpacket[1] = (byte)(opcode & 0xFF);

            if (dlen > 0)
            {
                Array.Copy(data, 0, fpacket, 2, dlen);
            }

            byte cs = 0;
            for (int i = 0; i < 2 + dlen; i++)
            {
                cs += fpacket[i];
            }
            // E.g. opcode 0x0011 with payload 00 00 sums to 0x11, which gives checksum 0xEF.
            fpacket[2 + dlen] = (byte)(~(cs) + 1);

            // The dump holds the packet before escaping and framing.
            DumpData(fpacket);

            return fpacket;
        }

        private byte[] EscapePacket(byte[] data)
        {
            // In the worst case every byte is 0x10 and doubles, plus the four framing bytes; the
            // array is then trimmed to the length actually used.
            byte[] epacket = new byte[data.Length * 2 + 4];

            epacket[0] = 0x10;
            epacket[1] = 0x02;

            int i = 0;
            int j = 2;
            for (; i < data.Length; i++)
            {
                // E.g. body 00 10 EF is sent as 10 02 00 10 10 EF 10 03.
                if (data[i] == 0x10)
                {
                    epacket[j++] = 0x10;
                }
                epacket[j] = data[i];
                j++;
            }

            epacket[j++] = 0x10;
            epacket[j++] = 0x03;

            Array.Resize(ref epacket, j);

            return epacket;
        }

        private void DumpData(byte[] data)
        {
            if (sw == null)
            {
                return;
            }

            for (int i = 0; i < data.Length; i++)
            {
                // Sixteen hex bytes per line, with a blank line after each packet.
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
