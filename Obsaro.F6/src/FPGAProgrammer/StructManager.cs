/*
 * Fills a fixed-size byte buffer from the front, one value at a time: each Add overload writes at
 * the cursor and advances it by the size of the value. Integral values are written little-endian
 * by default, or big-endian when constructed with false, as every caller in F6XComm does. Byte
 * arrays and doubles are copied as they are. Writing past the buffer length throws. The implicit
 * conversion to byte[] returns the internal array itself whatever the cursor position, so bytes
 * never written are sent as zero.
 */
using System;
using System.Text;

namespace Obsaro.F6.FPGAProgrammer
{
    class StructManager
    {
        /// <summary>
        /// Length is fixed at construction; bytes never written stay zero.
        /// </summary>
        byte[] data;
        /// <summary>
        /// Index of the next byte to write.
        /// </summary>
        int ptr;
        /// <summary>
        /// True writes the least-significant byte first, false the most-significant byte first.
        /// </summary>
        bool lend;

        public StructManager(int len, bool littleendian=true)
        {
            data = new byte[len];
            ptr = 0;
            lend = littleendian;
        }

        public void Add(byte[] src)
        {
            // Raw copy with no byte-order change; a null src throws.
            Array.Copy(src, 0, data, ptr, src.Length);
            ptr += src.Length;
        }

        public void Add(byte src)
        {
            data[ptr] = src;
            ptr++;
        }

        /// <summary>
        /// E.g. 0x1234 is written 34 12 little-endian and 12 34 big-endian.
        /// </summary>
        public void Add(ushort src)
        {
            if (lend)
            {
                data[ptr] = (byte)((src & 0xFF));
                ptr++;
                data[ptr] = (byte)((src & 0xFF00) >> 8);
                ptr++;
            }
            else
            {
                data[ptr] = (byte)((src & 0xFF00) >> 8);
                ptr++;
                data[ptr] = (byte)((src & 0xFF));
                ptr++;
            }
        }

        /// <summary>
        /// src is widened to int with its sign before masking, which leaves the two low bytes
        /// unchanged, so -2 is written FF FE big-endian.
        /// </summary>
        public void Add(short src)
        {
            if (lend)
            {
                data[ptr] = (byte)((src & 0xFF));
                ptr++;
                data[ptr] = (byte)((src & 0xFF00) >> 8);
                ptr++;
            }
            else
            {
                data[ptr] = (byte)((src & 0xFF00) >> 8);
                ptr++;
                data[ptr] = (byte)((src & 0xFF));
                ptr++;
            }
        }

        /// <summary>
        /// E.g. 0x12345678 is written 12 34 56 78 big-endian and 78 56 34 12 little-endian.
        /// </summary>
        public void Add(uint src)
        {
            if (lend)
            {
                data[ptr] = (byte)((src & 0x000000FF));
                ptr++;
                data[ptr] = (byte)((src & 0x0000FF00) >> 8);
                ptr++;
                data[ptr] = (byte)((src & 0x00FF0000) >> 16);
                ptr++;
                data[ptr] = (byte)((src & 0xFF000000) >> 24);
                ptr++;
            }
            else
            {
                data[ptr] = (byte)((src & 0xFF000000) >> 24);
                ptr++;
                data[ptr] = (byte)((src & 0x00FF0000) >> 16);
                ptr++;
                data[ptr] = (byte)((src & 0x0000FF00) >> 8);
                ptr++;
                data[ptr] = (byte)((src & 0x000000FF));
                ptr++;
            }
        }

        /// <summary>
        /// Masking with the uint constants widens both operands to long, so a negative value still
        /// yields its top byte, and -1 is written FF FF FF FF.
        /// </summary>
        public void Add(int src)
        {
            if (lend)
            {
                data[ptr] = (byte)((src & 0x000000FF));
                ptr++;
                data[ptr] = (byte)((src & 0x0000FF00) >> 8);
                ptr++;
                data[ptr] = (byte)((src & 0x00FF0000) >> 16);
                ptr++;
                data[ptr] = (byte)((src & 0xFF000000) >> 24);
                ptr++;
            }
            else
            {
                data[ptr] = (byte)((src & 0xFF000000) >> 24);
                ptr++;
                data[ptr] = (byte)((src & 0x00FF0000) >> 16);
                ptr++;
                data[ptr] = (byte)((src & 0x0000FF00) >> 8);
                ptr++;
                data[ptr] = (byte)((src & 0x000000FF));
                ptr++;
            }
        }

        /// <summary>
        /// Eight bytes, following the same order scheme as the 32-bit overloads.
        /// </summary>
        public void Add(ulong src)
        {
            if (lend)
            {
                data[ptr] = (byte)((src & 0x00000000000000FF));
                ptr++;
                data[ptr] = (byte)((src & 0x000000000000FF00) >> 8);
                ptr++;
                data[ptr] = (byte)((src & 0x0000000000FF0000) >> 16);
                ptr++;
                data[ptr] = (byte)((src & 0x00000000FF000000) >> 24);
                ptr++;
                data[ptr] = (byte)((src & 0x000000FF00000000) >> 32);
                ptr++;
                data[ptr] = (byte)((src & 0x0000FF0000000000) >> 40);
                ptr++;
                data[ptr] = (byte)((src & 0x00FF000000000000) >> 48);
                ptr++;
                data[ptr] = (byte)((src & 0xFF00000000000000) >> 56);
                ptr++;
            }
            else
            {
                data[ptr] = (byte)((src & 0xFF00000000000000) >> 56);
                ptr++;
                data[ptr] = (byte)((src & 0x00FF000000000000) >> 48);
                ptr++;
                data[ptr] = (byte)((src & 0x0000FF0000000000) >> 40);
                ptr++;
                data[ptr] = (byte)((src & 0x000000FF00000000) >> 32);
                ptr++;
                data[ptr] = (byte)((src & 0x00000000FF000000) >> 24);
                ptr++;
                data[ptr] = (byte)((src & 0x0000000000FF0000) >> 16);
                ptr++;
                data[ptr] = (byte)((src & 0x000000000000FF00) >> 8);
                ptr++;
                data[ptr] = (byte)((src & 0x00000000000000FF));
                ptr++;
            }
        }

        public void Add(double src)
        {
            // BitConverter uses host byte order, and the endianness flag is not applied.
            byte[] temp = BitConverter.GetBytes(src);

            Array.Copy(temp, 0, data, ptr, temp.Length);
            ptr += temp.Length;
        }



        /// <summary>
        /// The same array is handed out, not a copy, so later Add calls change what an earlier
        /// conversion returned.
        /// </summary>
        public static implicit operator byte[] (StructManager str) 
        {
            return str.data;
        }

        /// <summary>
        /// Skips inc bytes and leaves them as they are; a negative inc moves the cursor back so
        /// later Adds overwrite earlier bytes.
        /// </summary>
        public void IncPtr(int inc)
        {
            ptr += inc;
        }
    }
}
