using System.Collections;

namespace BriraVo.Common.Helpers
{
    /// <summary>
    /// Byte conversions of the board protocol; multi-byte values are little-endian.
    /// </summary>
    public static class ByteHelper
    {
        /// <summary>
        /// Bit i of the array becomes bit i of the byte.
        /// </summary>
        public static byte BitArrayToByte(this BitArray bits)
        {
            var value = 0;
            for (var i = 0; i < bits.Count && i < 8; i++)
            {
                if (bits[i])
                    value |= 1 << i;
            }
            return (byte)value;
        }

        public static short LittleEndianToInt16(byte[] bytes)
        {
            return (short)(bytes[0] | bytes[1] << 8);
        }

        public static int LittleEndianToInt32(byte[] bytes)
        {
            return bytes[0] | bytes[1] << 8 | bytes[2] << 16 | bytes[3] << 24;
        }

        public static byte[] Int16ToLittleEndian(short value)
        {
            return new[] { (byte)value, (byte)(value >> 8) };
        }

        /// <summary>
        /// The low 8 bits of the sum of the bytes.
        /// </summary>
        public static byte GetChecksum(byte[] bytes)
        {
            var sum = 0;
            foreach (var b in bytes)
                sum += b;
            return (byte)sum;
        }

        public static byte[] GetZeroFullFilledArray(int length)
        {
            return new byte[length];
        }
    }
}
