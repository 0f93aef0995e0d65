using System;

namespace Obsaro.F2K.Driver.Converters.Endian
{
    /// <summary>
    /// Converts values to bytes in a fixed byte order, whatever the order of the machine.
    /// </summary>
    internal class EndianBitConverter
    {
        private static readonly EndianBitConverter s_oLittle = new EndianBitConverter(Endianness.LittleEndian);

        private readonly Endianness m_eEndianness;

        private EndianBitConverter(Endianness endianness)
        {
            m_eEndianness = endianness;
        }

        internal static EndianBitConverter Little
        {
            get { return s_oLittle; }
        }

        internal byte[] GetBytes(short value)
        {
            return Order(BitConverter.GetBytes(value));
        }

        internal byte[] GetBytes(int value)
        {
            return Order(BitConverter.GetBytes(value));
        }

        private byte[] Order(byte[] bytes)
        {
            if (BitConverter.IsLittleEndian != (m_eEndianness == Endianness.LittleEndian))
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }
    }
}
