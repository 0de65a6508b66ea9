/*
 * Splits a PWM reply: byte 2 is cast to PWMState, frequency comes from bytes 3–4 and duty from
 * bytes 5–6, with each pair passed to ByteHelper.LittleEndianToInt16.
 */
using BriraVo.Common.Helpers;
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class PwmResult : CommandResult
    {
        public PWMState GetEna()
        {
            return (PWMState) Result[2];
        }

        public short GetFreq()
        {
            var b = new[] { Result[3], Result[4] };
            return ByteHelper.LittleEndianToInt16(b);
        }

        public short GetDuty()
        {
            var b = new[] { Result[5], Result[6] };
            return ByteHelper.LittleEndianToInt16(b);
        }
    }
}
