/*
 * Converts between int arrays and byte arrays by copying raw memory with Buffer.BlockCopy, four
 * bytes per int in the platform's byte order. A null input gives null back instead of throwing.
 */
using System;

namespace CysaRo.Util
{
    public class ByteArrayHelper
    {
        public static byte[] ToByteArray(int[] aiData)
        {
            if (aiData == null)
                return null;
            var abData = new byte[aiData.Length * 4];
            Buffer.BlockCopy(aiData, 0, abData, 0, abData.Length);
            return abData;
        }

        public static int[] FromByteArray(byte[] abData)
        {
            if (abData == null)
                return null;
            var aiData = new int[abData.Length / 4];
            Buffer.BlockCopy(abData, 0, aiData, 0, abData.Length);
            return aiData;
        }
    }
}
