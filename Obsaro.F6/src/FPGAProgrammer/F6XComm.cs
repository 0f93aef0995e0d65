/*
 * Builds the request payloads for device commands and decodes their replies, over a serial or UDP
 * transport held in the single comm field. Each command packs its arguments big-endian into a
 * StructManager, whose implicit conversion hands the buffer to comm.SendReceive together with an
 * opcode. The transport then frames and sends the request, waits for the matching reply and
 * returns its payload. A transport must be created and connected, through the parameterized
 * constructor or Connect, before any command runs, because the parameterless constructor leaves
 * comm null. Multi-byte reply fields are reversed before BitConverter decodes them, which gives
 * the right value on a little-endian host.
 */
using System;
using System.Text;

namespace Obsaro.F6.FPGAProgrammer
{
    public class F6XComm
    {
        public enum F6XCommMethod
        {
            Serial,
            UDP
        }

        public enum RegWriteType
        {
            AND,
            OR,
            WRITE
        }

        private const double SYS_FREQ = 60;

        /// <summary>
        /// The active transport; it stays null until the transport-choosing constructor or Connect
        /// sets it, so any command before that throws a NullReferenceException.
        /// </summary>
        F6XCommIface comm;

        public F6XComm()
        {
        }

        /// <summary>
        /// val is passed unchanged to the transport's Connect: a serial port name for Serial, a
        /// host name or address for UDP. This constructor creates a new transport every time.
        /// </summary>
        public F6XComm(F6XCommMethod method, string val, bool dumpdata=false)
        {
            if (method == F6XComm.F6XCommMethod.Serial)
            {
                comm = new F6XCommFP2(dumpdata);
            }
            else
            {
                comm = new F6XCommUDP(dumpdata);
            }

            comm.Connect(val);
        }

        /// <summary>
        /// Keeps the current transport when it already matches method and only reconnects it; the
        /// transports' Connect closes their old port or socket first, so calling this again with
        /// the same method reopens the link. dumpdata only takes effect when a new transport is
        /// created.
        /// </summary>
        public void Connect(F6XCommMethod method, string val, bool dumpdata=false)
        {
            if (method == F6XCommMethod.Serial)
            {
                if (comm == null || (comm is F6XCommUDP))
                {
                    comm = new F6XCommFP2(dumpdata);
                }
            }
            else if (method == F6XCommMethod.UDP)
            {
                if (comm == null || (comm is F6XCommFP2))
                {
                    comm = new F6XCommUDP(dumpdata);
                }
            }

            comm.Connect(val);
        }

        public void Close()
        {
            comm.Close();
        }

        public void SetIgnoreSystemError(bool Ignore)
        {
            comm.SetIgnoreSystemErrors(Ignore);
        }

        /// <summary>
        /// Returns the FPGA Hardware mask and the Firmware Revision
        /// </summary>
        public uint GetHardwareMask(out uint fwver)
        {
            // A two-byte all-zero argument sent with opcode 0x29.
            StructManager args = new StructManager(2, false);

            args.Add((ushort)0);

            byte[] data = comm.SendReceive(0x29, args);

            byte[] hwmask = new byte[4];
            byte[] version = new byte[4];
            // Reply bytes 0 to 3 hold the mask most-significant byte first, and reversing them
            // lets BitConverter read it on a little-endian host, e.g. 80 00 00 05 gives
            // 0x80000005.
            Array.Copy(data, hwmask, 4);
            Array.Reverse(hwmask);

            uint mask = BitConverter.ToUInt32(hwmask, 0);
            // The version is decoded only when bit 31 of the mask is set, and the reply must then
            // be at least 20 bytes long or Array.Copy throws.
            if ((mask & 0x80000000) != 0)
            {
                Array.Copy(data, 16, version, 0, 4);
                Array.Reverse(version);
                // Bytes 16 to 19 are read the same way and the division drops the lowest byte,
                // e.g. 00 01 02 34 gives 0x10234 / 256 = 0x102.
                fwver = BitConverter.ToUInt32(version, 0) / 256;

                return mask;
            }
            
            fwver = 0;
            return mask;
            
        }

