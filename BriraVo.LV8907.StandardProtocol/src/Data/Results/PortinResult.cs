/*
 * Casts byte 2 to EnoutState, and maps byte 3 to DiagState High when nonzero or Low when zero.
 */
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class PortinResult : CommandResult
    {
        public EnoutState GetStatus()
        {
            return (EnoutState) Result[2];
        }

        public DiagState GetDiagStatus()
        {
            return (DiagState) (Result[3] > 0 ? 1 : 0);
        }
    }
}
