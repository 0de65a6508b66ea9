/*
 * Pairs a command code with a byte array; Data stays null until it is assigned.
 */
using BriraVo.LV8907.StandardProtocol.Enums.Communication;

namespace BriraVo.LV8907.StandardProtocol.Communication
{
    internal class CommandFault
    {
        public CommandCode Command { get; set; }
        public byte[] Data { get; set; }
    }
}