        /// <summary>
        /// Reads an existing array from input EEPROM at a specific offset.
        /// 
        /// Arguments:
        ///     ushort loc        |  -----16-bit
        ///     ushort len        |  -----16-bit
        ///     
        /// Return Arguments:
        ///     ushort[] dat      |  -----16-bit
        /// </summary>
        public ushort[] EEPROMRead(uint addr, ushort loc, ushort len)
        {
            // Eight-byte request sent with opcode 0x27: addr in four bytes, then loc and len in
            // two bytes each, all big-endian.
            StructManager args = new StructManager(8, false);

            args.Add(addr);
            args.Add(loc);
            args.Add(len);

            byte[] data = comm.SendReceive(0x27, args);

            ushort[] retdata = new ushort[data.Length / 2];
            for (int i = 0; i * 2 < data.Length; i++)
            {
                // Each pair of reply bytes becomes one word with the first byte high, e.g. 12 34
                // gives 0x1234.
                retdata[i] = (ushort)((data[i * 2] << 8) | data[i * 2 + 1]);
            }
            return retdata;
        }

        /// <summary>
        /// Reads an existing array from input EEPROM at a specific offset and returns it as a string
        /// </summary>
        public string EEPROMReadString(uint addr, ushort loc, ushort len)
        {
            // len counts bytes (characters), but the EEPROM is read in 16-bit words, so an even
            // len asks for len / 2 words and an odd len rounds up.
            if ((len % 2) == 0)
            {
                ushort[] data = EEPROMRead(addr, loc, (ushort)(len / 2));
                string retStr = "";

                // The low byte of each word is emitted first, which swaps each wire byte pair
                // because EEPROMRead built the word high byte first: reply bytes 'A','B' give
                // 0x4142 and then the characters 'B','A'.
                foreach (ushort u in data)
                {
                    retStr += (char)(u & 0xFF);     //Parse out the high and low bytes
                    retStr += (char)((u >> 8) & 0xFF);
                }

                // Only trailing NULs and spaces are removed; NULs inside the string stay.
                retStr = retStr.TrimEnd(new char[]{'\0',' '});      //Trim off empty spaces

                return retStr;
            }
            else
            {
                // For an odd len such as 5, (5 + 1) / 2 = 3 words are read, which gives six
                // characters before trimming.
                ushort[] data = EEPROMRead(addr, loc, (ushort)((len + 1) / 2));
                string retStr = "";

                foreach (ushort u in data)
                {
                    retStr += (char)(u & 0xFF);     //Parse out the high and low bytes
                    retStr += (char)((u >> 8) & 0xFF);
                }

                retStr = retStr.TrimEnd(new char[] { '\0', ' ' });      //Trim off empty spaces

                return retStr;
            }
        }

        /// <summary>
        /// Resets the FPGA and DSP (runs the bootrom)
        /// </summary>
        public void ResetCPU()
        {
            // Both transports send the reset packet without waiting for a reply.
            comm.ResetCPU();
        }

        public void ProgModeEnable()
        {
            StructManager args = new StructManager(8, false);

            // Opcode 0x3F is used by several methods here that differ only in the leading 32-bit
            // word. The literal 0 binds to Add(int), which still writes four bytes and so fills
            // the eight-byte buffer.
            args.Add(0xDEADBEEA);
            args.Add(0);

            comm.SendReceive(0x3F, args);
        }

        public void InitCPUProg()
        {
            StructManager args = new StructManager(8, false);

            // Same layout as ProgModeEnable with a different leading word.
            args.Add(0xDEADBEEB);
            args.Add((uint)0);

            comm.SendReceive(0x3F, args);
        }

