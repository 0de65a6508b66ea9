/*
 * One register address with its one-byte value, exposed through IRegisterItem.
 */
using BriraVo.Common.Interfaces;

namespace BriraVo.LV8907.StandardProtocol.Data.Rows
{
    internal class RegisterRow : IRegisterItem
    {
        public uint Address { get; set; }
        public byte Data { get; set; }
    }
}
