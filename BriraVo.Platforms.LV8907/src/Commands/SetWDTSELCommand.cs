/*
 * Carries one uint value, copied unchecked from the constructor and read-only to callers
 * afterward.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetWDTSELCommand : IPlatformCommand
    {
        public uint wdtsel { get; private set; }

        public SetWDTSELCommand(uint wdtsel)
        {
            this.wdtsel = wdtsel;
        }
    }
}