        public bool WriteCPUProgPort(bool cs, bool sclk, bool din, bool rd = false)
        {
            StructManager args = new StructManager(12, false);
            uint mask = 0;

            args.Add(0xDEADBEEC);

            // CPU is Big endian and FPGA is Little endian, so reverse the bit order here.
            args.Add(BitReverse(0x2810));

            // 0x2810 is exactly bits 13, 11 and 4, the three line bits set below, so the second
            // word names every line and the third word gives their values. BitReverse moves bit n
            // to bit 31 - n, which turns 0x2810 into 0x08140000.
            if (cs)
                mask |= 1 << 11;
            if (sclk)
                mask |= 1 << 4;
            if (din)
                mask |= 1 << 13;

            // E.g. cs and din true give mask 0x2800, which is sent as 0x00140000.
            args.Add(BitReverse(mask));

            byte[] data = comm.SendReceive(0x3F, args);

            // Reversing the whole reply puts its last four bytes, in reverse order, at the front,
            // so ToUInt32 reads those four bytes big-endian on a little-endian host before they
            // are bit-reversed back.
            Array.Reverse(data);

            mask = BitReverse(BitConverter.ToUInt32(data, 0));
            // Bit 12 after the reversal is bit 19 of the reply word as sent.
            return (mask & (1 << 12)) != 0;
           
        }

        /// <summary>
        /// Mirrors the 32 bits: the loop scans val from bit 31 downward and sets bit i of the
        /// result for bit 31 - i. So 1 becomes 0x80000000, and applying the function twice returns
        /// the original value.
        /// </summary>
        private uint BitReverse(uint val)
        {
            uint ret = 0;
            uint mask = 1u << 31;

            for (int i = 0; i < 32; i++)
            {
                if ((val & mask) != 0)
                {
                    ret |= (uint)(1 << i);
                }
                mask >>= 1;
            }

            return ret;
        }

        public int WifiOnOff(bool on)
        {
            // Built as a raw four-byte array rather than a StructManager; only the last byte
            // differs between on and off.
            byte[] param = new byte[4];

            param[0] = 0xDE;
            param[1] = 0xAD;
            param[2] = 0xBE;

            if (on)
            {
                param[3] = 0xE2;
            }
            else
            {
                param[3] = 0xE3;
            }

            // The reply payload is ignored and 0 is always returned; transport failures surface as
            // exceptions.
            comm.SendReceive(0x3F, param);

            return 0;
        }

        public void SetDACs(short[] vals, ushort lo=0)
        {
            // 28 bytes: a short 1, then lo, then exactly twelve big-endian shorts.
            StructManager args = new StructManager(28, false);

            args.Add((short)1);
            args.Add(lo);
            for (int i = 0; i < 12; i++)
            {
                // Missing channels are sent as 0 and entries beyond the twelfth are ignored, so a
                // vals of length 3 sends three values and nine zeros; a null vals throws.
                if (i >= vals.Length)
                {
                    args.Add((short)0);
                }
                else
                {
                    args.Add(vals[i]);
                }
            }

            comm.SendReceive(0x28, args);
        }

        public ushort GetSVFPGARev()
        {
            // The request is 34 zero bytes sent with opcode 0x75. The revision is reply bytes 6
            // and 7, high byte first, so the reply must be at least 8 bytes long.
            StructManager args = new StructManager(16+ 18, false);
            byte[] data = comm.SendReceive(0x75, args);

            return (ushort)((data[6] << 8) | data[7]);

        }

        public int Ping()
        {
            // A null payload is framed as an opcode-only packet; the method returns 0 whenever the
            // exchange completes and throws otherwise.
            comm.SendReceive(0x03, null);
            return 0;
        }

        /// <summary>
        /// Sends the raw bytes of val with the same opcode that RegWrite uses for AND.
        /// </summary>
        public void RegAnd<T>(uint addr, T val) where T : struct
        {
            StructManager args = new StructManager(12, false);

            // size must not exceed 4, because the bytes are copied into a four-byte buffer.
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));

