/*
 * Wraps a single uint TagH, fixed at construction because its setter is private.
 */
using BriraVo.Common.Infrastructure;

namespace BriraVo.Platforms.LV8907.Commands
{
    public class SetTAG_HCommand : IPlatformCommand
    {
        public uint TagH { get; private set; }

        public SetTAG_HCommand(uint tagh)
        {
            this.TagH = tagh;
        }
    }
}
