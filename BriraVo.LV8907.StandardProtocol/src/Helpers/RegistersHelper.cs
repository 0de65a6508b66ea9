/*
 * Overwrites one bit field inside a register byte and keeps the bits outside it.
 */
using System.Collections;
using BriraVo.Common.Helpers;
using BriraVo.Common.Interfaces;

namespace BriraVo.LV8907.StandardProtocol.Helpers
{
    internal static class RegistersHelper
    {
        /// <summary>
        /// Copies value's bits, starting at its bit 0, into currentValue's bits StartIndex to
        /// EndIndex, where index 0 is the least significant bit. For range 2 to 4 and value 5
        /// (101), bits 2 and 4 are set and bit 3 is cleared. An index above 7 throws, and EndIndex
        /// below StartIndex leaves every bit unchanged.
        /// </summary>
        public static byte GetUpdatedByteRange(INamedRange range, byte value = 0, byte currentValue = 0)
        {
            var currentBits = new BitArray(new byte[] {currentValue});
            var valueBits = new BitArray(new [] { value });
            var j = 0;
            for (var i = range.StartIndex; i <= range.EndIndex; i++)
            {
                currentBits[i] = valueBits[j];
                j++;
            }

            return ByteHelper.BitArrayToByte(currentBits);
        }
    }
}
