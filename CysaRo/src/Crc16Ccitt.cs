/// <summary>
/// CRC-16-CCITT (polynomial 0x1021, most significant bit first), starting from the given
/// initial value; e.g. "123456789" from 0xFFFF gives 0x29B1.
/// </summary>
public class Crc16Ccitt
{
    private const ushort POLY = 0x1021;
    private ushort[] m_aTable = new ushort[256];
    private ushort m_usInitialValue;

    public Crc16Ccitt(InitialCrcValue eInitialValue)
    {
        m_usInitialValue = (ushort)eInitialValue;
        for (int i = 0; i < m_aTable.Length; i++)
        {
            ushort usTemp = 0;
            ushort usA = (ushort)(i << 8);
            for (int j = 0; j < 8; j++)
            {
                if (((usTemp ^ usA) & 0x8000) != 0)
                    usTemp = (ushort)((usTemp << 1) ^ POLY);
                else
                    usTemp <<= 1;
                usA <<= 1;
            }
            m_aTable[i] = usTemp;
        }
    }

    public ushort ComputeChecksum(byte[] abBytes, int ixStart, int icLength)
    {
        ushort usCrc = m_usInitialValue;
        for (int i = ixStart; i < ixStart + icLength; i++)
            usCrc = (ushort)((usCrc << 8) ^ m_aTable[((usCrc >> 8) ^ (0xff & abBytes[i]))]);
        return usCrc;
    }
}
