/*
 * Wraps a single uint TagL, stored as given and read-only after construction.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetTAG_LCommand : IPlatformCommand
    {
        public uint TagL { get; private set; }

        public SetTAG_LCommand(uint tagl)
        {
            this.TagL = tagl;
        }
    }
}
