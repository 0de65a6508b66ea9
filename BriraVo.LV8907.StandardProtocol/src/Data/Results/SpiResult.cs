/*
 * Casts reply byte 2 to SpiState, where 0x05 is Active and 0 is InActive.
 */
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class SpiResult : CommandResult
    {
        public SpiState GetStatus()
        {
            return (SpiState) Result[2];
        }
    }
}
