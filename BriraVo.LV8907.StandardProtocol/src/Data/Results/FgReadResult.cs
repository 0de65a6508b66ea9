/*
 * Decodes reply bytes 2–5 as one 32-bit value through ByteHelper.LittleEndianToInt32.
 */
using BriraVo.Common.Helpers;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class FgReadResult : CommandResult
    {
        public int GetFg()
        {
            return ByteHelper.LittleEndianToInt32(new[] { Result[2], Result[3], Result[4], Result[5] });
        }
    }
}
