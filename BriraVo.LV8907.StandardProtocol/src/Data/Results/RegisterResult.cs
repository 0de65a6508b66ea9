/*
 * Reads a single-register reply: the address is little-endian in bytes 2–3 (0x34, 0x12 gives
 * 0x1234), the data is byte 4, and DiagState is High when byte 5 is nonzero.
 */
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Data.Results
{
    internal class RegisterResult : CommandResult
    {
        public uint GetAddress()
        {
            return (uint) (Result[2] | (Result[3] << 8));
        }

        public byte GetData()
        {
            return Result[4];
        }

        public DiagState GetStatus()
        {
            return (DiagState) (Result[5] > 0 ? 1 : 0);
        }
    }
}
