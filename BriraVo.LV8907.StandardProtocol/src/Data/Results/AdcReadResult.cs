/*
 * Reads four 16-bit ADC values from byte pairs after the two-byte reply header: Rf from bytes 2–3,
 * Vcc from 4–5, Vs from 6–7 and Th from 8–9, each decoded by ByteHelper.LittleEndianToInt16.
 */
using BriraVo.Common.Helpers;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class AdcReadResult : CommandResult
    {
        public short GetRf()
        {
            var b = new[] { Result[2], Result[3] };
            return ByteHelper.LittleEndianToInt16(b);
        }

        public short GetVcc()
        {
            var b = new[] { Result[4], Result[5] };
            return ByteHelper.LittleEndianToInt16(b);
        }

        public short GetVs()
        {
            var b = new[] { Result[6], Result[7] };
            return ByteHelper.LittleEndianToInt16(b);
        }

        public short GetTh()
        {
            var b = new[] { Result[8], Result[9] };
            return ByteHelper.LittleEndianToInt16(b);
        }
    }
}
