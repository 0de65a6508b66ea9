/*
 * Platform command that carries a uint register address, a cell name and a byte value, all fixed
 * at construction through private setters.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class RegisterNamedRangeWriteCommand : IPlatformCommand
    {
        public uint RegisterAddress { get; private set; }
        public string CellName { get; private set; }
        public byte Value { get; private set; }

        public RegisterNamedRangeWriteCommand(uint registerAddress, string cellName, byte value)
        {
            RegisterAddress = registerAddress;
            // The name is stored as given, with no null or empty check.
            CellName = cellName;
            Value = value;
        }
    }
}
