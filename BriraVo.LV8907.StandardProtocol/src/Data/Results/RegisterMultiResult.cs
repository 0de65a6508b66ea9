/*
 * Maps reply byte 5 to DiagState: any nonzero value is High, and zero is Low.
 */
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class RegisterMultiResult : CommandResult
    {
        public DiagState GetStatus()
        {
            return (DiagState) (Result[5] > 0 ? 1 : 0);
        }
    }
}