            byte[] data = new byte[4];
            // Pinning a boxed copy of val gives a fixed address to copy its bytes from; the handle
            // is freed right after the copy.
            System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.Alloc(val, System.Runtime.InteropServices.GCHandleType.Pinned);
            System.Runtime.InteropServices.Marshal.Copy(gch.AddrOfPinnedObject(), data, 0, size);
            gch.Free();

            // On a little-endian host the value ends up right-aligned and big-endian: a ushort
            // 0x1234 copies as 34 12 00 00 and is sent as 00 00 12 34.
            Array.Reverse(data);

            // Request layout: addr, size as a 16-bit length, a zero word, then the four value
            // bytes.
            args.Add(addr);
            args.Add((ushort)size);
            args.Add((ushort)0);
            args.Add(data);

            comm.SendReceive(0x13, args);
        }

        /// <summary>
        /// Writes an integral value to the target register.
        /// 
        /// Arguments:
        ///     addr              |  -----32-bit[Register Address]
        ///     val               |  -----32-bit[Value to Write(Integral Types Only)]
        ///     rwt               |  ------1      [Read/Write Type(OR, AND, WRITE)]
        ///     
        /// </summary>
        public void RegWrite(uint addr, uint val, ushort len, RegWriteType rwt = RegWriteType.WRITE)
        {
            // Twelve bytes: addr, len, a zero word and val, all big-endian; val always fills four
            // bytes whatever len says.
            StructManager args = new StructManager(12, false);

            args.Add(addr);
            args.Add(len);
            args.Add((ushort)0);
            args.Add(val);

            // AND goes out as opcode 0x13, OR as 0x12, and WRITE or any other value as 0x10.
            switch(rwt){
                case RegWriteType.AND:
                    comm.SendReceive(0x13, args);
                    break;
                case RegWriteType.OR:
                    comm.SendReceive(0x12, args);
                    break;
                default:
                    comm.SendReceive(0x10, args);
                    break;
            }
        }

        // addr is the address of the F6X-iBox mapped memory space
        public T RegRead<T>(uint addr) where T : struct
        {
            StructManager args = new StructManager(8, false);

            // The request asks for exactly Marshal.SizeOf(T) bytes, e.g. 4 for uint.
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));

            T[] val = new T[1];

            args.Add(addr);
            args.Add((ushort)size);
            args.Add((ushort)0);

            byte[] data = comm.SendReceive(0x11, args);

            // Reversing turns the big-endian reply into host order on a little-endian host. The
            // first size bytes are then copied into val, so the reply must hold at least size
            // bytes.
            Array.Reverse(data);

            // A one-element array is pinned so the reply bytes can be copied straight into the T
            // it holds.
            System.Runtime.InteropServices.GCHandle gch = System.Runtime.InteropServices.GCHandle.Alloc(val, System.Runtime.InteropServices.GCHandleType.Pinned);
            System.Runtime.InteropServices.Marshal.Copy(data, 0, gch.AddrOfPinnedObject(), size);
            gch.Free();

            return val[0];
        }

        /// <summary>
        /// Same request as RegRead&lt;T&gt; but with an explicit length. The reply must have at
        /// least four bytes for ToUInt32, and when it has more, only its last four are decoded.
        /// </summary>
        public uint RegRead(uint addr, ushort len)
        {
            StructManager args = new StructManager(8, false);

            args.Add(addr);
            args.Add(len);
            args.Add((ushort)0);

            byte[] data = comm.SendReceive(0x11, args);

            // Neither transport returns null: a failed read throws.
            if (data == null)
                return 0;

            Array.Reverse(data);

            return BitConverter.ToUInt32(data, 0);
        }

        private static byte[] StringToBytes(string src, int maxlen)
        {
            byte[] temp = System.Text.Encoding.ASCII.GetBytes(src);
            byte[] dest = new byte[maxlen];

            if (temp.Length > dest.Length)
            {
                Array.Copy(temp, dest, dest.Length);
            }
            else
            {
                Array.Copy(temp, dest, temp.Length);
            }

            return dest;
        }
    }
}
