/*
 * Platform command carrying a single flag for the requested SPI state, fixed at construction.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetSpiStateCommand : IPlatformCommand
    {
        public bool IsActive { get; private set; }

        public SetSpiStateCommand(bool isActive)
        {
            IsActive = isActive;
        }
    }
}
