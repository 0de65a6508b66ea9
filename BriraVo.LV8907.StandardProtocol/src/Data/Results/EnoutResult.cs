/*
 * Casts reply byte 2 to EnoutState; values other than 0 or 1 stay unnamed.
 */
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class EnoutResult : CommandResult
    {
        public EnoutState GetStatus()
        {
            return (EnoutState) Result[2];
        }
    }
}
