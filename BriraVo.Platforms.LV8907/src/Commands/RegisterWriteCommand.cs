/*
 * Platform command that pairs a uint register address with a byte value; both are fixed at
 * construction through private setters.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class RegisterWriteCommand : IPlatformCommand
    {
        public uint RegisterAddress { get; private set; }
        public byte Value { get; private set; }

        public RegisterWriteCommand(uint registerAddress, byte value)
        {
            RegisterAddress = registerAddress;
            Value = value;
        }
    }
}
